/*
 * Runs one invoice form on panelFp that has five detail rows, whose controls are looked up by name
 * (PMMCn, DJn, AMTn, JEn, XHn, PM_DMn for n = 1 to 5), plus the discount fields ZKL and ZKE.
 * InitFormDataEx seeds the rows with placeholder text and default numbers. The event overrides
 * keep each row's price, quantity and amount consistent while the user types, and they share one
 * pop-up list, mylv, for payer and item lookups. IsValid_FPK_MXEx and SetFpkmxbyFpzlbmEx read the
 * same controls, to check the rows and to turn them into WLFP_FPK_MX records, while
 * InitZfChBdFormData and BindZfChBdToControlEx blank the rows and write stored records back onto
 * them. The event handlers act only when MY_FPZLBM equals MyEnumType.FPZLBM_3联, and IsXTWCH
 * decides whether row amounts must be positive or negative.
 */
using BussinessTool;
using Common;
using Model;
using Model.login;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bussiness.Entity.invoice.synovex
{
    /// <summary>
    /// Every lookup uses Controls.Find with searchAllChildren set to false, so each named control
    /// must be a direct child of panelFp. A name with no match gives an empty array, and the [0]
    /// index then throws.
    /// </summary>
    public class GS_CQ_53 : FP
    {
        public GS_CQ_53(Panel p, LoginInfo l, String fpzlbm) : base(p, l, fpzlbm)
        {
            
        }


        /// <summary>
        /// Walks rows 1 to 5 and stops at the first non-blank row that breaks the amount rule. It
        /// then shows a message, resets that row's AMT, DJ and JE to TISHI_STR_NUM2, moves focus
        /// and returns false. A row is blank when its PMMC is empty or still holds the TISHI_请输入
        /// placeholder. Example: in normal mode, row 2 with JE 0.00 fails with message 901011.
        /// </summary>
        public override Boolean IsValid_FPK_MXEx()
        {
            int count = 0;//品目为空的项
            for (int i = 1; i <= 5; i++)
            {
                TextBox mc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox am = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
               
                TextBox xh = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox pm_dm = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];

                if (mc.Text.Trim().Length == 0 || mc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    count++;
                }

                // Under IsXTWCH a filled row needs a negative JE and a non-empty PM_DM. Otherwise
                // JE must be strictly above zero, and PM_DM is not checked.
                if (mc.Text.Trim().Length != 0 && !mc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    if (IsXTWCH)
                    {
                        // Convert.ToDecimal needs JE to hold numeric text at this point, or it
                        // throws.
                        if (Convert.ToDecimal(je.Text) >= 0)
                        {
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 904012, "[金额]必须为负数！");
                            am.Text = CommonBLL.TISHI_STR_NUM2;
                            dj.Text = CommonBLL.TISHI_STR_NUM2;
                            je.Text = CommonBLL.TISHI_STR_NUM2;
                            je.Focus();
                            return false;
                        }
                        // A missing item code puts focus back on the name box, not on the code
                        // box.
                        if (pm_dm.Text.Trim().Length == 0)
                        {
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 904013, "请选择品目！");
                            mc.Focus();
                            return false;
                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(je.Text) <= 0)
                        {
                            CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[金额]必须大于0！");
                            am.Text = CommonBLL.TISHI_STR_NUM2;
                            dj.Text = CommonBLL.TISHI_STR_NUM2;
                            je.Text = CommonBLL.TISHI_STR_NUM2;
                            je.Focus();
                            return false;
                        }
                    }
                }

                // count can reach 5 only on the fifth pass, so this fires only when every row was
                // blank. Any earlier failing row has already returned. Example: five placeholder
                // rows give message 901012.
                if (count == 5)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "品目信息不能全部为空！");
                    return false;
                }

            }
            if (!IsXTWCH)
            {
                Decimal je;
                Dictionary<String, Decimal> map = new Dictionary<string, decimal>();
                Dictionary<String, String> mcmap = new Dictionary<string, string>();
                String jxselet = "";
                for (int i = 1; i <= 5; i++)
                {
                    TextBox pmmc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox jexsd = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    Decimal.TryParse(jexsd.Text, out je);
                    TextBox pm_dm = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];

                    if (pmmc.Text != CommonBLL.TISHI_请输入)
                    {
                        if (map.ContainsKey(jxselet))
                        {
                            map[jxselet] = map[jxselet] + je;
                            if (!mcmap[jxselet].Contains(pmmc.Text))
                            {
                                mcmap[jxselet] = mcmap[jxselet] + "、" + pmmc.Text;
                            }
                        }
                        else
                        {
                            map.Add(jxselet, je);
                            mcmap.Add(jxselet, pmmc.Text);
                        }
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// This form adds no header checks of its own and reports valid every time.
        /// </summary>
        public override Boolean IsValid_FPKEx()
        {
           return true;
        }

        /// <summary>
        /// Resets the form to its empty state. ZKE shows "-" right-aligned, and the payer name,
        /// remark and payer ID number are greyed. The payer ID type list is rebuilt with three
        /// entries and no selection. Each row gets its number in XH, the placeholder in PMMC, and
        /// TISHI_STR_NUM2 right-aligned in AMT, DJ and JE.
        /// </summary>
        public override void InitFormDataEx()
        {
            TextBox zje = (TextBox)panelFp.Controls.Find("ZKE", false)[0];
            zje.TextAlign = HorizontalAlignment.Right;
            zje.Text = "-";
            FPEvent.SetTextColorToLightGray(FKFMC, false);
            FPEvent.SetTextColorToLightGray(BZ, false);
            FPEvent.SetTextColorToLightGray(FKFZJHM, false);
            // Clearing before adding keeps repeated initialisation from stacking duplicate entries
            // in the combo.
            JDFKFZJLX.Items.Clear();
            JDFKFZJLX.Items.Add("组织机构代码");
            JDFKFZJLX.Items.Add("纳税人识别号");
            JDFKFZJLX.Items.Add(MyEnumType.SFZHM);

            JDFKFZJLX.SelectedIndex = -1;//初始化付款方证件类型
            for (int i = 1; i <= 5; i++)
            {
                TextBox xh = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox mc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox am = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
               
                TextBox pm_dm = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                // XH holds the row number as text, for example "3" for row 3. SetFpkmxbyFpzlbmEx
                // copies it into each record, so a record keeps its screen position.
                xh.Text = i + "";
                mc.Text = CommonBLL.TISHI_请输入;
                am.Text = CommonBLL.TISHI_STR_NUM2;
                dj.Text = CommonBLL.TISHI_STR_NUM2;
                je.Text = CommonBLL.TISHI_STR_NUM2;
                // Called with no sender inside the loop, so the greying is applied again on each
                // of the five passes.
                FPEvent.SetTextColorLightGray_Five(info, panelFp, null, null, MY_FPZLBM);
               
                am.TextAlign = HorizontalAlignment.Right;
                dj.TextAlign = HorizontalAlignment.Right;
                je.TextAlign = HorizontalAlignment.Right;
            }
        }


        /// <summary>
        /// Adds nothing to the base header mapping.
        /// </summary>
        public override WLFP_FPK SetFpkbyFpzlbmEx(WLFP_FPK fpk)
        {
            return base.SetFpkbyFpzlbmEx(fpk);
        }

        /// <summary>
        /// Appends to the caller's list and returns that same list. Rows are taken in order 1 to 5,
        /// and blank or placeholder rows are skipped. Each record keeps its row's XH, so filled
        /// rows 1 and 3 give records with XH "1" and "3". count tracks how many records this method
        /// has added.
        /// </summary>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        {
            int count = 0;
            for (int i = 1; i <= 5; i++)
            {
                TextBox mc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox am = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
               
                TextBox xh = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                TextBox pm_dm = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];

                if (mc.Text.Trim().Length != 0 && !mc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    count++;
                    WLFP_FPK_MX fpkmx = new WLFP_FPK_MX();
                    // Every detail record repeats the header invoice code and number from FP_DM
                    // and FPHM.
                    fpkmx.FP_DM = FP_DM.Text;
                    fpkmx.FPHM = FPHM.Text;
                    fpkmx.PMMC = mc.Text;
                    fpkmx.Sl = am.Text;
                    fpkmx.DJ = dj.Text;
                    fpkmx.JE = je.Text;
                    fpkmx.XH = xh.Text;
                    fpkmx.PM_DM = pm_dm.Text;
                    // Industry and tax item fields are not collected on this form and are set to
                    // TISHI_NULL.
                    fpkmx.HY_DM = CommonBLL.TISHI_NULL;
                    fpkmx.HY_MC = CommonBLL.TISHI_NULL;
                    fpkmx.ZSXM_DM = CommonBLL.TISHI_NULL;
                    fpkmx.ZSPM_DM = CommonBLL.TISHI_NULL;
                    list.Add(fpkmx);
                }
            }

            TextBox zkl = (TextBox)panelFp.Controls.Find("ZKL", false)[0];
            TextBox zkje = (TextBox)panelFp.Controls.Find("ZKE", false)[0];
            // A discount record is added only when ZKL is neither empty nor "0". Its name wraps
            // the rate as 折扣(rate%), which BindZfChBdToControlEx later strips back off. Its XH is
            // the record count after counting it, so with rows 1 and 2 filled the discount gets XH
            // "3".
            if(zkl.Text !="" && zkl.Text!="0")
            {                
                count++;
                WLFP_FPK_MX fpkmx = new WLFP_FPK_MX();
                fpkmx.FP_DM = FP_DM.Text;
                fpkmx.FPHM = FPHM.Text;
                fpkmx.PMMC = "折扣(" +zkl.Text +"%)";
                fpkmx.Sl = "";
                fpkmx.DJ = "";
                // The amount comes from ZKE as typed, and quantity, price and item code stay
                // empty.
                fpkmx.JE = zkje.Text;
                fpkmx.XH = count.ToString();
                fpkmx.PM_DM = "";
                fpkmx.HY_DM = CommonBLL.TISHI_NULL;
                fpkmx.HY_MC = CommonBLL.TISHI_NULL;
                fpkmx.ZSXM_DM = CommonBLL.TISHI_NULL;
                fpkmx.ZSPM_DM = CommonBLL.TISHI_NULL;
                list.Add(fpkmx);
            }
            return list;
        }
        /// <summary>
        /// An override with no body, so hovering over a control triggers nothing on this form.
        /// </summary>
        public override void MyEvent_MouseEnter(object sender, EventArgs e)
        {

        }

        public override void MyEvent_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When a control gets focus, FKFMC turns black and opens the payer lookup in mode 1. A
        /// PMMC box turns its row black and opens the item lookup in mode 1. Any other TextBox, or
        /// a ComboBox, hides mylv and greys the rows again, and FKFZJHM and BZ then turn black. The
        /// type test compares the exact runtime type name, so subclasses of TextBox or ComboBox
        /// fall through untouched.
        /// </summary>
        public override void MyEvent_Enter(object sender, EventArgs e)
        {
            if (this.MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox tb = (TextBox)sender;
                    if (tb.Name == "FKFMC")
                    {
                        FPEvent.SetTextColorToBlack(tb);
                        FPEvent.ListWLDW(info, this.panelFp, tb,1);
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        // A PMMC name must be exactly five characters long, so only PMMC1 to PMMC9
                        // reach this branch.
                        FPEvent.SetTextColorBlack_Five(info, panelFp, sender, e);
                        FPEvent.ListPMXX(info, this.panelFp, tb,1);
                    }
                    else
                    {
                        // Moving into a field that has no lookup hides the shared list before the
                        // colours are reset.
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);//全部先初始话为灰色
                        if (tb.Name == "FKFZJHM" || tb.Name == "BZ")
                        {
                            FPEvent.SetTextColorToBlack(tb);
                        }
                        else if (tb.Name == "FP_DM" || tb.Name == "FPHM" || tb.Name == "HJJE" || tb.Name == "HJDX" || tb.Name == "KPR"
                            || tb.Name == "SKFMC" || tb.Name == "SWJGMC" || tb.Name == "DJXH")
                        {
                          
                        }

                    }
                }
                else if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox cbox = (ComboBox)sender;
                    panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);//全部先初始话为灰色
                }
            }
        }

        /// <summary>
        /// When a control loses focus, ZKE and ZKL are passed to SetZKE and SetZKL. FKFMC and PMMC
        /// boxes are greyed and hide mylv. DJ, AMT and JE boxes are greyed through the five-row
        /// helper.
        /// </summary>
        public override void MyEvent_Leave(object sender, EventArgs e)
        {
            if (this.MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox tb = (TextBox)sender;
                    if (tb.Name == "ZKE")
                    {
                        FPEvent.SetZKE(sender, this.panelFp);
                    }
                    else if(tb.Name=="ZKL"){
                        FPEvent.SetZKL(sender, this.panelFp);
                    }
                    else if (tb.Name == "FP_DM" || tb.Name == "FPHM")
                    {
                    }
                    else if (tb.Name == "FKFMC")
                    {

                        FPEvent.SetTextColorToLightGray(tb, false);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        // If focus has just moved from the box into mylv, the list keeps focus and
                        // must stay visible so the user can pick from it.
                        if (!lv.Focused)
                        {
                            lv.Visible = false;
                        }
                    }
                    else if (tb.Name == "FKFZJHM" || tb.Name == "BZ")
                    {
                        FPEvent.SetTextColorToLightGray(tb,false);
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        if (!lv.Focused)
                        {
                            lv.Visible = false;
                        }
                    }
                    else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2)== "DJ")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (tb.Name.Length == 4 && tb.Name.Substring(0, 3) == "AMT")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2)== "JE")
                    {
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                    else if (tb.Name == "FP_DM" || tb.Name == "FPHM" || tb.Name == "HJJE" || tb.Name == "HJDX" || tb.Name == "KPR"
                        || tb.Name == "SKFMC" || tb.Name == "SWJGMC" || tb.Name == "DJXH")
                    {
                       
                    }
                }

            }
        }

        /// <summary>
        /// Enter moves focus along a fixed chain: JDFPDM → JDFPHM → FKFMC → JDFKFZJLX → FKFZJHM →
        /// PMMC1. Within each row it goes PMMC → DJ → AMT → JE. JE in rows 1 to 4 jumps to the next
        /// row's PMMC, and JE5 jumps to BZ. Left hides mylv from a lookup box, Down opens and
        /// focuses it, and Backspace or Delete on a PMMC box clears that row.
        /// </summary>
        public override void MyEvent_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox tb = (TextBox)sender;
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        #region 区分文本框
                        if (tb.Name == "JDFPHM")
                        {
                            panelFp.Controls.Find("FKFMC", false)[0].Focus();
                        }
                        else if (tb.Name == "FKFMC")
                        {
                            panelFp.Controls.Find("JDFKFZJLX", false)[0].Focus();
                        }
                        else if (tb.Name == "FKFZJHM")
                        {
                            panelFp.Controls.Find("PMMC1", false)[0].Focus();
                        }
                        else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                        {
                            // The row digit is the fifth character of the name, so PMMC3 moves to
                            // DJ3.
                            panelFp.Controls.Find("DJ" + tb.Name.Substring(4, 1), false)[0].Focus();
                        }
                        else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2)== "DJ")
                        {
                            panelFp.Controls.Find("AMT" + tb.Name.Substring(2, 1), false)[0].Focus();
                        }
                        else if (tb.Name.Length == 4 && tb.Name.Substring(0, 3) == "AMT")
                        {
                            panelFp.Controls.Find("JE" + tb.Name.Substring(3, 1), false)[0].Focus();
                        }
                        else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                        {
                            // Example: JE2 gives temp 2 and moves to PMMC3, while JE5 goes to BZ.
                            int temp = Convert.ToInt32(tb.Name.Substring(2, 1));
                            if (temp < 5)
                                panelFp.Controls.Find("PMMC" + (temp + 1), false)[0].Focus();
                            else
                                panelFp.Controls.Find("BZ", false)[0].Focus();
                        }
                        else if (tb.Name == "BZ")
                        {

                        }
                        #endregion
                    }
                    else if (e.KeyValue == (int)Keys.Left)//左
                    {
                        #region 区分文本框
                        if (tb.Name == "FKFMC")
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        }
                        else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        }
                        #endregion
                    }
                    else if (e.KeyValue == (int)Keys.Down)//下
                    {
                        #region 区分文本框
                        if (tb.Name == "FKFMC")
                        {
                            // Refills the payer list in mode 2 before showing it. Focus and Select
                            // hand the keyboard to the list, so the arrow keys then move through
                            // its items.
                            FPEvent.ListWLDW(info, panelFp, tb,2);
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            lv.Visible = true;
                            lv.Focus();
                            lv.Select();
                        }
                        else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                        {
                            // The item list is refilled in mode 1 here, while typing refills it in
                            // mode 2.
                            FPEvent.ListPMXX(info, panelFp, tb,1);
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            lv.Visible = true;
                            lv.Focus();
                            lv.Select();
                        }
                        else
                        {
                        }
                        #endregion
                    }
                    else if (e.KeyValue == 8 || e.KeyValue == (int)Keys.Delete)
                    {
                        #region 清空商品对应内容
                        // Key value 8 is Backspace. Either key replaces the whole item name with
                        // TISHI_NULL, not just one character, and puts the row's DJ, AMT and JE
                        // back to TISHI_STR_NUM2.
                        if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                        {
                            tb.Text =CommonBLL.TISHI_NULL;
                            panelFp.Controls.Find("DJ" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("AMT" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                        }

                        #endregion
                    }
                }
                else if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox cbox = (ComboBox)sender;
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        if (cbox.Name == "JDFPDM")
                        {
                            panelFp.Controls.Find("JDFPHM", false)[0].Focus();
                        }
                        else if (cbox.Name == "JDFKFZJLX")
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

                        // mylv serves both lookups. It counts as the payer list only when it sits
                        // exactly at FKFMC's X, 21 pixels below FKFMC's top, and has a focused
                        // item. Anything else, including the payer position with no focused item,
                        // goes to SetPMXX and hides the list. The payer branch leaves the list
                        // visible.
                        TextBox fkfmc = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                        if (lv.Location.X == fkfmc.Location.X && lv.Location.Y == fkfmc.Location.Y + 21 && lv.FocusedItem != null)
                        {
                            FPEvent.SetWLDWXX(info, panelFp, lv);
                        }
                        else
                        {
                            FPEvent.SetPMXX(info, panelFp, lv, MY_FPZLBM);
                            lv.Visible = false;
                        }
                        
                    }

                    // Left closes the list without applying any choice.
                    if (e.KeyValue == (int)Keys.Left)
                    {
                        lv.Visible = false;
                    }

                    if (e.KeyValue == (int)Keys.Down)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Keeps the form consistent as text changes. ZKE and ZKL are handed off entirely. Number
        /// boxes reject non-decimal text, and the invoice number copies across. Typing a payer or
        /// item name refreshes its lookup. Price and quantity edits recompute the amount, and
        /// amount edits update the totals.
        /// </summary>
        public override void MyEvent_TextChanged(object sender, EventArgs e)
        {
            if (this.MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox tb = (TextBox)sender;
                    // The discount fields return right after their change handlers, so none of the
                    // row rules below apply to them.
                    if (tb.Name == "ZKE")
                    {
                        FPEvent.ChangeZKE(sender, panelFp);
                        return;
                    }
                    if(tb.Name=="ZKL"){
                        FPEvent.ChangeZKL(sender, panelFp);
                        return;
                    }
                    // StartsWith catches every name that begins with DJ, AMT or JE, not only row
                    // boxes. Invalid text is replaced with TISHI_STR_NUM2, and that assignment can
                    // raise this handler again for the new text.
                    if (tb.Name.StartsWith("DJ") || tb.Name.StartsWith("AMT") || tb.Name.StartsWith("JE"))
                    {
                        if (!CommonBLL.IsDecimal(tb.Text))
                            tb.Text = CommonBLL.TISHI_STR_NUM2;
                    }
                    if (tb.Name == "JDFPHM")
                    {
                        #region 开票点发票号码同步到发票号码
                        panelFp.Controls.Find("FPHM", false)[0].Text = tb.Text;
                        #endregion
                    }
                    else if (tb.Name == "FKFMC")
                    {
                        // Typing in FKFMC refreshes the payer list in mode 2.
                        FPEvent.ListWLDW(info, panelFp, tb, 2);
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        FPEvent.ListPMXX(info, panelFp, tb, 2);
                        TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + tb.Name.Substring(4, 1), false)[0];
                        TextBox am = (TextBox)panelFp.Controls.Find("AMT" + tb.Name.Substring(4, 1), false)[0];
                        TextBox je = (TextBox)panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0];
                        // An empty name, or one still holding the placeholder, resets the row's
                        // numbers. A real name turns the name and its three number boxes black.
                        if (tb.Text.Trim().Length == 0 || tb.Text.Trim() == CommonBLL.TISHI_请输入)
                        {
                            dj.Text = CommonBLL.TISHI_STR_NUM2;
                            am.Text = CommonBLL.TISHI_STR_NUM2;
                            je.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            FPEvent.SetTextColorToBlack(tb);
                            FPEvent.SetTextColorToBlackAndNum(dj);
                            FPEvent.SetTextColorToBlackAndNum(am);
                            FPEvent.SetTextColorToBlackAndNum(je);
                        }

                    }
                    else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2)== "DJ")
                    {
                        if (!IsXTWCH)
                        {
                            // Outside IsXTWCH a '-' or '+' in DJ resets it and returns, so only
                            // unsigned prices pass. Under IsXTWCH a signed price is allowed
                            // through.
                            if (tb.Text.IndexOf("-") >= 0 || tb.Text.IndexOf("+") >= 0)
                            {
                                if (tb.Name.Length == 3 && tb.Name.Substring(0, 2)== "DJ")
                                {
                                    tb.Text = CommonBLL.TISHI_STR_NUM2;
                                    return;
                                }
                            }
                        }
                        if (!CommonBLL.IsNumeric(tb.Text))
                        {
                            tb.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            // A valid DJ sets JE to Format_JE_00(DJ × AMT), so DJ 2.5 with AMT 4
                            // gives Format_JE_00(10.0). JE is left alone while it has focus, so
                            // text the user is typing there is not overwritten.
                            TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + tb.Name.Substring(2, 1), false)[0];
                                TextBox am = (TextBox)panelFp.Controls.Find("AMT" + tb.Name.Substring(2, 1), false)[0];
                                TextBox je = (TextBox)panelFp.Controls.Find("JE" + tb.Name.Substring(2, 1), false)[0];
                                if (!je.Focused)
                                {
                                    je.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(dj.Text) * Convert.ToDecimal(am.Text));
                                }
                        }

                    }
                    else if (tb.Name.Length == 4 && tb.Name.Substring(0, 3)== "AMT")
                    {
                        // AMT rejects '-' and '+' in both modes, so quantities are never signed.
                        if (tb.Text.IndexOf("-") >= 0 || tb.Text.IndexOf("+") >= 0)
                        {
                            if (tb.Name.Length == 4 && tb.Name.Substring(0, 3)== "AMT")
                            {
                                tb.Text = CommonBLL.TISHI_STR_NUM2;
                                return;
                            }
                        }
                        if (!CommonBLL.IsNumeric(tb.Text))
                        {
                            tb.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + tb.Name.Substring(3, 1), false)[0];
                            TextBox am = (TextBox)panelFp.Controls.Find("AMT" + tb.Name.Substring(3, 1), false)[0];
                            TextBox je = (TextBox)panelFp.Controls.Find("JE" + tb.Name.Substring(3, 1), false)[0];
                            if (!je.Focused)
                            {
                                // Same recomputation as for DJ, driven from the quantity side.
                                je.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(dj.Text) * Convert.ToDecimal(am.Text));
                            }
                        }

                    }
                    else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                    {
                        // As with DJ, a sign in JE is rejected unless IsXTWCH, and the early
                        // return skips the total update below.
                        if (!IsXTWCH)
                        {
                            if (tb.Text.IndexOf("-") >= 0 || tb.Text.IndexOf("+") >= 0)
                            {

                                if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                                {
                                    tb.Text = CommonBLL.TISHI_STR_NUM2;
                                    return;
                                }

                            }
                        }
                        if (!CommonBLL.IsNumeric(tb.Text))
                        {
                            tb.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + tb.Name.Substring(2, 1), false)[0];
                            TextBox am = (TextBox)panelFp.Controls.Find("AMT" + tb.Name.Substring(2, 1), false)[0];
                            TextBox je = (TextBox)panelFp.Controls.Find("JE" + tb.Name.Substring(2, 1), false)[0];
                            // When JE no longer equals the formatted DJ × AMT, DJ and AMT drop to
                            // TISHI_STR_NUM2, so a hand-typed amount keeps no stale price or
                            // quantity. A JE written by the DJ or AMT branches matches the
                            // product, so those two values stay.
                            if (CommonBLL.Format_JE_00(Convert.ToDecimal(dj.Text) * Convert.ToDecimal(am.Text)) != je.Text)
                            {
                                dj.Text = CommonBLL.TISHI_STR_NUM2;
                                am.Text = CommonBLL.TISHI_STR_NUM2;
                            }
                        }
                        // Reached for every JE change that passes the sign check, including text
                        // just reset for not being numeric, so the totals follow each amount edit.
                        FPEvent.SetHJJE(info, panelFp, tb);
                    }
                    else if (tb.Name == "FKFZJHM" || tb.Name == "BZ")
                    {
                       
                    }
                    else if (tb.Name == "FP_DM" || tb.Name == "FPHM" || tb.Name == "HJJE" || tb.Name == "HJDX" || tb.Name == "KPR"
                        || tb.Name == "SKFMC" || tb.Name == "SWJGMC" || tb.Name == "DJXH")
                    {

                    }
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// JDFPDM copies its text into FP_DM. The payer ID type and JDHYFL combos hand off to
        /// FPEvent helpers.
        /// </summary>
        public override void MyEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox cbox = (ComboBox)sender;
                    if (cbox.Name == "JDFPDM")
                    {
                        panelFp.Controls.Find("FP_DM", false)[0].Text = cbox.Text;
                    }
                    else if (cbox.Name == "JDFKFZJLX")
                    {
                        FPEvent.SetKHLXTextByComBoBox(info, panelFp, cbox);
                    }
                    else if (cbox.Name == "JDHYFL")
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
            }
        }

        /// <summary>
        /// A double-click on mylv makes the same position-based choice as Enter in MyEvent_KeyDown.
        /// </summary>
        public override void MyEvent_DoubleClick(object sender, EventArgs e)
        {
            if (this.MY_FPZLBM == MyEnumType.FPZLBM_3联)
            {
                if (sender.GetType().Name.Equals("ListView"))
                {
                    ListView lv = (ListView)sender;

                    TextBox fkfmc = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    if (lv.Location.X == fkfmc.Location.X && lv.Location.Y == fkfmc.Location.Y + 21 && lv.FocusedItem != null)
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
        /// After the base reset, all six controls of every row get TISHI_SPACE. Rows that
        /// BindZfChBdToControlEx does not address by XH keep that value.
        /// </summary>
        public override void InitZfChBdFormData()
        {
            base.InitZfChBdFormData();
            for (int i = 1; i <= 5; i++)
            {
                TextBox xh = (TextBox)panelFp.Controls.Find("XH" + i, false)[0];
                xh.Text = CommonBLL.TISHI_SPACE;
                TextBox mc1 = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                mc1.Text = CommonBLL.TISHI_SPACE;
                TextBox sl = (TextBox)panelFp.Controls.Find("AMT" + i, false)[0];
                sl.Text = CommonBLL.TISHI_SPACE;
                TextBox dj = (TextBox)panelFp.Controls.Find("DJ" + i, false)[0];
                dj.Text = CommonBLL.TISHI_SPACE;
                TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                je.Text = CommonBLL.TISHI_SPACE;

                TextBox pm_dm = (TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0];
                pm_dm.Text = CommonBLL.TISHI_SPACE;
            }
        }

        /// <summary>
        /// Writes stored records back onto the rows. A record whose JE sign differs from the sign
        /// of the header HJJE is taken as the discount line and fills ZKL and ZKE. Every other
        /// record goes to the row named by its XH. Any exception, such as Find getting no control
        /// for an XH outside the rows, makes the method return false.
        /// </summary>
        public override Boolean BindZfChBdToControlEx(WLFP_FPK fpk, List<WLFP_FPK_MX> list, Boolean isCh)
        {
            try
            {
                Boolean isfpjexfu = fpk.HJJE.IndexOf("-") > -1;
                foreach (WLFP_FPK_MX mx in list)
                {
                    // fpmxjexfu is true when the record's JE has no '-'. The combined test is true
                    // exactly when the header and record signs differ, for example HJJE -90.00
                    // with JE 10.00, or HJJE 90.00 with JE -10.00.
                    Boolean fpmxjexfu = mx.JE.IndexOf("-") < 0;
                    if ((isfpjexfu && fpmxjexfu) || (!isfpjexfu && !fpmxjexfu))
                    {
                        // Strips the three-character prefix 折扣( and the two-character suffix %)
                        // written by SetFpkmxbyFpzlbmEx. 折扣(10%) has length 7, so Substring(3, 2)
                        // gives 10. Names shorter than 6 characters leave the rate empty.
                        panelFp.Controls.Find("ZKL", false)[0].Text = mx.PMMC.Length>=6?mx.PMMC.Substring(3, mx.PMMC.Length - 5):"";
                        panelFp.Controls.Find("ZKE", false)[0].Text = mx.JE;
                    }
                    else
                    {
                        panelFp.Controls.Find("PMMC" + mx.XH, false)[0].Text = mx.PMMC;
                        

                        //获取数量单价金额
                        if (isCh)
                        {
                            // With isCh, a record with no '-' in JE gets '-' prefixed to both Sl
                            // and JE, while DJ stays unsigned. The records in the caller's list
                            // are changed in place.
                            if (mx.JE.IndexOf("-") < 0)
                            {
                                mx.Sl = "-" + mx.Sl;
                                mx.JE = "-" + mx.JE;
                            }
                        }
                        // Row controls are found by mx.XH, so XH must be a row number the form
                        // has.
                        panelFp.Controls.Find("AMT" + mx.XH, false)[0].Text = mx.Sl;
                        panelFp.Controls.Find("DJ" + mx.XH, false)[0].Text = mx.DJ;
                        panelFp.Controls.Find("JE" + mx.XH, false)[0].Text = mx.JE;
                    }
                }
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        

    }
}
