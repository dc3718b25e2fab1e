using System.Drawing;
using System.Windows.Forms;
using BussinessTool;
using Model.login;

namespace UserControlXTGL
{
    /// <summary>
    /// 添加开票员：输入编码、名称、密码，保存后加入列表
    /// </summary>
    public class FormAddKpy : Form
    {
        private LoginInfo info;
        private DataGridView grid;
        public TextBox txtKpybm = new TextBox { Name = "txtKpybm" };
        public TextBox txtKpymc = new TextBox { Name = "txtKpymc" };
        public TextBox txtPwd = new TextBox { Name = "txtPwd" };
        public Button btnSave = new Button { Name = "btnSave" };

        public FormAddKpy(LoginInfo info, DataGridView grid)
        {
            this.info = info;
            this.grid = grid;
            this.Text = "添加开票员";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 170);
            string[] labels = { "开票员编码：", "开票员名称：", "密码：" };
            TextBox[] boxes = { txtKpybm, txtKpymc, txtPwd };
            for (int i = 0; i < 3; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new Point(15, 20 + i * 35), AutoSize = true });
                // Each box sits 4 pixels above its label's row.
                boxes[i].SetBounds(110, 16 + i * 35, 170, 22);
                this.Controls.Add(boxes[i]);
            }
            this.txtPwd.PasswordChar = '*';
            this.btnSave.Text = "保 存";
            this.btnSave.SetBounds(110, 125, 75, 28);
            this.btnSave.Click += btnSave_Click;
            this.Controls.Add(btnSave);
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Input that is only whitespace counts as empty.
            string bm = txtKpybm.Text.Trim(), mc = txtKpymc.Text.Trim();
            if (bm.Length == 0 || mc.Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, "请输入开票员编码和名称!");
                return;
            }
            // Any result of zero or less is reported as a duplicate code. The password is passed
            // untrimmed, unlike the code and name.
            if (AccessBLL.InsertKpy(info.Nsr_SBH, bm, mc, txtPwd.Text) <= 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, "开票员编码已存在!");
                return;
            }
            // The first cell continues the row numbering from the current row count. The trimmed
            // values are shown.
            grid.Rows.Add(grid.Rows.Count + 1, bm, mc, "开票员", "启用");
            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 0, "添加开票员成功!");
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
