using BussinessTool;
using Xunit;

namespace Tests
{
    public class CommonBLLTests
    {
        /// <summary>
        /// Cases cover a zero inside the amount (零), whole yuan or jiao ending in 整, the yi (亿)
        /// unit, and negatives prefixed with 负.
        /// </summary>
        [Theory]
        [InlineData("1005.00", "壹仟零伍元整")]
        [InlineData("100000", "壹拾万元整")]
        [InlineData("100.05", "壹佰元零伍分")]
        [InlineData("0.5", "伍角整")]
        [InlineData("100000000.3", "壹亿元零叁角整")]
        [InlineData("-12.34", "负壹拾贰元叁角肆分")]
        public void AmountInCapitals(string amount, string words)
        {
            Assert.Equal(words, CommonBLL.ToChineseMoneyFu(decimal.Parse(amount)));
        }

        [Fact]
        public void NumberFormatsAndChecks()
        {
            Assert.Equal("37.50", CommonBLL.Format_JE_00("37.5"));
            Assert.Equal("0.00", CommonBLL.Format_JE_00("abc"));
            Assert.Equal(0m, CommonBLL.Format_Decimal_JE_00("-"));
            Assert.Equal(0.17m, CommonBLL.Format_Percent("17"));
            Assert.Equal(0.17m, CommonBLL.Format_Percent("17.00%"));
            Assert.Equal("17.00%", CommonBLL.Format_Percent("0.17", EnumTypeBLL.PercentType.Percent_2));
            Assert.Equal(1.23m, CommonBLL.Format_Truncate_JE(1.239m));
            // Invoice numbers are left-padded to 8 digits.
            Assert.Equal("01000099", CommonBLL.Format_FPHMLength("1000099"));
            Assert.Equal("2026年03月05日", CommonBLL.Format_Time_年月日("20260305101112"));
            Assert.True(CommonBLL.IsNum("0.00"));
            // IsNum refuses a minus sign while IsNumeric accepts it.
            Assert.False(CommonBLL.IsNum("-1"));
            Assert.True(CommonBLL.IsNumeric("-2.5"));
            Assert.False(CommonBLL.IsNumeric(""));
            Assert.False(CommonBLL.IsInt("1.5"));
            Assert.True(CommonBLL.IsNull_PMMC("请输入"));
            Assert.Equal("", CommonBLL.SetTISHIString(" "));
        }
    }
}
