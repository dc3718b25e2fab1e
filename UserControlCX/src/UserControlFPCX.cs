using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BussinessTool;
using Model;
using Model.login;

namespace UserControlCX
{
    /// <summary>
    /// 发票查询：列出本地保存的发票，显示结果字段中勾选的列，双击查看发票票面
    /// </summary>
    public class UserControlFPCX : UserControl
    {
        private LoginInfo info;
        private ResultFieldControl resultField = new ResultFieldControl();
        private Button btnQuery = new Button { Name = "btnQuery", Text = "查 询" };
        private Label lblResultCount = new Label { Name = "lblResultCount", AutoSize = true };
        private DataGridView dgvFp = new DataGridView { Name = "dgvFp", ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public UserControlFPCX(ref LoginInfo tinfo)
        {
            this.info = tinfo;
            this.Size = new Size(1024, 720);
            this.BackColor = Color.White;
            this.resultField.Location = new Point(10, 10);
            this.btnQuery.SetBounds(500, 25, 90, 28);
            this.lblResultCount.Location = new Point(610, 32);
            this.dgvFp.SetBounds(10, 120, 1000, 590);
            this.Controls.AddRange(new Control[] { resultField, btnQuery, lblResultCount, dgvFp });
            // Only check boxes already inside resultField at this point are wired. Each toggle
            // re-applies column visibility.
            foreach (CheckBox field in resultField.Controls.OfType<CheckBox>())
            {
                field.CheckedChanged += (s, e) => ShowColumns();
            }
            this.btnQuery.Click += btnQuery_Click;
            this.dgvFp.CellDoubleClick += dgvFp_CellDoubleClick;
            // Load reuses the query handler, so the list is filled when the control is first
            // shown.
            this.Load += btnQuery_Click;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            DataTable table = AccessBLL.SelectFPK(info.Nsr_SBH);
            foreach (DataRow row in table.Rows)
            {
                row["kpsj"] = CommonBLL.Format_Time_年月日(row["kpsj"].ToString());
            }
            dgvFp.DataSource = table;
            lblResultCount.Text = table.Rows.Count + " 条";
            ShowColumns();
        }

        /// <summary>
        /// 只显示结果字段中勾选的列
        /// </summary>
        private void ShowColumns()
        {
            foreach (CheckBox field in resultField.Controls.OfType<CheckBox>().Where(f => dgvFp.Columns.Contains(f.Name)))
            {
                dgvFp.Columns[field.Name].HeaderText = field.Text;
                dgvFp.Columns[field.Name].Visible = field.Checked;
            }
            // This runs after the check-box loop, so nsrsbh stays hidden whatever the boxes say.
            // It must remain a column because the double-click lookup reads it.
            if (dgvFp.Columns.Contains("nsrsbh"))
            {
                dgvFp.Columns["nsrsbh"].Visible = false;
            }
        }

        private void dgvFp_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row reports row index -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = dgvFp.Rows[e.RowIndex];
            string fpdm = row.Cells["fpdm"].Value.ToString(), fphm = row.Cells["fphm"].Value.ToString();
            WLFP_FPK fpk = AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, row.Cells["nsrsbh"].Value.ToString());
            // A null detail list becomes an empty one, so the reprint form always receives a list.
            List<WLFP_FPK_MX> fpmx = AccessBLL.SelectFPMXByFPDMAndFPHM(fpdm, fphm) ?? new List<WLFP_FPK_MX>();
            new FormDZFP(info, fpk, fpmx).ShowDialog();
        }
    }
}
