/*
 * Label that draws its own text wrapped at the control width, like LabelEx but with a default gap
 * of 5 pixels and no error handling in OnPaint. It sizes each line by the measured height of the
 * whole text instead of the font height, both when setting Height and when placing each piece, and
 * turns AutoSize off so the set Height is kept.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Common.customControl
{
    public class MyLabel : Label
    {
        private int lineDistance=5;

        /// <summary> 
        /// 行間距 
        /// </summary> 
        public int LineDistance
        {
            get { return this.lineDistance; }
            set { this.lineDistance = value; }
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Constructor 
        /// </summary> 
        public MyLabel()
        {
            InitializeComponent();
            
        }

        public MyLabel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary> 
        /// OnPaint 
        /// </summary> 
        /// <param name="e"></param> 
        protected override void OnPaint(PaintEventArgs e)
        {
               Graphics g = e.Graphics;
               
               string str = this.Text;
               System.Drawing.Font font = this.Font;
               using System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(this.ForeColor);
               System.Drawing.SizeF sf = g.MeasureString(this.Text, this.Font);
                //行数
               int count = Convert.ToInt16(sf.Width / this.Width) + 1;
               this.Height = Convert.ToInt16((sf.Height + lineDistance) * count);
               this.AutoSize = false;
               float x = 0, y = 0;
               using StringFormat strFormatTemp = new StringFormat();
               int m = 1;
               count = str.Length;
               for(int k = 0; k < count; k ++)
               {
                   int j;
                   // Same prefix search as in LabelEx: the first j whose j characters fit and
                   // whose j + 1 do not; if none, the remainder fits and is drawn last.
                   for(j = 0; j < str.Length;j ++ )
                   {
                       string strSubString = str.Substring(0, j);
                       string strSubStringTemp = str.Substring(0, j + 1);
                       if (g.MeasureString(strSubString, this.Font).Width <= this.Width
                          && g.MeasureString(strSubStringTemp, this.Font).Width > this.Width)
                       {
                           m = j;
                           break;
                       }
                   }
                   if (str.Length == j)
                   {                       
                       // Piece k is placed at the measured text height times k plus k gaps; e.g.
                       // height 12, gap 5 and k = 2 put it at y = 34.
                       e.Graphics.DrawString(str, font, b, x, Convert.ToInt16(sf.Height*k) + k * LineDistance, strFormatTemp);
                       break;
                   }
                   else
                   {
                       string strPrint = str.Substring(0,m);
                       str = str.Substring(m);
                       e.Graphics.DrawString(strPrint, font, b, x, Convert.ToInt16(sf.Height * k) + k * LineDistance, strFormatTemp);
                   }
               }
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
            this.SuspendLayout();
            // 
            // MyLabel
            // 
            this.ResumeLayout(false);

        }
    }
    
}
