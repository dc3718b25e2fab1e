namespace BussinessTool
{
    /// <summary>
    /// Holds only the PercentType enum, which is passed to Format_Percent.
    /// </summary>
    public class EnumTypeBLL
    {
        /// <summary>
        /// 百分比显示格式
        /// </summary>
        public enum PercentType { Percent_2 }
    }
}
