namespace UserControlFPZF
{
    partial class UserControlKBFPZF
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFunction = new System.Windows.Forms.Panel();
            this.panelIn = new System.Windows.Forms.Panel();
            this.cboxFpzl = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFpdm = new System.Windows.Forms.TextBox();
            this.txtfpzh = new System.Windows.Forms.TextBox();
            this.lblfpzh = new System.Windows.Forms.Label();
            this.txtFpqh = new System.Windows.Forms.TextBox();
            this.lblFphm = new System.Windows.Forms.Label();
            this.lblFpdm = new System.Windows.Forms.Label();
            this.panelFunction_btns = new System.Windows.Forms.Panel();
            this.pboxZF = new System.Windows.Forms.PictureBox();
            this.lblSplite = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelFp = new System.Windows.Forms.Panel();
            this.panelSM = new System.Windows.Forms.Panel();
            this.panelFunction.SuspendLayout();
            this.panelIn.SuspendLayout();
            this.panelFunction_btns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxZF)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelFp.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFunction
            // 
            this.panelFunction.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction.Controls.Add(this.panelIn);
            this.panelFunction.Controls.Add(this.panelFunction_btns);
            this.panelFunction.Controls.Add(this.lblSplite);
            this.panelFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunction.Location = new System.Drawing.Point(0, 0);
            this.panelFunction.Name = "panelFunction";
            this.panelFunction.Size = new System.Drawing.Size(1024, 63);
            this.panelFunction.TabIndex = 0;
            // 
            // panelIn
            // 
            this.panelIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelIn.Controls.Add(this.cboxFpzl);
            this.panelIn.Controls.Add(this.label1);
            this.panelIn.Controls.Add(this.txtFpdm);
            this.panelIn.Controls.Add(this.txtfpzh);
            this.panelIn.Controls.Add(this.lblfpzh);
            this.panelIn.Controls.Add(this.txtFpqh);
            this.panelIn.Controls.Add(this.lblFphm);
            this.panelIn.Controls.Add(this.lblFpdm);
            this.panelIn.Location = new System.Drawing.Point(72, 16);
            this.panelIn.Name = "panelIn";
            this.panelIn.Size = new System.Drawing.Size(773, 46);
            this.panelIn.TabIndex = 2;
            // 
            // cboxFpzl
            // 
            this.cboxFpzl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxFpzl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboxFpzl.FormattingEnabled = true;
            this.cboxFpzl.Location = new System.Drawing.Point(65, 15);
            this.cboxFpzl.Name = "cboxFpzl";
            this.cboxFpzl.Size = new System.Drawing.Size(150, 20);
            this.cboxFpzl.TabIndex = 8;
            this.cboxFpzl.SelectedIndexChanged += new System.EventHandler(this.cboxFpzl_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "发票种类：";
            // 
            // txtFpdm
            // 
            this.txtFpdm.Location = new System.Drawing.Point(279, 15);
            this.txtFpdm.Name = "txtFpdm";
            this.txtFpdm.ReadOnly = true;
            this.txtFpdm.Size = new System.Drawing.Size(109, 21);
            this.txtFpdm.TabIndex = 6;
            // 
            // txtfpzh
            // 
            this.txtfpzh.Location = new System.Drawing.Point(627, 15);
            this.txtfpzh.Name = "txtfpzh";
            this.txtfpzh.Size = new System.Drawing.Size(109, 21);
            this.txtfpzh.TabIndex = 5;
            // 
            // lblfpzh
            // 
            this.lblfpzh.AutoSize = true;
            this.lblfpzh.Location = new System.Drawing.Point(570, 18);
            this.lblfpzh.Name = "lblfpzh";
            this.lblfpzh.Size = new System.Drawing.Size(65, 12);
            this.lblfpzh.TabIndex = 4;
            this.lblfpzh.Text = "发票止号：";
            // 
            // txtFpqh
            // 
            this.txtFpqh.Location = new System.Drawing.Point(455, 15);
            this.txtFpqh.Name = "txtFpqh";
            this.txtFpqh.ReadOnly = true;
            this.txtFpqh.Size = new System.Drawing.Size(109, 21);
            this.txtFpqh.TabIndex = 3;
            // 
            // lblFphm
            // 
            this.lblFphm.AutoSize = true;
            this.lblFphm.Location = new System.Drawing.Point(394, 18);
            this.lblFphm.Name = "lblFphm";
            this.lblFphm.Size = new System.Drawing.Size(65, 12);
            this.lblFphm.TabIndex = 1;
            this.lblFphm.Text = "发票起号：";
            // 
            // lblFpdm
            // 
            this.lblFpdm.AutoSize = true;
            this.lblFpdm.Location = new System.Drawing.Point(220, 18);
            this.lblFpdm.Name = "lblFpdm";
            this.lblFpdm.Size = new System.Drawing.Size(65, 12);
            this.lblFpdm.TabIndex = 0;
            this.lblFpdm.Text = "发票代码：";
            // 
            // panelFunction_btns
            // 
            this.panelFunction_btns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFunction_btns.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction_btns.Controls.Add(this.pboxZF);
            this.panelFunction_btns.Location = new System.Drawing.Point(0, 2);
            this.panelFunction_btns.Name = "panelFunction_btns";
            this.panelFunction_btns.Size = new System.Drawing.Size(66, 60);
            this.panelFunction_btns.TabIndex = 1;
            // 
            // pboxZF
            // 
            this.pboxZF.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxZF.Location = new System.Drawing.Point(0, 0);
            this.pboxZF.Name = "pboxZF";
            this.pboxZF.Size = new System.Drawing.Size(60, 60);
            this.pboxZF.TabIndex = 1;
            this.pboxZF.TabStop = false;
            this.pboxZF.Click += new System.EventHandler(this.pboxZF_Click);
            // 
            // lblSplite
            // 
            this.lblSplite.BackColor = System.Drawing.Color.Transparent;
            this.lblSplite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSplite.Location = new System.Drawing.Point(0, 62);
            this.lblSplite.Name = "lblSplite";
            this.lblSplite.Size = new System.Drawing.Size(1024, 1);
            this.lblSplite.TabIndex = 0;
            this.lblSplite.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.panelFp);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 657);
            this.panel1.TabIndex = 2;
            // 
            // panelFp
            // 
            this.panelFp.Controls.Add(this.panelSM);
            this.panelFp.Location = new System.Drawing.Point(0, 0);
            this.panelFp.Name = "panelFp";
            this.panelFp.Size = new System.Drawing.Size(1024, 570);
            this.panelFp.TabIndex = 2;
            // 
            // panelSM
            // 
            this.panelSM.BackgroundImage = global::UserControlFPZF.Properties.Resources._2;
            this.panelSM.Location = new System.Drawing.Point(161, 127);
            this.panelSM.Name = "panelSM";
            this.panelSM.Size = new System.Drawing.Size(703, 296);
            this.panelSM.TabIndex = 0;
            // 
            // UserControlKBFPZF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelFunction);
            this.Name = "UserControlKBFPZF";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlKBFPZF_Load);
            this.panelFunction.ResumeLayout(false);
            this.panelIn.ResumeLayout(false);
            this.panelIn.PerformLayout();
            this.panelFunction_btns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxZF)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelFp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFunction;
        private System.Windows.Forms.Panel panelFunction_btns;
        private System.Windows.Forms.Label lblSplite;
        private System.Windows.Forms.PictureBox pboxZF;
        private System.Windows.Forms.Panel panelIn;
        private System.Windows.Forms.TextBox txtFpqh;
        private System.Windows.Forms.Label lblFphm;
        private System.Windows.Forms.Label lblFpdm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelFp;
        private System.Windows.Forms.TextBox txtfpzh;
        private System.Windows.Forms.Label lblfpzh;
        private System.Windows.Forms.TextBox txtFpdm;
        private System.Windows.Forms.ComboBox cboxFpzl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelSM;


    }
}
