/*
 * Runs a three-row invoice entry form on panelFp. Row n is the set of text boxes TDHMn, PMMCn,
 * AMTn, DJn and JEn, found by name among the panel's direct children, next to header boxes such as
 * YSGJ, WSPZH, ZHG, JFD and XHG that come from FP. The overrides validate the header and the rows,
 * fill defaults from the LoginInfo, copy filled rows into WLFP_FPK_MX records and load such
 * records back. The event handlers move focus on Enter, switch boxes between light grey and black
 * on enter and leave, and keep HJJE and HJDX in step with the JE boxes. One ListView named mylv is
 * shared by FKFMC and the PMMC boxes, and the box it serves is decided only by whether it sits
 * directly under that box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Model.login;
using Bussiness;
using BussinessTool;
using Model;
using System.Drawing;
using Common;

namespace Bussiness.Entity.invoice.synovex
{
    /// <summary>
    /// 国际海运业
    /// </summary>
    public class GS_CQ_GJHYY : FP
    {
        /// <summary>
        /// The panel, login info and fpzlbm go unchanged to FP; the constructor adds no state of
        /// its own.
        /// </summary>
        public GS_CQ_GJHYY(Panel p, LoginInfo l, string fpzlbm)
            : base(p, l, fpzlbm)
        {
            
        }

        /// <summary>
        /// Checks the three rows in turn. A row counts as empty when its TDHM box is blank or still
        /// shows CommonBLL.TISHI_请输入, and a filled row needs JE above zero. The first failure shows
        /// a message, focuses the box and returns false.
        /// </summary>
        public override bool IsValid_FPK_MXEx()
        {
            // Counts empty rows. The count can reach 3 only on the last pass, so the all-empty
            // check at the end of the loop fires only then. Example: rows 1 and 2 empty and row 3
            // filled give i = 2, which passes.
            int i = 0;
            for (int m = 1; m <= 3; m++)
            {
                // Controls.Find with false searches only the panel's direct children, and [0]
                // throws IndexOutOfRangeException when no box has that name; nothing here catches
                // it. The PMMC, AMT and DJ boxes are looked up but not checked.
                TextBox tDHM_TextBox = (TextBox)panelFp.Controls.Find("TDHM" + m, false)[0];
                TextBox PMMC_TextBox = (TextBox)panelFp.Controls.Find("PMMC" + m, false)[0];
                TextBox AMT_TextBox = (TextBox)panelFp.Controls.Find("AMT" + m, false)[0];
                TextBox DJ_TextBox = (TextBox)panelFp.Controls.Find("DJ" + m, false)[0];
                TextBox JE_TextBox = (TextBox)panelFp.Controls.Find("JE" + m, false)[0];
                if (tDHM_TextBox.Text.Trim().Length == 0 || tDHM_TextBox.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    i++;
                }
                if (tDHM_TextBox.Text.Trim().Length != 0 && !tDHM_TextBox.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    // Convert.ToDecimal throws FormatException on text that is not a number. The
                    // TextChanged handler replaces text that CommonBLL.IsNum rejects, and a row
                    // with an empty TDHM never reaches this parse.
                    if (Convert.ToDecimal(JE_TextBox.Text) <= 0)
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[金额]必须大于0！");
                        // The amount is overwritten with CommonBLL.TISHI_STR_NUM2 before focus
                        // moves back. When the text actually changes, this also raises TextChanged
                        // for that box, which refreshes HJJE and HJDX.
                        JE_TextBox.Text = CommonBLL.TISHI_STR_NUM2;
                        JE_TextBox.Focus();
                        return false;
                    }
                }
                if (i == 3)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "提单号不能全部为空！");
                    return false;
                }
            }

            decimal d_p = 0;
            Dictionary<string, decimal> hash1 = new Dictionary<string, decimal>();
            Dictionary<string, string> hash2 = new Dictionary<string, string>();
            string str = "";
            TextBox PMMC_TextBox1 = (TextBox)panelFp.Controls.Find("PMMC1", false)[0];
            TextBox HJJE_TextBox = (TextBox)panelFp.Controls.Find("HJJE", false)[0];
            decimal.TryParse(HJJE_TextBox.Text, out d_p);
            if (PMMC_TextBox1.Text != CommonBLL.TISHI_请输入)
            {
                if (hash1.ContainsKey(str))
                {
                    hash1[str] = hash1[str] + d_p;
                    if (!hash2[str].Contains(PMMC_TextBox1.Text))
                    {
                        hash2[str] = hash2[str] + "、" + PMMC_TextBox1.Text;
                    }
                }
                else
                {
                    hash1.Add(str, d_p);
                    hash2.Add(str, PMMC_TextBox1.Text);
                }
            }
            // Reaching here means at least one row is filled and every filled row has JE above
            // zero; HJJE is not compared with the rows.
            return true;
        }

        /// <summary>
        /// Checks the header boxes in a fixed order, YSGJ, WSPZH, ZHG, JFD, XHG, and stops at the
        /// first one IsNullForTextBox reports, showing its message and focusing it. This is the
        /// same order as the Enter chain in MyEvent_KeyDown, so the user lands on the earliest
        /// missing field.
        /// </summary>
        public override bool IsValid_FPKEx()
        {
            if (IsNullForTextBox(YSGJ))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入航名/航次！");
                YSGJ.Focus();
                return false;
            }
            else if (IsNullForTextBox(WSPZH))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入起运地！");
                WSPZH.Focus();
                return false;
            }
            else if (IsNullForTextBox(ZHG))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入装船港！");
                ZHG.Focus();
                return false;
            }
            else if (IsNullForTextBox(JFD))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入目的地！");
                JFD.Focus();
                return false;
            }
            else if (IsNullForTextBox(XHG))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入卸船港！");
                XHG.Focus();
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Sets the form's starting look. Header and row boxes go light grey, the seller and drawer
        /// fields are copied from this.info, and HJDX is derived from HJJE.
        /// </summary>
        public override void InitFormDataEx()
        {
            FPEvent.SetTextColorToLightGray(FKFMC, false);
            FPEvent.SetTextColorToLightGray(YSGJ, false);
            FPEvent.SetTextColorToLightGray(WSPZH, false);
            FPEvent.SetTextColorToLightGray(ZHG, false);
            FPEvent.SetTextColorToLightGray(XHG, false);
            FPEvent.SetTextColorToLightGray(JFD, false);
            FPEvent.SetTextColorToLightGray(BZ, false);

            // Seller details come from the logged-in taxpayer data on every call, overwriting
            // whatever these boxes held.
            SKDWDZ.Text = this.info.Nsr_DJZCDZ;
            EXTPROP4.Text = this.info.Nsr_KHYHMC;
            EXTPROP5.Text = this.info.Nsr_KHYHZH;
            GSDJH.Text = this.info.Nsr_GSDJH;
            SKFLXDH.Text = this.info.Nsr_skflxdh;
            SWDJH.Text = this.info.Nsr_skfzjhm;
            KPR.Text = this.info.Nsr_UserName;

            FPEvent.SetTextColorToLightGray(HJJE, false);

            // HJDX is built from HJJE's text as it stands after the call above, so HJJE must hold
            // a decimal string here or Convert.ToDecimal throws.
            HJDX.Text = CommonBLL.ToChineseMoney(Convert.ToDecimal(HJJE.Text));

            // Each row gets the grey style, and the three numeric columns use the AndNum variant,
            // as SetTextColorLightGray_Five also does.
            for (int i = 1; i <= 3; i++)
            {
                TextBox TDHM_TextBox = (TextBox)panelFp.Controls.Find("TDHM" + i, false)[0];
                TextBox PMMC_TextBox = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox AMT_TextBox = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox DJ_TextBox = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox JE_TextBox = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                FPEvent.SetTextColorToLightGray(TDHM_TextBox, false);
                FPEvent.SetTextColorToLightGray(PMMC_TextBox, false);
                FPEvent.SetTextColorToLightGrayAndNum(AMT_TextBox, false);
                FPEvent.SetTextColorToLightGrayAndNum(DJ_TextBox, false);
                FPEvent.SetTextColorToLightGrayAndNum(JE_TextBox, false);
            }
        }

        /// <summary>
        /// Adds the receipt date. The DtpSKHSJ control's Text is parsed back with
        /// Convert.ToDateTime, which follows the current culture, and stored in SHKHSJ through
        /// CommonBLL.Format_Time_yyyyMMdd. Other FPK fields stay as the caller set them.
        /// </summary>
        public override WLFP_FPK SetFpkbyFpzlbmEx(WLFP_FPK fpk)
        {
            fpk.SHKHSJ = CommonBLL.Format_Time_yyyyMMdd(Convert.ToDateTime(panelFp.Controls.Find("DtpSKHSJ", false)[0].Text));
            return fpk;
        }

        /// <summary>
        /// Appends one WLFP_FPK_MX for each row whose TDHM holds real text, in row order, to the
        /// list it was given, and returns that same list.
        /// </summary>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        {
            // XH counts only filled rows, so gaps close up: rows 1 and 3 filled give XH 1 and 2.
            // BindZfChBdToControlEx uses XH as the row suffix, so the old row 3 reloads into row
            // 2.
            int xh = 0;
            for (int m = 1; m <= 3; m++)
            {
                TextBox tDHM_TextBox = (TextBox)panelFp.Controls.Find("TDHM" + m, false)[0];
                TextBox PMMC_TextBox = (TextBox)panelFp.Controls.Find("PMMC" + m, false)[0];
                TextBox AMT_TextBox = (TextBox)panelFp.Controls.Find("AMT" + m, false)[0];
                TextBox DJ_TextBox = (TextBox)panelFp.Controls.Find("DJ" + m, false)[0];
                TextBox JE_TextBox = (TextBox)panelFp.Controls.Find("JE" + m, false)[0];
                if (tDHM_TextBox.Text.Trim().Length != 0 && !tDHM_TextBox.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    xh++;
                    WLFP_FPK_MX fpk_mxsingle = new WLFP_FPK_MX();
                    fpk_mxsingle.FP_DM = FP_DM.Text;
                    fpk_mxsingle.FPHM = FPHM.Text;
                    // The columns go into shifted fields: TDHM to PMMC, PMMC to JSXM, AMT to KXXZ
                    // and DJ to SL_1. BindZfChBdToControlEx reads them back with the same mapping,
                    // so a change here must be matched there.
                    fpk_mxsingle.PMMC = tDHM_TextBox.Text;
                    fpk_mxsingle.JSXM = PMMC_TextBox.Text;
                    // Sl, DJ and JE2 are fixed at CommonBLL.TISHI_STR_NUM2, the code fields at
                    // CommonBLL.TISHI_NULL and HY_DM at 1901, whatever the row holds.
                    fpk_mxsingle.Sl = CommonBLL.TISHI_STR_NUM2;
                    fpk_mxsingle.KXXZ = AMT_TextBox.Text;
                    fpk_mxsingle.SL_1 = DJ_TextBox.Text;
                    fpk_mxsingle.JE = JE_TextBox.Text;
                    fpk_mxsingle.DJ = CommonBLL.TISHI_STR_NUM2;
                    fpk_mxsingle.JE2 = CommonBLL.TISHI_STR_NUM2;
                    fpk_mxsingle.XH = xh.ToString();
                    fpk_mxsingle.PM_DM = CommonBLL.TISHI_NULL;
                    fpk_mxsingle.HY_DM = "1901";
                    fpk_mxsingle.HY_MC = CommonBLL.TISHI_NULL;
                    fpk_mxsingle.ZSXM_DM = CommonBLL.TISHI_NULL;
                    fpk_mxsingle.ZSPM_DM = CommonBLL.TISHI_NULL;
                    list.Add(fpk_mxsingle);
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
        /// Turns the entered box black. FKFMC, TDHM and PMMC leave mylv as it is, while any other
        /// TextBox and any ComboBox hide it.
        /// </summary>
        public override void MyEvent_Enter(object sender, EventArgs e)
        {
            //进入时 控件颜色设置为黑色

            if (sender.GetType().Name.Equals("TextBox"))
            {
                // GetType().Name compares the exact runtime class name, so a control derived from
                // TextBox matches neither branch and nothing happens.
                TextBox tb = (TextBox)sender;
                if (tb.Name == "FKFMC")//TextBox 付款方
                {
                    FPEvent.SetTextColorToBlack(tb);
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "TDHM")//TextBox 提单号
                {
                    // Row boxes go through SetTextColorBlack_Five, which takes the row from the
                    // fifth character of the name; TDHM2 gives row 2.
                    SetTextColorBlack_Five(panelFp, tb);
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")//TextBox 品名
                {
                    SetTextColorBlack_Five(panelFp, sender);
                }
                else
                {
                    //给其他textBox设置颜色
                    panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    // Only these header boxes turn black; other text boxes, such as HJJE, only
                    // hide the list.
                    switch (tb.Name)
                    {
                        case "YSGJ":
                        case "WSPZH":
                        case "ZHG":
                        case "XHG":
                        case "JFD":
                        case "BZ":
                            FPEvent.SetTextColorToBlack(tb);
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (sender.GetType().Name.Equals("ComboBox"))//ComboBox
            {
                ComboBox cb = (ComboBox)sender;
                panelFp.Controls.Find("mylv", false)[0].Visible = false;
            }

        }

        /// <summary>
        /// Restores the idle look when a box loses focus. Leaving any row box, whether TDHM, PMMC,
        /// AMT, DJ or JE, restyles all three rows at once through SetTextColorLightGray_Five.
        /// </summary>
        public override void MyEvent_Leave(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox t_tb = (TextBox)sender;
                // Row boxes are matched by prefix plus exact name length, which allows a single
                // suffix digit: TDHM3 matches, TDHM10 would not.
                if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "TDHM")//TextBox 提单号
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "PMMC")//TextBox 品名
                {
                    SetTextColorLightGray_Five(panelFp);

                    ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                    // mylv is hidden only if it is not the focused control, so the list can stay
                    // open while the user moves into it.
                    if (!lv.Focused)
                    {
                        lv.Visible = false;
                    }
                }
                else if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "TDHM")//TextBox 提单号
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "PMMC")//TextBox 品名
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (t_tb.Name.Length == 3 && t_tb.Name.Substring(0, 2) == "JE")//TextBox 金额
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (t_tb.Name.Length == 4 && t_tb.Name.Substring(0, 3) == "AMT")//TextBox 箱数
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (t_tb.Name.Length == 3 && t_tb.Name.Substring(0, 2) == "DJ")//TextBox 箱单价
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else
                {
                    //输入框离开时 颜色置为灰色
                    switch (t_tb.Name)
                    {
                        // Leaving FKFMC greys it and closes its lookup list on the same focus rule
                        // as the PMMC boxes.
                        case "FKFMC":
                            FPEvent.SetTextColorToLightGray(t_tb, false);
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            if (!lv.Focused)
                            {
                                lv.Visible = false;
                            }
                            break;

                        case "YSGJ":
                        case "WSPZH":
                        case "ZHG":
                        case "XHG":
                        case "JFD":
                        case "BZ":
                            FPEvent.SetTextColorToLightGray(t_tb, false);
                            break;

                        // On leave, HJJE's text is passed through CommonBLL.Format_JE_00 after the
                        // grey-and-number styling.
                        case "HJJE":
                            FPEvent.SetTextColorToLightGrayAndNum(t_tb, false);
                            t_tb.Text = CommonBLL.Format_JE_00(t_tb.Text);
                            break;
                    }
                }
            }
        }

        public override void MyEvent_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the receipt date picker moves on to the voyage box, as the Enter order
            // below has it; other keys edit the date.
            if (sender.GetType().Name.Equals("DateTimePicker"))
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                if (dtp.Name == "DtpSKHSJ" && e.KeyValue == (int)Keys.Enter)
                {
                    YSGJ.Focus();
                    return;
                }
            }

            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox t_tb = (TextBox)sender;
                // Enter follows a fixed chain: JDFPHM, FKFMC, DtpSKHSJ, YSGJ, WSPZH, ZHG, JFD,
                // XHG, then TDHM, PMMC, AMT, DJ and JE of row 1, row 2 and row 3, and finally BZ.
                if (e.KeyValue == (int)Keys.Enter)//回车键 跳转到指定输入框  相当于 tab
                {
                    if (t_tb.Name == "JDFPHM")
                    {
                        FKFMC.Focus();
                    }
                    else if (t_tb.Name == "FKFMC")
                    {
                        panelFp.Controls.Find("DtpSKHSJ", false)[0].Focus();
                    }
                    else if (t_tb.Name == "YSGJ")
                    {
                        WSPZH.Focus();
                    }
                    else if (t_tb.Name == "WSPZH")
                    {
                        ZHG.Focus();
                    }
                    else if (t_tb.Name == "ZHG")
                    {
                        JFD.Focus();
                    }
                    else if (t_tb.Name == "JFD")
                    {
                        XHG.Focus();
                    }
                    else if (t_tb.Name == "XHG")
                    {
                        panelFp.Controls.Find("TDHM1", false)[0].Focus();
                    }
                    else if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "TDHM")//TextBox 提单号
                    {
                        // The row digit is carried over, so Enter in TDHM2 focuses PMMC2. The
                        // digit sits at index 4 for TDHM and PMMC, 3 for AMT and 2 for DJ and JE.
                        panelFp.Controls.Find("PMMC" + t_tb.Name.Substring(4, 1), false)[0].Focus();
                    }
                    else if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "PMMC")//TextBox 品名
                    {
                        panelFp.Controls.Find("AMT" + t_tb.Name.Substring(4, 1), false)[0].Focus();
                    }
                    else if (t_tb.Name.Length == 4 && t_tb.Name.Substring(0, 3) == "AMT")//TextBox 箱数
                    {
                        panelFp.Controls.Find("DJ" + t_tb.Name.Substring(3, 1), false)[0].Focus();
                    }
                    else if (t_tb.Name.Length == 3 && t_tb.Name.Substring(0, 2) == "DJ")//TextBox 箱单价
                    {
                        panelFp.Controls.Find("JE" + t_tb.Name.Substring(2, 1), false)[0].Focus();
                    }
                    else if (t_tb.Name.Length == 3 && t_tb.Name.Substring(0, 2) == "JE")//TextBox 金额
                    {
                        // From JE the row number decides: JE1 and JE2 move to the next row's TDHM,
                        // and JE3 goes on to BZ.
                        int a = Convert.ToInt32(t_tb.Name.Substring(2, 1));
                        if (a < 3)
                        {
                            panelFp.Controls.Find("TDHM" + (a + 1), false)[0].Focus();
                        }
                        else
                        {
                            BZ.Focus();
                        }
                    }
                }
                else if (e.KeyValue == (int)Keys.Left)//向左键 控件列表框消失
                {
                    if (t_tb.Name == "FKFMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                }
                else if (e.KeyValue == (int)Keys.Down)//向下键 聚焦到数据列表
                {
                    // Down shows mylv and moves focus into it for FKFMC and any PMMC box. The list
                    // is not moved here, so the box it serves depends on its current location.
                    if (t_tb.Name == "FKFMC")
                    {
                        ListView t_lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        t_lv.Visible = true;
                        t_lv.Focus();
                        t_lv.Select();
                    }
                    else if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "PMMC")//品名
                    {
                        ListView t_lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        t_lv.Visible = true;
                        t_lv.Focus();
                        t_lv.Select();
                    }
                }
            }
            else if (sender.GetType().Name.Equals("ComboBox"))//ComboBox
            {
                ComboBox cb = (ComboBox)sender;
                if (e.KeyValue == (int)Keys.Enter)//回车键 跳转到指定输入框  相当于 tab
                {
                    // Enter in the JDFPDM combo box moves to JDFPHM, where the TextBox chain
                    // starts.
                    if (cb.Name == "JDFPDM")
                    {
                        JDFPHM.Focus();
                    }
                }
            }
            else if (sender.GetType().Name.Equals("ListView"))
            {
                ListView lv = (ListView)sender;
                if (e.KeyValue == (int)Keys.Enter)
                {
                    TextBox t_tb = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    // The list belongs to FKFMC only when it sits at FKFMC's X and exactly 21
                    // pixels below FKFMC's top: with FKFMC at (100, 40) that means (100, 61). In
                    // that case the focused item fills the counterparty fields through
                    // FPEvent.SetWLDWXX and focus goes on to YSGJ.
                    if ((lv.Location.X == t_tb.Location.X && lv.Location.Y == t_tb.Location.Y + 21) && lv.FocusedItem != null)
                    {
                        FPEvent.SetWLDWXX(this.info, panelFp, lv);
                        YSGJ.Focus();
                    }
                    else
                    {
                        // Any other list goes to SetPmxx. A list under FKFMC with no focused item
                        // also ends up here, and SetPmxx returns at once because FocusedItem is
                        // null.
                        SetPmxx(panelFp, lv);
                        return;
                    }
                }
                if (e.KeyValue == (int)Keys.Left)
                {
                    // Left closes the list from inside it, matching Left in FKFMC.
                    lv.Visible = false;
                }
            }
        }

        public override void MyEvent_TextChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox t_tb = (TextBox)sender;

                switch (t_tb.Name)
                {
                    case "JDFPHM":
                        // JDFPHM is copied into FPHM on every change, and FPHM is what
                        // SetFpkmxbyFpzlbmEx stores in each detail.
                        panelFp.Controls.Find("FPHM", false)[0].Text = t_tb.Text;
                        return;
                    case "FKFMC":
                        return;
                    default:
                        break;
                }

                if (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "TDHM")//TextBox 提单号
                {
                    if ((t_tb.Text.Trim().Length == 0 || t_tb.Text.Trim() == CommonBLL.TISHI_请输入))
                    {
                        // Clearing a TDHM box resets that row's JE to CommonBLL.TISHI_STR_NUM2.
                        // When that changes JE's text, this handler runs again for JE and goes
                        // through the amount branch below.
                        panelFp.Controls.Find("JE" + t_tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                }
                else if ((t_tb.Name.Length == 3 && t_tb.Name.Substring(0, 2) == "JE")
                    || (t_tb.Name.Length == 3 && t_tb.Name.Trim().Substring(0, 2) == "DJ")
                    || (t_tb.Name.Length == 4 && t_tb.Name.Trim().Substring(0, 3) == "AMT"))
                {
                    // AMT and DJ changes also land here and refresh the total, although the total
                    // sums JE alone and JE is never computed from AMT and DJ.
                    if (!CommonBLL.IsNum(t_tb.Text))
                    {
                        // Rejected text is replaced and the handler stops, so the total is
                        // refreshed only by the replacement's own TextChanged, if one is raised.
                        t_tb.Text = CommonBLL.TISHI_STR_NUM2;
                        return;
                    }
                    //合计金额
                    string hjje = GetHjje(panelFp).ToString("0.00");
                    HJJE.Text = hjje;
                    HJDX.Text = CommonBLL.ToChineseMoney(Convert.ToDecimal(HJJE.Text));
                }
            }
        }

        /// <summary>
        /// JDFPDM copies its text into FP_DM, JDFKFZJLX hands off to FPEvent.SetKHLXTextByComBoBox,
        /// and JDHYFL changes nothing.
        /// </summary>
        public override void MyEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.Name == "JDFPDM")
                {
                    panelFp.Controls.Find("FP_DM", false)[0].Text = cb.Text;
                }
                else if (cb.Name == "JDFKFZJLX")
                {
                    FPEvent.SetKHLXTextByComBoBox(this.info, panelFp, cb);
                }
                else if (cb.Name == "JDHYFL")
                {
                    return;
                }
            }

        }

        public override void MyEvent_DoubleClick(object sender, EventArgs e)
        {

            if (sender.GetType().Name.Equals("ListView"))
            {
                ListView lv = (ListView)sender;
                TextBox t_tb = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                // Double-click on the list makes the same choice as Enter in MyEvent_KeyDown: the
                // list under FKFMC fills counterparty details, and a list in any other position
                // goes to SetPmxx.
                if ((lv.Location.X == t_tb.Location.X && lv.Location.Y == t_tb.Location.Y + 21) && lv.FocusedItem != null)
                {
                    FPEvent.SetWLDWXX(this.info, panelFp, lv);
                    YSGJ.Focus();
                }
                else
                {
                    SetPmxx(panelFp, lv);
                }
            }
        }

        #region 单位修改的方法

        /// <summary>
        /// 设置灰色
        /// </summary>
        /// <param name="panelFp"></param>
        private static void SetTextColorLightGray_Five(Panel panelFp)
        {
            // Any exception, such as a missing box in row 2, is swallowed and leaves the later
            // rows untouched.
            try
            {
                for (int marks = 1; marks <= 3; ++marks)
                {
                    TextBox tDHM_TextBox = (TextBox)panelFp.Controls.Find("TDHM" + marks, false)[0];
                    TextBox PMMC_TextBox = (TextBox)panelFp.Controls.Find("PMMC" + marks, false)[0];
                    TextBox AMT_TextBox = (TextBox)panelFp.Controls.Find("AMT" + marks, false)[0];
                    TextBox DJ_TextBox = (TextBox)panelFp.Controls.Find("DJ" + marks, false)[0];
                    TextBox JE_TextBox = (TextBox)panelFp.Controls.Find("JE" + marks, false)[0];
                    // A row with no real TDHM value goes fully grey. A filled row keeps its
                    // colours and has AMT, DJ and JE passed through CommonBLL.Format_JE_00.
                    if (tDHM_TextBox.Text.Trim().Length == 0 || tDHM_TextBox.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        FPEvent.SetTextColorToLightGray(tDHM_TextBox, false);
                        FPEvent.SetTextColorToLightGray(PMMC_TextBox, true);
                        FPEvent.SetTextColorToLightGrayAndNum(AMT_TextBox, true);
                        FPEvent.SetTextColorToLightGrayAndNum(DJ_TextBox, true);
                        FPEvent.SetTextColorToLightGrayAndNum(JE_TextBox, true);
                    }
                    else//设置两位小数点
                    {
                        AMT_TextBox.Text = CommonBLL.Format_JE_00(AMT_TextBox.Text);
                        DJ_TextBox.Text = CommonBLL.Format_JE_00(DJ_TextBox.Text);
                        JE_TextBox.Text = CommonBLL.Format_JE_00(JE_TextBox.Text);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 设置黑色
        /// 跟谁进入离开有关
        /// </summary>
        /// <param name="panelFp"></param>
        /// <param name="sender"></param>
        private static void SetTextColorBlack_Five(Panel panelFp, object sender)
        {
            try
            {
                TextBox t_tb = (TextBox)sender;
                // The row digit is the fifth character of the sender's name, which works for TDHMn
                // and PMMCn because both prefixes have four letters. A shorter name throws inside
                // the try and nothing happens.
                TextBox tDHM_TextBox = (TextBox)panelFp.Controls.Find("TDHM" + t_tb.Name.Substring(4, 1), false)[0];
                TextBox PMMC_TextBox = (TextBox)panelFp.Controls.Find("PMMC" + t_tb.Name.Substring(4, 1), false)[0];
                TextBox AMT_TextBox = (TextBox)panelFp.Controls.Find("AMT" + t_tb.Name.Substring(4, 1), false)[0];
                TextBox DJ_TextBox = (TextBox)panelFp.Controls.Find("DJ" + t_tb.Name.Substring(4, 1), false)[0];
                TextBox JE_TextBox = (TextBox)panelFp.Controls.Find("JE" + t_tb.Name.Substring(4, 1), false)[0];
                // Entering a PMMC box with no real text clears its prompt to CommonBLL.TISHI_NULL
                // and blackens the whole row, TDHM included.
                if ((PMMC_TextBox.Text.Trim().Length == 0 || PMMC_TextBox.Text.Trim() == CommonBLL.TISHI_请输入) && (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "PMMC"))
                {
                    FPEvent.SetTextColorToBlack(tDHM_TextBox);
                    PMMC_TextBox.Text = CommonBLL.TISHI_NULL;
                    FPEvent.SetTextColorToBlack(PMMC_TextBox);
                    FPEvent.SetTextColorToBlackAndNum(AMT_TextBox);
                    FPEvent.SetTextColorToBlackAndNum(DJ_TextBox);
                    FPEvent.SetTextColorToBlackAndNum(JE_TextBox);
                }
                // Entering a TDHM box with no real text clears its prompt and blackens it and the
                // numeric boxes, but leaves PMMC grey. A box that already holds real text is
                // changed by neither branch.
                if ((tDHM_TextBox.Text.Trim().Length == 0 || tDHM_TextBox.Text.Trim() == CommonBLL.TISHI_请输入) && (t_tb.Name.Length == 5 && t_tb.Name.Substring(0, 4) == "TDHM"))
                {
                    FPEvent.SetTextColorToBlack(tDHM_TextBox);
                    tDHM_TextBox.Text = CommonBLL.TISHI_NULL;
                    FPEvent.SetTextColorToLightGray(PMMC_TextBox, false);
                    FPEvent.SetTextColorToBlackAndNum(AMT_TextBox);
                    FPEvent.SetTextColorToBlackAndNum(DJ_TextBox);
                    FPEvent.SetTextColorToBlackAndNum(JE_TextBox);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 设置品名信息
        /// </summary>
        /// <param name="panelFp"></param>
        /// <param name="lv"></param>
        private static void SetPmxx(Panel panelFp, ListView lv)
        {
            try
            {
                // The focused item must have more than three subitems, so at least four, although
                // only subitems 0 and 1 are read below.
                if (lv == null || lv.Items.Count <= 0 || lv.FocusedItem == null || lv.FocusedItem.SubItems.Count <= 3)
                {
                    return;
                }
                for (int marks = 1; marks <= 3; ++marks)
                {

                    TextBox tDHM_TextBox = (TextBox)panelFp.Controls.Find("TDHM" + marks, false)[0];
                    TextBox PMMC_TextBox = (TextBox)panelFp.Controls.Find("PMMC" + marks, false)[0];
                    TextBox AMT_TextBox = (TextBox)panelFp.Controls.Find("AMT" + marks, false)[0];
                    TextBox DJ_TextBox = (TextBox)panelFp.Controls.Find("DJ" + marks, false)[0];
                    TextBox JE_TextBox = (TextBox)panelFp.Controls.Find("JE" + marks, false)[0];
                    // A PM_DM box is looked up for every row, so a missing one ends the loop
                    // silently through the catch.
                    TextBox PM_DM_TextBox = (TextBox)panelFp.Controls.Find("PM_DM" + marks, false)[0];
                    // The target row is the one whose PMMC box has the list at the same X and 21
                    // pixels lower, the same rule used for FKFMC. Subitem 0 becomes the name and
                    // subitem 1 goes into that row's PM_DM box, then focus moves to the row's AMT.
                    if ((lv.Location.X == PMMC_TextBox.Location.X && lv.Location.Y == PMMC_TextBox.Location.Y + 21) && lv.FocusedItem != null)
                    {
                        PMMC_TextBox.Text = lv.FocusedItem.SubItems[0].Text;
                        PM_DM_TextBox.Text = lv.FocusedItem.SubItems[1].Text;

                        FPEvent.SetTextColorToBlack(PMMC_TextBox);
                        FPEvent.SetTextColorToBlackAndNum(AMT_TextBox);
                        FPEvent.SetTextColorToBlackAndNum(DJ_TextBox);
                        FPEvent.SetTextColorToBlackAndNum(JE_TextBox);
                        lv.Visible = false;
                        AMT_TextBox.Focus();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 获取合计金额
        /// </summary>
        /// <param name="panelFp"></param>
        /// <returns></returns>
        private static decimal GetHjje(Panel panelFp)
        {
            try
            {
                decimal hjje = 0;

                for (int marks = 1; marks <= 3; ++marks)
                {
                    TextBox tDHM_TextBox = (TextBox)panelFp.Controls.Find("TDHM" + marks, false)[0];
                    TextBox PMMC_TextBox = (TextBox)panelFp.Controls.Find("PMMC" + marks, false)[0];
                    TextBox AMT_TextBox = (TextBox)panelFp.Controls.Find("AMT" + marks, false)[0];
                    TextBox DJ_TextBox = (TextBox)panelFp.Controls.Find("DJ" + marks, false)[0];
                    TextBox JE_TextBox = (TextBox)panelFp.Controls.Find("JE" + marks, false)[0];
                    // A row counts only when JE is above zero, JE's ForeColor is exactly
                    // Color.Black and TDHM holds real text. Example: JE1 100 in black, JE2 50 with
                    // TDHM2 empty and JE3 20 in black sum to 120.
                    if (Convert.ToDecimal(JE_TextBox.Text.Trim()) > 0 && JE_TextBox.ForeColor == Color.Black && !tDHM_TextBox.Text.Trim().Equals(CommonBLL.TISHI_请输入) && tDHM_TextBox.Text.Trim().Length > 0)
                    {
                        hjje += Convert.ToDecimal(JE_TextBox.Text);
                    }
                }
                return hjje;
            }
            catch (Exception)
            {
                // One unparsable JE in any row makes the whole total 0 rather than skipping that
                // row.
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// 绑定FPK数据和FPK_MX数据到控件
        /// </summary>
        /// <param name="fpk"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public override bool BindZfChBdToControlEx(WLFP_FPK fpk, List<WLFP_FPK_MX> list, bool isCh)
        {
            try
            {
                // HJDX is copied from fpk only when isCh is true, and it is set before any row is
                // loaded.
                if (isCh)
                {
                    TextBox HJDX_TextBox = (TextBox)panelFp.Controls.Find("HJDX", false)[0];
                    HJDX_TextBox.Text = fpk.HJDX;
                }

                DateTimePicker dtp1 = (DateTimePicker)panelFp.Controls.Find("DtpSKHSJ", false)[0];
                // The SHKHSJ text stored by SetFpkbyFpzlbmEx is turned back into the picker's
                // value through CommonBLL.Format_DateTime.
                dtp1.Value = CommonBLL.Format_DateTime(fpk.SHKHSJ);

                foreach (WLFP_FPK_MX fpk_mxsingle in list)
                {
                    // XH picks the row, so XH 2 fills TDHM2 through JE2. An XH outside 1 to 3
                    // makes Find return nothing and [0] throw; the catch then logs and returns
                    // false, with the earlier rows already filled.
                    panelFp.Controls.Find("TDHM" + fpk_mxsingle.XH, false)[0].Text = fpk_mxsingle.PMMC;
                    panelFp.Controls.Find("PMMC" + fpk_mxsingle.XH, false)[0].Text = fpk_mxsingle.JSXM;
                    if (IsCH(fpk.FPZT_DM))
                    {
                        // When IsCH accepts FPZT_DM, the box count and amount are shown negated
                        // unless JE already contains a minus: 100.00 becomes -100.00. The sign is
                        // written into the WLFP_FPK_MX objects themselves, so the caller's list
                        // changes, and DJ stays as stored.
                        if (fpk_mxsingle.JE.IndexOf("-") < 0)
                        {
                            fpk_mxsingle.KXXZ = "-" + fpk_mxsingle.KXXZ;
                            fpk_mxsingle.JE = "-" + fpk_mxsingle.JE;
                        }
                    }
                    // The box count is reloaded from KXXZ, where SetFpkmxbyFpzlbmEx writes it.
                    panelFp.Controls.Find("AMT" + fpk_mxsingle.XH, false)[0].Text = fpk_mxsingle.KXXZ;
                    panelFp.Controls.Find("DJ" + fpk_mxsingle.XH, false)[0].Text = fpk_mxsingle.SL_1;
                    panelFp.Controls.Find("JE" + fpk_mxsingle.XH, false)[0].Text = fpk_mxsingle.JE;
                }
                return true;
            }
            catch (Exception e)
            {
                // The failure is logged under LogType.比对 and reported as false rather than thrown.
                System_Log.WriteLog(Common.System_Log.LogType.比对, "加载发票明细发生异常", e);
                return false;
            }
        }
    }
}
