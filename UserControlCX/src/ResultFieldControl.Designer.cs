namespace UserControlCX
{
    partial class ResultFieldControl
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
            this.fpdm = new System.Windows.Forms.CheckBox();
            this.kpsj = new System.Windows.Forms.CheckBox();
            this.fphm = new System.Windows.Forms.CheckBox();
            this.fpzl = new System.Windows.Forms.CheckBox();
            this.fpzt = new System.Windows.Forms.CheckBox();
            this.pmxx4 = new System.Windows.Forms.CheckBox();
            this.pmxx3 = new System.Windows.Forms.CheckBox();
            this.pmxx2 = new System.Windows.Forms.CheckBox();
            this.pmxx5 = new System.Windows.Forms.CheckBox();
            this.pmxx1 = new System.Windows.Forms.CheckBox();
            this.bz = new System.Windows.Forms.CheckBox();
            this.kpr = new System.Windows.Forms.CheckBox();
            this.fkfmc = new System.Windows.Forms.CheckBox();
            this.kpje = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // fpdm
            // 
            this.fpdm.AutoSize = true;
            this.fpdm.Checked = true;
            this.fpdm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fpdm.Location = new System.Drawing.Point(5, 4);
            this.fpdm.Name = "fpdm";
            this.fpdm.Size = new System.Drawing.Size(72, 16);
            this.fpdm.TabIndex = 0;
            this.fpdm.Text = "发票代码";
            this.fpdm.UseVisualStyleBackColor = true;
            // 
            // kpsj
            // 
            this.kpsj.AutoSize = true;
            this.kpsj.Checked = true;
            this.kpsj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kpsj.Location = new System.Drawing.Point(317, 4);
            this.kpsj.Name = "kpsj";
            this.kpsj.Size = new System.Drawing.Size(72, 16);
            this.kpsj.TabIndex = 1;
            this.kpsj.Text = "开票时间";
            this.kpsj.UseVisualStyleBackColor = true;
            // 
            // fphm
            // 
            this.fphm.AutoSize = true;
            this.fphm.Checked = true;
            this.fphm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fphm.Location = new System.Drawing.Point(83, 4);
            this.fphm.Name = "fphm";
            this.fphm.Size = new System.Drawing.Size(72, 16);
            this.fphm.TabIndex = 3;
            this.fphm.Text = "发票号码";
            this.fphm.UseVisualStyleBackColor = true;
            // 
            // fpzl
            // 
            this.fpzl.AutoSize = true;
            this.fpzl.Checked = true;
            this.fpzl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fpzl.Location = new System.Drawing.Point(161, 4);
            this.fpzl.Name = "fpzl";
            this.fpzl.Size = new System.Drawing.Size(72, 16);
            this.fpzl.TabIndex = 6;
            this.fpzl.Text = "发票类型";
            this.fpzl.UseVisualStyleBackColor = true;
            // 
            // fpzt
            // 
            this.fpzt.AutoSize = true;
            this.fpzt.Checked = true;
            this.fpzt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fpzt.Location = new System.Drawing.Point(239, 4);
            this.fpzt.Name = "fpzt";
            this.fpzt.Size = new System.Drawing.Size(72, 16);
            this.fpzt.TabIndex = 9;
            this.fpzt.Text = "发票状态";
            this.fpzt.UseVisualStyleBackColor = true;
            // 
            // pmxx4
            // 
            this.pmxx4.AutoSize = true;
            this.pmxx4.Location = new System.Drawing.Point(239, 43);
            this.pmxx4.Name = "pmxx4";
            this.pmxx4.Size = new System.Drawing.Size(78, 16);
            this.pmxx4.TabIndex = 14;
            this.pmxx4.Text = "品目4信息";
            this.pmxx4.UseVisualStyleBackColor = true;
            // 
            // pmxx3
            // 
            this.pmxx3.AutoSize = true;
            this.pmxx3.Location = new System.Drawing.Point(161, 43);
            this.pmxx3.Name = "pmxx3";
            this.pmxx3.Size = new System.Drawing.Size(78, 16);
            this.pmxx3.TabIndex = 13;
            this.pmxx3.Text = "品目3信息";
            this.pmxx3.UseVisualStyleBackColor = true;
            // 
            // pmxx2
            // 
            this.pmxx2.AutoSize = true;
            this.pmxx2.Location = new System.Drawing.Point(83, 43);
            this.pmxx2.Name = "pmxx2";
            this.pmxx2.Size = new System.Drawing.Size(78, 16);
            this.pmxx2.TabIndex = 12;
            this.pmxx2.Text = "品目2信息";
            this.pmxx2.UseVisualStyleBackColor = true;
            // 
            // pmxx5
            // 
            this.pmxx5.AutoSize = true;
            this.pmxx5.Location = new System.Drawing.Point(317, 43);
            this.pmxx5.Name = "pmxx5";
            this.pmxx5.Size = new System.Drawing.Size(78, 16);
            this.pmxx5.TabIndex = 11;
            this.pmxx5.Text = "品目5信息";
            this.pmxx5.UseVisualStyleBackColor = true;
            // 
            // pmxx1
            // 
            this.pmxx1.AutoSize = true;
            this.pmxx1.Location = new System.Drawing.Point(4, 43);
            this.pmxx1.Name = "pmxx1";
            this.pmxx1.Size = new System.Drawing.Size(78, 16);
            this.pmxx1.TabIndex = 10;
            this.pmxx1.Text = "品目1信息";
            this.pmxx1.UseVisualStyleBackColor = true;
            // 
            // bz
            // 
            this.bz.AutoSize = true;
            this.bz.Checked = true;
            this.bz.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bz.Location = new System.Drawing.Point(239, 24);
            this.bz.Name = "bz";
            this.bz.Size = new System.Drawing.Size(48, 16);
            this.bz.TabIndex = 18;
            this.bz.Text = "备注";
            this.bz.UseVisualStyleBackColor = true;
            // 
            // kpr
            // 
            this.kpr.AutoSize = true;
            this.kpr.Checked = true;
            this.kpr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kpr.Location = new System.Drawing.Point(83, 24);
            this.kpr.Name = "kpr";
            this.kpr.Size = new System.Drawing.Size(60, 16);
            this.kpr.TabIndex = 17;
            this.kpr.Text = "开票人";
            this.kpr.UseVisualStyleBackColor = true;
            // 
            // fkfmc
            // 
            this.fkfmc.AutoSize = true;
            this.fkfmc.Checked = true;
            this.fkfmc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fkfmc.Location = new System.Drawing.Point(4, 24);
            this.fkfmc.Name = "fkfmc";
            this.fkfmc.Size = new System.Drawing.Size(84, 16);
            this.fkfmc.TabIndex = 15;
            this.fkfmc.Text = "付款方名称";
            this.fkfmc.UseVisualStyleBackColor = true;
            // 
            // kpje
            // 
            this.kpje.AutoSize = true;
            this.kpje.Checked = true;
            this.kpje.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kpje.Location = new System.Drawing.Point(161, 24);
            this.kpje.Name = "kpje";
            this.kpje.Size = new System.Drawing.Size(72, 16);
            this.kpje.TabIndex = 19;
            this.kpje.Text = "开票金额";
            this.kpje.UseVisualStyleBackColor = true;
            // 
            // ResultFieldControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.kpje);
            this.Controls.Add(this.bz);
            this.Controls.Add(this.kpr);
            this.Controls.Add(this.fkfmc);
            this.Controls.Add(this.pmxx4);
            this.Controls.Add(this.pmxx3);
            this.Controls.Add(this.pmxx2);
            this.Controls.Add(this.pmxx5);
            this.Controls.Add(this.pmxx1);
            this.Controls.Add(this.fpzt);
            this.Controls.Add(this.fpzl);
            this.Controls.Add(this.fphm);
            this.Controls.Add(this.kpsj);
            this.Controls.Add(this.fpdm);
            this.Name = "ResultFieldControl";
            this.Size = new System.Drawing.Size(396, 63);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox fpdm;
        private System.Windows.Forms.CheckBox kpsj;
        private System.Windows.Forms.CheckBox fphm;
        private System.Windows.Forms.CheckBox fpzl;
        private System.Windows.Forms.CheckBox fpzt;
        private System.Windows.Forms.CheckBox pmxx4;
        private System.Windows.Forms.CheckBox pmxx3;
        private System.Windows.Forms.CheckBox pmxx2;
        private System.Windows.Forms.CheckBox pmxx5;
        private System.Windows.Forms.CheckBox pmxx1;
        private System.Windows.Forms.CheckBox bz;
        private System.Windows.Forms.CheckBox kpr;
        private System.Windows.Forms.CheckBox fkfmc;
        private System.Windows.Forms.CheckBox kpje;


    }
}
