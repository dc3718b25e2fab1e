/*
 * Runs a WinForms invoice form with five item rows, each made of the text boxes PMMC, JE, XMMC and
 * XMJE with the row digit appended, plus header boxes such as FKFZJHM, FKFMC and WSPZH. Every
 * handler finds row boxes by name through panelFp.Controls.Find, so those twenty boxes and the
 * shared list view mylv must exist on the panel. A name box counts as unset when it is empty or
 * holds CommonBLL.TISHI_请输入, and an amount counts toward the totals only when its text is black.
 * The mylv list serves several boxes; a pick goes to whichever box it sits exactly 21 pixels
 * below. IsValid_FPK_MXEx and IsValid_FPKEx check the rows and header, SetFpkmxbyFpzlbmEx turns
 * filled rows into WLFP_FPK_MX records, and BindZfChBdToControlEx writes such records back into
 * rows by their XH.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BussinessTool;
using System.Drawing;
using Model;
using Model.login;

namespace Bussiness.Entity.invoice.synovex
{
    /// <summary>
    /// Subclass of FP for this invoice layout; it overrides the base hooks for validation, initial
    /// display, detail building, restoring details and the control events of panelFp.
    /// </summary>
    public class GS_CQ_BGDLY:FP
    {
        public GS_CQ_BGDLY(Panel p, LoginInfo l, string fpzlbm)
            : base(p, l, fpzlbm)
        {
        }

        #region   //保存事件

        /// <summary>
        /// 检查品目信息
        /// </summary>
        /// <returns></returns>
         public override Boolean IsValid_FPK_MXEx()
        {
            //检查品目信息是否为空 项目信息是否为空
            Int32 pmxxNum = 0;
            // Each row adds at most 2 to pmxxNum, one for an unset PMMC and one for an unset XMMC,
            // so pmxxNum can reach 10 only on the fifth pass, once all ten name boxes are unset.
            for (int i = 1; i <= 5; i++)
            {
                // Find with false searches only the direct children of panelFp, and [0] throws if
                // the box is missing, so the row boxes must sit directly on the panel.
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox XMMC = (TextBox)panelFp.Controls.Find("XMMC" + i, false)[0];
                TextBox KE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox XMJE = (TextBox)panelFp.Controls.Find("XMJE" + i, false)[0];

                if (PMMC.Text.Trim().Length == 0 || PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    pmxxNum++;
                }

                if (XMMC.Text.Trim().Length == 0 || XMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    pmxxNum++;
                }

                // The amount is checked only when its name box is filled; an unset row keeps
                // whatever amount text it has without complaint.
                if (PMMC.Text.Trim().Length != 0 && !PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    // Convert.ToDecimal throws FormatException on text that is not a number, so
                    // this relies on the TextChanged handler having already reset non-numeric
                    // amounts.
                    if (System.Convert.ToDecimal(KE.Text) <= 0)
                    {
                        // The first row with an amount of zero or less stops validation: the
                        // amount is reset, gets focus, and the all-empty check for later rows is
                        // never reached.
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[业务摘要、通关服务费用]\r\n必须大于0！");
                        KE.Text = CommonBLL.TISHI_STR_NUM2;
                        KE.Focus();
                        return false;
                    }
                }

                if (XMMC.Text.Trim().Length != 0 && !XMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    if (System.Convert.ToDecimal(XMJE.Text) <= 0)
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[代垫费金额]必须大于0！");
                        XMJE.Text = CommonBLL.TISHI_STR_NUM2;
                        XMJE.Focus();
                        return false;
                    }
                }

                // Example: if every PMMC and XMMC box is empty, pmxxNum is 2 after row 1 and 10
                // after row 5, and message 901012 is shown.
                if (pmxxNum == 10)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "品目信息不能全部为空！");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Header check run alongside the row check; the first missing box among FKFZJHM and WSPZH,
        /// as judged by IsNullForTextBox, gets message 901009 and focus.
        /// </summary>
        public override Boolean IsValid_FPKEx()
        {
            if (IsNullForTextBox(FKFZJHM))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入纳税人识别号！");
                FKFZJHM.Focus();
                return false;
            }
            if (IsNullForTextBox(WSPZH))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入付款单位委托书号！");
                WSPZH.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts the form in its starting look: editable header boxes grey, seller fields filled
        /// from the login info, and every row box grey.
        /// </summary>
        public override void InitFormDataEx()
        {
            FPEvent.SetTextColorToLightGray(FKFZJHM,false);
            FPEvent.SetTextColorToLightGray(FKFLXDH,false);
            FPEvent.SetTextColorToLightGray(FKFMC,false);
            FPEvent.SetTextColorToLightGray(WSPZH,false);
            FPEvent.SetTextColorToLightGray(BZ,false);

            // The seller side comes from info, the LoginInfo passed to the constructor, so these
            // boxes show the logged-in taxpayer's details, not anything typed on the form.
            SKFMC.Text = info.Nsr_skfmc;
            NSRSBH.Text = info.Nsr_SBH;
            SKDWDZ.Text = info.Nsr_DJZCDZ;
            SKFLXDH.Text = info.Nsr_skflxdh;
            EXTPROP4.Text = info.Nsr_KHYHMC;
            EXTPROP5.Text = info.Nsr_KHYHZH;
            KPR.Text = info.Nsr_UserName;

            FPEvent.SetTextColorToLightGray(HJJE,false);
            // HJDX shows HJJE in Chinese money words; Convert.ToDecimal throws if HJJE does not
            // hold a number at this point.
            HJDX.Text = CommonBLL.ToChineseMoney(System.Convert.ToDecimal(HJJE.Text));

            for (int i = 1; i <= 5; i++)
            {
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox XMMC = (TextBox)panelFp.Controls.Find("XMMC" + i, false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox XMJE = (TextBox)panelFp.Controls.Find("XMJE" + i, false)[0];

                FPEvent.SetTextColorToLightGray(PMMC,false);
                FPEvent.SetTextColorToLightGray(XMMC,false);
                // Amount boxes use the AndNum variant while the name boxes use the plain grey
                // call.
                FPEvent.SetTextColorToLightGrayAndNum(JE,false);
                FPEvent.SetTextColorToLightGrayAndNum(XMJE,false);
            }
        }

        /// <summary>
        /// The header record needs nothing added for this invoice type, so it is returned as
        /// received.
        /// </summary>
        public override WLFP_FPK SetFpkbyFpzlbmEx(WLFP_FPK fpk)
        {
            return fpk;
        }

        /// <summary>
        /// Adds one detail record per row whose PMMC is filled; a row with only XMMC filled adds
        /// nothing, and the records are appended to the list passed in.
        /// </summary>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        {
            // jsxmxh numbers only the filled rows, so XH runs 1, 2, 3 without gaps. Example: if
            // only rows 1 and 3 are filled, they get XH "1" and "2".
            Int32 jsxmxh = 0;
            for (int i = 1; i <= 5; i++)
            {
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox XMMC = (TextBox)panelFp.Controls.Find("XMMC" + i, false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                TextBox XMJE = (TextBox)panelFp.Controls.Find("XMJE" + i, false)[0];

                if (PMMC.Text.Trim().Length != 0 && !PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {

                    jsxmxh++;
                    WLFP_FPK_MX fpkmx = new WLFP_FPK_MX();
                    fpkmx.FP_DM = this.FP_DM.Text;
                    fpkmx.FPHM = this.FPHM.Text;
                    fpkmx.PMMC = PMMC.Text;
                    // Sl and DJ are not entered on this form and are both set to
                    // CommonBLL.TISHI_STR_NUM2; the row's value travels in JE.
                    fpkmx.Sl = CommonBLL.TISHI_STR_NUM2;
                    fpkmx.DJ = CommonBLL.TISHI_STR_NUM2;
                    fpkmx.JE = JE.Text;
                    // The XMMC and XMJE pair of the same row rides on the same record as JSXM and
                    // JE2; when XMMC is unset, JE2 gets TISHI_STR_NUM2 and JSXM TISHI_NULL.
                    if (XMMC.Text.Trim().Length != 0 && !XMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                    {
                        fpkmx.JE2 = XMJE.Text;
                        fpkmx.JSXM = XMMC.Text;
                    }
                    else
                    {
                        fpkmx.JE2 = CommonBLL.TISHI_STR_NUM2;
                        fpkmx.JSXM = CommonBLL.TISHI_NULL;
                    }
                    fpkmx.XH = jsxmxh.ToString();
                    fpkmx.PM_DM = CommonBLL.TISHI_NULL;
                    // HY_DM is a fixed literal for every record; the other code fields are left as
                    // TISHI_NULL.
                    fpkmx.HY_DM = "1901";
                    fpkmx.HY_MC = CommonBLL.TISHI_NULL;
                    fpkmx.ZSXM_DM = CommonBLL.TISHI_NULL;
                    fpkmx.ZSPM_DM = CommonBLL.TISHI_NULL;

                    list.Add(fpkmx);
                }
            }
            return list;
        }

        public override void MyEvent_MouseEnter(object sender, EventArgs e)
        {

        }

        public override void MyEvent_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On entering a box, turns it to black for typing and may open the mylv pick list;
        /// entering any other TextBox or a ComboBox hides mylv and lets FPEvent re-grey the rows.
        /// </summary>
        public override void MyEvent_Enter(object sender, EventArgs e)
        {
            // The check compares the exact runtime type name, so a class derived from TextBox or
            // ComboBox falls through to the empty branch.
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox txb = (TextBox)sender;

                if (txb.Name == "FKFMC")
                {
                    FPEvent.SetTextColorToBlack(txb);
                    FPEvent.ListWLDW(info, panelFp, txb, 1);
                }
                else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "PMMC")
                {
                    // Clears the placeholder in the entered name box and blackens its paired
                    // amount before the pick list for it is built.
                    SetTextColorBlack_Five(panelFp, sender);
                    FPEvent.ListPMXX(info, panelFp, txb,1);
                }
                else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMMC")
                {
                    SetTextColorBlack_Five(panelFp, sender);
                    FPEvent.ListPMXX(info, panelFp, txb,1);
                }
                else
                {
                    panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    // This calls FPEvent's five-argument method, not the private one-argument
                    // SetTextColorLightGray_Five below.
                    FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    switch (txb.Name)
                    {
                        case "FKFZJHM":
                        case "FKFLXDH":
                        case "FKFMC":
                        case "WSPZH":
                        case "BZ":
                            FPEvent.SetTextColorToBlack(txb);
                            break;
                    }
                }
            }
            else if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox comboBox = (ComboBox)sender;
                panelFp.Controls.Find("mylv", false)[0].Visible = false;
                FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
            }
            else
            {

            }

        }

        /// <summary>
        /// On leaving a row box, all five rows are re-greyed or reformatted at once; leaving a
        /// listed header box only greys that box.
        /// </summary>
        public override void MyEvent_Leave(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox txb = (TextBox)sender;

                if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "PMMC")
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMMC")
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (txb.Name.Length == 3 && txb.Name.Substring(0, 2) == "JE")
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMJE")
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else
                {
                    switch (txb.Name)
                    {
                        case "FKFMC":
                            FPEvent.SetTextColorToLightGray(txb, false);
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            // When focus has moved from FKFMC into mylv itself (as the Down key
                            // does), the list stays shown so the pick can go on.
                            if (!lv.Focused)
                            {
                                lv.Visible = false;
                            }
                            break;
                        case "FKFZJHM":
                        case "FKFLXDH":
                        case "WSPZH":
                        case "BZ":
                            FPEvent.SetTextColorToLightGray(txb, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard handling: Enter moves focus along a fixed chain, Left hides mylv, Down opens
        /// and focuses it, and Backspace or Delete empties a whole row name.
        /// </summary>
        public override void MyEvent_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox txb = (TextBox)sender;
                // Enter order: JDFPHM, FKFZJHM, FKFLXDH, FKFMC, WSPZH, then PMMC1, JE1, PMMC2 …
                // JE5, then XMMC1, XMJE1 … XMJE5, and finally BZ.
                if (e.KeyValue == (int)Keys.Enter)
                {
                    if (txb.Name == "JDFPHM")
                    {
                        FKFZJHM.Focus();
                    }
                    else if (txb.Name == "FKFZJHM")
                    {
                        FKFLXDH.Focus();
                    }
                    else if (txb.Name == "FKFLXDH")
                    {
                        FKFMC.Focus();
                    }
                    else if (txb.Name == "FKFMC")
                    {
                        WSPZH.Focus();
                    }
                    else if (txb.Name == "WSPZH")
                    {
                        panelFp.Controls.Find("PMMC1", false)[0].Focus();
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "PMMC")
                    {
                        // The row digit is the fifth character of the name, so PMMC2 moves to JE2;
                        // only single-digit rows work.
                        panelFp.Controls.Find("JE" + txb.Name.Substring(4, 1), false)[0].Focus();
                    }
                    else if (txb.Name.Length == 3 && txb.Name.Substring(0, 2) == "JE")
                    {
                        // For a JE box the digit is the third character. Example: JE3 gives 3,
                        // which is below 5, so focus goes to PMMC4; JE5 jumps to XMMC1.
                        Int32 jexx = System.Convert.ToInt32(txb.Name.Substring(2, 1));
                        if (jexx < 5)
                        {
                            panelFp.Controls.Find("PMMC" + (jexx + 1), false)[0].Focus();
                        }
                        else
                        {
                            panelFp.Controls.Find("XMMC1", false)[0].Focus();
                        }
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMMC")
                    {
                        panelFp.Controls.Find("XMJE" + txb.Name.Substring(4, 1), false)[0].Focus();
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMJE")
                    {
                        // Same pattern for the second column: XMJE2 moves to XMMC3, and XMJE5 ends
                        // the chain at BZ.
                        Int32 xmjexx = System.Convert.ToInt32(txb.Name.Substring(4, 1));
                        if (xmjexx < 5)
                        {
                            panelFp.Controls.Find("XMMC" + (xmjexx + 1), false)[0].Focus();
                        }
                        else
                        {
                            BZ.Focus();
                        }
                    }
                }
                else if (e.KeyValue == (int)Keys.Left)
                {
                    if (txb.Name == "FKFMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "PMMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else
                    {

                    }
                }
                else if (e.KeyValue == (int)Keys.Down)
                {
                    if (txb.Name == "FKFMC")
                    {
                        // The list is rebuilt for the current text before it is shown and given
                        // focus, so arrow keys then move through its items.
                        FPEvent.ListWLDW(info, panelFp, txb, 1);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "PMMC")
                    {
                        FPEvent.ListPMXX(info, panelFp, txb, 1);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMMC")
                    {
                        FPEvent.ListPMXX(info, panelFp, txb, 1);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();
                    }
                    else
                    {

                    }
                }
                else if (e.KeyValue == 8 || e.KeyValue == (int)Keys.Delete)//退格键和Delete键
                {
                    if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "PMMC")
                    {
                        // The whole name is emptied, not just one character, and the paired amount
                        // is reset so the row stops counting.
                        txb.Text = CommonBLL.TISHI_NULL;
                        panelFp.Controls.Find("JE" + txb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                    else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMMC")
                    {
                        txb.Text = CommonBLL.TISHI_NULL;
                        panelFp.Controls.Find("XMJE" + txb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                    else
                    {

                    }
                }
            }
            else if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox cmb = (ComboBox)sender;
                if (e.KeyValue == (int)Keys.Enter)
                {
                    if (cmb.Name == "JDFPDM")
                    {
                        JDFPHM.Focus();
                    }
                    else
                    {

                    }
                }
            }
            else if (sender.GetType().Name.Equals("ListView"))
            {
                ListView lv = (ListView)sender;
                if (e.KeyValue == (int)Keys.Enter)
                {
                    TextBox FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    // mylv belongs to FKFMC only when it sits at FKFMC's X and exactly 21 pixels
                    // below it; any other position is handed to SetPmxx to match a row box.
                    if (lv.Location.X == FKFMC.Location.X && lv.Location.Y == FKFMC.Location.Y + 21 && lv.FocusedItem != null)
                    {
                        // SetWLDWXX receives the list, and focus then skips ahead to WSPZH.
                        FPEvent.SetWLDWXX(info, panelFp, lv);
                        WSPZH.Focus();
                    }
                    else
                    {
                        SetPmxx(panelFp, lv);
                    }
                }
                else
                {
                    if (e.KeyValue == (int)Keys.Left)//左移
                    {
                        lv.Visible = false;
                    }
                    if (e.KeyValue == (int)Keys.Down)//下移
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors JDFPHM into FPHM, refreshes the FKFMC pick list as it is typed, resets a row
        /// amount when its name is emptied, and recomputes all totals when any amount changes.
        /// </summary>
        public override void MyEvent_TextChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox txb = (TextBox)sender;

                switch (txb.Name)
                {
                    case "JDFPHM":
                        panelFp.Controls.Find("FPHM", false)[0].Text = txb.Text;
                        break;
                    case "FKFMC":
                        FPEvent.ListWLDW(info, panelFp, txb, 1);
                        break;
                }

                if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "PMMC")
                {
                    // Clearing a row name resets that row's amount, which raises TextChanged on
                    // the amount box in turn and so re-runs the totals below.
                    if (txb.Text.Trim().Length == 0 || txb.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        panelFp.Controls.Find("JE" + txb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                }
                else if (txb.Name.Length == 5 && txb.Name.Substring(0, 4) == "XMMC")
                {
                    if (txb.Text.Trim().Length == 0 || txb.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        panelFp.Controls.Find("XMJE" + txb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                }
                else if ((txb.Name.Length == 3 && txb.Name.Substring(0, 2) == "JE") || (txb.Name.Length == 5 && txb.Name.Trim().Substring(0, 4) == "XMJE"))
                {
                    // Non-numeric amount text is replaced and the handler returns early; if the
                    // replacement differs from the old text, setting it raises TextChanged again
                    // and the totals are worked out on that pass.
                    if (!CommonBLL.IsNum(txb.Text))
                    {
                        txb.Text = CommonBLL.TISHI_STR_NUM2;
                        return;
                    }
                    // tgf and ddf must start at zero because GetHjje adds to them through ref
                    // rather than setting them.
                    Decimal tgf = 0m;
                    Decimal ddf = 0m;
                    // The local HJJE shadows the HJJE text box, hence the explicit this.HJJE when
                    // writing and reading the box.
                    String HJJE = GetHjje(panelFp, ref tgf, ref ddf).ToString();
                    // SL_1 receives the JE sum and SE the XMJE sum, each formatted by
                    // Format_JE_00.
                    SL_1.Text = CommonBLL.Format_JE_00(tgf);//计算金额为税额
                    SE.Text = CommonBLL.Format_JE_00(ddf);//计算金额为税额
                    this.HJJE.Text = HJJE;
                    HJDX.Text = CommonBLL.ToChineseMoney(System.Convert.ToDecimal(this.HJJE.Text));
                }
            }
        }

        /// <summary>
        /// Mirrors JDFPDM's text into FP_DM, and hands the JDFKFZJLX and JDHYFL combo boxes to
        /// their FPEvent helpers.
        /// </summary>
        public override void MyEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox cmb = (ComboBox)sender;
                if (cmb.Name == "JDFPDM")
                {
                    panelFp.Controls.Find("FP_DM", false)[0].Text = cmb.Text;
                }
                else if (cmb.Name == "JDFKFZJLX")
                {
                    FPEvent.SetKHLXTextByComBoBox(info, panelFp, cmb);
                }
                else if (cmb.Name == "JDHYFL")
                {
                    FPEvent.SetHYXXTextByComBoBox(info, panelFp, sender, e);
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// A double-click on mylv picks the focused item just as Enter does in MyEvent_KeyDown,
        /// using the same 21-pixel position test.
        /// </summary>
        public override void MyEvent_DoubleClick(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("ListView"))
            {
                ListView lv = (ListView)sender;
                TextBox FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                if (lv.Location.X == FKFMC.Location.X && lv.Location.Y == FKFMC.Location.Y + 21 && lv.FocusedItem != null)
                {
                    FPEvent.SetWLDWXX(info, panelFp, lv);
                    WSPZH.Focus();
                }
                else
                {
                    SetPmxx(panelFp, lv);
                }
            }
        }

        /// <summary>
        /// For each row: an unset name greys the name and its amount, while a filled name has its
        /// amount rewritten through Format_JE_00. Any exception is swallowed, so later rows may be
        /// left as they were.
        /// </summary>
        private static void SetTextColorLightGray_Five(Panel panelFp)
        {
            try
            {
                for (int i = 1; i <= 5; i++)
                {
                    TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    TextBox XMMC = (TextBox)panelFp.Controls.Find("XMMC" + i, false)[0];
                    TextBox XMJE = (TextBox)panelFp.Controls.Find("XMJE" + i, false)[0];

                    if (PMMC.Text.Trim().Length == 0 || PMMC.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        FPEvent.SetTextColorToLightGray(PMMC,false);
                        FPEvent.SetTextColorToLightGrayAndNum(JE,true);
                    }
                    else
                    {
                        JE.Text = CommonBLL.Format_JE_00(JE.Text);
                    }
                    if (XMMC.Text.Trim().Length == 0 || XMMC.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        FPEvent.SetTextColorToLightGray(XMMC,false);
                        FPEvent.SetTextColorToLightGrayAndNum(XMJE,true);
                    }
                    else
                    {
                        XMJE.Text = CommonBLL.Format_JE_00(XMJE.Text);
                    }
                }
            }
            catch (Exception ee)
            {
                
            }
        }

        /// <summary>
        /// sender must be a PMMC or XMMC box, since the fifth character of its name picks the row;
        /// of that row, only the box that was entered is cleared of its placeholder, and its amount
        /// is turned black.
        /// </summary>
        private static void SetTextColorBlack_Five(Panel p, object sender)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                TextBox PMMC = (TextBox)p.Controls.Find("PMMC" + txt.Name.Substring(4, 1), false)[0];
                TextBox JE = (TextBox)p.Controls.Find("JE" + txt.Name.Substring(4, 1), false)[0];
                TextBox XMMC = (TextBox)p.Controls.Find("XMMC" + txt.Name.Substring(4, 1), false)[0];
                TextBox XMJE = (TextBox)p.Controls.Find("XMJE" + txt.Name.Substring(4, 1), false)[0];

                // The name test keeps entering PMMC3 from also clearing an unset XMMC3.
                if ((PMMC.Text.Trim().Length == 0 || PMMC.Text.Trim() == CommonBLL.TISHI_请输入) && (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "PMMC"))
                {
                    FPEvent.SetTextColorToBlack(PMMC);
                    PMMC.Text = CommonBLL.TISHI_NULL;
                    FPEvent.SetTextColorToBlackAndNum(JE);
                }
                // Mirror of the PMMC case: entering an unset XMMC box empties it and makes its
                // XMJE box ready for a number.
                if ((XMMC.Text.Trim().Length == 0 || XMMC.Text.Trim() == CommonBLL.TISHI_请输入) && (txt.Name.Length == 5 && txt.Name.Substring(0, 4) == "XMMC"))
                {
                    FPEvent.SetTextColorToBlack(XMMC);
                    XMMC.Text = CommonBLL.TISHI_NULL;
                    FPEvent.SetTextColorToBlackAndNum(XMJE);
                }
            }
            catch (Exception ee)
            {
                
            }
        }

        /// <summary>
        /// Puts the focused mylv item into the row name box the list sits under, then moves focus
        /// to that row's amount. It does nothing when the list is empty, and any failure is
        /// swallowed.
        /// </summary>
        private static void SetPmxx(Panel panelFp, ListView lv)
        {
            try
            {
                if (lv == null || lv.Items.Count <= 0) return;
                //五条品目信息进行设置
                for (int i = 1; i <= 5; i++)
                {
                    TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    TextBox XMMC = (TextBox)panelFp.Controls.Find("XMMC" + i, false)[0];
                    TextBox XMJE = (TextBox)panelFp.Controls.Find("XMJE" + i, false)[0];
                    // PM_DM boxes follow the same naming as the other row boxes and receive the
                    // item's second column.
                    TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + i.ToString(), false)[0];

                    // The list counts as belonging to a name box when it is at that box's X and 21
                    // pixels below its top. Example: PMMC2 at (100, 200) matches a list at (100,
                    // 221).
                    if (lv.Location.X == PMMC.Location.X && lv.Location.Y == PMMC.Location.Y + 21 && lv.FocusedItem != null)
                    {
                        // SubItems[1] means the list must have at least two columns; with fewer,
                        // the index throws and the catch ends the method.
                        PMMC.Text = lv.FocusedItem.SubItems[0].Text;
                        PM_DM.Text = lv.FocusedItem.SubItems[1].Text;
                        FPEvent.SetTextColorToBlack(PMMC);
                        FPEvent.SetTextColorToBlackAndNum(JE);
                        lv.Visible = false;
                        JE.Focus();
                    }

                    if (lv.Location.X == XMMC.Location.X && lv.Location.Y == XMMC.Location.Y + 21 && lv.FocusedItem != null)
                    {
                        XMMC.Text = lv.FocusedItem.SubItems[0].Text;
                        PM_DM.Text = lv.FocusedItem.SubItems[1].Text;
                        FPEvent.SetTextColorToBlack(XMMC);
                        FPEvent.SetTextColorToBlackAndNum(XMJE);
                        lv.Visible = false;
                        XMJE.Focus();
                    }
                }
            }
            catch (Exception ee)
            {
                
            }
        }

        /// <summary>
        /// Sums the JE column into tgfxx and the XMJE column into ddfxx and returns their total. A
        /// row counts only with a positive amount, black text and a filled name, so greyed rows are
        /// left out.
        /// </summary>
        private static Decimal GetHjje(Panel panelFp, ref Decimal tgfxx, ref Decimal ddfxx)
        {
            try
            {
                Decimal hjjexx = 0m;
                for (int i = 1; i <= 5; i++)
                {
                    TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    TextBox XMMC = (TextBox)panelFp.Controls.Find("XMMC" + i, false)[0];
                    TextBox XMJE = (TextBox)panelFp.Controls.Find("XMJE" + i, false)[0];

                    // Example: JE1 = 100 and JE2 = 50 with both names filled, and XMJE1 = 20 with
                    // XMMC1 filled, give tgfxx 150, ddfxx 20 and a result of 170.
                    if (System.Convert.ToDecimal(JE.Text.Trim()) > 0 && JE.ForeColor == Color.Black && !PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入) && PMMC.Text.Trim().Length > 0)
                    {
                        tgfxx = tgfxx + System.Convert.ToDecimal(JE.Text);
                    }
                    if (System.Convert.ToDecimal(XMJE.Text.Trim()) > 0 && XMJE.ForeColor == Color.Black && !XMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入) && XMMC.Text.Trim().Length > 0)
                    {
                        ddfxx = ddfxx + System.Convert.ToDecimal(XMJE.Text);
                    }
                }
                hjjexx = tgfxx + ddfxx;
                return hjjexx;
            }
            catch (Exception ee)
            {
                // If any amount cannot be converted, the total comes back as 0 while tgfxx and
                // ddfxx keep whatever had been added before the failure.
                return 0m;
            }
        }
        #endregion
        #region  //处理作废还原信息
        /// <summary>
        /// Restores saved details into the rows, using each record's XH as the row digit, so
        /// records numbered 1 and 2 land in rows 1 and 2 whatever rows they came from.
        /// </summary>
        public override Boolean BindZfChBdToControlEx(WLFP_FPK fpk, List<WLFP_FPK_MX> list, Boolean isCh)
        {
            try
            {
                foreach (WLFP_FPK_MX mx in list)
                {
                    // An XH with no matching box makes Find return an empty array, so [0] throws
                    // and the method returns false; rows written before that point keep their new
                    // text.
                    panelFp.Controls.Find("PMMC" + mx.XH, false)[0].Text = mx.PMMC;
                    panelFp.Controls.Find("XMMC" + mx.XH, false)[0].Text = mx.JSXM;
                    panelFp.Controls.Find("JE" + mx.XH, false)[0].Text = mx.JE;
                    panelFp.Controls.Find("XMJE" + mx.XH, false)[0].Text = mx.JE2;
                }

                return true;
            }
            catch (Exception ee)
            {
                return false;
            }
        }

        #endregion
    }

}
