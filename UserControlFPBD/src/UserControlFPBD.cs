/*
 * Lets a user look up one record by the code typed in txtFpdm and the number typed in txtFphm,
 * shows it read-only in panelFp, and prints it. pboxCheck_Click first queries AccessBLL and, if
 * that finds nothing, falls back to BussBLL.QueryFp. Either way it stores the result in savefpk
 * and savelist and records success in is_checkaccess. InitPage then picks an XML-described layout
 * from the record's FPZL_DM and HYMC, rebuilds panelFp from it, and LoadPageData binds the stored
 * data through an FP object. pboxBD_Click repeats the lookup when nothing is stored or the inputs
 * have changed, and prints only if that lookup succeeded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Model;
using BussinessTool;
using Common;
using System.Drawing.Printing;
using Model.login;
using Bussiness;
using Bussiness.Entity;
using Bussiness.Entity.invoice;
using Common.customControl;

namespace UserControlFPBD
{
    public partial class UserControlFPBD : UserControl
    {
        /// <summary>
        /// Layout loader built by InitPage for the current record's type; it is replaced on every
        /// successful lookup.
        /// </summary>
        private Common.MyXml xml;
        /// <summary>
        /// Header of the last record found. pboxBD_Click compares its FP_DM and FPHM with the text
        /// boxes to decide whether a fresh lookup is needed before printing.
        /// </summary>
        private WLFP_FPK savefpk;
        /// <summary>
        /// Detail rows that go with savefpk, filled by the same lookup.
        /// </summary>
        private List<WLFP_FPK_MX> savelist;
        /// <summary>
        /// Static, so every instance shares the login passed to the most recent constructor; every
        /// image load reads SysSkinPath from it, and the AccessBLL lookup reads Nsr_SBH.
        /// </summary>
        private static LoginInfo info = null;
        public static readonly string TISHI_请输入 = "请输入";
        /// <summary>
        /// InitFPKByFPZLBM clears the code and number boxes with this empty string, while every
        /// other field gets TISHI_SPACE, a single space.
        /// </summary>
        public static readonly string TISHI_NULL = "";
        public static readonly string TISHI_SPACE = " ";
        public static readonly string TISHI_NUM2_STR = "0.00";
        public static readonly Decimal TISHI_NUM2 = 0M;
        private static readonly Encoding encoding = Encoding.Default;
        /// <summary>
        /// Public and static, so it is shared across instances. InitPage overwrites it with the
        /// found record's FPZL_DM, and LoadPageData passes that value to BussBLL.CreatFP.
        /// </summary>
        public static string MY_FPZLBM = MyEnumType.FPZLBM_卷式;
        /// <summary>
        /// Passed to LoadCustomImage together with the type code when the layout's images are
        /// loaded.
        /// </summary>
        private static string MY_FPZLNAME = "发票补打";
        private static ListView mylv = new ListView();
        /// <summary>
        /// Only stores the login in the static info field, so a later instance replaces it for this
        /// one as well.
        /// </summary>
        public UserControlFPBD(ref LoginInfo tinfo, string name)
        {
            InitializeComponent();
            info = tinfo;
        }
        PrintDocument printPage = new PrintDocument();
        /// <summary>
        /// Becomes true only after a lookup returns data and InitPage has been called. pboxBD_Click
        /// refuses to print while it is false.
        /// </summary>
        bool is_checkaccess = false;

        /// <summary>
        /// Runs after InitializeComponent has created the picture boxes, which both steps below
        /// work on.
        /// </summary>
        private void UserControlFPBD_Load(object sender, EventArgs e)
        {
            LoadFunctionImg();
            RegToolControlEvent();
        }

        /// <summary>
        /// Loads the idle images (the names ending in 1); the hover handlers swap in the versions
        /// ending in 2 and back. With skin style0 the panels are white; any other style gets a
        /// light grey background and an immediate repaint.
        /// </summary>
        private void LoadFunctionImg()
        {
            PicLoad.LoadControlImg("mimg/dlfgx.png", lblSplite, lblSplite.BackColor, info.SysSkinPath, false);
            PicLoad.LoadControlImg("mimg/gj_ck1.png", pboxCheck, pboxCheck.BackColor, info.SysSkinPath, false);
            PicLoad.LoadControlImg("mimg/gj_bd1.png", pboxBD, pboxBD.BackColor, info.SysSkinPath, false);
            if ("style0" == info.SysSkinStyle)
            {
                panelFunction.BackColor = Color.White;
                panelFp.BackColor = Color.White;
            }
            else
            {
                panelFunction.BackColor = Color.FromArgb(240, 243, 245);
                panelFp.BackColor = Color.FromArgb(240, 243, 245);
                this.Refresh();
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pboxCheck_Click(object sender, EventArgs e)
        {
            // Any exception from either lookup or from InitPage's callers lands in the catch
            // below, which clears is_checkaccess so printing stays blocked.
            try
            {
                // Proceeds only when the code has at least 12 characters and the number at least
                // 8. Longer input is accepted, and spaces count toward the length. For example,
                // "123456789012" with "1234567" is rejected because 7 < 8.
                if (!(txtFpdm.Text.Length < 12 || txtFphm.Text.Length < 8))
                {
                    // The header query is scoped by the login's Nsr_SBH, but the detail query
                    // below is not. Both must return non-null before the local result is used.
                    savefpk = AccessBLL.SelectFPKByFPDMAndFPHM(txtFpdm.Text, txtFphm.Text, info.Nsr_SBH);
                    savelist = AccessBLL.SelectFPMXByFPDMAndFPHM(txtFpdm.Text, txtFphm.Text);
                    if (null != savefpk && null != savelist)
                    {
                        InitPage();
                        is_checkaccess = true;
                        return;
                    }

                    // Fallback lookup that fills savefpk and savelist through ref. An empty
                    // returned string means success; any other text is shown to the user as the
                    // reason.
                    string msg = BussBLL.QueryFp(txtFpdm.Text, txtFphm.Text, ref savefpk, ref savelist);
                    if ("" == msg)
                    {
                        // InitPage logs its own exceptions instead of throwing, so is_checkaccess
                        // becomes true here even if the layout failed to build.
                        InitPage();
                        is_checkaccess = true;
                    }
                    else
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100100, msg);
                        is_checkaccess = false;
                        return;
                    }
                }
                else
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100100, "请输入有效的12位发票代码和8位有效发票号码!");
                    is_checkaccess = false;
                    return;
                }
                
            }
            catch (Exception ex)
            {
                // Prefixes the exception message with a fixed lookup-failure text so the user sees
                // what went wrong.
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100100, "查找发票发生异常:" + ex.Message);
                is_checkaccess = false;
            }
        }

        /// <summary>
        /// Removing each handler before adding it leaves exactly one subscription per child of
        /// panelFunction_btns, even if this runs more than once.
        /// </summary>
        private void RegToolControlEvent()
        {
            foreach (Control c in panelFunction_btns.Controls)
            {
                c.MouseEnter -= new EventHandler(c_MouseEnter);
                c.MouseEnter += new EventHandler(c_MouseEnter);

                c.MouseLeave -= new EventHandler(c_MouseLeave);
                c.MouseLeave += new EventHandler(c_MouseLeave);
            }
        }

        /// <summary>
        /// Restores the idle image when the pointer leaves a button. It matches on the runtime type
        /// name "PictureBox", so a subclass of PictureBox would be ignored, and it picks the image
        /// by control name.
        /// </summary>
        void c_MouseLeave(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pb = (PictureBox)sender;
                if (pb.Name == "pboxBD")
                {
                    PicLoad.LoadControlImg("mimg/gj_bd1.png", pb, pb.BackColor, info.SysSkinPath, false);
                }
                else if (pb.Name == "pboxCheck")
                {
                    PicLoad.LoadControlImg("mimg/gj_ck1.png", pb, pb.BackColor, info.SysSkinPath, false);
                }
            }
        }

        /// <summary>
        /// Shows the highlighted image (the name ending in 2) while the pointer is over pboxBD or
        /// pboxCheck.
        /// </summary>
        void c_MouseEnter(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pb = (PictureBox)sender;
                if (pb.Name == "pboxBD")
                {
                    PicLoad.LoadControlImg("mimg/gj_bd2.png", pb, pb.BackColor, info.SysSkinPath, false);
                }
                else if (pb.Name == "pboxCheck")
                {
                    PicLoad.LoadControlImg("mimg/gj_ck2.png", pb, pb.BackColor, info.SysSkinPath, false);
                }
            }
        }

        /// <summary>
        /// Chooses which layout URL to read from the xmlUserControl config. The config is matched
        /// by this control's Name and by bm equal to the record's type code. It uses the "uurl1"
        /// attribute when the type equals FPZLBM_3联 and HYMC matches an entry of HY_Arr, and the
        /// "dyurl" attribute otherwise.
        /// </summary>
        private void InitPage()
        {
            try
            {
                MY_FPZLBM = savefpk.FPZL_DM;
                if (MY_FPZLBM.Equals(MyEnumType.FPZLBM_3联) && StringUtility.ValiContainsStr(MyEnumType.HY_Arr, savefpk.HYMC))
                {
                    Common.MyXml usercontrol = new Common.MyXml(Common.MyEnumType.xmlUserControl);
                    xml = new MyXml(usercontrol.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "uurl1"));
                }
                else
                {
                    Common.MyXml usercontrol = new Common.MyXml(Common.MyEnumType.xmlUserControl);
                    xml = new MyXml(usercontrol.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "dyurl"));
                }
                // Clearing first keeps controls from a previous lookup from stacking under the new
                // layout.
                panelFp.Controls.Clear();
                xml.LoadCustomControl(panelFp);
                xml.AddControl(panelFp, MY_FPZLBM);
                xml.LoadCustomImage(panelFp, MY_FPZLNAME, MY_FPZLBM, info.SysSkinPath);

                // Must follow the three xml calls, because LoadPageData finds its text boxes in
                // panelFp by name.
                LoadPageData();

                // The layout must contain DJ1–DJ5, AMT1–AMT5 and JE1–JE5 as direct children, since
                // Find is called with false. A missing one makes [0] throw, and the catch then
                // skips the read-only step below.
                for (int i = 1; i <= 5; i++)
                {
                    TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                    TextBox SL = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                    TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    DJ.TextAlign = HorizontalAlignment.Right;
                    SL.TextAlign = HorizontalAlignment.Right;
                    JE.TextAlign = HorizontalAlignment.Right;
                }
                //将当前界面所有控件状态值设置为只读状态;
                ControlUtility.SetInterfaceAttribute(panelFp, false);
            }
            catch (Exception e)
            {
                // Failures are only logged; no message reaches the user.
                System_Log.WriteLog(System_Log.LogType.Error, "InitPage初始化发票页面发生异常", e);
            }

        }

        /// <summary>
        /// Builds the form binder for the current type code and panel, prepares it with
        /// InitZfChBdFormData, styles FP_DM and FPHM as bold red 12-point text, and only then binds
        /// savefpk and savelist. FP_DM and FPHM must exist directly under panelFp, or Find(...)[0]
        /// throws to InitPage's catch.
        /// </summary>
        private void LoadPageData()
        {
            FP fp = BussBLL.CreatFP(MY_FPZLBM, panelFp, info);
            fp.InitZfChBdFormData();
            TextBox fpdm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
            TextBox fphm = (TextBox)panelFp.Controls.Find("FPHM", false)[0];
            fpdm.ForeColor = Color.Red;
            fpdm.Font = new Font("宋体", 12, FontStyle.Bold);
            fphm.ForeColor = Color.Red;
            fphm.Font = new Font("宋体", 12, FontStyle.Bold);
            fp.BindZfChBdToControl(ref savefpk, ref savelist, false);

            
        }

        /// <summary>
        /// Blanks the fields that SetFPK fills and empties the three combo boxes. The code and
        /// number boxes get an empty string, and every other field gets a single space. A missing
        /// control name throws at that field, leaving the later fields untouched, and the error is
        /// logged.
        /// </summary>
        private void InitFPKByFPZLBM()
        {
            try
            {
                ComboBox JDFPDM = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                TextBox FP_DM = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                TextBox JDFPHM = (TextBox)panelFp.Controls.Find("JDFPHM", false)[0];
                TextBox FPHM = (TextBox)panelFp.Controls.Find("FPHM", false)[0];
                JDFPDM.Items.Clear();
                JDFPHM.Text = TISHI_NULL;
                FP_DM.Text = TISHI_NULL;
                FPHM.Text = TISHI_NULL;
                panelFp.Controls.Find("KHD_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DJXH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FPZL_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FPDMLB", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SWJG_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SWJGMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FPZT_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FKFMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KHLX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FKFZJLX", false)[0].Text = TISHI_SPACE;
                ComboBox JDFKFZJLX = (ComboBox)panelFp.Controls.Find("JDFKFZJLX", false)[0];
                JDFKFZJLX.Items.Clear();
                panelFp.Controls.Find("FKFZJHM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFZJLX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFZJHM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKPBZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFZJLX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFZJHM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HJJE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKHJJE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HJDX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("BCHJE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HBZM_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SL_1", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HY_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HYMC", false)[0].Text = TISHI_SPACE;
                ComboBox JDHYFL = (ComboBox)panelFp.Controls.Find("JDHYFL", false)[0];
                JDHYFL.Items.Clear();
                panelFp.Controls.Find("BCRQ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KPRQ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFR_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFR", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFRQ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFYY", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KPR_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KPR", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KBCHBZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("BCHDM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("BCHHM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("WSPZH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZBRBZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FBRBZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DYCS", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("BZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("MJLX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SBM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("GSDJH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SWDJH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZHG", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("XHG", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("JFD", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("YSGJ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SHKHSJ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKDWDZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FKDWDZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP1", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP2", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP3", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP4", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP5", false)[0].Text = TISHI_SPACE;



            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "InitFPKByFPZLBM加载发票界面数据时发生异常", e);
            }

        }


        /// <summary>
        /// Copies the header into panelFp by control name and returns false if any lookup throws;
        /// fields before the failing one stay filled. Some names differ from their source: KHD_DM
        /// takes Jqbh, FKFZJHM takes FKFSBH, SKFZJHM takes NSRSBH, and KPRQ is reformatted by
        /// Format_Time_年月日.
        /// </summary>
        private bool SetFPK(WLFP_FPK fpk)
        {

            try
            {
                ComboBox JDFPDM = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                TextBox FP_DM = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                TextBox JDFPHM = (TextBox)panelFp.Controls.Find("JDFPHM", false)[0];
                TextBox FPHM = (TextBox)panelFp.Controls.Find("FPHM", false)[0];
                // Each combo box is reduced to a single item, the record's value, and selected at
                // index 0, so the box displays exactly that value.
                JDFPDM.Items.Clear();
                JDFPDM.Items.Add(fpk.FP_DM);
                JDFPDM.SelectedIndex = 0;
                FP_DM.Text = fpk.FP_DM;
                JDFPHM.Text = fpk.FPHM;
                FPHM.Text = fpk.FPHM;
                panelFp.Controls.Find("KHD_DM", false)[0].Text = fpk.Jqbh;
                panelFp.Controls.Find("DJXH", false)[0].Text = fpk.DJXH;
                panelFp.Controls.Find("FPZL_DM", false)[0].Text = fpk.FPZL_DM;
                panelFp.Controls.Find("FPDMLB", false)[0].Text = fpk.FPDMLB;
                panelFp.Controls.Find("SWJG_DM", false)[0].Text = fpk.SWJG_DM;
                panelFp.Controls.Find("SWJGMC", false)[0].Text = fpk.SWJGMC;
                panelFp.Controls.Find("FPZT_DM", false)[0].Text = fpk.FPZT_DM;
                panelFp.Controls.Find("FKFMC", false)[0].Text = fpk.FKFMC;
                panelFp.Controls.Find("KHLX", false)[0].Text = fpk.KHLX;
                panelFp.Controls.Find("FKFZJLX", false)[0].Text = fpk.FKFZJLX;
                ComboBox JDFKFZJLX = (ComboBox)panelFp.Controls.Find("JDFKFZJLX", false)[0];
                JDFKFZJLX.Items.Clear();
                JDFKFZJLX.Items.Add(fpk.FKFZJLX);
                JDFKFZJLX.SelectedIndex = 0;
                panelFp.Controls.Find("FKFZJHM", false)[0].Text = fpk.FKFSBH;
                panelFp.Controls.Find("FKFLXDH", false)[0].Text = fpk.FKFLXDH;
                panelFp.Controls.Find("SKFMC", false)[0].Text = fpk.SKFMC;
                panelFp.Controls.Find("SKFZJLX", false)[0].Text = fpk.SKFZJLX;
                panelFp.Controls.Find("SKFZJHM", false)[0].Text = fpk.NSRSBH;
                panelFp.Controls.Find("SKFLXDH", false)[0].Text = fpk.SKFLXDH;
                panelFp.Controls.Find("DKPBZ", false)[0].Text = fpk.DKPBZ;
                panelFp.Controls.Find("DKFMC", false)[0].Text = fpk.DKFMC;
                panelFp.Controls.Find("DKFZJLX", false)[0].Text = fpk.DKFZJLX;
                panelFp.Controls.Find("DKFZJHM", false)[0].Text = fpk.DKFZJHM;
                panelFp.Controls.Find("DKFLXDH", false)[0].Text = fpk.DKFLXDH;
                panelFp.Controls.Find("HJJE", false)[0].Text = fpk.HJJE;
                panelFp.Controls.Find("DKHJJE", false)[0].Text = fpk.DKHJJE;
                panelFp.Controls.Find("HJDX", false)[0].Text = fpk.HJDX;
                panelFp.Controls.Find("BCHJE", false)[0].Text = fpk.BCHJE;
                panelFp.Controls.Find("HBZM_DM", false)[0].Text = fpk.HBZM_DM;
                panelFp.Controls.Find("SL_1", false)[0].Text = fpk.SL_1;
                panelFp.Controls.Find("SE", false)[0].Text = fpk.SE;
                ComboBox JDHYFL = (ComboBox)panelFp.Controls.Find("JDHYFL", false)[0];
                JDHYFL.Items.Clear();
                JDHYFL.Items.Add(fpk.HYMC);
                JDHYFL.SelectedIndex = 0;
                panelFp.Controls.Find("HY_DM", false)[0].Text = fpk.HY_DM;
                panelFp.Controls.Find("HYMC", false)[0].Text = fpk.HYMC;
                panelFp.Controls.Find("BCRQ", false)[0].Text = fpk.BCRQ;
                panelFp.Controls.Find("KPRQ", false)[0].Text = CommonBLL.Format_Time_年月日(fpk.KPRQ);
                panelFp.Controls.Find("ZFR_DM", false)[0].Text = fpk.ZFR_DM;
                panelFp.Controls.Find("ZFR", false)[0].Text = fpk.ZFR;
                panelFp.Controls.Find("ZFRQ", false)[0].Text = fpk.ZFRQ;
                panelFp.Controls.Find("ZFYY", false)[0].Text = fpk.ZFYY;
                panelFp.Controls.Find("KPR_DM", false)[0].Text = fpk.KPR_DM;
                panelFp.Controls.Find("KPR", false)[0].Text = fpk.KPR;
                panelFp.Controls.Find("KBCHBZ", false)[0].Text = fpk.KBCHBZ;
                panelFp.Controls.Find("BCHDM", false)[0].Text = fpk.BCHDM;
                panelFp.Controls.Find("BCHHM", false)[0].Text = fpk.BCHHM;
                panelFp.Controls.Find("WSPZH", false)[0].Text = fpk.WSPZH;
                panelFp.Controls.Find("ZBRBZ", false)[0].Text = fpk.ZBRBZ;
                panelFp.Controls.Find("FBRBZ", false)[0].Text = fpk.FBRBZ;
                panelFp.Controls.Find("DYCS", false)[0].Text = fpk.DYCS;
                panelFp.Controls.Find("BZ", false)[0].Text = fpk.BZ;
                panelFp.Controls.Find("MJLX", false)[0].Text = fpk.MJLX;
                panelFp.Controls.Find("SBM", false)[0].Text = fpk.SBM;
                panelFp.Controls.Find("GSDJH", false)[0].Text = fpk.GSDJH;
                panelFp.Controls.Find("SWDJH", false)[0].Text = fpk.SWDJH;
                panelFp.Controls.Find("ZHG", false)[0].Text = fpk.ZHG;
                panelFp.Controls.Find("XHG", false)[0].Text = fpk.XHG;
                panelFp.Controls.Find("JFD", false)[0].Text = fpk.JFD;
                panelFp.Controls.Find("YSGJ", false)[0].Text = fpk.YSGJ;
                panelFp.Controls.Find("SHKHSJ", false)[0].Text = fpk.SHKHSJ;
                panelFp.Controls.Find("SKDWDZ", false)[0].Text = fpk.SKDWDZ;
                panelFp.Controls.Find("FKDWDZ", false)[0].Text = fpk.FKDWDZ;
                panelFp.Controls.Find("EXTPROP1", false)[0].Text = fpk.EXTPROP1;
                panelFp.Controls.Find("EXTPROP2", false)[0].Text = fpk.EXTPROP2;
                panelFp.Controls.Find("EXTPROP3", false)[0].Text = fpk.EXTPROP3;
                panelFp.Controls.Find("EXTPROP4", false)[0].Text = fpk.EXTPROP4;
                panelFp.Controls.Find("EXTPROP5", false)[0].Text = fpk.EXTPROP5;
                return true;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "SetFPK加载发票界面数据时发生异常", e);
                return false;
            }
        }





        /// <summary>
        /// Row number XH chooses the controls; for example, XH "3" writes PMMC3, AMT3, DJ3 and JE3,
        /// with AMT taking the Sl field. An empty list returns true with nothing set. A row whose
        /// XH has no matching control throws, so the method returns false with earlier rows already
        /// filled.
        /// </summary>
        private bool SetFPMX(List<WLFP_FPK_MX> list)
        {
            try
            {
                foreach (WLFP_FPK_MX mx in list)
                {
                    panelFp.Controls.Find("PMMC" + mx.XH, false)[0].Text = mx.PMMC;
                    panelFp.Controls.Find("AMT" + mx.XH, false)[0].Text = mx.Sl;
                    panelFp.Controls.Find("DJ" + mx.XH, false)[0].Text = mx.DJ;
                    panelFp.Controls.Find("JE" + mx.XH, false)[0].Text = mx.JE;
                }
                return true;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "SetFPMX加载发票界面数据时发生异常", e);
                return false;
            }
        }

 

        /// <summary>
        /// Example: A/B was looked up earlier and the user now types C/B. The stored FP_DM no
        /// longer matches the trimmed box, so the lookup runs again; if it fails, is_checkaccess is
        /// false and nothing is printed, even though savefpk may still hold A/B.
        /// </summary>
        private void pboxBD_Click(object sender, EventArgs e)
        {
            if (null == savefpk)
            {
                pboxCheck_Click(sender, e);   
            }
            if (null != savefpk)
            {
                if (!(savefpk.FP_DM.Equals(txtFpdm.Text.Trim()) && savefpk.FPHM.Equals(txtFphm.Text.Trim())))
                {
                    pboxCheck_Click(sender, e);
                }
            }

            // Stops here after any failed lookup, because pboxCheck_Click has already shown its
            // own message.
            if (!is_checkaccess)
            {
                return;
            }

            // Guards the case where QueryFp returns an empty message yet leaves savefpk null.
            if (null == savefpk)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 900100, "当前发票信息未找到！");
                return;
            }
            // Printing works from the stored type, code and number rather than from the panel's
            // contents. An empty returned string means success; any other text is shown to the
            // user.
            string msg = BussBLL.PrintFp(savefpk.FPZL_DM, savefpk.FP_DM, savefpk.FPHM);
            if ("" != msg)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 21212, msg);
            }
        }
    }
}
