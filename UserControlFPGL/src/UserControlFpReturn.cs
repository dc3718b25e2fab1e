/*
 * Lists the invoice rolls in stock and lets the user return one of them. On Load the grid is
 * filled from BussBLL.getFPCL, where each string array is read by position: 0 type code, 1 invoice
 * code, 2 roll number, 3 start number, 4 remaining count. The type name is looked up from the
 * code. The return button needs a selected row and a confirmation. It passes the current row's
 * type code, invoice code and roll number to BussBLL.ReturnFp, and on success removes that row and
 * renumbers the rest.
 */
using System;
using System.Windows.Forms;

namespace UserControlFPGL
{
    public partial class UserControlFpReturn : UserControl
    {
        public UserControlFpReturn()
        {
            InitializeComponent();
        }

        private void btnReturnFp_Click(object sender, EventArgs e)
        {
            if(dgvFpcc.SelectedRows.Count<1)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100012, "请选择需要退回的发票卷!");
            }else{
                //弹框确认是否要退回FormChooseDialog
                BussinessTool.form.FormChooseDialog formChoose =new BussinessTool.form.FormChooseDialog("确认退回发票吗?");
                formChoose.ShowDialog();
                // Only Cancel stops here; any other dialog result goes on with the return.
                if(formChoose.DialogResult==DialogResult.Cancel)
                {
                    return;
                }
                DataGridViewRow dvr= dgvFpcc.CurrentRow;
                // Values are read by column name, so the hidden fpzlbm column filled in Load must
                // stay in the grid.
                string sResult=Bussiness.BussBLL.ReturnFp(dvr.Cells["fpzlbm"].Value.ToString(),dvr.Cells["fpdm"].Value.ToString(),dvr.Cells["fpjh"].Value.ToString());
                // An empty string means success. Any other text counts as failure, and the row is
                // kept.
                if(sResult!="")
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100013, "退回的发票卷失败!");
                }else{
                     BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100013, "退回的发票卷成功!");
                     dgvFpcc.Rows.Remove(dvr);
                     // Removal shifts the row indices, so xh is rewritten to each row's new index.
                     // For example, removing the middle row of 0,1,2 leaves 0,1.
                     foreach(DataGridViewRow dr in dgvFpcc.Rows)
                     {
                         dr.Cells["xh"].Value=dr.Index;
                     }
                }
            }
        }

        private void UserControlFpReturn_Load(object sender, EventArgs e)
        {
            Common.ControlUtility.SetControlAttribute(dgvFpcc);
            System.Collections.Generic.List<string[]> list = Bussiness.BussBLL.getFPCL();
            // The grid is cleared first so it only ever holds the latest list. A null list means
            // the query failed, and the grid is left empty with a prompt.
            dgvFpcc.Rows.Clear();
            if (list == null)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100011, "查询发票存量失败,请确认已插入金税盘!");
            }else{
                int xh=0;
                foreach (string[] fpc in list)
                {
                    dgvFpcc.Rows.Add();
                    // xh is also the row index, because rows are appended in order to a grid that
                    // was just emptied.
                    DataGridViewRow dvr = dgvFpcc.Rows[xh];
                    dvr.Cells["xh"].Value = xh;
                    dvr.Cells["fpzlbm"].Value = fpc[0];//发票种类
                    dvr.Cells["fpzl"].Value = BussinessTool.AccessBLL.SelectFpmcByFpzlbm(fpc[0]);//发票种类
                    dvr.Cells["fpjh"].Value = fpc[2];//发票卷号
                    dvr.Cells["fpdm"].Value = fpc[1]; //发票代码
                    dvr.Cells["fpqshm"].Value = fpc[3]; //发票起始号码
                    dvr.Cells["fpsyfs"].Value = fpc[4]; //发票剩余份数
                    ++xh;

                }
            }
        }
    }
}
