using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bussiness;
using BussinessTool;
using Model;
using Model.login;
using Xunit;

namespace Tests
{
    public class CorrectionTests
    {
        private LoginInfo info = TestEnv.Login();

        /// <summary>
        /// Types the original code and number, then runs the lookup handler, which loads that
        /// invoice onto the page.
        /// </summary>
        private static void Check(Control page, string dmBox, string hmBox, WLFP_FPK fpk)
        {
            Ui.Find<TextBox>(page, dmBox).Text = fpk.FP_DM;
            Ui.Find<TextBox>(page, hmBox).Text = fpk.FPHM;
            Ui.Click(page, "pboxCheck_Click");
        }

        [Fact]
        public void RedLetterReversalOfEachInvoiceUsesItsOwnKind()
        {
            // Two kinds are issued so the red invoice can be shown to keep the kind of its own
            // original.
            WLFP_FPK blue90 = TestEnv.Issue(info, "90", "冲红客户", "300.00");
            WLFP_FPK blue53 = TestEnv.Issue(info, "53", "冲红客户二", "40.00");
            UserControlFPCH.UserControlFPCH page = new UserControlFPCH.UserControlFPCH(ref info, "发票冲红") { Name = "发票冲红" };
            Ui.Host(page);
            foreach (WLFP_FPK blue in new[] { blue90, blue53 })
            {
                Check(page, "txtYFpdm", "txtYFphm", blue);
                // The red invoice's code and number are read before saving, since the page moves
                // on to the next number afterwards.
                string fpdm = Ui.Find<ComboBox>(page, "cboxFpdm").Text, fphm = Ui.Find<TextBox>(page, "txtFphm").Text;
                Assert.Equal("-" + blue.HJJE, Ui.Find<TextBox>(page, "HJJE").Text);
                Ui.Click(page, "pboxCH_Click");
                Assert.Equal("0发票冲红成功！", Ui.Messages.Last());
                WLFP_FPK red = AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, info.Nsr_SBH);
                Assert.Equal(blue.FPZL_DM, red.FPZL_DM);
                Assert.Equal(blue.FP_DM, red.BCHDM);
                Assert.Equal("-" + blue.HJJE, red.HJJE);
                // The red invoice is stored with status 30, BCHDM set to the original code, and
                // the negated amount.
                Assert.Equal("30", red.FPZT_DM);

                Check(page, "txtYFpdm", "txtYFphm", red);
                // A red invoice cannot itself be reversed.
                Ui.Click(page, "pboxCH_Click");
                Assert.Equal("原票状态异常, 不能冲红!", Ui.Messages.Last());

                Check(page, "txtYFpdm", "txtYFphm", blue);
                Ui.Click(page, "pboxCH_Click");
                // An original that is already reversed is refused with 1006.
                Assert.StartsWith("1006", Ui.Messages.Last());
            }
            // An unknown code and number are refused with 1002.
            Check(page, "txtYFpdm", "txtYFphm", new WLFP_FPK { FP_DM = "150001329999", FPHM = "99999999" });
            Assert.StartsWith("1002", Ui.Messages.Last());

            // 只有金额没有单价的明细，红字发票明细为负的金额
            WLFP_FPK noPrice = TestEnv.Issue(info, "90", "冲红客户三", "70.00", "");
            Check(page, "txtYFpdm", "txtYFphm", noPrice);
            string redDm = Ui.Find<ComboBox>(page, "cboxFpdm").Text, redHm = Ui.Find<TextBox>(page, "txtFphm").Text;
            Ui.Click(page, "pboxCH_Click");
            Assert.Equal("0发票冲红成功！", Ui.Messages.Last());
            Assert.Equal("-70.00", AccessBLL.SelectFPMXByFPDMAndFPHM(redDm, redHm).Single().JE);

            // 本机没有票面的发票种类：查看失败，不能冲红
            WLFP_FPK other = new WLFP_FPK { FPZL_DM = "54", FP_DM = "150001320540", FPHM = "00000001", FKFMC = "其他种类", NSRSBH = info.Nsr_SBH, FPZT_DM = "0",
                HJJE = "10.00", BCHDM = "", KPRQ = DateTime.Now.ToString("yyyyMMddHHmmss") };
            AccessBLL.InsertFPK(other, new System.Collections.Generic.List<WLFP_FPK_MX> { new WLFP_FPK_MX { XH = "1", PMMC = "服务", DJ = "10", Sl = "1", JE = "10.00" } }, 0);
            Check(page, "txtYFpdm", "txtYFphm", other);
            Assert.Equal("发票查询发生异常", Ui.Messages.Last());
            // After a failed lookup, the reverse button must show no message at all.
            int shown = Ui.Messages.Count;
            Ui.Click(page, "pboxCH_Click");
            Assert.Equal(shown, Ui.Messages.Count);
        }

        [Fact]
        public void VoidIssuedInvoiceSetsStatusAndMonthlyTotal()
        {
            WLFP_FPK fpk = TestEnv.Issue(info, "90", "作废客户", "250.00");
            // The month total is read before voiding so the drop of exactly 250 can be checked.
            decimal month = AccessBLLTests.Month(info.Nsr_SBH, "ykpje");
            UserControlFPZF.UserControlFPZF page = new UserControlFPZF.UserControlFPZF(ref info, "已开发票作废") { Name = "已开发票作废" };
            Ui.Host(page);
            Check(page, "txtFpdm", "txtFphm", fpk);
            Assert.Equal("作废客户", Ui.Find<TextBox>(page, "FKFMC").Text);
            Assert.Equal(fpk.FPHM, Ui.Find<TextBox>(page, "FPHM").Text);
            Ui.Click(page, "pboxZF_Click");
            Assert.Equal("作废成功！", Ui.Messages.Last());
            WLFP_FPK stored = AccessBLL.SelectFPKByFPDMAndFPHM(fpk.FP_DM, fpk.FPHM, info.Nsr_SBH);
            Assert.Equal("20", stored.FPZT_DM);
            Assert.Equal("管理员", stored.ZFR);
            Assert.Equal(month - 250, AccessBLLTests.Month(info.Nsr_SBH, "ykpje"));
            WLFP_FPK device = null;
            var mx = new System.Collections.Generic.List<WLFP_FPK_MX>();
            // Reading back through BussBLL must also show status 20.
            BussBLL.QueryFp(fpk.FP_DM, fpk.FPHM, ref device, ref mx);
            Assert.Equal("20", device.FPZT_DM);

            Check(page, "txtFpdm", "txtFphm", new WLFP_FPK { FP_DM = "150001329999", FPHM = "99999999" });
            Assert.StartsWith("1002", Ui.Messages.Last());
        }

        [Fact]
        public void BlankVoidOfARangeMovesTheCurrentNumberPastIt()
        {
            // 票种多于十种的盘也能打开；另一个空白作废页面选的票种不影响本页
            info.Login_nsr_fpfl = info.Login_nsr_fpfl.Concat(info.Login_nsr_fpfl).ToArray();
            UserControlFPZF.UserControlKBFPZF page = new UserControlFPZF.UserControlKBFPZF(ref info, "空白发票作废");
            Form host = Ui.Host(page);
            ComboBox kinds = Ui.Find<ComboBox>(page, "cboxFpzl");
            kinds.SelectedItem = AccessBLL.SelectFpjcByFpzlbm("51");
            Ui.Pump();
            // The second page chooses kind 90; the first page must keep its kind 51 range.
            UserControlFPZF.UserControlKBFPZF second = new UserControlFPZF.UserControlKBFPZF(ref info, "空白发票作废");
            host.Controls.Add(second);
            Ui.Pump();
            Assert.Equal(info.Login_nsr_fpfl.Length, Ui.Find<ComboBox>(second, "cboxFpzl").Items.Count);
            Ui.Find<ComboBox>(second, "cboxFpzl").SelectedItem = AccessBLL.SelectFpjcByFpzlbm("90");
            Ui.Pump();
            string start = Ui.Find<TextBox>(page, "txtFpqh").Text;
            // An end number below the start is refused.
            Ui.Find<TextBox>(page, "txtfpzh").Text = (long.Parse(start) - 1).ToString("00000000");
            Ui.Click(page, "pboxZF_Click");
            Assert.Equal("发票止号必须在发票起号之后!", Ui.Messages.Last());
            // The range is inclusive: start 00000010 to 00000012 voids 3 invoices, and the current
            // number becomes 00000013.
            Ui.Find<TextBox>(page, "txtfpzh").Text = (long.Parse(start) + 2).ToString("00000000");
            Ui.Click(page, "pboxZF_Click");
            Assert.Equal("空白作废成功,共3份", Ui.Messages.Last());
            WLFP_FPFL fl = new WLFP_FPFL { Fpzlbm = "51" };
            BussBLL.GetFPDMHM(ref fl);
            Assert.Equal((long.Parse(start) + 3).ToString("00000000"), fl.Fphm);
        }

        [Fact]
        public void ReprintShowsTheInvoiceAndPrintsIt()
        {
            WLFP_FPK fpk = TestEnv.Issue(info, "90", "补打客户", "88.00");
            UserControlFPBD.UserControlFPBD page = new UserControlFPBD.UserControlFPBD(ref info, "发票补打") { Name = "发票补打" };
            Ui.Host(page);
            Check(page, "txtFpdm", "txtFphm", fpk);
            Assert.Equal("补打客户", Ui.Find<TextBox>(page, "FKFMC").Text);
            Ui.Click(page, "pboxBD_Click");
            // Printing appends a tab-separated line of code, number, buyer and total to Print.log
            // in the binaries directory.
            Assert.Contains(fpk.FP_DM + "\t" + fpk.FPHM + "\t补打客户\t88.00", File.ReadAllText(TestEnv.Bin + "Print.log"));

            Check(page, "txtFpdm", "txtFphm", new WLFP_FPK { FP_DM = "150001329999", FPHM = "99999999" });
            Assert.StartsWith("1002", Ui.Messages.Last());
        }
    }
}
