namespace UserControlFPGL
{
    partial class UserControlReadFp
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnInterfaceUpdate = new System.Windows.Forms.Button();
            this.btnNetworkReadFp = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.fpzl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpqshm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpzh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnInterfaceUpdate);
            this.panel1.Controls.Add(this.btnNetworkReadFp);
            this.panel1.Controls.Add(this.btnRead);
            System.Windows.Forms.Button btnFPWLSL = new System.Windows.Forms.Button { Name = "btnFPWLSL", Location = new System.Drawing.Point(485, 10), Size = new System.Drawing.Size(103, 23), Text = "发票网络申领" };
            btnFPWLSL.Click += new System.EventHandler(this.btnFPWLSL_Click);
            this.panel1.Controls.Add(btnFPWLSL);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 42);
            this.panel1.TabIndex = 0;
            // 
            // btnInterfaceUpdate
            // 
            this.btnInterfaceUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInterfaceUpdate.Location = new System.Drawing.Point(358, 10);
            this.btnInterfaceUpdate.Name = "btnInterfaceUpdate";
            this.btnInterfaceUpdate.Size = new System.Drawing.Size(103, 23);
            this.btnInterfaceUpdate.TabIndex = 2;
            this.btnInterfaceUpdate.Text = "接口升级";
            this.btnInterfaceUpdate.UseVisualStyleBackColor = true;
            this.btnInterfaceUpdate.Click += new System.EventHandler(this.btnInterfaceUpdate_Click);
            // 
            // btnNetworkReadFp
            // 
            this.btnNetworkReadFp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNetworkReadFp.Location = new System.Drawing.Point(13, 10);
            this.btnNetworkReadFp.Name = "btnNetworkReadFp";
            this.btnNetworkReadFp.Size = new System.Drawing.Size(141, 23);
            this.btnNetworkReadFp.TabIndex = 1;
            this.btnNetworkReadFp.Text = "网络读取发票领购信息";
            this.btnNetworkReadFp.UseVisualStyleBackColor = true;
            this.btnNetworkReadFp.Click += new System.EventHandler(this.btnNetworkReadFp_Click);
            // 
            // btnRead
            // 
            this.btnRead.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRead.Location = new System.Drawing.Point(178, 10);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(156, 23);
            this.btnRead.TabIndex = 0;
            this.btnRead.Text = "报税盘读取发票领购信息";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fpzl,
            this.fpdm,
            this.fpqshm,
            this.fpzh,
            this.fs});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(0, 42);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            rowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.RowsDefaultCellStyle = rowsStyle;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(1024, 678);
            this.dataGridView1.TabIndex = 1;
            // 
            // fpzl
            // 
            this.fpzl.HeaderText = "发票种类";
            this.fpzl.Name = "fpzl";
            this.fpzl.Width = 400;
            // 
            // fpdm
            // 
            this.fpdm.HeaderText = "发票代码";
            this.fpdm.Name = "fpdm";
            this.fpdm.Width = 150;
            // 
            // fpqshm
            // 
            this.fpqshm.HeaderText = "发票起始号码";
            this.fpqshm.Name = "fpqshm";
            // 
            // fpzh
            // 
            this.fpzh.HeaderText = "发票止号";
            this.fpzh.Name = "fpzh";
            // 
            // fs
            // 
            this.fs.HeaderText = "可用发票份数";
            this.fs.Name = "fs";
            // 
            // UserControlReadFp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlReadFp";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlReadFp_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnNetworkReadFp;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpzl;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpqshm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpzh;
        private System.Windows.Forms.DataGridViewTextBoxColumn fs;
        private System.Windows.Forms.Button btnInterfaceUpdate;
    }
}
