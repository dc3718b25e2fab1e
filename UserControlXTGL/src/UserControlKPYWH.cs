namespace UserControlXTGL
{
    using BussinessTool;
    using Common;
    using Model.login;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Admin panel for invoice clerks: search by name, list with code, role and status, add,
    /// enable, disable and change passwords. Administrators are excluded from disabling and
    /// password change.
    /// </summary>
    public class UserControlKPYWH : UserControl
    {
        private IContainer components = null;
        private DataGridViewTextBoxColumn kpybm;
        private DataGridViewTextBoxColumn kpymc;
        private LoginInfo info;
        private DataGridViewTextBoxColumn role;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn xh;
        private Panel panel1;
        private DataGridView dataViewKpy;
        private Panel panel3;
        private Label lblResultCount;
        private Label label1;
        private Panel panel2;
        private Button btnAlterPwd;
        private Button btnStart;
        private Button btnStop;
        private Button btnAddKpy;
        private GroupBox groupBox1;
        private TextBox txtKpyname;
        private TextBox txtKpybm;
        private Label lblkpyname;
        private Label lblKpybm;
        private Button btnQueryKpy;

        /// <summary>
        /// The login info is copied into a field at construction; later reassignment of the
        /// caller's variable is not seen here.
        /// </summary>
        public UserControlKPYWH(ref LoginInfo tinfo)
        {
            this.InitializeComponent();
            this.info = tinfo;
        }

        private void btnAddKpy_Click(object sender, EventArgs e)
        {
            FormAddKpy kpy = new FormAddKpy(this.info, this.dataViewKpy);
            kpy.ShowDialog();
        }

        private void btnAlterPwd_Click(object sender, EventArgs e)
        {
            // Password change needs exactly one selected row; zero and several rows get the same
            // prompt.
            DataGridViewSelectedRowCollection selectedRows = this.dataViewKpy.SelectedRows;
            int count = selectedRows.Count;
            if (count < 1)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 23001, "请选择一个开票员!");
            }
            else if (count > 1)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 23001, "请选择一个开票员!");
            }
            else if (AccessBLL.loginAdmin(selectedRows[0].Cells["kpymc"].Value.ToString()))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 23002, "管理员密码不能修改!");
            }
            else
            {
                new FormSetKpyPwd(selectedRows[0].Cells["kpybm"].Value.ToString(), selectedRows[0].Cells["kpymc"].Value.ToString()).ShowDialog();
            }
        }

        private void btnQueryKpy_Click(object sender, EventArgs e)
        {
            // Both filters are wrapped in wildcards, so an empty box matches every clerk. The code
            // box is hidden, so the code filter is normally empty.
            string bm = "%%" + this.txtKpybm.Text + "%%";
            string mc = "%%" + this.txtKpyname.Text + "%%";
            DataTable table = AccessBLL.SelectKPY(this.info.Nsr_SBH, bm, mc);
            this.dataViewKpy.Rows.Clear();
            if ((table == null) || (table.Rows.Count < 1))
            {
                this.lblResultCount.Text = "0 条";
            }
            else
            {
                int num = 1;
                // Rows are pre-added in one call and then filled by index, so num - 1 must stay
                // aligned with the DataTable order.
                this.dataViewKpy.Rows.Add(table.Rows.Count);
                foreach (DataRow row in table.Rows)
                {
                    DataGridViewRow gridRow = this.dataViewKpy.Rows[num - 1];
                    // Only role "1" shows as administrator and only status "1" as enabled; any
                    // other value, including null, shows as clerk or disabled.
                    string roleName = (row["role"].ToString() == "1") ? "管理员" : "开票员";
                    string statusName = (row["status"].ToString() == "1") ? "启用" : "停用";
                    gridRow.Cells["kpymc"].Value = row["kpymc"];
                    gridRow.Cells["xh"].Value = num;
                    gridRow.Cells["kpybm"].Value = row["kpybm"];
                    gridRow.Cells["role"].Value = roleName;
                    gridRow.Cells["status"].Value = statusName;
                    num++;
                }
                this.lblResultCount.Text = this.dataViewKpy.Rows.Count + " 条";
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = this.dataViewKpy.SelectedRows;
            int count = selectedRows.Count;
            if (count > 0)
            {
                // Each row is updated in turn; the first failure stops the loop, leaving earlier
                // rows already changed and no success message.
                foreach (DataGridViewRow row in selectedRows)
                {
                    string bm = row.Cells["kpybm"].Value.ToString();
                    // A result above zero counts as success; only then is the status cell updated,
                    // so the grid reflects saved state.
                    if (AccessBLL.UpdateKpyStatus(this.info.Nsr_SBH, bm, 1) > 0)
                    {
                        row.Cells["status"].Value = "启用";
                    }
                    else
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 2001, "启用开票员失败！");
                        return;
                    }
                }
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 2002, "启用" + count + "个开票员成功！");
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = this.dataViewKpy.SelectedRows;
            int count = selectedRows.Count;
            if (count > 0)
            {
                foreach (DataGridViewRow row in selectedRows)
                {
                    // An administrator in the selection aborts the whole operation at that row;
                    // rows processed before it stay disabled.
                    if (AccessBLL.loginAdmin(row.Cells["kpymc"].Value.ToString()))
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 2000, "管理员不能停用");
                        return;
                    }
                    string bm = row.Cells["kpybm"].Value.ToString();
                    if (AccessBLL.UpdateKpyStatus(this.info.Nsr_SBH, bm, 0) > 0)
                    {
                        row.Cells["status"].Value = "停用";
                    }
                    else
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 2001, "停用开票员失败！");
                        return;
                    }
                }
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 2002, "停用" + count + "个开票员成功！");
            }
        }

        private void UserControlKPYWH_Load(object sender, EventArgs e)
        {
            ControlUtility.SetControlAttribute(this.dataViewKpy);
            // Runs an initial search on load so the grid is populated without a click.
            this.btnQueryKpy_Click(sender, e);                       
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.dataViewKpy = new DataGridView();
            this.panel3 = new Panel();
            this.lblResultCount = new Label();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.btnAlterPwd = new Button();
            this.btnStart = new Button();
            this.btnStop = new Button();
            this.btnAddKpy = new Button();
            this.groupBox1 = new GroupBox();
            this.txtKpyname = new TextBox();
            this.txtKpybm = new TextBox();
            this.lblkpyname = new Label();
            this.lblKpybm = new Label();
            this.btnQueryKpy = new Button();
            this.xh = new DataGridViewTextBoxColumn();
            this.kpybm = new DataGridViewTextBoxColumn();
            this.kpymc = new DataGridViewTextBoxColumn();
            this.role = new DataGridViewTextBoxColumn();
            this.status = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.dataViewKpy).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.dataViewKpy);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1024, 720);
            this.panel1.TabIndex = 1;
            this.dataViewKpy.AllowUserToAddRows = false;
            this.dataViewKpy.AllowUserToDeleteRows = false;
            this.dataViewKpy.AllowUserToResizeColumns = false;
            this.dataViewKpy.AllowUserToResizeRows = false;
            this.dataViewKpy.BorderStyle = BorderStyle.None;
            this.dataViewKpy.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;

            this.dataViewKpy.ColumnHeadersDefaultCellStyle = style;
            
            this.dataViewKpy.Columns.AddRange(new DataGridViewColumn[] { this.xh, this.kpybm, this.kpymc, this.role, this.status });

            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;

            this.dataViewKpy.DefaultCellStyle = style2;

            this.dataViewKpy.Dock = DockStyle.Fill;
            this.dataViewKpy.EnableHeadersVisualStyles = false;
            this.dataViewKpy.Location = new Point(0, 102);
            this.dataViewKpy.Name = "dataViewKpy";
            this.dataViewKpy.ReadOnly = true;
            this.dataViewKpy.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dataViewKpy.RowHeadersVisible = false;
            style3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataViewKpy.RowsDefaultCellStyle = style3;
            this.dataViewKpy.RowTemplate.Height = 23;
            this.dataViewKpy.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataViewKpy.Size = new Size(1024, 593);
            this.dataViewKpy.TabIndex = 2;
            this.panel3.Controls.Add(this.lblResultCount);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 695);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1024, 25);
            this.panel3.TabIndex = 1;
            this.lblResultCount.AutoSize = true;
            this.lblResultCount.Location = new Point(70, 6);
            this.lblResultCount.Name = "lblResultCount";
            this.lblResultCount.Size = new Size(23, 12);
            this.lblResultCount.TabIndex = 1;
            this.lblResultCount.Text = "4条";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "总记录：";
            this.panel2.Controls.Add(this.btnAlterPwd);
            this.panel2.Controls.Add(this.btnStart);
            this.panel2.Controls.Add(this.btnStop);
            this.panel2.Controls.Add(this.btnAddKpy);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1024, 102);
            this.panel2.TabIndex = 0;
            this.btnAlterPwd.FlatStyle = FlatStyle.Flat;
            this.btnAlterPwd.Location = new Point(270, 68);
            this.btnAlterPwd.Name = "btnAlterPwd";
            this.btnAlterPwd.Size = new Size(75, 23);
            this.btnAlterPwd.TabIndex = 4;
            this.btnAlterPwd.Text = "密码管理";
            this.btnAlterPwd.UseVisualStyleBackColor = true;
            this.btnAlterPwd.Click += new EventHandler(this.btnAlterPwd_Click);
            this.btnStart.FlatStyle = FlatStyle.Flat;
            this.btnStart.Location = new Point(187, 68);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(75, 23);
            this.btnStart.TabIndex = 3;
            this.btnStart.Text = "启 用";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.btnStop.FlatStyle = FlatStyle.Flat;
            this.btnStop.Location = new Point(104, 68);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(75, 23);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "停 用";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.btnAddKpy.FlatStyle = FlatStyle.Flat;
            this.btnAddKpy.Location = new Point(21, 68);
            this.btnAddKpy.Name = "btnAddKpy";
            this.btnAddKpy.Size = new Size(75, 23);
            this.btnAddKpy.TabIndex = 1;
            this.btnAddKpy.Text = "添 加";
            this.btnAddKpy.UseVisualStyleBackColor = true;
            this.btnAddKpy.Click += new EventHandler(this.btnAddKpy_Click);
            this.groupBox1.Controls.Add(this.txtKpyname);
            this.groupBox1.Controls.Add(this.txtKpybm);
            this.groupBox1.Controls.Add(this.lblkpyname);
            this.groupBox1.Controls.Add(this.lblKpybm);
            this.groupBox1.Controls.Add(this.btnQueryKpy);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1024, 60);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询条件";
            this.txtKpyname.Location = new Point(121, 20);
            this.txtKpyname.Name = "txtKpyname";
            this.txtKpyname.Size = new Size(130, 21);
            this.txtKpyname.TabIndex = 4;
            this.txtKpybm.Location = new Point(121, 20);
            this.txtKpybm.Name = "txtKpybm";
            this.txtKpybm.Size = new Size(110, 21);
            this.txtKpybm.TabIndex = 3;
            this.txtKpybm.Visible = false;
            this.lblkpyname.AutoSize = true;
            this.lblkpyname.Location = new Point(56, 24);
            this.lblkpyname.Name = "lblkpyname";
            this.lblkpyname.Size = new Size(65, 12);
            this.lblkpyname.TabIndex = 2;
            this.lblkpyname.Text = "开票员姓名";
            this.lblKpybm.AutoSize = true;
            this.lblKpybm.Location = new Point(56, 24);
            this.lblKpybm.Name = "lblKpybm";
            this.lblKpybm.Size = new Size(65, 12);
            this.lblKpybm.TabIndex = 1;
            this.lblKpybm.Text = "开票员编码";
            this.lblKpybm.Visible = false;
            this.btnQueryKpy.FlatStyle = FlatStyle.Popup;
            this.btnQueryKpy.Location = new Point(257, 18);
            this.btnQueryKpy.Name = "btnQueryKpy";
            this.btnQueryKpy.Size = new Size(75, 23);
            this.btnQueryKpy.TabIndex = 0;
            this.btnQueryKpy.Text = "查  询";
            this.btnQueryKpy.UseVisualStyleBackColor = true;
            this.btnQueryKpy.Click += new EventHandler(this.btnQueryKpy_Click);
            this.xh.FillWeight = 10f;
            this.xh.HeaderText = "序号";
            this.xh.Name = "xh";
            this.xh.ReadOnly = true;
            this.xh.Visible = false;
            this.xh.Width = 80;
            this.kpybm.FillWeight = 15f;
            this.kpybm.HeaderText = "编码";
            this.kpybm.Name = "kpybm";
            this.kpybm.ReadOnly = true;
            this.kpymc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.kpymc.FillWeight = 25f;
            this.kpymc.HeaderText = "姓  名";
            this.kpymc.Name = "kpymc";
            this.kpymc.ReadOnly = true;
            this.role.FillWeight = 10f;
            this.role.HeaderText = "角色";
            this.role.Name = "role";
            this.role.ReadOnly = true;
            this.role.Width = 200;
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.panel1);
            base.Name = "UserControlKPYWH";
            base.Size = new Size(1024, 720);
            base.Load += new EventHandler(this.UserControlKPYWH_Load);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize) this.dataViewKpy).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
