/*
 * Drives a WinForms invoice panel with five detail rows and a set of header boxes such as FKFMC,
 * EXTPROP4, JFD, WSPZH, YSGJ and BZ. Each row pairs an income item (PMMC/JE) with an expense item
 * (XMMC/XMJE). The overridden Enter, Leave, KeyDown, TextChanged, SelectedIndexChanged and
 * DoubleClick handlers find sibling controls on panelFp by name plus row digit, switch boxes
 * between placeholder styling and black input styling, and keep HJJE and its Chinese-money form
 * HJDX in step with the amounts. One shared ListView named mylv is the pick list for FKFMC and for
 * every name box, and the box it serves is decided by its position, 21 pixels under that box. For
 * the detail data, IsValid_FPK_MXEx checks the rows, SetFpkmxbyFpzlbmEx turns filled rows into
 * WLFP_FPK_MX records numbered by XH, and BindZfChBdToControlEx writes such records back into the
 * rows by XH.
 */
using System;
using System.Collections.Generic;
using Model;
using Model.login;
using System.Windows.Forms;
using BussinessTool;
using System.Drawing;

namespace Bussiness.Entity.invoice.synovex
{
    /// <summary>
    /// Invoice form variant whose behaviour comes from overriding the FP hooks. Every detail-row
    /// lookup assumes the panel holds controls named PMMC1–PMMC5, JE1–JE5, XMMC1–XMMC5 and
    /// XMJE1–XMJE5, because Controls.Find(...)[0] throws IndexOutOfRangeException when a name is
    /// absent.
    /// </summary>
    public class GS_CQ_JCKDLY : Bussiness.Entity.invoice.FP
    {
        /// <summary>
        /// Passes the panel, login info and fpzlbm straight to the FP base constructor and sets up
        /// no state of its own.
        /// </summary>
        public GS_CQ_JCKDLY(Panel p, LoginInfo l, string fpzlbm)
            :base(p,l,fpzlbm)
        {
        }

        #region 重载：复杂验证
        /// <summary>
        /// Checks the five detail rows in order and stops at the first problem by showing a message
        /// and returning false. In each row a filled income name needs JE above 0, and a filled
        /// expense name needs XMJE above 0. A failing amount is reset to TISHI_STR_NUM2 and given
        /// focus. A name counts as empty when its trimmed text is blank or equals TISHI_请输入.
        /// </summary>
        public override bool IsValid_FPK_MXEx()
        {
            // Counts empty name boxes across all rows, two per row. It can reach 10 only after row
            // 5, and only when all ten name boxes are empty.
            int n = 0;

            for (int m = 1; m <= 5; m++)
            {
                TextBox tbPmmc = (TextBox)panelFp.Controls.Find("PMMC" + m, false)[0];
                TextBox tbXmmc = (TextBox)panelFp.Controls.Find("XMMC" + m, false)[0];
                TextBox tbJe = (TextBox)panelFp.Controls.Find("JE" + m, false)[0];
                TextBox tbXmje = (TextBox)panelFp.Controls.Find("XMJE" + m, false)[0];

                if (tbPmmc.Text.Trim().Length == 0 || tbPmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    n += 1;
                }
                if (tbXmmc.Text.Trim().Length == 0 || tbXmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    n += 1;
                }

                // Amount checks run only for named items, so an empty row passes whatever amount
                // it holds. Example: PMMC2 filled with JE2 = 0 fails with code 901011 before rows
                // 3–5 are read.
                if ((tbPmmc.Text.Trim().Length != 0 && !tbPmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入)))
                {
                    if (Convert.ToDecimal(tbJe.Text) <= 0)
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[代理收入项目金额]必须大于0！");
                        tbJe.Text = CommonBLL.TISHI_STR_NUM2;
                        tbJe.Focus();
                        return false;
                    }
                }
                if ((tbXmmc.Text.Trim().Length != 0 && !tbXmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入)))
                {
                    if (Convert.ToDecimal(tbXmje.Text) <= 0)
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[代理支出项目金额]必须大于0！");
                        tbXmje.Text = CommonBLL.TISHI_STR_NUM2;
                        tbXmje.Focus();
                        return false;
                    }
                }
                // Although this test sits inside the loop, it can be true only on the fifth pass,
                // so rows 1–4 are always amount-checked first. When every name is blank it reports
                // 901012.
                if (n == 10)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "品目信息不能全部为空！");
                    return false;
                }
            }



            Decimal hjje_Dljy = 0;//合计金额
            Dictionary<string, decimal> listhjje_qtje = new Dictionary<string, decimal>();
            Dictionary<string, string> listhjje_lxdm = new Dictionary<string, string>();
            String lxdm = "";
            TextBox tbPmmc1 = (TextBox)panelFp.Controls.Find("PMMC1", false)[0];
            TextBox tbHjje = (TextBox)panelFp.Controls.Find("HJJE", false)[0];

            Decimal.TryParse(tbHjje.Text, out hjje_Dljy);

            if (tbPmmc1.Text != CommonBLL.TISHI_请输入)
            {
                if (listhjje_qtje.ContainsKey(lxdm))
                {
                    listhjje_qtje[lxdm] = listhjje_qtje[lxdm] + hjje_Dljy;
                    if (listhjje_lxdm[lxdm].Contains(tbPmmc1.Text) == false)
                    {
                        listhjje_lxdm[lxdm] = listhjje_lxdm[lxdm] + "、" + tbPmmc1.Text;
                    }
                }
                else
                {
                    listhjje_qtje.Add(lxdm, hjje_Dljy);
                    listhjje_lxdm.Add(lxdm, tbPmmc1.Text);
                }
            }
            // Reaching here means every named item has a positive amount and at least one name box
            // is filled.
            return true;
        }

        /// <summary>
        /// Adds no header-level checks for this form; it always returns true.
        /// </summary>
        public override bool IsValid_FPKEx()
        {
            return true;
        }
        #endregion

        #region 重载：初始化默认值
        /// <summary>
        /// Puts header and detail boxes into placeholder styling, fills SKFMC from the login's
        /// Nsr_skfmc and derives HJDX from HJJE. HJJE must hold a decimal string at this point, or
        /// Convert.ToDecimal throws.
        /// </summary>
        public override void InitFormDataEx()
        {
            //给默认值设置颜色    
            FPEvent.SetTextColorToLightGray(FKFMC, false);
            FPEvent.SetTextColorToLightGray(EXTPROP4, false);
            FPEvent.SetTextColorToLightGray(JFD, false);
            FPEvent.SetTextColorToLightGray(WSPZH, false);
            FPEvent.SetTextColorToLightGray(YSGJ, false);
            FPEvent.SetTextColorToLightGray(BZ, false);

            this.SKFMC.Text = info.Nsr_skfmc;

            FPEvent.SetTextColorToLightGray(HJJE, false);
            // HJDX always mirrors HJJE as Chinese money, and MyEvent_TextChanged repeats this
            // pairing whenever an amount changes.
            HJDX.Text = CommonBLL.ToChineseMoney(Convert.ToDecimal(HJJE.Text));

            for (int m = 1; m <= 5; m++)
            {
                TextBox tbPmmc = (TextBox)panelFp.Controls.Find("PMMC" + m, false)[0];//代理收入项目
                TextBox tbXmmc = (TextBox)panelFp.Controls.Find("XMMC" + m, false)[0];//代理支出并代收代付项目
                TextBox tbJe = (TextBox)panelFp.Controls.Find("JE" + m, false)[0];
                TextBox tbXmje = (TextBox)panelFp.Controls.Find("XMJE" + m, false)[0];

                FPEvent.SetTextColorToLightGray(tbPmmc, false);
                FPEvent.SetTextColorToLightGray(tbXmmc, false);
                // Amount boxes use the AndNum styling variant with false here, while
                // SetTextColorLightGray_Five passes true for the same boxes when focus leaves the
                // grid.
                FPEvent.SetTextColorToLightGrayAndNum(tbJe, false);
                FPEvent.SetTextColorToLightGrayAndNum(tbXmje, false);
            }
        }
        #endregion

        #region 重载：组织返回发票信息
        /// <summary>
        /// Adds nothing to the invoice header for this form and returns fpk unchanged.
        /// </summary>
        public override Model.WLFP_FPK SetFpkbyFpzlbmEx(Model.WLFP_FPK fpk)
        {
            return fpk;
        }


        /// <summary>
        /// Builds a detail record for each row whose income or expense name is filled in. The
        /// expense item in the same row rides along as JSXM/JE2.
        /// </summary>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        { 
              // Running sequence number for emitted records. It counts only rows that are emitted,
              // so XH values stay consecutive. Example: if only rows 2 and 4 are filled, they get
              // XH "1" and "2".
              int sun = 0;
            for (int m = 1; m <= 5; m++)
            {
                TextBox tbPmmc = (TextBox)panelFp.Controls.Find("PMMC" + m, false)[0];//代理收入项目
                TextBox tbXmmc = (TextBox)panelFp.Controls.Find("XMMC" + m, false)[0];//代理支出并代收代付项目
                TextBox tbJe = (TextBox)panelFp.Controls.Find("JE" + m, false)[0];
                TextBox tbXmje = (TextBox)panelFp.Controls.Find("XMJE" + m, false)[0];

                // A row is emitted when either of its names is real. An expense-only row still
                // gets a record, with PMMC taken from its income box.
                if ((tbPmmc.Text.Trim().Length != 0 && !tbPmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                    || (tbXmmc.Text.Trim().Length != 0 && !tbXmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入)))
                {
                    sun++;
                    WLFP_FPK_MX fpkmx = new WLFP_FPK_MX();
                    fpkmx.FP_DM = this.FP_DM.Text;
                    fpkmx.FPHM = this.FPHM.Text;
                    // A placeholder income name is replaced by TISHI_NULL so the prompt text is
                    // not stored as a name. A blank name is copied as it is.
                    fpkmx.PMMC = tbPmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入) ? CommonBLL.TISHI_NULL : tbPmmc.Text;
                    // Quantity and unit price are fixed at TISHI_STR_NUM2. Only JE and JE2 carry
                    // the row's amounts, and both are copied as raw text.
                    fpkmx.Sl = CommonBLL.TISHI_STR_NUM2;
                    fpkmx.DJ = CommonBLL.TISHI_STR_NUM2;
                    fpkmx.JE =tbJe.Text;
                    // JE2 and JSXM come from the same row's expense boxes only when XMMC is real.
                    // Otherwise they get TISHI_STR_NUM2 and TISHI_NULL, the same pair the handlers
                    // use to reset an empty side.
                    if (tbXmmc.Text.Trim().Length != 0 && !tbXmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                    {
                        fpkmx.JE2 = tbXmje.Text;
                        fpkmx.JSXM = tbXmmc.Text;
                    }
                    else
                    {
                        fpkmx.JE2 = CommonBLL.TISHI_STR_NUM2;
                        fpkmx.JSXM = CommonBLL.TISHI_NULL;
                    }

                    // BindZfChBdToControlEx later uses XH as the row suffix, so a record built
                    // from row 4 and numbered "2" binds back into row 2.
                    fpkmx.XH = sun.ToString();
                    fpkmx.PM_DM = CommonBLL.TISHI_NULL;
                    // HY_DM is set to "1901" for every record, and the code fields after it are
                    // left as TISHI_NULL.
                    fpkmx.HY_DM ="1901";
                    fpkmx.HY_MC = CommonBLL.TISHI_NULL;
                    fpkmx.ZSXM_DM = CommonBLL.TISHI_NULL;
                    fpkmx.ZSPM_DM = CommonBLL.TISHI_NULL;

                    list.Add(fpkmx);
                }
            }
            return list;
        }
        #endregion

        #region 重写：通用事件
        //鼠标移入
        public override void MyEvent_MouseEnter(object sender, EventArgs e)
        {
        }

        //鼠标移出
        public override void MyEvent_MouseLeave(object sender, EventArgs e)
        {
        }


        //当获得焦点时
        public override void MyEvent_Enter(object sender, EventArgs e)
        {
            // Dispatch uses the runtime type name, so only senders whose exact type is TextBox or
            // ComboBox are handled; subclasses of these fall through.
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox tb = (TextBox)sender;
                // Entering FKFMC switches it to black input styling and fills the shared mylv list
                // through ListWLDW, with 1 as the last argument.
                if (tb.Name == "FKFMC")
                {
                    FPEvent.SetTextColorToBlack((TextBox)sender);
                    FPEvent.ListWLDW(this.info, panelFp, (TextBox)sender,1);
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                {
                    // Clears the placeholder in the entered name box before ListPMXX fills mylv
                    // for it.
                    SetTextColorBlack_Five(panelFp, sender);
                    FPEvent.ListPMXX(info, panelFp, (TextBox)sender, 1);
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMMC")
                {
                    SetTextColorBlack_Five(panelFp, sender);
                    FPEvent.ListPMXX(info, panelFp, (TextBox)sender, 1);
                }
                else
                {
                    // Any other box hides the shared list, so the list cannot stay open under a
                    // box it does not serve. FPEvent.SetTextColorLightGray_Five then restyles the
                    // panel using the form's MY_FPZLBM.
                    panelFp.Controls.Find("mylv",false)[0].Visible = false;
                    FPEvent.SetTextColorLightGray_Five(this.info, panelFp, sender, e, this.MY_FPZLBM);

                    // These five free-text header boxes switch to black styling on entry. JE and
                    // XMJE boxes match no case and get nothing beyond the call above.
                    switch (tb.Name)
                    {
                        case "EXTPROP4":
                        case "JFD":
                        case "WSPZH":
                        case "YSGJ":
                        case "BZ":
                            FPEvent.SetTextColorToBlack((TextBox)sender);
                            break;
                    }
                }
 

            }
            else if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox tb = (ComboBox)sender;

                // ComboBoxes get the same list hiding and restyling as the plain text boxes.
                panelFp.Controls.Find("mylv", false)[0].Visible = false;
                FPEvent.SetTextColorLightGray_Five(this.info, panelFp, sender, e, this.MY_FPZLBM);
            }



            
        }
        //当失去焦点时
        public override void MyEvent_Leave(object sender, EventArgs e)
        {
            // Leaving any detail box restyles all five rows at once, not just the box that lost
            // focus. Empty sides fall back to placeholder styling and named sides get formatted
            // amounts.
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox tb = (TextBox)sender;

                if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                {
                    SetTextColorLightGray_Five(panelFp);//代理项目
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMMC")
                {
                    SetTextColorLightGray_Five(panelFp);//代收代付背书转让项目
                }
                else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                {
                    SetTextColorLightGray_Five(panelFp);//类型金额
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMJE")
                {
                    SetTextColorLightGray_Five(panelFp);//类型金额
                }
                else
                {
                    switch (tb.Name)
                    {
                        // FKFMC hides mylv only when focus did not move into the list itself. If
                        // the user has arrowed into the pick list, the list stays open.
                        case "FKFMC":
                            FPEvent.SetTextColorToLightGray((TextBox)sender, false);
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            if (lv.Focused == false) //直接失去焦点
                            {
                                lv.Visible = false;
                            }
                            break;
                        case "EXTPROP4":
                        case "JFD":
                        case "WSPZH":
                        case "YSGJ":
                        case "BZ":
                            FPEvent.SetTextColorToLightGray((TextBox)sender, false);
                            break;
                    }
                }

                    
            }
        }

        //按键处理

        public override void MyEvent_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox tb = (TextBox)sender;
                // Enter moves through a fixed order: JDFPHM, FKFMC, EXTPROP4, JFD, WSPZH, YSGJ,
                // then PMMC1, JE1 … PMMC5, JE5, then XMMC1, XMJE1 … XMMC5, XMJE5, and finally BZ.
                if (e.KeyValue == (int)Keys.Enter)
                {
                    if (tb.Name == "JDFPHM")
                    {
                        FKFMC.Focus();
                    }
                    else if (tb.Name == "FKFMC")
                    {
                        EXTPROP4.Focus();
                    }
                    else if (tb.Name == "EXTPROP4")
                    {
                        JFD.Focus();
                    }
                    else if (tb.Name == "JFD")
                    {
                        WSPZH.Focus();
                    }
                    else if (tb.Name == "WSPZH")
                    {
                        YSGJ.Focus();
                    }
                    else if (tb.Name == "YSGJ")
                    {
                        panelFp.Controls.Find("PMMC1", false)[0].Focus();
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        // The row digit at index 4 of the name picks the paired amount; for
                        // example, PMMC3 moves to JE3.
                        panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0].Focus();
                    }
                    else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                    {
                        // Index 2 of a JE name is its row. JE5 jumps to the expense column at
                        // XMMC1, since there is no PMMC6.
                        int pos = Convert.ToInt32(tb.Name.Substring(2,1));
                        if (pos < 5)
                        {
                            panelFp.Controls.Find("PMMC" + (pos+1).ToString(), false)[0].Focus();
                        }
                        else
                        {
                            panelFp.Controls.Find("XMMC1", false)[0].Focus();
                        }
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMMC")
                    {
                        panelFp.Controls.Find("XMJE" + tb.Name.Substring(4, 1), false)[0].Focus();
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMJE")
                    {
                        // XMJE5 is the last detail box, so Enter leaves the grid for BZ.
                        int pos = Convert.ToInt32(tb.Name.Substring(4, 1));
                        if (pos < 5)
                        {
                            panelFp.Controls.Find("XMMC" + (pos + 1).ToString(), false)[0].Focus();
                        }
                        else
                        {
                            this.BZ.Focus();
                        }
                    }
                    else
                    {

                    }
                }
                else if (e.KeyValue == (int)Keys.Left)
                {
                    // Left arrow only hides the shared pick list, and only for the three kinds of
                    // box that open it.
                    if (tb.Name == "FKFMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else
                    {

                    }
                }
                else if (e.KeyValue == (int)Keys.Down)
                {
                    // Down arrow refills mylv for this box and moves keyboard focus into it. The
                    // user can then choose an item with Enter or a double-click, both handled
                    // further on.
                    if (tb.Name == "FKFMC")
                    {
                        FPEvent.ListWLDW(this.info, panelFp, (TextBox)sender, 2);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                       FPEvent.ListPMXX(info, panelFp, (TextBox)sender, 1);
                       ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMMC")
                    {
                        FPEvent.ListPMXX(info, panelFp, (TextBox)sender, 1);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();
                    }
                    else
                    {
                        //按 down键时须不处理的处理方法
                    }
                }
                else if (e.KeyValue == 8 || e.KeyValue == (int)Keys.Delete)
                {
                    if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        tb.Text = CommonBLL.TISHI_NULL;
                        panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMMC")
                    {
                        tb.Text = CommonBLL.TISHI_NULL;
                        panelFp.Controls.Find("XMJE" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                    else
                    {
                    }

                }

            }
            else if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox cb = (ComboBox)sender;
                if (e.KeyValue == (int)Keys.Enter)
                {
                    // Enter on the invoice-code ComboBox moves to JDFPHM, the start of the Enter
                    // chain.
                    if (cb.Name == "JDFPDM")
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
                {TextBox tb1 = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    // The same mylv serves FKFMC and every name box, so the code works out its
                    // owner from position. A list at FKFMC's X and 21 pixels below it belongs to
                    // FKFMC. In that case Enter with a focused item copies the chosen company
                    // through SetWLDWXX and moves on to EXTPROP4; any other case goes to SetPmxx.
                    if (lv.Location.X == tb1.Location.X && lv.Location.Y == tb1.Location.Y + 21 && lv.FocusedItem != null)
                    {
                        FPEvent.SetWLDWXX(info, panelFp, lv);
                        EXTPROP4.Focus();
                    }
                    else
                    {
                        SetPmxx(panelFp, lv);
                    }
                    
                }
                else
                {
                    //按 enter键时须不处理的处理方法
                    if (e.KeyValue == (int)Keys.Left)
                    {
                        // Left inside the list just hides it.
                        lv.Visible = false;
                    }

                    if (e.KeyValue == (int)Keys.Down)
                    {
                    }

                }
            }
        }

        //当text发生改变时
        public override void MyEvent_TextChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox tb = (TextBox)sender;
                switch (tb.Name)
                {
                    case "JDFPHM":
                        // Typing the invoice number mirrors it into FPHM, which SetFpkmxbyFpzlbmEx
                        // copies into each record's FPHM.
                        panelFp.Controls.Find("FPHM", false)[0].Text = tb.Text;
                        break;

                    case "FKFMC":
                        // Each keystroke in FKFMC refilters the company list, with 2 as the last
                        // argument, as on Down arrow.
                        FPEvent.ListWLDW(this.info, panelFp, (TextBox)sender,2);
                        break;

                }
                if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                {
                    // Emptying a name box, or returning it to the placeholder, resets that row's
                    // paired amount to TISHI_STR_NUM2. That assignment can raise TextChanged on
                    // the amount box in turn.
                    if (tb.Text.Trim().Length == 0 || tb.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "XMMC")
                {
                    if (tb.Text.Trim().Length == 0 || tb.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        panelFp.Controls.Find("XMJE" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                }
                else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                {
                    // Non-numeric input is replaced by TISHI_STR_NUM2 and the handler returns.
                    // When the text actually changes, the assignment raises TextChanged again, so
                    // the total is rebuilt in that nested call if the reset value passes IsNum.
                    if (!CommonBLL.IsNum(tb.Text))
                    {
                        tb.Text = CommonBLL.TISHI_STR_NUM2;
                        return;
                    }

                    // The total is recomputed from all ten amounts, not adjusted by the change, so
                    // HJJE stays correct in whatever order edits arrive. Example: JE1 = 100 and
                    // XMJE2 = 30, both black with their names filled, give an HJJE of 130.
                    HJJE.Text = GetHjje(panelFp).ToString();
                    HJDX.Text = CommonBLL.ToChineseMoney(Convert.ToDecimal(HJJE.Text));
                }
                else if (tb.Name.Length == 5 && tb.Name.Trim().Substring(0, 4) == "XMJE")
                {
                    if (!CommonBLL.IsNum(tb.Text))
                    {
                        tb.Text = CommonBLL.TISHI_STR_NUM2;
                        return;
                    }

                    HJJE.Text = GetHjje(panelFp).ToString();
                    HJDX.Text = CommonBLL.ToChineseMoney(Convert.ToDecimal(HJJE.Text));
                }
                
            }
        }

        //当ComboBox改变时
        public override void MyEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox cb = (ComboBox)sender;

                if (cb.Name == "JDFPDM")
                {
                    // Choosing an invoice code copies it into FP_DM, the box each detail record's
                    // FP_DM is read from.
                    panelFp.Controls.Find("FP_DM", false)[0].Text = cb.Text;
                }
                else if (cb.Name == "JDFKFZJLX")
                {
                    // These two ComboBoxes hand off to FPEvent helpers along with the panel; any
                    // other ComboBox is ignored.
                    FPEvent.SetKHLXTextByComBoBox(this.info, this.panelFp, cb);
                }
                else if (cb.Name == "JDHYFL")
                {
                    FPEvent.SetHYXXTextByComBoBox(this.info, this.panelFp, sender, e);
                }
                else
                {
                }
                
            }
        }

        //双击后事件
        public override void MyEvent_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the pick list works out its owner by position exactly as Enter does
            // in MyEvent_KeyDown, so both ways of choosing behave alike.
            if (sender.GetType().Name.Equals("ListView"))
            {
                ListView lv = (ListView)sender;
                TextBox tb = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                if (lv.Location.X == tb.Location.X && lv.Location.Y == tb.Location.Y + 21 && lv.FocusedItem!=null)
                {
                    FPEvent.SetWLDWXX(info, panelFp, lv);
                    EXTPROP4.Focus();
                }
                else
                {
                    SetPmxx(panelFp, lv);
                }
                
            }
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// Restyles every detail row after focus leaves one. A side with an empty or placeholder
        /// name gets gray styling on both the name and the amount, while a named side has its
        /// amount reformatted by Format_JE_00. Together with SetTextColorBlack_Five, this sets the
        /// ForeColor that GetHjje checks when deciding which amounts count. Any exception is
        /// swallowed, so a failed lookup ends the pass silently at that row.
        /// </summary>
        private static void SetTextColorLightGray_Five(Panel panelFp)
        {
            try
            {
                for (int i = 1; i <= 5; i++)
                {
                    TextBox tbPmmc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];//代理收入项目
                    TextBox tbJe = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    TextBox tbXmmc = (TextBox)panelFp.Controls.Find("XMMC" + i, false)[0];//代理支出并代收代付项目
                    TextBox tbXmje = (TextBox)panelFp.Controls.Find("XMJE" + i, false)[0];

                    if ((tbPmmc.Text.Trim().Length == 0 || tbPmmc.Text.Trim() == CommonBLL.TISHI_请输入))
                    {
                        FPEvent.SetTextColorToLightGray(tbPmmc, false);
                        FPEvent.SetTextColorToLightGrayAndNum(tbJe, true);
                    }
                    else
                    {
                        tbJe.Text = CommonBLL.Format_JE_00(tbJe.Text);
                    }

                    if ((tbXmmc.Text.Trim().Length == 0 || tbXmmc.Text.Trim() == CommonBLL.TISHI_请输入))
                    {
                        FPEvent.SetTextColorToLightGray(tbXmmc, false);
                        FPEvent.SetTextColorToLightGrayAndNum(tbXmje, true);
                    }
                    else
                    {
                        tbXmje.Text = CommonBLL.Format_JE_00(tbXmje.Text);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Called when focus enters PMMCn or XMMCn. The digit at index 4 of the sender's name picks
        /// that row's four boxes, but only the column matching the sender is changed. If that
        /// column's name is empty or the placeholder, the name is cleared to TISHI_NULL and both
        /// the name and its amount switch to black styling. A name already typed is left alone.
        /// </summary>
        private static void SetTextColorBlack_Five(Panel p, Object sender)
        {
            try
            {
                TextBox tbName = (TextBox)sender;

                TextBox tbPmmc = (TextBox)p.Controls.Find("PMMC" + tbName.Name.Substring(4, 1), false)[0];//代理收入项目
                TextBox tbJe = (TextBox)p.Controls.Find("JE" + tbName.Name.Substring(4, 1), false)[0];
                TextBox tbXmmc = (TextBox)p.Controls.Find("XMMC" + tbName.Name.Substring(4, 1), false)[0];//代理支出并代收代付项目
                TextBox tbXmje = (TextBox)p.Controls.Find("XMJE" + tbName.Name.Substring(4, 1), false)[0];


                if ((tbPmmc.Text.Trim().Length == 0 || tbPmmc.Text.Trim() == CommonBLL.TISHI_请输入) && (tbName.Name.Length == 5 && tbName.Name.Substring(0, 4) == "PMMC"))
                {
                    FPEvent.SetTextColorToBlack(tbPmmc);
                    tbPmmc.Text = CommonBLL.TISHI_NULL ;
                    FPEvent.SetTextColorToBlackAndNum(tbJe);
                }
                if ((tbXmmc.Text.Trim().Length == 0 || tbXmmc.Text.Trim() == CommonBLL.TISHI_请输入) && (tbName.Name.Length == 5 && tbName.Name.Substring(0, 4) == "XMMC"))
                {
                    FPEvent.SetTextColorToBlack(tbXmmc);
                    tbXmmc.Text = CommonBLL.TISHI_NULL;
                    FPEvent.SetTextColorToBlackAndNum(tbXmje);
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the focused item of mylv into the row whose name box the list sits under, meaning
        /// the same X and 21 pixels below. SubItems[0] becomes the name and SubItems[1] goes into
        /// that row's PM_DM box. The list is then hidden and focus moves to the row's amount. The
        /// income and expense columns both write the same PM_DM box of their row. Nothing happens
        /// when the list is empty or has no focused item.
        /// </summary>
        private static void SetPmxx(Panel panelFp, ListView lv)
        {
            try
            {
                if (lv != null && lv.Items.Count > 0)
                {
                    for (int m = 1; m <= 5; m++)
                    {
                        TextBox tbPmmc = (TextBox)panelFp.Controls.Find("PMMC" + m, false)[0];//代理收入项目
                        TextBox tbJe = (TextBox)panelFp.Controls.Find("JE" + m, false)[0];
                        TextBox tbXmmc = (TextBox)panelFp.Controls.Find("XMMC" + m, false)[0];//代理支出并代收代付项目
                        TextBox tbXmje = (TextBox)panelFp.Controls.Find("XMJE" + m, false)[0];
                        TextBox TbPmdm = (TextBox)panelFp.Controls.Find("PM_DM" + m.ToString(), false)[0];

                        if (lv.Location.X == tbPmmc.Location.X && lv.Location.Y == tbPmmc.Location.Y + 21 && lv.FocusedItem!=null)
                        {
                            tbPmmc.Text = lv.FocusedItem.SubItems[0].Text;
                            TbPmdm.Text = lv.FocusedItem.SubItems[1].Text;
                            FPEvent.SetTextColorToBlack(tbPmmc);
                            FPEvent.SetTextColorToBlackAndNum(tbJe);
                            lv.Visible = false;
                            tbJe.Focus();
                        }

                        if (lv.Location.X == tbXmmc.Location.X && lv.Location.Y == tbXmmc.Location.Y + 21 && lv.FocusedItem!=null)
                        {
                            tbXmmc.Text = lv.FocusedItem.SubItems[0].Text;
                            TbPmdm.Text = lv.FocusedItem.SubItems[1].Text;
                            FPEvent.SetTextColorToBlack(tbXmmc);
                            FPEvent.SetTextColorToBlackAndNum(tbXmje);
                            lv.Visible = false;
                            tbXmje.Focus();
                        }


                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Sums the amounts that count toward HJJE. A JE or XMJE above 0 is added only when its
        /// ForeColor is exactly Color.Black and the name in the same row and column is filled and
        /// is not the placeholder. Example: JE1 = 50 black with PMMC1 filled, JE2 = 20 black with
        /// PMMC2 empty, and XMJE1 = 10 black with XMMC1 filled give 60.
        /// </summary>
        private static decimal GetHjje(Panel panelFp)
        {
            try
            {
                decimal Hjje = 0;
                for (int m = 1; m <= 5; m++)
                {
                    TextBox tbPmmc = (TextBox)panelFp.Controls.Find("PMMC" + m, false)[0];//代理收入项目
                    TextBox tbJe = (TextBox)panelFp.Controls.Find("JE" + m, false)[0];

                    TextBox tbXmmc = (TextBox)panelFp.Controls.Find("XMMC" + m, false)[0];//代理支出并代收代付项目
                    TextBox tbXmje = (TextBox)panelFp.Controls.Find("XMJE" + m, false)[0];

                    if ((Convert.ToDecimal(tbJe.Text.Trim()) > 0 && tbJe.ForeColor == Color.Black) && (!tbPmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入) && tbPmmc.Text.Trim().Length > 0))
                    {
                        Hjje += Convert.ToDecimal(tbJe.Text);
                    }
                    if (Convert.ToDecimal(tbXmje.Text.Trim()) > 0 && tbXmje.ForeColor == Color.Black && (!tbXmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入) && tbXmmc.Text.Trim().Length > 0))
                    {
                        Hjje += Convert.ToDecimal(tbXmje.Text);
                    }
                    

                }
                return Hjje;
            }
            catch (Exception ex)
            {
                // Any failure, such as an amount that Convert.ToDecimal cannot parse, makes the
                // whole result 0 instead of a partial sum.
                return 0;
            }

        }

        #endregion

        #region 重载：绑定明细信息
        /// <summary>
        /// Refills the detail rows from saved records, using each record's XH as the row suffix, so
        /// XH must be 1–5. PMMC and JE go to the income side, and JSXM and JE2 go to the expense
        /// side, the reverse of the mapping in SetFpkmxbyFpzlbmEx. If any control lookup fails, for
        /// example with an XH of 6, the exception is caught and false is returned, but records
        /// processed before it stay written.
        /// </summary>
        public override bool BindZfChBdToControlEx(Model.WLFP_FPK fpk, List<WLFP_FPK_MX> list, bool isCh)
        {
            try
            {
                //把明细的集合赋值到明细显示控件中显示
                foreach (WLFP_FPK_MX mx in list)
                {
                    panelFp.Controls.Find("PMMC" + mx.XH, false)[0].Text = mx.PMMC;
                    panelFp.Controls.Find("XMMC" + mx.XH, false)[0].Text = mx.JSXM;
                    panelFp.Controls.Find("JE" + mx.XH, false)[0].Text = mx.JE;
                    panelFp.Controls.Find("XMJE" + mx.XH, false)[0].Text = mx.JE2;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
    }
}
