using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bussiness;
using BussinessTool;
using Common;
using Model.login;

namespace Ecx.Main
{
    public static class Program
    {
        /// <summary>
        /// 主程序入口：参数为开票员编码，不给时以管理员登录
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            LoginInfo info = new LoginInfo();
            info.SysSkinPath = "style/style0/";
            info.SysSkinStyle = "style0";
            // The first argument is the operator code. With none, the first operator whose role is
            // "1" is used.
            string msg = Login(args.Length > 0 ? args[0] : "", ref info);
            if (msg != "")
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, msg);
                // CloseJSP runs on both exits, including when OpenJSP itself failed.
                BussBLL.CloseJSP();
                return;
            }
            AutoInvokeUpdate.CheckInvokeUpdate();
            Application.Run(new FormMain(ref info));
            BussBLL.CloseJSP();
        }

        /// <summary>
        /// 登录：打开金税盘，读取纳税人信息，按编码（空为管理员）确定开票员。成功返回空，否则返回提示
        /// </summary>
        public static string Login(string kpybm, ref LoginInfo info)
        {
            string ret = BussBLL.OpenJSP();
            if (ret != "")
            {
                return ret;
            }
            // JspIsOpen stays true even if a later check returns a message.
            info.JspIsOpen = true;
            BussBLL.GetInfo("SID04", ref info);
            info.Time_Now = DateTime.Now;
            // "%" matches every operator. When a code is given, the first matching row is taken
            // whatever its role.
            DataRow kpy = AccessBLL.SelectKPY(info.Nsr_SBH, kpybm == "" ? "%" : kpybm, "%").Rows.Cast<DataRow>()
                .FirstOrDefault(r => kpybm != "" || r["role"].ToString() == "1");
            if (kpy == null)
            {
                return "开票员" + kpybm + "不存在!";
            }
            // Any status other than "1" counts as disabled.
            if (kpy["status"].ToString() != "1")
            {
                return "开票员" + kpybm + "已停用!";
            }
            info.Nsr_Account = kpy["kpybm"].ToString();
            info.Nsr_BindName = kpy["kpymc"].ToString();
            return "";
        }
    }
}
