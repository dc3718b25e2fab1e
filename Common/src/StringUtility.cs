using System;
using System.Text;

namespace Common
{
    /// <summary>
    /// 字符串工具：行业判断、汉字转拼音首字母
    /// </summary>
    public static class StringUtility
    {
        // GB2312 一级汉字按拼音排序，各声母首字的区位码
        private static int[] areaCode;
        /// <summary>
        /// Twenty-three letters are matched against twenty-four boundaries in areaCode, so
        /// areaCode[i + 1] stays in range while i is below letters.Length.
        /// </summary>
        private const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 数组中是否有与 s 相同的项
        /// </summary>
        public static bool ValiContainsStr(string[] arr, string s)
        {
            // Only s is trimmed, so array items must match exactly. A null array or a null s
            // returns false.
            return arr != null && s != null && Array.IndexOf(arr, s.Trim()) >= 0;
        }

        /// <summary>
        /// 加载拼音首字母区位表
        /// </summary>
        public static void fun_LoadWords()
        {
            areaCode = new int[] { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
                0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        }

        /// <summary>
        /// 汉字转拼音首字母（大写），其他字符不变
        /// </summary>
        public static string str_Chinese(string s)
        {
            if (areaCode == null) fun_LoadWords();
            if (string.IsNullOrEmpty(s)) return "";
            Encoding gb = Encoding.GetEncoding("GB2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                byte[] b = gb.GetBytes(c.ToString());
                // Characters that do not encode to two bytes, such as ASCII, get code 0. That
                // falls below areaCode[0], so they are appended unchanged.
                int code = b.Length == 2 ? b[0] * 256 + b[1] : 0;
                int i = 0;
                while (i < letters.Length && code >= areaCode[i + 1]) i++;
                sb.Append(code >= areaCode[0] && i < letters.Length ? letters[i] : c);
            }
            return sb.ToString();
        }
    }
}
