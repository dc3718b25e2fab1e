/*
 * Row control, 700 by 32 pixels, that shows one message: a read or unread icon and tag, the title,
 * and the publish date in brackets. Callers assign the message properties after construction; the
 * Load handler turns them into label text once, so changes made after the control loads are not
 * shown. The icon comes from the skin path of the login info passed in, and the mouse handlers
 * switch the background between light sky blue and white.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Common.customControl
{
    public class ucTzgg : UserControl
    {
        private Model.login.LoginInfo info;
        private System.Windows.Forms.Label lblbcrq;
        private System.Windows.Forms.Label lbltitle;
        private System.Windows.Forms.Label lblsfyd;
        private System.Windows.Forms.PictureBox pboxIcon;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// info is only set by the other constructor; without it Load shows the row with no icon.
        /// </summary>
        public ucTzgg()
        {
            InitializeComponent();
        }


        /// <summary>
        /// ref only hands over the caller's reference; info keeps that object, and a later
        /// reassignment of the caller's variable is not seen here.
        /// </summary>
        public ucTzgg(ref Model.login.LoginInfo lgInfo)
        {
            InitializeComponent();
            info=lgInfo;
        }
        #region 属性
        [Description("系统消息代码")]
        public string XXXXDM { get; set; }

        [Description("消息发起方")]
        public string XXFQF { get; set; }

        [Description("消息类型")]
        public string XXLX { get; set; }

        [Description("消息标题")]
        public string XXBT { get; set; }

        [Description("消息内容")]
        public string XXNR { get; set; }

        [Description("消息发布日期")]
        public string XXFBRQ { get; set; }

        [Description("消息相关链接")]
        public string XX_URL { get; set; }

        [Description("扩展字段1")]
        public string EXP1 { get; set; }

        [Description("扩展字段2")]
        public string EXP2 { get; set; }

        [Description("扩展字段3")]
        public string EXP3 { get; set; }

        [Description("扩展字段4")]
        public string EXP4 { get; set; }

        [Description("扩展字段5")]
        public string EXP5 { get; set; }

        [Description("是否已读")]
        public string SFYD{set;get;}
        #endregion

        private void ucTzgg_Load(object sender, EventArgs e)
        {
            // SFYD and XXBT must be set before the control loads, since both are dereferenced; any
            // SFYD other than "1" is shown as unread.
            if (SFYD.Equals("1"))
            {
                if (info != null) PicLoad.LoadControlImg("images/tzgg_ico1.png", pboxIcon, pboxIcon.BackColor, info.SysSkinPath,false);
                lblsfyd.Text = "【已读】";

            }
            else
            {
                if (info != null) PicLoad.LoadControlImg("images/tzgg_ico2.png", pboxIcon, pboxIcon.BackColor, info.SysSkinPath,false);
                lblsfyd.Text = "【未读】";
            }
            if (XXBT.Length>50)
            {
                // E.g. a 60-character title becomes its first 50 characters plus "..."; the XXBT
                // property itself is overwritten.
                XXBT=XXBT.Substring(0,50)+"...";
            }
            lbltitle.Text = XXBT;
            lblbcrq.Text = "【"+XXFBRQ+"】";
        }

        /// <summary>
        /// These handlers are wired to the control and to its labels and icon, so the row stays
        /// highlighted while the pointer is over any part of it.
        /// </summary>
        private void ucTzgg_MouseMove(object sender, MouseEventArgs e)
        {
            this.BackColor = Color.LightSkyBlue;
        }

        private void ucTzgg_MouseLeave(object sender, EventArgs e)
        {
            // Leaving sets plain white, not whatever BackColor the row had before.
            this.BackColor = Color.White;
        }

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
            this.lblbcrq = new System.Windows.Forms.Label();
            this.lbltitle = new System.Windows.Forms.Label();
            this.lblsfyd = new System.Windows.Forms.Label();
            this.pboxIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pboxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblbcrq
            // 
            this.lblbcrq.Location = new System.Drawing.Point(549, 7);
            this.lblbcrq.Name = "lblbcrq";
            this.lblbcrq.Size = new System.Drawing.Size(130, 15);
            this.lblbcrq.TabIndex = 7;
            this.lblbcrq.Text = "label1";
            // 
            // lbltitle
            // 
            this.lbltitle.AutoSize = true;
            this.lbltitle.Location = new System.Drawing.Point(129, 7);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(41, 12);
            this.lbltitle.TabIndex = 6;
            this.lbltitle.Text = "label1";
            // 
            // lblsfyd
            // 
            this.lblsfyd.Location = new System.Drawing.Point(46, 7);
            this.lblsfyd.Name = "lblsfyd";
            this.lblsfyd.Size = new System.Drawing.Size(77, 15);
            this.lblsfyd.TabIndex = 5;
            this.lblsfyd.Text = "label1";
            // 
            // pboxIcon
            // 
            this.pboxIcon.Location = new System.Drawing.Point(21, 5);
            this.pboxIcon.Name = "pboxIcon";
            this.pboxIcon.Size = new System.Drawing.Size(19, 19);
            this.pboxIcon.TabIndex = 4;
            this.pboxIcon.TabStop = false;
            // 
            // ucTzgg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pboxIcon);
            this.Controls.Add(this.lblsfyd);
            this.Controls.Add(this.lbltitle);
            this.Controls.Add(this.lblbcrq);
            this.Name = "ucTzgg";
            this.Size = new System.Drawing.Size(700, 32);
            this.Load += new System.EventHandler(this.ucTzgg_Load);
            this.MouseLeave += new System.EventHandler(this.ucTzgg_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTzgg_MouseMove);
            this.lblbcrq.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTzgg_MouseMove);
            this.lblbcrq.MouseLeave += new System.EventHandler(this.ucTzgg_MouseLeave);
            this.lbltitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTzgg_MouseMove);
            this.lbltitle.MouseLeave += new System.EventHandler(this.ucTzgg_MouseLeave);
            this.lblsfyd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTzgg_MouseMove);
            this.lblsfyd.MouseLeave += new System.EventHandler(this.ucTzgg_MouseLeave);
            this.pboxIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTzgg_MouseMove);
            this.pboxIcon.MouseLeave += new System.EventHandler(this.ucTzgg_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.pboxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
