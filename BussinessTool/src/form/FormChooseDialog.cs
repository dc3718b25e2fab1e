using System.Drawing;
using System.Windows.Forms;
using Model.login;

namespace BussinessTool.form
{
    /// <summary>
    /// 确认对话框：确定返回 OK，取消或关闭返回 Cancel
    /// </summary>
    public class FormChooseDialog : Form
    {
        /// <summary>
        /// The controls are public so callers can change the dialog. TISHI_ShowMessage hides
        /// btnCancel this way.
        /// </summary>
        public Label lblMsg = new Label();
        public Button btnOK = new Button();
        public Button btnCancel = new Button();

        public FormChooseDialog(string message)
        {
            this.Text = "提示";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ClientSize = new Size(360, 140);
            this.lblMsg.Text = message;
            this.lblMsg.SetBounds(15, 15, 330, 70);
            this.btnOK.Text = "确定";
            // A button with a DialogResult closes the modal dialog with that result, so no click
            // handler is needed.
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.SetBounds(180, 100, 75, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(270, 100, 75, 26);
            this.Controls.AddRange(new Control[] { lblMsg, btnOK, btnCancel });
            // Enter presses OK and Esc goes to the Cancel button.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        public FormChooseDialog(string message, ref LoginInfo info) : this(message)
        {
        }
    }
}
