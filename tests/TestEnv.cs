using System;
using System.Collections.Generic;
using System.IO;
using Bussiness;
using BussinessTool;
using Model;
using Model.login;

namespace Tests
{
    /// <summary>
    /// 测试环境：在程序目录下运行，首次使用时从种子状态重新开始（删除金税盘替身状态和本地数据库），打开金税盘
    /// </summary>
    public static class TestEnv
    {
        /// <summary>
        /// Prefix for files in the program folder; it ends with a '/'.
        /// </summary>
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        private static bool started;

        public static void Init()
        {
            // Files are removed only before the first test, so later tests share the disk and
            // database state.
            if (started) return;
            started = true;
            // Relative paths such as SysSkinPath resolve against the program folder.
            Environment.CurrentDirectory = Bin;
            // File.Delete does not throw when the file is already absent.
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
            // SID04 fills in the taxpayer fields. The account and name are then fixed to the
            // administrator.
            BussBLL.GetInfo("SID04", ref info);
            info.Nsr_Account = "001";
            info.Nsr_BindName = "管理员";
            return info;
        }
    
        /// <summary>
        /// 开具一张发票并保存到本地，如发票填开页面所做；dj 为明细单价，不给时与金额相同
        /// </summary>
        public static WLFP_FPK Issue(LoginInfo info, string fpzl, string buyer, string amount, string dj = null)
        {
            WLFP_FPFL fl = new WLFP_FPFL { Fpzlbm = fpzl };
            BussBLL.GetFPDMHM(ref fl);
            WLFP_FPK fpk = new WLFP_FPK { FPZL_DM = fpzl, FP_DM = fl.Fpdm, FPHM = fl.Fphm, FKFMC = buyer, HYMC = "服务业", NSRSBH = info.Nsr_SBH,
                FPZT_DM = "0", BCHDM = "", KPR = info.Nsr_BindName, KPRQ = DateTime.Now.ToString("yyyyMMddHHmmss") };
            // One line with quantity 1, so DJ defaults to the amount: "12.00" gives DJ "12.00".
            List<WLFP_FPK_MX> mx = new List<WLFP_FPK_MX> { new WLFP_FPK_MX { FP_DM = fl.Fpdm, FPHM = fl.Fphm, XH = "1", PMMC = "服务费", Sl = "1", DJ = dj ?? amount, JE = amount } };
            // Saved on the disk first, then inserted into the local store with the number it was
            // given.
            BussBLL.SaveFp(ref fpk, ref mx);
            AccessBLL.InsertFPK(fpk, mx, 0);
            return fpk;
        }
    }
}
