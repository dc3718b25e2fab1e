/*
 * User control that first shows two labels, allot and recall; clicking one sets opType and
 * switches to a grid with a single action button whose click handler branches on opType. In allot
 * mode the grid is filled from BussBLL.getFPCL, the selected roll is passed to FormFpfpFs for a
 * count, and BussBLL.AllotFp is called with it, reloading the grid on success. In recall mode the
 * grid starts empty and the button appends the rolls that BussBLL.CallBackFp returns. An empty
 * error string from these calls means success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Bussiness;
using BussinessTool;
using Common;
using Model;

namespace UserControlFPGL
{
    public partial class UserControlFpFP : UserControl
    {
        // 发票分配 1 收回 2
        int opType = 1;
        public UserControlFpFP()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The grid and button bar stay hidden, as the designer set them, until a label is clicked.
        /// </summary>
        private void UserControlFpFP_Load(object sender, EventArgs e)
        {
            //设置panel2的位置
            ControlUtility.SetControlCent(panel2, this);
            //设置datagridview的属性

            ControlUtility.SetControlAttribute(this.dgvFpcc);

            //给Label加事件
            RegLabelEvent();



            // With MultiSelect off, at most one row is selected, which the allot branch relies on
            // when it reads CurrentRow.
            this.dgvFpcc.MultiSelect = false;
        }

        private void btnFpFP_Click(object sender, EventArgs e)
        {
            //发票分配
            if (this.opType == 1)
            {

                //是否选中记录
                if (this.dgvFpcc.SelectedRows.Count < 1)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100012, "请选择需要分配的发票卷!");

                    return;
                }
                // CurrentRow is taken as the chosen roll; each cell read below must hold a value,
                // as LoadFpfp sets them, or ToString throws.
                DataGridViewRow dgr = this.dgvFpcc.CurrentRow;

                string fpzlbm = dgr.Cells["fpzlbm"].Value.ToString();

                string fpdm = dgr.Cells["fpdm"].Value.ToString();

                string fpqshm = dgr.Cells["fpqshm"].Value.ToString();

                string fpjh = dgr.Cells["fpjh"].Value.ToString();

                string fpsyfs = dgr.Cells["fpsyfs"].Value.ToString();

                string kprsf = "";


                FormFpfpFs formFpfs = new FormFpfpFs(fpdm, fpqshm, fpsyfs);

                // 弹出对话框 确认份数
                DialogResult dr;
                // The using block disposes the dialog after it closes; Fpfs is a plain int field,
                // so reading it afterwards still works.
                using (formFpfs) dr = formFpfs.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    // The count is passed as text, so 10 becomes "10".
                    kprsf = formFpfs.Fpfs + "";

                    string errinfo = BussBLL.AllotFp(fpzlbm, fpdm, fpjh, fpqshm, kprsf);

                    if (errinfo == "")
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 43231, "分配发票成功!");

                        // Reloading refreshes the remaining counts after the allotment.
                        LoadFpfp();

                    }
                    else
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 43231, errinfo);
                    }
                }
            }
            else if (this.opType == 2)
            {

                // 收回发票
                List<Fpjxx> lstFpjxx = new List<Fpjxx>();// 返回发票列表

                // CallBackFp fills lstFpjxx through the ref parameter.
                string errinfo = BussBLL.CallBackFp(ref lstFpjxx);

                if (errinfo == "")
                {
                    // Rows are appended without clearing, so each successful click adds more rows
                    // and numbering restarts at 0; the roll number column is left unset and is
                    // hidden by LoadFpsh.
                    int fpindex = 0;

                    //添加发票记录
                    foreach (Fpjxx fpxx in lstFpjxx)
                    {
                        // Rows.Add returns the index of the new row, which is then used to fill
                        // it.
                        int rowIndex = this.dgvFpcc.Rows.Add();

                        DataGridViewRow dgr = this.dgvFpcc.Rows[rowIndex];

                        // 序号
                        dgr.Cells["xh"].Value = fpindex;

                        // 发票种类编码
                        dgr.Cells["fpzlbm"].Value = fpxx.Fpzlbm;

                        // 发票种类
                        dgr.Cells["fpzl"].Value = AccessBLL.SelectFpmcByFpzlbm(fpxx.Fpzlbm);

                        // 发票代码
                        dgr.Cells["fpdm"].Value = fpxx.Fpdm;

                        // 发票卷起始号码
                        dgr.Cells["fpqshm"].Value = fpxx.Fpqshm;

                        // 发票份数
                        dgr.Cells["fpsyfs"].Value = fpxx.Fpzs;

                        fpindex++;
                    }

                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20320, "收回发票成功!");
                }
                else
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 20320, errinfo);
                }
            }
        }

        //加载发票分配
        private void LoadFpfp()
        {
            // Hides the label panel and shows the button bar and grid.
            this.lblFpfp.Visible = false;

            this.lblFpsh.Visible = false;

            this.panel2.Visible = false;

            this.panel1.Visible = true;

            this.dgvFpcc.Visible = true;

            // 获取发票存量
            List<string[]> lstFpcl = BussBLL.getFPCL();

            // 清除行
            this.dgvFpcc.Rows.Clear();

            // A null list is treated as a failed stock query, and the grid stays empty after the
            // clear above.
            if (lstFpcl == null)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 100011, "查询发票存量失败,请确认已插入金税盘!");
            }
            else
            {
                // i serves as both row index and sequence number; this holds because the rows were
                // cleared first, so three entries land in rows 0, 1 and 2. Each array is read as
                // kind code, invoice code, roll number, start number and remaining count at
                // indexes 0 to 4.
                int i = 0;

                // 循环添加行
                foreach (string[] fpcl in lstFpcl)
                {
                    // 添加行
                    this.dgvFpcc.Rows.Add();

                    // 获取行
                    DataGridViewRow dgr = this.dgvFpcc.Rows[i];

                    //序号
                    dgr.Cells["xh"].Value = i;

                    //发票种类编码
                    dgr.Cells["fpzlbm"].Value = fpcl[0];

                    //发票种类
                    dgr.Cells["fpzl"].Value = AccessBLL.SelectFpmcByFpzlbm(fpcl[0]);

                    //发票卷号
                    dgr.Cells["fpjh"].Value = fpcl[2];

                    //发票代码
                    dgr.Cells["fpdm"].Value = fpcl[1];

                    //发票起始号码
                    dgr.Cells["fpqshm"].Value = fpcl[3];

                    //发票剩余份数
                    dgr.Cells["fpsyfs"].Value = fpcl[4];

                    i++;
                }
            }
        }

        //加载发票收回
        private void LoadFpsh()
        {
            // No service call happens here; rows appear only after the button is clicked.
            this.lblFpfp.Visible = false;

            this.lblFpsh.Visible = false;

            this.panel2.Visible = false;

            this.panel1.Visible = true;

            this.dgvFpcc.Visible = true;


            // 清除行
            this.dgvFpcc.Rows.Clear();

            //设置按钮Text
            this.btnFpFP.Text = "发票收回";

            //设置fpjh不可见
            this.dgvFpcc.Columns["fpjh"].Visible = false;
        }

        //Label事件
        private void RegLabelEvent()
        {
            // Both labels share the same handlers, which tell them apart by sender.
            this.lblFpfp.MouseEnter += new EventHandler(lbl_MouseEnter);

            this.lblFpfp.MouseLeave += new EventHandler(lbl_MouseLeave);

            this.lblFpsh.MouseEnter += new EventHandler(lbl_MouseEnter);

            this.lblFpsh.MouseLeave += new EventHandler(lbl_MouseLeave);

            this.lblFpfp.Click += new EventHandler(lbl_Click);

            this.lblFpsh.Click += new EventHandler(lbl_Click);
        }

        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            // The cast holds because only labels are registered to these handlers.
            Label lb = (Label)sender;

            lb.BackColor = Color.LightSteelBlue;
        }

        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            Label lb = (Label)sender;

            lb.BackColor = Color.Yellow;
        }

        private void lbl_Click(object sender, EventArgs e)
        {
            Label lb = (Label)sender;

            // The branch matches the Name values set in the designer.
            if (lb.Name == "lblFpfp")
            {
                this.opType = 1;

                LoadFpfp();
            }
            else if (lb.Name == "lblFpsh")
            {
                this.opType = 2;

                LoadFpsh();
            }
        }
    }
}
