using System.Linq;
using System.Windows.Forms;
using BussinessTool;
using Model;
using Model.login;
using UserControlFPKJ;
using Xunit;

namespace Tests
{
    public class FPKJTests
    {
        private LoginInfo info = TestEnv.Login();

        /// <summary>
        /// 打开发票填开页面，点选发票种类
        /// </summary>
        private UserControlFPKJ.UserControlFPKJ Open(string fpzl, bool blbz = false)
        {
            UserControlFPKJ.UserControlFPKJ page = new UserControlFPKJ.UserControlFPKJ(ref info, "发票填开", "", blbz);
            Ui.Host(page);
            if (blbz) Ui.Click(page, "btnNext_Click");
            FPZLControl tile = FindTiles(page).First(t => t.Fpzlbm == fpzl);
            Ui.Click(page, "fpzl_Click", tile);
            return page;
        }

        /// <summary>
        /// 按"栏目=内容"逐栏输入
        /// </summary>
        private static void Fill(Control page, params string[] fields)
        {
            foreach (string f in fields)
            {
                Ui.Type(page, f.Split('=')[0], f.Split('=')[1]);
            }
        }

        /// <summary>
        /// Searches depth-first through nested containers, since the tiles do not sit directly on
        /// the page.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<FPZLControl> FindTiles(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is FPZLControl) yield return (FPZLControl)child;
                foreach (FPZLControl t in FindTiles(child)) yield return t;
            }
        }

        [Fact]
        public void Issue90WithItemsSavesBuyerItemsAndPrints()
        {
            UserControlFPKJ.UserControlFPKJ page = Open("90");
            // Code and number are read before saving because the page shows the next number
            // afterwards.
            string fpdm = Ui.Find<TextBox>(page, "FP_DM").Text, fphm = Ui.Find<TextBox>(page, "FPHM").Text;
            Ui.Type(page, "FKFMC", "上海测试贸易公司");
            Ui.Type(page, "PMMC1", "咨询服务");
            Ui.Type(page, "AMT1", "2");
            // 单价逐键输入，中途的"80."不被重置
            TextBox dj = Ui.Find<TextBox>(page, "DJ1");
            dj.Focus();
            dj.SelectAll();
            foreach (char key in "80.25") dj.SelectedText = key.ToString();
            Ui.Type(page, "BZ", "备注");
            // 2 × 80.25 = 160.50.
            Assert.Equal("160.50", Ui.Find<TextBox>(page, "HJJE").Text);
            Assert.Equal("壹佰陆拾元零伍角整", Ui.Find<TextBox>(page, "HJDX").Text);
            Ui.Click(page, "pboxKJ_Click");
            Assert.Contains("保存发票成功！", Ui.Messages);
            WLFP_FPK fpk = AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, info.Nsr_SBH);
            Assert.Equal("上海测试贸易公司", fpk.FKFMC);
            Assert.Equal("160.50", fpk.HJJE);
            Assert.Equal("咨询服务", AccessBLL.SelectFPMXByFPDMAndFPHM(fpdm, fphm).Single().PMMC);
            // Saving also adds the buyer to the customer list.
            Assert.Single(AccessBLL.SelectWldwByName(info.Nsr_SBH, "上海测试").Rows);
            Assert.NotEqual(fphm, Ui.Find<TextBox>(page, "FPHM").Text);

            // After a save the form is cleared, so an immediate second save fails on the empty
            // buyer.
            Ui.Click(page, "pboxKJ_Click");
            Assert.Equal("付款方名称不能为空！", Ui.Messages.Last());
        }
    
        /// <summary>
        /// Each row gives the kind, the expected stored total, then "field=value" entries; for kind
        /// 56, JE 100000 at SL_1 17 gives 100000 × 1.17 = 117000.00.
        /// </summary>
        [Theory]
        [InlineData("53", "100.00", "FKFMC=重庆甲公司", "PMMC1=货物", "AMT1=4", "DJ1=25")]
        [InlineData("51", "30.00", "FKFMC=重庆乙公司", "PMMC1=餐饮", "AMT1=1", "DJ1=30")]
        [InlineData("50", "80.00", "FKFMC=重庆丙公司", "WSPZH=TD001", "YSGJ=渝运1号", "ZHG=重庆港", "XHG=上海港", "JFD=上海", "PMMC1=运费", "PM_DM1=000007", "JE1=80")]
        [InlineData("501", "100.00", "FKFMC=重庆丁公司", "PMMC1=代理费", "JE1=100")]
        [InlineData("56", "117000.00", "FKFMC=张三", "FKFZJHM=500101199001011234", "EXTPROP6=500101199001011234", "ZHG=轿车", "XHG=长安CS75", "JFD=重庆",
            "EXTPROP2=SJ001", "EXTPROP3=FDJ123456", "SWDJH=LS5A3ABE0KA000001", "SKFLXDH=023-61234567", "FKDWDZ=3100021109024500001",
            "EXTPROP4=工商银行", "EXTPROP8=5", "SL_1=17", "JE=100000")]
        [InlineData("55", "50000.00", "FKFMC=李四", "FKFZJHM=500101198502021234", "FKDWDZ=重庆市江北区", "FKFLXDH=13800000000", "SKFMC=王五",
            "SKFZJHM=500101197003031234", "SKDWDZ=重庆市渝北区", "SKFLXDH=13900000000", "YSGJ=渝A12345", "XHG=500001234567",
            "EXTPROP6=轿车", "SWJG_DM=LS5A3ABE0KA000002", "JFD=长安", "SKFZJLX=重庆市车管所", "HJJE=50000")]
        public void IssueEachKind(string fpzl, string hjje, params string[] fields)
        {
            UserControlFPKJ.UserControlFPKJ page = Open(fpzl);
            string fpdm = Ui.Find<TextBox>(page, "FP_DM").Text, fphm = Ui.Find<TextBox>(page, "FPHM").Text;
            Fill(page, fields);
            Ui.Click(page, "pboxKJ_Click");
            Assert.Contains("保存发票成功！", Ui.Messages);
            // 二手车发票的纳税人识别号是卖方的
            WLFP_FPK fpk = AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, fpzl == "55" ? "500101197003031234" : info.Nsr_SBH);
            Assert.Equal(fpzl, fpk.FPZL_DM);
            Assert.Equal(hjje, fpk.HJJE);
            // 从品目列表选中的品目代码随明细保存
            foreach (string f in fields.Where(f => f.StartsWith("PM_DM1=")))
            {
                Assert.Equal(f.Substring(7), AccessBLL.SelectFPMXByFPDMAndFPHM(fpdm, fphm).First().PM_DM);
            }
        }

        [Fact]
        public void EveryFilledRowIsKeptAndEachRuleNamesItsField()
        {
            // 普通发票第5行品目也保存；选中的往来单位带出电话
            int max;
            int.TryParse(AccessBLL.GetMaXWldwbm(), out max);
            // Adds a customer with a phone number under the next free code.
            AccessBLL.InsertWLDW(string.Format("{0:000000}", max + 1), "电话客户", "DHKH", "", "023-88886666", info.Nsr_SBH);
            UserControlFPKJ.UserControlFPKJ page = Open("90");
            string fpdm = Ui.Find<TextBox>(page, "FP_DM").Text, fphm = Ui.Find<TextBox>(page, "FPHM").Text;
            // 只输入名称的一部分：选中后名称改变、列表重新加载，电话仍取自选中的单位
            Ui.Type(page, "FKFMC", "电话");
            ListView lv = Ui.Find<ListView>(page, "mylv");
            // The double-click handler takes the focused item as the selection.
            lv.Items[0].Focused = true;
            Ui.Click(page, "con_DoubleClick", lv);
            Assert.Equal("电话客户", Ui.Find<TextBox>(page, "FKFMC").Text);
            Assert.Equal("023-88886666", Ui.Find<TextBox>(page, "FKFLXDH").Text);
            // 选完单位，光标到第1行品名（列表随之改为品目列表）
            Assert.True(Ui.Find<TextBox>(page, "PMMC1").Focused);
            // Rows are filled from 5 down to 1, so the order rule is tested while row 1 is still
            // empty; 5 rows of 1 × 10 give 50.00.
            for (int i = 5; i >= 1; i--)
            {
                // 第1行空着时仍要求按顺序填写
                if (i == 1)
                {
                    Ui.Click(page, "pboxKJ_Click");
                    Assert.Equal("请按照顺序依此填写品目信息！", Ui.Messages.Last());
                }
                Ui.Type(page, "PMMC" + i, "品目" + i);
                Ui.Type(page, "AMT" + i, "1");
                Ui.Type(page, "DJ" + i, "10");
            }
            Ui.Click(page, "pboxKJ_Click");
            Assert.Contains("保存发票成功！", Ui.Messages);
            Assert.Equal(5, AccessBLL.SelectFPMXByFPDMAndFPHM(fpdm, fphm).Count);
            Assert.Equal("50.00", AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, info.Nsr_SBH).HJJE);

            // 代理业发票只填代理支出项目的一行也存为明细
            page = Open("501");
            fpdm = Ui.Find<TextBox>(page, "FP_DM").Text;
            fphm = Ui.Find<TextBox>(page, "FPHM").Text;
            Fill(page, "FKFMC=重庆代理客户", "PMMC1=代理费", "JE1=100", "XMMC2=代付运费", "XMJE2=20");
            Ui.Click(page, "pboxKJ_Click");
            Assert.Contains("保存发票成功！", Ui.Messages);
            Assert.Contains(AccessBLL.SelectFPMXByFPDMAndFPHM(fpdm, fphm), mx => mx.JSXM == "代付运费");

            // 二手车发票缺转入地车辆管理所：提示并定位到该栏
            page = Open("55");
            Fill(page, "FKFMC=李四", "FKFZJHM=500101198502021234", "FKDWDZ=重庆市江北区", "FKFLXDH=13800000000", "SKFMC=王五",
                "SKFZJHM=500101197003031234", "SKDWDZ=重庆市渝北区", "SKFLXDH=13900000000", "YSGJ=渝A12345", "XHG=500001234567",
                "EXTPROP6=轿车", "SWJG_DM=LS5A3ABE0KA000002", "JFD=长安", "HJJE=50000");
            Ui.Click(page, "pboxKJ_Click");
            Assert.Equal("请输入转入地车辆管理所名称！", Ui.Messages.Last());
            Assert.True(Ui.Find<TextBox>(page, "SKFZJLX").Focused);
        }

        [Fact]
        public void SingleKindWithAFreightIndustryOpensItsOwnLayout()
        {
            // With one kind allowed whose industry is road freight, the page opens that kind
            // directly without a tile click or a message.
            Model.WLFP_NSR_QX qx = info.Login_nsr_qx.First(q => q.FPZLBM == "90");
            qx.HY_MC = new[] { "道路货物运输" };
            info.Login_nsr_qx = new[] { qx };
            UserControlFPKJ.UserControlFPKJ page = new UserControlFPKJ.UserControlFPKJ(ref info, "发票填开", "");
            Ui.Host(page);
            Assert.Empty(Ui.Messages);
            // MY_FPZLBM is static, so it holds the kind set by the last page opened.
            Assert.Equal("90", UserControlFPKJ.UserControlFPKJ.MY_FPZLBM);
            Assert.Single(page.Controls.Find("PMMC5", true));
        }
    
        [Fact]
        public void Issue53ForRoadFreightSwitchesLayout()
        {
            UserControlFPKJ.UserControlFPKJ page = Open("53");
            Ui.Find<ComboBox>(page, "JDHYFL").SelectedItem = "道路货物运输";
            Ui.Pump();
            // Choosing road freight must add exactly the two receiver radio buttons.
            Assert.Equal(2, page.Controls.Find("rad1", true).Length + page.Controls.Find("rad2", true).Length);
            string fpdm = Ui.Find<TextBox>(page, "FP_DM").Text, fphm = Ui.Find<TextBox>(page, "FPHM").Text;
            Fill(page, "FKFMC=重庆收货公司", "FKFZJHM=500103000000002", "JFD=重庆发货公司", "WSPZH=500103000000003",
                "XHG=重庆-成都", "YSGJ=货车渝B12345", "SHKHSJ=10吨", "PMMC1=运输费", "AMT1=1", "DJ1=800");
            Ui.Click(page, "pboxKJ_Click");
            // Saving is refused until one of the receiver radio buttons is checked.
            Assert.Equal("请选择受票方！", Ui.Messages.Last());
            Ui.Find<RadioButton>(page, "rad1").Checked = true;
            Ui.Click(page, "pboxKJ_Click");
            Assert.Contains("保存发票成功！", Ui.Messages);
            WLFP_FPK fpk = AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, info.Nsr_SBH);
            Assert.Equal("道路货物运输", fpk.HYMC);
            Assert.Equal("800.00", fpk.HJJE);
            // 下一张仍是道路货物运输的界面
            Assert.Single(page.Controls.Find("rad1", true));
        }
    
        [Fact]
        public void SupplementaryEntryUploadsAndStores()
        {
            UserControlFPKJ.UserControlFPKJ page = Open("90", true);
            Fill(page, "FP_DM=150001320777", "FPHM=00000077", "FKFMC=补录客户", "PMMC1=补录服务", "AMT1=1", "DJ1=60");
            Ui.Click(page, "pboxKJ_Click");
            // Supplementary entry requires the tax control code JYM.
            Assert.Equal("请输入税控码！", Ui.Messages.Last());
            Ui.Find<TextBox>(page, "JYM").Text = "12345678901234567890";
            Ui.Click(page, "pboxKJ_Click");
            Assert.Equal("补录成功！", Ui.Messages.Last());
            Assert.Equal("60.00", AccessBLL.SelectFPKByFPDMAndFPHM("150001320777", "00000077", info.Nsr_SBH).HJJE);
            WLFP_FPK fpk = null;
            System.Collections.Generic.List<WLFP_FPK_MX> mx = null;
            // QueryFp returns "" on success.
            Assert.Equal("", Bussiness.BussBLL.QueryFp("150001320777", "00000077", ref fpk, ref mx));
            Assert.Equal("12345678901234567890", fpk.Jym);
        }

        [Fact]
        public void ZoomShowsTheRollInvoiceAt150AndBack()
        {
            UserControlFPKJ.UserControlFPKJ page = Open("51");
            Panel panelFp = Ui.Find<Panel>(page, "panelFp");
            int x = Ui.Find<TextBox>(page, "FKFMC").Left;
            PictureBox zoom = Ui.Find<PictureBox>(page, "pboxLoadInterface");
            Ui.Click(page, "pboxLoadInterface_Click", zoom);
            // At 150% each field's left edge becomes x × 150 / 100 + 8 in integer arithmetic, e.g.
            // 100 → 158; a second click restores the original position.
            Assert.Equal(1470, panelFp.BackgroundImage.Width);
            Assert.Equal(x * 150 / 100 + 8, Ui.Find<TextBox>(page, "FKFMC").Left);
            Ui.Click(page, "pboxLoadInterface_Click", zoom);
            Assert.Equal(x, Ui.Find<TextBox>(page, "FKFMC").Left);
        }
    }
}
