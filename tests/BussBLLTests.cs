using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bussiness;
using Model;
using Model.login;
using Xunit;

namespace Tests
{
    public class BussBLLTests
    {
        private readonly LoginInfo info = TestEnv.Login();

        private static WLFP_FPFL Current(string fpzl)
        {
            WLFP_FPFL fl = new WLFP_FPFL { Fpzlbm = fpzl };
            Assert.True(BussBLL.GetFPDMHM(ref fl));
            return fl;
        }

        [Fact]
        public void GetInfoFillsTaxpayerKindsIndustriesAndLimits()
        {
            Assert.Equal("500103000000001", info.Nsr_SBH);
            Assert.Equal("重庆渝信商贸有限公司", info.Nsr_skfmc);
            Assert.Equal("1", info.Server_Zt);
            WLFP_NSR_QX qx53 = info.Login_nsr_qx.Single(q => q.FPZLBM == "53");
            Assert.Contains("道路货物运输", qx53.HY_MC);
            Assert.Equal(100000m, qx53.DZKPXE);
            Assert.Equal(8, info.Login_nsr_fpfl.Length);
        }

        [Fact]
        public void IssueQueryVoidAndPrintAnInvoice()
        {
            WLFP_FPFL fl = Current("90");
            WLFP_FPK fpk = new WLFP_FPK { FPZL_DM = "90", FP_DM = fl.Fpdm, FPHM = fl.Fphm, FKFMC = "北京商贸", HYMC = "服务业", KPR = "管理员" };
            List<WLFP_FPK_MX> mx = new List<WLFP_FPK_MX> {
                new WLFP_FPK_MX { XH = "1", PMMC = "咨询费", DJ = "100.00", Sl = "1", JE = "100.00" },
                new WLFP_FPK_MX { XH = "2", PMMC = "服务费", DJ = "17.50", Sl = "2", JE = "35.00" } };
            Assert.Equal("0", BussBLL.SaveFp(ref fpk, ref mx));
            Assert.Equal("135.00", fpk.HJJE);
            Assert.Equal(fl.Fphm, fpk.FPHM);
            Assert.Equal((long.Parse(fl.Fphm) + 1).ToString("00000000"), Current("90").Fphm);

            WLFP_FPK found = null;
            List<WLFP_FPK_MX> lines = null;
            Assert.Equal("", BussBLL.QueryFp(fl.Fpdm, fl.Fphm, ref found, ref lines));
            Assert.Equal("北京商贸", found.FKFMC);
            Assert.Equal("0", found.FPZT_DM);
            Assert.Equal(new[] { "咨询费", "服务费" }, lines.Select(l => l.PMMC));
            Assert.StartsWith("1002", BussBLL.QueryFp(fl.Fpdm, "99999999", ref found, ref lines));

            Assert.Equal("", BussBLL.PrintFp("90", fl.Fpdm, fl.Fphm));
            Assert.Contains(fl.Fpdm + "\t" + fl.Fphm + "\t北京商贸\t135.00", File.ReadAllText(TestEnv.Bin + "Print.log"));

            Assert.Equal("", BussBLL.ZfFp("90", fl.Fpdm, fl.Fphm));
            BussBLL.QueryFp(fl.Fpdm, fl.Fphm, ref found, ref lines);
            Assert.Equal("20", found.FPZT_DM);
            Assert.StartsWith("1003", BussBLL.ZfFp("90", fl.Fpdm, fl.Fphm));
        }

        [Fact]
        public void NumberThatIsNotCurrentIsRefused()
        {
            WLFP_FPFL fl = Current("51");
            WLFP_FPK fpk = new WLFP_FPK { FPZL_DM = "51", FP_DM = fl.Fpdm, FPHM = "00009999", FKFMC = "甲" };
            List<WLFP_FPK_MX> mx = new List<WLFP_FPK_MX> { new WLFP_FPK_MX { XH = "1", PMMC = "乙", JE = "1.00" } };
            Assert.StartsWith("1001", BussBLL.SaveFp(ref fpk, ref mx));
            Assert.Equal(fl.Fphm, Current("51").Fphm);
        }
    }
}
