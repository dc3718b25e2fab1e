/*
 * Loads an existing invoice and its line items by the code and number typed into txtYFpdm and
 * txtYFphm, shows them on a layout built from XML, negates the amounts in place and saves the
 * result as a new invoice. The check button (pboxCheck_Click) looks the invoice up locally through
 * AccessBLL and falls back to BussBLL.QueryFp. InitPage then builds the form on panelFp, and
 * LoadPageData negates the data through SetFPKAndFPMX and binds it. The second button
 * (pboxCH_Click) re-runs the check when nothing matching the input boxes is loaded. It requires
 * is_checkaccess and a status code of "0", asks for confirmation, then hands savefpk and savelist
 * to BussBLL.SaveFp and stores the result locally. savefpk, savelist and is_checkaccess carry
 * state between the two buttons, while info and MY_FPZLBM are static and so shared by every
 * instance.
 */
using Bussiness.Entity.invoice;
using Common;
using Common.customControl;
using Model.login;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UserControlFPCH
{
    /// <summary>
    /// Most fields the methods below read and write are created at run time from the XML layout and
    /// looked up by name among the direct children of panelFp with Controls.Find(name, false). Each
    /// Find(...)[0] therefore throws IndexOutOfRangeException when the layout has no control of
    /// that name.
    /// </summary>
    public class UserControlFPCH : UserControl
    {
        #region 变量与常量

        public static readonly string TISHI_请输入 = "";
        public static readonly string TISHI_NULL = "";
        /// <summary>
        /// This single-space value is what InitFPKByFPZLBM and InitFPKMXByFPZLBM write into most of
        /// the fields they reset.
        /// </summary>
        public static readonly string TISHI_SPACE = " ";
        public static readonly string TISHI_NUM2_STR = "";
        public static readonly decimal TISHI_NUM2 = 0.0m;

        /// <summary>
        /// Public and static, so every instance and any outside reader see one value. InitPage
        /// overwrites it with the loaded header's FPZL_DM, and the layout choice, SetFPMX,
        /// InitFPKByFPZLBM and InitFPKMXByFPZLBM all branch on it.
        /// </summary>
        public static string MY_FPZLBM = MyEnumType.FPZLBM_特殊发票;

        private static readonly System.Text.Encoding encoding = System.Text.Encoding.Default;
        /// <summary>
        /// Static and set by each constructor call, so the login data of the most recently created
        /// instance serves all instances for skin paths, the local lookup key Nsr_SBH and
        /// timestamps.
        /// </summary>
        private static LoginInfo info;

        /// <summary>
        /// Passed to MyXml.LoadCustomImage together with the type code and skin path.
        /// </summary>
        private string MY_FPZLNAME = "发票冲红";
        /// <summary>
        /// Layout reader for the current invoice type, replaced on every InitPage.
        /// </summary>
        private MyXml xml;
        /// <summary>
        /// Header of the invoice being worked on. It is set by the check (locally or by QueryFp),
        /// given BCHDM and BCHHM and then negated in InitPage, handed by ref to SaveFp, and reset
        /// to null after a save that returns "0" or "1".
        /// </summary>
        private Model.WLFP_FPK savefpk;

        /// <summary>
        /// Line items paired with savefpk; they are loaded, negated and cleared together with it.
        /// </summary>
        private System.Collections.Generic.List<Model.WLFP_FPK_MX> savelist;
        private Label lblYFphm;
        private Panel panelIn;
        private TextBox txtYFphm;
        private Label lblYFpdm;
        private PictureBox pboxCH;
        private PictureBox pboxCheck;
        private Panel panelFunction_btns;
        private Panel panelFunction;
        private Label lblSplite;
        private TextBox txtFphm;
        private ComboBox cboxFpdm;
        private Label lblFphm;
        private Label lblFpdm;
        private PanelEx panelEx1;
        private Panel panelFp;
        private TextBox txtYFpdm;
        private Panel panelSM;
        /// <summary>
        /// True only after a lookup found the invoice and InitPage finished without throwing.
        /// pboxCH_Click returns without saving while it is false, and its own length check leaves
        /// it unchanged.
        /// </summary>
        private bool is_checkaccess = false;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// The controls are built before info is stored in the static field; nothing in
        /// InitializeComponent reads info, and the handlers that do read it run later, on Load or
        /// on clicks.
        /// </summary>
        public UserControlFPCH(ref LoginInfo tinfo, string name)
        {
            InitializeComponent();
            UserControlFPCH.info = tinfo;
        }

        #region 函数

        /// <summary>
        /// 函数-加载图片
        /// </summary>
        private void LoadFunctionImg()
        {
            // Loads the normal-state images whose names end in 1; c_MouseEnter and c_MouseLeave
            // swap between these and the variants ending in 2. Only the skin style "style0" gets
            // white backgrounds; any other value gets the light grey RGB 240,243,245 followed by a
            // repaint.
            Common.PicLoad.LoadControlImg("mimg/dlfgx.png", lblSplite, lblSplite.BackColor, UserControlFPCH.info.SysSkinPath, false);
            Common.PicLoad.LoadControlImg("mimg/gj_ck1.png", pboxCheck, pboxCheck.BackColor, UserControlFPCH.info.SysSkinPath, false);
            Common.PicLoad.LoadControlImg("mimg/gj_ch1.png", pboxCH, pboxCH.BackColor, UserControlFPCH.info.SysSkinPath, false);

            if (UserControlFPCH.info.SysSkinStyle == "style0")
            {
                panelFunction.BackColor = System.Drawing.Color.White;
                panelFp.BackColor = System.Drawing.Color.White;
            }
            else
            {
                panelFunction.BackColor = System.Drawing.Color.FromArgb(240, 243, 245);
                panelFp.BackColor = System.Drawing.Color.FromArgb(240, 243, 245);
                this.Refresh();
            }
        }

        /// <summary>
        /// 验票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pboxCheck_Click(object sender, EventArgs e)
        {
            // Any exception from the lookups or from InitPage ends in the catch below, which
            // reports it and clears is_checkaccess. Success needs both a header and a line list.
            try
			{
                // Only minimum lengths are checked. An 11-character code or a 7-character number
                // is refused, while longer or non-digit input goes on to the lookup.
                if (txtYFpdm.Text.Length < 12 || txtYFphm.Text.Length < 8)
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100100, "请输入有效的12位发票代码和8位有效发票号码!");
                    this.is_checkaccess = false;
                }
                else
            	{
                    // The local header lookup uses the entered code and number plus the logged-in
                    // Nsr_SBH, while the line lookup uses only code and number.
                    savefpk = BussinessTool.AccessBLL.SelectFPKByFPDMAndFPHM(txtYFpdm.Text, txtYFphm.Text, UserControlFPCH.info.Nsr_SBH);
                    savelist = BussinessTool.AccessBLL.SelectFPMXByFPDMAndFPHM(txtYFpdm.Text, txtYFphm.Text);
                    // If either local result is null, both are fetched again below; QueryFp
                    // replaces both through ref.
                    if (savefpk != null && savelist != null )
                    { 
                        this.panelSM.Visible = false;  
                        InitPage(); 
                        is_checkaccess = true;
                    }
                    else
                    { 
                        // A non-empty returned message is treated as failure and shown to the
                        // user; the page is built only otherwise.
                        string msg = Bussiness.BussBLL.QueryFp(txtYFpdm.Text, txtYFphm.Text, ref savefpk, ref savelist);
                        if (msg != "")
                        { 
                            BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 20010, msg);
                            is_checkaccess = false;
                        }
                        else
                        { 
                            this.panelSM.Visible = false;  
                            InitPage(); 
                            is_checkaccess = true;
                        }
                    }
                }
            }
            catch (Exception)
			{
                // InitPage rethrows after logging, so a layout or binding failure also lands here.
                // savefpk can still hold the record that was found, but is_checkaccess stays
                // false.
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 900100, "发票查询发生异常");
				is_checkaccess = false;
			}	

        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControlFPCH_Load(object sender, EventArgs e)
        {
            // Events are wired and images loaded here rather than in the constructor, once the
            // control exists and info has been assigned.
            this.RegToolControlEvent();
            this.LoadFunctionImg();
        }

        /// <summary>
        /// 函数-给ToolControl添加事件
        /// </summary>
        private void RegToolControlEvent()
        {
            // Removing each handler before adding it keeps exactly one subscription per control,
            // so calling this again does not make the hover handlers run twice.
            foreach (Control control in this.panelFunction_btns.Controls)
            {
                control.MouseEnter -= new EventHandler(this.c_MouseEnter);
                control.MouseEnter += new EventHandler(this.c_MouseEnter);
                control.MouseLeave -= new EventHandler(this.c_MouseLeave);
                control.MouseLeave += new EventHandler(this.c_MouseLeave);
            }
        }

        /// <summary>
        /// 离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_MouseLeave(object sender, EventArgs e)
        {
            // The runtime type name is compared exactly, so only plain PictureBox senders are
            // handled. The pictures are then told apart by the Name set in InitializeComponent;
            // c_MouseEnter has the same shape.
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pic = (PictureBox)sender;
                if (pic.Name == "pboxCH")
                {
                    Common.PicLoad.LoadControlImg("mimg/gj_ch1.png", pic, pic.BackColor, UserControlFPCH.info.SysSkinPath, false);
                }
                else if (pic.Name == "pboxCheck")
                {
                    Common.PicLoad.LoadControlImg("mimg/gj_ck1.png", pic, pic.BackColor, UserControlFPCH.info.SysSkinPath, false);
                }
            }
        }

        /// <summary>
        /// 覆盖事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_MouseEnter(object sender, EventArgs e)
        {
            // Shows the images ending in 2 on hover; c_MouseLeave restores the ones ending in 1
            // that LoadFunctionImg loaded.
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pic = (PictureBox)sender;
                if (pic.Name == "pboxCH")
                {
                    Common.PicLoad.LoadControlImg("mimg/gj_ch2.png", pic, pic.BackColor, UserControlFPCH.info.SysSkinPath, false);
                }
                else if (pic.Name == "pboxCheck")
                {
                    Common.PicLoad.LoadControlImg("mimg/gj_ck2.png", pic, pic.BackColor, UserControlFPCH.info.SysSkinPath, false);
                }
            }
        }

        /// <summary>
        /// 函数-初始化发票
        /// </summary>
        private void InitPage()
        {
            // Order matters here. The target code and number must be in cboxFpdm and txtFphm, and
            // the layout controls must exist on panelFp, before LoadPageData runs SetFPKAndFPMX
            // and binds the data. Right-alignment and SetInterfaceAttribute then act on the filled
            // controls.
            try
            {
                Model.WLFP_FPFL  fpfl = new Model.WLFP_FPFL();
                // pboxCH_Click compares BCHDM and BCHHM with the input boxes to decide whether the
                // loaded invoice still matches them.
                savefpk.BCHDM = txtYFpdm.Text;
                savefpk.BCHHM = txtYFphm.Text;
                //获取发票种类并锁定不可修改
                MY_FPZLBM = savefpk.FPZL_DM; 
                fpfl.Fpzlbm = MY_FPZLBM;
                // GetFPDMHM fills fpfl with the code and number the reversal will be issued under.
                // SetFPKAndFPMX later copies them into the header from cboxFpdm and txtFphm.
                Bussiness.BussBLL.GetFPDMHM(ref fpfl); //将发票号码回显至发票号码文本框中，并将回显的下拉框发票代码加载至下拉框
                this.txtFphm.Text = fpfl.Fphm;  
                // Exactly one item at index 0, so cboxFpdm.Text returns fpfl.Fpdm when
                // SetFPKAndFPMX copies it. Both cboxFpdm and txtFphm start hidden and disabled in
                // InitializeComponent.
                this.cboxFpdm.Items.Clear(); this.cboxFpdm.Items.Add(fpfl.Fpdm); this.cboxFpdm.SelectedIndex = 0;

                // Clearing removes the previous layout and the start-up panelSM, so a second check
                // replaces the controls rather than stacking them.
                panelFp.Controls.Clear(); 
                //加载发票视图界面

                if (UserControlFPCH.MY_FPZLBM.Equals(MyEnumType.FPZLBM_3联) && Common.StringUtility.ValiContainsStr(MyEnumType.HY_Arr, savefpk.HYMC))
                { 
                    // The inner MyXml, built from MyEnumType.xmlUserControl, picks the ui node
                    // whose name equals this.Name (UserControlFPCH) and the list entry whose bm is
                    // the type code. It returns that entry's uurl1 or dyurl attribute, which the
                    // outer MyXml loads. uurl1 is used only for FPZLBM_3联 when ValiContainsStr
                    // accepts HYMC against MyEnumType.HY_Arr; every other case uses dyurl.
                    xml = new MyXml(new MyXml(MyEnumType.xmlUserControl).SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", UserControlFPCH.MY_FPZLBM, "uurl1")); 
                }
                else 
                { 
                    xml = new MyXml(new MyXml(MyEnumType.xmlUserControl).SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", UserControlFPCH.MY_FPZLBM, "dyurl"));
                }

                // These three calls create the form controls that every later Controls.Find
                // depends on.
                xml.LoadCustomControl(panelFp);
                xml.AddControl(panelFp,UserControlFPCH.MY_FPZLBM);
                xml.LoadCustomImage(panelFp, MY_FPZLNAME, UserControlFPCH.MY_FPZLBM, UserControlFPCH.info.SysSkinPath);

                //加载数据
                LoadPageData();  

                //将发票明细加载的文本框内容控制右对齐
                for (int k = 1; k <= 5; ++k)
                {
                    // The layout must provide DJ1 to DJ5, AMT1 to AMT5 and JE1 to JE5. A missing
                    // one makes Find return an empty array, and the [0] index throws into the
                    // catch below.
                    TextBox txt_dj = (TextBox)panelFp.Controls.Find("DJ" + k.ToString(), false)[0];
                    TextBox txt_amt = (TextBox)panelFp.Controls.Find("AMT" + k.ToString(), false)[0];
                    TextBox txt_je = (TextBox)panelFp.Controls.Find("JE" + k.ToString(), false)[0];
                    txt_dj.TextAlign = HorizontalAlignment.Right;
                    txt_amt.TextAlign = HorizontalAlignment.Right;
                    txt_je.TextAlign = HorizontalAlignment.Right;
                }

                //将控制界面都设置成只读
                Common.ControlUtility.SetInterfaceAttribute(panelFp, false);
            }
            catch (Exception ex)
            {
                // Failures are logged and passed on, so the check handler reports them and leaves
                // is_checkaccess false.
                Common.System_Log.WriteLog(Common.System_Log.LogType.Warning, "InitPage初始化发票页面发生异常", ex);
                throw;
            }

        }

        /// <summary>
        /// 加载发票数据
        /// </summary>
        private void LoadPageData()
        {
            //封装发票信息
            Bussiness.Entity.invoice.FP fp = Bussiness.BussBLL.CreatFP(UserControlFPCH.MY_FPZLBM, panelFp,UserControlFPCH.info);
            //回显发票界面数据 
            fp.InitZfChBdFormData(); 
            
            //添加红色代码样式
            TextBox fpdmtxt = (TextBox)panelFp.Controls.Find("FP_DM", false)[0]; 
            // CreatFP ties an FP object to panelFp for the current type, and InitZfChBdFormData
            // fills the form first; FP_DM and FPHM are then shown red and bold. The data is bound
            // only when SetFPKAndFPMX returns true. When it returns false, nothing is bound and no
            // exception is raised, so InitPage still completes and the check counts as passed.
            TextBox fphmtxt = (TextBox)panelFp.Controls.Find("FPHM", false)[0];
            ComboBox jdfpdm = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
            fpdmtxt.ForeColor = Color.Red;
            fpdmtxt.Font = new Font("宋体", 12, FontStyle.Bold); 
            fphmtxt.ForeColor = Color.Red;
            fphmtxt.Font =  new Font("宋体", 12, FontStyle.Bold);

            //设置发票信息并绑定至界面
            if(SetFPKAndFPMX())
            fp.BindZfChBdToControl(ref savefpk, ref savelist, true);
        }

        /// <summary>
        /// 函数-添加发票文本框基础数据
        /// </summary>
        private void InitFPKByFPZLBM()
        {
            // Resets the header fields of the current layout. The JDFPDM, JDFKFZJLX and JDHYFL
            // combos are emptied, JDFPHM, FP_DM and FPHM get TISHI_NULL, and the rest get
            // TISHI_SPACE. Exceptions are only logged, so a missing control stops the reset at
            // that point and leaves the later fields unchanged.
            try{
                //获取并清空发票文本框中的信息
                ComboBox fpdm = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                TextBox fp_dm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                TextBox jdfphm = (TextBox)panelFp.Controls.Find("JDFPHM", false)[0];
                TextBox fphm = (TextBox)panelFp.Controls.Find("FPHM", false)[0];

                //加载空资料数据
                fpdm.Items.Clear();
                jdfphm.Text = TISHI_NULL; fp_dm.Text = TISHI_NULL; fphm.Text = TISHI_NULL;
                panelFp.Controls.Find("KHD_DM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("DJXH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FPZL_DM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("FPDMLB", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SWJG_DM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("SWJGMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FPZT_DM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("FKFMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KHLX", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("FKFZJLX", false)[0].Text = TISHI_SPACE;
                ComboBox fkfzjlx = (ComboBox)panelFp.Controls.Find("JDFKFZJLX", false)[0]; fkfzjlx.Items.Clear();
                panelFp.Controls.Find("FKFZJHM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("FKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFMC", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("SKFZJLX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SKFZJHM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("SKFLXDH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKPBZ", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("DKFMC", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFZJLX", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("DKFZJHM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKFLXDH", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("HJJE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DKHJJE", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("HJDX", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("BCHJE", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("HBZM_DM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SL_1", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("SE", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("HY_DM", false)[0].Text = TISHI_SPACE;  panelFp.Controls.Find("HYMC", false)[0].Text = TISHI_SPACE;
                ComboBox jdhyfl = (ComboBox)panelFp.Controls.Find("JDHYFL", false)[0]; jdhyfl.Items.Clear();
                panelFp.Controls.Find("BCRQ", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("KPRQ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFR_DM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("ZFR", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZFRQ", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("ZFYY", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KPR_DM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("KPR", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("KBCHBZ", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("BCHDM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("BCHHM", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("WSPZH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZBRBZ", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("FBRBZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("DYCS", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("BZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("MJLX", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("SBM", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("GSDJH", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("SWDJH", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("ZHG", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("XHG", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("JFD", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("YSGJ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("SHKHSJ", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("SKDWDZ", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("FKDWDZ", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("EXTPROP1", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP2", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("EXTPROP3", false)[0].Text = TISHI_SPACE;
                panelFp.Controls.Find("EXTPROP4", false)[0].Text = TISHI_SPACE; panelFp.Controls.Find("EXTPROP5", false)[0].Text = TISHI_SPACE;
                
                //判断发票种类并加载发票FPK文本框
                if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
                {
                    TextBox fkfmc = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    TextBox operators = (TextBox)panelFp.Controls.Find("BZ", false)[0];
                }
            }
            catch (Exception ex)
            {
                Common.System_Log.WriteLog(Common.System_Log.LogType.Warning, "InitFPKByFPZLBM加载发票界面数据时发生异常", ex);
            }
          
        }

        /// <summary>
        /// 函数-添加发票文本框明细数据
        /// </summary>
        private void InitFPKMXByFPZLBM()
        {
            // Clears line fields by type: for FPZLBM_3联 the five numbered rows from XH to PM_DM,
            // and for FPZLBM_卷式 the single-line fields, which get
            // BussinessTool.CommonBLL.TISHI_NULL. Any other type is left as it is, and failures
            // are logged and swallowed.
            try{
                //判断发票种类并加载发票FPK文本框
                if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
                {
                    for (int i = 1; i <= 5; ++i)
                    {
                        TextBox xh = (TextBox)panelFp.Controls.Find("XH" + i, false)[0]; xh.Text = TISHI_SPACE;
                        TextBox pmmc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0]; pmmc.Text = TISHI_SPACE;
                        TextBox amt = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0]; amt.Text = TISHI_SPACE;
                        TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0]; dj.Text = TISHI_SPACE;
                        TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0]; je.Text = TISHI_SPACE;
                        TextBox pm_dm = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0]; pm_dm.Text = TISHI_SPACE;
                    }
                }
                else if(MY_FPZLBM == MyEnumType.FPZLBM_卷式)
                {
                    panelFp.Controls.Find("JE", false)[0].Text = BussinessTool.CommonBLL.TISHI_NULL;
                    panelFp.Controls.Find("JLDWMC", false)[0].Text = BussinessTool.CommonBLL.TISHI_NULL;
                    panelFp.Controls.Find("PM_DM", false)[0].Text = BussinessTool.CommonBLL.TISHI_NULL;
                    panelFp.Controls.Find("SL_1", false)[0].Text = BussinessTool.CommonBLL.TISHI_NULL;
                    panelFp.Controls.Find("SE", false)[0].Text = BussinessTool.CommonBLL.TISHI_NULL;
                }
            }
            catch (Exception ex)
            {
                Common.System_Log.WriteLog(Common.System_Log.LogType.Warning, "InitFPKMXByFPZLBM加载发票界面数据时发生异常", ex);
            }
          
        }

        /// <summary>
        /// 函数-设置发票FPK  FPKMX信息
        /// </summary>
        /// <returns></returns>
        private bool SetFPKAndFPMX()
        {
            // Works in place on savefpk and savelist, the same objects later bound to the form and
            // sent to SaveFp, so it must run once per loaded invoice. InitPage follows every fresh
            // lookup, which reloads both.
            try{
                if (savefpk == null || savelist == null)
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 903006, "发票信息获取错误!");
                    return false;
                }

                // The new code and number are the GetFPDMHM values that InitPage put in cboxFpdm
                // and txtFphm, while the entered original ones stay in BCHDM and BCHHM.
                savefpk.FP_DM = cboxFpdm.Text;
                savefpk.FPHM = txtFphm.Text;
                //金额取负
                savefpk.HJJE = "-" + savefpk.HJJE;
                savefpk.HJDX = "负" + savefpk.HJDX;
                savefpk.BCHJE = savefpk.HJJE;
                savefpk.HJDX = BussinessTool.CommonBLL.ToChineseMoneyFu(decimal.Parse(savefpk.HJJE));
                // BCRQ and KPRQ both come from info.Time_Now through the same yyyyMMddHHmmss
                // formatter, so they hold the same value.
                savefpk.BCRQ = BussinessTool.CommonBLL.Format_Time_yyyyMMddHHmmss(UserControlFPCH.info.Time_Now);
                savefpk.KPRQ = BussinessTool.CommonBLL.Format_Time_yyyyMMddHHmmss(UserControlFPCH.info.Time_Now);

                //明细取负
                foreach (Model.WLFP_FPK_MX item in this.savelist)
                { 
                    // A line is negated only when JE has no "-". Example: DJ "5", JE "10" become
                    // "-5", "-10". A blank DJ becomes "-0" and JE keeps its amount, negated.
                    if (item.JE.IndexOf("-") < 0)
                    {
                        // A JE that already contains "-" instead loses its first character, so
                        // "-10" becomes "10", and its DJ is left as it is. A null DJ or JE throws
                        // in this loop after the header changes above are already made.
                        if (item.DJ.Trim().Length < 1) { item.DJ = "-0"; item.JE = "-" + item.JE; }
                        else { item.DJ = "-" + item.DJ; item.JE = "-" + item.JE; }
                    }
                    else
                       item.JE = item.JE.Substring(1);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Returning false keeps LoadPageData from binding, but the changes already made to
                // savefpk and savelist stay.
                Common.System_Log.WriteLog(Common.System_Log.LogType.Warning, "SetFPKAndFPMX加载发票界面数据时发生异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 函数-设置发票FPK信息
        /// </summary>
        /// <param name="fpk"></param>
        /// <returns></returns>
        private bool SetFPK(Model.WLFP_FPK fpk)
        {
            // Copies one header into the layout fields, reducing each combo (JDFPDM, JDFKFZJLX,
            // JDHYFL) to that single value and selecting it. Some control names differ from the
            // property they show: KHD_DM takes Jqbh, FKFZJHM takes FKFSBH and SKFZJHM takes
            // NSRSBH. KPRQ is formatted with Format_Time_年月日, while BCRQ is shown as stored.
            try{
                //给发票代码下拉选项赋值
                ComboBox fpdm_cbox = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                TextBox fpdm_txt = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                TextBox jdfphm_txt = (TextBox)panelFp.Controls.Find("JDFPHM", false)[0];
                TextBox fphm_txt = (TextBox)panelFp.Controls.Find("FPHM", false)[0];
                fpdm_cbox.Items.Clear();fpdm_cbox.Items.Add(fpk.FP_DM); fpdm_cbox.SelectedIndex = 0;
                fpdm_txt.Text = fpk.FP_DM;jdfphm_txt.Text = fpk.FPHM;
                fphm_txt.Text = fpk.FPHM;
                
                //加载发票信息
                panelFp.Controls.Find("KHD_DM", false)[0].Text = fpk.Jqbh; panelFp.Controls.Find("DJXH", false)[0].Text = fpk.DJXH;
                panelFp.Controls.Find("FPZL_DM", false)[0].Text = fpk.FPZL_DM; panelFp.Controls.Find("FPDMLB", false)[0].Text = fpk.FPDMLB;
                panelFp.Controls.Find("SWJG_DM", false)[0].Text = fpk.SWJG_DM; panelFp.Controls.Find("SWJGMC", false)[0].Text = fpk.SWJGMC;
                panelFp.Controls.Find("FPZT_DM", false)[0].Text = fpk.FPZT_DM; panelFp.Controls.Find("FKFMC", false)[0].Text = fpk.FKFMC;
                panelFp.Controls.Find("KHLX", false)[0].Text = fpk.KHLX; panelFp.Controls.Find("FKFZJLX", false)[0].Text = fpk.FKFZJLX;
                ComboBox fkfzjlx_cbox = (ComboBox)panelFp.Controls.Find("JDFKFZJLX", false)[0]; fkfzjlx_cbox.Items.Clear();
                fkfzjlx_cbox.Items.Add(fpk.FKFZJLX); fkfzjlx_cbox.SelectedIndex = 0;
                panelFp.Controls.Find("FKFZJHM", false)[0].Text = fpk.FKFSBH; panelFp.Controls.Find("FKFLXDH", false)[0].Text = fpk.FKFLXDH;
                panelFp.Controls.Find("SKFMC", false)[0].Text = fpk.SKFMC; panelFp.Controls.Find("SKFZJLX", false)[0].Text = fpk.SKFZJLX;
                panelFp.Controls.Find("SKFZJHM", false)[0].Text = fpk.NSRSBH; panelFp.Controls.Find("SKFLXDH", false)[0].Text = fpk.SKFLXDH;
                panelFp.Controls.Find("DKPBZ", false)[0].Text = fpk.DKPBZ; panelFp.Controls.Find("DKFMC", false)[0].Text = fpk.DKFMC;
                panelFp.Controls.Find("DKFZJLX", false)[0].Text = fpk.DKFZJLX; panelFp.Controls.Find("DKFZJHM", false)[0].Text = fpk.DKFZJHM;
                panelFp.Controls.Find("DKFLXDH", false)[0].Text = fpk.DKFLXDH; panelFp.Controls.Find("HJJE", false)[0].Text = fpk.HJJE;
                panelFp.Controls.Find("DKHJJE", false)[0].Text = fpk.DKHJJE; panelFp.Controls.Find("HJDX", false)[0].Text = fpk.HJDX;
                panelFp.Controls.Find("BCHJE", false)[0].Text = fpk.BCHJE; panelFp.Controls.Find("HBZM_DM", false)[0].Text = fpk.HBZM_DM;
                panelFp.Controls.Find("SL_1", false)[0].Text = fpk.SL_1; panelFp.Controls.Find("SE", false)[0].Text = fpk.SE;
                ComboBox jdhyfl_cbox = (ComboBox)panelFp.Controls.Find("JDHYFL", false)[0]; jdhyfl_cbox.Items.Clear();
                jdhyfl_cbox.Items.Add(fpk.HYMC); jdhyfl_cbox.SelectedIndex = 0;
                panelFp.Controls.Find("HY_DM", false)[0].Text = fpk.HY_DM; panelFp.Controls.Find("HYMC", false)[0].Text = fpk.HYMC;
                panelFp.Controls.Find("BCRQ", false)[0].Text = fpk.BCRQ; panelFp.Controls.Find("KPRQ", false)[0].Text = BussinessTool.CommonBLL.Format_Time_年月日(fpk.KPRQ);
                panelFp.Controls.Find("ZFR_DM", false)[0].Text = fpk.ZFR_DM; panelFp.Controls.Find("ZFR", false)[0].Text = fpk.ZFR;
                panelFp.Controls.Find("ZFRQ", false)[0].Text = fpk.ZFRQ; panelFp.Controls.Find("ZFYY", false)[0].Text = fpk.ZFYY;
                panelFp.Controls.Find("KPR_DM", false)[0].Text = fpk.KPR_DM; panelFp.Controls.Find("KPR", false)[0].Text = fpk.KPR; 
                panelFp.Controls.Find("KBCHBZ", false)[0].Text = fpk.KBCHBZ; panelFp.Controls.Find("BCHDM", false)[0].Text = fpk.BCHDM;
                panelFp.Controls.Find("BCHHM", false)[0].Text = fpk.BCHHM; panelFp.Controls.Find("WSPZH", false)[0].Text = fpk.WSPZH;
                panelFp.Controls.Find("ZBRBZ", false)[0].Text = fpk.ZBRBZ; panelFp.Controls.Find("FBRBZ", false)[0].Text = fpk.FBRBZ;
                panelFp.Controls.Find("DYCS", false)[0].Text = fpk.DYCS; panelFp.Controls.Find("BZ", false)[0].Text = fpk.BZ;
                panelFp.Controls.Find("MJLX", false)[0].Text = fpk.MJLX; panelFp.Controls.Find("SBM", false)[0].Text = fpk.SBM;
                panelFp.Controls.Find("GSDJH", false)[0].Text = fpk.GSDJH; panelFp.Controls.Find("SWDJH", false)[0].Text = fpk.SWDJH;
                panelFp.Controls.Find("ZHG", false)[0].Text = fpk.ZHG; panelFp.Controls.Find("XHG", false)[0].Text = fpk.XHG;
                panelFp.Controls.Find("JFD", false)[0].Text = fpk.JFD; panelFp.Controls.Find("YSGJ", false)[0].Text = fpk.YSGJ;
                panelFp.Controls.Find("SHKHSJ", false)[0].Text = fpk.SHKHSJ; panelFp.Controls.Find("SKDWDZ", false)[0].Text = fpk.SKDWDZ;
                panelFp.Controls.Find("FKDWDZ", false)[0].Text = fpk.FKDWDZ; panelFp.Controls.Find("EXTPROP1", false)[0].Text = fpk.EXTPROP1;
                panelFp.Controls.Find("EXTPROP2", false)[0].Text = fpk.EXTPROP2; panelFp.Controls.Find("EXTPROP3", false)[0].Text = fpk.EXTPROP3;
                panelFp.Controls.Find("EXTPROP4", false)[0].Text = fpk.EXTPROP4; panelFp.Controls.Find("EXTPROP5", false)[0].Text = fpk.EXTPROP5;
                
                return true;
            }
            catch (Exception ex)
            {
                // On failure the fields before the failing one are already set, and false is
                // returned.
                Common.System_Log.WriteLog(Common.System_Log.LogType.Warning, "SetFPK加载发票界面数据时发生异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 函数-设置发票FPKMX信息
        /// </summary>
        /// <returns></returns>
        private bool SetFPMX(System.Collections.Generic.List<Model.WLFP_FPK_MX> list,string fpdmlb) 
        {
            // For FPZLBM_3联 each item goes to the row numbered by its XH; for example, XH "2"
            // fills PMMC2, AMT2, DJ2 and JE2, with Sl shown in AMT. An XH without matching
            // controls throws, and false is returned after the earlier rows are filled. Other
            // types write nothing and still return true.
            try{
                //判断发票种类并加载发票FPKMX文本框
                if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
                {
                    foreach (Model.WLFP_FPK_MX item in list)
                    {
                        panelFp.Controls.Find("PMMC" + item.XH, false)[0].Text = item.PMMC;
                        panelFp.Controls.Find("AMT" + item.XH, false)[0].Text = item.Sl;
                        panelFp.Controls.Find("DJ" + item.XH, false)[0].Text = item.DJ;
                        panelFp.Controls.Find("JE" + item.XH, false)[0].Text = item.JE;
                    }
                }
                else if(MY_FPZLBM == MyEnumType.FPZLBM_卷式)
                {
                    // For FPZLBM_卷式 only the first item is shown, and an empty list throws
                    // ArgumentOutOfRangeException here, which is logged and returns false.
                    Model.WLFP_FPK_MX mx = list[0]; decimal JE_num = 0m;
                    // SE and JE are negated on the list item itself, so "3.00" becomes "-3.00" in
                    // the caller's list as well.
                    mx.SE = "-" + mx.SE; mx.JE = "-" + mx.JE;
                    panelFp.Controls.Find("SE", false)[0].Text = mx.SE;
                    panelFp.Controls.Find("JE", false)[0].Text = mx.JE;
                    panelFp.Controls.Find("PM_DM", false)[0].Text = mx.PM_DM;
                    panelFp.Controls.Find("JLDWMC", false)[0].Text = mx.JLDWMC;
                }

                return true;
            }
            catch (Exception ex)
            {
                Common.System_Log.WriteLog(Common.System_Log.LogType.Warning, "SetFPMX加载发票界面数据时发生异常", ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 冲红发票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pboxCH_Click(object sender, EventArgs e)
        {
            // Applies the same minimum-length rule as pboxCheck_Click; refused input shows the
            // message and leaves the loaded state untouched.
            if (txtYFpdm.Text.Length < 12 || txtYFphm.Text.Length < 8)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100100, "请输入有效的12位发票代码和8位有效发票号码!");
            }
            else
            {
                if (!BussinessTool.AccessBLL.IsExistsFPDMAndFPHM(txtYFpdm.Text, txtYFphm.Text)) //数据库没有查到该发票
                { }

                // With nothing loaded, the check runs first, so one click can do the whole
                // reversal.
                if (savefpk == null)
                {
                    pboxCheck_Click(sender, e);
                }
                // A loaded invoice whose BCHDM or BCHHM no longer equals the trimmed input boxes
                // is replaced by running the check again. If both match, the earlier check result
                // and the data already negated are used as they are.
                if (savefpk != null && (!savefpk.BCHDM.Equals(txtYFpdm.Text.Trim()) || !savefpk.BCHHM.Equals(txtYFphm.Text.Trim())))
                {
                    pboxCheck_Click(sender, e);
                }

                // Stops here after any failed check above, or after an earlier failed check for
                // the same numbers.
                if (!is_checkaccess)
                {
                    return;
                }

                // Only a header whose FPZT_DM is exactly "0" can go on; any other status, null
                // included, is refused with a message.
                if (savefpk == null)
                { BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 900100, "当前发票信息未找到！"); }
                else if (savefpk.FPZT_DM != "0")
                { BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100100, "原票状态异常, 不能冲红!"); }
                else
                {
                    //冲红确认提示框
                    BussinessTool.form.FormChooseDialog chooseDlg = new BussinessTool.form.FormChooseDialog("确认是否冲红当前发票？");
                    // The dialog is disposed at the end of the using statement, and its
                    // DialogResult is read after that. Only Cancel stops here; any other result
                    // goes on to the save.
                    using (chooseDlg) chooseDlg.ShowDialog();

                    if (chooseDlg.DialogResult == DialogResult.Cancel) return;

                    // SaveFp receives the negated header and lines by ref and can replace them.
                    // Both "0" and "1" are stored locally through InsertFPK with that flag value
                    // and then cleared, so the next click starts with a fresh check.
                    string ret = Bussiness.BussBLL.SaveFp(ref savefpk, ref savelist);
                    if (ret == "0")
                    {
                        //保存发票信息到本地数据库
                        BussinessTool.AccessBLL.InsertFPK(savefpk, savelist, 0);
                        BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100100, ret + "发票冲红成功！");

                        //清空数据
                        this.savefpk = null;
                        this.savelist = null;
                    }
                    else if (ret == "1")
                    {
                        //保存发票信息到本地数据库
                        BussinessTool.AccessBLL.InsertFPK(savefpk, savelist, 1);
                        BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100100, ret + "发票冲红成功,但未上传！");
                        //清空数据
                        this.savefpk = null;
                        this.savelist = null;
                    }
                    else
                    {
                        // Any other result is shown as the message. savefpk and savelist stay
                        // loaded and negated, so a second click on the same numbers calls SaveFp
                        // again with this data without negating it twice.
                        BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100101, ret);
                    }
                }
            }
        }

        #region 自动窗体代码

        /// <summary>
        /// Designer components are disposed only on an explicit dispose; base.Dispose handles the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组建生成代码

        /// <summary>
        /// Builds the fixed part of the screen. It creates the function bar with two 60×60 picture
        /// buttons wired to pboxCheck_Click and pboxCH_Click, and the input row with txtYFpdm and
        /// txtYFphm. It also creates the scrolling area holding panelFp, whose panelSM shows a
        /// background image until the first check clears it. cboxFpdm and txtFphm start hidden and
        /// disabled, their labels hidden, and Load is wired to UserControlFPCH_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblYFphm = new System.Windows.Forms.Label();
            this.panelIn = new System.Windows.Forms.Panel();
            this.txtYFpdm = new System.Windows.Forms.TextBox();
            this.txtFphm = new System.Windows.Forms.TextBox();
            this.cboxFpdm = new System.Windows.Forms.ComboBox();
            this.lblFphm = new System.Windows.Forms.Label();
            this.lblFpdm = new System.Windows.Forms.Label();
            this.txtYFphm = new System.Windows.Forms.TextBox();
            this.lblYFpdm = new System.Windows.Forms.Label();
            this.pboxCH = new System.Windows.Forms.PictureBox();
            this.pboxCheck = new System.Windows.Forms.PictureBox();
            this.panelFunction_btns = new System.Windows.Forms.Panel();
            this.panelFunction = new System.Windows.Forms.Panel();
            this.lblSplite = new System.Windows.Forms.Label();
            this.panelEx1 = new Common.customControl.PanelEx();
            this.panelFp = new System.Windows.Forms.Panel();
            this.panelSM = new System.Windows.Forms.Panel();
            this.panelIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCheck)).BeginInit();
            this.panelFunction_btns.SuspendLayout();
            this.panelFunction.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelFp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblYFphm
            // 
            this.lblYFphm.AutoSize = true;
            this.lblYFphm.Location = new System.Drawing.Point(213, 17);
            this.lblYFphm.Name = "lblYFphm";
            this.lblYFphm.Size = new System.Drawing.Size(77, 12);
            this.lblYFphm.TabIndex = 1;
            this.lblYFphm.Text = "原发票号码：";
            // 
            // panelIn
            // 
            this.panelIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelIn.Controls.Add(this.txtYFpdm);
            this.panelIn.Controls.Add(this.txtFphm);
            this.panelIn.Controls.Add(this.cboxFpdm);
            this.panelIn.Controls.Add(this.lblFphm);
            this.panelIn.Controls.Add(this.lblFpdm);
            this.panelIn.Controls.Add(this.txtYFphm);
            this.panelIn.Controls.Add(this.lblYFphm);
            this.panelIn.Controls.Add(this.lblYFpdm);
            this.panelIn.Location = new System.Drawing.Point(141, 16);
            this.panelIn.Name = "panelIn";
            this.panelIn.Size = new System.Drawing.Size(811, 46);
            this.panelIn.TabIndex = 2;
            //
            // txtYFpdm
            // 
            this.txtYFpdm.Location = new System.Drawing.Point(83, 13);
            this.txtYFpdm.Name = "txtYFpdm";
            this.txtYFpdm.Size = new System.Drawing.Size(120, 21); 
            this.txtYFpdm.TabIndex = 8;
            // 
            // txtFphm
            // 
            this.txtFphm.Enabled = false;
            this.txtFphm.Location = new System.Drawing.Point(680, 13);
            this.txtFphm.Name = "txtFphm";
            this.txtFphm.Size = new System.Drawing.Size(109, 21);
            this.txtFphm.TabIndex = 7;
            this.txtFphm.Visible = false;
            // 
            // cboxFpdm
            // 
            this.cboxFpdm.Enabled = false;
            this.cboxFpdm.FormattingEnabled = true;
            this.cboxFpdm.Location = new System.Drawing.Point(475, 13);
            this.cboxFpdm.Name = "cboxFpdm";
            this.cboxFpdm.Size = new System.Drawing.Size(132, 20);
            this.cboxFpdm.TabIndex = 6;
            this.cboxFpdm.Visible = false;
            // 
            // lblFphm
            // 
            this.lblFphm.AutoSize = true;
            this.lblFphm.Location = new System.Drawing.Point(620, 17);
            this.lblFphm.Name = "lblFphm";
            this.lblFphm.Size = new System.Drawing.Size(65, 12);
            this.lblFphm.TabIndex = 5;
            this.lblFphm.Text = "发票号码：";
            this.lblFphm.Visible = false;
            // 
            // lblFpdm
            // 
            this.lblFpdm.AutoSize = true;
            this.lblFpdm.Location = new System.Drawing.Point(415, 17);
            this.lblFpdm.Name = "lblFpdm";
            this.lblFpdm.Size = new System.Drawing.Size(65, 12);
            this.lblFpdm.TabIndex = 4;
            this.lblFpdm.Text = "发票代码：";
            this.lblFpdm.Visible = false;
            // 
            // txtYFphm
            // 
            this.txtYFphm.Location = new System.Drawing.Point(285, 13);
            this.txtYFphm.Name = "txtYFphm";
            this.txtYFphm.Size = new System.Drawing.Size(109, 21);
            this.txtYFphm.TabIndex = 3;
            // 
            // lblYFpdm
            // 
            this.lblYFpdm.AutoSize = true;
            this.lblYFpdm.Location = new System.Drawing.Point(9, 17);
            this.lblYFpdm.Name = "lblYFpdm";
            this.lblYFpdm.Size = new System.Drawing.Size(77, 12);
            this.lblYFpdm.TabIndex = 0;
            this.lblYFpdm.Text = "原发票代码：";
            // 
            // pboxCH
            // 
            this.pboxCH.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxCH.Location = new System.Drawing.Point(60, 0);
            this.pboxCH.Name = "pboxCH";
            this.pboxCH.Size = new System.Drawing.Size(60, 60);
            this.pboxCH.TabIndex = 1;
            this.pboxCH.TabStop = false;
            this.pboxCH.Click += new System.EventHandler(this.pboxCH_Click);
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
            // panelFunction_btns
            // 
            this.panelFunction_btns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFunction_btns.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction_btns.Controls.Add(this.pboxCH);
            this.panelFunction_btns.Controls.Add(this.pboxCheck);
            this.panelFunction_btns.Location = new System.Drawing.Point(0, 2);
            this.panelFunction_btns.Name = "panelFunction_btns";
            this.panelFunction_btns.Size = new System.Drawing.Size(132, 60);
            this.panelFunction_btns.TabIndex = 1;
            // 
            // panelFunction
            // 
            this.panelFunction.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction.Controls.Add(this.panelIn);
            this.panelFunction.Controls.Add(this.panelFunction_btns);
            this.panelFunction.Controls.Add(this.lblSplite);
            this.panelFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunction.Location = new System.Drawing.Point(0, 0);
            this.panelFunction.Name = "panelFunction";
            this.panelFunction.Size = new System.Drawing.Size(1024, 63);
            this.panelFunction.TabIndex = 2;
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
            // panelEx1
            // 
            this.panelEx1.AutoScroll = true;
            this.panelEx1.Controls.Add(this.panelFp);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 63);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 657);
            this.panelEx1.TabIndex = 3;
            // 
            // panelFp
            // 
            this.panelFp.Controls.Add(this.panelSM);
            this.panelFp.Location = new System.Drawing.Point(0, 0);
            this.panelFp.Margin = new System.Windows.Forms.Padding(0);
            this.panelFp.Name = "panelFp";
            this.panelFp.Size = new System.Drawing.Size(1024, 570);
            this.panelFp.TabIndex = 4;
            // 
            // panelSM
            // 
            this.panelSM.BackgroundImage = global::UserControlFPCH.Properties.Resources._3;
            this.panelSM.Location = new System.Drawing.Point(161, 127);
            this.panelSM.Name = "panelSM";
            this.panelSM.Size = new System.Drawing.Size(703, 296);
            this.panelSM.TabIndex = 0;
            // 
            // UserControlFPCH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelFunction);
            this.Name = "UserControlFPCH";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlFPCH_Load);
            this.panelIn.ResumeLayout(false);
            this.panelIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCheck)).EndInit();
            this.panelFunction_btns.ResumeLayout(false);
            this.panelFunction.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelFp.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #endregion
    }
}
