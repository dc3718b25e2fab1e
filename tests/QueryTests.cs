using System.Linq;
using System.Windows.Forms;
using Model;
using Model.login;
using UserControlCX;
using Xunit;

namespace Tests
{
    public class QueryTests
    {
        private LoginInfo info = TestEnv.Login();

        [Fact]
        public void ListsStoredInvoicesWithChosenColumnsAndOpensOne()
        {
            WLFP_FPK kept = TestEnv.Issue(info, "90", "查询客户甲", "12.00");
            WLFP_FPK voided = TestEnv.Issue(info, "90", "查询客户乙", "34.00");
            // The void is applied on the disk first, then recorded locally with status "20".
            Bussiness.BussBLL.ZfFp("90", voided.FP_DM, voided.FPHM);
            BussinessTool.AccessBLL.UpdateFPKZF(voided.FP_DM, voided.FPHM, "20", "管理员", "20260101000000");

            UserControlFPCX page = new UserControlFPCX(ref info);
            Ui.Host(page);
            DataGridView grid = Ui.Find<DataGridView>(page, "dgvFp");
            // Single requires each buyer name to appear once; the store is shared by all tests in
            // the run.
            DataGridViewRow rowKept = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["fkfmc"].Value == "查询客户甲");
            Assert.Equal("正常", rowKept.Cells["fpzt"].Value);
            Assert.Equal("作废", grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["fkfmc"].Value == "查询客户乙").Cells["fpzt"].Value);
            Assert.Equal("服务费", rowKept.Cells["pmxx1"].Value);
            // The column is hidden but still carries the item name.
            Assert.False(grid.Columns["pmxx1"].Visible);
            Assert.Equal("发票代码", grid.Columns["fpdm"].HeaderText);

            // The checkbox named fpdm controls the visibility of the column of the same name.
            Ui.Find<CheckBox>(page, "fpdm").Checked = false;
            Assert.False(grid.Columns["fpdm"].Visible);

            Ui.OnForm = form =>
            {
                Assert.Equal("查询客户甲", Ui.Find<TextBox>(form, "FKFMC").Text);
                Assert.True(Ui.Find<TextBox>(form, "FKFMC").ReadOnly);
                // The dialog's number is recorded here so it can be checked after the dialog has
                // closed.
                Ui.Messages.Add("view " + Ui.Find<TextBox>(form, "FPHM").Text);
                form.Close();
            };
            page.GetType().GetMethod("dgvFp_CellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { grid, new DataGridViewCellEventArgs(0, rowKept.Index) });
            // Lets the timer fire and the queued handler run.
            Ui.Pump();
            Assert.Equal("view " + kept.FPHM, Ui.Messages.Last());
        }
    }
}
