using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common;
using Model.login;
using BussinessTool.form;

namespace BussinessTool
{
    /// <summary>
    /// 公共业务：提示信息、格式化、校验、金额大写、行业信息
    /// </summary>
    public static class CommonBLL
    {
        #region 提示常量
        /// <summary>
        /// This is the placeholder shown in empty input fields. PrintPage keeps its own copy of the
        /// same text in TISHI_内容, so changing one does not change the other.
        /// </summary>
        public static readonly string TISHI_请输入 = "请输入";
        public static readonly string TISHI_NULL = "";
        public static readonly string TISHI_SPACE = " ";
        public static readonly string TISHI_STR_NUM2 = "0.00";
        public static readonly int TISHI_STOPTIME = 0;
        #endregion

        #region 提示框
        /// <summary>
        /// 弹出提示信息（模态，点确定关闭）
        /// </summary>
        public static void TISHI_ShowMessage(int stopTime, int code, string msg)
        {
            // The message is logged before the dialog opens, so the log has it even while the
            // dialog is still waiting for the user.
            System_Log.WriteLog(System_Log.LogType.Info, "提示[" + code + "]:" + msg);
            using (FormChooseDialog dialog = new FormChooseDialog(msg))
            {
                // Only OK stays visible, so the dialog works as a plain notice.
                dialog.btnCancel.Visible = false;
                // ShowDialog blocks until the dialog closes. The using block then disposes the
                // form, because a form shown with ShowDialog is not disposed on close.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// 界面文本转为保存值：空白和"请输入"保存为空
        /// </summary>
        public static string SetTISHIString(string s)
        {
            // Null, blank and the placeholder, after trimming, all save as "". For example, "  请输入
            // " gives "" and " 12 " gives "12".
            if (s == null || s.Trim().Length == 0 || s.Trim() == TISHI_请输入) return "";
            return s.Trim();
        }
        #endregion

        #region 格式化
        /// <summary>
        /// Parses with the invariant culture and drops trailing '%' signs. Thousands separators and
        /// a sign are accepted. Null or unparsable text gives 0, so "1,234.50" gives 1234.50, "17%"
        /// gives 17 and "abc" gives 0.
        /// </summary>
        private static decimal ToDecimal(string s)
        {
            decimal d;
            return s != null && decimal.TryParse(s.Trim().TrimEnd('%'), NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public static string Format_JE_00(string s)
        {
            // Text that does not parse is formatted as "0.00".
            return Format_JE_00(ToDecimal(s));
        }

        public static string Format_JE_00(decimal d)
        {
            // Midpoints round away from zero, so 2.345 gives "2.35" and -2.345 gives "-2.35".
            // Banker's rounding would give 2.34. The invariant culture keeps '.' as the separator
            // whatever the system settings are.
            return Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString("0.00", CultureInfo.InvariantCulture);
        }

        public static string Format_AMT_000000(string s)
        {
            // Same rounding rule to six places, so "1.2345675" gives "1.234568".
            return Math.Round(ToDecimal(s), 6, MidpointRounding.AwayFromZero).ToString("0.000000", CultureInfo.InvariantCulture);
        }

        public static decimal Format_Decimal_JE_00(string s)
        {
            return Math.Round(ToDecimal(s), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 发票号码补足8位
        /// </summary>
        public static string Format_FPHMLength(string s)
        {
            // Null throws here. Text longer than 8 characters is kept as it is, and "123" gives
            // "00000123".
            return s.Trim().PadLeft(8, '0');
        }

        /// <summary>
        /// 税率文本（17、17%、0.17）转为小数税率
        /// </summary>
        public static decimal Format_Percent(string s)
        {
            decimal d = ToDecimal(s);
            // Text with '%' or a value of 1 or more is read as a percentage. "17", "17%" and
            // "0.17" all give 0.17, and "0.5%" gives 0.005. "1" gives 0.01, not 1.
            return (s != null && s.Contains("%")) || d >= 1 ? d / 100 : d;
        }

        public static string Format_Percent(string s, EnumTypeBLL.PercentType type)
        {
            // The result is the rate times 100 with two decimals, so "0.13" and "17" give "13.00%"
            // and "17.00%".
            return (Format_Percent(s) * 100).ToString("0.00", CultureInfo.InvariantCulture) + "%";
        }

        public static decimal Format_Truncate_JE(decimal d)
        {
            // Cuts toward zero instead of rounding, so 1.239 gives 1.23 and -1.239 gives -1.23.
            return Math.Truncate(d * 100) / 100;
        }

        public static string Format_Time_年月日(string s)
        {
            DateTime d;
            // Only the first eight digits are checked. They are split 4-2-2 into year, month and
            // day without checking that they form a real date, and any text after them is ignored.
            if (s != null && Regex.IsMatch(s.Trim(), @"^\d{8}"))
            {
                return s.Substring(0, 4) + "年" + s.Substring(4, 2) + "月" + s.Substring(6, 2) + "日";
            }
            // Other text is parsed with the current culture. Text that does not parse comes back
            // unchanged, and null stays null.
            return s != null && DateTime.TryParse(s, out d) ? d.ToString("yyyy年MM月dd日") : s;
        }

        public static string Format_Time_yyyyMMddHHmmss(DateTime d)
        {
            return d.ToString("yyyyMMddHHmmss");
        }

        public static string Format_Time_yyyyMMdd(DateTime d)
        {
            return d.ToString("yyyyMMdd");
        }

        public static DateTime Format_DateTime(string s)
        {
            DateTime d;
            // Only an exact 8-digit yyyyMMdd string is accepted. Anything else, including null,
            // gives the current date and time rather than an error.
            return s != null && DateTime.TryParseExact(s.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.Now;
        }
        #endregion

        #region 校验
        /// <summary>
        /// Convert.ToDecimal 能转换的数（输入中的"80."也算）
        /// </summary>
        public static bool IsNumeric(string s)
        {
            decimal d;
            // Uses the current culture with the default number style, so thousands separators are
            // allowed. Null or empty text gives false.
            return decimal.TryParse(s, out d);
        }

        public static bool IsDecimal(string s)
        {
            return IsNumeric(s);
        }

        /// <summary>
        /// 非负数（可带小数）
        /// </summary>
        public static bool IsNum(string s)
        {
            decimal d;
            // Signs are switched off, so "-1" is rejected while "1,000.5" is accepted under a
            // culture that uses ',' for thousands.
            return decimal.TryParse(s, NumberStyles.Number & ~(NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign), CultureInfo.CurrentCulture, out d);
        }

        public static bool IsInt(string s)
        {
            // Allowing at most 9 digits keeps every match inside the int range. "+123456789"
            // passes and "1234567890" fails.
            return s != null && Regex.IsMatch(s.Trim(), @"^[-+]?\d{1,9}$");
        }

        /// <summary>
        /// 税率：0-100 之间的数，可带%
        /// </summary>
        public static bool IsSL(string s)
        {
            // Accepts one or two integer digits, an optional fraction and an optional '%'. "17",
            // "0.13", "6%" and "17." match, but "100" does not.
            return s != null && Regex.IsMatch(s.Trim(), @"^\d{1,2}(\.\d*)?%?$");
        }

        public static bool IsNull_PMMC(string s)
        {
            // Blank text and the placeholder both count as empty.
            return SetTISHIString(s).Length == 0;
        }
        #endregion

        #region 金额大写
        public static string ToChineseMoney(decimal money)
        {
            const string num = "零壹贰叁肆伍陆柒捌玖";
            const string unit = "分角元拾佰仟万拾佰仟亿拾佰仟万";
            // The amount is rounded to whole fen before conversion. The unit table has 15 places,
            // so the digit string may have at most 15 digits, which means under 10^13 yuan. A
            // longer string throws at unit[pos].
            string s = ((long)Math.Round(Math.Abs(money) * 100, MidpointRounding.AwayFromZero)).ToString();
            // Amounts that round to zero, such as 0.004 or -0.004, give "零元整" with no "负".
            if (s == "0") return "零元整";
            // "负" is added only for negative amounts that did not round to zero.
            StringBuilder sb = new StringBuilder(money < 0 ? "负" : "");
            bool zero = false;
            for (int i = 0; i < s.Length; i++)
            {
                // pos counts from the right, so pos 0 is the fen digit and indexes unit directly.
                int d = s[i] - '0', pos = s.Length - 1 - i;
                if (d != 0)
                {
                    sb.Append(zero ? "零" : "").Append(num[d]).Append(unit[pos]);
                    zero = false;
                    continue;
                }
                zero = true;
                // 万位为零时，只有千万至十万位不全为零才写"万"
                bool wan = pos == 6 && s.Substring(Math.Max(0, i - 3), Math.Min(i, 3)).Trim('0') != "";
                // 元 and 亿 are written even when their digit is zero. So 100.00 gives "壹佰元整" and
                // 10.05 gives "壹拾元零伍分", with a run of zeros shown as a single "零" before the next
                // non-zero digit.
                if (pos == 2 || pos == 10 || wan)
                {
                    sb.Append(unit[pos]);
                }
            }
            // "整" is added whenever the fen digit is zero, so 12.30 gives "壹拾贰元叁角整".
            if (s.EndsWith("0")) sb.Append("整");
            return sb.ToString();
        }

        /// <summary>
        /// 金额大写，负数前加"负"
        /// </summary>
        public static string ToChineseMoneyFu(decimal money)
        {
            // ToChineseMoney already adds the "负" prefix itself.
            return ToChineseMoney(money);
        }
        #endregion

        #region 行业信息
        /// <summary>
        /// 按发票种类加载授权行业到行业下拉框，并同步行业名称、代码
        /// </summary>
        public static void LoadHYXX(LoginInfo info, Control jdhyfl, Control hymc, Control hy_dm, string fpzlbm)
        {
            // jdhyfl must be a ComboBox, or this cast throws.
            ComboBox box = (ComboBox)jdhyfl;
            box.Items.Clear();
            if (info != null && info.Login_nsr_qx != null)
            {
                foreach (var qx in info.Login_nsr_qx)
                {
                    // Every name from each matching rights entry is appended. Names repeated
                    // across entries are kept as duplicates.
                    if (qx != null && qx.FPZLBM == fpzlbm && qx.HY_MC != null) box.Items.AddRange(qx.HY_MC);
                }
            }
            // A selectedHy that is not in the list gives -1, and Math.Max then selects the first
            // item.
            int i = info == null || info.selectedHy == null ? -1 : box.Items.IndexOf(info.selectedHy);
            // With an empty list nothing is selected, and the two fields below get whatever text
            // the box still holds.
            if (box.Items.Count > 0) box.SelectedIndex = Math.Max(i, 0);
            hymc.Text = box.Text;
            // The code field receives the same text as the name field.
            hy_dm.Text = box.Text;
        }
        #endregion
    }
}
