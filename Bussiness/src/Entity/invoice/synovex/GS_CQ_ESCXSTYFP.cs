/*
 * Drives one invoice form laid out on a panel: it binds text boxes from the panel, fills them with
 * placeholder text or values from the login info, checks the buyer, seller and vehicle fields, and
 * copies the boxes into one WLFP_FPK header and exactly one WLFP_FPK_MX detail row. The
 * constructor must run first, since it binds EXTPROP6, EXTPROP7, EXTPROP8 and JQBH, which later
 * methods use directly. Event handlers keep the grey placeholder styling, move focus on Enter and
 * keep HJDX in step with HJJE. Stored voided, reversed or greyed invoices are written back into
 * the same controls, with amounts negated when IsCH accepts the status code.
 */
using BussinessTool;
using Model.login;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bussiness.Entity.invoice.synovex
{
    public class GS_CQ_ESCXSTYFP : FP
    {
        private string m_strDefau = "-";

        public GS_CQ_ESCXSTYFP(Panel p, LoginInfo l, string fpzlbm)
            : base(p, l, fpzlbm)
        {
            // Find with false searches only the panel's direct children, and indexing [0] throws
            // if no control has that name, so each of these four boxes must sit directly on the
            // panel.
            EXTPROP6 = (TextBox)panelFp.Controls.Find("EXTPROP6", false)[0];
            EXTPROP7 = (TextBox)panelFp.Controls.Find("EXTPROP7", false)[0];
            EXTPROP8 = (TextBox)panelFp.Controls.Find("EXTPROP8", false)[0];
            JQBH = (TextBox)panelFp.Controls.Find("JQBH", false)[0];
        }

        #region 打印

        /// <summary>
        /// Returns true, so detail rows get no extra checks here.
        /// </summary>
        public override bool IsValid_FPK_MXEx()
        {
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a message,
        /// focuses that box and returns false; only when every field passes is true returned.
        /// </summary>
        public override bool IsValid_FPKEx()
        {
            //买方单位代码/身份证号码
            if (IsNullForTextBox(FKFZJHM))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入买方单位代码/身份证号码！");
                FKFZJHM.Focus();
                return false;
            }
            else if ((FKFZJHM.Text.Length < 15) || (FKFZJHM.Text.Length > 18))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "买方单位代码/身份证号码长度为15到18位！");
                FKFZJHM.Focus();
                return false;
            }
            //买方买方地址
            if (IsNullForTextBox(FKDWDZ))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入买方买方单位/个人地址！");
                FKDWDZ.Focus();
                return false;
            }
            //买方电话
            if (IsNullForTextBox(FKFLXDH))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入买方电话！");
                FKFLXDH.Focus();
                return false;
            }
            //卖方名称
            if (IsNullForTextBox(SKFMC))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入卖方单位/个人！");
                SKFMC.Focus();
                return false;
            }
            //卖方单位代码/身份证号码
            if (IsNullForTextBox(SKFZJHM))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入卖方单位代码/身份证号码！");
                SKFZJHM.Focus();
                return false;
            }
            else if ((SKFZJHM.Text.Length < 15) || (SKFZJHM.Text.Length > 18))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "卖方单位代码/身份证号码长度为15到18位！");
                SKFZJHM.Focus();
                return false;
            }
            //卖方地址
            if (IsNullForTextBox(SKDWDZ))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入卖方买方单位/个人地址！");
                SKDWDZ.Focus();
                return false;
            }
            //卖方电话
            if (IsNullForTextBox(SKFLXDH))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入卖方电话！");
                SKFLXDH.Focus();
                return false;
            }
            //车牌照号
            if (IsNullForTextBox(YSGJ))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入车牌照号！");
                YSGJ.Focus();
                return false;
            }
            //登记证号
            if (IsNullForTextBox(XHG))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入登记证号！");
                XHG.Focus();
                return false;
            }
            //车辆类型
            if (IsNullForTextBox(EXTPROP6))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入车辆类型！");
                EXTPROP6.Focus();
                return false;
            }
            //车架号/车辆识别代码
            if (IsNullForTextBox(SWJG_DM))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入车架号/车辆识别代码！");
                SWJG_DM.Focus();
                return false;
            }
            //厂牌型号
            if (IsNullForTextBox(JFD))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入厂牌型号！");
                JFD.Focus();
                return false;
            }
            //车辆管理机构
            if (IsNullForTextBox(SKFZJLX))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "请输入转入地车辆管理所名称！");
                SKFZJLX.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Trims first, so an entry of only spaces counts as empty. Text equal to the TISHI_请输入
        /// placeholder also fails, because an untouched box still shows that placeholder.
        /// </summary>
        public override bool IsVliad_FKFMC()
        {
            if ((FKFMC.Text.Trim().Length == 0) || FKFMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901007, "请输入买方单位/个人！");
                FKFMC.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Order matters here: a few boxes are first set to TISHI_SPACE, then the loop gives every
        /// name in GetInitInputControls the grey placeholder, and only then are SWDJH, EXTPROP8,
        /// EXTPROP4, EXTPROP5 and EXTPROP2 overwritten with login values in black. Moving the login
        /// assignments above the loop would hide them under the placeholder.
        /// </summary>
        public override void InitFormDataEx()
        {
            panelFp.Controls.Find("EXTPROP6", false)[0].Text = CommonBLL.TISHI_SPACE;
            panelFp.Controls.Find("EXTPROP7", false)[0].Text = CommonBLL.TISHI_SPACE;
            panelFp.Controls.Find("EXTPROP8", false)[0].Text = CommonBLL.TISHI_SPACE;
            panelFp.Controls.Find("JQBH", false)[0].Text = CommonBLL.TISHI_SPACE;
            FKFMC.Text = "";
            BZ.Text = "";
            // JQBH is not in the placeholder list, so this value from the login info stays as set.
            JQBH.Text = info.Jsp_Jqbh;
            // SKFZJHM is in the placeholder list, so the loop below replaces this TISHI_SPACE with
            // the placeholder.
            panelFp.Controls.Find("SKFZJHM", false)[0].Text = CommonBLL.TISHI_SPACE;

            string[] arr = GetInitInputControls;

            Control ctl = null;

            foreach (var item in arr)
            {
                // Throws if any listed name is not a direct child of the panel.
                ctl = panelFp.Controls.Find(item, false)[0];
                ctl.Text = CommonBLL.TISHI_请输入;
                ctl.ForeColor = System.Drawing.Color.LightGray;
            }

            SWDJH.Text = info.Nsr_SBH;
            SWDJH.ForeColor = System.Drawing.Color.Black;

            EXTPROP8.Text = info.Nsr_skfmc;
            EXTPROP8.ForeColor = System.Drawing.Color.Black;

            EXTPROP4.Text = info.Nsr_KHYHMC;
            EXTPROP4.ForeColor = System.Drawing.Color.Black;
            EXTPROP5.Text = info.Nsr_KHYHZH;
            EXTPROP5.ForeColor = System.Drawing.Color.Black;
            EXTPROP2.Text = info.Nsr_DJZCDZ;
            EXTPROP2.ForeColor = System.Drawing.Color.Black;

            // SWJGMC is cleared rather than given a placeholder, since it is not in the list.
            SWJGMC.Text = "";
        }

        /// <summary>
        /// Names of the 21 boxes that start with grey placeholder text. A new array is built on
        /// every read, so callers may change it without side effects.
        /// </summary>
        private string[] GetInitInputControls
        {
            get
            {
                string[] arr = new string[21];
                arr[0] = "FKFMC";
                arr[1] = "FKFZJHM";
                arr[2] = "FKDWDZ";
                arr[3] = "FKFLXDH";
                arr[4] = "SKFMC";
                arr[5] = "SKFZJHM";
                arr[6] = "SKDWDZ";
                arr[7] = "SKFLXDH";
                arr[8] = "YSGJ";
                arr[9] = "XHG";
                arr[10] = "EXTPROP6";
                arr[11] = "SWJG_DM";
                arr[12] = "JFD";
                arr[13] = "HYMC";
                arr[14] = "DJXH";
                arr[15] = "EXTPROP8";
                arr[16] = "SWDJH";
                arr[17] = "EXTPROP2";
                arr[18] = "GSDJH";
                arr[19] = "BZ";
                arr[20] = "SKFZJLX";
                return arr;
            }
        }

        /// <summary>
        /// Copies the same names into a List so MyEvent_Enter can test membership with Contains. It
        /// is rebuilt on each access.
        /// </summary>
        private List<string> GetInitInputCtl
        {
            get
            {
                List<string> arr = new List<string>();
                string ctl;
                foreach (var item in GetInitInputControls)
                {
                    ctl = item;
                    arr.Add(ctl);
                }
                return arr;
            }
        }

        /// <summary>
        /// 取发票开票信息
        /// </summary>
        /// <returns></returns>
        public override Model.WLFP_FPK SetFpkbyFpzlbmEx(Model.WLFP_FPK fpk)
        {
            fpk.EXTPROP6 = CommonBLL.SetTISHIString(EXTPROP6.Text);
            fpk.EXTPROP7 = CommonBLL.SetTISHIString(EXTPROP7.Text);
            fpk.EXTPROP8 = CommonBLL.SetTISHIString(EXTPROP8.Text);
            fpk.Jqbh = CommonBLL.SetTISHIString(JQBH.Text);
            fpk.NSRSBH = panelFp.Controls.Find("SKFZJHM", false)[0].Text;
            fpk.DJXH = info.Nsr_SBH;
            return fpk;
        }

        /// <summary>
        /// 取发票明细信息
        /// </summary>
        /// <returns></returns>
        public override List<Model.WLFP_FPK_MX> SetFpkmxbyFpzlbm()
        {
            List<Model.WLFP_FPK_MX> list = new List<Model.WLFP_FPK_MX>();
            Model.WLFP_FPK_MX fpMx;
            fpMx = new Model.WLFP_FPK_MX();
            fpMx.XH = "1";
            fpMx.FP_DM = FP_DM.Text;
            fpMx.FPHM = FPHM.Text;
            // The rate text is converted by Format_Percent and stored as its string form.
            fpMx.SL_1 = CommonBLL.Format_Percent(panelFp.Controls.Find("SL_1", false)[0].Text).ToString();
            fpMx.SE = CommonBLL.SetTISHIString(panelFp.Controls.Find("SE", false)[0].Text);
            fpMx.JE = CommonBLL.SetTISHIString(panelFp.Controls.Find("HJJE", false)[0].Text);
            fpMx.PM_DM = CommonBLL.SetTISHIString(panelFp.Controls.Find("PM_DM", false)[0].Text);
            fpMx.JLDWMC = CommonBLL.SetTISHIString(panelFp.Controls.Find("JLDWMC", false)[0].Text);
            fpMx.PMMC = "二手车销售";
            list.Add(fpMx);
            return list;
        }
        #endregion

        #region 控件事件

        /// <summary>
        /// Only a control whose runtime type name is exactly "TextBox" is handled, so a subclass
        /// with another name is ignored. Boxes outside the placeholder list keep their colour on
        /// focus.
        /// </summary>
        public override void MyEvent_Enter(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox ctl = (TextBox)sender;
                if (GetInitInputCtl.Contains((ctl.Name)))
                {
                    FPEvent.SetTextColorToBlack(ctl);
                }
            }
        }

        /// <summary>
        /// FP_DM and FPHM return early, so they never get the grey style.
        /// </summary>
        public override void MyEvent_Leave(object sender, EventArgs e)
        {
            //发票代码和发票号码没修改成过虚化的样式
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox ctl = (TextBox)sender;
                if (ctl.Name == "FP_DM" || ctl.Name == "FPHM")
                {
                    return;
                }

                // This list is longer than the placeholder list. It also covers EXTPROP1,
                // EXTPROP3, ZHG, EXTPROP7 and SWJGMC, but leaves out SKFZJLX.
                switch (ctl.Name)
                {
                    case "FKFMC":
                    case "FKFZJHM":
                    case "FKDWDZ":
                    case "FKFLXDH":
                    case "SKFMC":
                    case "SKFZJHM":
                    case "SKDWDZ":
                    case "SKFLXDH":
                    case "YSGJ":
                    case "XHG":
                    case "EXTPROP6":
                    case "SWJG_DM":
                    case "JFD":
                    case "HYMC":
                    case "EXTPROP1":
                    case "EXTPROP3":
                    case "DJXH":
                    case "ZHG":
                    case "EXTPROP7":
                    case "EXTPROP8":
                    case "SWDJH":
                    case "EXTPROP2":
                    case "SWJGMC":
                    case "GSDJH":
                    case "BZ":
                        FPEvent.SetTextColorToLightGray(ctl, false);
                        break;
                    case "HJJE":
                        // HJJE gets the numeric variant of the grey styling.
                        FPEvent.SetTextColorToLightGrayAndNum(ctl, false);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Enter moves focus along a fixed chain: the JDFPDM combo box to JDFPHM, then JDFPHM to
        /// FKFMC. Enter on other controls does nothing here.
        /// </summary>
        public override void MyEvent_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox ctl = (TextBox)sender;
                if (e.KeyValue == (int)Keys.Enter)//按下“enter”
                {
                    if (ctl.Name == "JDFPHM")
                    {
                        panelFp.Controls.Find("FKFMC", false)[0].Focus();
                    }
                }
            }
            else if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox ctl = (ComboBox)sender;
                if (e.KeyValue == (int)Keys.Enter)//按下“enter”
                {
                    if (ctl.Name == "JDFPDM")
                    {
                        panelFp.Controls.Find("JDFPHM", false)[0].Focus();
                    }
                }
            }
        }

        /// <summary>
        /// JDFPHM is mirrored into FPHM on every keystroke, so the two always hold the same text.
        /// </summary>
        public override void MyEvent_TextChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox ctl = (TextBox)sender;
                if (ctl.Name == "JDFPHM")
                {
                    panelFp.Controls.Find("FPHM", false)[0].Text = ctl.Text;
                }
                else if (ctl.Name == "HJJE")
                {
                    decimal jxmxHjje = 0;
                    // For example, "1200.50" parses, and HJDX gets the ToChineseMoneyFu text of
                    // 1200.50. If the text does not parse, HJJE itself is replaced with
                    // TISHI_STR_NUM2. Setting Text to a different value raises TextChanged again,
                    // so the handler re-runs with the new value.
                    if (decimal.TryParse(panelFp.Controls.Find("HJJE", false)[0].Text, out jxmxHjje) == true)
                    {
                        panelFp.Controls.Find("HJDX", false)[0].Text = CommonBLL.ToChineseMoneyFu(jxmxHjje);
                    }
                    else
                    {
                        panelFp.Controls.Find("HJJE", false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                }

            }
        }

        public override void MyEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public override void MyEvent_DoubleClick(object sender, EventArgs e)
        {
        }

        public override void MyEvent_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 处理作废、红冲、变灰的显示问题

        /// <summary>
        /// Calls the base class first, then sets the five detail boxes to TISHI_NULL so no earlier
        /// amounts remain visible.
        /// </summary>
        public override void InitZfChBdFormData()
        {
            base.InitZfChBdFormData();
            panelFp.Controls.Find("JE", false)[0].Text = CommonBLL.TISHI_NULL;
            panelFp.Controls.Find("JLDWMC", false)[0].Text = CommonBLL.TISHI_NULL;
            panelFp.Controls.Find("PM_DM", false)[0].Text = CommonBLL.TISHI_NULL;
            panelFp.Controls.Find("SL_1", false)[0].Text = CommonBLL.TISHI_NULL;
            panelFp.Controls.Find("SE", false)[0].Text = CommonBLL.TISHI_NULL;
        }

        /// <summary>
        /// 将作废、红冲、变灰的发票数据绑定至发票控件
        /// </summary>
        /// <param name="fpk"></param>
        /// <param name="list"></param>
        public override bool BindZfChBdToControlEx(Model.WLFP_FPK fpk, List<Model.WLFP_FPK_MX> list, bool isCh)
        {
            try
            {
                if (fpk != null)
                {
                    panelFp.Controls.Find("EXTPROP6", false)[0].Text = fpk.EXTPROP6;
                    panelFp.Controls.Find("EXTPROP7", false)[0].Text = fpk.EXTPROP7;
                    panelFp.Controls.Find("EXTPROP8", false)[0].Text = fpk.EXTPROP8;
                    panelFp.Controls.Find("JQBH", false)[0].Text = fpk.Jqbh;
                    panelFp.Controls.Find("EXTPROP4", false)[0].Text = fpk.EXTPROP4;
                    panelFp.Controls.Find("EXTPROP5", false)[0].Text = fpk.EXTPROP5;
                    panelFp.Controls.Find("DJXH", false)[0].Text = fpk.DJXH;
                }
                if (list != null)
                {
                    // Only the first row is shown, matching the one row that SetFpkmxbyFpzlbm
                    // builds.
                    Model.WLFP_FPK_MX mx = list[0];
                    panelFp.Controls.Find("SL_1", false)[0].Text = CommonBLL.Format_Percent(mx.SL_1, EnumTypeBLL.PercentType.Percent_2);
                    // The negation also needs a non-null fpk, because the status code comes from
                    // the header.
                    if (fpk != null && IsCH(fpk.FPZT_DM))//发票状态代码
                    {
                        // JE decides for both values. For example, JE "100.00" and SE "3.00"
                        // become "-100.00" and "-3.00". If JE already holds "-100.00", neither
                        // value changes, even when SE has no sign. The change is written into the
                        // row object inside the caller's list.
                        if (mx.JE.IndexOf("-") < 0)//金额
                        {
                            mx.SE = "-" + mx.SE;//税额
                            mx.JE = "-" + mx.JE;//金额
                        }
                    }
                    panelFp.Controls.Find("SE", false)[0].Text = mx.SE;//税额
                    panelFp.Controls.Find("JE", false)[0].Text = mx.JE;//金额

                    panelFp.Controls.Find("PM_DM", false)[0].Text = mx.PM_DM;
                    panelFp.Controls.Find("JLDWMC", false)[0].Text = mx.JLDWMC;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
