/*
 * Lets the user choose which history result fields to show; item fields start unchecked.
 */
using System.Windows.Forms;


namespace UserControlCX
{
    /// <summary>
    /// 历史记录字段选择
    /// </summary>
    public partial class ResultFieldControl : UserControl
    {
        public ResultFieldControl()
        {
            InitializeComponent();
        }
    }
}
