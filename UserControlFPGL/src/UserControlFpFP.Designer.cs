using System;
using System.Windows.Forms;

using BussinessTool;

namespace UserControlFPGL
{
    partial class UserControlFpFP
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();

            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFpFP = new System.Windows.Forms.Button();
            this.dgvFpcc = new System.Windows.Forms.DataGridView();
            this.xh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpzlbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpzl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpjh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpqshm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fpsyfs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblFpfp = new System.Windows.Forms.Label();
            this.lblFpsh = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFpcc)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFpFP);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 36);
            this.panel1.TabIndex = 2;
            this.panel1.Visible = false;
            // 
            // btnFpFP
            // 
            this.btnFpFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFpFP.Location = new System.Drawing.Point(17, 7);
            this.btnFpFP.Name = "btnFpFP";
            this.btnFpFP.Size = new System.Drawing.Size(75, 23);
            this.btnFpFP.TabIndex = 0;
            this.btnFpFP.Text = "发票分配";
            this.btnFpFP.UseVisualStyleBackColor = true;
            this.btnFpFP.Click += new System.EventHandler(this.btnFpFP_Click);
            // 
            // dgvFpcc
            // 
            this.dgvFpcc.AllowUserToAddRows = false;
            this.dgvFpcc.AllowUserToDeleteRows = false;
            this.dgvFpcc.AllowUserToResizeColumns = false;
            this.dgvFpcc.AllowUserToResizeRows = false;
            this.dgvFpcc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFpcc.BackgroundColor = System.Drawing.Color.White;
            this.dgvFpcc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFpcc.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFpcc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFpcc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.xh,
            this.fpzlbm,
            this.fpzl,
            this.fpjh,
            this.fpdm,
            this.fpqshm,
            this.fpsyfs});

            this.dgvFpcc.EnableHeadersVisualStyles = false;
            this.dgvFpcc.Location = new System.Drawing.Point(0, 36);
            this.dgvFpcc.MultiSelect = false;
            this.dgvFpcc.Name = "dgvFpcc";
            this.dgvFpcc.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvFpcc.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvFpcc.RowTemplate.Height = 23;
            this.dgvFpcc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFpcc.Size = new System.Drawing.Size(1024, 684);
            this.dgvFpcc.TabIndex = 4;
            this.dgvFpcc.Visible = false;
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.fpjh.DefaultCellStyle = dataGridViewCellStyle4;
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
            // lblFpfp
            // 
            this.lblFpfp.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblFpfp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFpfp.Location = new System.Drawing.Point(5, 3);
            this.lblFpfp.Name = "lblFpfp";
            this.lblFpfp.Size = new System.Drawing.Size(275, 55);
            this.lblFpfp.TabIndex = 9;
            this.lblFpfp.Text = "发票分配";
            this.lblFpfp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFpsh
            // 
            this.lblFpsh.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblFpsh.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFpsh.Location = new System.Drawing.Point(5, 66);
            this.lblFpsh.Name = "lblFpsh";
            this.lblFpsh.Size = new System.Drawing.Size(275, 55);
            this.lblFpsh.TabIndex = 8;
            this.lblFpsh.Text = "发票收回";
            this.lblFpsh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblFpfp);
            this.panel2.Controls.Add(this.lblFpsh);
            this.panel2.Location = new System.Drawing.Point(370, 295);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(285, 125);
            this.panel2.TabIndex = 10;
            // 
            // UserControlFpFP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.dgvFpcc);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlFpFP";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlFpFP_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFpcc)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnFpFP;
        private System.Windows.Forms.DataGridView dgvFpcc;
        private System.Windows.Forms.Label lblFpfp;
        private System.Windows.Forms.Label lblFpsh;
        private System.Windows.Forms.DataGridViewTextBoxColumn xh;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpzlbm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpzl;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpjh;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpqshm;
        private System.Windows.Forms.DataGridViewTextBoxColumn fpsyfs;
        private System.Windows.Forms.Panel panel2;
    }
}
