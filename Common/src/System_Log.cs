using System;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// 系统日志：按日写入程序目录下 log\yyyyMMdd.log
    /// </summary>
    public static class System_Log
    {
        public enum LogType { SYSTEM_ERROR, DEBUG, ERROR, Error, debug, 比对, Exception, Warning, Log, 错误, Info, SQL, AutoUpdate, File }

        private static readonly object locker = new object();

        public static void WriteLog(string msg)
        {
            WriteLog(LogType.Log, msg, null);
        }

        public static void WriteLog(LogType type, string msg)
        {
            WriteLog(type, msg, null);
        }

        public static void WriteLog(LogType type, string msg, Exception ex)
        {
            // Any failure, such as a permission or disk error, is swallowed so that logging never
            // throws into the caller.
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                // The lock orders appends only between threads of this process. Other processes
                // writing the same file are not covered.
                lock (locker)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + type + "] " + msg + (ex == null ? "" : " " + ex) + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
