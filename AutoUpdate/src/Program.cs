using System;
using System.Windows.Forms;

namespace AutoUpdate
{
    static class Program
    {
        /// <summary>
        /// 自动更新程序入口：参数如 "autoUpdate=true,autoClose=true"，无参数时为 ""
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Only the first argument is forwarded, and any further arguments are ignored.
            Application.Run(new FormMainUp(args.Length > 0 ? args[0] : ""));
        }
    }
}
