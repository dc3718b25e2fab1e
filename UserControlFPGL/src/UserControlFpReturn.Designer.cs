namespace UserControlFPGL
{
    partial class UserControlFpReturn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle fpjhStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReturnFp = new System.Windows.Forms.Button();
            this.dgvFpcc = new System.Windows.Forms.DataGridView();
            this.xh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpzlbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpzl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpjh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpqshm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpsyfs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFpcc)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnReturnFp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 36);
            this.panel1.TabIndex = 0;
            // 
            // btnReturnFp
            // 
            this.btnReturnFp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturnFp.Location = new System.Drawing.Point(17, 7);
            this.btnReturnFp.Name = "btnReturnFp";
            this.btnReturnFp.Size = new System.Drawing.Size(75, 23);
            this.btnReturnFp.TabIndex = 0;
            this.btnReturnFp.Text = "发票退回";
            this.btnReturnFp.UseVisualStyleBackColor = true;
            this.btnReturnFp.Click += new System.EventHandler(this.btnReturnFp_Click);
            // 
            // dgvFpcc
            // 
            this.dgvFpcc.AllowUserToAddRows = false;
            this.dgvFpcc.AllowUserToDeleteRows = false;
            this.dgvFpcc.AllowUserToResizeColumns = false;
            this.dgvFpcc.AllowUserToResizeRows = false;
            this.dgvFpcc.BackgroundColor = System.Drawing.Color.White;
            this.dgvFpcc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFpcc.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFpcc.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvFpcc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.xh,
            this.fpzlbm,
            this.fpzl,
            this.fpjh,
            this.fpdm,
            this.fpqshm,
            this.fpsyfs});
            this.dgvFpcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFpcc.EnableHeadersVisualStyles = false;
            this.dgvFpcc.Location = new System.Drawing.Point(0, 36);
            this.dgvFpcc.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.dgvFpcc.MultiSelect = false;
            this.dgvFpcc.Name = "dgvFpcc";
            this.dgvFpcc.RowHeadersVisible = false;
            rowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvFpcc.RowsDefaultCellStyle = rowsStyle;
            this.dgvFpcc.RowTemplate.Height = 23;
            this.dgvFpcc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFpcc.Size = new System.Drawing.Size(1024, 684);
            this.dgvFpcc.TabIndex = 1;
            // 
            // xh
            // 
            this.xh.HeaderText = "序号";
            this.xh.Name = "xh";
            this.xh.Visible = false;
            this.xh.Width = 50;
            // 
            // fpzlbm
            // 
            this.fpzlbm.HeaderText = "发票种类编码";
            this.fpzlbm.Name = "fpzlbm";
            this.fpzlbm.Visible = false;
            // 
            // fpzl
            // 
            this.fpzl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fpzl.HeaderText = "发票种类";
            this.fpzl.Name = "fpzl";
            // 
            // fpjh
            // 
            fpjhStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.fpjh.DefaultCellStyle = fpjhStyle;
            this.fpjh.HeaderText = "卷号";
            this.fpjh.Name = "fpjh";
            // 
            // fpdm
            // 
            this.fpdm.HeaderText = "发票代码";
            this.fpdm.Name = "fpdm";
            this.fpdm.Width = 200;
            // 
            // fpqshm
            // 
            this.fpqshm.HeaderText = "发票卷起始号码";
            this.fpqshm.Name = "fpqshm";
            this.fpqshm.Width = 200;
            // 
            // fpsyfs
            // 
            this.fpsyfs.HeaderText = "发票剩余份数";
            this.fpsyfs.Name = "fpsyfs";
            this.fpsyfs.Width = 150;
            // 
            // UserControlFpReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dgvFpcc);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlFpReturn";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlFpReturn_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFpcc)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnReturnFp;
        private System.Windows.Forms.DataGridView dgvFpcc;
        private System.Windows.Forms.DataGridViewTextBoxColumn xh;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpzlbm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpzl;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpjh;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpqshm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpsyfs;
    }
}
