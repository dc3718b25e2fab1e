/*
 * Shows invoice stock and lets the user read invoice purchase records from the tax disk or over
 * the network, apply for invoices online, or open the interface update address. Both read buttons
 * go through BoundDgv, which calls BussBLL.ReadFP and adds one grid row per roll returned. It then
 * calls RefreshView, which clears the grid and refills it from BussBLL.getFPCL. The network read
 * and the online application both require info.Server_Zt to be "1". That value comes from the
 * LoginInfo passed to the ref constructor. Grid columns are, in order: type name, code, start
 * number, end number, count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Bussiness;
using Common;
using BussinessTool;
using Model.login;

namespace UserControlFPGL
{
    public partial class UserControlReadFp : UserControl
    {
        /// <summary>
        /// Set only by the ref constructor; the parameterless constructor leaves it unassigned.
        /// </summary>
        LoginInfo info;
        
        public UserControlReadFp()
        {
            InitializeComponent();
        }

        public UserControlReadFp(ref LoginInfo _info)
        {
            InitializeComponent();
            info = _info;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                BoundDgv();
            }
            catch (Exception ex)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 11001, "报税盘读取发票领购信息异常");
                System_Log.WriteLog(System_Log.LogType.Error, "报税盘读取发票领购信息异常", ex);
            }
        }

        private void btnNetworkReadFp_Click(object sender, EventArgs e)
        {
            try
            {
                // "1" is taken as online. Any other value shows the offline prompt instead of
                // reading.
                if (info.Server_Zt.Equals("1"))
                    BoundDgv(true);
                else
                    BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 23001, "您当前处于离线模式,请连接网络后登录重试！");
            }
            catch (Exception ex)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 11001, "网络读取发票领购信息异常");
                System_Log.WriteLog(System_Log.LogType.Error, "网络读取发票领购信息异常", ex);
            }

        }


        /// <summary>
        /// ReadFP fills the list through ref and returns an empty string on success, otherwise a
        /// message. isNetwork chooses the network source over the disk.
        /// </summary>
        private void BoundDgv(bool isNetwork = false)
        {
            List<Model.Fpjxx> list = new List<Model.Fpjxx>();
            if (Bussiness.BussBLL.ReadFP(ref list,isNetwork) == "")
            {
                foreach (Model.Fpjxx fp in list)
                {
                    dataGridView1.Rows.Add();
                    int Index = dataGridView1.RowCount;
                    DataGridViewRow dvr = dataGridView1.Rows[Index - 1];
                    dvr.Cells[0].Value = BussinessTool.AccessBLL.SelectFpmcByFpzlbm(fp.Fpzlbm);
                    dvr.Cells[1].Value = fp.Fpdm;
                    dvr.Cells[2].Value = fp.Fpqshm;
                    // The end number is start + count - 1 computed as Int64; for example, start
                    // 100 and count 50 give 149. The result is passed through Format_FPHMLength as
                    // a string.
                    dvr.Cells[3].Value = BussinessTool.CommonBLL.Format_FPHMLength((Convert.ToInt64(fp.Fpqshm) + Convert.ToInt64(fp.Fpzs) - 1).ToString());
                    dvr.Cells[4].Value = fp.Fpzs;

                }
            }
            else
            { 
                // ReadFP is called a second time only to get the message text to show, so a failed
                // read runs twice.
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 11001, Bussiness.BussBLL.ReadFP(ref list, isNetwork));               
            }
            // This runs on both outcomes and clears the grid before reloading from getFPCL. The
            // rows added above are therefore replaced by the stock list.
            RefreshView();
        }

        private void UserControlReadFp_Load(object sender, EventArgs e)
        {

            ControlUtility.SetControlAttribute(dataGridView1);
            // At load the grid shows the stock list, not read results.
            RefreshView();
        }

        private void btnFPWLSL_Click(object sender, EventArgs e)
        {

            try
            {
                if (info.Server_Zt.Equals("1"))
                {
                    var sResult = Bussiness.BussBLL.SendFPWLSL();
                }
                else
                {
                    BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 23001, "您当前处于离线模式,请连接网络后登录重试！");
                }
            }
            catch (Exception ex)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 11001, "发票网络申领异常");
                System_Log.WriteLog(System_Log.LogType.Error, "发票网络申领异常", ex);
            }
        }

        /// <summary>
        /// 刷新发票存量查询界面
        /// </summary>
        private void RefreshView()
        {
            try
            {
            // A null list means the stock query failed. Because the grid is cleared first, it
            // stays empty and the prompt asks for the disk.
            System.Collections.Generic.List<string[]> list = Bussiness.BussBLL.getFPCL();
            dataGridView1.Rows.Clear();
            if (list == null)
            {
                BussinessTool.CommonBLL.TISHI_ShowMessage(BussinessTool.CommonBLL.TISHI_STOPTIME, 100011, "查询发票存量失败,请确认已插入金税盘!");
            }
            else
            {
                int i = 0;
                foreach (string[] fpc in list)
                {
                    dataGridView1.Rows.Add();
                    // Indexing by i lines up with the new row because the grid was just cleared
                    // and rows are appended in order.
                    DataGridViewRow dvr = dataGridView1.Rows[i];
                    dvr.Cells[0].Value = BussinessTool.AccessBLL.SelectFpmcByFpzlbm(fpc[0]);//发票种类
                    dvr.Cells[1].Value = fpc[1]; //发票代码
                    dvr.Cells[2].Value = fpc[3]; //发票起始号码
                    // A non-numeric start or count throws here. The catch below logs it and ends
                    // the refresh with only the earlier rows filled.
                    dvr.Cells[3].Value = BussinessTool.CommonBLL.Format_FPHMLength((Convert.ToInt64(fpc[3]) + Convert.ToInt64(fpc[4]) - 1).ToString());//终止号码
                    dvr.Cells[4].Value = fpc[4]; //可用发票份数
                    ++i;
                }
            }
                }
            catch (Exception ex)
            { 
                // Unlike the button handlers, a failure here is only logged and shows no prompt.
                System_Log.WriteLog(System_Log.LogType.Error, "刷新发票库存发生异常", ex);
            }
        }

        private void btnInterfaceUpdate_Click(object sender, EventArgs e)
        {
            // Process.Start with a URL opens the installer package in the default browser through
            // the shell. The address is the interfaceUpdateUrl setting of xml/localServer.xml.
            Process.Start(new MyXml(MyEnumType.xmlLocalServer).GetXmlNodeInnerText("interfaceUpdateUrl"));
        }
    }
}
