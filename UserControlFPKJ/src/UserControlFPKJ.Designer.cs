using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using Model.login;
using Common;
using UserControlFPKJ.Properties;

namespace UserControlFPKJ
{
    partial class UserControlFPKJ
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

        private PrintDocument printPage = new PrintDocument();

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFunction = new System.Windows.Forms.Panel();
            this.JQBH = new System.Windows.Forms.TextBox();
            this.lbljqbh = new System.Windows.Forms.Label();
            this.JYM = new System.Windows.Forms.TextBox();
            this.lblJym = new System.Windows.Forms.Label();
            this.lblSplite2 = new System.Windows.Forms.Label();
            this.lblSplite = new System.Windows.Forms.Label();
            this.panelFunction_btns = new System.Windows.Forms.Panel();
            this.pboxLoadInterface = new System.Windows.Forms.PictureBox();
            this.pboxBack = new System.Windows.Forms.PictureBox();
            this.pboxKJ = new System.Windows.Forms.PictureBox();
            this.panelEx1 = new Common.customControl.PanelEx();
            this.panelSM = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.panelFp = new System.Windows.Forms.Panel();
            this.panelFunction.SuspendLayout();
            this.panelFunction_btns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxLoadInterface)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxKJ)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelSM.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFunction
            // 
            this.panelFunction.BackColor = System.Drawing.Color.SteelBlue;
            this.panelFunction.Controls.Add(this.JQBH);
            this.panelFunction.Controls.Add(this.lbljqbh);
            this.panelFunction.Controls.Add(this.JYM);
            this.panelFunction.Controls.Add(this.lblJym);
            this.panelFunction.Controls.Add(this.lblSplite2);
            this.panelFunction.Controls.Add(this.lblSplite);
            this.panelFunction.Controls.Add(this.panelFunction_btns);
            this.panelFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFunction.Location = new System.Drawing.Point(0, 0);
            this.panelFunction.Name = "panelFunction";
            this.panelFunction.Size = new System.Drawing.Size(1024, 63);
            this.panelFunction.TabIndex = 0;
            // 
            // JQBH
            // 
            this.JQBH.Location = new System.Drawing.Point(303, 24);
            this.JQBH.Name = "JQBH";
            this.JQBH.Size = new System.Drawing.Size(153, 21);
            this.JQBH.TabIndex = 6;
            // 
            // lbljqbh
            // 
            this.lbljqbh.AutoSize = true;
            this.lbljqbh.Location = new System.Drawing.Point(244, 27);
            this.lbljqbh.Name = "lbljqbh";
            this.lbljqbh.Size = new System.Drawing.Size(65, 12);
            this.lbljqbh.TabIndex = 5;
            this.lbljqbh.Text = "机器编号：";
            // 
            // JYM
            // 
            this.JYM.Location = new System.Drawing.Point(512, 24);
            this.JYM.Name = "JYM";
            this.JYM.Size = new System.Drawing.Size(153, 21);
            this.JYM.TabIndex = 4;
            // 
            // lblJym
            // 
            this.lblJym.AutoSize = true;
            this.lblJym.Location = new System.Drawing.Point(465, 27);
            this.lblJym.Name = "lblJym";
            this.lblJym.Size = new System.Drawing.Size(53, 12);
            this.lblJym.TabIndex = 3;
            this.lblJym.Text = "税控码：";
            // 
            // lblSplite2
            // 
            this.lblSplite2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSplite2.Location = new System.Drawing.Point(0, 62);
            this.lblSplite2.Name = "lblSplite2";
            this.lblSplite2.Size = new System.Drawing.Size(1024, 1);
            this.lblSplite2.TabIndex = 2;
            this.lblSplite2.Text = "label1";
            // 
            // lblSplite
            // 
            this.lblSplite.Location = new System.Drawing.Point(0, 2);
            this.lblSplite.Name = "lblSplite";
            this.lblSplite.Size = new System.Drawing.Size(1024, 1);
            this.lblSplite.TabIndex = 1;
            this.lblSplite.Text = "label1";
            this.lblSplite.Visible = false;
            // 
            // panelFunction_btns
            // 
            this.panelFunction_btns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFunction_btns.Controls.Add(this.pboxLoadInterface);
            this.panelFunction_btns.Controls.Add(this.pboxBack);
            this.panelFunction_btns.Controls.Add(this.pboxKJ);
            this.panelFunction_btns.Location = new System.Drawing.Point(0, 1);
            this.panelFunction_btns.Name = "panelFunction_btns";
            this.panelFunction_btns.Size = new System.Drawing.Size(222, 60);
            this.panelFunction_btns.TabIndex = 0;
            // 
            // pboxLoadInterface
            // 
            this.pboxLoadInterface.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxLoadInterface.Location = new System.Drawing.Point(120, 0);
            this.pboxLoadInterface.Name = "pboxLoadInterface";
            this.pboxLoadInterface.Size = new System.Drawing.Size(60, 60);
            this.pboxLoadInterface.TabIndex = 3;
            this.pboxLoadInterface.TabStop = false;
            this.pboxLoadInterface.Click += new System.EventHandler(this.pboxLoadInterface_Click);
            // 
            // pboxBack
            // 
            this.pboxBack.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxBack.Location = new System.Drawing.Point(60, 0);
            this.pboxBack.Name = "pboxBack";
            this.pboxBack.Size = new System.Drawing.Size(60, 60);
            this.pboxBack.TabIndex = 2;
            this.pboxBack.TabStop = false;
            this.pboxBack.Click += new System.EventHandler(this.pboxBack_Click);
            // 
            // pboxKJ
            // 
            this.pboxKJ.Dock = System.Windows.Forms.DockStyle.Left;
            this.pboxKJ.Location = new System.Drawing.Point(0, 0);
            this.pboxKJ.Name = "pboxKJ";
            this.pboxKJ.Size = new System.Drawing.Size(60, 60);
            this.pboxKJ.TabIndex = 0;
            this.pboxKJ.TabStop = false;
            this.pboxKJ.Click += new System.EventHandler(this.pboxKJ_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.AutoScroll = true;
            this.panelEx1.Controls.Add(this.panelSM);
            this.panelEx1.Controls.Add(this.panelFp);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 63);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 657);
            this.panelEx1.TabIndex = 1;
            // 
            // panelSM
            // 
            this.panelSM.BackgroundImage = global::UserControlFPKJ.Properties.Resources._4;
            this.panelSM.Controls.Add(this.btnNext);
            this.panelSM.Location = new System.Drawing.Point(161, 180);
            this.panelSM.Name = "panelSM";
            this.panelSM.Size = new System.Drawing.Size(703, 296);
            this.panelSM.TabIndex = 4;
            this.panelSM.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(607, 258);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panelFp
            // 
            this.panelFp.BackColor = System.Drawing.Color.Transparent;
            this.panelFp.Location = new System.Drawing.Point(12, 3);
            this.panelFp.Name = "panelFp";
            this.panelFp.Size = new System.Drawing.Size(1000, 570);
            this.panelFp.TabIndex = 2;
            // 
            // UserControlFPKJ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelFunction);
            this.Name = "UserControlFPKJ";
            this.Size = new System.Drawing.Size(1024, 720);
            this.Load += new System.EventHandler(this.UserControlFPKJ_Load);
            this.panelFunction.ResumeLayout(false);
            this.panelFunction.PerformLayout();
            this.panelFunction_btns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxLoadInterface)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxKJ)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelSM.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



        private Common.customControl.PanelEx panelEx1;
        private Panel panelFp;
        private TextBox JYM;
        private Label lblJym;
        private TextBox JQBH;
        private Label lbljqbh;
        private PictureBox pboxLoadInterface;
        private Panel panelSM;
        private Button btnNext;
    }
}
