/*
 * Runs one invoice form on the shared panel panelFp: it checks up to five item rows, turns the
 * filled rows and an optional discount into WLFP_FPK_MX records, and loads saved records back for
 * void, reversal or reprint. Every control is found by name with the row number appended
 * (PMMC1–PMMC5, DJn, AMTn, JEn, XHn, PM_DMn), so each method needs those names to exist as direct
 * children of panelFp. The event handlers act only when MY_FPZLBM equals MyEnumType.FPZLBM_普打190.
 * They move focus in a fixed Enter order, keep each row's amount equal to price times quantity,
 * and show or hide the shared mylv list. IsXTWCH switches the amount rules between positive and
 * negative entries.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Common;
using BussinessTool;
using Model.login;
using System.Collections.Generic;
using Model;

namespace Bussiness.Entity.invoice.synovex
{
    /// <summary>
    /// Overrides FP's hooks for this form. panelFp, info, MY_FPZLBM, IsXTWCH and the named controls
    /// FP_DM, FPHM, FKFMC, BZ, FKFZJHM and JDFKFZJLX are not declared here and come from the base
    /// class.
    /// </summary>
    public class GS_CQ_90 : FP
    {
        /// <summary>
        /// Passes the panel, login info and invoice type code straight to the base constructor and
        /// keeps no state of its own.
        /// </summary>
        public GS_CQ_90(Panel p, LoginInfo l, string fpzlbm) : base(p, l, fpzlbm) { }

        #region IsValid_FPK_MXEx:校验发票开票明细表校验
        /// <summary>
        /// IsValid_FPK_MXEx:校验发票开票明细表校验
        /// </summary>
        /// <returns>返回发票开票明细表校验结果</returns>
        public override bool IsValid_FPK_MXEx()
        {
            // The order check after the loop reads this blank-row count.
            int num = 0;
            // Rows 1 to 5 are checked here. A row counts as blank when its name is empty or
            // still shows the placeholder prompt.
            for (int i = 1; i <= 5; i++)
            {
                // Find with false searches only panelFp's direct children, and [0] takes the first
                // match. A missing name gives an empty array, so [0] throws
                // IndexOutOfRangeException. A match that is not a TextBox throws
                // InvalidCastException.
                TextBox TextBoxPMMCi = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox TextBoxAMTi = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox TextBoxDJi = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox TextBoxXHi = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox TextBoxPMDMi = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];

                if (TextBoxPMMCi.Text.Trim().Length == 0 || TextBoxPMMCi.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    num++;
                }

                // Only filled rows get the amount checks. The method returns at the first row that
                // fails, so later rows are not checked and keep their values.
                if (TextBoxPMMCi.Text.Trim().Length != 0 && !TextBoxPMMCi.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    // In IsXTWCH mode the amount must be negative and a PM_DM code must be
                    // present. Otherwise only a positive amount passes, and PM_DM is not checked.
                    if (IsXTWCH)
                    {
                        // Convert.ToDecimal throws FormatException when JE holds text that is not
                        // a number, and nothing here catches it. Example: JE "0" is rejected in
                        // this mode because zero is not negative, while "-12.50" passes on to the
                        // PM_DM check.
                        if (Convert.ToDecimal(TextBoxJEi.Text) >= 0)
                        {

                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 904012, "[金额]必须为负数！");
                            // Before focus moves to the amount box, the failing row's quantity,
                            // price and amount are reset to TISHI_STR_NUM2, so the user re-enters
                            // all three.
                            TextBoxAMTi.Text = CommonBLL.TISHI_STR_NUM2;
                            TextBoxDJi.Text = CommonBLL.TISHI_STR_NUM2;
                            TextBoxJEi.Text = CommonBLL.TISHI_STR_NUM2;
                            TextBoxJEi.Focus();
                            return false;

                        }
                        else if (TextBoxPMDMi.Text.Trim().Length == 0)
                        {
                            // Reached only when the amount is already negative, so the amount
                            // error takes precedence over the missing PM_DM code.
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 904013, "请选择品目！");
                            TextBoxPMMCi.Focus();
                            return false;
                        }
                    }
                    else
                    {
                        // Example: JE "0" or "-5" is rejected here, and "12.50" passes.
                        if (Convert.ToDecimal(TextBoxJEi.Text) <= 0)
                        {
                            // Uses the same reset and focus steps as the negative-mode branch, but
                            // with message code 901011.
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[金额]必须大于0！");
                            TextBoxAMTi.Text = CommonBLL.TISHI_STR_NUM2;
                            TextBoxDJi.Text = CommonBLL.TISHI_STR_NUM2;
                            TextBoxJEi.Text = CommonBLL.TISHI_STR_NUM2;
                            TextBoxJEi.Focus();
                            return false;
                        }
                    }
                }
            }

            // The name boxes are fetched again by fixed name for the order checks below.
            TextBox TextBoxPMMC1 = (TextBox)panelFp.Controls.Find("PMMC1", false)[0];
            TextBox TextBoxPMMC2 = (TextBox)panelFp.Controls.Find("PMMC2", false)[0];
            TextBox TextBoxPMMC3 = (TextBox)panelFp.Controls.Find("PMMC3", false)[0];
            TextBox TextBoxPMMC4 = (TextBox)panelFp.Controls.Find("PMMC4", false)[0];
            TextBox TextBoxPMMC5 = (TextBox)panelFp.Controls.Find("PMMC5", false)[0];

            // num is the count of blank rows among those checked. Each branch below needs the
            // filled rows to come first. One filled row must be row 1, two must be rows 1–2,
            // three rows 1–3 and four rows 1–4. Focus goes to the first blank row that breaks the
            // order.
            if (num == 5)
            {
                // All five rows are blank or still show the placeholder, so no record could be
                // built.
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "品目信息不能全部为空！");
                return false;
            }
            else if (num == 4 && CommonBLL.IsNull_PMMC(TextBoxPMMC1.Text))
            {
                // Example: only row 3 is filled, so num is 4, row 1 is blank, the message shows
                // and PMMC1 gets focus.
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901029, "请按照顺序依此填写品目信息！");
                TextBoxPMMC1.Focus();
                return false;
            }
            else if (num == 3 && (CommonBLL.IsNull_PMMC(TextBoxPMMC1.Text) || CommonBLL.IsNull_PMMC(TextBoxPMMC2.Text)))
            {
                // Example: rows 1 and 3 are filled, so num is 3 and row 2 is blank, and focus
                // lands on PMMC2. One of the two inner tests always matches, because the branch
                // condition already required it.
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901029, "请按照顺序依此填写品目信息！");
                if (CommonBLL.IsNull_PMMC(TextBoxPMMC1.Text))
                {
                    TextBoxPMMC1.Focus();
                    return false;
                }
                if (CommonBLL.IsNull_PMMC(TextBoxPMMC2.Text))
                {
                    TextBoxPMMC2.Focus();
                    return false;
                }
            }
            else if (num == 2 && (CommonBLL.IsNull_PMMC(TextBoxPMMC1.Text) || CommonBLL.IsNull_PMMC(TextBoxPMMC2.Text) || CommonBLL.IsNull_PMMC(TextBoxPMMC3.Text)))
            {
                // Example: rows 1, 2 and 4 are filled, so num is 2 and the first blank among rows
                // 1–3 is PMMC3, which gets focus.
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901029, "请按照顺序依此填写品目信息！");
                if (CommonBLL.IsNull_PMMC(TextBoxPMMC1.Text))
                {
                    TextBoxPMMC1.Focus();
                    return false;
                }
                if (CommonBLL.IsNull_PMMC(TextBoxPMMC2.Text))
                {
                    TextBoxPMMC2.Focus();
                    return false;
                }
                if (CommonBLL.IsNull_PMMC(TextBoxPMMC3.Text))
                {
                    TextBoxPMMC3.Focus();
                    return false;
                }
            }
            else if (num == 1 && (CommonBLL.IsNull_PMMC(TextBoxPMMC1.Text) || CommonBLL.IsNull_PMMC(TextBoxPMMC2.Text) || CommonBLL.IsNull_PMMC(TextBoxPMMC3.Text) || CommonBLL.IsNull_PMMC(TextBoxPMMC4.Text)))
            {
                // With one blank row, the four filled rows must be rows 1–4. Example: row 2 empty
                // and row 5 filled.
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901029, "请按照顺序依此填写品目信息！");
                // Checks rows in order and focuses the first blank name, then returns. When no row
                // is blank (num is 0), none of these branches run and no order check is made.
                foreach (TextBox TextBoxPMMCi in new[] { TextBoxPMMC1, TextBoxPMMC2, TextBoxPMMC3, TextBoxPMMC4 })
                {
                    if (CommonBLL.IsNull_PMMC(TextBoxPMMCi.Text))
                    {
                        TextBoxPMMCi.Focus();
                        return false;
                    }
                }
            }
            if (!IsXTWCH)
            {
                decimal orderAmount = 0;
                Dictionary<string, decimal> kvp = new Dictionary<string, decimal>();
                Dictionary<string, string> kvp1 = new Dictionary<string, string>();
                string pm_dm = "";
                for (int i = 1; i <= 5; i++)
                {
                    TextBox TextBoxPMMCi = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    decimal.TryParse(TextBoxJEi.Text, out orderAmount);
                    TextBox TextBoxPMDMi = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                    if (TextBoxPMMCi.Text != CommonBLL.TISHI_请输入)
                    {
                        if (kvp.ContainsKey(pm_dm))
                        {
                            kvp[pm_dm] += orderAmount;
                            if (!kvp1[pm_dm].Contains(TextBoxPMMCi.Text))
                            {
                                kvp1[pm_dm] += "、" + TextBoxPMMCi.Text;
                            }
                        }
                        else
                        {
                            kvp.Add(pm_dm, orderAmount);
                            kvp1.Add(pm_dm, TextBoxPMMCi.Text);
                        }
                    }
                }
            }
            // Reached when no rule failed, including the case where all five rows are filled.
            return true;
        }
        #endregion

        #region IsValid_FPKEx:发票开票校验
        /// <summary>
        /// IsValid_FPKEx:发票开票校验
        /// </summary>
        /// <returns>返回发票开票校验结果</returns>
        public override bool IsValid_FPKEx()
        {
            // No form-level check is made for this invoice type, so every call returns true and
            // only the row checks in IsValid_FPK_MXEx can reject.
            return true;
        }
        #endregion

        #region InitFormDataEx:初始化表单内容
        /// <summary>
        /// InitFormDataEx:初始化表单内容
        /// </summary>
        public override void InitFormDataEx()
        {
            // The discount amount box starts right-aligned and shows "-".
            TextBox ZKE = (TextBox)panelFp.Controls.Find("ZKE", false)[0];
            ZKE.TextAlign = HorizontalAlignment.Right;
            ZKE.Text = "-";
            // These three boxes start in the light-gray state that MyEvent_Enter and MyEvent_Leave
            // switch to black and back.
            FPEvent.SetTextColorToLightGray(FKFMC, false);
            FPEvent.SetTextColorToLightGray(BZ, false);
            FPEvent.SetTextColorToLightGray(FKFZJHM, false);

            // The list is cleared first, so a second initialisation does not duplicate the three
            // ID-type choices. SelectedIndex -1 leaves none chosen.
            JDFKFZJLX.Items.Clear();
            JDFKFZJLX.Items.Add("组织机构代码");
            JDFKFZJLX.Items.Add("纳税人识别号");
            JDFKFZJLX.Items.Add(MyEnumType.SFZHM);
            JDFKFZJLX.SelectedIndex = -1;

            for (int i = 1; i <= 5; i++)
            {
                TextBox TextBoxXHi = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox TextBoxPMMCi = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox TextBoxAMTi = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox TextBoxDJi = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox TextBoxPMDMi = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                // XH shows the row number 1 to 5. Each name box starts at the TISHI_请输入
                // placeholder, which both the validation and the record building treat as blank.
                TextBoxXHi.Text = i.ToString();
                TextBoxPMMCi.Text = CommonBLL.TISHI_请输入;
                TextBoxAMTi.Text = CommonBLL.TISHI_STR_NUM2;
                TextBoxDJi.Text = CommonBLL.TISHI_STR_NUM2;
                TextBoxJEi.Text = CommonBLL.TISHI_STR_NUM2;

                // Called once on each of the five passes with a null sender and null event args.
                // Its arguments do not depend on i.
                FPEvent.SetTextColorLightGray_Five(info, panelFp, null, null, MY_FPZLBM);

                // The numeric columns are right-aligned, as the discount box is.
                TextBoxAMTi.TextAlign = HorizontalAlignment.Right;
                TextBoxDJi.TextAlign = HorizontalAlignment.Right;
                TextBoxJEi.TextAlign = HorizontalAlignment.Right;
            }
        }
        #endregion

        #region SetFpkbyFpzlbmEx: 初始化发票开票表对象--根据票种加入扩展参数
        /// <summary>
        /// 初始化发票开票表对象--根据票种加入扩展参数
        /// </summary>
        /// <param name="fpk">发票开票表</param>
        /// <returns>发票开票表对象</returns>
        public override Model.WLFP_FPK SetFpkbyFpzlbmEx(Model.WLFP_FPK fpk)
        {
            // Adds nothing for this invoice type and hands fpk to the base implementation
            // unchanged.
            return base.SetFpkbyFpzlbmEx(fpk);
        }
        #endregion

        #region SetFpkmxbyFpzlbmEx:初始化发票开票明细表对象--根据票种加入扩展参数
        /// <summary>
        /// 发票开票明细表－－根据票种加入扩展参数
        /// </summary>
        /// <param name="list">发票开票明细</param>
        /// <returns>发票开票明细对象</returns>
        public override List<Model.WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<Model.WLFP_FPK_MX> list)
        {
            // num also sets the XH of the discount row appended after the item rows.
            int num = 0;
            // Item records are built for rows 1 to 5, skipping blank or placeholder rows. num
            // counts how many were added.
            for (int i = 1; i <= 5; i++)
            {
                TextBox TextBoxPMMCi = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox TextBoxAMTi = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox TextBoxDJi = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox TextBoxXHi = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox TextBoxPMDMi = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                // Uses the same blank test as IsValid_FPK_MXEx, so the records match the rows that
                // passed validation.
                if (TextBoxPMMCi.Text.Trim().Length != 0 && !TextBoxPMMCi.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    num++;
                    WLFP_FPK_MX mx = new WLFP_FPK_MX();
                    // Invoice code and number come from FP_DM and FPHM, which the JDFPDM and
                    // JDFPHM handlers keep in step.
                    mx.FP_DM = FP_DM.Text;
                    mx.FPHM = FPHM.Text;
                    mx.PMMC = TextBoxPMMCi.Text;
                    mx.Sl = TextBoxAMTi.Text;
                    mx.DJ = TextBoxDJi.Text;
                    mx.JE = TextBoxJEi.Text;
                    // XH is copied from the row's own XH box, so each record keeps the number of
                    // the row it came from. BindZfChBdToControlEx uses XH to put it back in the
                    // same row.
                    mx.XH = TextBoxXHi.Text;
                    // In IsXTWCH mode validation has required this code. Otherwise it may be
                    // empty.
                    mx.PM_DM = TextBoxPMDMi.Text;
                    mx.HY_DM = CommonBLL.TISHI_NULL;
                    mx.HY_MC = CommonBLL.TISHI_NULL;
                    mx.ZSXM_DM = CommonBLL.TISHI_NULL;
                    mx.ZSPM_DM = CommonBLL.TISHI_NULL;
                    list.Add(mx);
                }
            }
            TextBox ZKL = (TextBox)panelFp.Controls.Find("ZKL", false)[0];
            TextBox ZKE = (TextBox)panelFp.Controls.Find("ZKE", false)[0];
            // A discount record is added only when ZKL is neither empty nor exactly "0". A value
            // such as "0.0" or " " still counts as set.
            if (ZKL.Text != "" && ZKL.Text != "0")
            {
                // num is bumped first so the discount row's XH follows the item rows. Example:
                // three filled rows give the discount XH "4".
                num++;
                WLFP_FPK_MX mx = new WLFP_FPK_MX();
                mx.FP_DM = FP_DM.Text;
                mx.FPHM = FPHM.Text;
                // Example: ZKL "10" gives "折扣(10%)". BindZfChBdToControlEx recovers the rate by
                // dropping the first three characters and the last two.
                mx.PMMC = "折扣(" + ZKL.Text + "%)";
                mx.Sl = "";
                mx.DJ = "";
                // The amount is ZKE's text as typed. Quantity, price and PM_DM stay empty because
                // the row carries only an amount.
                mx.JE = ZKE.Text;
                mx.XH = num.ToString();
                mx.PM_DM = "";
                mx.HY_DM = CommonBLL.TISHI_NULL;
                mx.HY_MC = CommonBLL.TISHI_NULL;
                mx.ZSXM_DM = CommonBLL.TISHI_NULL;
                mx.ZSPM_DM = CommonBLL.TISHI_NULL;
                list.Add(mx);
            }
            // Returns the same list that was passed in, with the new records appended after any it
            // already held.
            return list;
        }
        #endregion

        #region MyEvent_MouseEnter:鼠标进入事件
        /// <summary>
        /// MyEvent_MouseEnter:鼠标进入事件
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_MouseEnter(object sender, EventArgs e)
        {
        }
        #endregion

        #region MyEvent_MouseLeave:鼠标离开事件
        /// <summary>
        /// MyEvent_MouseLeave:鼠标离开事件
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_MouseLeave(object sender, EventArgs e)
        {
        }
        #endregion

        #region MyEvent_Enter:文本框进入事件
        /// <summary>
        /// MyEvent_Enter:文本框进入事件：1:设置文本框字体颜色、2:判断状态
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_Enter(object sender, EventArgs e)
        {
            // Only this invoice type reacts. For any other type code, entering a control does
            // nothing here.
            if (MY_FPZLBM == MyEnumType.FPZLBM_普打190)
            {
                // The sender is matched by the exact runtime type name, so a subclass of TextBox
                // with another type name falls through.
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox txt = (TextBox)sender;
                    // Entering the payer name turns its text black and fills the shared list
                    // through ListWLDW in mode 1.
                    if (txt.Name == "FKFMC")
                    {
                        FPEvent.SetTextColorToBlack(txt);
                        FPEvent.ListWLDW(info, panelFp, txt, 1);
                    }
                    else if (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC")
                    {
                        // A PMMC box is recognised by its five-character name, e.g. "PMMC4". Its
                        // row turns black and ListPMXX fills the list in mode 1.
                        FPEvent.SetTextColorBlack_Five(info, panelFp, sender, e);
                        FPEvent.ListPMXX(info, panelFp, txt, 1);
                    }
                    else
                    {
                        // Any other box hides mylv, the list shared by FKFMC and the PMMC rows, so
                        // an open list does not linger over other fields.
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;

                        // Other rows go back to light gray before FKFZJHM or BZ is turned black.
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                        if (txt.Name == "FKFZJHM" || txt.Name == "BZ")
                        {
                            FPEvent.SetTextColorToBlack(txt);
                        }
                        else if (txt.Name == "FP_DM" || txt.Name == "FPHM" || txt.Name == "HJJE" ||
                                txt.Name == "HJDX" || txt.Name == "KPR")
                        {
                            return;
                        }
                        else if (txt.Name == "SKFMC" || txt.Name == "SWJGMC" || txt.Name == "DJXH")
                        {
                            return;
                        }
                    }
                }
                else if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox combo = (ComboBox)sender;
                    // Entering a ComboBox also hides the shared list and grays the rows.
                    panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                }
            }
        }
        #endregion

        #region MyEvent_Leave:文本框离开事件
        /// <summary>
        /// MyEvent_Leave:文本框离开事件：1：设置字体颜色
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_Leave(object sender, EventArgs e)
        {
            // Only this invoice type reacts. Other type codes leave all colours and lists
            // unchanged.
            if (MY_FPZLBM == MyEnumType.FPZLBM_普打190)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox txt = (TextBox)sender;
                    if (txt.Name == "ZKE")
                    {
                        // Leaving either discount box hands the whole panel to FPEvent, so the
                        // rate and amount are worked out there and not here.
                        FPEvent.SetZKE(sender, panelFp);
                    }
                    else if (txt.Name == "ZKL")
                    {
                        FPEvent.SetZKL(sender, panelFp);
                    }
                    else if (txt.Name == "FP_DM" || txt.Name == "FPHM")
                    {
                        return;
                    }
                    else if (txt.Name == "FKFMC")
                    {
                        // Leaving the payer name hides the list unless the list itself now has
                        // focus, so a user who arrows into it keeps it open.
                        FPEvent.SetTextColorToLightGray(txt, false);
                        ListView ListViewmylv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        if (!ListViewmylv.Focused) { ListViewmylv.Visible = false; }
                    }
                    else if (txt.Name == "FKFZJHM" || txt.Name == "BZ")
                    {
                        // These two boxes go back to light gray on leaving, matching their state
                        // set in InitFormDataEx.
                        FPEvent.SetTextColorToLightGray(txt, false);
                    }
                    else if (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC")
                    {
                        // Each row column is matched by name length and prefix. Example: "DJ3" has
                        // length 3 and prefix "DJ", and "AMT5" has length 4 and prefix "AMT". All
                        // four columns call the same gray-out helper.
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "DJ")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (txt.Name.Length == 4 && txt.Name.Substring(0, 3) == "AMT")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "JE")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else
                    {
                        if (txt.Name == "FP_DM" || txt.Name == "FPHM" || txt.Name == "HJJE" ||
                            txt.Name == "HJDX" || txt.Name == "KPR") { return; }
                        else if (txt.Name == "SKFMC" || txt.Name == "SWJGMC" || txt.Name == "DJXH") { return; }
                    }
                }
            }
        }
        #endregion

        #region MyEvent_KeyDown:键盘按下事件
        /// <summary>
        /// MyEvent_KeyDown:键盘按下事件：1：判断按下的键、2:查询列表
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_KeyDown(object sender, KeyEventArgs e)
        {
            // Only this invoice type reacts. Other type codes keep the default key handling.
            if (MY_FPZLBM == MyEnumType.FPZLBM_普打190)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox txt = (TextBox)sender;
                    // Enter follows a fixed order: JDFPHM, FKFMC, the JDFKFZJLX combo (handled
                    // below, moving to FKFZJHM), FKFZJHM, then PMMC1. Within a row the order is
                    // PMMC, DJ, AMT, JE.
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        if (txt.Name == "JDFPHM")
                        {
                            panelFp.Controls.Find("FKFMC", false)[0].Focus();
                        }
                        else if (txt.Name == "FKFMC")
                        {
                            panelFp.Controls.Find("JDFKFZJLX", false)[0].Focus();
                        }
                        else if (txt.Name == "FKFZJHM")
                        {
                            panelFp.Controls.Find("PMMC1", false)[0].Focus();
                        }
                        else if (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC")
                        {
                            // The row digit is the fifth character of the name. Example: "PMMC2"
                            // sends focus to "DJ2". Only single-digit rows fit this scheme.
                            panelFp.Controls.Find("DJ" + txt.Name.Substring(4, 1), false)[0].Focus();
                        }
                        else if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "DJ")
                        {
                            // Example: "DJ2" sends focus to "AMT2".
                            panelFp.Controls.Find("AMT" + txt.Name.Substring(2, 1), false)[0].Focus();
                        }
                        else if (txt.Name.Length == 4 && txt.Name.Substring(0, 3) == "AMT")
                        {
                            panelFp.Controls.Find("JE" + txt.Name.Substring(3, 1), false)[0].Focus();
                        }
                        else if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "JE")
                        {
                            // Example: Enter on JE4 moves to PMMC5, and Enter on JE5 leaves the
                            // grid for BZ.
                            int i = Convert.ToInt32(txt.Name.Substring(2, 1));
                            if (i < 5)
                            {
                                panelFp.Controls.Find("PMMC" + (i + 1), false)[0].Focus();
                            }
                            else
                            {
                                panelFp.Controls.Find("BZ", false)[0].Focus();
                            }
                        }
                    }
                    else if (e.KeyValue == (int)Keys.Left)
                    {
                        // Left closes the shared list for the two boxes that open it and is
                        // ignored elsewhere.
                        if (txt.Name == "FKFMC")
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        }
                        else if (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC")
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (e.KeyValue == (int)Keys.Down)
                    {
                        // Down refills the list and moves focus into it so the arrow keys pick an
                        // entry. MyEvent_Leave then sees the list focused and keeps it visible.
                        if (txt.Name == "FKFMC")
                        {
                            // The payer list uses mode 1 and the item list also uses mode 1 here.
                            // MyEvent_TextChanged calls ListPMXX with mode 2.
                            FPEvent.ListWLDW(info, panelFp, txt, 1);
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            lv.Visible = true;
                            lv.Focus();
                            lv.Select();
                        }
                        else if (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC")
                        {
                            FPEvent.ListPMXX(info, panelFp, txt, 1);
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            lv.Visible = true;
                            lv.Focus();
                            lv.Select();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (e.KeyValue == (int)Keys.Back || e.KeyValue == (int)Keys.Delete)
                    {
                        // Backspace or Delete on a name box clears the whole name to TISHI_NULL
                        // and resets that row's price, quantity and amount, not just one
                        // character.
                        if (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC")
                        {
                            txt.Text = CommonBLL.TISHI_NULL;
                            panelFp.Controls.Find("DJ" + txt.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("AMT" + txt.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("JE" + txt.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                        }
                    }
                }
                else if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox combo = (ComboBox)sender;
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        // Combo boxes keep the Enter order: the invoice code goes to the invoice
                        // number, and the ID type goes to the ID number.
                        if (combo.Name == "JDFPDM")
                        {
                            panelFp.Controls.Find("JDFPHM", false)[0].Focus();
                        }
                        else if (combo.Name == "JDFKFZJLX")
                        {
                            panelFp.Controls.Find("FKFZJHM", false)[0].Focus();
                        }
                    }
                }
                else if (sender.GetType().Name.Equals("ListView"))
                {
                    ListView lv = (ListView)sender;
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        // The list counts as the payer list when it sits exactly at FKFMC's X and
                        // 21 pixels below FKFMC's Y with an item focused. In any other position,
                        // or with no focused item, it is treated as the item list.
                        TextBox FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                        if (lv.Location.X == FKFMC.Location.X && lv.Location.Y == FKFMC.Location.Y + 21
                            && lv.FocusedItem != null)
                        {
                            // Unlike the item branch below, the list is not hidden after a payer
                            // is chosen.
                            FPEvent.SetWLDWXX(info, panelFp, lv);
                        }
                        else
                        {
                            // The chosen item is written through SetPMXX, and then the list
                            // closes.
                            FPEvent.SetPMXX(info, panelFp, lv, MY_FPZLBM);
                            lv.Visible = false;
                        }
                    }
                    else if (e.KeyValue == (int)Keys.Left)
                    {
                        // Left closes the list without choosing anything.
                        lv.Visible = false;
                    }
                }
            }
        }
        #endregion

        #region MyEvent_TextChanged:文本框事件
        /// <summary>
        /// MyEvent_TextChanged:文本框事件：1:格式化文本框、2:查询企业信息
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_TextChanged(object sender, EventArgs e)
        {
            // Only this invoice type reacts. Setting Text anywhere below raises TextChanged again
            // with the new value.
            if (MY_FPZLBM == MyEnumType.FPZLBM_普打190)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox txt = (TextBox)sender;
                    // Both discount boxes return straight after their FPEvent handler, so none of
                    // the row rules run for them.
                    if (txt.Name == "ZKE")
                    {
                        FPEvent.ChangeZKE(sender, panelFp);
                        return;
                    }
                    else if (txt.Name == "ZKL")
                    {
                        FPEvent.ChangeZKL(sender, panelFp);
                        return;
                    }
                    else if (txt.Name.Substring(0, 2).Equals("DJ") ||
                             txt.Name.StartsWith("AMT") ||
                             txt.Name.Substring(0, 2).Equals("JE"))
                    {
                        // Any name starting with DJ, AMT or JE whose text is not a decimal is
                        // reset to TISHI_STR_NUM2 before the column rules below run.
                        if (!CommonBLL.IsDecimal(txt.Text))
                            txt.Text = CommonBLL.TISHI_STR_NUM2;
                    }

                    if (txt.Name == "JDFPHM")
                    {
                        // The typed invoice number is mirrored into FPHM, which SetFpkmxbyFpzlbmEx
                        // copies onto each record.
                        panelFp.Controls.Find("FPHM", false)[0].Text = txt.Text;
                    }
                    else if (txt.Name == "FKFMC")
                    {
                        // Every keystroke in the payer name refreshes the shared list.
                        FPEvent.ListWLDW(info, panelFp, txt, 1);
                    }
                    else if (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC")
                    {
                        // The item list is refreshed in mode 2 on each change, unlike the mode 1
                        // used on Enter and Down.
                        FPEvent.ListPMXX(info, panelFp, txt, 2);

                        // Clearing a name, or restoring the placeholder, also resets the row's
                        // price, quantity and amount, so a blank row keeps no stale numbers.
                        if (txt.Text.Trim().Length == 0 || txt.Text.Trim() == CommonBLL.TISHI_请输入)
                        {
                            panelFp.Controls.Find("DJ" + txt.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("AMT" + txt.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("JE" + txt.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                        }
                    }
                    else if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "DJ")
                    {
                        // Outside IsXTWCH mode, any sign in the price resets it. In IsXTWCH mode a
                        // sign is let through.
                        if (!IsXTWCH)
                        {
                            if (txt.Text.IndexOf("-") >= 0 || txt.Text.IndexOf("+") >= 0)
                            {
                                if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "DJ")
                                {
                                    txt.Text = CommonBLL.TISHI_STR_NUM2;
                                    return;
                                }
                            }
                        }
                        // A price that is not numeric is reset. Otherwise JE is recomputed as DJ ×
                        // AMT through Format_JE_00, but only while JE lacks focus, so an amount
                        // being typed is not overwritten. Example: DJ "2.5" and AMT "4" give
                        // Format_JE_00(10.0).
                        if (!CommonBLL.IsNumeric(txt.Text))
                        {
                            txt.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox TextBoxDJi = (TextBox)panelFp.Controls.Find("DJ" + txt.Name.Substring(2, 1), false)[0];
                            TextBox TextBoxAMTi = (TextBox)panelFp.Controls.Find("AMT" + txt.Name.Substring(2, 1), false)[0];
                            TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + txt.Name.Substring(2, 1), false)[0];
                            if (!TextBoxJEi.Focused)
                            {
                                TextBoxJEi.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(TextBoxDJi.Text) * Convert.ToDecimal(TextBoxAMTi.Text));
                            }
                        }
                    }
                    else if (txt.Name.Length == 4 && txt.Name.Substring(0, 3) == "AMT")
                    {
                        // A sign in the quantity is rejected in both modes, since no IsXTWCH test
                        // guards it.
                        if (txt.Text.IndexOf("-") >= 0 || txt.Text.IndexOf("+") >= 0)
                        {
                            if (txt.Name.Length == 4 && txt.Name.Substring(0, 3) == "AMT")
                            {
                                txt.Text = CommonBLL.TISHI_STR_NUM2;
                                return;
                            }
                        }
                        // Uses the same recompute as the price branch, with the row digit taken as
                        // the fourth character, e.g. "AMT3" gives row 3.
                        if (!CommonBLL.IsNumeric(txt.Text))
                        {
                            txt.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox TextBoxDJi = (TextBox)panelFp.Controls.Find("DJ" + txt.Name.Substring(3, 1), false)[0];
                            TextBox TextBoxAMTi = (TextBox)panelFp.Controls.Find("AMT" + txt.Name.Substring(3, 1), false)[0];
                            TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + txt.Name.Substring(3, 1), false)[0];
                            if (!TextBoxJEi.Focused)
                            {
                                TextBoxJEi.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(TextBoxDJi.Text) * Convert.ToDecimal(TextBoxAMTi.Text));
                            }
                        }
                    }
                    else if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "JE")
                    {
                        // Outside IsXTWCH mode, a sign in the amount resets it. In IsXTWCH mode
                        // negative amounts are kept, as IsValid_FPK_MXEx requires.
                        if (!IsXTWCH)
                        {
                            if (txt.Text.IndexOf("-") >= 0 || txt.Text.IndexOf("+") >= 0)
                            {
                                if (txt.Name.Length == 3 && txt.Name.Substring(0, 2) == "JE")
                                {
                                    txt.Text = CommonBLL.TISHI_STR_NUM2;
                                    return;
                                }
                            }
                        }
                        // A numeric amount is compared as text with Format_JE_00(DJ × AMT). On a
                        // mismatch, price and quantity reset and the typed amount stands alone.
                        // Example: DJ "2", AMT "3" and JE typed "7" do not match, so DJ and AMT
                        // reset. Their own TextChanged then skips JE, because JE has focus while
                        // being typed.
                        if (!CommonBLL.IsNumeric(txt.Text))
                        {
                            txt.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox TextBoxDJi = (TextBox)panelFp.Controls.Find("DJ" + txt.Name.Substring(2, 1), false)[0];
                            TextBox TextBoxAMTi = (TextBox)panelFp.Controls.Find("AMT" + txt.Name.Substring(2, 1), false)[0];
                            TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + txt.Name.Substring(2, 1), false)[0];
                            if (CommonBLL.Format_JE_00(Convert.ToDecimal(TextBoxDJi.Text) * Convert.ToDecimal(TextBoxAMTi.Text)) != TextBoxJEi.Text)
                            {
                                TextBoxDJi.Text = CommonBLL.TISHI_STR_NUM2;
                                TextBoxAMTi.Text = CommonBLL.TISHI_STR_NUM2;
                            }
                        }
                        // The total is refreshed after every amount change that got past the sign
                        // check, including a reset to TISHI_STR_NUM2.
                        FPEvent.SetHJJE(info, panelFp, txt);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }
        #endregion

        #region MyEvent_SelectedIndexChanged:下拉框变化事件
        /// <summary>
        /// MyEvent_SelectedIndexChanged:下拉框变化事件
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only this invoice type reacts to combo changes.
            if (MY_FPZLBM == MyEnumType.FPZLBM_普打190)
            {
                if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox combo = (ComboBox)sender;
                    if (combo.Name == "JDFPDM")
                    {
                        // The chosen invoice code is copied into FP_DM, which each record built by
                        // SetFpkmxbyFpzlbmEx reads.
                        panelFp.Controls.Find("FP_DM", false)[0].Text = combo.Text;
                    }
                    else if (combo.Name == "JDFKFZJLX")
                    {
                        // Choosing an ID type hands the combo to FPEvent, which updates the
                        // related text boxes.
                        FPEvent.SetKHLXTextByComBoBox(info, panelFp, combo);
                    }
                    else if (combo.Name == "JDHYFL")
                    {
                        FPEvent.SetHYXXTextByComBoBox(info, panelFp, sender, e);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }
        #endregion

        #region MyEvent_DoubleClick:双击事件
        /// <summary>
        /// MyEvent_DoubleClick:双击事件：1:获取企业信息
        /// MyEvent_DoubleClick:双击事件：2：获取品目信息
        /// </summary>
        /// <param name="sender">触发的对象</param>
        /// <param name="e">事件</param>
        public override void MyEvent_DoubleClick(object sender, EventArgs e)
        {
            // Only this invoice type reacts to double clicks.
            if (MY_FPZLBM == MyEnumType.FPZLBM_普打190)
            {
                if (sender.GetType().Name.Equals("ListView"))
                {
                    ListView lv = (ListView)sender;
                    TextBox FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    // Uses the same payer-or-item position test as the ListView Enter branch of
                    // MyEvent_KeyDown, so a double click and Enter pick an entry the same way.
                    if (lv.Location.X == FKFMC.Location.X && lv.Location.Y == FKFMC.Location.Y + 21
                        && lv.FocusedItem != null)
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
        #endregion

        #region InitZfChBdFormData:初始化发票作废，冲红，补打的表单
        /// <summary>
        /// InitZfChBdFormData:初始化发票作废，冲红，补打的表单
        /// </summary>
        public override void InitZfChBdFormData()
        {
            // Base initialisation runs first. Then all five rows, including the hidden PM_DM codes
            // and the XH numbers, are blanked to TISHI_SPACE before records are bound.
            base.InitZfChBdFormData();

            // This blanking has to come before BindZfChBdToControlEx, which fills only the rows
            // whose XH appears in the list.
            for (int i = 1; i <= 5; i++)
            {
                TextBox TextBoxXHi = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBoxXHi.Text = CommonBLL.TISHI_SPACE;
                TextBox TextBoxPMMCi = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBoxPMMCi.Text = CommonBLL.TISHI_SPACE;
                TextBox TextBoxAMTi = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBoxAMTi.Text = CommonBLL.TISHI_SPACE;
                TextBox TextBoxDJi = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBoxDJi.Text = CommonBLL.TISHI_SPACE;
                TextBox TextBoxJEi = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBoxJEi.Text = CommonBLL.TISHI_SPACE;
                TextBox TextBoxPMDMi = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                TextBoxPMDMi.Text = CommonBLL.TISHI_SPACE;
            }
        }
        #endregion

        #region 发票作废，冲红，补打
        #region BindZfChBdToControlEx:初始化绑定发票表扩展数据
        /// <summary>
        /// BindZfChBdToControlEx:初始化绑定发票表扩展数据
        /// </summary>
        /// <param name="fpk">发票开票表</param>
        public override bool BindZfChBdToControlEx(Model.WLFP_FPK fpk, List<Model.WLFP_FPK_MX> list, Boolean isCh)
        {
            // Any exception, such as a missing control, a null field or an XH outside 1–5, is
            // caught, and false is returned instead.
            try
            {
                // The discount record is found by sign. When the total HJJE is negative, the
                // discount is the record with a non-negative JE. Otherwise it is the one with a
                // negative JE.
                Boolean isZKMX = fpk.HJJE.IndexOf("-") > -1;
                foreach (WLFP_FPK_MX mx in list)
                {
                    Boolean isMX = mx.JE.IndexOf("-") < 0;
                    // Example: HJJE "90", item "100" and discount "-10" make the "-10" record fill
                    // ZKL and ZKE. A PMMC of "折扣(10%)" yields ZKL "10". Other records fill the row
                    // whose suffix is their XH.
                    if ((isZKMX && isMX) || (!isZKMX && !isMX))
                    {
                        ((TextBox)panelFp.Controls.Find("ZKL", false)[0]).Text = (mx.PMMC.Length >= 6) ? mx.PMMC.Substring(3, mx.PMMC.Length - 5) : "";
                        ((TextBox)panelFp.Controls.Find("ZKE", false)[0]).Text = mx.JE;
                    }
                    else
                    {
                        ((TextBox)panelFp.Controls.Find("PMMC" + mx.XH, false)[0]).Text = mx.PMMC;

                        // For a status that IsCH accepts, an item whose amount is not already
                        // negative gets a "-" prefix on both quantity and amount, while the price
                        // is kept. The records in list are changed themselves, not copies.
                        if (IsCH(fpk.FPZT_DM))
                        {
                            if (mx.JE.IndexOf("-") < 0)
                            {
                                mx.Sl = "-" + mx.Sl;
                                mx.JE = "-" + mx.JE;
                            }
                        }
                        ((TextBox)panelFp.Controls.Find("AMT" + mx.XH, false)[0]).Text = mx.Sl;
                        ((TextBox)panelFp.Controls.Find("DJ" + mx.XH, false)[0]).Text = mx.DJ;
                        ((TextBox)panelFp.Controls.Find("JE" + mx.XH, false)[0]).Text = mx.JE;

                    }
                }
                // True means every record was placed without an exception.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #endregion

    }
}
