/*
 * Reads and writes flags in a Version.ini file in the program folder through IniFile, and starts
 * companion executables from that folder. CopyUpdateFile starts Ecx.Main.exe and ends the current
 * process only when the common section has IsDownLoad = 0 and IsCopy = 1 and that executable
 * exists; otherwise the caller just continues. CheckInvokeUpdate hands off to a background thread
 * that starts AutoUpdate.exe hidden, so the caller is not blocked and launch failures are logged
 * instead of thrown.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Common
{
    public class AutoInvokeUpdate
    {
        /// <summary>
        /// Returns the value trimmed and cut at the first '#', or an empty string when the key or
        /// file is missing.
        /// </summary>
        public static string GetVersion(string node, string attr, string filepath)
        {
            return IniFile.ReadValue(node, attr, filepath);
        }

        /// <summary>
        /// Always writes "0" to the key; there is no parameter for the value.
        /// </summary>
        public static void SetVersion(string node, string attr, string filepath)
        {
            IniFile.IniWriteValue(node, attr, "0", filepath);
        }

        public static void CopyUpdateFile()
        {
            string BasePath = Application.StartupPath + "\\";
            if (AutoInvokeUpdate.GetVersion("common", "IsDownLoad", BasePath + "Version.ini") == "0" && AutoInvokeUpdate.GetVersion("common", "IsCopy", BasePath + "Version.ini") == "1")
            {
                string FilePath = Application.StartupPath + "\\Ecx.Main.exe";
                if (File.Exists(FilePath))
                {
                    Process.Start(FilePath);
                    // Exits right after starting the new process, so the caller's code after
                    // CopyUpdateFile runs only when the conditions above fail.
                    System.Environment.Exit(System.Environment.ExitCode);
                }
                else 
                    return;
            }
        }

        public static void CheckInvokeUpdate()
        {
            Thread th = new Thread(StartInvokeUpdate);
            th.IsBackground = true;
            th.Priority = ThreadPriority.Normal;
            th.Start();
        }

        private static void StartInvokeUpdate()
        {
            StartAutoUpdate();
        }

        private static void StartAutoUpdate()
        {
            try
            {
                // The updater lies beside the program and runs in its folder, whatever the
                // current working directory is.
                string FilePath = Path.Combine(Application.StartupPath, "AutoUpdate.exe");
                Process process = new Process();
                if (File.Exists(FilePath))
                {
                    process.StartInfo.FileName = FilePath;
                    process.StartInfo.WorkingDirectory = Application.StartupPath;
                    process.StartInfo.Arguments = "autoUpdate=true,autoClose=true";
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.Start();
                }
            }
            catch (System.Exception ex)
            {
                Common.System_Log.WriteLog(Common.System_Log.LogType.Error, "调用自动升级程序失败", ex);
            }

        }
    }
}
