/*
 * Label that paints its own text, wrapping it at the control width and adding LineDistance pixels
 * between lines. Each paint first estimates the line count, sets Height from it and turns AutoSize
 * off so that height is kept, then repeatedly cuts off the longest prefix that fits the width,
 * draws it and moves down. Errors during painting are logged, not thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Common.customControl
{
    public class LabelEx : Label
    {
        /// <summary>
        /// Extra pixels between lines, added to the font height; defaults to 1.
        /// </summary>
        private int lineDistance = 1;

        /// <summary> 
        /// 行間距 
        /// </summary> 
        public int LineDistance
        {
            get { return this.lineDistance; }
            set { this.lineDistance = value; }
        }

        /// <summary> 
        /// Constructor 
        /// </summary> 
        public LabelEx()
        {
        }

        /// <summary> 
        /// container 
        /// </summary> 
        /// <param name="container"></param> 
        public LabelEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        /// <summary> 
        /// OnPaint 
        /// </summary> 
        /// <param name="e"></param> 
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;

                string str = this.Text;
                System.Drawing.Font font = this.Font;
                using System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(this.ForeColor);
                System.Drawing.SizeF sf = g.MeasureString(this.Text, this.Font);

                int h = this.Font.Height;
                // Line estimate is lines in the measured text plus width overflow plus one; e.g.
                // Font.Height 12, measured 250 x 12, Width 100 gives 1 + 2 (2.5 rounds to even) +
                // 1 = 4, so Height = (12 + 1) * 4 = 52.
                int numK = Convert.ToInt16(sf.Height / h);
                int count = numK + Convert.ToInt16(sf.Width / this.Width) + 1;
                this.Height = Convert.ToInt16((h + lineDistance) * count);
                this.AutoSize = false;
                float x = 0, y = 0;
                using StringFormat strFormatTemp = new StringFormat();
                int m = 1;
                // Caps the number of pieces at the text's character count.
                count = str.Length;
                for (int k = 0; k < count; k++)
                {
                    int j;
                    // Finds the first j where j characters fit the width and j + 1 do not; if
                    // there is no such j, j ends at str.Length and the rest is drawn whole.
                    for (j = 0; j < str.Length; j++)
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
                        // Each piece is drawn below the lines of the pieces before it; a piece
                        // holding line breaks takes (h + LineDistance) for each of its lines.
                        e.Graphics.DrawString(str, font, b, x, y, strFormatTemp);
                        break;
                    }
                    else
                    {
                        string strPrint = str.Substring(0, m);
                        str = str.Substring(m);
                        e.Graphics.DrawString(strPrint, font, b, x, y, strFormatTemp);
                        y += (h + LineDistance) * strPrint.Split('\n').Length;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.System_Log.WriteLog(Common.System_Log.LogType.Exception, "自定义LableEx异常", ex);
            }
        }
    }
}
