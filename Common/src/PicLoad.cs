/*
 * Loads an image file and applies it, with a background color, to a Windows Forms control,
 * choosing how by the control's exact runtime type name. PictureBox, Panel and other controls get
 * it as a background image, while Label and _Label get it as their Image. PictureBox, Label and
 * _Label may also be resized to the image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Common
{
    public class PicLoad
    {
        /// <summary>
        /// 给控件加上图片和背景色
        /// </summary>
        /// <param name="imgUrl">图片url</param>
        /// <param name="control">控件实例</param>
        /// <param name="backColor">控件背景色</param>
        /// <param name="skinPath">用户选择的皮肤文件夹</param>
        /// <param name="b">图片地址是绝对路径还是相对路径</param>
        public static void LoadControlImg(string imgUrl, Control control, Color backColor, string skinPath, bool b = false)
        {
            // When b is false the path is plain concatenation, so skinPath must already end with a
            // directory separator.
            Image img = b ? Image.FromFile(imgUrl) : Image.FromFile(skinPath + imgUrl);

            // Matching the exact type name means a class derived from PictureBox or Label reaches
            // the final fallback branch.
            if (control.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pbox = control as PictureBox;
                if (pbox != null)
                {
                    pbox.BackgroundImage = img;
                    pbox.Size = img.Size;
                    // The control named pboxLogo stays transparent instead of taking backColor.
                    pbox.BackColor = pbox.Name == "pboxLogo" ? Color.Transparent : backColor;
                }
            }
            else if (control.GetType().Name.Equals("Label"))
            {
                Label lbl = control as Label;
                if (lbl != null)
                {
                    lbl.Image = img;
                    // lblLine keeps its own size and a transparent background, while other Labels
                    // are resized to the image.
                    if (lbl.Name == "lblLine")
                        lbl.BackColor = Color.Transparent;
                    else
                    {
                        lbl.BackColor = backColor;
                        lbl.Size = img.Size;
                    }
                }
            }
            else if (control.GetType().Name.Equals("_Label"))
            {
                Common.customControl._Label lbl = control as Common.customControl._Label;
                if (lbl != null)
                {
                    lbl.Image = img;
                    lbl.Size = img.Size;
                    lbl.BackColor = backColor;
                }
            }
            else if (control.GetType().Name.Equals("Panel"))
            {
                Panel panel = control as Panel;
                if (panel != null)
                {
                    panel.BackgroundImage = img;
                    panel.BackColor = backColor;
                }
            }
            else
            {
                control.BackgroundImage = img;
                control.BackColor = backColor;
            }
        }
    }
}
