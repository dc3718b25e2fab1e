using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Common;
using Model;
using Mono.Data.Sqlite;

namespace BussinessTool
{
    /// <summary>
    /// 本地数据库（SQLite，程序目录下 wlfp.db）：发票、月度金额、发票种类、往来单位、品目、开票员、遗失损毁
    /// </summary>
    public static class AccessBLL
    {
        #region 数据库
        private static readonly string DbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wlfp.db");
        private static readonly object locker = new object();
        /// <summary>
        /// Schema() runs only on the first Open in each process. Open is only called under locker,
        /// so the flag is read and set under the lock. IF NOT EXISTS and INSERT OR IGNORE make
        /// rerunning it on an existing file harmless.
        /// </summary>
        private static bool created = false;

        /// <summary>
        /// 表结构：发票主表、明细表的列为 WLFP_FPK、WLFP_FPK_MX 的属性名（小写）
        /// </summary>
        private static string[] Schema()
        {
            // IF NOT EXISTS leaves an existing table unchanged, so the main tables take their
            // columns from the entity properties only when the file is first created.
            return new string[] {
                "CREATE TABLE IF NOT EXISTS wlfp_fpk (" + Columns(typeof(WLFP_FPK)) + ", scbz INTEGER, PRIMARY KEY (fp_dm, fphm))",
                "CREATE TABLE IF NOT EXISTS wlfp_fpk_mx (" + Columns(typeof(WLFP_FPK_MX)) + ", PRIMARY KEY (fp_dm, fphm, xh))",
                "CREATE TABLE IF NOT EXISTS wlfp_fpzl (fpzlbm TEXT PRIMARY KEY, fpmc TEXT, fpjc TEXT)",
                "CREATE TABLE IF NOT EXISTS wlfp_wldw (khbm TEXT PRIMARY KEY, dwmc TEXT, jp TEXT, sbh TEXT, lxdh TEXT, nsrsbh TEXT)",
                "CREATE TABLE IF NOT EXISTS wlfp_pmxx (pmbm TEXT PRIMARY KEY, pmmc TEXT, zjjp TEXT, jldw TEXT, ggxh TEXT, nsrsbh TEXT)",
                "CREATE TABLE IF NOT EXISTS wlfp_kpy (kpybm TEXT, kpymc TEXT, role TEXT, status TEXT, nsrsbh TEXT, pwd TEXT, PRIMARY KEY (nsrsbh, kpybm))",
                "CREATE TABLE IF NOT EXISTS wlfp_fpyssh (fpzlbm TEXT, fpdm TEXT, fphm TEXT, nsrsbh TEXT, czy TEXT, czsj TEXT, yy TEXT, PRIMARY KEY (fpdm, fphm))",
                "CREATE TABLE IF NOT EXISTS wlfp_ykpje (nsrsbh TEXT, ny TEXT, fpzl_dm TEXT, ykpje REAL DEFAULT 0, ychje REAL DEFAULT 0, PRIMARY KEY (nsrsbh, ny, fpzl_dm))",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('51', '重庆国家税务局通用机打发票(卷式)', '卷式发票')",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('53', '重庆国家税务局通用机打发票三联210', '三联210')",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('90', '重庆国家税务局通用机打发票三联190', '三联190')",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('50', '重庆国家税务局通用机打发票特殊四联', '特殊四联')",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('56', '机动车销售统一发票', '机动车')",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('55', '二手车销售统一发票', '二手车')",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('501', '重庆国家税务局通用机打发票(进出口代理业)', '进出口代理')",
                "INSERT OR IGNORE INTO wlfp_fpzl VALUES ('502', '重庆国家税务局通用机打发票(代理业)', '代理业')",
                "INSERT OR IGNORE INTO wlfp_kpy VALUES ('001', '管理员', '1', '1', '500103000000001', '123456')"
            };
        }

        private static string Columns(Type t)
        {
            // Every entity column is TEXT. ToEntity writes strings back into the properties, so
            // the entity properties must be string-typed.
            return string.Join(", ", t.GetProperties().Select(p => p.Name.ToLower() + " TEXT"));
        }

        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection("Data Source=" + DbFile + ";Version=3");
            conn.Open();
            if (!created)
            {
                foreach (string sql in Schema())
                {
                    new SqliteCommand(sql, conn).ExecuteNonQuery();
                }
                created = true;
            }
            return conn;
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] args)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                // Parameters are named by position (@p0, @p1 …), so the SQL must refer to them by
                // index. A null argument is bound as an empty string.
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? "");
            }
            return cmd;
        }

        /// <summary>
        /// 执行增删改，返回影响行数；失败返回 -1
        /// </summary>
        private static int Execute(string sql, params object[] args)
        {
            // Each call opens its own connection, and the lock serializes all database access in
            // the process.
            lock (locker)
            {
                try
                {
                    using (SqliteConnection conn = Open())
                    {
                        return Command(conn, sql, args).ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    System_Log.WriteLog(System_Log.LogType.SQL, sql, ex);
                    // Failures are logged and reported as -1 instead of being thrown.
                    return -1;
                }
            }
        }

        private static DataTable Query(string sql, params object[] args)
        {
            lock (locker)
            {
                using (SqliteConnection conn = Open())
                {
                    DataTable dt = new DataTable();
                    // There is no catch here, so exceptions reach the caller. The reader is fully
                    // loaded before the connection is disposed.
                    dt.Load(Command(conn, sql, args).ExecuteReader());
                    return dt;
                }
            }
        }

        private static string Scalar(string sql, params object[] args)
        {
            DataTable dt = Query(sql, args);
            // COUNT(*) always yields a row. MAX over an empty table yields NULL, and its ToString
            // is "".
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        private static T ToEntity<T>(DataRow row) where T : new()
        {
            T t = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // The column name is the lowercased property name. A property with no matching
                // column throws, and a NULL value becomes "".
                p.SetValue(t, row[p.Name.ToLower()].ToString(), null);
            }
            return t;
        }

        private static void Insert(SqliteConnection conn, string table, object entity, string extra, object extraValue)
        {
            PropertyInfo[] props = entity.GetType().GetProperties();
            // Values are trimmed, with null stored as "". Their order matches the column list
            // built on the next two lines.
            List<object> args = props.Select(p => (object)(Convert.ToString(p.GetValue(entity, null)) ?? "").Trim()).ToList();
            string cols = string.Join(", ", props.Select(p => p.Name.ToLower()));
            string vals = string.Join(", ", props.Select((p, i) => "@p" + i));
            if (extra != null)
            {
                cols += ", " + extra;
                // The extra value takes the next index. With 30 properties it becomes @p30.
                vals += ", @p" + args.Count;
                args.Add(extraValue);
            }
            Command(conn, "INSERT INTO " + table + " (" + cols + ") VALUES (" + vals + ")", args.ToArray()).ExecuteNonQuery();
        }
        #endregion

        #region 发票
        /// <summary>
        /// 按发票代码、号码查询本纳税人的发票；没有返回 null
        /// </summary>
        public static WLFP_FPK SelectFPKByFPDMAndFPHM(string fpdm, string fphm, string nsrsbh)
        {
            DataTable dt = Query("SELECT * FROM wlfp_fpk WHERE fp_dm = @p0 AND fphm = @p1 AND nsrsbh = @p2", fpdm, fphm, nsrsbh);
            return dt.Rows.Count == 0 ? null : ToEntity<WLFP_FPK>(dt.Rows[0]);
        }

        /// <summary>
        /// 发票明细，按序号排列；没有返回 null
        /// </summary>
        public static List<WLFP_FPK_MX> SelectFPMXByFPDMAndFPHM(string fpdm, string fphm)
        {
            DataTable dt = Query("SELECT * FROM wlfp_fpk_mx WHERE fp_dm = @p0 AND fphm = @p1 ORDER BY CAST(xh AS INTEGER)", fpdm, fphm);
            return dt.Rows.Count == 0 ? null : dt.Rows.Cast<DataRow>().Select(r => ToEntity<WLFP_FPK_MX>(r)).ToList();
        }

        public static bool CheckFp(string fpdm, string fphm)
        {
            return Scalar("SELECT COUNT(*) FROM wlfp_fpk WHERE fp_dm = @p0 AND fphm = @p1", fpdm, fphm) != "0";
        }

        public static bool IsExistsFPDMAndFPHM(string fpdm, string fphm)
        {
            return CheckFp(fpdm, fphm);
        }

        /// <summary>
        /// 保存发票及明细，并计入当月已开（或已冲红）金额。flag：0 已上传，1 未上传。成功返回 1，失败返回 -1
        /// </summary>
        public static int InsertFPK(WLFP_FPK fpk, List<WLFP_FPK_MX> list, int flag)
        {
            lock (locker)
            {
                try
                {
                    using (SqliteConnection conn = Open())
                    using (SqliteTransaction tran = conn.BeginTransaction())
                    {
                        // Everything is in one transaction. If anything throws, the transaction is
                        // disposed without Commit, so neither the invoice, its details nor the
                        // month total is saved.
                        Insert(conn, "wlfp_fpk", fpk, "scbz", flag);
                        foreach (WLFP_FPK_MX mx in list ?? new List<WLFP_FPK_MX>())
                        {
                            // 明细属于本张发票（红字发票的明细沿用原票的代码号码）
                            mx.FP_DM = fpk.FP_DM;
                            // Every detail line is stored under the invoice's own code and number,
                            // whatever it carried before.
                            mx.FPHM = fpk.FPHM;
                            Insert(conn, "wlfp_fpk_mx", mx, null, null);
                        }
                        // A non-blank BCHDM marks a red invoice, so its amount goes to ychje.
                        // Otherwise it goes to ykpje. The month is the current clock's yyyy/MM,
                        // not kprq.
                        string column = string.IsNullOrWhiteSpace(fpk.BCHDM) ? "ykpje" : "ychje";
                        object[] args = { fpk.NSRSBH, DateTime.Now.ToString("yyyy/MM"), fpk.FPZL_DM, CommonBLL.Format_Decimal_JE_00(fpk.HJJE) };
                        // The row is created with zero defaults first, because an UPDATE on a
                        // missing row changes nothing.
                        Command(conn, "INSERT OR IGNORE INTO wlfp_ykpje (nsrsbh, ny, fpzl_dm) VALUES (@p0, @p1, @p2)", args).ExecuteNonQuery();
                        Command(conn, "UPDATE wlfp_ykpje SET " + column + " = " + column + " + @p3 WHERE nsrsbh = @p0 AND ny = @p1 AND fpzl_dm = @p2", args).ExecuteNonQuery();
                        tran.Commit();
                        return 1;
                    }
                }
                catch (Exception ex)
                {
                    System_Log.WriteLog(System_Log.LogType.SQL, "保存发票失败", ex);
                    return -1;
                }
            }
        }

        /// <summary>
        /// 本纳税人已开发票列表（发票查询），列名与结果字段选择一致，最新的在前
        /// </summary>
        public static DataTable SelectFPK(string nsrsbh)
        {
            string pmxx = "";
            for (int i = 1; i <= 5; i++)
            {
                pmxx += ", (SELECT pmmc FROM wlfp_fpk_mx m WHERE m.fp_dm = f.fp_dm AND m.fphm = f.fphm AND m.xh = @p" + i + ") AS pmxx" + i;
            }
            // The same value is matched against nsrsbh or djxh. Status 20 shows as 作废, 30 as 红字,
            // and anything else as 正常. The LEFT JOIN keeps invoices whose type code is not in
            // wlfp_fpzl.
            return Query("SELECT f.fp_dm AS fpdm, f.fphm AS fphm, z.fpmc AS fpzl, CASE f.fpzt_dm WHEN '20' THEN '作废' WHEN '30' THEN '红字' ELSE '正常' END AS fpzt, "
                + "f.kprq AS kpsj, f.fkfmc AS fkfmc, f.kpr AS kpr, f.hjje AS kpje, f.bz AS bz" + pmxx + ", f.nsrsbh AS nsrsbh "
                + "FROM wlfp_fpk f LEFT JOIN wlfp_fpzl z ON z.fpzlbm = f.fpzl_dm WHERE f.nsrsbh = @p0 OR f.djxh = @p0 ORDER BY f.kprq DESC, f.fphm DESC", nsrsbh, "1", "2", "3", "4", "5");
        }

        /// <summary>
        /// 作废：设置发票状态、作废人、作废时间
        /// </summary>
        public static int UpdateFPKZF(string fpdm, string fphm, string fpzt, string zfr, string zfrq)
        {
            // This is matched by code and number only. It returns 0 when no row matches.
            return Execute("UPDATE wlfp_fpk SET fpzt_dm = @p2, zfr = @p3, zfrq = @p4 WHERE fp_dm = @p0 AND fphm = @p1", fpdm, fphm, fpzt, zfr, zfrq);
        }
        #endregion

        #region 月度金额
        /// <summary>
        /// 作废正数发票：从当月已开票金额中减去
        /// </summary>
        public static int UpdateYkpjeZF(string nsrsbh, string ny, string fpzl_dm, string hjje)
        {
            return UpdateYje("ykpje", nsrsbh, ny, fpzl_dm, hjje);
        }

        /// <summary>
        /// 作废红字发票：从当月已冲红金额中减去
        /// </summary>
        public static int UpdateYCHjeZF(string nsrsbh, string ny, string fpzl_dm, string hjje)
        {
            return UpdateYje("ychje", nsrsbh, ny, fpzl_dm, hjje);
        }

        /// <summary>
        /// column is only ever ykpje or ychje, passed from the two wrappers above.
        /// </summary>
        private static int UpdateYje(string column, string nsrsbh, string ny, string fpzl_dm, string hjje)
        {
            Execute("INSERT OR IGNORE INTO wlfp_ykpje (nsrsbh, ny, fpzl_dm) VALUES (@p0, @p1, @p2)", nsrsbh, ny, fpzl_dm);
            return Execute("UPDATE wlfp_ykpje SET " + column + " = " + column + " - @p3 WHERE nsrsbh = @p0 AND ny = @p1 AND fpzl_dm = @p2",
                nsrsbh, ny, fpzl_dm, CommonBLL.Format_Decimal_JE_00(hjje));
        }
        #endregion

        #region 发票种类
        public static string SelectFpmcByFpzlbm(string fpzlbm)
        {
            string mc = Scalar("SELECT fpmc FROM wlfp_fpzl WHERE fpzlbm = @p0", fpzlbm);
            // An unknown code falls back to the code itself.
            return mc == "" ? fpzlbm : mc;
        }

        public static string GetFPMCbyBM(string fpzlbm)
        {
            return SelectFpmcByFpzlbm(fpzlbm);
        }

        public static string SelectFpjcByFpzlbm(string fpzlbm)
        {
            string jc = Scalar("SELECT fpjc FROM wlfp_fpzl WHERE fpzlbm = @p0", fpzlbm);
            return jc == "" ? fpzlbm : jc;
        }
        #endregion

        #region 往来单位
        public static DataTable GetWLDW(string nsrsbh)
        {
            return Query("SELECT * FROM wlfp_wldw WHERE nsrsbh = @p0 ORDER BY khbm", nsrsbh);
        }

        /// <summary>
        /// 按名称、简拼或编码模糊查询往来单位
        /// </summary>
        public static DataTable SelectWldwByName(string nsrsbh, string name)
        {
            return Query("SELECT * FROM wlfp_wldw WHERE nsrsbh = @p0 AND (dwmc LIKE @p1 OR khbm LIKE @p1 OR jp LIKE @p2) ORDER BY khbm",
                nsrsbh, "%" + name + "%", "%" + StringUtility.str_Chinese(name) + "%");
        }

        /// <summary>
        /// 按名称、编码查询往来单位，空串表示不限
        /// </summary>
        public static DataTable SelectWLDW(string nsrsbh, string dwmc, string khbm)
        {
            // An empty dwmc or khbm becomes '%%', which matches every non-null value.
            return Query("SELECT * FROM wlfp_wldw WHERE nsrsbh = @p0 AND dwmc LIKE @p1 AND khbm LIKE @p2 ORDER BY khbm", nsrsbh, "%" + dwmc + "%", "%" + khbm + "%");
        }

        public static string GetMaXWldwbm()
        {
            // MAX compares text across all taxpayers, so "9" sorts above "10".
            return Scalar("SELECT MAX(khbm) FROM wlfp_wldw");
        }

        /// <summary>
        /// 表中是否已有该列值相同的记录
        /// </summary>
        public static bool checkPmmxWldwRepeat(DataTable dt, string nsrsbh, string column, string value)
        {
            // The nsrsbh check applies only when the table has that column.
            return dt != null && dt.Rows.Cast<DataRow>().Any(r => r[column].ToString() == value
                && (!dt.Columns.Contains("nsrsbh") || r["nsrsbh"].ToString() == nsrsbh));
        }

        public static int InsertWLDW(string khbm, string dwmc, string jp, string sbh, string lxdh, string nsrsbh)
        {
            return Execute("INSERT INTO wlfp_wldw VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", khbm, dwmc, jp, sbh, lxdh, nsrsbh);
        }
        #endregion

        #region 品目
        public static DataTable GetPMXX(string nsrsbh)
        {
            return Query("SELECT * FROM wlfp_pmxx WHERE nsrsbh = @p0 ORDER BY pmbm", nsrsbh);
        }

        /// <summary>
        /// 按名称、助记简拼或编码模糊查询品目
        /// </summary>
        public static DataTable SelectPMXX(string nsrsbh, string text)
        {
            return Query("SELECT * FROM wlfp_pmxx WHERE nsrsbh = @p0 AND (pmmc LIKE @p1 OR pmbm LIKE @p1 OR zjjp LIKE @p2) ORDER BY pmbm",
                nsrsbh, "%" + text + "%", "%" + StringUtility.str_Chinese(text) + "%");
        }

        /// <summary>
        /// 按名称、编码查询品目，空串表示不限
        /// </summary>
        public static DataTable SelectPMXXByMcDm(string nsrsbh, string pmmc, string pmbm)
        {
            return Query("SELECT * FROM wlfp_pmxx WHERE nsrsbh = @p0 AND pmmc LIKE @p1 AND pmbm LIKE @p2 ORDER BY pmbm", nsrsbh, "%" + pmmc + "%", "%" + pmbm + "%");
        }

        public static string GetMaXPmbm()
        {
            return Scalar("SELECT MAX(pmbm) FROM wlfp_pmxx");
        }

        /// <summary>
        /// 新增品目；助记简拼为空时取名称的拼音首字母
        /// </summary>
        public static int InsertPMXX(string pmbm, string pmmc, string zjjp, string jldw, string ggxh, string nsrsbh)
        {
            return Execute("INSERT INTO wlfp_pmxx VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                pmbm, pmmc, zjjp == "" ? StringUtility.str_Chinese(pmmc) : zjjp, jldw, ggxh, nsrsbh);
        }

        /// <summary>
        /// 重建索引
        /// </summary>
        public static void alterPK(string table, string key)
        {
            Execute("REINDEX " + table);
        }
        #endregion

        #region 开票员
        public static DataTable SelectKPY(string nsrsbh, string kpybm, string kpymc)
        {
            // No wildcards are added, so matching is exact unless the caller includes %.
            return Query("SELECT kpybm, kpymc, role, status FROM wlfp_kpy WHERE nsrsbh = @p0 AND kpybm LIKE @p1 AND kpymc LIKE @p2 ORDER BY kpybm", nsrsbh, kpybm, kpymc);
        }

        public static bool loginAdmin(string kpymc)
        {
            return Scalar("SELECT COUNT(*) FROM wlfp_kpy WHERE kpymc = @p0 AND role = '1'", kpymc) != "0";
        }

        /// <summary>
        /// 新增开票员（角色开票员、启用）；编码已存在返回 -1
        /// </summary>
        public static int InsertKpy(string nsrsbh, string kpybm, string kpymc, string pwd)
        {
            // Values follow the column order kpybm, kpymc, role='0', status='1', nsrsbh, pwd. An
            // existing (nsrsbh, kpybm) breaks the primary key, so this returns -1.
            return Execute("INSERT INTO wlfp_kpy VALUES (@p0, @p1, '0', '1', @p2, @p3)", kpybm, kpymc, nsrsbh, pwd);
        }

        public static int UpdateKpyPwd(string kpybm, string pwd)
        {
            // This is matched by kpybm alone, across all taxpayers.
            return Execute("UPDATE wlfp_kpy SET pwd = @p1 WHERE kpybm = @p0", kpybm, pwd);
        }

        public static int UpdateKpyStatus(string nsrsbh, string kpybm, int status)
        {
            return Execute("UPDATE wlfp_kpy SET status = @p2 WHERE nsrsbh = @p0 AND kpybm = @p1", nsrsbh, kpybm, status.ToString());
        }
        #endregion

        #region 遗失损毁
        /// <summary>
        /// 登记从 fpqh 起连续 fs 份发票遗失损毁，返回登记份数
        /// </summary>
        public static int InsertFpyssh(string fpzlbm, string fpdm, string fpqh, string nsrsbh, string czy, string czsj, string yy, int fs)
        {
            int count = 0;
            // A zero or negative fs adds nothing. With fpqh 00012345 and fs 3 it stores 00012345
            // to 00012347. Each failed row adds -1 to the count.
            for (long hm = long.Parse(fpqh); hm < long.Parse(fpqh) + fs; hm++)
            {
                // An earlier registration for the same code and number is replaced.
                count += Execute("INSERT OR REPLACE INTO wlfp_fpyssh VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                    fpzlbm, fpdm, hm.ToString().PadLeft(fpqh.Length, '0'), nsrsbh, czy, czsj, yy);
            }
            return count;
        }

        public static int CheckYssh(string fpdm, string fphm)
        {
            // COUNT(*) always returns one numeric row, so the parse succeeds.
            return int.Parse(Scalar("SELECT COUNT(*) FROM wlfp_fpyssh WHERE fpdm = @p0 AND fphm = @p1", fpdm, fphm));
        }
        #endregion
    }
}
