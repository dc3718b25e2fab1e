/*
 * Registers invoices as lost or damaged. On load it reads the invoice stock list, fills the
 * invoice-type box from it and shows a welcome panel until the next button reveals the toolbar and
 * form. Choosing a type refills the invoice-code box and start number from that stock. Clicking
 * the toolbar picture validates the form and submits the loss through BussBLL.FpYSSH; only when
 * that returns an empty message is the loss recorded through AccessBLL.InsertFpyssh. fpzlDic turns
 * the names shown back into type codes, and fpkc is shared by the load and type-change handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Bussiness;
using BussinessTool;
using Bussiness.Entity;
using Model.login;

namespace UserControlFPKJ {
    /// <summary>
    /// 发票遗失损毁登记控件
    /// </summary>
    public partial class UserControlFPYSSH : UserControl {

        LoginInfo info;
        /// <summary>
        /// Maps each short name shown in cboxFpzl to its type code; the click and type-change
        /// handlers read the code back with TryGetValue.
        /// </summary>
        private Dictionary<string, string> fpzlDic = new Dictionary<string, string>();
        /// <summary>
        /// Stock rows: column 0 is the type code, column 1 the invoice code and column 3 the start
        /// number.
        /// </summary>
        List<string[]> fpkc = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserControlFPYSSH(LoginInfo tinfo) {

            info = tinfo;

            InitializeComponent();
        }

        private void LoadFunctionImg() {
            PicLoad.LoadControlImg("mimg/dlfgx.png", lblSplite, lblSplite.BackColor, info.SysSkinPath, false);
            PicLoad.LoadControlImg("mimg/gj_yssh1.png", pboxYSSH, pboxYSSH.BackColor, info.SysSkinPath, false);
            // The "style0" skin gets white panels; any other skin gets the light grey 240,243,245.
            if (info.SysSkinStyle == "style0") {
                panelFunction.BackColor = Color.White;
                panel2.BackColor = Color.White;
            }
            else {
                panelFunction.BackColor = Color.FromArgb(240, 243, 245);
                panel2.BackColor = Color.FromArgb(240, 243, 245);
                this.Refresh();
            }
        }

        private void UserControlFPYSSH_Load(object sender, EventArgs e) {
            LoadFunctionImg();
            RegToolControlEvent();
            fpkc = BussBLL.getFPCL();
            // When the stock read gives null, loading stops here, so no defaults are selected,
            // panel1 is not centred and the welcome panel keeps its designer position.
            if (fpkc == null)
                return;
            foreach (string[] stock in fpkc) {
                // Checks the type code rather than the name, so several stock rows of one type add
                // a single entry.
                if (fpzlDic.ContainsValue(stock[0]) == false) {
                    string fpjc = AccessBLL.SelectFpjcByFpzlbm(stock[0]);
                    cboxFpzl.Items.Add(fpjc);
                    fpzlDic.Add(fpjc, stock[0]);
                }
            }
            // Setting the index fires cboxFpzl_SelectedIndexChanged, which fills the code box and
            // start number for the first type.
            if (cboxFpzl.Items.Count > 0)
                cboxFpzl.SelectedIndex = 0;
            // Selecting index 0 fires cboxYy_SelectedIndexChanged, which hides the reason text box
            // because only "其他" shows it.
            cboxYy.SelectedIndex = 0;
            ControlUtility.SetControlCent(panel1,this);
            //打开欢迎界面
            this.panelFunction.Visible = false;
            this.panel2.Visible = false;
            this.panelSM.Visible = true;
            // Centres the welcome panel: a 1024x720 client and a 703x296 panel give x = 321 / 2 =
            // 160 and y = 424 / 2 = 212.
            int x = this.ClientRectangle.Width - this.panelSM.Width;
            int y = this.ClientRectangle.Height - this.panelSM.Height;
            panelSM.Location = new System.Drawing.Point(x / 2, y / 2);
        }

        /// <summary>
        /// 遗失损毁发票按钮事件
        /// </summary>
        private void pboxYSSH_Click(object sender, EventArgs e) {
            // On failure checkInput has already written the reason into lblMsg.
            if (!checkInput())
                return;
            string yy = "";
            // For "其他" the free text typed in txtBZ becomes the reason; otherwise the selected
            // reason itself is sent.
            if (cboxYy.Text.Trim().Equals("其他"))
                yy = txtBZ.Text;
            else
                yy = cboxYy.Text.Trim();
            //发票遗失损毁报告表 传发票种类编码
            string fpzlbm = "";
            fpzlDic.TryGetValue(cboxFpzl.SelectedItem.ToString(), out fpzlbm);
            //处理失败返回值
            string msg = BussBLL.FpYSSH(fpzlbm, cboxFpdm.Text, txtFpqh.Text, txtFs.Text, "9", yy);
            // A non-empty message means the submission failed, so it is shown and no local record
            // is inserted.
            if (msg != "")
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME,12321,msg);
                return;
            }
            //插入遗失损毁表
            int rint = AccessBLL.InsertFpyssh(fpzlbm,cboxFpdm.Text, txtFpqh.Text, info.Nsr_SBH, info.Nsr_BindName,
                DateTime.Now.ToString("yyyyMMddHHmm"),yy,Convert.ToInt32(txtFs.Text));
            if (rint > 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 12321, "遗失损毁成功,发票起号:" + txtFpqh.Text+",共"+rint+"份");
            }
            // The start number and count are cleared even when the insert reports no rows.
            txtFpqh.Text = "";
            txtFs.Text = "";
        }

        private bool checkInput() {
            lblMsg.Text = "";
            if (cboxFpzl.SelectedIndex < 0) {
                lblMsg.Text = "*请选择发票遗失、损毁种类!";
                return false;
            }
            // The start number must be exactly 8 characters and pass IsNum: "00012345" passes,
            // while "12345" fails.
            if (txtFpqh.Text.Length != 8 || !CommonBLL.IsNum(txtFpqh.Text)) {
                lblMsg.Text = "*请输入8位有效发票号码!";
                return false;
            }
            if (!CommonBLL.IsNum(txtFs.Text)) {
                lblMsg.Text = "*请输入您遗失、损毁的张数!";
                return false;
            }
            // Reason text is required only for "其他", and whitespace alone counts as empty.
            if (cboxYy.Text.Trim().Equals("其他")) {
                if (string.IsNullOrEmpty(txtBZ.Text) || string.IsNullOrEmpty(txtBZ.Text.Trim())) {
                    lblMsg.Text = "*请输入原因!";
                    txtBZ.Focus();
                    return false;
                }
            }
            return true;
        }
        #region 工具栏按钮
        /// <summary>
        /// Removing each handler before adding it keeps repeated calls from subscribing twice.
        /// </summary>
        private void RegToolControlEvent() {
            foreach (Control c in panelFunction_btns.Controls) {
                c.MouseEnter -= new EventHandler(c_MouseEnter);
                c.MouseEnter += new EventHandler(c_MouseEnter);
                c.MouseLeave -= new EventHandler(c_MouseLeave);
                c.MouseLeave += new EventHandler(c_MouseLeave);
            }
        }

        private void c_MouseLeave(object sender, EventArgs e) {
            // Restores the normal picture of pboxYSSH when the pointer leaves it; the enter
            // handler below swaps in the hover picture.
            if (sender.GetType().Name.Equals("PictureBox")) {
                PictureBox t = (PictureBox)sender;
                if (t.Name == "pboxYSSH") {
                    PicLoad.LoadControlImg("mimg/gj_yssh1.png", t, t.BackColor, info.SysSkinPath, false);
                }
            }
        }

        private void c_MouseEnter(object sender, EventArgs e) {
            if (sender.GetType().Name.Equals("PictureBox")) {
                PictureBox t = (PictureBox)sender;
                if (t.Name == "pboxYSSH") {
                    PicLoad.LoadControlImg("mimg/gj_yssh2.png", t, t.BackColor, info.SysSkinPath, false);
                }
            }
        }
        #endregion
        //发票种类改变，改变发票代码
        private void cboxFpzl_SelectedIndexChanged(object sender, EventArgs e) {
            string fpjc = cboxFpzl.SelectedItem.ToString();
            string fpzlbm = "";
            // A name missing from fpzlDic leaves fpzlbm null, so no stock row matches and the code
            // box stays empty.
            fpzlDic.TryGetValue(fpjc, out fpzlbm);
            cboxFpdm.Items.Clear();
            // For each distinct invoice code, the start number is taken from column 3. The start
            // number shown is that of the first code, the one selected below.
            foreach (string[] stock in fpkc) {
                if (stock[0] == fpzlbm) {
                    if (!cboxFpdm.Items.Contains(stock[1])) {
                        if (cboxFpdm.Items.Count == 0) txtFpqh.Text = stock[3];
                        cboxFpdm.Items.Add(stock[1]);
                    }
                }
            }
            // The first code is selected, matching the start number taken for it in the loop.
            if (cboxFpdm.Items.Count > 0)
                cboxFpdm.SelectedIndex = 0;
        }

        private void cboxYy_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                string yysm = cboxYy.Text.Trim();
                // Shows the description label and text box only when "其他" is chosen.
                if (yysm.Equals("其他")) {
                    lblyysm.Visible = true;
                    txtBZ.Visible = true;
                }
                else {
                    lblyysm.Visible = false;
                    txtBZ.Visible = false;
                }
            }
            catch (Exception) {
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Hides the welcome panel and shows the toolbar and form in its place.
            this.panelSM.Visible = false;
            this.panelFunction.Visible = true;
            this.panel2.Visible = true;
        }
    }
}
