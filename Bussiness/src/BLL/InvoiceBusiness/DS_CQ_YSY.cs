/*
 * Drives an invoice entry panel with five item rows (PMMC1 to PMMC5, amounts JE1 to JE5, codes
 * PM_DM1 to PM_DM5) and the fields WSPZH, YSGJ, ZHG, XHG and JFD, by overriding hooks of the base
 * class FP. InitFormDataEx sets placeholder colors, fills fields from the login info and locks the
 * currency list. The event handlers move focus on Enter, show the shared "mylv" ListView under
 * FKFMC or under an item row, and recompute HJJE and HJDX whenever an amount changes. The
 * validation methods reject incomplete input, SetFpkbyFpzlbmEx and SetFpkmxbyFpzlbmEx copy panel
 * values into WLFP_FPK and WLFP_FPK_MX entities, and BindZfChBdToControlEx loads saved entities
 * back into the controls. Controls are looked up by name among the panel's direct children, and
 * text color doubles as state: GetHjje counts an amount only while it is black.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BussinessTool;
using Model;
using System.Drawing;
using Bussiness.Entity.invoice;

namespace BLL.InvoiceBusiness
{
    /// <summary>
    /// Form-specific overrides of FP; panelFp, info, MY_FPZLBM and the named field controls it uses
    /// all come from the base class.
    /// </summary>
    public class DS_CQ_YSY : FP
    {
        /// <summary>
        /// The panel, login info and fpzlbm are passed straight to the base constructor; this class
        /// adds no state of its own.
        /// </summary>
        public DS_CQ_YSY(Panel p, Model.login.LoginInfo l,string fpzlbm) : base(p, l,fpzlbm) { }
        /// <summary>
        /// Checks the five item rows. A row counts as filled when its PMMC text, trimmed, is
        /// neither empty nor the TISHI_请输入 placeholder.
        /// </summary>
        public override bool IsValid_FPK_MXEx()
        {
            int rs = 0;
            // rs counts empty rows. The amount check for a filled row runs before the all-empty
            // test, so a bad amount in an earlier row is reported first.
            for (int i = 1; i <= 5; i++)//判断物品集合
            {
                // Find with false searches only the panel's direct children, and indexing [0]
                // throws if no control has that name, so each of PMMC1..PMMC5 and JE1..JE5 must
                // exist.
                TextBox pmmc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                if (pmmc.Text.Trim().Length == 0 || pmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    rs++;
                }
                if (pmmc.Text.Trim().Length != 0 && !pmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    // A filled row needs a strictly positive amount. For example, a row with a
                    // name and JE "0.00" is rejected, its amount is reset to TISHI_STR_NUM2 and
                    // the amount box gets focus.
                    if (System.Convert.ToDecimal(je.Text) <= 0)
                    {
                        CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901011, "[金额]必须大于0！");
                        je.Text = CommonBLL.TISHI_STR_NUM2;
                        je.Focus();
                        return false;
                    }
                }
                // rs can reach 5 only on the fifth pass, when every row was empty, so this fires
                // after the whole loop has been checked.
                if (rs == 5)//当满足条件时，提示并退出
                {
                    CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901012, "收费内容不能全部为空！");
                    return false;
                }
            }

            //开始判断物品是否重复
            Dictionary<string, decimal> dic = new Dictionary<string, decimal>();
            Dictionary<string, string> dicpm = new Dictionary<string, string>();
            string xmmc = "";
            TextBox textbox_PMMC1 = (TextBox)panelFp.Controls.Find("PMMC1", false)[0];
            TextBox textbox_HJJE = (TextBox)panelFp.Controls.Find("HJJE", false)[0];
            decimal hjje = 0;
            decimal.TryParse(textbox_HJJE.Text, out hjje);

            if (textbox_PMMC1.Text != CommonBLL.TISHI_请输入)
            {
                xmmc = "";
                if (dic.ContainsKey(xmmc))
                {
                    dic[xmmc] = dic[xmmc] + hjje;

                    if (!dicpm[xmmc].Contains(textbox_PMMC1.Text))
                    {
                        dicpm[xmmc] = dicpm[xmmc] + "、" + textbox_PMMC1.Text;
                    }

                }
                else
                {
                    dic.Add(xmmc, hjje);
                    dicpm.Add(xmmc, textbox_PMMC1.Text);
                }
            }
            //结束判断物品是否重复
            return true;
        }
        /// <summary>
        /// Checks the required fields in a fixed order. The first one that IsNullForTextBox reports
        /// gets a prompt naming it and takes focus, and the method returns false without checking
        /// the rest.
        /// </summary>
        public override bool IsValid_FPKEx()
        {
            if (IsNullForTextBox(WSPZH))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入提单号！");
                WSPZH.Focus();
                return false;
            }
            if (IsNullForTextBox(YSGJ))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入运输工具！");
                YSGJ.Focus();
                return false;
            }
            if (IsNullForTextBox(ZHG))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入装货港！");
                ZHG.Focus();
                return false;
            }
            if (IsNullForTextBox(XHG))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入卸货港！");
                XHG.Focus();
                return false;
            }
            if (IsNullForTextBox(JFD))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901009, "请输入交付地！");
                JFD.Focus();
                return false;
            }

            return true;
        }
        /// <summary>
        /// Prepares a fresh panel: placeholder coloring on the editable fields, values from info
        /// copied into GSDJH, SWDJH, EXTPROP4 and EXTPROP5, a fixed currency list and gray item
        /// rows.
        /// </summary>
        public override void InitFormDataEx()
        {
            FKFMC.SetTextColorToLightGray();
            WSPZH.SetTextColorToLightGray();
            YSGJ.SetTextColorToLightGray();
            ZHG.SetTextColorToLightGray();
            XHG.SetTextColorToLightGray();
            JFD.SetTextColorToLightGray();
            BZ.SetTextColorToLightGray();

            GSDJH.Text = info.Nsr_GSDJH;
            SWDJH.Text = info.Nsr_skfzjhm;
            EXTPROP4.Text = info.Nsr_KHYHMC;
            EXTPROP5.Text = info.Nsr_KHYHZH;

            // The currency list is rebuilt with four "CODE-name" entries. Index 0 is selected and
            // the box is disabled, so the user cannot change it and the first entry is always
            // used.
            ComboBox cbb = (ComboBox)this.panelFp.Controls.Find("HBLX", false)[0];
            cbb.Items.Clear();
            cbb.Items.Add("RMB-人民币");
            cbb.Items.Add("USD-美元");
            cbb.Items.Add("EUR-欧元");
            cbb.Items.Add("JPY-日元");
            cbb.SelectedIndex = 0;
            cbb.Enabled = false;

            HJJE.SetTextColorToLightGray();
            // HJJE must already hold decimal text here, because Convert.ToDecimal throws on
            // anything else.
            HJDX.Text = CommonBLL.ToChineseMoney(System.Convert.ToDecimal(HJJE.Text));

            TextBox hbdx = (TextBox)panelFp.Controls.Find("HBDX", false)[0];
            TextBox hbxx = (TextBox)panelFp.Controls.Find("HBXX", false)[0];
            // Splits the selected entry at '-'. For "RMB-人民币", HBXX gets "RMB" and HBDX gets
            // "人民币".
            hbdx.Text = cbb.Text.Split('-')[1];
            hbxx.Text = cbb.Text.Split('-')[0];

            for (int i = 1; i <= 5; i++)//初始化 色    
            {
                TextBox pmmc = (TextBox)this.panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox je = (TextBox)this.panelFp.Controls.Find("JE" + i, false)[0];
                pmmc.SetTextColorToLightGray();
                je.SetTextColorToLightGrayAndNum();
            }
        }

        /// <summary>
        /// Adds form-specific header values to fpk. DtpSKHSJ's text is parsed as a DateTime and
        /// reformatted, the currency code before '-' is written to HBZM_DM, and HJDX is passed
        /// through SetTISHIString.
        /// </summary>
        public override WLFP_FPK SetFpkbyFpzlbmEx(WLFP_FPK fpk)
        {
            fpk.SHKHSJ = CommonBLL.Format_Time_yyyyMMdd(System.Convert.ToDateTime(panelFp.Controls.Find("DtpSKHSJ", false)[0].Text));
            HBZM_DM.Text = panelFp.Controls.Find("HBLX", false)[0].Text.Split('-')[0];
            fpk.HJDX = CommonBLL.SetTISHIString(HJDX.Text);
            return fpk;
        }
        /// <summary>
        /// Appends one WLFP_FPK_MX per filled row. Quantity, unit price and JE2 are set to
        /// TISHI_STR_NUM2, and the other unused fields to TISHI_NULL.
        /// </summary>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        {

            int rs = 0; //统计物品的正确条数
            for (int i = 1; i <= 5; i++)
            {
                TextBox pmmc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                if (pmmc.Text.Trim().Length != 0 && !pmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入))
                {
                    rs++;
                    WLFP_FPK_MX mx = new WLFP_FPK_MX();
                    mx.FP_DM = FP_DM.Text;
                    mx.FPHM = FPHM.Text;
                    mx.PMMC = pmmc.Text;
                    mx.Sl = CommonBLL.TISHI_STR_NUM2;
                    mx.DJ = CommonBLL.TISHI_STR_NUM2; ;
                    mx.JE = je.Text;
                    mx.JE2 = CommonBLL.TISHI_STR_NUM2;
                    mx.JSXM = CommonBLL.TISHI_NULL;
                    // XH is the running count of filled rows, not the panel row number. If rows 1
                    // and 3 are filled, they get XH "1" and "2". BindZfChBdToControlEx uses XH as
                    // the row suffix, so reloaded rows are packed from the top.
                    mx.XH = rs.ToString();
                    mx.PM_DM = ((TextBox)panelFp.Controls.Find("PM_DM" + i, false)[0]).Text;
                    mx.HY_DM = "1901";
                    mx.HY_MC = CommonBLL.TISHI_NULL;
                    mx.ZSXM_DM = CommonBLL.TISHI_NULL;
                    mx.ZSPM_DM = CommonBLL.TISHI_NULL;
                    list.Add(mx);
                }
            }
            return list;
        }

        #region 界面事件

        public override void MyEvent_MouseEnter(object sender, EventArgs e)
        {
        }
        public override void MyEvent_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Handles focus entry by the sender's exact runtime type name, so only controls whose
        /// class is named TextBox or ComboBox are handled.
        /// </summary>
        public override void MyEvent_Enter(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox tb = (TextBox)sender;
                // Entering FKFMC clears its placeholder color and asks FPEvent.ListWLDW, with mode
                // 1, to fill the shared list for this box.
                if (tb.Name == "FKFMC")
                {
                    tb.SetTextColorToBlack();
                    FPEvent.ListWLDW(info, panelFp, tb, 1);
                }
                else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                {
                    // The local helper blackens the row and clears the placeholder only when the
                    // row is still empty, and only then does the list lookup start.
                    SetTextColorBlack_Five(panelFp, sender);
                    FPEvent.ListPMXX(info, panelFp, tb, 1);
                }
                else
                {
                    // Any other box hides the shared list and lets FPEvent's own
                    // SetTextColorLightGray_Five restore gray rows; this is a different method
                    // from the private one-argument helper below.
                    panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
                    switch (tb.Name)
                    {
                        case "WSPZH":
                        case "YSGJ":
                        case "ZHG":
                        case "XHG":
                        case "JFD":
                        case "BZ":
                            tb.SetTextColorToBlack();
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (sender.GetType().Name.Equals("ComboBox"))
            {
                ComboBox cb = (ComboBox)sender;
                panelFp.Controls.Find("mylv", false)[0].Visible = false;
                FPEvent.SetTextColorLightGray_Five(info, panelFp, sender, e, MY_FPZLBM);
            }
        }
        /// <summary>
        /// On leaving an item name or amount box, every row is re-evaluated, not just the one being
        /// left.
        /// </summary>
        public override void MyEvent_Leave(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox tb = (TextBox)sender;
                if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                {
                    SetTextColorLightGray_Five(panelFp);
                }
                else
                {
                    switch (tb.Name)
                    {
                        case "FKFMC":
                            tb.SetTextColorToLightGray();
                            ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                            // When Down moves focus from FKFMC into the list, the list already has
                            // focus at this point, so it stays visible for the selection.
                            if (!lv.Focused)
                            {
                                lv.Visible = false;
                            }
                            break;
                        case "WSPZH":
                        case "YSGJ":
                        case "ZHG":
                        case "XHG":
                        case "JFD":
                        case "BZ":
                            tb.SetTextColorToLightGray();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard navigation. Enter walks JDFPHM, FKFMC, WSPZH, YSGJ, ZHG, XHG, JFD, then PMMC1,
        /// JE1, PMMC2 and so on through JE5, and finally BZ.
        /// </summary>
        public override void MyEvent_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                #region 输入框

                TextBox tb = (TextBox)sender;
                if (e.KeyValue == (int)Keys.Enter) //回车键
                {
                    if (tb.Name == "JDFPHM")
                    {
                        FKFMC.Focus();
                    }
                    else if (tb.Name == "FKFMC")
                    {
                        WSPZH.Focus();
                    }
                    else if (tb.Name == "WSPZH")
                    {
                        YSGJ.Focus();
                    }
                    else if (tb.Name == "YSGJ")
                    {
                        ZHG.Focus();
                    }
                    else if (tb.Name == "ZHG")
                    {
                        XHG.Focus();
                    }
                    else if (tb.Name == "XHG")
                    {
                        JFD.Focus();
                    }
                    else if (tb.Name == "JFD")
                    {
                        panelFp.Controls.Find("PMMC1", false)[0].Focus();
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        // The row digit is taken from the name; for example, "PMMC3" moves focus
                        // to "JE3".
                        panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0].Focus();
                    }
                    else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                    {
                        // The digit after "JE" picks the next row. From JE2 focus goes to PMMC3;
                        // JE5 has no next row, so focus goes to BZ.
                        int rs = Convert.ToInt32(tb.Name.Substring(2, 1));
                        if (rs < 5)
                        {
                            panelFp.Controls.Find("PMMC" + (rs + 1).ToString(), false)[0].Focus();
                        }
                        else
                        {
                            BZ.Focus();
                        }
                    }
                    else
                    {

                    }

                }
                else if (e.KeyValue == (int)Keys.Left)//左方向键
                {
                    if (tb.Name == "FKFMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        panelFp.Controls.Find("mylv", false)[0].Visible = false;
                    }
                    else
                    {

                    }
                }
                else if (e.KeyValue == (int)Keys.Down)//下方向键
                {
                    // Down on FKFMC refreshes the list with mode 2 and moves focus into it. On an
                    // item name box it refreshes with mode 1 instead.
                    if (tb.Name == "FKFMC")
                    {
                        FPEvent.ListWLDW(info, panelFp, tb, 2);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();

                    }
                    else if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        FPEvent.ListPMXX(info, panelFp, tb, 1);
                        ListView lv = (ListView)panelFp.Controls.Find("mylv", false)[0];
                        lv.Visible = true;
                        lv.Focus();
                        lv.Select();
                    }
                    else
                    {

                    }
                }
                else if (e.KeyValue == 8 || e.KeyValue == (int)Keys.Delete)//退格、删除
                {
                    if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                    {
                        tb.Text = CommonBLL.TISHI_NULL;
                        panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                    else
                    {

                    }

                }

                #endregion
            }
            else if (sender.GetType().Name.Equals("ComboBox"))
            {
                #region 下拉框
                ComboBox cb = (ComboBox)sender;
                if (e.KeyValue == (int)Keys.Enter) //回车键
                {
                    if (cb.Name == "JDFPDM")
                    {
                        JDFPHM.Focus();
                    }
                    else
                    {

                    }

                }
                #endregion
            }
            else if (sender.GetType().Name.Equals("ListView"))
            {

                #region 列表

                ListView lv = (ListView)sender;
                if (e.KeyValue == (int)Keys.Enter) //回车键
                {
                    TextBox textBox_FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                    // The shared list is taken to belong to FKFMC only when it sits at FKFMC's X
                    // and exactly 21 pixels below its Y and has a focused item. In every other
                    // case SetPmxx looks for the matching item row.
                    if (lv.Location.X == textBox_FKFMC.Location.X &&
                        lv.Location.Y == textBox_FKFMC.Location.Y + 21 &&
                        lv.FocusedItem != null)
                    {

                        FPEvent.SetWLDWXX(info, panelFp, lv);
                        WSPZH.Focus();
                    }
                    else
                    {
                        SetPmxx(panelFp, lv);
                    }

                }
                else if (e.KeyValue == (int)Keys.Left)//左方向键
                {
                    lv.Visible = false;
                }
                else if (e.KeyValue == (int)Keys.Down)//下方向键
                {

                }
                #endregion
            }

        }
        /// <summary>
        /// Reacts to typing. JDFPHM is mirrored into FPHM, and FKFMC or item name changes re-query
        /// the shared list with mode 2.
        /// </summary>
        public override void MyEvent_TextChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                TextBox tb = (TextBox)sender;

                switch (tb.Name)
                {
                    case "JDFPHM":
                        {
                            FPHM.Text = tb.Text;
                        }
                        break;
                    case "FKFMC":
                        FPEvent.ListWLDW(info, panelFp, tb, 2);
                        break;
                    default:
                        break;
                }

                if (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC")
                {
                    FPEvent.ListPMXX(info, panelFp, tb, 2);
                    // Clearing an item name, or getting the placeholder back, also resets that
                    // row's amount.
                    if (tb.Text.Trim().Length == 0 || tb.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        panelFp.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0].Text = CommonBLL.TISHI_STR_NUM2;
                    }
                }
                else if (tb.Name.Length == 3 && tb.Name.Substring(0, 2) == "JE")
                {
                    // Text that is not a decimal is replaced. Assigning Text raises TextChanged
                    // again for this box, so the replacement value comes back through this branch
                    // and the total is recomputed there.
                    if (!CommonBLL.IsDecimal(tb.Text))
                    {
                        tb.Text = CommonBLL.TISHI_STR_NUM2;  //数据不正确，无法转换，故为 0
                        return;
                    }
                    // HJDX is derived from the freshly written HJJE, so the two stay in step after
                    // every amount edit.
                    HJJE.Text = GetHjje(panelFp).ToString();
                    HJDX.Text = CommonBLL.ToChineseMoney(System.Convert.ToDecimal(HJJE.Text));
                }
            }
        }
        /// <summary>
        /// JDFPDM is mirrored into FP_DM, and the JDFKFZJLX and JDHYFL selections are handed to
        /// FPEvent helpers that fill the related fields.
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
                    FPEvent.SetKHLXTextByComBoBox(info, panelFp, cb);
                }
                else if (cb.Name == "JDHYFL")
                {
                    FPEvent.SetHYXXTextByComBoBox(info, panelFp, sender, e);
                }
                else
                {
                }
            }
        }
        /// <summary>
        /// A double-click on the list applies the same selection logic as Enter on the list in
        /// MyEvent_KeyDown.
        /// </summary>
        public override void MyEvent_DoubleClick(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("ListView"))
            {
                ListView lv = (ListView)sender;
                TextBox textBox_FKFMC = (TextBox)panelFp.Controls.Find("FKFMC", false)[0];
                if (lv.Location.X == textBox_FKFMC.Location.X &&
                    lv.Location.Y == textBox_FKFMC.Location.Y + 21 &&
                    lv.FocusedItem != null)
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
        #endregion

        #region 其他

        /// <summary>
        /// Runs on every row. Empty rows are grayed, with their amounts reset through
        /// SetTextColorToLightGrayAndNum(true). Filled rows keep their colors and have their amount
        /// text reformatted by Format_JE_00.
        /// </summary>
        private static void SetTextColorLightGray_Five(Panel panelFp)
        {
            try
            {
                for (int i = 1; i <= 5; i++)
                {
                    TextBox pmmc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    if (pmmc.Text.Trim().Length == 0 || pmmc.Text.Trim() == CommonBLL.TISHI_请输入)
                    {
                        pmmc.SetTextColorToLightGray();
                        je.SetTextColorToLightGrayAndNum(true);
                    }
                    else
                    {
                        string vJE = CommonBLL.Format_JE_00(je.Text);
                        je.Text = vJE;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 设置当前行字体为黑色
        /// </summary>
        private static void SetTextColorBlack_Five(Panel p, object sender)
        {
            // The row digit comes from the sender's fifth character; a name shorter than five
            // characters throws here and is absorbed by the catch.
            try
            {
                TextBox tb = (TextBox)sender;
                TextBox pmmc = (TextBox)p.Controls.Find("PMMC" + tb.Name.Substring(4, 1), false)[0];
                TextBox je = (TextBox)p.Controls.Find("JE" + tb.Name.Substring(4, 1), false)[0];
                // Only an empty row is changed, so re-entering a filled name keeps its text. The
                // placeholder is replaced by TISHI_NULL and the row's colors turn black.
                if ((pmmc.Text.Trim().Length == 0 || pmmc.Text.Trim() == CommonBLL.TISHI_请输入) &&
                    (tb.Name.Length == 5 && tb.Name.Substring(0, 4) == "PMMC"))
                {
                    pmmc.SetTextColorToBlack();
                    pmmc.Text = CommonBLL.TISHI_NULL;
                    je.SetTextColorToBlackAndNum();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 选中下拉框商品信息
        /// </summary>
        private static void SetPmxx(Panel panelFp, ListView lv)
        {

            try
            {
                // The list position picks the row: the matching row's PMMC box sits at the list's
                // X and 21 pixels above it. The first subitem becomes the item name and the second
                // the PM_DM code, and focus moves to that row's amount.
                if (lv != null && lv.Items.Count > 0)
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        TextBox PMMC = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                        TextBox JE = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                        TextBox PM_DM = (TextBox)panelFp.Controls.Find("PM_DM" + i.ToString(), false)[0];

                        if (lv.Location.X == PMMC.Location.X &&
                            lv.Location.Y == PMMC.Location.Y + 21 &&
                            lv.FocusedItem != null)
                        {
                            ListViewItem lvite = lv.FocusedItem;
                            PMMC.Text = lvite.SubItems[0].Text;
                            PM_DM.Text = lvite.SubItems[1].Text;
                            PMMC.SetTextColorToBlack();
                            JE.SetTextColorToBlackAndNum();
                            lv.Visible = false;
                            JE.Focus();
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 总金额 HJJE
        /// </summary>
        private static decimal GetHjje(Panel panelFp)
        {
            try
            {
                decimal rs = 0;
                for (int i = 1; i <= 5; i++)
                {
                    TextBox pmmc = (TextBox)panelFp.Controls.Find("PMMC" + i, false)[0];
                    TextBox je = (TextBox)panelFp.Controls.Find("JE" + i, false)[0];
                    // A row is added only if its amount parses as positive, its amount text is
                    // black and its name is filled. For example, JE1 "100.00" in black with a name
                    // and JE2 "50" in gray give 100.
                    if (System.Convert.ToDecimal(je.Text.Trim()) > 0 && je.ForeColor == Color.Black && !pmmc.Text.Trim().Equals(CommonBLL.TISHI_请输入) && pmmc.Text.Trim().Length > 0)
                    {
                        rs = rs + System.Convert.ToDecimal(je.Text);
                    }
                }
                return rs;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion





        /// <summary>
        /// Puts saved data back into the panel. Returns false if any step throws, and controls set
        /// before the failure keep their new values.
        /// </summary>
        public override bool BindZfChBdToControlEx(WLFP_FPK fpk, List<WLFP_FPK_MX> list, bool isCh)
        {
            try
            {
                DateTimePicker kprq = (DateTimePicker)panelFp.Controls.Find("DtpSKHSJ", false)[0];
                // SHKHSJ is the same field SetFpkbyFpzlbmEx writes, so a saved value is read back
                // into DtpSKHSJ.
                kprq.Value = CommonBLL.Format_DateTime(fpk.SHKHSJ);

                // Rebuilt exactly as in InitFormDataEx, so a reloaded invoice shows the first
                // currency entry regardless of what fpk holds.
                ComboBox cbb = (ComboBox)this.panelFp.Controls.Find("HBLX", false)[0];
                cbb.Items.Clear();
                cbb.Items.Add("RMB-人民币");
                cbb.Items.Add("USD-美元");
                cbb.Items.Add("EUR-欧元");
                cbb.Items.Add("JPY-日元");
                cbb.SelectedIndex = 0;
                cbb.Enabled = false;

                TextBox hbdx = (TextBox)panelFp.Controls.Find("HBDX", false)[0];
                TextBox hbxx = (TextBox)panelFp.Controls.Find("HBXX", false)[0];
                hbdx.Text = cbb.Text.Split('-')[1];
                hbxx.Text = cbb.Text.Split('-')[0];

                // Each detail is placed by its XH, which must be 1 to 5 for the "PMMC" and "JE"
                // lookups to find a control. Only name and amount are restored here; PM_DM boxes
                // and colors are not touched.
                foreach (WLFP_FPK_MX item in list)
                {
                    panelFp.Controls.Find("PMMC" + item.XH, false)[0].Text = item.PMMC;
                    panelFp.Controls.Find("JE" + item.XH, false)[0].Text = item.JE;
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
