/*
 * Shows an invoice for reprinting in a read-only view. The constructor stores the invoice header,
 * its line items and the login info. On Load, a layout path is read from the user-control XML
 * config by invoice type code: attribute "uurl1" when the type is the three-part one and the
 * industry name is in the listed set, otherwise "uurl". InitPage rebuilds the panel from that
 * layout and binds the invoice data through a business object. The form is then sized to the
 * background image, and its text boxes and combo boxes are locked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Model.login;
using Model;
using Common;
using Bussiness.Entity.invoice;
using Bussiness;

namespace UserControlCX
{
    public partial class FormDZFP : Form
    {
        /// <summary>
        /// Layout definition chosen in FormDZFP_Load; it must be set before InitPage runs.
        /// </summary>
        private MyXml xml;
        WLFP_FPK fpk = null;
        List<WLFP_FPK_MX> fpmx = null;
        LoginInfo info = null;

        public FormDZFP(LoginInfo rinfo, WLFP_FPK ifpk, List<WLFP_FPK_MX> ifpmx)
        {
            fpk = ifpk;
            fpmx = ifpmx;
            info = rinfo;
            InitializeComponent();
        }

        void FormDZFP_Load(object sender, EventArgs e)
        {
            if (fpk.FPZL_DM.Equals(MyEnumType.FPZLBM_3联) && StringUtility.ValiContainsStr(Common.MyEnumType.HY_Arr, fpk.HYMC))
            {
                MyXml usercontrol = new MyXml(Common.MyEnumType.xmlUserControl);
                xml = new MyXml(usercontrol.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", "发票补打", "bm", fpk.FPZL_DM, "uurl1"));
                Common.System_Log.WriteLog(this.Name);
            }
            else
            {
                MyXml usercontrol = new MyXml(Common.MyEnumType.xmlUserControl);
                xml = new MyXml(usercontrol.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", "发票补打", "bm", fpk.FPZL_DM, "uurl"));
            }

            InitPage();
            // The form size follows the background image loaded in InitPage, with 5 and 20 pixels
            // added for the frame.
            this.Width = panelFp.BackgroundImage.Width + 5;
            this.Height = panelFp.BackgroundImage.Height + 20;

            // Only direct children of the panel are checked, and types are matched by exact name,
            // so subclasses of TextBox or ComboBox stay editable.
            foreach (Control c in panelFp.Controls)
            {
                string typeName = c.GetType().Name;
                if (typeName == "TextBox")
                {
                    ((TextBox)c).ReadOnly = true;
                }
                else if (typeName == "ComboBox")
                {
                    ((ComboBox)c).Enabled = false;
                }
            }
        }

        //初始化发票页面默认值
        private void InitPage()
        {
            try
            {
                // Clearing first stops a second call from stacking a duplicate set of controls.
                panelFp.Controls.Clear();//重新绘制
                //对panelFp填充页面数据
                xml.LoadCustomControl(panelFp);
                xml.LoadCustomImage(panelFp, "发票补打", fpk.FPZL_DM, "style/style0/");
                LoadPageData();
                try
                {
                    // Expects item rows 1 to 5 named DJ, AMT and JE. Find(...)[0] throws when a
                    // name is absent, and the inner catch logs it so the already loaded page
                    // remains.
                    for (int i = 1; i <= 5; i++)
                    {
                        TextBox tb = (TextBox)panelFp.Controls.Find("DJ" + i.ToString(), false)[0];
                        TextBox tb1 = (TextBox)panelFp.Controls.Find("AMT" + i.ToString(), false)[0];
                        TextBox tb2 = (TextBox)panelFp.Controls.Find("JE" + i.ToString(), false)[0];
                        tb.TextAlign = HorizontalAlignment.Right;
                        tb1.TextAlign = HorizontalAlignment.Right;
                        tb2.TextAlign = HorizontalAlignment.Right;
                    }
                }
                catch (Exception ex) 
                 {
                Common.System_Log.WriteLog(Common.System_Log.LogType.ERROR, "设置单价，数量，金额右对齐,发生异常", ex);
                 }
            }
            catch (Exception ex)
            {
                Common.System_Log.WriteLog(System_Log.LogType.ERROR, "InitPage初始化发票页面发生异常",ex);
            }
        }

        //绑定发票页面打印信息 
        private void LoadPageData()
        {
            // Builds a business object from the type code and industry name to fill the panel. The
            // FP_DM and FPHM lookups throw if absent, and InitPage logs that.
            AbstractFP FP = BussBLL.CreatFPByHY(fpk.FPZL_DM, fpk.HYMC, panelFp, info);
            FP.InitZfChBdFormData();
            TextBox fp_dm = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
            TextBox fphm = (TextBox)panelFp.Controls.Find("FPHM", false)[0];

            fp_dm.ForeColor = Color.Red;
            fp_dm.Font = new Font("宋体",12,FontStyle.Bold);
            fphm.ForeColor = Color.Red;
            fphm.Font = new Font("宋体", 12, FontStyle.Bold);

            //绑定补打发票信息
            FP.BindZfChBdToControl(ref this.fpk, ref this.fpmx, false);
        }
    }
}
