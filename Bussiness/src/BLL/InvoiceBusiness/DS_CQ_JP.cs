/*
 * Drives a WinForms invoice entry panel that has five numbered detail rows (PMMC, DJ, AMT, JE, XH
 * and PM_DM, suffixed 1 to 5) and the discount fields ZKL and ZKE, by overriding the hooks of its
 * base class. All state lives in controls on panelFp, and every method finds them by name, so
 * renaming a control on the panel breaks the matching lookup here. Data flows out through
 * IsValid_FPK_MXEx and then SetFpkmxbyFpzlbmEx, which turn the filled rows into WLFP_FPK_MX
 * records plus an optional discount record. Stored records flow back in through
 * BindZfChBdToControlEx. The event handlers act only when MY_FPZLBM equals FPZLBM_卷式, and they
 * chain together: a change to DJ or AMT rewrites JE, and a change to JE recomputes the totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Model.login;
using Model;
using Bussiness.Entity.invoice;
using BussinessTool;
using Common;

namespace BLL.InvoiceBusiness
{
    /// <summary>
    /// Supplies the behaviour for one invoice layout through the overridable members of FP, and
    /// holds no fields of its own.
    /// </summary>
    public class DS_CQ_JP:FP
    {

         /// <summary>
         /// All three arguments go unchanged to the base constructor, which gives the panel, login
         /// info and fpzlbm used by every method below.
         /// </summary>
         public DS_CQ_JP(Panel p, LoginInfo l, String fpzlbm)
            : base(p, l, fpzlbm)
        {
           
        }


        #region 发票填开

        /*
         *  重写发票信息必填验证
        **/
        public override bool IsValid_FPKEx()
        {
            // Required-field checks on the invoice header are left entirely to the base class.
            return base.IsValid_FPKEx();

        }


        /*
        *   重写发票明细信息唯一验证
       **/
        public override bool IsValid_FPK_MXEx()
        {
            // Counts rows whose PMMC is blank or still shows the TISHI_请输入 placeholder, and checks
            // that each filled row has a positive JE.
            int TIPSNUM = 0;
            for (int I = 1; I <= 5; I++)
            {
                // Find with false searches only the direct children of panelFp, and [0] takes the
                // first match, so each row control must sit directly on the panel under exactly
                // this name.
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + I, false)[0];
                TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + I, false)[0];
                TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + I, false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + I, false)[0];
                TextBox XH = (TextBox)panelFp.Controls.Find("XH" + I, false)[0];
                TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + I, false)[0];
                // A row counts as empty when its trimmed PMMC is blank or equals the placeholder,
                // so whitespace alone does not count as content.
                if (PMMC.Text.Trim().Length == 0 || PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    TIPSNUM += 1;
                }
                else {
                    // JE is parsed with Convert.ToDecimal, so a filled row relies on the
                    // TextChanged handler having already kept JE numeric.
                    if (Convert.ToDecimal(JE.Text) <= 0)
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[金额]必须大于0！");
                        // On a non-positive amount the row's quantity, price and amount are reset
                        // to TISHI_STR_NUM2 and focus moves to JE, so the user re-enters the row
                        // before the method returns false.
                        AMT.Text = CommonBLL.TISHI_STR_NUM2;
                        DJ.Text = CommonBLL.TISHI_STR_NUM2;
                        JE.Text = CommonBLL.TISHI_STR_NUM2;
                        JE.Focus();
                        return false;
                    }
                }
                // Since TIPSNUM can only reach 5 on the fifth pass, this rejects the form only
                // when all five rows are empty; one filled row in any position lets it through.
                if (TIPSNUM == 5)
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "品目信息不能全部为空！");
                    return false;
                }
            }

            decimal jeAmt = 0;
            Dictionary<String, decimal> dicJe = new Dictionary<String, decimal>();
            Dictionary<String, String> dicPmmc = new Dictionary<String, String>();
            string xh = "";
            for (int I = 1; I <= 5; I++)
            {
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + I, false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + I, false)[0];
                decimal.TryParse(JE.Text, out jeAmt);
                TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + I, false)[0];
                if (PMMC.Text != CommonBLL.TISHI_请输入)
                {
                    if (dicJe.ContainsKey(xh))
                    {
                        dicJe[xh] = dicJe[xh] + jeAmt;
                        if (!dicPmmc[xh].Contains(PMMC.Text))
                        {
                            dicPmmc[xh] = dicPmmc[xh] + "、" + PMMC.Text;
                        }

                    }
                    else
                    {
                        dicJe.Add(xh, jeAmt);
                        dicPmmc.Add(xh, PMMC.Text);
                    }

                }
            }
            return true;
        }





        /*
         *  重写发票数据集初始化
        **/
        public override void InitFormDataEx()         
        {
            /*设置灰色*/
            FPEvent.SetTextColorToLightGray(FKFMC, false);
            FPEvent.SetTextColorToLightGray(HJJE, false);
            /*金额转大写*/
            HJDX.Text = CommonBLL.ToChineseMoney(Convert.ToDecimal(HJJE.Text));
            // Numbers the XH boxes 1 to 5 to match their row suffix; SetFpkmxbyFpzlbmEx later
            // copies these numbers into each record and uses the row index for the discount line.
            for (int I = 1; I <= 5; I++)
            {
                TextBox XH = (TextBox)panelFp.Controls.Find("XH" + I, false)[0];
                XH.Text = I.ToString();
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + I.ToString(), false)[0];
                TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + I.ToString(), false)[0];
                TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + I.ToString(), false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + I.ToString(), false)[0];
                FPEvent.SetTextColorToLightGray(PMMC, false);
                FPEvent.SetTextColorToLightGrayAndNum(DJ, false);
                FPEvent.SetTextColorToLightGrayAndNum(AMT, false);
                FPEvent.SetTextColorToLightGrayAndNum(JE, false);
            }
        }


        /*
        *   重发票信息数据绑定
       **/
        public override WLFP_FPK SetFpkbyFpzlbmEx(WLFP_FPK fpk)
        {
            // Header fields are bound entirely by the base class; only the detail list has
            // layout-specific handling.
            return base.SetFpkbyFpzlbmEx(fpk);

        }


        /*
        *   重发票明细信息数据绑定
       **/
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        {
            // Appends to the list passed in and returns that same list, one record per filled row
            // in row order, then a discount record if one applies.
            int IXH = 0;
            for (int I = 1; I <= 5; I++)
            {
                TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + I, false)[0];
                TextBox DJ = (TextBox)panelFp.Controls.Find("DJ" + I, false)[0];
                TextBox AMT = (TextBox)panelFp.Controls.Find("AMT" + I, false)[0];
                TextBox JE = (TextBox)panelFp.Controls.Find("JE" + I, false)[0];
                TextBox XH = (TextBox)panelFp.Controls.Find("XH" + I, false)[0];
                TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + I, false)[0];
                // Uses the same emptiness rule as IsValid_FPK_MXEx, so rows skipped there are also
                // skipped here.
                if (PMMC.Text.Trim().Length > 0 && !PMMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    // IXH is the row of the last record emitted. The discount line below takes
                    // the next number after it, so it never repeats an item's XH.
                    IXH = I;
                    WLFP_FPK_MX item = new WLFP_FPK_MX();
                    item.FP_DM = FP_DM.Text;
                    item.FPHM = FPHM.Text;
                    item.PMMC = PMMC.Text;
                    // Quantity, price and amount are copied as raw text from AMT, DJ and JE with
                    // no conversion.
                    item.Sl = AMT.Text;
                    item.DJ = DJ.Text;
                    item.JE = JE.Text;
                    item.XH = XH.Text;
                    item.PM_DM = PM_DM.Text;

                    // Industry and tax-item codes are always set to TISHI_NULL for this layout.
                    item.HY_DM =  CommonBLL.TISHI_NULL;
                    item.HY_MC =  CommonBLL.TISHI_NULL;
                    item.ZSXM_DM =  CommonBLL.TISHI_NULL;
                    item.ZSPM_DM =  CommonBLL.TISHI_NULL;

                    
                    list.Add(item);
                }
            }

            // ZKL holds the discount rate and ZKE the discount amount; both must exist on panelFp
            // directly.
            TextBox ZKL = (TextBox)panelFp.Controls.Find("ZKL", false)[0];
            TextBox ZKE = (TextBox)panelFp.Controls.Find("ZKE", false)[0];

            // A discount record is added only when ZKL is neither empty nor the literal "0"; a
            // value such as "0.0" still counts as a discount.
            if (ZKL.Text !="" && ZKL.Text != "0")
            {
                IXH += 1;
                WLFP_FPK_MX item = new WLFP_FPK_MX();

                item.FP_DM = FP_DM.Text;
                item.FPHM = FPHM.Text;
                // The name wraps the rate, so a ZKL of "10" gives "折扣(10%)"; BindZfChBdToControlEx
                // strips the first three characters and the last two to recover "10".
                item.PMMC = "折扣("+ZKL.Text +"%)";
                item.Sl =  "";
                item.DJ = "";
                item.JE = ZKE.Text;
                // If one item sits in row 3, the item record keeps XH "3" and the discount gets XH
                // "4".
                item.XH = IXH.ToString();
                item.PM_DM = "";

                item.HY_DM =  CommonBLL.TISHI_NULL;
                item.HY_MC =  CommonBLL.TISHI_NULL;
                item.ZSXM_DM =  CommonBLL.TISHI_NULL;
                item.ZSPM_DM =  CommonBLL.TISHI_NULL;

                
                list.Add(item);
            }
            // Returns the same list object the caller passed in, now extended.
            return list;

        }
        #endregion

        #region 发票事件
        /**
         * 重写 MyEvent_MouseEnter 事件
        */
        public override void MyEvent_MouseEnter(Object sender, EventArgs e)
        {

        }




        /**
         * 重写 MyEvent_MouseLeave 事件
        */
        public override void MyEvent_MouseLeave(Object sender, EventArgs e)
        {

        }




        /**
         * 重写 MyEvent_Enter 事件
        */
        public override void MyEvent_Enter(Object sender, EventArgs e)
        {
            // Each event handler logs its name at DEBUG level before doing anything else.
            System_Log.WriteLog(Common.System_Log.LogType.DEBUG, "MyEvent_Enter", null);
            // Every handler in this region does nothing unless the invoice kind is FPZLBM_卷式.
            if (MY_FPZLBM == MyEnumType.FPZLBM_卷式)
            {
           

                    // Controls are matched by their exact runtime type name, so a subclass of
                    // TextBox or ComboBox falls through every branch.
                    if (sender.GetType().Name.Equals("TextBox"))
                    {
                        TextBox tbox = (TextBox)sender;
                        // Entering the discount fields is delegated to FPEvent.SetZKE and SetZKL,
                        // which receive the whole panel so they can reach the related controls.
                        if (tbox.Name == "ZKE" )
                        {
                            FPEvent.SetZKE(sender ,panelFp);
                        }
                        else if (tbox.Name == "ZKL" )
                        {
                            FPEvent.SetZKL(sender ,panelFp);
                        }
                        else if(tbox.Name == "FKFMC")
                        {
                            FPEvent.SetTextColorToBlack(tbox);
                            // Entering the payer-name box fills the shared lookup list with mode
                            // 1; the TextChanged handler refreshes it with mode 2.
                            FPEvent.ListWLDW(info, panelFp, tbox,1);
                        }else if (tbox.Name.Length == 5 && tbox.Name.Substring(0, 4) == "PMMC")
                        {
                            FPEvent.SetTextColorBlack_Five(info, panelFp, sender, e);
                            // Applies to PMMC1 through PMMC5, since the check needs a
                            // five-character name starting with PMMC.
                            FPEvent.ListPMXX(info, panelFp, tbox,1);
                        }else
                        {
                            // Any other text box hides the shared "mylv" list, so a lookup opened
                            // for a payer or an item closes when focus moves elsewhere.
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                            FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e ,MY_FPZLBM);
                            if (tbox.Name == "FKFZJHM" || tbox.Name == "BZ" )
                            {
                                FPEvent.SetTextColorToBlack(tbox);
                            }
                            else if (tbox.Name == "FP_DM" || tbox.Name == "FPHM" || tbox.Name == "HJJE" || tbox.Name == "HJDX" || tbox.Name == "KPR" )            
                            {
                                return;
                            }
                            else if (tbox.Name == "SKFMC" || tbox.Name == "SWJGMC" || tbox.Name == "DJXH")
                            {
                                return;
                            }
                        }
                    }
                    else if (sender.GetType().Name.Equals("ComboBox"))
                    {
                        ComboBox Coent = (ComboBox)sender;
                        // Entering a combo box also hides the lookup list and applies the same
                        // grey-text handling as the other text boxes.
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    }
                }

        }




        /**
         * 重写 MyEvent_Leave 事件
        */
        public override void MyEvent_Leave(Object sender, EventArgs e)
        {
            // On leaving a field, header text is greyed again and row fields are handed back to
            // SetTextColorLightGray_Five.
            System_Log.WriteLog(Common.System_Log.LogType.DEBUG, "MyEvent_Leave", null);
            if (MY_FPZLBM == MyEnumType.FPZLBM_卷式)
            {
              
                    if (sender.GetType().Name.Equals("TextBox"))
                    {
                        TextBox tbox = (TextBox)sender;
                        // Invoice code and number boxes keep their look when focus leaves them.
                        if (tbox.Name == "FP_DM" || tbox.Name == "FPHM")
                        {
                            return;
                        }
                        else if (tbox.Name == "FKFMC")
                        {
                            // Focus moving from the payer box into the list itself leaves the list
                            // visible; it is hidden only when the list did not take focus.
                            FPEvent.SetTextColorToLightGray(tbox, false);
                            ListView mylv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            if (!mylv.Focused)
                            {
                                mylv.Visible = false;
                            }
                        }
                        else  if (tbox.Name == "FKFZJHM" || tbox.Name == "BZ" )
                        {
                            FPEvent.SetTextColorToLightGray(tbox, false);
                        }


                        else if (tbox.Name.Length == 5 && tbox.Name.Substring(0, 4) == "PMMC")
                        {
                            // Leaving any of the four row fields (PMMC, DJ, AMT, JE) calls the
                            // same greying helper.
                            FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                        }
                        else if (tbox.Name.Length == 3 && tbox.Name.Substring(0, 2) == "DJ")
                        {
                            FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                        }
                        else if (tbox.Name.Length == 4 && tbox.Name.Substring(0, 3) == "AMT")
                        {
                            FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                        }
                        else if (tbox.Name.Length == 3 && tbox.Name.Substring(0, 2) == "JE")
                        {
                            FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                        }
                        else if (tbox.Name == "FP_DM" || tbox.Name == "FPHM" || tbox.Name == "HJJE" || tbox.Name == "HJDX" || tbox.Name == "KPR")
                        {
                            return;
                        }
                        else if (tbox.Name == "SKFMC" || tbox.Name == "SWJGMC" || tbox.Name == "DJXH")
                        {
                            return;
                        }
                    }
                }

        }




        /**
         * 重写 MyEvent_KeyDown 事件
        */
        public override void MyEvent_KeyDown(Object sender, KeyEventArgs e)
        {
            // Enter walks a fixed field order, Left closes the lookup list, Down opens it, and
            // Backspace or Delete on a PMMC box clears its row.
            System_Log.WriteLog(Common.System_Log.LogType.DEBUG, "MyEvent_KeyDown", null);
            if (MY_FPZLBM == MyEnumType.FPZLBM_卷式)
            {
                   if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox tbox = (TextBox)sender;
                    // Enter order: JDFPDM, JDFPHM, FKFMC, JDFKFZJLX, FKFZJHM, then PMMC1, DJ1,
                    // AMT1, JE1, PMMC2 and so on up to JE5, then BZ.
                    if (e.KeyValue == (int)Keys.Enter)
                    {
                        // Enter in the invoice-number box moves on to the payer name; the step
                        // from JDFPDM into JDFPHM is handled in the ComboBox branch below.
                        if (tbox.Name == "JDFPHM")
                        {
                            panelFp.Controls.Find("FKFMC", false)[0].Focus();
                        }
                        else if (tbox.Name == "FKFMC")
                        {
                            panelFp.Controls.Find("JDFKFZJLX", false)[0].Focus();
                        }
                        else if (tbox.Name == "FKFZJHM" )
                        {
                            // After the payer ID number, Enter always moves to the first item row,
                            // whether or not later rows hold data.
                            panelFp.Controls.Find("PMMC1", false)[0].Focus();
                        }
                        else if (tbox.Name.Length == 5 && tbox.Name.Substring(0, 4) == "PMMC")
                        {
                            // The last character of the name is the row digit, so "PMMC3" moves to
                            // "DJ3"; this relies on single-digit row numbers.
                            panelFp.Controls.Find("DJ" + tbox.Name.Substring(4, 1), false)[0].Focus();
                        }
                        else if (tbox.Name.Length == 3 && tbox.Name.Substring(0, 2) == "DJ")
                        {
                            panelFp.Controls.Find("AMT" + tbox.Name.Substring(2, 1), false)[0].Focus();
                        }
                        else if (tbox.Name.Length == 4 && tbox.Name.Substring(0, 3) == "AMT")
                        {
                            panelFp.Controls.Find("JE" + tbox.Name.Substring(3, 1), false)[0].Focus();
                        }
                        else if (tbox.Name.Length == 3 && tbox.Name.Substring(0, 2) == "JE")
                        {
                            // From JE of rows 1 to 4 Enter moves to the next row's PMMC, so JE2
                            // goes to PMMC3, while JE5 goes to BZ.
                            int iXh = Convert.ToInt32(tbox.Name.Substring(2, 1));
                            if (iXh < 5)
                            {
                                panelFp.Controls.Find("PMMC" + (iXh + 1).ToString(), false)[0].Focus();
                            }
                            else
                            {
                                panelFp.Controls.Find("BZ", false)[0].Focus();
                            }
                        }
                        else
                        {

                        }
                    }
                    else if (e.KeyValue == (int)Keys.Left)
                    {

                        // Left closes the lookup list only when the key comes from the payer box
                        // or a PMMC box.
                        if (tbox.Name == "FKFMC")
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false; 
                        }
                        else if (tbox.Name.Length == 5 && tbox.Name.Substring(0, 4) == "PMMC")
                        {
                            panelFp.Controls.Find("mylv", false)[0].Visible = false;
                        }
                        else
                        {

                        }
                    }
                    else if (e.KeyValue == (int)Keys.Down)
                    {
                        // Down refreshes the payer list with mode 1 and moves focus into it, so
                        // the arrow keys then move through the list's items.
                        if (tbox.Name == "FKFMC")
                        {
                            FPEvent.ListWLDW(info, panelFp, tbox, 1);
                            ListView mylv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            mylv.Visible = true;
                            // Focus goes into the list here, which is why the Leave handler keeps
                            // the list visible for this case.
                            mylv.Focus();
                            mylv.Select();
                        }
                        else if (tbox.Name.Length == 5 && tbox.Name.Substring(0, 4) == "PMMC")
                        {
                            FPEvent.ListPMXX(info, panelFp, tbox,1);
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

                        // Key value 8 is Backspace; either key on a PMMC box blanks the name and
                        // resets that row's DJ, AMT and JE to TISHI_STR_NUM2.
                        if (tbox.Name.Length == 5 && tbox.Name.Substring(0, 4) == "PMMC")
                        {
                            // The whole name is cleared rather than one character, so a row is
                            // removed with a single keystroke.
                            tbox.Text = CommonBLL.TISHI_NULL;
                            panelFp.Controls.Find("DJ" + tbox.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("AMT" + tbox.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("JE" + tbox.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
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
                        // Enter in the invoice-code combo moves to the invoice number, and Enter
                        // in the ID-type combo moves to the ID number box.
                        ComboBox Coent = (ComboBox)sender;
                        if (e.KeyValue == (int)Keys.Enter)                        
                        {
                            if (Coent.Name == "JDFPDM")
                            {
                                panelFp.Controls.Find("JDFPHM", false)[0].Focus();
                            }
                            else if (Coent.Name =="JDFKFZJLX" )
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
                        // One ListView serves both the payer lookup and the item lookup; which one
                        // is showing is decided by where it sits.
                        ListView lv = (ListView)sender;
                        if (e.KeyValue == (int)Keys.Enter)
                        {
                            TextBox tb = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                        
                            // The list counts as the payer lookup when it sits 21 pixels below
                            // FKFMC at the same X and has a focused item; any other position or
                            // state is treated as the item lookup.
                            if ((lv.Location.X == tb.Location.X && lv.Location.Y == tb.Location.Y + 21) && lv.FocusedItem != null)
                            {
                                FPEvent.SetWLDWXX(info, panelFp, lv);
                            }
                            else
                            {
                                // Applying an item choice hides the list at once; the payer branch
                                // leaves the list's visibility unchanged.
                                FPEvent.SetPMXX(info, panelFp, lv,MY_FPZLBM);
                                lv.Visible = false;
                            }
     
                        }
                        // Left hides the list from within the list as well, matching the Left
                        // handling on the text boxes.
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




        /**
        * 重写 MyEvent_TextChanged 事件
         */
        public override void MyEvent_TextChanged(Object sender, EventArgs e)
        {
            // Keeps the row numbers consistent as the user types: DJ × AMT drives JE, JE drives
            // the totals, and a JE that disagrees with DJ × AMT clears both.
            System_Log.WriteLog(Common.System_Log.LogType.DEBUG, "MyEvent_TextChanged", null);
            if (MY_FPZLBM == MyEnumType.FPZLBM_卷式)
            {
                   if (sender.GetType().Name.Equals("TextBox"))
                {
                    TextBox sd = (TextBox)sender;
                    // Discount boxes are fully handled by FPEvent.ChangeZKE and ChangeZKL and skip
                    // the row logic below.
                    if (sd.Name == "ZKE" )
                    {
                        FPEvent.ChangeZKE(sender, panelFp);
                        return;
                    }
                    else if (sd.Name == "ZKL" )
                    {
                        FPEvent.ChangeZKL(sender, panelFp);
                        return;
                    }
                    // Any DJ, AMT or JE text that is not a decimal is reset first; the reset
                    // raises TextChanged again, this time with a valid value.
                    if (sd.Name.Substring(0, 2).Equals("DJ") || sd.Name.StartsWith("AMT") || sd.Name.Substring(0, 2).Equals("JE"))
                    {
                        if (!CommonBLL.IsDecimal(sd.Text))
                            sd.Text = CommonBLL.TISHI_STR_NUM2;
                    }    
                    // Typing in JDFPHM mirrors the text into FPHM, which SetFpkmxbyFpzlbmEx copies
                    // into each record.
                    if (sd.Name == "JDFPHM")
                    {
                        panelFp.Controls.Find("FPHM", false)[0].Text = sd.Text;
                        return;
                    }
                    else if (sd.Name == "FKFMC")
                    {
                        // Mode 2 refreshes the payer lookup on each keystroke, against mode 1 used
                        // on Enter and Down.
                        FPEvent.ListWLDW(info, panelFp, sd,2);
                    }
                    else if (sd.Name.Length == 5 && sd.Name.Substring(0, 4) == "PMMC")
                    {
                        // The item lookup is refreshed on each keystroke in the row's name box.
                        FPEvent.ListPMXX(info, panelFp, sd, 2);
                        // Clearing the name, or restoring the placeholder, zeroes the rest of the
                        // row so an empty row carries no amounts.
                        if (sd.Text.Trim().Length == 0 || sd.Text.Trim() == CommonBLL.TISHI_请输入)
                        {
                            panelFp.Controls.Find("DJ" + sd.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("AMT" + sd.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                            panelFp.Controls.Find("JE" + sd.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                        }
                    }
                    else if (sd.Name.Length == 3 && sd.Name.Substring(0, 2) == "DJ")
                    {
                        // Signs are not accepted in price, quantity or amount; a "-" or "+"
                        // anywhere resets the box to TISHI_STR_NUM2.
                        if (sd.Text.IndexOf("-") >= 0 || sd.Text.IndexOf("+") >= 0)
                        {
                            if (sd.Name.Length == 3 && sd.Name.Substring(0, 2) == "DJ")
                            {
                                sd.Text = CommonBLL.TISHI_STR_NUM2;
                                return;
                            }
                        }

                        // Non-numeric text resets the box, and numeric text recomputes the row
                        // amount from the values now in DJ and AMT.
                        if (!CommonBLL.IsNumeric(sd.Text))
                        {
                            sd.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox _DJ = (TextBox)panelFp.Controls.Find("DJ" + sd.Name.Substring(2, 1), false)[0];
                            TextBox _AMT = (TextBox)panelFp.Controls.Find("AMT" + sd.Name.Substring(2, 1), false)[0];
                            TextBox _JE = (TextBox)panelFp.Controls.Find("JE" + sd.Name.Substring(2, 1), false)[0];
                            // Skipped while JE has focus: when the user types in JE, the JE branch
                            // resets DJ and AMT, and recomputing here would overwrite the JE being
                            // typed.
                            if (!_JE.Focused)
                            {
                                // For example DJ "2.5" and AMT "4" give JE Format_JE_00(10); that
                                // assignment raises JE's own TextChanged, which passes the check
                                // below and updates the totals.
                                _JE.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(_DJ.Text) * Convert.ToDecimal(_AMT.Text));
                            }
                        }
                    }
                    else if (sd.Name.Length == 4 && sd.Name.Substring(0, 3) == "AMT")
                    {
                        // Same sign and numeric rules as DJ, with the row digit at position 3 of
                        // names such as "AMT2".
                        if (sd.Text.IndexOf("-") >= 0 || sd.Text.IndexOf("+") >= 0)
                        {
                            if (sd.Name.Length == 4 && sd.Name.Substring(0, 3) == "AMT")
                            {
                                sd.Text = CommonBLL.TISHI_STR_NUM2;
                                return;
                            }
                        }

                        if (!CommonBLL.IsNumeric(sd.Text))
                        {
                            sd.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox _DJ = (TextBox)panelFp.Controls.Find("DJ" + sd.Name.Substring(3, 1), false)[0];
                            TextBox _AMT = (TextBox)panelFp.Controls.Find("AMT" + sd.Name.Substring(3, 1), false)[0];
                            TextBox _JE = (TextBox)panelFp.Controls.Find("JE" + sd.Name.Substring(3, 1), false)[0];
                            if (!_JE.Focused)
                            {
                                // Uses the same formula as the DJ branch, so a change to either
                                // factor sets the row amount.
                                _JE.Text = CommonBLL.Format_JE_00(Convert.ToDecimal(_DJ.Text) * Convert.ToDecimal(_AMT.Text));
                            }
                        }
                    }
                    else if (sd.Name.Length == 3 && sd.Name.Substring(0, 2) == "JE")
                    {
                        // Same sign rule for the amount box.
                        if (sd.Text.IndexOf("-") >= 0 || sd.Text.IndexOf("+") >= 0)
                        {
                            if (sd.Name.Length == 3 && sd.Name.Substring(0, 2) == "JE")
                            {
                                sd.Text = CommonBLL.TISHI_STR_NUM2;
                                return;
                            }
                        }

                        if (!CommonBLL.IsNumeric(sd.Text))
                        {
                            sd.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            TextBox _DJ = (TextBox)panelFp.Controls.Find("DJ" + sd.Name.Substring(2, 1), false)[0];
                            TextBox _AMT = (TextBox)panelFp.Controls.Find("AMT" + sd.Name.Substring(2, 1), false)[0];
                            TextBox _JE = (TextBox)panelFp.Controls.Find("JE" + sd.Name.Substring(2, 1), false)[0];
                            // A JE typed by hand that does not equal the formatted DJ × AMT resets
                            // both to TISHI_STR_NUM2, so the row then holds only an amount; a JE
                            // written by the DJ or AMT branch matches and keeps them.
                            if (CommonBLL.Format_JE_00(Convert.ToDecimal(_DJ.Text) * Convert.ToDecimal(_AMT.Text)) != _JE.Text)
                            {
                                _DJ.Text = CommonBLL.TISHI_STR_NUM2;
                                _AMT.Text = CommonBLL.TISHI_STR_NUM2;
                            }
                        }
                        // Runs for every change that reaches the JE branch, including the sign
                        // reset path only when that reset triggers a new change.
                        FPEvent.SetHJJE(info, panelFp, sd);
                    }                    
                    else
                    {

                    }
                   }
                   
                }

        }




        /**
        * 重写 MyEvent_SelectedIndexChanged 事件
         */
        public override void MyEvent_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Combo selections copy the invoice code to FP_DM, or hand the ID-type and industry
            // selections to FPEvent helpers.
            System_Log.WriteLog(Common.System_Log.LogType.DEBUG, "MyEvent_SelectedIndexChanged", null);
            if (MY_FPZLBM == MyEnumType.FPZLBM_卷式)
            {
                if (sender.GetType().Name.Equals("ComboBox"))
                {
                    ComboBox sd = (ComboBox)sender;
                        // JDFPDM feeds FP_DM in the same way that JDFPHM feeds FPHM in the
                        // TextChanged handler.
                        if (sd.Name == "JDFPDM")
                        {
                            panelFp.Controls.Find("FP_DM", false)[0].Text = sd.Text;
                            return;
                        }
                        else if (sd.Name == "JDFKFZJLX" )
                        {
                            // The ID-type combo updates related text through SetKHLXTextByComBoBox
                            // and stops there.
                            FPEvent.SetKHLXTextByComBoBox(info, panelFp, sd);
                            return;
                         
                        }
                        else if (sd.Name == "JDHYFL" )
                        {
                            FPEvent.SetHYXXTextByComBoBox(info, panelFp, sender, e);
                        }
                        else
                        {

                        }
                   }          
                }


            }
        




        /**
         * 重写 MyEvent_DoubleClick 事件
        */
        public override void MyEvent_DoubleClick(Object sender, EventArgs e)
        {
            // Double-clicking the lookup list does the same as pressing Enter in it.
            System_Log.WriteLog(Common.System_Log.LogType.DEBUG, "MyEvent_DoubleClick", null);
            if (MY_FPZLBM == MyEnumType.FPZLBM_卷式)
            {
                if (sender.GetType().Name.Equals("ListView"))
                {
                    ListView lv = (ListView)sender;
                    TextBox tb = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    // Uses the same position test as the Enter key: 21 pixels under FKFMC with a
                    // focused item means the payer lookup.
                    if (lv.Location.X == tb.Location.X && lv.Location.Y == tb.Location.Y + 21  && lv.FocusedItem != null)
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

        /*
         *    红冲发票信息绑定
         */

        public override bool BindZfChBdToControlEx(Model.WLFP_FPK fpk, List<Model.WLFP_FPK_MX> list, bool isCh)
        {
            // Any exception while binding is logged at ERROR level and reported as false rather
            // than thrown.
            try
            {
                // The sign of the header total HJJE decides which detail record is the discount: a
                // record whose JE sign is the opposite of HJJE's is taken as the discount line.
                bool jeFpk =fpk.HJJE.IndexOf("-")>-1;
                foreach (Model.WLFP_FPK_MX i in list)
                {
                    bool je = i.JE.IndexOf("-") <0;
                    // For example, with HJJE "100" a record with JE "-10" matches here, and with
                    // HJJE "-100" a record with JE "10" matches.
                    if ((jeFpk && je) || (!jeFpk && !je))
                    {
                        // Recovers the rate from names shaped like "折扣(10%)" by dropping three
                        // leading and two trailing characters; names shorter than six characters
                        // leave ZKL empty.
                        panelFp.Controls.Find("ZKL", false)[0].Text = i.PMMC.Length >= 6 ? i.PMMC.Substring(3, i.PMMC.Length - 5) : "";
                        panelFp.Controls.Find("ZKE", false)[0].Text = i.JE;
                        continue;
                    }
                    // Each item is placed by its XH, so a record with XH "3" fills PMMC3; XH must
                    // be 1 to 5 for the lookup to find a control.
                    panelFp.Controls.Find("PMMC" + i.XH, false)[0].Text = i.PMMC;
                    // For invoices that IsCH selects by FPZT_DM, positive quantity and amount get
                    // a leading "-", and values already negative are left as they are.
                    if (IsCH(fpk.FPZT_DM))
                    {
                        if (i.JE.IndexOf("-") < 0)
                        {
                            // The sign is added to the record's own fields, so the caller's list
                            // objects change as well as the controls.
                            i.Sl = "-" + i.Sl;
                            i.JE = "-" + i.JE;
                        }
                    }

                    // Setting these boxes raises TextChanged, so the row and total recalculation
                    // above runs as each value arrives.
                    panelFp.Controls.Find("AMT" + i.XH, false)[0].Text = i.Sl;
                    panelFp.Controls.Find("DJ" + i.XH, false)[0].Text = i.DJ;
                    panelFp.Controls.Find("JE" + i.XH, false)[0].Text = i.JE;

                }
                return true;
            }
            catch (Exception ex)
            {
                // The logged text identifies the failing method; the caller learns of the failure
                // only through the false return.
                System_Log.WriteLog(Common.System_Log.LogType.ERROR, "GS_CQ_JP.cs BindZfChBdToControlEx", ex);
                return false;
            }
        }

       

    }
}
