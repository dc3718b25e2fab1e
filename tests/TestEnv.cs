using System;
using System.IO;
using Bussiness;
using Model.login;

namespace Tests
{
    /// <summary>
    /// 测试环境：在程序目录下运行，首次使用时从种子状态重新开始（删除金税盘替身状态和本地数据库），打开金税盘
    /// </summary>
    public static class TestEnv
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        private static bool started;

        public static void Init()
        {
            if (started) return;
            started = true;
            Environment.CurrentDirectory = Bin;
            File.Delete(Bin + "JspState.xml");
            File.Delete(Bin + "wlfp.db");
            File.Delete(Bin + "Print.log");
        }

        /// <summary>
        /// 打开金税盘并读取纳税人信息，如主程序启动时一样
        /// </summary>
        public static LoginInfo Login()
        {
            Init();
            LoginInfo info = new LoginInfo();
            info.SysSkinPath = "style/style0/";
            info.SysSkinStyle = "style0";
            BussBLL.OpenJSP();
            info.JspIsOpen = true;
            BussBLL.GetInfo("SID04", ref info);
            info.Nsr_Account = "001";
            info.Nsr_BindName = "管理员";
            return info;
        }
    }
}
