using System.Linq;
using System.Windows.Forms;
using BussinessTool;
using Model.login;
using UserControlXTGL;
using Xunit;

namespace Tests
{
    public class OperatorTests
    {
        private LoginInfo info = TestEnv.Login();
        private readonly UserControlKPYWH page;
        private readonly DataGridView grid;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh page and grid.
        /// </summary>
        public OperatorTests()
        {
            page = new UserControlKPYWH(ref info);
            Ui.Host(page);
            grid = Ui.Find<DataGridView>(page, "dataViewKpy");
        }

        private void SelectOnly(string kpybm)
        {
            grid.ClearSelection();
            // This throws if no row has that code.
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["kpybm"].Value == kpybm).Selected = true;
        }

        private void Add(string bm, string mc)
        {
            // The handler must be set before the click, because the timer hands the next modal
            // form to it only once.
            Ui.OnForm = form =>
            {
                Ui.Find<TextBox>(form, "txtKpybm").Text = bm;
                Ui.Find<TextBox>(form, "txtKpymc").Text = mc;
                Ui.Find<TextBox>(form, "txtPwd").Text = "111";
                Ui.Click(form, "btnSave_Click");
                // A refused save leaves the dialog open. Cancelling ends the modal loop so Add
                // returns.
                if (form.Visible) form.DialogResult = DialogResult.Cancel;
            };
            Ui.Click(page, "btnAddKpy_Click");
        }

        [Fact]
        public void QueryByNameAndNoMatch()
        {
            Ui.Find<TextBox>(page, "txtKpyname").Text = "管理";
            Ui.Click(page, "btnQueryKpy_Click");
            Assert.Equal("管理员", grid.Rows[0].Cells["role"].Value);
            Assert.Equal("启用", grid.Rows[0].Cells["status"].Value);
            Ui.Find<TextBox>(page, "txtKpyname").Text = "没有这个人";
            Ui.Click(page, "btnQueryKpy_Click");
            Assert.Equal("0 条", Ui.Find<Label>(page, "lblResultCount").Text);
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void AddOperatorRefusesEmptyAndExistingCode()
        {
            Add("", "无编码");
            Assert.Equal("请输入开票员编码和名称!", Ui.Messages.Last());
            // Code "001" is the administrator signed in by TestEnv.Login, so it always exists.
            Add("001", "重复");
            Assert.Equal("开票员编码已存在!", Ui.Messages.Last());
            Add("101", "赵六");
            Assert.Equal("添加开票员成功!", Ui.Messages.Last());
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["kpymc"].Value == "赵六");
            Assert.Equal("赵六", AccessBLL.SelectKPY(info.Nsr_SBH, "101", "%").Rows[0]["kpymc"]);
        }

        [Fact]
        public void PasswordAndStatusOfSelectedOperators()
        {
            Add("102", "钱七");
            Ui.Click(page, "btnQueryKpy_Click");
            // With no row selected, the page must refuse.
            grid.ClearSelection();
            Ui.Click(page, "btnAlterPwd_Click");
            Assert.Equal("请选择一个开票员!", Ui.Messages.Last());
            SelectOnly("001");
            Ui.Click(page, "btnAlterPwd_Click");
            Assert.Equal("管理员密码不能修改!", Ui.Messages.Last());
            Ui.Click(page, "btnStop_Click");
            Assert.Equal("管理员不能停用", Ui.Messages.Last());

            SelectOnly("102");
            // The first save has mismatched passwords and must leave the dialog open for the
            // second, matching save.
            Ui.OnForm = form =>
            {
                Ui.Find<TextBox>(form, "txtPwd").Text = "222";
                Ui.Find<TextBox>(form, "txtPwd2").Text = "223";
                Ui.Click(form, "btnSave_Click");
                Ui.Find<TextBox>(form, "txtPwd2").Text = "222";
                Ui.Click(form, "btnSave_Click");
            };
            Ui.Click(page, "btnAlterPwd_Click");
            Assert.Equal(new[] { "两次输入的密码不一致!", "密码修改成功!" }, Ui.Messages.Skip(Ui.Messages.Count - 2));

            Ui.Click(page, "btnStop_Click");
            Assert.Equal("停用", grid.SelectedRows[0].Cells["status"].Value);
            LoginInfo other = new LoginInfo();
            // Login returns an empty string on success and the refusal text otherwise.
            Assert.Equal("开票员102已停用!", Ecx.Main.Program.Login("102", ref other));
            Ui.Click(page, "btnStart_Click");
            Assert.Equal("", Ecx.Main.Program.Login("102", ref other));
            Assert.Equal("钱七", other.Nsr_BindName);
        }
    }
}
