/*
 * Layout and look helpers for WinForms controls: centering a control, setting a background color
 * by its exact type, and switching the direct text boxes and combo boxes of a container between
 * editable and locked.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Common
{
    public class ControlUtility
    {
        /// <summary>
        /// Centers horizontally in the parent's client area at a fixed top of 20; e.g. parent width
        /// 400 and control width 101 give left 149 by integer division.
        /// </summary>
        public static void SetControlCent(Control con)
        {
            Control ParentControl = con.Parent;
            int w = ParentControl.ClientRectangle.Width - con.Width;
            con.Location = new Point(w / 2, 20);
        }

        /// <summary>
        /// Centers on both axes inside parentControl's own parent, not inside parentControl; e.g. a
        /// 400x300 client area and a 100x50 control give Left 150, Top 125.
        /// </summary>
        public static void SetControlCent(Control con, Control parentControl)
        {
            con.Top = (parentControl.Parent.ClientRectangle.Height - con.Height) / 2;
            con.Left = (parentControl.Parent.ClientRectangle.Width - con.Width) / 2;
        }

        public static void SetControlAttribute(Control con)
        {
            try
            {
                // Matches the exact runtime type name, so subclasses of DataGridView or
                // UserControl fall through to the fixed color below.
                if (con.GetType().Name == "DataGridView")
                {
                    DataGridView DataGrid = (DataGridView)con;
                    DataGrid.BackgroundColor = SystemColors.Control;
                }
                else if (con.GetType().Name == "UserControl")
                {
                    UserControl userControl = (UserControl)con;
                    userControl.BackColor = Color.Transparent;
                }
                else
                {
                    con.BackColor = Color.FromArgb(230, 239, 243);
                }
            }
            catch (System.Exception ex)
            {
                Common.System_Log.WriteLog(Common.System_Log.LogType.Exception, "设置控件属性异常", ex);
            }
        }

        /// <summary>
        /// Only direct children change; with bl false text boxes turn read-only and combo boxes
        /// disabled, with true both become editable.
        /// </summary>
        public static void SetInterfaceAttribute(Control control, bool bl = false)
        {
            foreach (Control con in control.Controls)
            {
                if (con as TextBox != null)
                {
                    TextBox tb = (TextBox)con;
                    tb.ReadOnly = !bl;
                }

                if (con as ComboBox != null)
                {
                    ComboBox cb = (ComboBox)con;
                    cb.Enabled = bl;
                }
            }
        }
    }
}
