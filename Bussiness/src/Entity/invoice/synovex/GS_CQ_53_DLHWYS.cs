/*
 * Runs a form on panelFp that has five detail rows plus header text boxes: it sets the starting
 * values, reacts to focus, key, text, selection and double-click events, checks the entries, and
 * turns the filled rows into WLFP_FPK_MX records and back again. Row i is the set of text boxes
 * PMMCi, DJi, AMTi, JEi, XHi and PM_DMi, and every method reaches them with a non-recursive
 * Controls.Find on panelFp, so these names must be direct children of the panel. One ListView
 * named mylv serves as the drop-down list for FKFMC and for the PMMC boxes, and its position tells
 * the Enter-key and double-click handlers which field opened it. The event handlers act only when
 * MY_FPZLBM equals FPZLBM_3联, and IsXTWCH switches the sign rules in both the text-change filters
 * and IsValid_FPK_MXEx. Typing DJ or AMT rewrites JE from their product, and typing a JE that
 * disagrees with that product zeroes DJ and AMT, with JE's focus keeping the two paths apart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Model;
using Model.login;
using Common;
using BussinessTool;

namespace Bussiness.Entity.invoice.synovex
{

    /// <summary>
    /// Declares no state of its own: panelFp, info, MY_FPZLBM, IsXTWCH and header boxes such as
    /// FKFMC, FP_DM and FPHM come from FP or its ancestors.
    /// </summary>
    public class GS_CQ_53_DLHWYS : FP
    {
        /// <summary>
        /// 在构造函数中传入本张发票的要素panel
        /// </summary>
        /// <param name="p"></param>
        /// <param name="l"></param>
        /// <param name="fpzlbm"></param>
        public GS_CQ_53_DLHWYS(Panel p, LoginInfo l, String fpzlbm)
            : base(p, l, fpzlbm)
        {
        }

        #region 重写基类中的相关方法 任何窗体都要实现

        /// <summary>
        /// 检验开具明细信息
        /// </summary>
        /// <returns></returns>
        public override bool IsValid_FPK_MXEx()
        {
            // mxc counts rows whose PMMC is blank or still TISHI_请输入; it grows at most once per
            // pass, so it can reach 5 only on the last pass, e.g. rows 1 and 2 filled leave mxc at
            // 3 and validation goes on.
            int mxc = 0;//count
            for (int i = 1; i <= 5; i++)
            {
                // Find with searchAllChildren false looks only at panelFp's direct children, and
                // indexing [0] throws IndexOutOfRangeException when the name is absent.
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox XH = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];

                //检验商品明细
                if (PMMC.Text.Trim().Length == 0 || PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    mxc++;
                }
                // Only filled rows have JE checked; Convert.ToDecimal throws FormatException on
                // non-numeric text instead of showing a message.
                if (PMMC.Text.Trim().Length != 0 && !PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    // When IsXTWCH is true every filled row needs a negative JE and a non-empty
                    // PM_DM; JE is tested first, so a row failing both reports only the JE rule.
                    if (IsXTWCH)//红字增票下可为负数
                    {
                        if (Convert.ToDecimal(JE.Text) >= 0)
                        {
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 904012, "[金额]必须为负数！");
                            // A rejected row has AMT, DJ and JE reset to TISHI_STR_NUM2 before
                            // focus moves to JE, so all three figures must be entered again.
                            AMT.Text = CommonBLL.TISHI_STR_NUM2;
                            DJ.Text = CommonBLL.TISHI_STR_NUM2;
                            JE.Text = CommonBLL.TISHI_STR_NUM2;
                            JE.Focus();
                            return false;
                        }
                        if (PM_DM.Text.Trim().Length == 0)
                        {
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 904013, "请选择品目！");
                            PMMC.Focus();
                            return false;
                        }
                    }
                    else//蓝票
                    {
                        // Otherwise JE must be strictly greater than zero, so zero is rejected as
                        // well as negative values.
                        if (Convert.ToDecimal(JE.Text) <= 0)
                        {
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[金额]必须大于0！");
                            AMT.Text = CommonBLL.TISHI_STR_NUM2;
                            DJ.Text = CommonBLL.TISHI_STR_NUM2;
                            JE.Text = CommonBLL.TISHI_STR_NUM2;
                            JE.Focus();
                            return false;
                        }

                    }
                }

                // Only true on the fifth pass with no row filled, since mxc grows at most once per
                // pass.
                if (mxc == 5)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "品目信息不能全部为空！");
                    return false;
                }
            }
            #region 商品税率
            if (!IsXTWCH)
            {
                decimal jeDouble = 0;
                Dictionary<string, decimal> di = new Dictionary<string, decimal>();
                Dictionary<string, string> di2 = new Dictionary<string, string>();
                string keyStr = "";
                for (int i = 1; i <= 5; i++)
                {
                    TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    decimal.TryParse(JE.Text, out jeDouble);
                    TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                    if (PMMC.Text != CommonBLL.TISHI_请输入)
                    {

                        if (di.ContainsKey(keyStr))
                        {
                            di[keyStr] = di[keyStr] + jeDouble;
                            if (!di2[keyStr].Contains(PMMC.Text))
                            {
                                di2[keyStr] = di2[keyStr] + "、" + PMMC.Text;
                            }
                        }
                        else
                        {
                            di.Add( keyStr, jeDouble );
                            di2.Add( keyStr, PMMC.Text );
                        }
                    }
                }
            }
            #endregion
            // Reaching here means at least one row was filled and every filled row passed its sign
            // rule.
            return true;
        }

        /// <summary>
        /// 检验开具发票信息
        /// </summary>
        /// <returns></returns>
        public override bool IsValid_FPKEx()
        {
            // Header fields are checked in a fixed order, and the first one found empty stops
            // validation with code 901010 and takes focus; the test is on the trimmed result of
            // CommonBLL.SetTISHIString, not on the raw Text.
            if (CommonBLL.SetTISHIString(FKFZJHM.Text).Trim().Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请输入收货人纳税人识别号！");
                FKFZJHM.Focus();
                return false;
            }
            if (CommonBLL.SetTISHIString(WSPZH.Text).Trim().Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请输入发货人纳税人识别号！");
                WSPZH.Focus();
                return false;
            }
            if (CommonBLL.SetTISHIString(FKFMC.Text).Trim().Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请输入收货人名称！");
                FKFMC.Focus();
                return false;
            }
            if (CommonBLL.SetTISHIString(JFD.Text).Trim().Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请输入发货人名称！");
                JFD.Focus();
                return false;
            }

            if (CommonBLL.SetTISHIString(XHG.Text).Trim().Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请输入起始地、经由、到达地！");
                XHG.Focus();
                return false;
            }
            if (CommonBLL.SetTISHIString(YSGJ.Text).Trim().Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请输入车种车号！");
                YSGJ.Focus();
                return false;
            }
            if (CommonBLL.SetTISHIString(SHKHSJ.Text).Trim().Length == 0)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请输入车船吨位！");
                SHKHSJ.Focus();
                return false;
            }

            // One of rad1 and rad2 must be checked; on this failure no control receives focus.
            RadioButton raSKFBS = (RadioButton)panelFp.Controls.Find("rad1", false)[0];
            RadioButton raFKFBS = (RadioButton)panelFp.Controls.Find("rad2", false)[0];
            if (!raSKFBS.Checked && !raFKFBS.Checked)
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901010, "请选择受票方！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        public override void InitFormDataEx()
        {
            // These header boxes start in the light-grey style that MyEvent_Leave restores and
            // MyEvent_Enter replaces with black while a box has focus.
            FPEvent.SetTextColorToLightGray(FKFMC, false);
            FPEvent.SetTextColorToLightGray(BZ, false);
            FPEvent.SetTextColorToLightGray(FKFZJHM, false);
            FPEvent.SetTextColorToLightGray(SKDWDZ, false);
            FPEvent.SetTextColorToLightGray(FKDWDZ, false);
            FPEvent.SetTextColorToLightGray(WSPZH, false);
            FPEvent.SetTextColorToLightGray(JFD, false);
            FPEvent.SetTextColorToLightGray(XHG, false);
            FPEvent.SetTextColorToLightGray(ZHG, false);
            FPEvent.SetTextColorToLightGray(YSGJ, false);
            FPEvent.SetTextColorToLightGray(SHKHSJ, false);

            //购方客户类型可选择内容
            JDFKFZJLX.Items.Clear();
            // JDFKFZJLX gets three fixed entries, and SelectedIndex -1 leaves none chosen until
            // the user picks one.
            JDFKFZJLX.Items.Add("组织机构代码");
            JDFKFZJLX.Items.Add("纳税人识别号");
            JDFKFZJLX.Items.Add(MyEnumType.SFZHM);
            JDFKFZJLX.SelectedIndex = -1;

            for (int i = 1; i <= 5; i++)
            {
                TextBox XH = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0]; ;
                TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0]; ;
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                // XHi gets the row number i, PMMC gets TISHI_请输入 and the three figures
                // TISHI_STR_NUM2; validation and SetFpkmxbyFpzlbmEx treat a PMMC still equal to
                // TISHI_请输入 as an empty row.
                XH.Text = i.ToString();
                PMMC.Text = CommonBLL.TISHI_请输入;
                AMT.Text = CommonBLL.TISHI_STR_NUM2;
                DJ.Text = CommonBLL.TISHI_STR_NUM2;
                JE.Text = CommonBLL.TISHI_STR_NUM2;

                // Called once per row with the same arguments and null sender and e.
                FPEvent.SetTextColorLightGray_Five(info, panelFp, null, null, MY_FPZLBM);
                AMT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                DJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                JE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            }
        }


        /// <summary>
        /// 窗体设置FPK
        /// </summary>
        /// <param name="fpk">发票开具信息</param>
        /// <returns></returns>
        public override WLFP_FPK SetFpkbyFpzlbmEx(WLFP_FPK fpk)
        {
            // The header record is filled entirely by the base implementation.
            return base.SetFpkbyFpzlbmEx(fpk);
        }

        /// <summary>
        /// 窗体设置FPKMX
        /// </summary>
        /// <param name="list">发票明细</param>
        /// <returns></returns>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        {
            // xh counts the records appended so far; filled rows keep their own XH text, and xh is
            // used only to number the ZKL record.
            int xh = 0;
            for (int i = 1; i <= 5; i++)
            {
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox XH = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                // Rows whose PMMC is blank or still TISHI_请输入 are skipped, so rows 1 and 3 filled
                // give two records whose XH values are "1" and "3".
                if (PMMC.Text.Trim().Length != 0 && !PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    xh++;
                    WLFP_FPK_MX fpkmx = new WLFP_FPK_MX();
                    fpkmx.FP_DM = FP_DM.Text;
                    fpkmx.FPHM = FPHM.Text;
                    fpkmx.PMMC = PMMC.Text;
                    // AMT's text goes into Sl; all figures are copied as text without parsing.
                    fpkmx.Sl = AMT.Text;
                    fpkmx.DJ = DJ.Text;
                    fpkmx.JE = JE.Text;
                    fpkmx.XH = XH.Text;
                    fpkmx.PM_DM = PM_DM.Text;
                    fpkmx.HY_DM = CommonBLL.TISHI_NULL;
                    fpkmx.HY_MC = CommonBLL.TISHI_NULL;
                    fpkmx.ZSXM_DM = CommonBLL.TISHI_NULL;
                    fpkmx.ZSPM_DM =CommonBLL.TISHI_NULL;
                    list.Add(fpkmx);
                }
            }
            // ZKL and ZKE are read into the locals XKL and XKE; a record is added only when ZKL is
            // neither "" nor exactly "0", so other text such as "0.0" still adds one.
            TextBox XKL = (TextBox)panelFp.Controls.Find("ZKL", false)[0];
            TextBox XKE = (TextBox)panelFp.Controls.Find("ZKE", false)[0];
            if (XKL.Text != "" && XKL.Text != "0")
            {
                xh++;
                WLFP_FPK_MX fpkmx = new WLFP_FPK_MX();
                fpkmx.FP_DM = FP_DM.Text;
                fpkmx.FPHM = FPHM.Text;
                // PMMC is built as 折扣( + ZKL + %) and JE takes ZKE, with Sl, DJ and PM_DM empty;
                // e.g. rows 1 and 2 filled with ZKL "10" give a third record with XH "3" and PMMC
                // "折扣(10%)". BindZfChBdToControlEx reads ZKL back out of exactly this format.
                fpkmx.PMMC = "折扣(" + XKL.Text + "%)";
                fpkmx.Sl = "";
                fpkmx.DJ = "";
                fpkmx.JE = XKE.Text;
                fpkmx.XH = xh.ToString();
                fpkmx.PM_DM = "";
                fpkmx.HY_DM = CommonBLL.TISHI_NULL;
                fpkmx.HY_MC = CommonBLL.TISHI_NULL;
                fpkmx.ZSXM_DM = CommonBLL.TISHI_NULL;
                fpkmx.ZSPM_DM = CommonBLL.TISHI_NULL;
                list.Add(fpkmx);
            }
            // The list passed in is appended to and returned, so entries already in it stay ahead
            // of the new ones.
            return list;
        }

        /// <summary>
        /// 窗体中的控件鼠标进入事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public override void MyEvent_MouseEnter(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 窗体中的控件鼠标离开事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public override void MyEvent_MouseLeave(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 窗体中的单选框改变事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public override void MyEvent_CheckedChanged(Object sender, EventArgs e)
        {
            // The test is on the exact runtime type name, so a subclass of RadioButton is ignored.
            // Both rad1 and rad2 are read again instead of using r, so the result depends only on
            // which one is checked when the event runs, not on which button raised it.
            if (sender.GetType().Name.Equals("RadioButton"))
            {
                RadioButton r = (RadioButton)sender;

                RadioButton raSKFBS = (RadioButton)panelFp.Controls.Find("rad1", false)[0];
                RadioButton raFKFBS = (RadioButton)panelFp.Controls.Find("rad2", false)[0];
                if (raSKFBS.Checked)
                {
                    // With rad1 checked, FKFZJHM is paired with SKDWDZ and FKFMC with FKDWDZ in
                    // SetTextByText; with rad2 checked, WSPZH and JFD are used instead. Either way
                    // SKDWDZ and FKDWDZ are turned black.
                    FPEvent.SetTextByText(FKFZJHM, SKDWDZ);
                    FPEvent.SetTextByText(FKFMC, FKDWDZ);
                    FPEvent.SetTextColorToBlack(SKDWDZ);
                    FPEvent.SetTextColorToBlack(FKDWDZ);
                }
                if (raFKFBS.Checked)
                {
                    FPEvent.SetTextByText(WSPZH, SKDWDZ);
                    FPEvent.SetTextByText(JFD, FKDWDZ);
                    FPEvent.SetTextColorToBlack(SKDWDZ);
                    FPEvent.SetTextColorToBlack(FKDWDZ);
                }
            }
        }

        /// <summary>
        /// 窗体中所有控件获取焦点事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public override void MyEvent_Enter(Object sender, EventArgs e)
        {

            // Focus handling applies only when MY_FPZLBM is FPZLBM_3联; for any other value,
            // entering a control changes nothing here.
            if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox t = (TextBox)sender;
                    // Entering FKFMC or a PMMC box opens mylv through mode 1 of the matching list
                    // call, while entering any other text box or a combo hides mylv, so at most
                    // one field's list is open.
                    if (t.Name == "FKFMC")
                    {
                        FPEvent.SetTextColorToBlack(t);
                        FPEvent.ListWLDW(info, panelFp, t, 1);
                    }
                    else
                        if (t.Name.Length == 5 && t.Name.Substring(0, 4) == "PMMC")
                        {
                            FPEvent.SetTextColorBlack_Five(info, panelFp, sender, e);
                            FPEvent.ListPMXX(info, panelFp, t, 1);
                        }
                        else
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                            FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);

                            // These are the header boxes that InitFormDataEx and MyEvent_Leave
                            // paint light grey; here they turn black for as long as they hold
                            // focus.
                            if (t.Name == "FKFZJHM" || t.Name == "BZ" || t.Name == "SKDWDZ"
                            || t.Name == "FKDWDZ" || t.Name == "WSPZH" || t.Name == "JFD"
                            || t.Name == "XHG" || t.Name == "ZHG" || t.Name == "YSGJ" || t.Name == "SHKHSJ")
                            {
                                FPEvent.SetTextColorToBlack(t);
                            }
                            else if (t.Name == "FP_DM" || t.Name == "FPHM" || t.Name == "HJJE" || t.Name == "HJDX"
                            || t.Name == "KPR")
                            {
                            }
                            else if (t.Name == "SKFMC" || t.Name == "SWJGMC" || t.Name == "DJXH")
                            {
                            }
                        }
                }
                else if (sender.GetType().Name.Equals("ComboBox"))
                {
                    // Combos also hide mylv, so Enter from FKFMC into JDFKFZJLX closes the
                    // ListWLDW list.
                    ComboBox cbox = (ComboBox)sender;
                    panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                }
            }
        }

        /// <summary>
        ///  窗体中所有控件失去焦点事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public override void MyEvent_Leave(Object sender, EventArgs e)
        {
            // Leave mirrors Enter for FPZLBM_3联 only; ZKE and ZKL go to SetZKE and SetZKL when
            // focus leaves them, in addition to the ChangeZKE and ChangeZKL calls made on each
            // text change.
            if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox t = (TextBox)sender;
                    if (t.Name == "ZKE")
                    {
                        FPEvent.SetZKE(sender, panelFp);
                    }
                    else if (t.Name == "ZKL")
                    {
                        FPEvent.SetZKL(sender, panelFp);
                    }
                    else if (t.Name == "FP_DM" || t.Name == "FPHM")
                    {
                    }
                    else if (t.Name == "FKFMC")
                    {
                        // FKFMC returns to light grey, and mylv is kept open only while mylv
                        // itself is the focused control, as after the Down key moves focus into
                        // it.
                        FPEvent.SetTextColorToLightGray(t, false);
                        ListView mylv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        if (!mylv.Focused)
                        {
                            mylv.Visible = false;
                        }
                    }
                    else if (t.Name == "FKFZJHM" || t.Name == "BZ" || t.Name == "SKDWDZ"
                        || t.Name == "FKDWDZ" || t.Name == "WSPZH" || t.Name == "JFD"
                        || t.Name == "XHG" || t.Name == "ZHG" || t.Name == "YSGJ" || t.Name == "SHKHSJ")
                    {
                        FPEvent.SetTextColorToLightGray(t, false);
                    }
                    else if (t.Name.Length == 5 && t.Name.Substring(0, 4) == "PMMC")
                    {
                        // Row boxes restore their grey style through SetTextColorLightGray_Five
                        // with the real sender; PMMC also closes mylv unless mylv is focused.
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                        ListView mylv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        if (!mylv.Focused)
                        {
                            mylv.Visible = false;
                        }
                    }
                    else if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "DJ")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (t.Name.Length == 4 && t.Name.Substring(0, 3) == "AMT")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "JE")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (t.Name == "FP_DM" || t.Name == "FPHM" || t.Name == "HJJE" || t.Name == "HJDX"
                        || t.Name == "KPR")
                    {
                    }
                    else if (t.Name == "SKFMC" || t.Name == "SWJGMC" || t.Name == "DJXH")
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Handles keys for FPZLBM_3联 only, by sender type: text boxes get Enter navigation, list
        /// control on Left and Down, and row clearing on Backspace or Delete; combos get Enter
        /// navigation; mylv gets Enter to apply a choice and Left to close.
        /// </summary>
        public override void MyEvent_KeyDown(Object sender, KeyEventArgs e)
        {
            if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox t = (TextBox)sender;
                    // Enter walks a fixed order: JDFPDM, JDFPHM, FKFMC, JDFKFZJLX, FKFZJHM, then
                    // PMMC, DJ, AMT and JE of each row, and from JE5 on to BZ; the two combo steps
                    // are handled in the ComboBox branch below.
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        //回车
                        if (t.Name == "JDFPHM")
                        {
                            panelFp.Controls.Find("FKFMC", false)[0].Focus();
                        }
                        else if (t.Name == "FKFMC")
                        {
                            panelFp.Controls.Find("JDFKFZJLX", false)[0].Focus();
                        }
                        else if (t.Name == "FKFZJHM")
                        {
                            panelFp.Controls.Find("PMMC1", false)[0].Focus();
                        }
                        else if (t.Name.Length == 5 && t.Name.Substring(0, 4) == "PMMC")
                        {
                            // The row digit is the character after the prefix, so PMMC3 goes to
                            // DJ3, DJ3 to AMT3 and AMT3 to JE3.
                            panelFp.Controls.Find("DJ" + t.Name.Substring(4, 1), false)[0].Focus();
                        }
                        else if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "DJ")
                        {
                            panelFp.Controls.Find("AMT" + t.Name.Substring(2, 1), false)[0].Focus();
                        }
                        else if (t.Name.Length == 4 && t.Name.Substring(0, 3) == "AMT")
                        {
                            panelFp.Controls.Find("JE" + t.Name.Substring(3, 1), false)[0].Focus();
                        }
                        else if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "JE")
                        {
                            // Convert.ToInt32 reads the single digit after JE; JE1 to JE4 move to
                            // the next row's PMMC and JE5 moves to BZ.
                            int i = Convert.ToInt32(t.Name.Substring(2, 1));
                            if (i < 5)
                            {
                                panelFp.Controls.Find("PMMC" + (i + 1).ToString(), false)[0].Focus();
                            }
                            else
                            {
                                //最后一个
                                panelFp.Controls.Find("BZ", false)[0].Focus();
                            }
                        }
                        else
                        {
                        }
                    }
                    else if (e.KeyValue == (int)Keys.Left)
                    {
                        //左
                        if (t.Name == "FKFMC")
                        {
                            // Left closes the open list for FKFMC or a PMMC box without touching
                            // its text.
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        }
                        else if (t.Name.Length == 5 && t.Name.Substring(0, 4) == "PMMC")
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        }
                        else
                        {
                        }
                    }
                    else if (e.KeyValue == (int)Keys.Down)
                    {
                        //下
                        if (t.Name == "FKFMC")
                        {
                            // Down refreshes the ListWLDW list with mode 2, shows mylv and moves
                            // focus into it, so the arrow keys then pick an entry that Enter or a
                            // double-click in mylv applies.
                            FPEvent.ListWLDW(info, panelFp, t, 2);
                            ListView mylv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            mylv.Visible = true;
                            mylv.Focus();
                            mylv.Select();
                        }
                        else if (t.Name.Length == 5 && t.Name.Substring(0, 4) == "PMMC")
                        {
                            // PMMC uses mode 1 here, as on entering the box, while typing in PMMC
                            // uses mode 2.
                            FPEvent.ListPMXX(info, panelFp, t, 1);
                            ListView mylv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            mylv.Visible = true;
                            mylv.Focus();
                            mylv.Select();
                        }
                        else
                        {
                        }
                    }
                    else if (e.KeyValue == 8 || e.KeyValue == (int)Keys.Delete)
                    {
                        //退格键、删除键
                        if (t.Name.Length == 5 && t.Name.Substring(0, 4) == "PMMC")
                        {
                            // KeyValue 8 is Backspace. Either key in a PMMC box clears the whole
                            // name, not one character, and resets DJ, AMT and JE of the same row
                            // to TISHI_STR_NUM2.
                            t.Text = CommonBLL.TISHI_NULL;
                            panelFp.Controls.Find("DJ" + t.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("AMT" + t.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("JE" + t.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                else if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox cbox = (ComboBox)sender;
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        //回车
                        if (cbox.Name == "JDFPDM")
                        {
                            // Enter in JDFPDM moves to JDFPHM, and in JDFKFZJLX moves to FKFZJHM,
                            // closing the gaps in the text-box chain above.
                            panelFp.Controls.Find("JDFPHM", false)[0].Focus();
                        }
                        else if (cbox.Name == "JDFKFZJLX")
                        {
                            panelFp.Controls.Find("FKFZJHM", false)[0].Focus();
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
                else if (sender.GetType().Name.Equals("ListView"))
                {
                    ListView lv = (ListView)sender;
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        //回车
                        TextBox FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                        // mylv is taken as the FKFMC list when it sits at FKFMC's X and 21 pixels
                        // below FKFMC's Y and has a focused item; SetWLDWXX then applies the entry
                        // and the list is not hidden here. In every other case, including that
                        // position with no focused item, the entry goes to SetPMXX and the list is
                        // hidden.
                        if (lv.Location.X == FKFMC.Location.X && lv.Location.Y == FKFMC.Location.Y + 21 && lv.FocusedItem != null)
                        {
                            FPEvent.SetWLDWXX(info, panelFp, lv);
                        }
                        else
                        {
                            FPEvent.SetPMXX(info, panelFp, lv, MY_FPZLBM);
                            lv.Visible = false;
                        }
                    }
                    // Left closes mylv without applying anything.
                    if (e.KeyValue == (int)Keys.Left)
                    {
                        //左
                        lv.Visible = false;
                    }
                    if (e.KeyValue == (int)Keys.Down)
                    {
                        //下
                    }
                }
            }
        }

        /// <summary>
        /// Filters and links field values as they change, for FPZLBM_3联 only: first ZKE, ZKL and
        /// the numeric reset, then at most one field-specific branch.
        /// </summary>
        public override void MyEvent_TextChanged(Object sender, EventArgs e)
        {
            if (MY_FPZLBM == MyEnumType.FPZLBM_3联) 
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox t = (TextBox)sender;
                    if (t.Name == "ZKE")
                    {
                        FPEvent.ChangeZKE(sender, panelFp);
                    }
                    else if (t.Name == "ZKL")
                    {
                        FPEvent.ChangeZKL(sender, panelFp);
                    }
                    else if (t.Name.Substring(0, 2).Equals("DJ") || t.Name.StartsWith("AMT") || t.Name.Substring(0, 2).Equals("JE"))
                    {
                        if (!CommonBLL.IsDecimal(t.Text)) t.Text = CommonBLL.TISHI_STR_NUM2;
                    }

                    if (t.Name == "ZKE" || t.Name == "ZKL")
                    {
                    }
                    else if (t.Name == "JDFPHM")
                    {
                        // Each change to JDFPHM is copied into FPHM, just as a JDFPDM selection is
                        // copied into FP_DM.
                        panelFp.Controls.Find("FPHM", false)[0].Text = t.Text;
                    }
                    else if (t.Name == "FKFMC")
                    {
                        // Typing in FKFMC refreshes the ListWLDW list with mode 2.
                        FPEvent.ListWLDW(info, panelFp, t, 2);
                    }
                    else if (t.Name.Length == 5 && t.Name.Substring(0, 4) == "PMMC")
                    {
                        FPEvent.ListPMXX(info, panelFp, t, 2);
                        TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + t.Name.Substring(4, 1), false)[0];
                        TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + t.Name.Substring(4, 1), false)[0];
                        TextBox JE = (TextBox)panelFp.Controls.Find("JE" + t.Name.Substring(4, 1), false)[0];
                        // A PMMC emptied or set back to TISHI_请输入 resets its row's three figures;
                        // any other text turns the name black and the figures through
                        // SetTextColorToBlackAndNum.
                        if (t.Text.Trim().Length == 0 || t.Text.Trim() == CommonBLL.TISHI_请输入)
                        {
                            DJ.Text = CommonBLL.TISHI_STR_NUM2;
                            AMT.Text = CommonBLL.TISHI_STR_NUM2;
                            JE.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            FPEvent.SetTextColorToBlack(t);
                            FPEvent.SetTextColorToBlackAndNum(DJ);
                            FPEvent.SetTextColorToBlackAndNum(AMT);
                            FPEvent.SetTextColorToBlackAndNum(JE);
                        }
                    }
                    else if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "DJ")
                    {
                        //非红字增票时  禁止输入+-
                        if (!IsXTWCH)
                        {
                            if (t.Text.IndexOf("-") >= 0 || t.Text.IndexOf("+") >= 0)
                            {
                                if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "DJ")
                                {
                                    t.Text = CommonBLL.TISHI_STR_NUM2;
                                    return;
                                }
                            }
                        }
                        if (!CommonBLL.IsNumeric(t.Text))
                        {
                            t.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + t.Name.Substring(2, 1), false)[0];
                            TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + t.Name.Substring(2, 1), false)[0];
                            TextBox JE = (TextBox)panelFp.Controls.Find("JE" + t.Name.Substring(2, 1), false)[0];
                            // JE is rewritten as Format_JE_00(DJ × AMT) only while JE is not
                            // focused, e.g. DJ 12.5 and AMT 4 put Format_JE_00 of 50 into JE. When
                            // the JE branch zeroes DJ and AMT while the user types in JE, this
                            // guard keeps the product from overwriting the typed JE.
                            if (!JE.Focused)
                            {
                                JE.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(DJ.Text) * Convert.ToDecimal(AMT.Text));
                            }
                        }
                    }
                    else if (t.Name.Length == 4 && t.Name.Substring(0, 3) == "AMT")
                    {
                        //禁止输入+-
                        if (t.Text.IndexOf("-") >= 0 || t.Text.IndexOf("+") >= 0)
                        {
                            if (t.Name.Length == 4 && t.Name.Substring(0, 3) == "AMT")
                            {
                                t.Text = CommonBLL.TISHI_STR_NUM2;
                                return;
                            }
                        }
                        if (!CommonBLL.IsNumeric(t.Text))
                        {
                            t.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + t.Name.Substring(3, 1), false)[0];
                            TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + t.Name.Substring(3, 1), false)[0];
                            TextBox JE = (TextBox)panelFp.Controls.Find("JE" + t.Name.Substring(3, 1), false)[0];
                            if (!JE.Focused)
                            {
                                // Same recomputation as the DJ branch, with the row digit taken
                                // after AMT.
                                JE.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(DJ.Text) * Convert.ToDecimal(AMT.Text));
                            }
                        }
                    }
                    else if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "JE")
                    {
                        //非红字增票时  禁止输入+-
                        if (!IsXTWCH)
                        {
                            // JE follows DJ's sign rule: '+' and '-' are refused only when IsXTWCH
                            // is false.
                            if (t.Text.IndexOf("-") >= 0 || t.Text.IndexOf("+") >= 0)
                            {
                                if (t.Name.Length == 3 && t.Name.Substring(0, 2) == "JE")
                                {
                                    t.Text = CommonBLL.TISHI_STR_NUM2;
                                    return;
                                }
                            }
                        }
                        if (!CommonBLL.IsNumeric(t.Text))
                        {
                            t.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + t.Name.Substring(2, 1), false)[0];
                            TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + t.Name.Substring(2, 1), false)[0];
                            TextBox JE = (TextBox)panelFp.Controls.Find("JE" + t.Name.Substring(2, 1), false)[0];
                            //输入的金额会和单价 数量的乘机不符 则 单价数量变为0
                            if (CommonBLL.Format_JE_00(Convert.ToDecimal(DJ.Text) * Convert.ToDecimal(AMT.Text)) != JE.Text)
                            {
                                DJ.Text = CommonBLL.TISHI_STR_NUM2;
                                AMT.Text = CommonBLL.TISHI_STR_NUM2;
                            }
                        }
                        // SetHJJE receives the JE box after every change that gets past the sign
                        // check, including input that was reset to TISHI_STR_NUM2.
                        FPEvent.SetHJJE(info, panelFp, t);
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// For FPZLBM_3联 only: a JDFPDM selection is copied into FP_DM, JDFKFZJLX is passed to
        /// SetKHLXTextByComBoBox and JDHYFL to SetHYXXTextByComBoBox; other combos are ignored.
        /// </summary>
        public override void MyEvent_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox c = (ComboBox)sender;
                    if (c.Name == "JDFPDM")
                    {
                        panelFp.Controls.Find("FP_DM", false)[0].Text = c.Text;
                    }
                    else if (c.Name == "JDFKFZJLX")
                    {
                        FPEvent.SetKHLXTextByComBoBox(info, panelFp, c);
                    }
                    else if (c.Name == "JDHYFL")
                    {
                        FPEvent.SetHYXXTextByComBoBox(info, panelFp, sender, e);
                    }
                    else
                    {
                    }
                }
                else
                {
                }
                return;
            }
        }

        /// <summary>
        /// Uses the same choice rule as Enter in mylv within MyEvent_KeyDown: a list under FKFMC
        /// with a focused item goes to SetWLDWXX, and anything else goes to SetPMXX and is hidden.
        /// </summary>
        public override void MyEvent_DoubleClick(Object sender, EventArgs e)
        {
            if (MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("ListView"))
                {
                    ListView lv = (ListView)sender;
                    TextBox FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    if (lv.Location.X == FKFMC.Location.X && lv.Location.Y == FKFMC.Location.Y + 21 && lv.FocusedItem != null)
                    {
                        FPEvent.SetWLDWXX(info, panelFp, lv);
                    }
                    else
                    {
                        FPEvent.SetPMXX(info, panelFp, lv, MY_FPZLBM);
                        lv.Visible = false;
                    }

                }
            }
        }

        /// <summary>
        /// 红冲增票
        /// </summary>
        public override void InitZfChBdFormData()
        {
            // The base reset runs first, then all six boxes of every row, XH and PM_DM included,
            // are set to TISHI_SPACE, so these row values override whatever the base call left
            // there.
            base.InitZfChBdFormData();
            for (int i = 1; i <= 5; i++)
            {
                TextBox XH = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                XH.Text = CommonBLL.TISHI_SPACE;

                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                PMMC.Text = CommonBLL.TISHI_SPACE;

                TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                AMT.Text = CommonBLL.TISHI_SPACE;

                TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                DJ.Text = CommonBLL.TISHI_SPACE;

                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                JE.Text = CommonBLL.TISHI_SPACE;

                TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                PM_DM.Text = CommonBLL.TISHI_SPACE;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fpk"></param>
        /// <param name="list"></param>
        /// <param name="isCh">红冲标志</param>
        /// <returns></returns>
        public override bool BindZfChBdToControlEx(WLFP_FPK fpk, List<WLFP_FPK_MX> list, bool isCh)
        {
            try
            {
                // fpkJE is true when the header HJJE contains '-', and hzjeStr is true when a
                // detail's JE has none. A detail whose sign differs from the header's is read as
                // the ZKL record, e.g. HJJE "90.00" with a detail JE "-10.00" gives false and
                // false, so that detail fills ZKL and ZKE.
                bool fpkJE = fpk.HJJE.IndexOf("-") > -1;
                bool hzjeStr;
                foreach (WLFP_FPK_MX fpkmx in list)
                {
                    hzjeStr = fpkmx.JE.IndexOf("-") < 0 ? true : false;
                    if ((fpkJE && hzjeStr) || (!(fpkJE || hzjeStr)))
                    {
                        // ZKL is cut from PMMC by dropping the first three and last two
                        // characters, which undoes the 折扣(…%) format from SetFpkmxbyFpzlbmEx:
                        // "折扣(10%)" has length 7, giving Substring(3, 2) = "10". A PMMC shorter
                        // than 6 characters leaves ZKL empty.
                        panelFp.Controls.Find("ZKL", false)[0].Text = fpkmx.PMMC.Length >= 6 ? fpkmx.PMMC.Substring(3, fpkmx.PMMC.Length - 5) : "";
                        panelFp.Controls.Find("ZKE", false)[0].Text = fpkmx.JE;
                        continue;
                    }
                    // Other details land in the row named by their XH text, so XH must be 1 to 5;
                    // any other value makes Find return an empty array, the indexer throws, and
                    // the catch returns false.
                    panelFp.Controls.Find("PMMC" + fpkmx.XH, false)[0].Text = fpkmx.PMMC;
                    if (isCh)
                    {
                        // With isCh true, an unsigned detail gets '-' prefixed to Sl and JE; this
                        // changes the objects in list as well as the controls, and DJ keeps its
                        // sign.
                        if (fpkmx.JE.IndexOf("-") < 0)
                        {
                            fpkmx.Sl = "-" + fpkmx.Sl;
                            fpkmx.JE = "-" + fpkmx.JE;
                        }
                    }
                    panelFp.Controls.Find("AMT" + fpkmx.XH, false)[0].Text = fpkmx.Sl;
                    panelFp.Controls.Find("DJ" + fpkmx.XH, false)[0].Text = fpkmx.DJ;
                    panelFp.Controls.Find("JE" + fpkmx.XH, false)[0].Text = fpkmx.JE;
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a null HJJE, JE or PMMC or a missing row control, ends
                // binding with false, and rows already written keep their new text.
                return false;
            }
        }
        #endregion
    }//end of class
}//end of namespace
