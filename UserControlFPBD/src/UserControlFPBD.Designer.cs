namespace UserControlFPBD
{
    partial class UserControlFPBD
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
            this.lblFphm = new System.Windows.Forms.Label();
            this.panelIn = new System.Windows.Forms.Panel();
            this.txtFpdm = new System.Windows.Forms.TextBox();
            this.txtFphm = new System.Windows.Forms.TextBox();
            this.lblFpdm = new System.Windows.Forms.Label();
            this.pboxBD = new System.Windows.Forms.PictureBox();
            this.pboxCheck = new System.Windows.Forms.PictureBox();
            this.panelFunction_btns = new System.Windows.Forms.Panel();
            this.panelFunction = new System.Windows.Forms.Panel();
            this.lblSplite = new System.Windows.Forms.Label();
            this.panelEx1 = new Common.customControl.PanelEx();
            this.panelFp = new System.Windows.Forms.Panel();
            this.panelIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxBD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCheck)).BeginInit();
            this.panelFunction_btns.SuspendLayout();
            this.panelFunction.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFphm
            // 
            this.lblFphm.AutoSize = true;
            this.lblFphm.Location = new System.Drawing.Point(218, 17);
            this.lblFphm.Name = "lblFphm";
            this.lblFphm.Size = new System.Drawing.Size(65, 12);
            this.lblFphm.TabIndex = 1;
            this.lblFphm.Text = "发票号码：";
            // 
            // panelIn
            // 
            this.panelIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelIn.Controls.Add(this.txtFpdm);
            this.panelIn.Controls.Add(this.txtFphm);
            this.panelIn.Controls.Add(this.lblFphm);
            this.panelIn.Controls.Add(this.lblFpdm);
            this.panelIn.Location = new System.Drawing.Point(141, 16);
            this.panelIn.Name = "panelIn";
            this.panelIn.Size = new System.Drawing.Size(833, 46);
            this.panelIn.TabIndex = 2;
            // 
            // txtFpdm
            // 
            this.txtFpdm.Location = new System.Drawing.Point(71, 13);
            this.txtFpdm.Name = "txtFpdm";
            this.txtFpdm.Size = new System.Drawing.Size(132, 21);
            this.txtFpdm.TabIndex = 4;
            // 
            // txtFphm
            // 
            this.txtFphm.Location = new System.Drawing.Point(281, 13);
            this.txtFphm.Name = "txtFphm";
            this.txtFphm.Size = new System.Drawing.Size(109, 21);
            this.txtFphm.TabIndex = 3;
            // 
            // lblFpdm
            // 
            this.lblFpdm.AutoSize = true;
            this.lblFpdm.Location = new System.Drawing.Point(9, 17);
            this.lblFpdm.Name = "lblFpdm";
            this.lblFpdm.Size = new System.Drawing.Size(65, 12);
            this.lblFpdm.TabIndex = 0;
            this.lblFpdm.Text = "发票代码：";
            // 
            // pboxBD
            // 
            this.pboxBD.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxBD.Location = new System.Drawing.Point(60, 0);
            this.pboxBD.Name = "pboxBD";
            this.pboxBD.Size = new System.Drawing.Size(60, 60);
            this.pboxBD.TabIndex = 1;
            this.pboxBD.TabStop = false;
            this.pboxBD.Click += new System.EventHandler(this.pboxBD_Click);
            // 
            // pboxCheck
            // 
            this.pboxCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxCheck.Location = new System.Drawing.Point(0, 0);
            this.pboxCheck.Name = "pboxCheck";
            this.pboxCheck.Size = new System.Drawing.Size(60, 60);
            this.pboxCheck.TabIndex = 0;
            this.pboxCheck.TabStop = false;
            this.pboxCheck.Click += new System.EventHandler(this.pboxCheck_Click);
            // 
            // panelFunction_btns
            // 
            this.panelFunction_btns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFunction_btns.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction_btns.Controls.Add(this.pboxBD);
            this.panelFunction_btns.Controls.Add(this.pboxCheck);
            this.panelFunction_btns.Location = new System.Drawing.Point(0, 2);
            this.panelFunction_btns.Name = "panelFunction_btns";
            this.panelFunction_btns.Size = new System.Drawing.Size(135, 60);
            this.panelFunction_btns.TabIndex = 1;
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
            this.panelFunction.TabIndex = 2;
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
            // panelEx1
            // 
            this.panelEx1.AutoScroll = true;
            this.panelEx1.Controls.Add(this.panelFp);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 63);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 657);
            this.panelEx1.TabIndex = 3;
            // 
            // panelFp
            // 
            this.panelFp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFp.AutoScroll = true;
            this.panelFp.Location = new System.Drawing.Point(1, 0);
            this.panelFp.Margin = new System.Windows.Forms.Padding(0);
            this.panelFp.Name = "panelFp";
            this.panelFp.Size = new System.Drawing.Size(1024, 570);
            this.panelFp.TabIndex = 4;
            // 
            // UserControlFPBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelFunction);
            this.Name = "UserControlFPBD";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlFPBD_Load);
            this.panelIn.ResumeLayout(false);
            this.panelIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxBD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCheck)).EndInit();
            this.panelFunction_btns.ResumeLayout(false);
            this.panelFunction.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblFphm;
        private System.Windows.Forms.Panel panelIn;
        private System.Windows.Forms.TextBox txtFphm;
        private System.Windows.Forms.Label lblFpdm;
        private System.Windows.Forms.PictureBox pboxBD;
        private System.Windows.Forms.PictureBox pboxCheck;
        private System.Windows.Forms.Panel panelFunction_btns;
        private System.Windows.Forms.Panel panelFunction;
        private System.Windows.Forms.Label lblSplite;
        private Common.customControl.PanelEx panelEx1;
        private System.Windows.Forms.Panel panelFp;
        private System.Windows.Forms.TextBox txtFpdm;
    }
}
