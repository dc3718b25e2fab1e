/*
 * Modal dialog that shows one invoice roll's code, start number and remaining stock as read-only
 * fields and asks for how many invoices to allot. It accepts only a whole number from 1 up to the
 * remaining stock, stores it in Fpfs, sets DialogResult to OK and closes. Callers read Fpfs only
 * after an OK result.
 */
using System;
using System.Windows.Forms;

using BussinessTool;

namespace UserControlFPGL
{
    public partial class FormFpfpFs : Form
    {
        int fpfs = 0;

        int fpsyfs = 0;                 // 发票剩余份数
                                        
        /*
         * 构造
         * fpdm 发票代码
         * fpqh 发票起号
         * syfs 剩余份数
         * */
        public FormFpfpFs(string fpdm,string fpqh,string syfs)
        {
            InitializeComponent();

            this.txtFpdm.Text = fpdm;
            this.txtFpqh.Text = fpqh;
            this.txtFpsy.Text = syfs;

            // The remaining stock becomes the upper limit checked on confirm; syfs must be numeric
            // text or Convert.ToInt32 throws here.
            this.fpsyfs = Convert.ToInt32(syfs);
        }

        /*
         * 确认分配
         * */
        private void btnFp_Click(object sender, EventArgs e)
        {
            // 判断输入是否为数字
            bool b = CommonBLL.IsInt(this.txtFpfs.Text);

            if (!b)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 40003, "请输入正确的发票份数(数字)!");

                return;
            }

            // 发票分配份数
            Fpfs = Convert.ToInt32(this.txtFpfs.Text.Trim());
            
            // With a stock of 50, entries 0 and 51 are rejected while 1 and 50 pass.
            b = Fpfs < 1 || Fpfs > fpsyfs;
            if (b)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 40003, "发票份数必须大于0, 小于当前库存!");

                return;
            }

            // Setting OK is what makes ShowDialog return OK to the caller, which then reads Fpfs.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public int Fpfs
        {
            get { return fpfs; }
            set { fpfs = value; }
        }
    }
}
