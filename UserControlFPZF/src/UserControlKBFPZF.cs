/*
 * Voids a range of blank invoices. On Load it applies the login's skin, wires hover images for the
 * toolbar, and fills the type combo from the login's invoice categories, keeping their codes in a
 * parallel array. Picking a type looks up the next code and number and fills the three boxes; only
 * the end number can be edited. Clicking the void image checks the code and the range, then passes
 * type, code, start and end to FormWaiting.ShowKbzf.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using BussinessTool;
using Bussiness;
using Model;

namespace UserControlFPZF
{
    public partial class UserControlKBFPZF : UserControl
    {
        /// <summary>
        /// Public and overwritten on each valid combo selection; pboxZF_Click sends whatever it
        /// holds at click time.
        /// </summary>
        public string MY_FPZLBM = MyEnumType.FPZLBM_卷式;

        /// <summary>
        /// Set once in the constructor and read by every skin, hover and lookup call below.
        /// </summary>
        private Model.login.LoginInfo info = null;
        private string MY_FPZLNAME = "空白发票作废";
        

        /// <summary>
        /// Only stores the login; images, handlers and combo items wait for Load, when the skin
        /// settings are read.
        /// </summary>
        public UserControlKBFPZF(ref Model.login.LoginInfo tinfo, string name)
        {
            InitializeComponent();
            info = tinfo;
        }

        private void LoadFunctionImg()
        {
            PicLoad.LoadControlImg("mimg/dlfgx.png", lblSplite, lblSplite.BackColor, info.SysSkinPath, false);
            PicLoad.LoadControlImg("mimg/gj_kbzf1.png", pboxZF, pboxZF.BackColor, info.SysSkinPath, false);

            // Only the exact style name "style0" gets white panels; any other style gets the light
            // grey pair, followed by a repaint.
            if (info.SysSkinStyle == "style0")
            {
                this.panelFunction.BackColor = Color.White;
                this.panelFp.BackColor = Color.White;
            }
            else
            {
                this.panelFunction.BackColor = Color.FromArgb(240, 243, 245);
                this.panelFp.BackColor = Color.FromArgb(240, 243, 245);
                this.Refresh();
            }
        }

        private void UserControlKBFPZF_Load(object sender, EventArgs e)
        {
            this.LoadFunctionImg();
            this.RegToolControlEvent();
            // One slot for each type in Login_nsr_fpfl.
            this.fpzlbms = new string[info.Login_nsr_fpfl != null ? info.Login_nsr_fpfl.Length : 0];
            int i = 0;
            // Clearing first keeps combo indices aligned with the freshly built fpzlbms if Load
            // runs again.
            cboxFpzl.Items.Clear();
            if (info.Login_nsr_fpfl != null)
            {
                foreach (Model.WLFP_FPFL entity in info.Login_nsr_fpfl)
                {
                    fpzlbms[i] = entity.Fpzlbm;
                    // The combo shows the text returned for each code, while the code itself stays
                    // in fpzlbms at the same index.
                    cboxFpzl.Items.Add(BussinessTool.AccessBLL.SelectFpjcByFpzlbm(entity.Fpzlbm));
                    i++;
                }
            }
        }

        /// <summary>
        /// Removing each handler before adding it keeps a repeated call from attaching it twice.
        /// </summary>
        private void RegToolControlEvent()
        {
            foreach (Control c in this.panelFunction_btns.Controls)
            {
                c.MouseEnter -= new EventHandler(c_MouseEnter);
                c.MouseEnter += new EventHandler(c_MouseEnter);

                c.MouseLeave -= new EventHandler(c_MouseLeave);
                c.MouseLeave += new EventHandler(c_MouseLeave);
            }
        }

        /// <summary>
        /// Restores the idle image (suffix 1) matched by runtime type name and control name;
        /// c_MouseEnter loads the suffix-2 image, and other senders are ignored.
        /// </summary>
        private void c_MouseLeave(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox p = (PictureBox)sender;
                if (p.Name == "pboxZF")
                {
                    PicLoad.LoadControlImg("mimg/gj_kbzf1.png", p, p.BackColor, info.SysSkinPath, false);
                }
                else if (p.Name == "pboxCheck")
                {
                    PicLoad.LoadControlImg("mimg/gj_ck1.png", p, p.BackColor, info.SysSkinPath, false);
                }
            }
        }

        private void c_MouseEnter(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox p = (PictureBox)sender;
                if (p.Name == "pboxZF")
                {
                    PicLoad.LoadControlImg("mimg/gj_kbzf2.png", p, p.BackColor, info.SysSkinPath, false);
                }
                else if (p.Name == "pboxCheck")
                {
                    PicLoad.LoadControlImg("mimg/gj_ck2.png", p, p.BackColor, info.SysSkinPath, false);
                }
            }
        }

        private bool CheckInput()
        {
            // The length check runs before any parsing, so an end number such as "1234567" is
            // rejected with its own message.
            if (this.txtfpzh.Text.Length < 8)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 43211, "请输入有效的发票止号!");
                return false;
            }

            try
            {
                // Numbers compare as decimals, not text: start "00000010" and end "00000009" give
                // 10 > 9 and fail, while equal values pass as a one-invoice range. An empty or
                // non-numeric start throws, which is logged and reported as an invalid range.
                decimal qh = decimal.Parse(this.txtFpqh.Text);
                decimal zh = decimal.Parse(this.txtfpzh.Text);
                if (qh > zh)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 43211, "发票止号必须在发票起号之后!");
                    return false;
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Log, "发票空白作废:", ex);
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 43211, "请输入有效的号段!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Submits only when the code has at least 12 characters, which can only come from a
        /// successful GetFPDMHM lookup, because txtFpdm is read-only. Then it needs a valid range.
        /// This instance's MY_FPZLBM is sent, the type last chosen here.
        /// </summary>
        private void pboxZF_Click(object sender, EventArgs e)
        {
            if (this.txtFpdm.Text.Length < 12)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 43210, "请选择有效的发票号段空白作废!");
                return;
            }

            if (!CheckInput())
            {
                return;
            }

            BussinessTool.form.FormWaiting form = new BussinessTool.form.FormWaiting(info);

            form.ShowKbzf(MY_FPZLBM,this.txtFpdm.Text, this.txtFpqh.Text, this.txtfpzh.Text);
        }

        /// <summary>
        /// Null until Load replaces it; before that the combo has no items to select.
        /// </summary>
        string[] fpzlbms = null;

        private void cboxFpzl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.cboxFpzl.SelectedIndex;
            // fpzlbms is filled in the same order as the combo items, so an index maps straight to
            // its type code. The bound check keeps an index with no code from throwing.
            if (index > -1 && index < fpzlbms.Length)
            {
                // Each instance keeps its own chosen type code. Before any selection it stays "51".
                MY_FPZLBM = fpzlbms[index];
                WLFP_FPFL fpfl = new WLFP_FPFL();
                fpfl.Fpzlbm = MY_FPZLBM;
                // On success the end box starts equal to the start number, so the default range is
                // one invoice. On failure all three boxes are cleared, which makes the click
                // handler's code-length check refuse to submit.
                if (BussBLL.GetFPDMHM(ref fpfl))
                {
                    this.txtFpdm.Text = fpfl.Fpdm;
                    this.txtFpqh.Text = fpfl.Fphm;
                    this.txtfpzh.Text = fpfl.Fphm;
                }
                else
                {
                    this.txtFpdm.Text = "";
                    this.txtFpqh.Text = "";
                    this.txtfpzh.Text = "";
                }
            }
        }
    }
}
