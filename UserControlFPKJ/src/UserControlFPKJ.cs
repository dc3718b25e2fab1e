/*
 * Shows an invoice-issuing screen whose form is built at run time from XML layout files. On load
 * it either shows an intro panel (when info.Blbz is set) or runs FpkjLoad, which, by the number of
 * entries in info.Login_nsr_qx, shows a type picker, opens a form at once, or shows a message.
 * LoadInterfaceByHy rebuilds panelFp for the chosen type and industry, creates the FP object that
 * owns form logic, fills the code and number, and hooks the control events that forward to that
 * object. The toolbar issues the invoice (SaveKjFp, or SaveFpbl when Blbz is set), returns to the
 * picker, or toggles a 150% layout for the roll type. info, MY_FPZLBM, Curr_Fpdm and Curr_Fphm are
 * static, so all instances share them.
 */
using BussinessTool;
using BussinessTool.form;
using Bussiness;
using Bussiness.Entity.invoice;
using Common;
using Common.customControl;
using Model;
using Model.login;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace UserControlFPKJ
{
    public partial class UserControlFPKJ : System.Windows.Forms.UserControl
    {
        private static string TISHI_内容 = "请输入";
        private static string TISHI_STR_NUM2 = "0.00";

        /// <summary>
        /// Static: each constructor call replaces it, and the Blbz flag is written onto this shared
        /// object, so every later branch reads the mode from here.
        /// </summary>
        private static Model.login.LoginInfo info;

        /// <summary>
        /// 发票种类编码
        /// </summary>
        public static string MY_FPZLBM = "";
        /// <summary>
        /// 当前发票代码
        /// </summary>
        public static string Curr_Fpdm = "150001320230";
        /// <summary>
        /// 当前发票号码
        /// </summary>
        public static string Curr_Fphm = "00000001";

        /// <summary>
        /// Passed as the operation-type argument to LoadCustomImage and LoadCustomImage_jp150 when
        /// the form background is loaded.
        /// </summary>
        private static string MY_FPCZLX = "发票填开";

        /// <summary>
        /// Layout source for the current form; LoadFP and LoadInterfaceByHy replace it, and the
        /// zoom toggle reads from it to reload images and positions.
        /// </summary>
        Common.MyXml xml;

        /// <summary>
        /// Filled by fp.SetFpkAndFpkmx in pboxKJ_Click and read by SaveKjFp and SaveFpbl;
        /// LoadInterfaceByHy sets both back to null when a form is rebuilt.
        /// </summary>
        WLFP_FPK savefpk = null;
        List<WLFP_FPK_MX> savelist = null;

        /// <summary>
        /// Created in LoadInterfaceByHy for the current type and industry; every forwarding handler
        /// calls into it, and their empty catch blocks absorb whatever it throws.
        /// </summary>
        FP fp;

        /// <summary>
        /// Type picker built in FpkjLoad when there is more than one permission; pboxBack_Click
        /// puts it back into panelFp.
        /// </summary>
        FPZLControlList fpzllist = null;

        Image img;
        /// <summary>
        /// Normal form height; zoom-in sets 825 and zoom-out or Back restores this value.
        /// </summary>
        private static int panelFpHeight = 570;
        private Panel panelFunction;
        private Panel panelFunction_btns;
        private PictureBox pboxBack;
        private PictureBox pboxKJ;
        private Label lblSplite2;
        private Label lblSplite;

        /// <summary>
        /// Message 0x0014 is dropped here so the base handler never sees it; every other message
        /// passes through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            if (m.Msg == 0x0014)
                return;
            base.WndProc(ref m);

        }
        /// <summary>
        /// "0" means the form is at normal size and "1" means it is zoomed to 150%; it picks the fd
        /// or sx icon in the hover handlers and the direction of the zoom toggle.
        /// </summary>
        string fdsxbz = "0";
        public UserControlFPKJ(ref LoginInfo tinfo, string name, string fpzlbm, bool _blbz = false)
        {
            // Must run first, because LoadFunctionImg below reads and changes the designer's
            // controls.
            InitializeComponent();
            UserControlFPKJ.info = tinfo;
            MY_FPZLBM = fpzlbm;
            this.Name = name;


            // The flag is stored on the shared login object, so Load, the toolbar icons,
            // ControlEnableTrue, con_TextChanged and pboxKJ_Click all follow it.
            info.Blbz = _blbz;

            LoadFunctionImg();
        }

        private void LoadFunctionImg()
        {


            // Each toolbar image comes from info.SysSkinPath; pboxKJ gets the blsc image in Blbz
            // mode and the kjbdy image otherwise, and the hover handlers swap the same files.
            PicLoad.LoadControlImg("mimg/dlfgx.png", lblSplite2,lblSplite2.BackColor, info.SysSkinPath, false);
            if (info.Blbz)
            {
                PicLoad.LoadControlImg("mimg/gj_blsc1.png", this.pboxKJ, pboxKJ.BackColor, info.SysSkinPath, false);
            }
            else
            {
                PicLoad.LoadControlImg("mimg/gj_kjbdy1.png", this.pboxKJ, pboxKJ.BackColor, info.SysSkinPath, false);
            }
            PicLoad.LoadControlImg("mimg/gj_fh1.png", this.pboxBack, pboxBack.BackColor, info.SysSkinPath, false);
            // Skin "style0" gives white panels; any other skin gets light gray (240, 243, 245) and
            // an immediate repaint.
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

        private void UserControlFPKJ_Load(object sender, EventArgs e)
        {

            // In Blbz mode the toolbar and form stay hidden behind panelSM until btnNext_Click
            // calls FpkjLoad; otherwise loading starts now.
            if (info.Blbz)
            {
                panelFunction.Visible = false;
                panelFp.Visible = false;
                this.panelSM.Visible = true;
            }
            else
            {
                FpkjLoad();
            }

        }

        /// <summary>
        /// Chooses by permission count: with three entries the picker is shown, with one its FPZLBM
        /// becomes MY_FPZLBM and LoadFP opens that form, and with none a message is shown.
        /// Exceptions are only logged.
        /// </summary>
        private void FpkjLoad()
        {
            try
            {
                // Detach-then-attach inside keeps a single hover handler per toolbar icon however
                // often this runs.
                RegToolControlEvent();
                if (info.Login_nsr_qx.Length > 1)
                {
                    if (fpzllist != null)
                    {
                        //清除以前打开界面的历史缓存资源
                        ControlUtility.SetControlAttribute(fpzllist);
                    }
                    ControlUtility.SetControlAttribute(panelFp);
                    // The toolbar is hidden while the picker is shown; LoadFP makes it visible
                    // again once a form is opened.
                    panelFunction.Visible = false;
                    // A fresh picker is built on each call, so its child controls get their
                    // handlers once, from RegFpzlControlEvent below.
                    fpzllist = new FPZLControlList(ref info);
                    fpzllist.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
                    this.panelEx1.AutoScroll = false;
                    // Kjxzjm is true while the picker is showing; fpzl_Click sets it false and
                    // pboxBack_Click sets it true again.
                    info.Kjxzjm = true;
                    this.panelEx1.BackColor = Color.Transparent;
                    ControlUtility.SetControlAttribute(this.panelEx1);
                    ControlUtility.SetControlAttribute(this.panelFp);


                    panelFp.Controls.Add(fpzllist);
                    // Centres the picker within this control after it has been added to panelFp.
                    ControlUtility.SetControlCent(fpzllist, this);

                    RegFpzlControlEvent();

                }
                else if (info.Login_nsr_qx.Length == 1)
                {
                    //情况1：直接弹出发票开具界面

                    MY_FPZLBM = info.Login_nsr_qx[0].FPZLBM;

                    LoadFP();
                }
                else
                {
                    //情况0：如果没有授权，直接提示
                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, "无发票");
                }
            }
            catch (Exception ex)
            {
				System_Log.WriteLog(System_Log.LogType.Error, "UserControlKJ_Load发票加载事件发生异常", ex);
            }
        }

        /// <summary>
        /// 根据行业获取普票53索引
        /// </summary>
        /// <param name="qx_array"></param>
        /// <param name="MY_FPZLBM"></param>
        /// <returns></returns>
        public int Get53QXIndex(WLFP_NSR_QX[] qx_array, string fpzlbm)
        {
            // Returns the index of the first entry whose FPZLBM is FPZLBM_3联, but only when fpzlbm
            // is also FPZLBM_3联; otherwise the result is -1. Example: entries [other, 3联, 3联] with
            // fpzlbm 3联 give 1; an empty array gives -1.
            int i = -1;

            for (int j = 0; j < qx_array.Length; j++)
            {
                if (qx_array[j].FPZLBM == MyEnumType.FPZLBM_3联 && fpzlbm == MyEnumType.FPZLBM_3联)
                {
                    i = j; break;
                }

            }

            return i;

        }

        private void LoadFP()
        {
            try
            {
                // The toolbar appears at once, while the form panel stays hidden until it has been
                // rebuilt.
                panelFunction.Visible = true;
                panelFp.Visible = false;


                // The layout address is looked up in the shared UI config by this control's Name
                // and the type code, reading attribute uurl1 or uurl.
                MyXml mxml = new MyXml(MyEnumType.xmlUserControl);

                string url = "";

                // The uurl1 layout is chosen at load time only for a single type-53 permission that
                // has exactly one industry, and that industry is in HY_Arr.
                if (MY_FPZLBM == MyEnumType.FPZLBM_3联 && info.Login_nsr_qx.Length == 1 && info.Login_nsr_qx[0].HY_MC.Length ==1 && StringUtility.ValiContainsStr(MyEnumType.HY_Arr, info.Login_nsr_qx[0].HY_MC[0]))
                {
                    //情况VA：普票行业相关发票，走详细界面
                    url = mxml.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "uurl1");
                }
                else
                    url = mxml.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "uurl");
                // This layout serves only InitPage's first pass; LoadPageData then calls
                // LoadInterfaceByHy, which picks the layout again from the industry combo's text.
                xml = new MyXml(url);
               
                System_Log.WriteLog("票面配置文件: " + url);
               
                this.InitPage();

                RegControlEvent();

                panelEx1.BackColor = Color.White;
                panelFp.BackColor = Color.White;
                panelFp.Visible = true;
                panelFp.Enabled = true;
                // Runs after the form is visible; in Blbz mode it unlocks the fields and shows the
                // tax-code and machine-number inputs, and any exception it rethrows lands in the
                // catch below.
                ControlEnableTrue();
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "加载票面时发生异常", ex);
                BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 101001, "选择发票界面时出错：" + ex.Message);
            }
        }

        /// <summary>
        /// Handlers go on the picker's direct children; the fpzl_* handlers act only when the
        /// sender is an FPZLControl.
        /// </summary>
        private void RegFpzlControlEvent()
        {
            if (fpzllist != null)
            {
                foreach (Control c in fpzllist.Controls)
                {
                    c.Click += new System.EventHandler(this.fpzl_Click);
                    c.MouseLeave += new EventHandler(fpzl_MouseLeave);
                    c.MouseEnter += new EventHandler(fpzl_MouseEnter);
                }
            }
        }

        /// <summary>
        /// Covers only direct children of panelFp. Removing each handler before adding it keeps one
        /// subscription per event, because delegates for the same method and target compare equal;
        /// LoadFP, LoadInterfaceByHy and SaveKjFp all call this. TextBoxes get six events,
        /// ComboBoxes and ListViews four each, and RadioButtons one.
        /// </summary>
        private void RegControlEvent()
        {

            foreach (Control c in panelFp.Controls)
            {
                if (c is RadioButton)
                {
                    RadioButton rbtn = c as RadioButton;
                    rbtn.CheckedChanged -= new EventHandler(con_CheckedChanged);
                    rbtn.CheckedChanged += new EventHandler(con_CheckedChanged);
                }
                if (c is TextBox)
                {
                    c.MouseEnter -= new EventHandler(con_MouseEnter);
                    c.MouseEnter += new EventHandler(con_MouseEnter);
                    c.MouseLeave -= new EventHandler(con_MouseLeave);
                    c.MouseLeave += new EventHandler(con_MouseLeave);
                    c.Enter -= new EventHandler(con_Enter);
                    c.Enter += new EventHandler(con_Enter);
                    c.Leave -= new EventHandler(con_Leave);
                    c.Leave += new EventHandler(con_Leave);
                    c.KeyDown -= new KeyEventHandler(con_KeyDown);
                    c.KeyDown += new KeyEventHandler(con_KeyDown);
                    c.TextChanged -= new EventHandler(con_TextChanged);
                    c.TextChanged += new EventHandler(con_TextChanged);
                }
                if (c is ComboBox)
                {
                    c.Enter -= new EventHandler(con_Enter);
                    c.Enter += new EventHandler(con_Enter);
                    c.Leave -= new EventHandler(con_Leave);
                    c.Leave += new EventHandler(con_Leave);
                    c.KeyDown -= new KeyEventHandler(con_KeyDown);
                    c.KeyDown += new KeyEventHandler(con_KeyDown);
                    ComboBox box = (ComboBox)c;
                    box.SelectedIndexChanged -= new EventHandler(box_SelectedIndexChanged);
                    box.SelectedIndexChanged += new EventHandler(box_SelectedIndexChanged);
                }
                if (c is ListView)
                {
                    c.Enter -= new EventHandler(con_Enter);
                    c.Enter += new EventHandler(con_Enter);
                    c.Leave -= new EventHandler(con_Leave);
                    c.Leave += new EventHandler(con_Leave);
                    c.KeyDown -= new KeyEventHandler(con_KeyDown);
                    c.KeyDown += new KeyEventHandler(con_KeyDown);
                    c.DoubleClick -= new EventHandler(con_DoubleClick);
                    c.DoubleClick += new EventHandler(con_DoubleClick);
                }
            }
        }

        /// <summary>
        /// Uses the same detach-then-attach pattern, so FpkjLoad can call it again without doubling
        /// the hover image swaps.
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

        private void c_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Restores the "1" image of the icon the pointer left. The match is on the exact type name
        /// "PictureBox", and the zoom icon shows fd while the form is at normal size and sx while
        /// it is zoomed. Errors are ignored.
        /// </summary>
        private void c_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (sender.GetType().Name.Equals("PictureBox"))
                {
                    PictureBox pbox = (PictureBox)sender;
                    if (pbox.Name == "pboxKJ")
                    {
                        PicLoad.LoadControlImg(info.Blbz ? "mimg/gj_blsc1.png" : "mimg/gj_kjbdy1.png", pbox, pbox.BackColor, info.SysSkinPath, false);

                    }

                    if (pbox.Name == "pboxBack")
                    {
                        PicLoad.LoadControlImg("mimg/gj_fh1.png", pbox, pbox.BackColor, info.SysSkinPath, false);

                    }

                    if (pbox.Name == "pboxLoadInterface")
                    {
                        if (fdsxbz.Equals("0"))
                        {

                            PicLoad.LoadControlImg("mimg/gj_fd1.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                        }
                        else
                        {
                            PicLoad.LoadControlImg("mimg/gj_sx1.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                        }
                    }

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Mirror of c_MouseLeave that loads the "2" image of each icon with the same fd/sx choice
        /// by fdsxbz.
        /// </summary>
        private void c_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (sender.GetType().Name.Equals("PictureBox"))
                {
                    PictureBox pbox = (PictureBox)sender;
                    if (pbox.Name == "pboxKJ")
                    {
                        PicLoad.LoadControlImg(info.Blbz ? "mimg/gj_blsc2.png" : "mimg/gj_kjbdy2.png", pbox, pbox.BackColor, info.SysSkinPath, false);

                    }

                    if (pbox.Name == "pboxBack")
                    {
                        PicLoad.LoadControlImg("mimg/gj_fh2.png", pbox, pbox.BackColor, info.SysSkinPath, false);

                    }

                    if (pbox.Name == "pboxLoadInterface")
                    {
                        if (fdsxbz.Equals("0"))
                        {

                            PicLoad.LoadControlImg("mimg/gj_fd2.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                        }
                        else
                        {
                            PicLoad.LoadControlImg("mimg/gj_sx2.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                        }
                    }

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hover feedback for picker entries: light steel blue at rest, yellow while the pointer is
        /// over one (see fpzl_MouseEnter).
        /// </summary>
        private void fpzl_MouseLeave(object sender, EventArgs e)
        {

            if (sender is FPZLControl)
            {
                FPZLControl cntrl = (FPZLControl)sender;
                cntrl.BackColor = Color.LightSteelBlue;
            }

        }

        private void fpzl_MouseEnter(object sender, EventArgs e)
        {

            if (sender is FPZLControl)
            {
                FPZLControl cntrl = (FPZLControl)sender;
                cntrl.BackColor = Color.Yellow;
            }

        }

        /// <summary>
        /// Copies the type code, invoice code and number from the clicked entry into the shared
        /// static fields, hides the picker and opens the form. In non-Blbz mode an empty code or
        /// number shows a message first, but LoadFP still runs.
        /// </summary>
        private void fpzl_Click(object sender, EventArgs e)
        {

            if (sender is FPZLControl)
            {

                System_Log.WriteLog("选择发票种类" + e.ToString());

                FPZLControl fpzl = (FPZLControl)sender;

                MY_FPZLBM = fpzl.Fpzlbm;
                Curr_Fphm = fpzl.Fphm;
                Curr_Fpdm = fpzl.Fpdm;
                System_Log.WriteLog(MY_FPZLBM);
                fpzllist.Visible = false;
                fpzllist.BackColor = Color.Transparent;

                info.Kjxzjm = false;

                if (!info.Blbz)
                {
                    if (string.IsNullOrEmpty(Curr_Fpdm) || string.IsNullOrEmpty(Curr_Fphm))
                    {
                        string text = "您当前的票仓为空：\r\n\r\n1.请插入有发票存量的报税盘。\r\n\r\n2. 进入“发票管理”下的“已领用发票信息读入”把发票读入到您的票仓。";
                        BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20003, text);
                    }
                }
                panelEx1.AutoScroll = true;

                LoadFP();
            }
        }

        private void con_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Forwards to the current invoice object. Any exception, including a call made
                // before fp exists, is dropped; the other forwarding handlers below follow the
                // same pattern.
                fp.MyEvent_CheckedChanged(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void con_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                fp.MyEvent_MouseEnter(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void con_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                fp.MyEvent_MouseLeave(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void con_Enter(object sender, EventArgs e)
        {
            try
            {
                fp.MyEvent_Enter(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void con_Leave(object sender, EventArgs e)
        {
            try
            {
                fp.MyEvent_Leave(sender, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After forwarding, acts only for type FPZLBM_3联 and the JDHYFL combo.
        /// </summary>
        private void box_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                fp.MyEvent_SelectedIndexChanged(sender, e);
                #region 如果是53发票
                if (!MY_FPZLBM.Equals(MyEnumType.FPZLBM_3联))
                {
                    return;
                }
                ComboBox cbox = (ComboBox)sender;

                #region 如果是普票、则根据行业种类选择界面
                if (cbox.Name == "JDHYFL")
                {

                    // If both the new text and the previously recorded industry are in HY_Arr, the
                    // detailed layout stays and only the industry fields are refreshed. If not,
                    // the same selection returns early and any other selection rebuilds. Example:
                    // previous A in HY_Arr and new X outside it lead to a rebuild with the uurl
                    // layout.
                    if (StringUtility.ValiContainsStr(MyEnumType.HY_Arr, cbox.Text) && StringUtility.ValiContainsStr(MyEnumType.HY_Arr, UserControlFPKJ.info.selectedHy))
                    {
                        FPEvent.SetHYXXTextByComBoBox(info, panelFp, sender, e);
                    }
                    else
                    {
                        if(info.selectedHy.Equals(cbox.Text))
                        {
                            return;
                            
                        }
                        // LoadInterfaceByHy records the new selectedHy, so the next comparison
                        // uses this choice.
                        LoadInterfaceByHy();
                    }
                }
            #endregion

                #endregion
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "切换行业失败", ex);
                BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "切换行业失败,请重试！");
            }
        }

        /// <summary>
        /// After forwarding, keeps code and number fields in step. In Blbz mode FP_DM becomes the
        /// single item of JDFPDM and FPHM is copied to JDFPHM. In every mode NEW_FPDM is copied
        /// into JDFPDM and FP_DM. A missing named control throws from Find(...)[0], and the empty
        /// catch absorbs it.
        /// </summary>
        private void con_TextChanged(object sender, EventArgs e)
        {
            try
            {
                fp.MyEvent_TextChanged(sender, e);
                TextBox tbox = (TextBox)sender;
                #region 如果开启单票，则发票代码和发票号码需要联动
                if (info.Blbz)
                {

                    if (tbox.Name == "FP_DM")
                    {
                        ComboBox jdfpdm = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                        jdfpdm.Items.Clear();
                        jdfpdm.Items.Add(tbox.Text);
                        jdfpdm.SelectedIndex = 0;
                    }

                    if (tbox.Name == "FPHM")
                    {
                        panelFp.Controls.Find("JDFPHM", false)[0].Text = tbox.Text;
                    }
                }

                if (tbox.Name == "NEW_FPDM") 
                {
                    ComboBox jdfpdm = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                    TextBox fp_dm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                    jdfpdm.Text = tbox.Text;
                    // Setting FP_DM here raises its own TextChanged, so in Blbz mode the FP_DM
                    // branch above then runs for it too.
                    fp_dm.Text = tbox.Text;
                }


            }

            #endregion
            catch (Exception)
            {
            }
        }

        private void con_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                fp.MyEvent_KeyDown(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void con_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                fp.MyEvent_DoubleClick(sender, e);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Static reference to the hidden detail ListView named "mylv"; each rebuild creates a new
        /// one, adds it to panelFp and points this field at it.
        /// </summary>
        static ListView mylv = new ListView();
        /// <summary>
        /// 初始化发票开具界面
        /// </summary>
        private void InitPage()
        {
            try
            {
                //清空发票相关信息显示区
                panelFp.Controls.Clear();
                #region 加载控件
                xml.LoadCustomControl(panelFp);

                ListView lv = new ListView();
                lv.View = System.Windows.Forms.View.Details;
                lv.FullRowSelect = true;
                lv.MultiSelect = false;
                lv.HideSelection = true;
                lv.Name = "mylv";
                lv.Visible = false;
                mylv = lv;
                panelFp.Controls.Add(mylv);



                xml.LoadCustomImage(panelFp, MY_FPCZLX, MY_FPZLBM, info.SysSkinPath);
                System_Log.WriteLog("加载发票图片完成！");
                #endregion

                #region 动态加载功能按钮等

                if (MY_FPZLBM.Equals(MyEnumType.FPZLBM_卷式))
                {


                    PicLoad.LoadControlImg("mimg/gj_fd1.png", this.pboxLoadInterface, pboxLoadInterface.BackColor, info.SysSkinPath, false);

                    this.pboxLoadInterface.Visible = true;
                }
                else
                {
                    this.pboxLoadInterface.Visible = false;
                }
                #endregion

                this.LoadPageData();

            }
            catch (Exception ex)
            {
				System_Log.WriteLog(System_Log.LogType.Error, "InitPage初始化发票页面发生异常", ex);
            }
        }
        /// <summary>
        /// 行业特殊处理
        /// </summary>
        private void LoadPageData()
        {

            Control jdhyfl = panelFp.Controls.Find("JDHYFL", false)[0];
            Control hymc = panelFp.Controls.Find("HYMC", false)[0];
            Control hy_dm = panelFp.Controls.Find("HY_DM", false)[0];
            BussinessTool.CommonBLL.LoadHYXX(info, jdhyfl, hymc, hy_dm, MY_FPZLBM);

            LoadInterfaceByHy();

        }

        /// <summary>
        /// Rebuilds the form for the type and the industry text read from the current JDHYFL. That
        /// control belongs to the panel from before the clear, and its text drives the layout
        /// choice, info.selectedHy and CreatFPByHY. The steps run in order: controls, mylv, extra
        /// controls, image, zoom icon, fp creation with InitFormData, number fill, then event
        /// hooks, so the new controls get their handlers last.
        /// </summary>
        private void LoadInterfaceByHy()
        {
            //如果是53发票
            Control jdhyfl = panelFp.Controls.Find("JDHYFL", false)[0];
            if (MY_FPZLBM.Equals(MyEnumType.FPZLBM_3联) && StringUtility.ValiContainsStr(MyEnumType.HY_Arr, jdhyfl.Text))
            {
                //情况VA：普票行业相关发票，走详细界面
                MyXml mxml = new MyXml(MyEnumType.xmlUserControl);
                xml = new MyXml(mxml.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "uurl1"));
                System_Log.WriteLog(this.Name);
            }
            else
            {
                //情况5：如果是普票走简单界面
                MyXml mxml = new MyXml(MyEnumType.xmlUserControl);
                xml = new MyXml(mxml.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", this.Name, "bm", MY_FPZLBM, "uurl"));
            }

            // Recorded here so that box_SelectedIndexChanged can compare the next industry choice
            // with this one.
            info.selectedHy = jdhyfl.Text;
            panelFp.Controls.Clear();
            xml.LoadCustomControl(panelFp);

            System_Log.WriteLog("票面控件数量:" + panelFp.Controls.Count);
            ListView lv = new ListView();
            lv.View = System.Windows.Forms.View.Details;
            lv.FullRowSelect = true;
            lv.MultiSelect = false;
            lv.HideSelection = true;
            lv.Name = "mylv";
            lv.Visible = false;
            mylv = lv;
            panelFp.Controls.Add(mylv);


            // Adds further controls for the type code after the XML controls and mylv are in
            // place.
            xml.AddControl(panelFp, MY_FPZLBM);

            xml.LoadCustomImage(panelFp, MY_FPCZLX, MY_FPZLBM, info.SysSkinPath);
            System_Log.WriteLog("加载发票图片完成！");

            #region 动态加载功能按钮等

            if (MY_FPZLBM.Equals(MyEnumType.FPZLBM_卷式))
            {

                PicLoad.LoadControlImg("mimg/gj_fd1.png", this.pboxLoadInterface, pboxLoadInterface.BackColor, info.SysSkinPath, false);

                this.pboxLoadInterface.Visible = true;
            }
            else
            {
                this.pboxLoadInterface.Visible = false;
            }
            #endregion


            //根据票种，创建发票操作对象

            fp = Bussiness.BussBLL.CreatFPByHY(MY_FPZLBM, jdhyfl.Text, panelFp, info);


            //加载发票固定或有关联的属性或信息
            fp.InitFormData();

            // A rebuilt form drops any records prepared from the previous form; pboxKJ_Click fills
            // them again before saving.
            savefpk = null;
            savelist = null;

            setFPDMHM();
            RegControlEvent();

        }

        #region 功能按钮事件

        private void ControlEnableTrue()
        {
            //加载发票界面后执行此方法
            try
            {

                // Blbz mode opens every TextBox for editing, makes every ComboBox editable,
                // prefills the machine number from info.Jsp_Jqbh and shows both extra inputs;
                // other modes hide them.
                if (info.Blbz)
                {
                    foreach (Control control in panelFp.Controls)
                    {
                        // control是输入框
                        if (control is TextBox)
                        {
                            TextBox textbox = (TextBox)control;
                            textbox.Enabled = true;
                            textbox.ReadOnly = false;
                        }
                        // control是下拉框  取消设置下拉框不可编辑状态
                        if (control is ComboBox)
                        {
                            ComboBox comboBox = (ComboBox)control;
                            comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                        }
                    }
                    JQBH.Text = info.Jsp_Jqbh;

                    lblJym.Visible=true;
                    JYM.Visible = true;

                    lbljqbh.Visible = true;
                    JQBH.Visible = true;
                }
                else
                {
                    lblJym.Visible = false;
                    JYM.Visible = false;

                    lbljqbh.Visible = false;
                    JQBH.Visible = false;
                }
            }
            catch (Exception)
            {
                // Rethrows so that LoadFP's catch logs the failure and shows the error message.
                throw;
            }
        }
        /// <summary>
        /// 读取发票代码、发票号码为发票赋值
        /// </summary>
        private void setFPDMHM()
        {
            WLFP_FPFL fpfl = new WLFP_FPFL();
            fpfl.Fpzlbm = MY_FPZLBM;

            System_Log.WriteLog("读取发票代码、发票号码开始:" + DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
            if (!Bussiness.BussBLL.GetFPDMHM(ref fpfl))
                return;
            System_Log.WriteLog("读取发票代码、发票号码完成:" + DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
            Curr_Fpdm = fpfl.Fpdm;
            Curr_Fphm = fpfl.Fphm;
            TextBox fpdm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
            TextBox fphm = (TextBox)panelFp.Controls.Find("FPHM", false)[0];

            //单票开具时相关信息也发生变化
            ComboBox jdfpdm = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
            TextBox jdfphm = (TextBox)panelFp.Controls.Find("JDFPHM", false)[0];
            TextBox new_fpdm = (TextBox)panelFp.Controls.Find("NEW_FPDM", false)[0];

            fpdm.Text = Curr_Fpdm;
            fphm.Text = Curr_Fphm;

            // Items.Add appends to the list, and SelectedIndex 0 then selects its first entry.
            jdfpdm.Items.Add(Curr_Fpdm);
            jdfpdm.SelectedIndex = 0;
            jdfphm.Text = Curr_Fphm;
            // When handlers are already attached, as on the LoadNext path, this raises
            // con_TextChanged, which copies the same code into JDFPDM and FP_DM.
            new_fpdm.Text = Curr_Fpdm;


            fpdm.ForeColor = System.Drawing.Color.Red;
            fpdm.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            fphm.ForeColor = System.Drawing.Color.Red;
            fphm.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);

        }
        /// <summary>
        /// 发票开具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pboxKJ_Click(object sender, EventArgs e)
        {
            try
            {
                // Order matters: the form is validated, the records are built, and the tax disk is
                // checked before any save. Blbz chooses supplementary entry (SaveFpbl) over
                // issuing (SaveKjFp).
                if (!fp.IsValid())
                {
                    return;
                }
                fp.SetFpkAndFpkmx(ref savefpk, ref savelist);

                if (!info.JspIsOpen)
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20003, "未检测到金税盘，请连接后重新登录！");
                    return;
                }
                if (info.Blbz)
                {
                    this.SaveFpbl();
                }
                else
                {
                    this.SaveKjFp();
                }
            }
            catch
            {
                // Any exception from validation or record building ends here, with the message
                // naming supplementary entry or issuing according to Blbz.
                BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "" + (info.Blbz ? "补录" : "开具") + "发生异常,请重试！");
            }
        }
        /// <summary>
        /// 开具
        /// </summary>
        private void SaveKjFp()
        {
            try
            {
                // Refuses a code and number pair that already exists locally.
                if (BussinessTool.AccessBLL.CheckFp(savefpk.FP_DM, savefpk.FPHM))
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20002, "发票已存在！");
                    return;
                }

                // The returned string selects the path: "2" fails, "1" stores the invoice with
                // flag 1 as not uploaded and moves on, "0" stores it with flag 0 and continues
                // with printing and lookup updates, and any other text is shown as the error.
                string zfcw = Bussiness.BussBLL.SaveFp(ref savefpk, ref savelist);
                if (zfcw.Equals("2"))
                {

                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20004, zfcw + "，发票开具失败！");
                    return;
                }
                if (zfcw.Equals("1"))
                {
                    //开具失败，发票保存
                    int fphmnew = BussinessTool.AccessBLL.InsertFPK(savefpk, savelist, 1);
                    if (fphmnew > 0)
                    {
                        BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 111, zfcw + ",保存发票成功,但未上传！");
                        LoadNext();
                    }
                    return;
                }
                if (zfcw.Equals("0"))
                {

                    int fphmnew = BussinessTool.AccessBLL.InsertFPK(savefpk, savelist, 0);
                    // A failed local insert on the "0" path returns before the message, printing
                    // and lookup updates.
                    if (fphmnew <= 0) return;
                    // zfcw is "0" on this path, so the message code is 0.
                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, Convert.ToInt32(zfcw), "保存发票成功！");

                    if (savefpk != null)
                    {
                    string printError = Bussiness.BussBLL.PrintFp(savefpk.FPZL_DM, savefpk.FP_DM, savefpk.FPHM);
                    // An empty result means printing succeeded; otherwise the text is shown, and
                    // the saved invoice stays stored.
                    if (printError != "")
                    {
                        BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 21212, printError);

                    }

                    //插入发票明细项目
                    try
                    {
                        // New item names get sequential six-digit numbers above the current
                        // maximum, or start from 0 if that value does not parse. Example: maximum
                        // "000041" gives 41, so the first new name gets "000042". Names already
                        // listed are skipped.
                        int maxpmbm = 0;
                        try
                        {
                            maxpmbm = int.Parse(AccessBLL.GetMaXPmbm());
                        }
                        catch
                        {
                            maxpmbm = 0;
                        }

                        DataTable dt = new DataTable();
                        dt = AccessBLL.SelectPMXXByMcDm(info.Nsr_SBH, "","");
                        foreach (WLFP_FPK_MX model in savelist)
                        {
                            if (AccessBLL.checkPmmxWldwRepeat(dt, info.Nsr_SBH, "pmmc", model.PMMC))
                            {
                                continue;
                            }
                            // On a failed insert the key is rebuilt and the same number is
                            // retried; a second failure is logged and ends the loop.
                            if (AccessBLL.InsertPMXX(string.Format("{0:000000}", ++maxpmbm), model.PMMC, "", "", "", info.Nsr_SBH) < 0)
                            {
                                //重建索引
                                AccessBLL.alterPK("wlfp_pmxx", "pmbm");

                                //重新插入
                                if (AccessBLL.InsertPMXX(string.Format("{0:000000}", maxpmbm), model.PMMC, "", "", "", info.Nsr_SBH) < 0)
                                {
                                    System_Log.WriteLog("开具后品目明细插入失败SaveKjFp");
                                    break;
                                }
                            }
                            // The new name now stands in the list, so a second line with it is skipped.
                            dt = AccessBLL.SelectPMXXByMcDm(info.Nsr_SBH, "","");
                        }


                    }
                    catch (Exception ex)
                    {
                        System_Log.WriteLog(System_Log.LogType.Error, "删除品目信息失败!", ex);
                    }

                    //插入往来单位信息
                    {
                        // Only a payer name not yet in the partner list prompts the dialog, and
                        // any result other than Cancel saves it.
                        if (!AccessBLL.checkPmmxWldwRepeat(AccessBLL.SelectWLDW(info.Nsr_SBH, "",""), info.Nsr_SBH, "DWMC", savefpk.FKFMC))
                        {
                           
                        //加入弹窗提示，是否保存新客户
                        FormChooseDialog myform = new FormChooseDialog("是否保存新客户名称？\r\n方便您下次快捷选择！", ref info);
                            myform.ShowDialog();


                           if ((myform.DialogResult != DialogResult.Cancel))
                           {
                            int maxwldwbm = 1;
                            try
                            {

                                string maxxh = AccessBLL.GetMaXWldwbm();
                                // Next partner number is the maximum plus one, for example
                                // "000007" becomes 8 and is formatted "000008"; a missing or
                                // unparsable maximum gives 1.
                                maxwldwbm = Convert.ToInt32(maxxh) + 1;
                            }
                            catch (Exception)
                            {
                                maxwldwbm = 1;
                            }

                            // Called right before str_Chinese produces the third InsertWLDW
                            // argument from FKFMC; the retry after alterPK uses the same number.
                            Common.StringUtility.fun_LoadWords();
                            if (AccessBLL.InsertWLDW(string.Format("{0:000000}", maxwldwbm), savefpk.FKFMC, Common.StringUtility.str_Chinese(savefpk.FKFMC), savefpk.FKFSBH, savefpk.FKFLXDH, info.Nsr_SBH) < 0)
                            {
                                //重建索引
                                AccessBLL.alterPK("wlfp_wldw", "khbm");

                                //重新插入
                                if (AccessBLL.InsertWLDW(string.Format("{0:000000}", maxwldwbm), savefpk.FKFMC, Common.StringUtility.str_Chinese(savefpk.FKFMC), savefpk.FKFSBH, savefpk.FKFLXDH, info.Nsr_SBH) < 0)
                                {
                                    System_Log.WriteLog("开具后往来单位信息插入失败SaveKjFp");

                                }
                            }
                        }
                    }


                    }
                    }

                }
                else
                {

                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20004, zfcw);

                    return;
                }

                // Reached only on the "0" path; it moves the form to the next number and hooks any
                // controls it added.
                LoadNext();
                RegControlEvent();
            }
            catch (Exception)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "发票开具失败,请重试！");
            }
        }



        /// <summary>
        /// 加载下一张发票号开具信息
        /// </summary>
        private void LoadNext()
        {
            // Resets the form first, then checks that a next number is available; on failure the
            // old numbers stay. On success setFPDMHM queries again and fills the fields.
            fp.InitFormData();

            WLFP_FPFL fpfl = new WLFP_FPFL();
            fpfl.Fpzlbm = MY_FPZLBM;
            if (!Bussiness.BussBLL.GetFPDMHM(ref fpfl))
                return;

            Curr_Fpdm = fpfl.Fpdm;
            Curr_Fphm = fpfl.Fphm;
            setFPDMHM();
        }

        /// <summary>
        /// 补录
        /// </summary>
        private void SaveFpbl()
        {
            try
            {
                if (string.IsNullOrEmpty(this.JYM.Text))
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "请输入税控码！");
                    this.JYM.Focus();
                    return;
                }

                if (string.IsNullOrEmpty(this.JQBH.Text))
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "请输入机器编号！");
                    this.JQBH.Focus();
                    return;
                }

                savefpk.Jym = JYM.Text;
                savefpk.Jqbh = JQBH.Text;
                savefpk.Fjh = info.Jsp_Fjh;

                string zfbw = Bussiness.BussBLL.BLFp(savefpk, savelist);
                if (zfbw.Equals(""))
                {


                    int fphmnew = BussinessTool.AccessBLL.InsertFPK(savefpk, savelist, 0);

                    if (fphmnew > 0)
                    {
                        BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "补录成功！");
                    }
                }
                else
                {

                    BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20004, zfbw);
                }

            }
            catch (Exception)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "发票补录失败,请重试！");
            }
        }

        /// <summary>
        /// Returns to the picker: clears the form, restores the 1000 by 570 panel size and puts the
        /// existing picker back, hiding the toolbar.
        /// </summary>
        private void pboxBack_Click(object sender, EventArgs e)
        {

            panelFp.BackgroundImage = null;
            this.panelFunction.Visible = false;
            panelFp.Controls.Clear();
            panelFp.Width = 1000;
            panelFp.Height = panelFpHeight;
            panelFp.Controls.Add(fpzllist);
            if (fpzllist != null)
            {
                fpzllist.Visible = true;
            }

            // Isback and Kjxzjm tell the shared login object that the picker is showing again.
            info.Isback = true;
            info.Kjxzjm = true;
            // The next form opens at normal size.
            fdsxbz = "0";



            ControlUtility.SetControlAttribute(this.panelEx1);
            ControlUtility.SetControlAttribute(this.panelFp);
        }


        /// <summary>
        /// Only the roll type FPZLBM_卷式 zooms. Zoom-in loads the large image, sets the height to
        /// 825 and scales each TextBox, ComboBox and Label position by 150% with integer division
        /// plus offsets; sizes stay unchanged. Example: a TextBox at (101, 40) moves to (159, 65),
        /// and ZKE gets +30 on X instead of +8.
        /// </summary>
        private void pboxLoadInterface_Click(object sender, EventArgs e)
        {
            //缩放
            try
            {
                PictureBox pbox = (PictureBox)sender;
                if (!MY_FPZLBM.Equals(MyEnumType.FPZLBM_卷式))
                    return;
                if (fdsxbz.Equals("0"))
                {
                    xml.LoadCustomImage_jp150(panelFp, MY_FPCZLX, MY_FPZLBM, info.SysSkinPath);
         
                    panelFp.Height = 825;
                
                    foreach (Control ico in panelFp.Controls)
                    {
                        if (ico is TextBox)
                        {
                            TextBox textbox = (TextBox)ico;
                            int X = textbox.Location.X;
                            int Y = textbox.Location.Y;
                            if (ico.Name == "ZKE")
                                textbox.Location = new Point(X * 150 / 100 + 30, Y * 150 / 100 + 5);
                            else
                                textbox.Location = new Point(X * 150 / 100 + 8, Y * 150 / 100 + 5);
                          
                        }

                        if (ico is ComboBox)
                        {
                            ComboBox combo = (ComboBox)ico;
                            int X = combo.Location.X;
                            int Y = combo.Location.Y;
                            combo.Location = new Point(X * 150 / 100 , Y * 150 / 100 + 5);
                            
                        }

                        if (ico is Label)
                        {
                            Label label = (Label)ico;
                            int X = label.Location.X;
                            int Y = label.Location.Y;
                            label.Location = new Point(X * 150 / 100, Y * 150 / 100 + 5);
                            
                        }

                    }
                    fdsxbz = "1";
                }
                else
                {
                    // Zoom-out restores the normal image and height and resets positions from the
                    // layout instead of dividing back, so integer rounding never accumulates.
                    xml.LoadCustomImage(panelFp, MY_FPCZLX, MY_FPZLBM, info.SysSkinPath);
                    panelFp.Height = panelFpHeight;
                    xml.LoadCustomControl_Location(panelFp);
                    xml.AddControl(panelFp, MY_FPZLBM);
                    fdsxbz = "0";
                }

                // The icon shows the "2" hover image of the new state, since the pointer is still
                // on it.
                if (fdsxbz.Equals("0"))
                {

                    PicLoad.LoadControlImg("mimg/gj_fd2.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                }
                else
                {
                    PicLoad.LoadControlImg("mimg/gj_sx2.png", pbox, pbox.BackColor, info.SysSkinPath, false);
                }
            }
            catch (Exception)
            { BussinessTool.CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 1001, "缩放失败,请重试！"); }
        }
        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            panelSM.Visible = false;
            panelFunction.Visible = true;
            panelFp.Visible = true;
            // Leaves the intro panel and runs the normal load; with several permissions FpkjLoad
            // hides the toolbar again for the picker.
            FpkjLoad();
        }
      


    }
}
