/*
 * Builds a vertical, scrollable column of FPZLControl tiles, one per invoice type, from the login
 * info passed to the constructor. The constructor stores that info, fills the column through
 * LoadFpzl, then calls ControlUtility.SetControlAttribute on the filled control. When JspIsOpen is
 * true, one tile is added per entry of Login_nsr_fpfl through AddFPZL, which first calls
 * BussBLL.GetFPDMHM on that entry. Otherwise six tiles with fixed codes, numbers and type codes
 * are added. Tiles are 58 pixels high and placed every 65 pixels, and on Load the column is
 * centred horizontally in its parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bussiness;
using Common;

namespace UserControlFPKJ
{
    public partial class FPZLControlList : UserControl
    {
         /// <summary>
         /// Supplies JspIsOpen, Blbz and the Login_nsr_fpfl array that LoadFpzl and AddFPZL read.
         /// </summary>
         Model.login.LoginInfo info = null;
        
        public FPZLControlList(ref Model.login.LoginInfo tinfo)
        {
            InitializeComponent();
            // Must be assigned before LoadFpzl, which reads info straight away.
            info = tinfo;
            LoadFpzl();
            ControlUtility.SetControlAttribute(this);
        }

        private void FPZLControlList_Load(object sender, EventArgs e)
        {
            // Parent must be set by the time Load fires; e.g. a parent 800 wide and this 450-wide
            // control give nleft = (800 - 450) / 2 = 175.
            int pwidth = this.Parent.Size.Width;
            int nleft = (pwidth - this.Width) / 2;

            // The top is fixed at y = 60 whatever the parent's height.
            this.Location = new Point(nleft, 60);
            // 授权的发票种类多于一屏时可滚动选择
            this.AutoScroll = true;
        }
        /// <summary>
        /// Adds the tiles in row order; a tile's row index times 65 gives its y position.
        /// </summary>
        private void LoadFpzl()
        {
            //发票种类计数器，用来控制索引计数器赋值
            int fplxCount = 0;
            //控件计数器，用来控制自定义发票控件在竖直坐标上的布局
            int controls = 0;
            // Entries from the login drive the list; an empty array adds no tiles, and the return
            // skips the fixed fallback set.
            if (info.JspIsOpen == true)
            {
                for (int  i = 0 ;i < info.Login_nsr_fpfl.Length ; i++)
                {
                    Model.WLFP_FPFL fpfl = info.Login_nsr_fpfl[i];
                    // Empty name and code arguments make AddFPZL take both from the array entry;
                    // fplxCount and controls rise together, so entry i always lands on row i.
                    AddFPZL(fplxCount, controls, fpfl, "", "");

                    fplxCount = fplxCount + 1;
                    controls = controls + 1;
                }
                return;
            }

            // Fallback set: controls is still 0 here, so the six tiles sit at y = 0, 65, 130, 195,
            // 260 and 325.
            FPZLControl fpzl0 = new FPZLControl();          
            FPZLControl fpzl00 = new FPZLControl();

            //国税卷式发票
            fpzl0.BackColor = System.Drawing.Color.LightSteelBlue;
            fpzl0.Cursor = System.Windows.Forms.Cursors.Hand;
            fpzl0.Fpdm = "150001320230";
            fpzl0.Fphm = "01000000";
            // Each tile copies Blbz, so the whole list shares one layout mode.
            fpzl0.Fpbl = info.Blbz;
            fpzl0.Fpzlbm = MyEnumType.FPZLBM_卷式;
            fpzl0.Fpzlmc = "重庆国家税务局通用机打发票(卷式)";
            fpzl0.Location = new System.Drawing.Point(0, (controls) * 65);
            fpzl0.Padding = new System.Windows.Forms.Padding(0);
            fpzl0.Name = "fpzl0";
            fpzl0.Size = new System.Drawing.Size(450, 58);
            this.Controls.Add(fpzl0);

            //国税三联票 210短发票
            fpzl00.BackColor = System.Drawing.Color.LightSteelBlue;
            fpzl00.Fpdm = "150001320230";
            fpzl00.Fphm = "01000000";
            fpzl00.Fpzlbm = MyEnumType.FPZLBM_3联;
            fpzl00.Fpbl = info.Blbz;
            fpzl00.Fpzlmc = "重庆国家税务局通用机打发票三联210";
            // Row offsets +1 to +5 below continue the 65-pixel spacing from the first tile.
            fpzl00.Location = new System.Drawing.Point(0, (controls + 1) * 65);
            fpzl00.Padding = new System.Windows.Forms.Padding(0);
            fpzl00.Name = "fpzl00";
            fpzl00.Size = new System.Drawing.Size(450, 58);
            this.Controls.Add(fpzl00);
            
            //国税三联票 190长发票
            FPZLControl fpzl1 = new FPZLControl();            
            //国税特殊四联票
            FPZLControl fpzl2 = new FPZLControl();

            //国税三联票
            fpzl1.BackColor = System.Drawing.Color.LightSteelBlue;
            fpzl1.Cursor = System.Windows.Forms.Cursors.Hand;
            fpzl1.Fpdm = "150001320230";
            fpzl1.Fphm = "01000000";
            fpzl1.Fpzlbm = MyEnumType.FPZLBM_普打190;
            fpzl1.Fpbl = info.Blbz;
            fpzl1.Fpzlmc = "重庆国家税务局通用机打发票三联190";
            fpzl1.Location = new System.Drawing.Point(0, (controls + 2) * 65);
            fpzl1.Padding = new System.Windows.Forms.Padding(0);
            fpzl1.Name = "fpzl1";
            fpzl1.Size = new System.Drawing.Size(450, 58);
            this.Controls.Add(fpzl1);

            //国税特殊四联票
            fpzl2.BackColor = System.Drawing.Color.LightSteelBlue;
            fpzl2.Fpdm = "150001320230";
            fpzl2.Fphm = "01000000";
            fpzl2.Fpbl = info.Blbz;
            fpzl2.Fpzlbm = MyEnumType.FPZLBM_特殊发票;
            fpzl2.Fpzlmc = "重庆国家税务局通用机打发票特殊四联";
            fpzl2.Location = new System.Drawing.Point(0, (controls+3) * 65);
            fpzl2.Padding = new System.Windows.Forms.Padding(0);
            fpzl2.Name = "fpzl2";
            fpzl2.Size = new System.Drawing.Size(450, 58);
            this.Controls.Add(fpzl2);

            // fpzl00, fpzl2, fpzl4 and fpzl5 set no Cursor, so they keep the default pointer,
            // while fpzl0 and fpzl1 show a hand.
            FPZLControl fpzl4 = new FPZLControl();
            FPZLControl fpzl5 = new FPZLControl();

            fpzl4.BackColor = System.Drawing.Color.LightSteelBlue;
            fpzl4.Fpdm = "150001320230";
            fpzl4.Fphm = "01000000";
            fpzl4.Fpbl = info.Blbz;
            fpzl4.Fpzlbm = MyEnumType.FPZLBM_JDCXSTYFP;
            fpzl4.Fpzlmc = "机动车销售统一发票";
            fpzl4.Size = new System.Drawing.Size(450, 58);
            fpzl4.Location = new System.Drawing.Point(0, (controls + 4) * 65);
            fpzl4.Padding = new System.Windows.Forms.Padding(0);
            fpzl4.Name = "fpzl2";
            fpzl4.Size = new System.Drawing.Size(450, 58);
            this.Controls.Add(fpzl4);

            fpzl5.BackColor = System.Drawing.Color.LightSteelBlue;
            fpzl5.Fpdm = "150001320230";
            fpzl5.Fphm = "01000000";
            fpzl5.Fpbl = info.Blbz;
            fpzl5.Fpzlbm = MyEnumType.FPZLBM_ESCXSTYFP;
            fpzl5.Fpzlmc = "二手车销售统一发票";
            fpzl5.Size = new System.Drawing.Size(450, 58);
            fpzl5.Location = new System.Drawing.Point(0, (controls + 5) * 65);
            fpzl5.Padding = new System.Windows.Forms.Padding(0);
            fpzl5.Name = "fpzl2";
            fpzl5.Size = new System.Drawing.Size(450, 58);
            this.Controls.Add(fpzl5);
        }

        /// <summary>
        /// 增加发票种类控件
        /// </summary>
        /// <param name="fpflCount">发票种类计数器(代表数组位置索引)</param>
        /// <param name="controls">当前容器中已存在控件的数量（第几行）</param>
        /// <param name="fpfl">发票种类</param>
        /// <param name="fpzlmc">发票种类名称</param>
        /// <param name="fpzlbm">发票种类编码</param>
        private void AddFPZL(int fpflCount, int controls, Model.WLFP_FPFL fpfl, string fpzlmc, string fpzlbm)
        {
            //获取发票代码和发票号码
            Bussiness.BussBLL.GetFPDMHM(ref info.Login_nsr_fpfl[fpflCount]);

            // The tile's code and number come from fpfl, the entry passed in, after GetFPDMHM has
            // run on the same array slot.
            FPZLControl fpzl = new FPZLControl();
            fpzl.BackColor = System.Drawing.Color.LightSteelBlue;
            fpzl.Cursor = System.Windows.Forms.Cursors.Hand;
            fpzl.Fpdm = fpfl.Fpdm;
            fpzl.Fpbl = info.Blbz;
            fpzl.Fphm = fpfl.Fphm;
            // Both string arguments must be non-null, since Length is read; an empty string falls
            // back to the entry's own type code.
            if (fpzlbm.Length > 0)
            {
                fpzl.Fpzlbm = fpzlbm;
            }
            else
            {
                fpzl.Fpzlbm = fpfl.Fpzlbm;
            }

            if (fpzlmc.Length > 0)
            {
                fpzl.Fpzlmc = fpzlmc;
            }
            else
            {
                // The name is looked up from the entry's own type code through GetFPMCbyBM, even
                // when fpzlbm supplied a different code.
                fpzl.Fpzlmc = BussinessTool.AccessBLL.GetFPMCbyBM(fpfl.Fpzlbm);
            }

            // Row 3 gives y = 195; each Name is "fpzl" plus the row number, e.g. "fpzl3".
            fpzl.Location = new System.Drawing.Point(0, (controls) * 65);
            fpzl.Padding = new System.Windows.Forms.Padding(0);
            fpzl.Name = "fpzl" + controls;
            fpzl.Size = new System.Drawing.Size(450, 58);
            this.Controls.Add(fpzl);           
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is non-null here after
            // construction.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        /// 
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets the 450x400 size and transparent background and wires FPZLControlList_Load, which
        /// centres the control and turns on scrolling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FPZLControlList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "FPZLControlList";
            this.Size = new System.Drawing.Size(450, 400);
            this.Load += new System.EventHandler(this.FPZLControlList_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion


    }
 }
