/*
 * Looks up one invoice by the code typed in txtFpdm and the number typed in txtFphm, shows it
 * read-only on panelFp, and after a confirmation voids it through BussBLL.ZfFp and updates the
 * local store. pboxCheck_Click tries AccessBLL first and falls back to BussBLL.QueryFp, keeping
 * the header in savefpk and the line items in savefpmx. InitPage then picks an XML layout from the
 * header's FPZL_DM, builds the controls and binds the data through the AbstractFP returned by
 * BussBLL.CreatFP. pboxZF_Click reruns the lookup when nothing is loaded or the typed code or
 * number differs from the loaded header, and goes on only when is_checkaccess is true. After a
 * successful void both stored fields are set to null, so the next void needs a fresh lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Model;
using Common;
using BussinessTool;
using Model.login;
using BussinessTool.form;
using Bussiness.Entity.invoice;
using Bussiness;

// 发票作废,蓝字红字发票都能作废
namespace UserControlFPZF
{
    /// <summary>
    /// The constructor only keeps the login info; image loading and hover wiring happen on Load,
    /// and all lookups and page building happen in the click handlers.
    /// </summary>
    public class UserControlFPZF : UserControl
    {
        
        //提示
        public static readonly string TISHI_请输入 = "";
        /// <summary>
        /// InitFPKByFPZLBM writes TISHI_NULL, an empty string, into the code and number boxes, and
        /// TISHI_SPACE, a single space, into every other header field.
        /// </summary>
        public static readonly string TISHI_NULL = "";
        public static readonly string TISHI_SPACE = " ";
        public static readonly string TISHI_NUM2_STR = "";
        public static readonly decimal TISHI_NUM2 = 0;
        private static readonly System.Text.Encoding encoding = System.Text.Encoding.Default;


        /// <summary>
        /// Read only in InitPage, where it is passed to MyXml.LoadCustomImage together with the
        /// header's FPZL_DM.
        /// </summary>
        private string MY_FPZLNAME = "已开发票作废";//2014-09-20,这里只是发票作废功能可以使用，XML文件中也可使用，这里是设置只取已开发票作废的XML文件
        /// <summary>
        /// savefpk and savefpmx are set together by pboxCheck_Click, either from AccessBLL or
        /// through the ref arguments of BussBLL.QueryFp. pboxZF_Click treats a null savefpk as
        /// nothing looked up, and resets both to null after a successful void.
        /// </summary>
        private WLFP_FPK savefpk = null;//存储发票查询时的票头
        private List<WLFP_FPK_MX> savefpmx = null;//存储发票查询时的票身
        /// <summary>
        /// Static, so the value InitPage last copied from a header is shared by every instance of
        /// this control. It starts as the roll type and is the code LoadPageData hands to
        /// BussBLL.CreatFP.
        /// </summary>
        public static string MY_FPZLBM = MyEnumType.FPZLBM_卷式;
        /// <summary>
        /// The skin path, skin style, taxpayer id and bind name used throughout this class are all
        /// read from this object.
        /// </summary>
        private LoginInfo info;//操作browser时传递到FormLogin中作为参数传进去，通过info 可以获取到浏览器控件
        /// <summary>
        /// Replaced on every InitPage call by a MyXml built from the layout path that the
        /// user-control XML gives for this control's Name and the current type code.
        /// </summary>
        private MyXml xml;

        /// <summary>
        /// tinfo is taken by ref, but only the reference is copied into info. InitializeComponent
        /// must run first so the designer controls exist before any other code touches them.
        /// </summary>
        public UserControlFPZF(ref LoginInfo tinfo, string name)
        {
            InitializeComponent();
            info = tinfo;
        }

        /// <summary>
        /// 加载功能按钮，控件图片
        /// </summary>
        private void LoadFunctionImg()
        {
            // These are the resting images. c_MouseLeave restores the same files and c_MouseEnter
            // swaps in the matching files ending in 2.
            PicLoad.LoadControlImg(@"mimg/dlfgx.png", lblSplite, lblSplite.BackColor, info.SysSkinPath, false);
            PicLoad.LoadControlImg(@"mimg/gj_ck1.png", pboxCheck, pboxCheck.BackColor, info.SysSkinPath, false);
            PicLoad.LoadControlImg(@"mimg/gj_ykzf1.png", pboxZF, pboxZF.BackColor, info.SysSkinPath, false);
            // Skin style "style0" gets white panels. Any other style gets a light grey-blue and an
            // explicit Refresh so the new colour is painted at once.
            if (info.SysSkinStyle == "style0")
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

        #region 控件事件
        /// <summary>
        /// Runs in this order: images, then hover handlers, then SetConAttribute, whose body is
        /// empty.
        /// </summary>
        private void UserControlFPZF_Load(object sender, EventArgs e)
        {
            LoadFunctionImg();//加载功能按钮图片
            RegToolControlEvent();
            SetConAttribute();
        }

        /// <summary>
        /// 循环注册控件的onmouse事件
        /// </summary>
        private void RegToolControlEvent()
        {
            // Only direct children of panelFunction_btns get the hover handlers, and in the
            // designer those are pboxZF and pboxCheck.
            foreach (Control c in panelFunction_btns.Controls)
            {
                // Removing each handler before adding it keeps it attached once, even if this runs
                // again, so one hover never triggers two image loads.
                c.MouseEnter -= new EventHandler(c_MouseEnter);
                c.MouseEnter += new EventHandler(c_MouseEnter);
                c.MouseLeave -= new EventHandler(c_MouseLeave);
                c.MouseLeave += new EventHandler(c_MouseLeave);
            }
        }

        void c_MouseLeave(object sender, EventArgs e)
        {
            // The match is on the runtime type name and then on the control's Name string, so
            // renaming either picture box in the designer stops its hover swap without any error.
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pbox = (PictureBox)sender;
                if (pbox.Name == "pboxZF")
                {
                    PicLoad.LoadControlImg(@"mimg/gj_ykzf1.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                }
                if (pbox.Name == "pboxCheck")
                {
                    PicLoad.LoadControlImg(@"mimg/gj_ck1.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                }
            }
        }

        /// <summary>
        /// Mirrors c_MouseLeave, loading the hover variants of the same two images.
        /// </summary>
        void c_MouseEnter(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pbox = (PictureBox)sender;
                if (pbox.Name == "pboxZF")
                {
                    PicLoad.LoadControlImg(@"mimg/gj_ykzf2.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                }
                if (pbox.Name == "pboxCheck")
                {
                    PicLoad.LoadControlImg(@"mimg/gj_ck2.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// 显示票面列表到UI
        /// </summary>
        private void InitPage()
        {
            // Every step sits inside one try. A missing layout path or a missing named control
            // stops the rest, is only logged, and can leave panelFp partly built.
            try
            {
                // Overwrites the static MY_FPZLBM with the looked-up type code. The XML lookups,
                // AddControl and LoadPageData below all depend on this being set first.
                MY_FPZLBM = savefpk.FPZL_DM;
                // The layout path comes from the uurl1 attribute only when the type is the
                // three-part code and StringUtility.ValiContainsStr matches the header's HYMC
                // against MyEnumType.HY_Arr. Every other case uses dyurl, so a roll-type header
                // takes dyurl whatever its HYMC.
                if (MY_FPZLBM.Equals(MyEnumType.FPZLBM_3联)
                    && StringUtility.ValiContainsStr(MyEnumType.HY_Arr, savefpk.HYMC))
                {
                    MyXml usercontrol = new MyXml(MyEnumType.xmlUserControl);
                    // The search is for the ui node whose name equals this control's Name and the
                    // entry whose bm equals the type code, and the chosen attribute becomes the
                    // layout file of the new MyXml.
                    xml = new MyXml(usercontrol.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "uurl1"));
                }
                else
                {
                    MyXml usercontrol = new MyXml(MyEnumType.xmlUserControl);
                    xml = new MyXml(usercontrol.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "dyurl"));
                }
                // Clearing removes panelSM and any earlier invoice's controls before the new
                // layout is added, so repeated lookups do not stack controls on top of each other.
                panelFp.Controls.Clear();
                xml.LoadCustomControl(panelFp);//控件能缩放
                xml.AddControl(panelFp, MY_FPZLBM);
                xml.LoadCustomImage(panelFp, MY_FPZLNAME, savefpk.FPZL_DM, info.SysSkinPath);
                // Must come after AddControl, because LoadPageData finds FP_DM and FPHM by name
                // among panelFp's children.
                LoadPageData();//加载UI界面的票面数据

                //进行税额税率的显示对齐
                for (int i = 1; i <= 5; i++)
                {
                    // The layout has to provide five rows: DJ1 to DJ5, AMT1 to AMT5 and JE1 to
                    // JE5. Find with false searches only the direct children of panelFp, and [0]
                    // throws when a row is missing, which the catch then logs.
                    TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + i.ToString(), false)[0];
                    TextBox amt = (TextBox)panelFp.Controls.Find("AMT" + i.ToString(), false)[0];
                    TextBox je = (TextBox)panelFp.Controls.Find("JE" + i.ToString(), false)[0];
                    dj.TextAlign = HorizontalAlignment.Right;
                    amt.TextAlign = HorizontalAlignment.Right;
                    je.TextAlign = HorizontalAlignment.Right;
                }

                //UI界面不可编辑
                ControlUtility.SetInterfaceAttribute(panelFp, false);//UI界面不可编辑
            }
            catch (Exception excep)
            {
                // Errors are logged and not rethrown, so pboxCheck_Click carries on after this
                // call returns.
                System_Log.WriteLog(System_Log.LogType.错误, "InitPage初始化发票页面发生异常", excep);
            }

        }

        /// <summary>
        /// 加载界面数据,加载时绑定到发票票据上
        /// </summary>
        private void LoadPageData()
        {
            // CreatFP chooses an AbstractFP for the current MY_FPZLBM, bound to panelFp.
            // InitZfChBdFormData prepares the form before BindZfChBdToControl fills it from
            // savefpk and savefpmx.
            AbstractFP fp = BussBLL.CreatFP(MY_FPZLBM, panelFp, info);
            fp.InitZfChBdFormData();
            // The code and number boxes are styled red and bold at 12 points before the data is
            // bound.
            TextBox fp_dm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
            TextBox fphm = (TextBox)panelFp.Controls.Find("FPHM", false)[0];
            fp_dm.ForeColor = Color.Red;
            fp_dm.Font = new Font("宋体", 12, FontStyle.Bold);
            fphm.ForeColor = Color.Red;
            fphm.Font = new Font("宋体", 12, FontStyle.Bold);
            // Both fields are passed by ref, so the binder can replace savefpk and savefpmx
            // themselves.
            fp.BindZfChBdToControl(ref savefpk, ref savefpmx, false);

        }

        /// <summary>
        /// 根据发票的类型代码,清除发票界面票面数据
        /// </summary>
        private void InitFPKByFPZLBM()
        {
            // Covers the same set of field names that SetFPK fills, so a header field added to one
            // method also needs adding to the other.
            try
            {
                //初始化发票的票头与票身
                ComboBox jdfpdm = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                TextBox fp_dm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                TextBox jdfphm = (TextBox)panelFp.Controls.Find("JDFPHM", false)[0];
                TextBox fphm = (TextBox)panelFp.Controls.Find("FPHM", false)[0];
                jdfpdm.Items.Clear();
                jdfphm.Text = TISHI_NULL;
                fp_dm.Text = TISHI_NULL;
                fphm.Text = TISHI_NULL;
                // Any name missing from the current layout throws at [0]. The fields after it keep
                // their old text and the error is logged.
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
                ComboBox jdfkfzjlx = (ComboBox)panelFp.Controls.Find("JDFKFZJLX", false)[0];
                jdfkfzjlx.Items.Clear();
                panelFp.Controls.Find("FKFZJHM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFMC", false)[0].Text = TISHI_SPACE; 
                panelFp.Controls.Find("SKFZJLX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFZJHM", false)[0].Text = TISHI_SPACE; 
                panelFp.Controls.Find("SKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKPBZ", false)[0].Text =TISHI_SPACE;
                panelFp.Controls.Find("DKFMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFZJLX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFZJHM", false)[0].Text =TISHI_SPACE;
                panelFp.Controls.Find("DKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HJJE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKHJJE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HJDX", false)[0].Text =TISHI_SPACE; 
                panelFp.Controls.Find("BCHJE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HBZM_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SL_1", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SE", false)[0].Text =TISHI_SPACE;
                panelFp.Controls.Find("HY_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HYMC", false)[0].Text = TISHI_SPACE;
                ComboBox jdhyfl = (ComboBox)panelFp.Controls.Find("JDHYFL", false)[0];
                jdhyfl.Items.Clear();
                panelFp.Controls.Find("BCRQ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KPRQ", false)[0].Text = TISHI_SPACE; 
                panelFp.Controls.Find("ZFR_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFR", false)[0].Text = TISHI_SPACE; 
                panelFp.Controls.Find("ZFRQ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFYY", false)[0].Text =TISHI_SPACE; 
                panelFp.Controls.Find("KPR_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KPR", false)[0].Text = TISHI_SPACE; 
                panelFp.Controls.Find("KBCHBZ", false)[0].Text =TISHI_SPACE;
                panelFp.Controls.Find("BCHDM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("BCHHM", false)[0].Text =TISHI_SPACE;
                panelFp.Controls.Find("WSPZH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZBRBZ", false)[0].Text =TISHI_SPACE;
                panelFp.Controls.Find("FBRBZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DYCS", false)[0].Text =TISHI_SPACE; 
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
                panelFp.Controls.Find("EXTPROP1",false)[0].Text=TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP2", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP3", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP4", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP5", false)[0].Text = TISHI_SPACE;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.错误, "InitFPKByFPZLBM加载发票界面数据时发生异常", e);
            }
        }

        /// <summary>
        /// 将传入的对象值显示到界面
        /// </summary>
        /// <param name="fpk"></param>
        private bool SetFPK(WLFP_FPK fpk)
        {
            // Returns true only when every field was written. A missing control, or a null fpk,
            // lands in the catch and returns false, with the earlier fields already changed.
            try
            {
                //给界面票头设置票头
                ComboBox jdfpdm = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                TextBox fp_dm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                TextBox jdfphm = (TextBox)panelFp.Controls.Find("JDFPHM", false)[0];
                TextBox fphm = (TextBox)panelFp.Controls.Find("FPHM", false)[0];

                // The combo box ends up with exactly one item, the header's FP_DM, and selecting
                // index 0 makes it show that value.
                jdfpdm.Items.Clear();
                jdfpdm.Items.Add(fpk.FP_DM);
                jdfpdm.SelectedIndex = 0;

                fp_dm.Text = fpk.FP_DM;
                jdfphm.Text = fpk.FPHM;
                fphm.Text = fpk.FPHM;
                //其他字段数据
                panelFp.Controls.Find("KHD_DM",false)[0].Text=fpk.Jqbh;//税控盘编号赋值开红单代码
                panelFp.Controls.Find("DJXH", false)[0].Text = fpk.DJXH;
                panelFp.Controls.Find("FPZL_DM", false)[0].Text = fpk.FPZL_DM;
                panelFp.Controls.Find("FPDMLB", false)[0].Text = fpk.FPDMLB;
                panelFp.Controls.Find("SWJG_DM", false)[0].Text = fpk.SWJG_DM;
                panelFp.Controls.Find("SWJGMC", false)[0].Text = fpk.SWJGMC;
                panelFp.Controls.Find("FPZT_DM", false)[0].Text = fpk.FPZT_DM;
                panelFp.Controls.Find("FKFMC",false)[0].Text=fpk.FKFMC;
                panelFp.Controls.Find("KHLX", false)[0].Text = fpk.KHLX;
                panelFp.Controls.Find("FKFZJLX", false)[0].Text =fpk.FKFZJLX;
                ComboBox jdfkfzjlx = (ComboBox)panelFp.Controls.Find("JDFKFZJLX", false)[0];
                jdfkfzjlx.Items.Clear();
                jdfkfzjlx.Items.Add(fpk.FKFZJLX);
                jdfkfzjlx.SelectedIndex = 0;

                // The id-number boxes take the taxpayer-id fields: FKFZJHM gets FKFSBH, and
                // SKFZJHM a few lines below gets NSRSBH.
                panelFp.Controls.Find("FKFZJHM", false)[0].Text=fpk.FKFSBH;
                panelFp.Controls.Find("FKFLXDH", false)[0].Text = fpk.FKFLXDH;
                panelFp.Controls.Find("SKFMC", false)[0].Text =fpk.SKFMC;
                panelFp.Controls.Find("SKFZJLX", false)[0].Text = fpk.SKFZJLX;
                panelFp.Controls.Find("SKFZJHM", false)[0].Text =fpk.NSRSBH; 
                panelFp.Controls.Find("SKFLXDH", false)[0].Text = fpk.SKFLXDH;
                panelFp.Controls.Find("DKPBZ", false)[0].Text =fpk.DKPBZ;
                panelFp.Controls.Find("DKFMC", false)[0].Text =fpk.DKFMC;
                panelFp.Controls.Find("DKFZJLX", false)[0].Text = fpk.DKFZJLX;
                panelFp.Controls.Find("DKFZJHM", false)[0].Text =fpk.DKFZJHM;
                panelFp.Controls.Find("DKFLXDH", false)[0].Text = fpk.DKFLXDH;
                panelFp.Controls.Find("HJJE", false)[0].Text =fpk.HJJE;
                panelFp.Controls.Find("DKHJJE", false)[0].Text =fpk.DKHJJE;
                panelFp.Controls.Find("HJDX", false)[0].Text = fpk.HJDX;
                panelFp.Controls.Find("BCHJE", false)[0].Text =fpk.BCHJE;
                panelFp.Controls.Find("HBZM_DM", false)[0].Text =fpk.HBZM_DM;
                panelFp.Controls.Find("SL_1", false)[0].Text = fpk.SL_1;
                panelFp.Controls.Find("SE", false)[0].Text = fpk.SE;
                // Filled the same way as JDFPDM: one item, the header's HYMC, selected at index 0.
                ComboBox jdhyfl = (ComboBox)panelFp.Controls.Find("JDHYFL", false)[0];
                jdhyfl.Items.Clear();
                jdhyfl.Items.Add(fpk.HYMC);
                jdhyfl.SelectedIndex = 0;
                panelFp.Controls.Find("HY_DM", false)[0].Text = fpk.HY_DM;
                panelFp.Controls.Find("HYMC", false)[0].Text = fpk.HYMC;
                panelFp.Controls.Find("BCRQ", false)[0].Text = fpk.BCRQ;
                // KPRQ is the only field reformatted, through CommonBLL.Format_Time_年月日. Every
                // other field is copied as it is.
                panelFp.Controls.Find("KPRQ", false)[0].Text =BussinessTool.CommonBLL.Format_Time_年月日(fpk.KPRQ);
                panelFp.Controls.Find("ZFR_DM", false)[0].Text =fpk.ZFR_DM;
                panelFp.Controls.Find("ZFR", false)[0].Text = fpk.ZFR;
                panelFp.Controls.Find("ZFRQ", false)[0].Text = fpk.ZFRQ;
                panelFp.Controls.Find("ZFYY", false)[0].Text =fpk.ZFYY;
                panelFp.Controls.Find("KPR_DM", false)[0].Text = fpk.KPR_DM;
                panelFp.Controls.Find("KPR", false)[0].Text = fpk.KPR;
                panelFp.Controls.Find("KBCHBZ", false)[0].Text =fpk.KBCHBZ; 
                panelFp.Controls.Find("BCHDM", false)[0].Text =fpk.BCHDM; 
                panelFp.Controls.Find("BCHHM", false)[0].Text =fpk.BCHHM;
                panelFp.Controls.Find("WSPZH", false)[0].Text = fpk.WSPZH;
                panelFp.Controls.Find("ZBRBZ", false)[0].Text =fpk.ZBRBZ;
                panelFp.Controls.Find("FBRBZ", false)[0].Text = fpk.FBRBZ;
                panelFp.Controls.Find("DYCS", false)[0].Text =fpk.DYCS;
                panelFp.Controls.Find("BZ", false)[0].Text = fpk.BZ;
                panelFp.Controls.Find("MJLX", false)[0].Text = fpk.MJLX;
                panelFp.Controls.Find("SBM", false)[0].Text =fpk.SBM;
                panelFp.Controls.Find("GSDJH", false)[0].Text = fpk.GSDJH;
                panelFp.Controls.Find("SWDJH", false)[0].Text = fpk.SWDJH;
                panelFp.Controls.Find("ZHG", false)[0].Text =fpk.ZHG;
                panelFp.Controls.Find("XHG", false)[0].Text =fpk.XHG;
                panelFp.Controls.Find("JFD", false)[0].Text =fpk.JFD;
                panelFp.Controls.Find("YSGJ", false)[0].Text =fpk.YSGJ;
                panelFp.Controls.Find("SHKHSJ", false)[0].Text =fpk.SHKHSJ;
                panelFp.Controls.Find("SKDWDZ", false)[0].Text =fpk.SKDWDZ;
                panelFp.Controls.Find("FKDWDZ", false)[0].Text =fpk.FKDWDZ;
                panelFp.Controls.Find("EXTPROP1", false)[0].Text = fpk.EXTPROP1;
                panelFp.Controls.Find("EXTPROP2", false)[0].Text = fpk.EXTPROP2;
                panelFp.Controls.Find("EXTPROP3", false)[0].Text = fpk.EXTPROP3;
                panelFp.Controls.Find("EXTPROP4", false)[0].Text = fpk.EXTPROP4;
                panelFp.Controls.Find("EXTPROP5", false)[0].Text = fpk.EXTPROP5;
                return true;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.错误, "SetFPK加载发票界面数据时发生异常", e);
                return false;
            }
        }

        /// <summary>
        /// 解析对象列表显示在界面
        /// </summary>
        /// <param name="list"></param>
        private bool SetFPMX(List<WLFP_FPK_MX> list, string fpzlbm)
        {
            // Each item's XH picks the row suffix, so an item with XH 3 writes PMMC3, AMT3, DJ3
            // and JE3. An XH with no matching row throws and returns false, with the earlier rows
            // already written. An empty list returns true and changes nothing.
            try
            {
                foreach (WLFP_FPK_MX fpmx in list)
                {
                    panelFp.Controls.Find("PMMC" + fpmx.XH, false)[0].Text = fpmx.PMMC;
                    // The AMT box is filled from the item's Sl field.
                    panelFp.Controls.Find("AMT" + fpmx.XH, false)[0].Text = fpmx.Sl;
                    panelFp.Controls.Find("DJ" + fpmx.XH, false)[0].Text = fpmx.DJ;
                    panelFp.Controls.Find("JE" + fpmx.XH, false)[0].Text = fpmx.JE;
                }
                return true;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.错误, "SetFPMX加载发票界面数据时发生异常", e);
                return false;
            }
        }

        /// <summary>
        /// 发票核查事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private bool is_checkaccess;//发票查询是否成功表示
        /// <summary>
        /// Sets is_checkaccess on every path out of this method. On success it hides panelSM and
        /// builds the page; on failure the previous page stays on screen.
        /// </summary>
        private void pboxCheck_Click(object sender, EventArgs e)
        {
            try
            {
                //验证发票核查的输入数据，发票代码至少12位，发票号码至少8位
                if (txtFpdm.Text.Length < 12 || txtFphm.Text.Length < 8)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100100, "请输入有效的12位发票代码和8位有效发票号码!");
                    is_checkaccess = false;
                    return;
                }
                //查询本地发票数据
                savefpk = AccessBLL.SelectFPKByFPDMAndFPHM(txtFpdm.Text, txtFphm.Text, info.Nsr_SBH);
                savefpmx = AccessBLL.SelectFPMXByFPDMAndFPHM(txtFpdm.Text, txtFphm.Text);
                //说名发票存在
                if (savefpk != null && savefpmx != null)
                {
                    panelSM.Visible = false;
                    InitPage();
                    is_checkaccess = true;
                    return;

                }

                //不存在时连接远程数据库
                string returncode = Bussiness.BussBLL.QueryFp(txtFpdm.Text, txtFphm.Text, ref savefpk, ref savefpmx);

                if (returncode == string.Empty)//发票存在
                {
                    panelSM.Visible = false;
                    InitPage();
                    is_checkaccess = true;
                }
                else
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100100, returncode);
                    is_checkaccess = false;
                }


            }
            catch (Exception)
            {
                // Any exception thrown by the lookups becomes a generic message and a failed
                // check, and it is not logged.
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 900100, "发票查询发生异常");
                is_checkaccess = false;
            }

        }
        /// <summary>
        /// 发票作废操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pboxZF_Click(object sender, EventArgs e)
        {
            //判断发票是否已查询，未发票时先查询，展示发票内容后再审核
            if (savefpk == null)
            {
                //进行发票核查
                pboxCheck_Click(sender, e);
            }
            // Reruns the check when the trimmed code or number in the text boxes differs from the
            // loaded header, so the void always targets what is typed. If the branch above already
            // ran a check, this comparison uses the header that check stored.
            if (savefpk != null && (!savefpk.FP_DM.Equals(txtFpdm.Text.Trim()) || !savefpk.FPHM.Equals(txtFphm.Text.Trim())))
            {
                //进行发票核查
                pboxCheck_Click(sender, e);
            }
            //发票核查失败，不进行操作
            if (!is_checkaccess)
                return;
            // A true is_checkaccess does not by itself ensure a header was stored, so the null
            // case is checked separately here.
            if (savefpk == null)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 900100, "当前发票信息未找到！");
                return;
            }

            // Only a Cancel result aborts. Any other dialog result goes on to the void.
            FormChooseDialog chooseD = new FormChooseDialog("确认是否作废当前发票？");
            using (chooseD) chooseD.ShowDialog();
            if (chooseD.DialogResult == DialogResult.Cancel)
                return;
            //发票作废
            string returncode;
            // The remote void runs first. Local records change only when it returns an empty
            // string, so a remote failure leaves the local data as it was.
            returncode = Bussiness.BussBLL.ZfFp(savefpk.FPZL_DM, savefpk.FP_DM, savefpk.FPHM);
            if (returncode != string.Empty)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100031, returncode);
            }
            else
            {
                // Writes "20", info.Nsr_BindName and the current time formatted as yyyyMMddHHmmss
                // onto the local record that matches the code and number.
                AccessBLL.UpdateFPKZF(savefpk.FP_DM, savefpk.FPHM, "20", info.Nsr_BindName, DateTime.Now.ToString("yyyyMMddHHmmss"));
                // An empty BCHDM sends HJJE to UpdateYkpjeZF and a non-empty one sends it to
                // UpdateYCHjeZF. Both calls are keyed by taxpayer id, the current month as
                // yyyy/MM, and the type code.
                if (savefpk.BCHDM == string.Empty)//已开发票
                    AccessBLL.UpdateYkpjeZF(info.Nsr_SBH, DateTime.Now.ToString("yyyy/MM"), savefpk.FPZL_DM, savefpk.HJJE);
                else//已开冲红发票
                    AccessBLL.UpdateYCHjeZF(info.Nsr_SBH, DateTime.Now.ToString("yyyy/MM"), savefpk.FPZL_DM, savefpk.HJJE);
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100031, "作废成功！");
                // Clearing both fields forces the next void click to run a new lookup. The page on
                // screen is left as it is.
                savefpk = null;
                savefpmx = null;
            }


        }
        #region
        private void SetConAttribute()
        {
        }

        #endregion

        #region 界面自动产生的代码
        /// <summary>
        /// Disposes the designer container only on an explicit Dispose; the base call then releases
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFunction = new System.Windows.Forms.Panel();
            this.panelIn = new System.Windows.Forms.Panel();
            this.txtFpdm = new System.Windows.Forms.TextBox();
            this.txtFphm = new System.Windows.Forms.TextBox();
            this.lblFphm = new System.Windows.Forms.Label();
            this.lblFpdm = new System.Windows.Forms.Label();
            this.panelFunction_btns = new System.Windows.Forms.Panel();
            this.pboxZF = new System.Windows.Forms.PictureBox();
            this.pboxCheck = new System.Windows.Forms.PictureBox();
            this.lblSplite = new System.Windows.Forms.Label();
            this.panelFp = new System.Windows.Forms.Panel();
            this.panelSM = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelFunction.SuspendLayout();
            this.panelIn.SuspendLayout();
            this.panelFunction_btns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxZF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCheck)).BeginInit();
            this.panelFp.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panelFunction
            //
            this.panelFunction.BackColor = System.Drawing.Color.SteelBlue;
            this.panelFunction.Controls.Add(this.panelIn);
            this.panelFunction.Controls.Add(this.panelFunction_btns);
            this.panelFunction.Controls.Add(this.lblSplite);
            this.panelFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunction.Location = new System.Drawing.Point(0, 0);
            this.panelFunction.Name = "panelFunction";
            this.panelFunction.Size = new System.Drawing.Size(1024, 63);
            this.panelFunction.TabIndex = 0;
            //
            // panelIn
            //
            this.panelIn.Controls.Add(this.txtFpdm);
            this.panelIn.Controls.Add(this.txtFphm);
            this.panelIn.Controls.Add(this.lblFphm);
            this.panelIn.Controls.Add(this.lblFpdm);
            this.panelIn.Location = new System.Drawing.Point(141, 16);
            this.panelIn.Name = "panelIn";
            this.panelIn.Size = new System.Drawing.Size(726, 46);
            this.panelIn.TabIndex = 2;
            //
            // txtFpdm
            //
            this.txtFpdm.Location = new System.Drawing.Point(92, 13);
            this.txtFpdm.Name = "txtFpdm";
            this.txtFpdm.Size = new System.Drawing.Size(129, 21);
            this.txtFpdm.TabIndex = 4;
            //
            // txtFphm
            //
            this.txtFphm.Location = new System.Drawing.Point(302, 14);
            this.txtFphm.Name = "txtFphm";
            this.txtFphm.Size = new System.Drawing.Size(109, 21);
            this.txtFphm.TabIndex = 3;
            //
            // lblFphm
            //
            this.lblFphm.AutoSize = true;
            this.lblFphm.Location = new System.Drawing.Point(239, 18);
            this.lblFphm.Name = "lblFphm";
            this.lblFphm.Size = new System.Drawing.Size(65, 12);
            this.lblFphm.TabIndex = 1;
            this.lblFphm.Text = "发票号码：";
            //
            // lblFpdm
            //
            this.lblFpdm.AutoSize = true;
            this.lblFpdm.Location = new System.Drawing.Point(30, 18);
            this.lblFpdm.Name = "lblFpdm";
            this.lblFpdm.Size = new System.Drawing.Size(65, 12);
            this.lblFpdm.TabIndex = 0;
            this.lblFpdm.Text = "发票代码：";
            //
            // panelFunction_btns
            //
            this.panelFunction_btns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFunction_btns.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction_btns.Controls.Add(this.pboxZF);
            this.panelFunction_btns.Controls.Add(this.pboxCheck);
            this.panelFunction_btns.Location = new System.Drawing.Point(0, 2);
            this.panelFunction_btns.Name = "panelFunction_btns";
            this.panelFunction_btns.Size = new System.Drawing.Size(148, 60);
            this.panelFunction_btns.TabIndex = 1;
            //
            // pboxZF
            //
            this.pboxZF.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxZF.Location = new System.Drawing.Point(60, 0);
            this.pboxZF.Name = "pboxZF";
            this.pboxZF.Size = new System.Drawing.Size(60, 60);
            this.pboxZF.TabIndex = 1;
            this.pboxZF.TabStop = false;
            this.pboxZF.Click += new System.EventHandler(this.pboxZF_Click);
            //
            // pboxCheck
            //
            this.pboxCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxCheck.Location = new System.Drawing.Point(0, 0);
            this.pboxCheck.Name = "pboxCheck";
            this.pboxCheck.Size = new System.Drawing.Size(60, 60);
            this.pboxCheck.TabIndex = 0;
            this.pboxCheck.TabStop = false;
            this.pboxCheck.Click += new System.EventHandler(this.pboxCheck_Click);
            //
            // lblSplite
            //
            this.lblSplite.BackColor = System.Drawing.Color.Transparent;
            this.lblSplite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSplite.Location = new System.Drawing.Point(0, 62);
            this.lblSplite.Name = "lblSplite";
            this.lblSplite.Size = new System.Drawing.Size(1024, 1);
            this.lblSplite.TabIndex = 0;
            this.lblSplite.Text = "label1";
            //
            // panelFp
            //
            this.panelFp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFp.Controls.Add(this.panelSM);
            this.panelFp.Location = new System.Drawing.Point(0, 4);
            this.panelFp.Name = "panelFp";
            this.panelFp.Size = new System.Drawing.Size(1024, 570);
            this.panelFp.TabIndex = 3;
            //
            // panelSM
            //
            this.panelSM.BackgroundImage = global::UserControlFPZF.Properties.Resources._1;
            this.panelSM.Location = new System.Drawing.Point(161, 127);
            this.panelSM.Name = "panelSM";
            this.panelSM.Size = new System.Drawing.Size(703, 296);
            this.panelSM.TabIndex = 0;
            //
            // panel1
            //
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.panelFp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 657);
            this.panel1.TabIndex = 2;
            //
            // UserControlFPZF
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelFunction);
            this.Name = "UserControlFPZF";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlFPZF_Load);
            this.panelFunction.ResumeLayout(false);
            this.panelIn.ResumeLayout(false);
            this.panelIn.PerformLayout();
            this.panelFunction_btns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxZF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCheck)).EndInit();
            this.panelFp.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelFunction;
        private System.Windows.Forms.Panel panelFunction_btns;
        /// <summary>
        /// pboxCheck and pboxZF serve as the lookup and void buttons, through their Click handlers
        /// and the hover image swaps.
        /// </summary>
        private System.Windows.Forms.PictureBox pboxCheck;
        private System.Windows.Forms.Label lblSplite;
        private System.Windows.Forms.PictureBox pboxZF;
        private System.Windows.Forms.Panel panelIn;
        /// <summary>
        /// txtFphm and txtFpdm hold the typed number and code. They are read for validation, for
        /// both lookups and for the comparison in pboxZF_Click.
        /// </summary>
        private System.Windows.Forms.TextBox txtFphm;
        private System.Windows.Forms.Label lblFphm;
        private System.Windows.Forms.Label lblFpdm;
        private System.Windows.Forms.TextBox txtFpdm;
        /// <summary>
        /// Hosts the layout built in InitPage. Every Find call in this class searches only its
        /// direct children.
        /// </summary>
        private System.Windows.Forms.Panel panelFp;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Shown until the first successful lookup hides it, after which InitPage's Clear removes
        /// it from panelFp.
        /// </summary>
        private System.Windows.Forms.Panel panelSM;
        #endregion
    }
}
