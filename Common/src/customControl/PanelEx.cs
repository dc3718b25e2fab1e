/*
 * Panel that turns on user painting, painting only in WM_PAINT and double buffering in its
 * constructor, which cuts flicker on redraw.
 */
using System.Windows.Forms;

namespace Common.customControl
{
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }
    }
}
