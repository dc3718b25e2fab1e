using System;
using System.Windows.Forms;

using BussinessTool;

namespace UserControlFPGL
{
    partial class FormFpfpFs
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
            this.txtFpfs = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFp = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFpdm = new System.Windows.Forms.TextBox();
            this.txtFpqh = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFpsy = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtFpfs
            // 
            this.txtFpfs.Location = new System.Drawing.Point(126, 110);
            this.txtFpfs.Name = "txtFpfs";
            this.txtFpfs.Size = new System.Drawing.Size(100, 21);
            this.txtFpfs.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "分配份数：";
            // 
            // btnFp
            // 
            this.btnFp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFp.Location = new System.Drawing.Point(105, 145);
            this.btnFp.Name = "btnFp";
            this.btnFp.Size = new System.Drawing.Size(75, 23);
            this.btnFp.TabIndex = 2;
            this.btnFp.Text = "确定分配";
            this.btnFp.UseVisualStyleBackColor = true;
            this.btnFp.Click += new System.EventHandler(this.btnFp_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(59, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "发票代码：";
            // 
            // txtFpdm
            // 
            this.txtFpdm.Location = new System.Drawing.Point(126, 14);
            this.txtFpdm.Name = "txtFpdm";
            this.txtFpdm.ReadOnly = true;
            this.txtFpdm.Size = new System.Drawing.Size(100, 21);
            this.txtFpdm.TabIndex = 4;
            // 
            // txtFpqh
            // 
            this.txtFpqh.Location = new System.Drawing.Point(126, 47);
            this.txtFpqh.Name = "txtFpqh";
            this.txtFpqh.ReadOnly = true;
            this.txtFpqh.Size = new System.Drawing.Size(100, 21);
            this.txtFpqh.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "发票起号：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(59, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "发票库存：";
            // 
            // txtFpsy
            // 
            this.txtFpsy.Location = new System.Drawing.Point(126, 78);
            this.txtFpsy.Name = "txtFpsy";
            this.txtFpsy.ReadOnly = true;
            this.txtFpsy.Size = new System.Drawing.Size(100, 21);
            this.txtFpsy.TabIndex = 7;
            // 
            // FormFpfpFs
            // 
            this.AcceptButton = this.btnFp;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 184);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFpsy);
            this.Controls.Add(this.txtFpqh);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFpdm);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnFp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFpfs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormFpfpFs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "发票分配份数";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFpfs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFpdm;
        private System.Windows.Forms.TextBox txtFpqh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFpsy;
    }
}
