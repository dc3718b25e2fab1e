using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bussiness;
using Common.customControl;
using Model;
using Model.login;

namespace Ecx.Main
{
    /// <summary>
    /// 主窗口：菜单打开各功能页面，一次显示一个；首页列出系统通知
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Every page gets this same LoginInfo object, so all of them see the timer's Time_Now
        /// updates.
        /// </summary>
        private LoginInfo info;
        private MenuStrip menu = new MenuStrip();
        public Panel panelMain = new Panel();
        private Timer timerNow = new Timer();

        public FormMain(ref LoginInfo tinfo)
        {
            this.info = tinfo;
            this.Text = "普通发票网络税控系统 - " + info.Nsr_skfmc + " - 开票员：" + info.Nsr_BindName;
            this.ClientSize = new Size(1024, 744);
            this.StartPosition = FormStartPosition.CenterScreen;
            // The panel starts 24 pixels down to leave room for the menu. It has fixed bounds with
            // no docking, so it keeps its size when the form is resized.
            this.panelMain.SetBounds(0, 24, 1024, 720);
            this.panelMain.BackColor = Color.White;
            this.panelMain.AutoScroll = true;
            // Each click calls the factory again, so a page is rebuilt from scratch and its
            // earlier state is lost.
            AddMenu("首页", "通知公告", () => Notices());
            AddMenu("发票开具", "发票填开", () => new UserControlFPKJ.UserControlFPKJ(ref info, "发票填开", ""));
            AddMenu("发票开具", "发票补录", () => new UserControlFPKJ.UserControlFPKJ(ref info, "发票填开", "", true));
            AddMenu("发票管理", "发票冲红", () => new UserControlFPCH.UserControlFPCH(ref info, "发票冲红") { Name = "发票冲红" });
            AddMenu("发票管理", "已开发票作废", () => new UserControlFPZF.UserControlFPZF(ref info, "已开发票作废") { Name = "已开发票作废" });
            AddMenu("发票管理", "空白发票作废", () => new UserControlFPZF.UserControlKBFPZF(ref info, "空白发票作废"));
            AddMenu("发票管理", "发票补打", () => new UserControlFPBD.UserControlFPBD(ref info, "发票补打") { Name = "发票补打" });
            AddMenu("发票库存", "发票分配/收回", () => new UserControlFPGL.UserControlFpFP());
            AddMenu("发票库存", "发票退回", () => new UserControlFPGL.UserControlFpReturn());
            AddMenu("发票库存", "发票读入", () => new UserControlFPGL.UserControlReadFp(ref info));
            AddMenu("发票库存", "遗失损毁登记", () => new UserControlFPKJ.UserControlFPYSSH(info));
            AddMenu("发票查询", "发票查询", () => new UserControlCX.UserControlFPCX(ref info));
            AddMenu("系统维护", "开票员维护", () => new UserControlXTGL.UserControlKPYWH(ref info));
            AddMenu("系统维护", "接口服务", () => new UserControlInterFaceServer.UserControlInterFaceServer(ref info, "接口服务"));
            this.Controls.Add(panelMain);
            this.Controls.Add(menu);
            this.MainMenuStrip = menu;
            // 当前时间作为开票日期，运行期间保持更新
            this.timerNow.Interval = 1000;
            // A Windows Forms Timer ticks on the UI thread, so Time_Now is written on that thread.
            this.timerNow.Tick += (s, e) => info.Time_Now = DateTime.Now;
            this.timerNow.Start();
            ShowPage(Notices());
        }

        private void AddMenu(string group, string text, Func<Control> page)
        {
            ToolStripMenuItem item = null;
            // A group is matched by its text. Menus appear in the order of the first call for each
            // group.
            foreach (ToolStripMenuItem m in menu.Items)
            {
                if (m.Text == group) item = m;
            }
            if (item == null)
            {
                item = new ToolStripMenuItem(group);
                menu.Items.Add(item);
            }
            item.DropDownItems.Add(text, null, (s, e) => ShowPage(page()));
        }

        /// <summary>
        /// 显示一个页面，关闭之前的页面
        /// </summary>
        public void ShowPage(Control page)
        {
            // Dispose also removes the control from panelMain.Controls, which is what makes this
            // loop end.
            while (panelMain.Controls.Count > 0)
            {
                panelMain.Controls[0].Dispose();
            }
            panelMain.Controls.Add(page);
        }

        /// <summary>
        /// 首页：系统通知列表
        /// </summary>
        private Control Notices()
        {
            FlowLayoutPanel list = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Size = new Size(1000, 700), Name = "首页" };
            list.Controls.Add(new Label { Text = "通知公告", AutoSize = true, Font = new Font(Font.FontFamily, 12, FontStyle.Bold) });
            List<WLFP_XTXX> xtxx = new List<WLFP_XTXX>();
            string ret = BussBLL.GetXTXX("", ref xtxx);
            foreach (WLFP_XTXX xx in xtxx)
            {
                // SFYD is always "0" here, so every notice shows as unread.
                list.Controls.Add(new ucTzgg(ref info) { SFYD = "0", XXBT = xx.Xxbt, XXNR = xx.Xxnr, XXLX = xx.Xxlx, XXFBRQ = BussinessTool.CommonBLL.Format_Time_年月日(xx.Xxsj) });
            }
            // A non-empty ret is shown below whatever notices were returned.
            if (ret != "")
            {
                list.Controls.Add(new Label { Text = ret, AutoSize = true });
            }
            return list;
        }
    }
}
