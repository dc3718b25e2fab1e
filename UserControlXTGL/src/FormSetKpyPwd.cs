using System.Drawing;
using System.Windows.Forms;
using BussinessTool;

namespace UserControlXTGL
{
    /// <summary>
    /// 开票员密码修改：新密码输入两次
    /// </summary>
    public class FormSetKpyPwd : Form
    {
        private string kpybm;
        public TextBox txtPwd = new TextBox { Name = "txtPwd" };
        public TextBox txtPwd2 = new TextBox { Name = "txtPwd2" };
        public Button btnSave = new Button { Name = "btnSave" };

        public FormSetKpyPwd(string kpybm, string kpymc)
        {
            this.kpybm = kpybm;
            this.Text = "密码管理 - " + kpymc;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 135);
            string[] labels = { "新密码：", "确认密码：" };
            TextBox[] boxes = { txtPwd, txtPwd2 };
            for (int i = 0; i < 2; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new Point(15, 20 + i * 35), AutoSize = true });
                boxes[i].SetBounds(110, 16 + i * 35, 170, 22);
                boxes[i].PasswordChar = '*';
                this.Controls.Add(boxes[i]);
            }
            this.btnSave.Text = "保 存";
            this.btnSave.SetBounds(110, 90, 75, 28);
            this.btnSave.Click += btnSave_Click;
            this.Controls.Add(btnSave);
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            if (txtPwd.Text.Length == 0 || txtPwd.Text != txtPwd2.Text)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, "两次输入的密码不一致!");
                return;
            }
            AccessBLL.UpdateKpyPwd(kpybm, txtPwd.Text);
            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, "密码修改成功!");
            this.DialogResult = DialogResult.OK;
        }
    }
}
