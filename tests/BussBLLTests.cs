using System.Collections.Generic;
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

        /// <summary>
        /// Fills the current code and next number for a kind and fails the test if none can be
        /// read.
        /// </summary>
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
        public void NumberThatIsNotCurrentIsRefused()
        {
            WLFP_FPFL fl = Current("51");
            WLFP_FPK fpk = new WLFP_FPK { FPZL_DM = "51", FP_DM = fl.Fpdm, FPHM = "00009999", FKFMC = "甲" };
            List<WLFP_FPK_MX> mx = new List<WLFP_FPK_MX> { new WLFP_FPK_MX { XH = "1", PMMC = "乙", JE = "1.00" } };
            // A number other than the current one is refused with 1001, and the current number
            // must not move.
            Assert.StartsWith("1001", BussBLL.SaveFp(ref fpk, ref mx));
            Assert.Equal(fl.Fphm, Current("51").Fphm);
        }
    }
}
