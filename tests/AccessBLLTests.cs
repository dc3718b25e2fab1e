using System;
using System.Collections.Generic;
using System.Data;
using BussinessTool;
using Model;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class AccessBLLTests
    {
        public AccessBLLTests()
        {
            TestEnv.Init();
        }

        /// <summary>
        /// The tick count is about 18 digits long; dropping the first 6 keeps the fast-changing 12,
        /// so codes and taxpayer numbers differ between runs and do not collide with rows from
        /// earlier runs in the same database.
        /// </summary>
        private static string Unique()
        {
            return DateTime.Now.Ticks.ToString().Substring(6);
        }

        /// <summary>
        /// 本纳税人当月各种类金额之和
        /// </summary>
        internal static decimal Month(string nsrsbh, string column)
        {
            // Reads wlfp.db next to the test binaries directly rather than through AccessBLL, so
            // the monthly totals are checked independently of the code under test.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wlfp.db")))
            {
                conn.Open();
                // The column name is pasted into the SQL text, so it must be a column of
                // wlfp_ykpje; only the taxpayer and month are parameters.
                SqliteCommand cmd = new SqliteCommand("SELECT SUM(" + column + ") FROM wlfp_ykpje WHERE nsrsbh = @n AND ny = @m", conn);
                cmd.Parameters.AddWithValue("@n", nsrsbh);
                // Month key format is yyyy/MM, the same format the test passes to UpdateYkpjeZF.
                cmd.Parameters.AddWithValue("@m", DateTime.Now.ToString("yyyy/MM"));
                return Math.Round(Convert.ToDecimal(cmd.ExecuteScalar()), 2);
            }
        }

        [Fact]
        public void InvoiceStoredReadBackAndVoided()
        {
            string nsr = "N" + Unique(), dm = "1500" + Unique();
            // BCHDM is stored as a single space and must read back as "".
            WLFP_FPK fpk = new WLFP_FPK { FP_DM = dm, FPHM = "00000001", NSRSBH = nsr, FPZL_DM = "90", FPZT_DM = "0", FKFMC = "北京商贸", HJJE = "117.00", BCHDM = " " };
            // Items are inserted with XH 2 before XH 1; the read-back must come out ordered by XH.
            List<WLFP_FPK_MX> mx = new List<WLFP_FPK_MX> {
                new WLFP_FPK_MX { FP_DM = dm, FPHM = "00000001", XH = "2", PMMC = "服务费", JE = "17.00" },
                new WLFP_FPK_MX { FP_DM = dm, FPHM = "00000001", XH = "1", PMMC = "办公用品", JE = "100.00" } };
            Assert.Equal(1, AccessBLL.InsertFPK(fpk, mx, 0));
            // The same code and number inserted twice is refused with -1.
            Assert.Equal(-1, AccessBLL.InsertFPK(fpk, mx, 0));
            Assert.True(AccessBLL.CheckFp(dm, "00000001"));

            WLFP_FPK back = AccessBLL.SelectFPKByFPDMAndFPHM(dm, "00000001", nsr);
            Assert.Equal("北京商贸", back.FKFMC);
            Assert.Equal("", back.BCHDM);
            Assert.Equal(new[] { "办公用品", "服务费" }, AccessBLL.SelectFPMXByFPDMAndFPHM(dm, "00000001").ConvertAll(m => m.PMMC));
            Assert.Null(AccessBLL.SelectFPKByFPDMAndFPHM(dm, "00000002", nsr));
            Assert.Null(AccessBLL.SelectFPMXByFPDMAndFPHM(dm, "00000002"));
            Assert.Equal(117m, Month(nsr, "ykpje"));

            AccessBLL.UpdateFPKZF(dm, "00000001", "20", "张三", "20260101120000");
            // The monthly total is reduced by a separate call with the stored kind and amount;
            // after both calls this taxpayer's month is back to 0.
            AccessBLL.UpdateYkpjeZF(nsr, DateTime.Now.ToString("yyyy/MM"), back.FPZL_DM, back.HJJE);
            Assert.Equal("20", AccessBLL.SelectFPKByFPDMAndFPHM(dm, "00000001", nsr).FPZT_DM);
            Assert.Equal(0m, Month(nsr, "ykpje"));
        }

        [Fact]
        public void CustomersAndItemsFoundByTypedText()
        {
            string nsr = "N" + Unique();
            int max;
            // With no customer yet TryParse leaves max at 0, so the first code is "000001".
            int.TryParse(AccessBLL.GetMaXWldwbm(), out max);
            string code = string.Format("{0:000000}", max + 1);
            Assert.Equal(1, AccessBLL.InsertWLDW(code, "北京商贸公司", Common.StringUtility.str_Chinese("北京商贸公司"), "", "010-1", nsr));
            Assert.True(AccessBLL.InsertWLDW(code, "重复编码", "", "", "", nsr) < 0);
            AccessBLL.alterPK("wlfp_wldw", "khbm");
            Assert.Equal(code, AccessBLL.GetMaXWldwbm());
            // "bjsm" matches the initials made by str_Chinese from the name.
            Assert.Single(AccessBLL.SelectWldwByName(nsr, "bjsm").Rows);
            Assert.Empty(AccessBLL.SelectWldwByName(nsr, "上海").Rows);
            Assert.True(AccessBLL.checkPmmxWldwRepeat(AccessBLL.SelectWLDW(nsr, "", ""), nsr, "DWMC", "北京商贸公司"));

            Assert.Equal(1, AccessBLL.InsertPMXX("P" + Unique(), "办公用品", "", "", "", nsr));
            DataTable items = AccessBLL.SelectPMXX(nsr, "bg");
            Assert.Equal("BGYP", items.Rows[0]["zjjp"]);
            Assert.False(AccessBLL.checkPmmxWldwRepeat(AccessBLL.SelectPMXXByMcDm(nsr, "", ""), nsr, "pmmc", "服务费"));
        }

        [Fact]
        public void OperatorStatusAndLostNumbers()
        {
            DataTable kpy = AccessBLL.SelectKPY("500103000000001", "%%001%%", "%%%%");
            Assert.Equal("1", kpy.Rows[0]["role"]);
            Assert.True(AccessBLL.loginAdmin("管理员"));
            Assert.Equal(0, AccessBLL.UpdateKpyStatus("500103000000001", "nobody", 0));

            string dm = "1500" + Unique();
            // Three numbers starting at 00000098 are recorded: 98, 99 and 100, so 100 is found and
            // 101 is not.
            Assert.Equal(3, AccessBLL.InsertFpyssh("90", dm, "00000098", "N1", "张三", "202601011200", "遗失", 3));
            Assert.Equal(1, AccessBLL.CheckYssh(dm, "00000100"));
            Assert.Equal(0, AccessBLL.CheckYssh(dm, "00000101"));
            Assert.Equal("三联190", AccessBLL.SelectFpjcByFpzlbm("90"));
        }
    }
}
