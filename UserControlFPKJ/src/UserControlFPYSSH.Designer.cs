namespace UserControlFPKJ {
    partial class UserControlFPYSSH {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.panelFunction = new System.Windows.Forms.Panel();
            this.panelFunction_btns = new System.Windows.Forms.Panel();
            this.pboxYSSH = new System.Windows.Forms.PictureBox();
            this.lblSplite = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboxFpdm = new System.Windows.Forms.ComboBox();
            this.lblyysm = new System.Windows.Forms.Label();
            this.cboxYy = new System.Windows.Forms.ComboBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.txtBZ = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboxFpzl = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFs = new System.Windows.Forms.TextBox();
            this.lblfpzh = new System.Windows.Forms.Label();
            this.txtFpqh = new System.Windows.Forms.TextBox();
            this.lblFphm = new System.Windows.Forms.Label();
            this.lblFpdm = new System.Windows.Forms.Label();
            this.panelSM = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.panelFunction.SuspendLayout();
            this.panelFunction_btns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxYSSH)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelSM.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFunction
            // 
            this.panelFunction.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction.Controls.Add(this.panelFunction_btns);
            this.panelFunction.Controls.Add(this.lblSplite);
            this.panelFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunction.Location = new System.Drawing.Point(0, 0);
            this.panelFunction.Name = "panelFunction";
            this.panelFunction.Size = new System.Drawing.Size(1024, 63);
            this.panelFunction.TabIndex = 1;
            // 
            // panelFunction_btns
            // 
            this.panelFunction_btns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFunction_btns.BackColor = System.Drawing.Color.Transparent;
            this.panelFunction_btns.Controls.Add(this.pboxYSSH);
            this.panelFunction_btns.Location = new System.Drawing.Point(0, 2);
            this.panelFunction_btns.Name = "panelFunction_btns";
            this.panelFunction_btns.Size = new System.Drawing.Size(71, 60);
            this.panelFunction_btns.TabIndex = 1;
            // 
            // pboxYSSH
            // 
            this.pboxYSSH.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxYSSH.Location = new System.Drawing.Point(0, 0);
            this.pboxYSSH.Name = "pboxYSSH";
            this.pboxYSSH.Size = new System.Drawing.Size(60, 60);
            this.pboxYSSH.TabIndex = 1;
            this.pboxYSSH.TabStop = false;
            this.pboxYSSH.Click += new System.EventHandler(this.pboxYSSH_Click);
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 63);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1024, 657);
            this.panel2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cboxFpdm);
            this.panel1.Controls.Add(this.lblyysm);
            this.panel1.Controls.Add(this.cboxYy);
            this.panel1.Controls.Add(this.lblMsg);
            this.panel1.Controls.Add(this.txtBZ);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cboxFpzl);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtFs);
            this.panel1.Controls.Add(this.lblfpzh);
            this.panel1.Controls.Add(this.txtFpqh);
            this.panel1.Controls.Add(this.lblFphm);
            this.panel1.Controls.Add(this.lblFpdm);
            this.panel1.Location = new System.Drawing.Point(294, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(437, 419);
            this.panel1.TabIndex = 3;
            // 
            // cboxFpdm
            // 
            this.cboxFpdm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxFpdm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboxFpdm.FormattingEnabled = true;
            this.cboxFpdm.Location = new System.Drawing.Point(110, 92);
            this.cboxFpdm.Name = "cboxFpdm";
            this.cboxFpdm.Size = new System.Drawing.Size(147, 20);
            this.cboxFpdm.TabIndex = 22;
            // 
            // lblyysm
            // 
            this.lblyysm.AutoSize = true;
            this.lblyysm.Location = new System.Drawing.Point(45, 249);
            this.lblyysm.Name = "lblyysm";
            this.lblyysm.Size = new System.Drawing.Size(65, 12);
            this.lblyysm.TabIndex = 21;
            this.lblyysm.Text = "原因说明：";
            // 
            // cboxYy
            // 
            this.cboxYy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxYy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboxYy.FormattingEnabled = true;
            this.cboxYy.Items.AddRange(new object[] {
            "遗失",
            "被盗",
            "遇自然灾害",
            "其他"});
            this.cboxYy.Location = new System.Drawing.Point(110, 220);
            this.cboxYy.Name = "cboxYy";
            this.cboxYy.Size = new System.Drawing.Size(147, 20);
            this.cboxYy.TabIndex = 20;
            this.cboxYy.SelectedIndexChanged += new System.EventHandler(this.cboxYy_SelectedIndexChanged);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(67, 11);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 12);
            this.lblMsg.TabIndex = 19;
            // 
            // txtBZ
            // 
            this.txtBZ.Location = new System.Drawing.Point(110, 249);
            this.txtBZ.Multiline = true;
            this.txtBZ.Name = "txtBZ";
            this.txtBZ.Size = new System.Drawing.Size(164, 97);
            this.txtBZ.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(67, 223);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "原因：";
            // 
            // cboxFpzl
            // 
            this.cboxFpzl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxFpzl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboxFpzl.FormattingEnabled = true;
            this.cboxFpzl.Location = new System.Drawing.Point(110, 45);
            this.cboxFpzl.Name = "cboxFpzl";
            this.cboxFpzl.Size = new System.Drawing.Size(147, 20);
            this.cboxFpzl.TabIndex = 16;
            this.cboxFpzl.SelectedIndexChanged += new System.EventHandler(this.cboxFpzl_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "发票种类：";
            // 
            // txtFs
            // 
            this.txtFs.Location = new System.Drawing.Point(110, 178);
            this.txtFs.Name = "txtFs";
            this.txtFs.Size = new System.Drawing.Size(67, 21);
            this.txtFs.TabIndex = 13;
            // 
            // lblfpzh
            // 
            this.lblfpzh.AutoSize = true;
            this.lblfpzh.Location = new System.Drawing.Point(21, 182);
            this.lblfpzh.Name = "lblfpzh";
            this.lblfpzh.Size = new System.Drawing.Size(89, 12);
            this.lblfpzh.TabIndex = 12;
            this.lblfpzh.Text = "遗失损毁份数：";
            // 
            // txtFpqh
            // 
            this.txtFpqh.Location = new System.Drawing.Point(110, 131);
            this.txtFpqh.Name = "txtFpqh";
            this.txtFpqh.Size = new System.Drawing.Size(147, 21);
            this.txtFpqh.TabIndex = 11;
            // 
            // lblFphm
            // 
            this.lblFphm.AutoSize = true;
            this.lblFphm.Location = new System.Drawing.Point(43, 135);
            this.lblFphm.Name = "lblFphm";
            this.lblFphm.Size = new System.Drawing.Size(65, 12);
            this.lblFphm.TabIndex = 10;
            this.lblFphm.Text = "发票起号：";
            // 
            // lblFpdm
            // 
            this.lblFpdm.AutoSize = true;
            this.lblFpdm.Location = new System.Drawing.Point(45, 96);
            this.lblFpdm.Name = "lblFpdm";
            this.lblFpdm.Size = new System.Drawing.Size(65, 12);
            this.lblFpdm.TabIndex = 9;
            this.lblFpdm.Text = "发票代码：";
            // 
            // panelSM
            // 
            this.panelSM.BackgroundImage = global::UserControlFPKJ.Properties.Resources._5;
            this.panelSM.Controls.Add(this.btnNext);
            this.panelSM.Location = new System.Drawing.Point(161, 212);
            this.panelSM.Name = "panelSM";
            this.panelSM.Size = new System.Drawing.Size(703, 296);
            this.panelSM.TabIndex = 5;
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(591, 255);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // UserControlFPYSSH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelSM);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelFunction);
            this.Name = "UserControlFPYSSH";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlFPYSSH_Load);
            this.panelFunction.ResumeLayout(false);
            this.panelFunction_btns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxYSSH)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelSM.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFunction;
        private System.Windows.Forms.Panel panelFunction_btns;
        private System.Windows.Forms.PictureBox pboxYSSH;
        private System.Windows.Forms.Label lblSplite;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtBZ;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboxFpzl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFs;
        private System.Windows.Forms.Label lblfpzh;
        private System.Windows.Forms.TextBox txtFpqh;
        private System.Windows.Forms.Label lblFphm;
        private System.Windows.Forms.Label lblFpdm;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ComboBox cboxYy;
        private System.Windows.Forms.Label lblyysm;
        private System.Windows.Forms.ComboBox cboxFpdm;
        private System.Windows.Forms.Panel panelSM;
        private System.Windows.Forms.Button btnNext;
    }
}
