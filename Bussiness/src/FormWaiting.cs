using System.Drawing;
using System.Windows.Forms;
using Bussiness;
using Model.login;

namespace BussinessTool.form
{
    /// <summary>
    /// 等待窗口：空白发票作废时逐份作废并显示进度（调用 BussBLL，故在 Bussiness 程序集中）
    /// </summary>
    public class FormWaiting : Form
    {
        private LoginInfo info;
        private Label lblMsg = new Label();
        private ProgressBar bar = new ProgressBar();

        public FormWaiting(LoginInfo info)
        {
            this.info = info;
            this.Text = "请稍候";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.ClientSize = new Size(360, 90);
            this.lblMsg.SetBounds(15, 15, 330, 24);
            this.bar.SetBounds(15, 50, 330, 20);
            this.Controls.AddRange(new Control[] { lblMsg, bar });
        }

        /// <summary>
        /// 空白发票作废：从起号到止号逐份作废，完成后提示结果
        /// </summary>
        public void ShowKbzf(string fpzlbm, string fpdm, string fpqh, string fpzh)
        {
            // Both numbers must parse as long, or this throws before the window shows.
            long qh = long.Parse(fpqh), zh = long.Parse(fpzh);
            // One step per number, inclusive: start 00000101 to end 00000110 gives 10.
            this.bar.Maximum = (int)(zh - qh + 1);
            this.Show();
            string ret = "";
            int count = 0;
            // The loop stops at the first non-empty result, and later numbers are left untouched.
            for (long hm = qh; hm <= zh && ret == ""; hm++)
            {
                // Padding to the start number's width keeps leading zeros, so 00000101 is followed
                // by 00000102.
                string fphm = hm.ToString().PadLeft(fpqh.Length, '0');
                this.lblMsg.Text = "正在作废空白发票：" + fpdm + " " + fphm;
                // ZfFp runs on the UI thread, so this lets the label and bar repaint between
                // calls.
                Application.DoEvents();
                ret = BussBLL.ZfFp(fpzlbm, fpdm, fphm);
                if (ret == "")
                {
                    // The bar and count only advance on success, so the message reports how many
                    // were voided before the failure.
                    this.bar.Value = ++count;
                }
            }
            this.Close();
            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, ret == "" ? "空白作废成功,共" + count + "份" : "已作废" + count + "份,作废失败:" + ret);
        }
    }
}
