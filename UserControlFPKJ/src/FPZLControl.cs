/*
 * Draws one invoice-type tile: the type name centred near the top and, below it, the current
 * invoice code and number with their labels. The displayed values are plain fields behind
 * read/write properties whose setters only store the value, so new text appears when the control
 * next paints. When Fpbl is true the tile shows the name alone, in a larger font and lower down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace UserControlFPKJ
{
    /// <summary>
    /// 发票种类
    /// </summary>
    public class FPZLControl : Control
    {
        //当前发票种类编码
        private string fpzlbm = MyEnumType.FPZLBM_3联;
        //当前发票种类名称
        private string fpzlmc = "重庆市国家税务局通用机打发票";
        
        //当前发票代码
        private string fpdm = "150001320230";
        //当前发票号码
        private string fphm = "01000000";

        /// <summary>
        /// Label texts shared by every instance and exposed read-only through Lbl_fpdm and
        /// Lbl_fphm.
        /// </summary>
        private static string lbl_fpdm = "发票代码:";
        private static string lbl_fphm = "发票号码:";
        //是否是边贸模式
        private bool fpbl = false;

        public FPZLControl()
        {
            InitializeComponent();
            // Default size only; FPZLControlList resizes each tile to 450x58 after construction.
            Width = 450;
            Height = 60;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Name-only layout: the code and number, and the empty-value prompt, are not drawn in
            // this mode.
            if (fpbl == true)
            {
                System.Drawing.Font strfont = new System.Drawing.Font("宋体", 14, System.Drawing.FontStyle.Bold);
                Graphics g = pe.Graphics;
                // x centres the name in a 390-pixel span, taking each character as 14 pixels wide;
                // a 15-character name gives (390 - 210) / 2 = 90.
                g.DrawString(this.fpzlmc, strfont, System.Drawing.Brushes.Black, (390 - this.fpzlmc.Length * 14) / 2, 23);

            }
            else
            {
                System.Drawing.Font strfont = new System.Drawing.Font("宋体", 12, System.Drawing.FontStyle.Bold);
                Graphics g = pe.Graphics;
                // Same centring at 12 points: a 15-character name gives (390 - 180) / 2 = 105,
                // drawn at y = 12 so the code line fits below at y = 40.
                g.DrawString(this.fpzlmc, strfont, Brushes.Black, (390 - this.fpzlmc.Length * 12) / 2, 12);

                // If either the code or the number is null or empty, both are left out and one
                // prompt is drawn in their place, so a label never appears without its value.
                if (string.IsNullOrEmpty(fpdm) || string.IsNullOrEmpty(fphm))
                {
                    g.DrawString("无可用发票, 请领用新票", new System.Drawing.Font("宋体",10), Brushes.Black, 180, 40);
                    return;
                }

                // Each label and value has a fixed x (85, 145, 265, 325) on the y = 40 line, so
                // long codes or numbers can run into the next item.
                g.DrawString(lbl_fpdm, new System.Drawing.Font("宋体",10), Brushes.Black, 85, 40);
                g.DrawString(this.fpdm, new System.Drawing.Font("宋体", 10), Brushes.Black, 145, 40);
                g.DrawString(lbl_fphm, new System.Drawing.Font("宋体", 10), Brushes.Black, 265, 40);
                g.DrawString(this.fphm, new System.Drawing.Font("宋体", 10), Brushes.Black, 325, 40);
            }
        }
        /// <summary>
        /// 发票种类编码
        /// </summary>
        public string Fpzlbm
        {
            get { return fpzlbm; }
            set { fpzlbm = value; }
        }
        /// <summary>
        /// 当前发票种类名称
        /// </summary>
        public string Fpzlmc
        {
            get { return fpzlmc; }
            set { fpzlmc = value; }
        }
         //当前发票代码
        public string Fpdm
        {
            get { return fpdm; }
            set { fpdm = value; }
        }

        //当前发票号码
        public string Fphm
        {
            get { return fphm; }
            set { fphm = value; }
        }

        /// <summary>
        /// Chooses the name-only layout in OnPaint; FPZLControlList sets it from the login's Blbz
        /// value.
        /// </summary>
        public bool Fpbl
        {
            get { return fpbl; }
            set { fpbl = value; }
        }

        public static string Lbl_fpdm
        {
            get { return FPZLControl.lbl_fpdm; }
        }

        public static string Lbl_fphm
        {
            get { return FPZLControl.lbl_fphm; }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so after construction it is non-null
            // and gets disposed here.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
