using System.Linq;
using System.Windows.Forms;
using Bussiness;
using BussinessTool;
using Model;
using Model.login;
using UserControlFPGL;
using Xunit;

namespace Tests
{
    public class StockTests
    {
        private LoginInfo info = TestEnv.Login();

        /// <summary>
        /// Setting CurrentCell moves CurrentRow, which the page acts on. First throws if no row
        /// matches.
        /// </summary>
        private static DataGridViewRow Select(DataGridView grid, string fpzlbm, string fpqshm = null)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["fpzlbm"].Value == fpzlbm && (fpqshm == null || (string)r.Cells["fpqshm"].Value == fpqshm));
            grid.CurrentCell = row.Cells["fpdm"];
            row.Selected = true;
            return row;
        }

        [Fact]
        public void AllotAndTakeBack()
        {
            UserControlFpFP page = new UserControlFpFP();
            Ui.Host(page);
            Ui.Click(page, "lbl_Click", Ui.Find<Label>(page, "lblFpfp"));
            DataGridView grid = Ui.Find<DataGridView>(page, "dgvFpcc");
            int left = int.Parse(Select(grid, "501").Cells["fpsyfs"].Value.ToString());
            string start = grid.CurrentRow.Cells["fpqshm"].Value.ToString();
            Ui.OnForm = form =>
            {
                // Three attempts in one dialog: a non-numeric count, one more than the stock, then
                // 10, which must fit within the remaining stock.
                Ui.Find<TextBox>(form, "txtFpfs").Text = "十份";
                Ui.Click(form, "btnFp_Click");
                Ui.Find<TextBox>(form, "txtFpfs").Text = (left + 1).ToString();
                Ui.Click(form, "btnFp_Click");
                Ui.Find<TextBox>(form, "txtFpfs").Text = "10";
                Ui.Click(form, "btnFp_Click");
            };
            Ui.Click(page, "btnFpFP_Click");
            // Host cleared Messages, so exactly these three prompts are expected, in order.
            Assert.Equal(new[] { "请输入正确的发票份数(数字)!", "发票份数必须大于0, 小于当前库存!", "分配发票成功!" }, Ui.Messages);
            Assert.Equal((left - 10).ToString(), Select(grid, "501").Cells["fpsyfs"].Value.ToString());

            Ui.Click(page, "lbl_Click", Ui.Find<Label>(page, "lblFpsh"));
            Ui.Click(page, "btnFpFP_Click");
            Assert.Equal("收回发票成功!", Ui.Messages.Last());
            // The taken-back 10 show up as their own row at the top.
            Assert.Equal("10", grid.Rows[0].Cells["fpsyfs"].Value.ToString());
            // Across all rows of type 501 the count is back to the original `left`.
            Assert.Equal(left, BussBLL.getFPCL().Where(r => r[0] == "501").Sum(r => int.Parse(r[4])));

            // 收回的部分从原起始号码再分配
            Ui.Click(page, "lbl_Click", Ui.Find<Label>(page, "lblFpfp"));
            // Picks the row that starts at the original start number, which now holds the returned
            // part.
            Select(grid, "501", start);
            Ui.OnForm = form =>
            {
                Ui.Find<TextBox>(form, "txtFpfs").Text = "5";
                Ui.Click(form, "btnFp_Click");
            };
            Ui.Click(page, "btnFpFP_Click");
            Assert.Equal("分配发票成功!", Ui.Messages.Last());
        }

        [Fact]
        public void ReturnAVolume()
        {
            // 分配后收回一部分，该卷在库存中分为两段
            string[] volume = BussBLL.getFPCL().First(r => r[0] == "502");
            System.Collections.Generic.List<Fpjxx> back = null;
            // Both calls return "" on success, so the joined result is empty only if both
            // succeeded.
            Assert.Equal("", BussBLL.AllotFp("502", volume[1], volume[2], volume[3], "5") + BussBLL.CallBackFp(ref back));
            UserControlFpReturn page = new UserControlFpReturn();
            Ui.Host(page);
            DataGridView grid = Ui.Find<DataGridView>(page, "dgvFpcc");
            string fpdm = Select(grid, "502").Cells["fpdm"].Value.ToString();
            // The first confirmation is answered Cancel, so the volume must stay. The second click
            // gets the default OK.
            Ui.Answers.Enqueue(DialogResult.Cancel);
            Ui.Click(page, "btnReturnFp_Click");
            Assert.Contains(BussBLL.getFPCL(), r => r[1] == fpdm);
            Ui.Click(page, "btnReturnFp_Click");
            Assert.Equal("退回的发票卷成功!", Ui.Messages.Last());
            Assert.DoesNotContain(BussBLL.getFPCL(), r => r[1] == fpdm);
        }

        [Fact]
        public void ReadInFromTheDiskAndOverTheNetwork()
        {
            UserControlReadFp page = new UserControlReadFp(ref info);
            Ui.Host(page);
            Ui.Click(page, "btnRead_Click");
            Assert.Empty(Ui.Messages);
            DataGridView grid = Ui.Find<DataGridView>(page, "dataGridView1");
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[1].Value == "150001320531");
            // 读入第二卷普通发票后，遗失登记选中第一个代码时显示的是它自己的起号
            TestEnv.Issue(info, "90", "读入后客户", "10.00");
            UserControlFPKJ.UserControlFPYSSH lost = new UserControlFPKJ.UserControlFPYSSH(info);
            page.FindForm().Controls.Add(lost);
            lost.BringToFront();
            Ui.Pump();
            Ui.Click(lost, "btnNext_Click");
            Ui.Find<ComboBox>(lost, "cboxFpzl").SelectedItem = AccessBLL.SelectFpjcByFpzlbm("90");
            Ui.Pump();
            // After the disk read there are two codes for type 90.
            Assert.Equal(2, Ui.Find<ComboBox>(lost, "cboxFpdm").Items.Count);
            // The start number shown must belong to the selected code's own stock row, not to the
            // other code.
            Assert.Equal(BussBLL.getFPCL().First(s => s[1] == Ui.Find<ComboBox>(lost, "cboxFpdm").Text)[3], Ui.Find<TextBox>(lost, "txtFpqh").Text);
            Ui.Click(page, "btnNetworkReadFp_Click");
            Assert.Equal("3002没有可读入的发票", Ui.Messages.Last());
            // "0" puts the page in offline mode; both network actions must then refuse.
            info.Server_Zt = "0";
            Ui.Click(page, "btnNetworkReadFp_Click");
            Assert.Equal("您当前处于离线模式,请连接网络后登录重试！", Ui.Messages.Last());
            Ui.Click(page, "btnFPWLSL_Click");
            Assert.Equal("您当前处于离线模式,请连接网络后登录重试！", Ui.Messages.Last());
        }

        [Fact]
        public void LostNumbersAreReportedAndSkippedWhenIssuing()
        {
            UserControlFPKJ.UserControlFPYSSH page = new UserControlFPKJ.UserControlFPYSSH(info);
            Ui.Host(page);
            Ui.Click(page, "btnNext_Click");
            Ui.Find<ComboBox>(page, "cboxFpzl").SelectedItem = "特殊四联";
            Ui.Pump();
            string fpdm = Ui.Find<ComboBox>(page, "cboxFpdm").Text, start = Ui.Find<TextBox>(page, "txtFpqh").Text;
            Ui.Find<TextBox>(page, "txtFs").Text = "两份";
            Ui.Click(page, "pboxYSSH_Click");
            // "两份" is not a number, so the count is refused.
            Assert.Equal("*请输入您遗失、损毁的张数!", Ui.Find<Label>(page, "lblMsg").Text);
            Ui.Find<TextBox>(page, "txtFpqh").Text = start;
            Ui.Find<TextBox>(page, "txtFs").Text = "2";
            Ui.Click(page, "pboxYSSH_Click");
            Assert.Equal("遗失损毁成功,发票起号:" + start + ",共2份", Ui.Messages.Last());

            WLFP_FPFL fl = new WLFP_FPFL { Fpzlbm = "50" };
            Assert.True(BussBLL.GetFPDMHM(ref fl));
            Assert.Equal(fpdm, fl.Fpdm);
            // The next number skips the two lost ones. For example, start 00000100 gives 00000102,
            // padded to eight digits.
            Assert.Equal((long.Parse(start) + 2).ToString("00000000"), fl.Fphm);
        }
    }
}
