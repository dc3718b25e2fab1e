/*
 * Reads and writes key/value settings in INI files through the Win32 private profile functions.
 * Reads go through a 255-character buffer, are trimmed, and keep only the text before the first
 * '#', so anything after a '#' on the line is dropped.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Common
{
    public class IniFile
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);   //PATH必须是绝对路径
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        //写
        public static void IniWriteValue(string Section, string Key, string Value, string aPath)
        {
            //value 必须为string类型；如果不是必须通过ToString()方法把值类型转换为string类型
            WritePrivateProfileString(Section, Key, Value, aPath);
        }
        //读
        private static string IniReadValue(string Section, string Key, string aPath)
        {
            StringBuilder temp = new StringBuilder(255);
            // Values longer than the buffer are cut off; a missing key or file yields the empty
            // default.
            GetPrivateProfileString(Section, Key, "", temp, 255, aPath);
            return temp.ToString().Trim();
        }
        public static string ReadValue(string Section, string Key, string aPath)
        {
            string t = IniReadValue(Section, Key, aPath);
            return CheckString(t);
        }
        public static string ReadIntValue(string Section, string Key, string aPath)
        {
            string t = CheckString(IniReadValue(Section, Key, aPath));
            // Only replaces an empty result with "0"; the text is not checked to be numeric, e.g.
            // "12 #note" gives "12" and "abc" stays "abc".
            return "" != t ? t.Trim() : "0";
        }
        private static string CheckString(string aValue)
        {
            string[] strArr = aValue.Split('#');
            return strArr[0].Trim();
        }
    }
}
