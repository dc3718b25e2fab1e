/*
 * Drives an invoice entry panel whose controls are looked up by fixed names on each call. It fills
 * a shared pop-up list named mylv with counterparties or items that match the typed text, and
 * copies the chosen entry back into the name, phone, item-name and item-code boxes. It keeps up to
 * five item rows (PMMCn, DJn, AMTn, JEn) switching between light-gray placeholders and black real
 * values. It sums the black JE boxes into HJJE and HJDX and keeps the discount amount ZKE and the
 * discount rate ZKL consistent with that sum. Colour is shared state: only black amount boxes are
 * counted. The list's position, set when it is filled, is what later tells SetPMXX which row the
 * list was opened for.
 */
using System;
using System.Windows.Forms;
using Common;
using Model.login;
using BussinessTool;
using System.Data;
using System.Drawing;

namespace Bussiness.Entity.invoice
{
    /// <summary>
    /// Holds no state beyond the two placeholder constants, so every method works only on the panel
    /// and controls it is given.
    /// </summary>
    public static class FPEvent
    {    
        /// <summary>
        /// Placeholder shown in light gray in empty name boxes; the code compares trimmed text
        /// against it to tell a placeholder from a real entry, so a real name equal to it would be
        /// treated as empty.
        /// </summary>
        private static string TISHI_内容 = "请输入";
        /// <summary>
        /// Numeric placeholder for empty price, quantity and amount boxes. It is this class's own
        /// constant, separate from the CommonBLL.TISHI_STR_NUM2 used in SetHJJE's catch.
        /// </summary>
        private static string TISHI_STR_NUM2 = "0.00";

        /// <summary>
        /// Fills the shared list with counterparties whose fields contain a search key built from
        /// the FKFMC box. With op 1 all rows for info.Nsr_SBH are loaded and filtered here, with op
        /// 2 AccessBLL.SelectWldwByName is queried with the text and the result is filtered the
        /// same way, and with any other op the table stays empty, so only the column headers
        /// appear.
        /// </summary>
        public static void ListWLDW(LoginInfo info, Panel p, Control con, int op = 1)
        {
            StringUtility.fun_LoadWords();
            // Find with false searches only the panel's direct children, and [0] throws when no
            // control has that name; these lookups sit outside the try, so such an exception goes
            // to the caller.
            ListView lv = (ListView)p.Controls.Find("mylv", false)[0];
            TextBox tbox = (TextBox)p.Controls.Find("FKFMC", false)[0];

            try
            {
                // While the box still holds the placeholder the list is neither cleared nor
                // refilled, yet it is still shown below with whatever it held before.
                if (!tbox.Text.Trim().Equals(TISHI_内容))
                {
                    lv.Columns.Clear();
                    lv.Items.Clear();
                    lv.Columns.Add("往来单位名称", 250);
                    lv.Columns.Add("联系电话", 100);
                    lv.Size = new Size(400, 200);
                    // The list is placed 21 pixels below the box's top edge; SetPMXX relies on the
                    // same offset in the item version.
                    lv.Location = new Point(tbox.Location.X, tbox.Location.Y + 21);
                    lv.BringToFront();
                    DataTable dt = new DataTable();
                    if (op == 1) dt = AccessBLL.GetWLDW(info.Nsr_SBH);
                    else if (op == 2) dt = AccessBLL.SelectWldwByName(info.Nsr_SBH, tbox.Text);
                    // A row is kept when JP, DWMC or khbm contains this key. Contains is
                    // case-sensitive, and an empty key matches every row because every string
                    // contains the empty string.
                    string sjdm = StringUtility.str_Chinese(tbox.Text);
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row["JP"].ToString().Contains(sjdm)
                                || row["DWMC"].ToString().Contains(sjdm)
                                || row["khbm"].ToString().Contains(sjdm))
                        {
                            ListViewItem item = new ListViewItem();
                            // Column names here differ in case from the test above; DataRow lookup
                            // by name falls back to a case-insensitive match when no exact one
                            // exists.
                            item.SubItems[0].Text = row["dwmc"].ToString();  //客户名称
                            // The name must be sub-item 0 and the phone sub-item 1, because
                            // SetWLDWXX reads them back in that order.
                            item.SubItems.Add(row["lxdh"].ToString());
                            lv.Items.Add(item);
                        }
                    }
                }
                // The list is shown even when no row matched.
                lv.Visible = true;

            }
            catch (Exception e)
            {
                // Replacing the local reference leaves the list on the panel as it was.
                System_Log.WriteLog(System_Log.LogType.Error, "加载往来单位失败！", e);
                lv = new ListView();
            }
        }

        /// <summary>
        /// Same pattern as ListWLDW but for items, and the text box is the passed control itself,
        /// so the list opens under whichever PMMC row raised the event. op 1 loads all items; any
        /// other value queries SelectPMXX with the typed text.
        /// </summary>
        public static void ListPMXX(LoginInfo info, Panel p, Control con, int op = 1)
        {
            ListView lv = (ListView)p.Controls.Find("mylv", false)[0];
            TextBox tbox = (TextBox)con;

            try
            {
                if (!tbox.Text.Trim().Equals(TISHI_内容))
                {
                    lv.Columns.Clear();
                    lv.Items.Clear();
                    lv.Columns.Add("品目名称", 120);
                    lv.Columns.Add("品目代码", 80);
                    lv.Size = new Size(300, 180);
                    // This position is the only record of which row the list belongs to; SetPMXX
                    // finds the row by matching it.
                    lv.Location = new Point(tbox.Location.X, tbox.Location.Y + 21);
                    lv.BringToFront();

                    DataTable dt = null;
                    if (op == 1) dt = AccessBLL.GetPMXX(info.Nsr_SBH);
                    else dt = AccessBLL.SelectPMXX(info.Nsr_SBH, tbox.Text);
                    // A null table returns before the list is made visible, leaving it cleared and
                    // resized but its visibility unchanged.
                    if (dt == null)
                        return;
                    string sjdm = StringUtility.str_Chinese(tbox.Text);
                    // Copy followed by Rows.Clear gives an empty table with the same columns, so
                    // ImportRow below can take in matching rows without a schema mismatch.
                    DataTable table = dt.Copy();
                    table.Rows.Clear();
                    for (int row = 0; row < dt.Rows.Count; row++)
                    {
                        // A row is kept when zjjp, pmmc or pmbm contains the key built from the
                        // typed text.
                        if (dt.Rows[row]["zjjp"].ToString().Contains(sjdm)
                        || dt.Rows[row]["pmmc"].ToString().Contains(sjdm)
                        || dt.Rows[row]["pmbm"].ToString().Contains(sjdm))
                        {
                            table.ImportRow(dt.Rows[row]);
                        }
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        ListViewItem item = new ListViewItem();
                        // The name goes to sub-item 0 and the code to sub-item 1; SetPMXX writes
                        // them into PMMCn and PM_DMn in that order.
                        item.SubItems[0].Text = row["pmmc"].ToString();
                        item.SubItems.Add(row["pmbm"].ToString());
                        lv.Items.Add(item);
                    }
                }
                lv.Visible = true;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "加载品目信息失败！", e);
                lv = new ListView();
            }

        }

        /// <summary>
        /// Recomputes the total when the edited control con holds numeric text. Numeric text
        /// triggers the sum, any other non-empty text is replaced by CommonBLL.TISHI_NULL, and
        /// empty text changes nothing.
        /// </summary>
        public static void SetHJJE(LoginInfo info, Panel p, Control con)
        {
            TextBox pmmc1 = (TextBox)p.Controls.Find("PMMC1", false)[0];
            TextBox pmmc2 = (TextBox)p.Controls.Find("PMMC2", false)[0];
            TextBox pmmc3 = (TextBox)p.Controls.Find("PMMC3", false)[0];
            TextBox pmmc4 = (TextBox)p.Controls.Find("PMMC4", false)[0];
            TextBox pmmc5 = (TextBox)p.Controls.Find("PMMC5", false)[0];

            TextBox je1 = (TextBox)p.Controls.Find("JE1", false)[0];
            TextBox je2 = (TextBox)p.Controls.Find("JE2", false)[0];
            TextBox je3 = (TextBox)p.Controls.Find("JE3", false)[0];
            TextBox je4 = (TextBox)p.Controls.Find("JE4", false)[0];
            TextBox je5 = (TextBox)p.Controls.Find("JE5", false)[0];
            TextBox hjjebox = (TextBox)p.Controls.Find("HJJE", false)[0];
            TextBox hjdxbox = (TextBox)p.Controls.Find("HJDX", false)[0];
            // All twelve lookups above run outside the try, so a missing control throws to the
            // caller instead of reaching the catch.
            try
            {
                if (CommonBLL.IsNumeric(con.Text))
                {
                    decimal hjje = 0m;

                    // A row counts only when its JE box is black and its PMMC box holds a real
                    // name. For example, JE1 100.00 and JE2 50.5, both black and named, with the
                    // other rows gray, give 150.50 in HJJE and that sum in words in HJDX.
                    if (je1.ForeColor == Color.Black
                        && !pmmc1.Text.Trim().Equals(TISHI_内容)
                        && pmmc1.Text.Trim().Length > 0)
                    {
                        // decimal.Parse throws on a black JE box holding non-numeric text; the
                        // catch then sets HJJE and con to CommonBLL.TISHI_STR_NUM2 and puts focus
                        // back on con.
                        hjje += decimal.Parse(je1.Text.Trim());
                    }
                    if (je2.ForeColor == Color.Black
                        && !pmmc2.Text.Trim().Equals(TISHI_内容)
                        && pmmc2.Text.Trim().Length > 0)
                    {
                        hjje += decimal.Parse(je2.Text.Trim());
                    }
                    if (je3.ForeColor == Color.Black
                        && !pmmc3.Text.Trim().Equals(TISHI_内容)
                        && pmmc3.Text.Trim().Length > 0)
                    {
                        hjje += decimal.Parse(je3.Text.Trim());
                    }
                    if (je4.ForeColor == Color.Black
                        && !pmmc4.Text.Trim().Equals(TISHI_内容)
                        && pmmc4.Text.Trim().Length > 0)
                    {
                        hjje += decimal.Parse(je4.Text.Trim());
                    }
                    if (je5.ForeColor == Color.Black
                        && !pmmc5.Text.Trim().Equals(TISHI_内容)
                        && pmmc5.Text.Trim().Length > 0)
                    {
                        hjje += decimal.Parse(je5.Text.Trim());
                    }
                    hjjebox.Text = hjje.ToString("0.00");
                    hjdxbox.Text = CommonBLL.ToChineseMoneyFu(hjje);
                }
                else if (con.Text.Trim().Length > 0)
                {
                    con.Text = CommonBLL.TISHI_NULL;
                }
            }
            catch (Exception e)
            {
                hjjebox.Text = CommonBLL.TISHI_STR_NUM2;
                con.Text = CommonBLL.TISHI_STR_NUM2;
                con.Focus();
            }
        }

        /// <summary>
        /// Copies the combo box text into both HYMC and HY_DM, then resets every item row whose
        /// name is empty or the placeholder to gray placeholders. Any exception, including a
        /// missing row control, is swallowed and leaves the remaining rows untouched.
        /// </summary>
        public static void SetHYXXTextByComBoBox(LoginInfo info, Panel p, object sender, EventArgs e)
        {
            ComboBox jdhyflBox = (ComboBox)p.Controls.Find("JDHYFL", false)[0];
            TextBox hymcbox = (TextBox)p.Controls.Find("HYMC", false)[0];
            TextBox hy_dmbox = (TextBox)p.Controls.Find("HY_DM", false)[0];

            try
            {
                hymcbox.Text = jdhyflBox.Text;
                hy_dmbox.Text = jdhyflBox.Text;
                for (int i = 1; i <= 5; i++)
                {
                    TextBox pmmcbox = (TextBox)p.Controls.Find("PMMC" + i.ToString(), false)[0];
                    TextBox djbox = (TextBox)p.Controls.Find("DJ" + i.ToString(), false)[0];
                    TextBox amtbox = (TextBox)p.Controls.Find("AMT" + i.ToString(), false)[0];
                    TextBox jebox = (TextBox)p.Controls.Find("JE" + i.ToString(), false)[0];
                    if (pmmcbox.Text.Trim().Length == 0 || pmmcbox.Text == TISHI_内容)
                    {
                        pmmcbox.ForeColor = Color.LightGray;
                        djbox.ForeColor = Color.LightGray;
                        amtbox.ForeColor = Color.LightGray;
                        jebox.ForeColor = Color.LightGray;

                        pmmcbox.Text = TISHI_内容;

                        djbox.Text = TISHI_STR_NUM2;
                        amtbox.Text = TISHI_STR_NUM2;
                        jebox.Text = TISHI_STR_NUM2;
                    }
                }
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// Writes the selected index as text into KHLX (-1 when nothing is selected). It copies the
        /// combo text up to the first full-width '（' into FKFZJLX, so "ABC（x）" gives "ABC" and text
        /// without that character is copied whole. It then moves focus to FKFZJHM.
        /// </summary>
        public static void SetKHLXTextByComBoBox(LoginInfo info, Panel p, Control con)
        {
            ComboBox jdfkfzjlxBox = (ComboBox)p.Controls.Find("JDFKFZJLX", false)[0];
            TextBox khlxBox = (TextBox)p.Controls.Find("KHLX", false)[0];

            TextBox fkfzjlxBox = (TextBox)p.Controls.Find("FKFZJLX", false)[0];
            TextBox fkfzjhmBox = (TextBox)p.Controls.Find("FKFZJHM", false)[0];
            try
            {
                khlxBox.Text = jdfkfzjlxBox.SelectedIndex.ToString();
                fkfzjlxBox.Text = jdfkfzjlxBox.Text.Split('（')[0];
                fkfzjhmBox.Focus();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Copies the focused list item's name and phone into FKFMC and FKFLXDH, shows them in
        /// black, hides the list and moves focus to the first item-name box.
        /// </summary>
        public static void SetWLDWXX(LoginInfo info, Panel p, ListView lv)
        {
            TextBox dwmcbox = (TextBox)p.Controls.Find("FKFMC", false)[0];
            TextBox dwlxbox = (TextBox)p.Controls.Find("FKFLXDH", false)[0];
            TextBox pmmcbox = (TextBox)p.Controls.Find("PMMC1", false)[0];  //从往来单位往品目定位
            try
            {
                if (lv != null && lv.Items.Count > 0)
                {
                    // The focused item is taken, not the selected one; if no item has focus the
                    // exception is swallowed and nothing is filled in. It is kept before the name
                    // is set, since the name box's handler reloads the list.
                    ListViewItem item = lv.FocusedItem;
                    dwmcbox.Text = item.SubItems[0].Text;
                    // The text is now a real name, so this only turns the box black; the
                    // placeholder swap inside SetTextColorToBlack does not apply.
                    SetTextColorToBlack(dwmcbox);
                    dwlxbox.Text = item.SubItems[1].Text;
                    SetTextColorToBlack(dwlxbox);
                    lv.Visible = false;
                    pmmcbox.Focus();
                    pmmcbox.Select();
                }
            }
            catch (Exception e)
            {

            }
        }


        /// <summary>
        /// Acts only for the three invoice kinds compared against fpzlbm. It finds the row whose
        /// PMMC box sits exactly 21 pixels above the list, as placed by ListPMXX: with PMMC3 at
        /// (10,120) and the list at (10,141), row 3 is filled. If no row matches or no item has
        /// focus, nothing changes.
        /// </summary>
        public static void SetPMXX(LoginInfo info, Panel p, ListView lv, string fpzlbm)
        {

            try
            {
                if (lv != null && lv.Items.Count > 0)
                {
                    if (fpzlbm.Equals(MyEnumType.FPZLBM_3联) || fpzlbm.Equals(MyEnumType.FPZLBM_卷式) || fpzlbm.Equals(MyEnumType.FPZLBM_普打190))
                    {
                        for (int i = 1; i <= 5; i++)
                        {
                            TextBox pmmcbox = (TextBox)p.Controls.Find("PMMC" + i.ToString(), false)[0];

                            if (lv.Location.X == pmmcbox.Location.X && lv.Location.Y == (pmmcbox.Location.Y + 21) && lv.FocusedItem != null)
                            {
                                TextBox djbox = (TextBox)p.Controls.Find("DJ" + i.ToString(), false)[0];
                                TextBox amtbox = (TextBox)p.Controls.Find("AMT" + i.ToString(), false)[0];
                                TextBox jebox = (TextBox)p.Controls.Find("JE" + i.ToString(), false)[0];
                                TextBox pm_dmbox = (TextBox)p.Controls.Find("PM_DM" + i.ToString(), false)[0];

                                ListViewItem item = lv.FocusedItem;
                                pmmcbox.Text = item.SubItems[0].Text;
                                // The item code from sub-item 1 goes into the row's PM_DM box.
                                pm_dmbox.Text = item.SubItems[1].Text;

                                SetTextColorToBlack(pmmcbox);
                                // These turn the row's price, quantity and amount boxes black,
                                // writing 0.00 into empty ones; from then on GetHjje and SetHJJE
                                // count this row's JE box.
                                SetTextColorToBlackAndNum(djbox);
                                SetTextColorToBlackAndNum(amtbox);
                                SetTextColorToBlackAndNum(jebox);
                                lv.Visible = false;
                                // Focus moves to the price box so entry continues along the row.
                                djbox.Focus();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "选择品目时发生异常", e);
            }
        }

        /// <summary>
        /// Prepares a row for typing. The row digit is the sender's fifth character, so PMMC2 gives
        /// 2. A name without a digit there finds no boxes or throws, and the catch leaves the row
        /// as it was.
        /// </summary>
        public static void SetTextColorBlack_Five(LoginInfo info, Panel p, object sender, EventArgs e)
        {
            //设置文本颜色
            try
            {
                TextBox txtBox = (TextBox)sender;
                TextBox pmmcbox = (TextBox)p.Controls.Find("PMMC" + txtBox.Name.Substring(4, 1), false)[0];
                TextBox djbox = (TextBox)p.Controls.Find("DJ" + txtBox.Name.Substring(4, 1), false)[0];
                TextBox amtbox = (TextBox)p.Controls.Find("AMT" + txtBox.Name.Substring(4, 1), false)[0];
                TextBox jebox = (TextBox)p.Controls.Find("JE" + txtBox.Name.Substring(4, 1), false)[0];
                // Only an empty or placeholder row is changed: its name becomes
                // CommonBLL.TISHI_NULL and all four boxes turn black. A row with a real name keeps
                // its colours.
                if (pmmcbox.Text.Trim().Length == 0 || pmmcbox.Text.Trim() == TISHI_内容)
                {
                    pmmcbox.Text = CommonBLL.TISHI_NULL;
                    pmmcbox.ForeColor = Color.Black;
                    djbox.ForeColor = Color.Black;
                    amtbox.ForeColor = Color.Black;
                    jebox.ForeColor = Color.Black;
                }
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// Counterpart to SetTextColorBlack_Five for the same three invoice kinds. Rows without a
        /// real name go back to gray placeholders, while filled rows have price and amount passed
        /// through Format_JE_00 and quantity through Format_AMT_000000. An exception in one row
        /// stops the rows after it.
        /// </summary>
        public static void SetTextColorLightGray_Five(LoginInfo info, Panel p, object sender, EventArgs e,string fpzlbm)
        {
            try
            {
                if (fpzlbm.Equals(MyEnumType.FPZLBM_3联) || fpzlbm.Equals(MyEnumType.FPZLBM_卷式) || fpzlbm.Equals(MyEnumType.FPZLBM_普打190))
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        TextBox pmmcbox = (TextBox)p.Controls.Find("PMMC" + i.ToString(), false)[0];
                        TextBox djbox = (TextBox)p.Controls.Find("DJ" + i.ToString(), false)[0];
                        TextBox amtbox = (TextBox)p.Controls.Find("AMT" + i.ToString(), false)[0];
                        TextBox jebox = (TextBox)p.Controls.Find("JE" + i.ToString(), false)[0];
                        if (pmmcbox.Text.Trim().Length == 0 || pmmcbox.Text.Trim() == TISHI_内容)
                        {
                            pmmcbox.ForeColor = Color.LightGray;
                            djbox.ForeColor = Color.LightGray;
                            amtbox.ForeColor = Color.LightGray;
                            jebox.ForeColor = Color.LightGray;

                            pmmcbox.Text = TISHI_内容;
                            djbox.Text = TISHI_STR_NUM2;
                            amtbox.Text = TISHI_STR_NUM2;
                            jebox.Text = TISHI_STR_NUM2;
                        }
                        else
                        {
                            djbox.Text = CommonBLL.Format_JE_00(djbox.Text);
                            amtbox.Text = CommonBLL.Format_AMT_000000(amtbox.Text);
                            jebox.Text = CommonBLL.Format_JE_00(jebox.Text);
                        }
                    }
                }
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// Copies the source control's text into the target; any exception is swallowed and the
        /// target keeps its old text.
        /// </summary>
        public static void SetTextByText(Control tbox, TextBox target)
        {
            try
            {
                target.Text = tbox.Text;
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Extension used when a box gains a real value: placeholder text becomes
        /// CommonBLL.TISHI_NULL, any other text is kept, and the box turns black.
        /// </summary>
        public static void SetTextColorToBlack(this TextBox tbox)
        {
            try
            {
                if (tbox.Text.Trim().Equals(TISHI_内容))
                {
                    tbox.Text = CommonBLL.TISHI_NULL;
                }
                tbox.ForeColor = Color.Black;
            }
            catch (Exception error)
            {
                tbox.Text = TISHI_内容;
                tbox.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Empty text or 0.00 becomes 0.00, other text is kept, and the box turns black either way,
        /// so a black 0.00 is summed as zero by GetHjje.
        /// </summary>
        public static void SetTextColorToBlackAndNum(this TextBox tbox)
        {
            try
            {
                if (tbox.Text.Trim().Length == 0 || tbox.Text.Trim().Equals(TISHI_STR_NUM2))
                {
                    tbox.Text = TISHI_STR_NUM2;
                }
                tbox.ForeColor = Color.Black;
            }
            catch (Exception error)
            {
                tbox.Text = TISHI_STR_NUM2;
                tbox.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Restores the gray placeholder when the text is empty or already the placeholder. A box
        /// holding other text keeps its text and colour unless isDirect is true, which forces the
        /// placeholder regardless.
        /// </summary>
        public static void SetTextColorToLightGray(this TextBox tbox, bool isDirect = false)
        {
            try
            {
                if (tbox.Text.Trim().Length == 0 || tbox.Text.Trim().Equals(TISHI_内容))
                {
                    tbox.Text = TISHI_内容;
                    tbox.ForeColor = Color.LightGray;
                }
                if (isDirect)
                {
                    tbox.Text = TISHI_内容;
                    tbox.ForeColor = Color.LightGray;
                }
            }
            catch (Exception error)
            {
                tbox.Text = TISHI_内容;
                tbox.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Empty text, or text CommonBLL.IsDecimal rejects, becomes a gray 0.00 that GetHjje skips.
        /// A valid decimal keeps its text and colour unless isDirect forces the reset.
        /// </summary>
        public static void SetTextColorToLightGrayAndNum(this TextBox tbox, bool isDirect = false)
        {
            try
            {
                if (tbox.Text.Trim().Length == 0 || !CommonBLL.IsDecimal(tbox.Text))
                {
                    tbox.Text = TISHI_STR_NUM2;
                    tbox.ForeColor = Color.LightGray;
                }
                if (isDirect)
                {
                    tbox.Text = TISHI_STR_NUM2;
                    tbox.ForeColor = Color.LightGray;
                }
            }
            catch (Exception error)
            {
                tbox.Text = TISHI_STR_NUM2;
                tbox.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Reconciles the rate with a typed discount amount against the sum of black JE boxes. A
        /// positive amount below the total gets a "-" prefix and a truncated percentage: 30 on 200
        /// gives 15, and 25 on 300 gives 8. A positive amount not below the total resets ZKE to
        /// "-". A negative amount smaller in size than the total sets the rate from its magnitude
        /// and keeps the text. Any other value clears ZKL and resets ZKE. HJJE and HJDX are not
        /// changed here.
        /// </summary>
        public static void SetZKE(Object zkeBox, Panel p)
        {
            TextBox zkebox = (TextBox)zkeBox;
            TextBox zklbox = (TextBox)p.Controls.Find("ZKL", false)[0];

            TextBox hjjeBox = (TextBox)p.Controls.Find("HJJE", false)[0];
            TextBox hjdxbox = (TextBox)p.Controls.Find("HJDX", false)[0];

            decimal zkje = CommonBLL.Format_Decimal_JE_00(zkebox.Text.Trim());
            decimal hjje = GetHjje(p);

            if (zkje > 0m)
            {
                if (hjje - zkje > 0m)
                {
                    zkebox.Text = "-" + zkebox.Text;
                    int zkl = (int)(zkje / hjje * 100m);
                    zklbox.Text = zkl.ToString();
                }
                else
                {
                    zkebox.Text = "-";
                }
            }
            else if (zkje < 0m && zkje + hjje > 0m)
            {
                int zkl = (int)(-zkje / hjje * 100m);
                zklbox.Text = zkl.ToString();
            }
            else
            {
                zklbox.Text = "";
                zkebox.Text = "-";
            }
        }

        /// <summary>
        /// Applies a typed rate only when it lies strictly between 0 and 100; otherwise ZKL is
        /// cleared and ZKE reset to "-", and the total is left as it was.
        /// </summary>
        public static void SetZKL(Object zklBox, Panel p)
        {
            TextBox zklbox = (TextBox)zklBox;
            TextBox zkebox = (TextBox)p.Controls.Find("ZKE", false)[0];
            TextBox hjjeBox = (TextBox)p.Controls.Find("HJJE", false)[0];
            TextBox hjdxbox = (TextBox)p.Controls.Find("HJDX", false)[0];

            decimal zkl = CommonBLL.Format_Decimal_JE_00(zklbox.Text.Trim());
            decimal hjje = GetHjje(p);
            if (zkl > 0m && zkl < 100m)
            {
                // The deduction is the rate as a percentage of the line total: 10 on 250.00 gives
                // -25.00, and the new total is 225.00, also in words.
                zkebox.Text = "-" + CommonBLL.Format_JE_00(hjje * zkl / 100m);
                hjjeBox.Text = CommonBLL.Format_JE_00(hjje - hjje * zkl / 100m);
                hjdxbox.Text = CommonBLL.ToChineseMoney(hjje - hjje * zkl / 100m);
            }
            else
            {
                zklbox.Text = "";
                zkebox.Text = "-";
            }
        }

        /// <summary>
        /// Applies a typed discount amount to the total. Text containing '-' is treated as a
        /// deduction: a bare "-" clears the rate and restores the undiscounted sum, while "-40" on
        /// 160 gives rate 25 and total 120.00. Without a '-', a positive amount below the total is
        /// subtracted the same way, so 40 on 160 also gives 25 and 120.00. When neither condition
        /// holds, nothing is written.
        /// </summary>
        public static void ChangeZKE(Object zkeBox, Panel p)
        {
            TextBox zkebox = (TextBox)zkeBox;
            TextBox zklbox = (TextBox)p.Controls.Find("ZKL", false)[0];

            TextBox hjjeBox = (TextBox)p.Controls.Find("HJJE", false)[0];
            TextBox hjdxbox = (TextBox)p.Controls.Find("HJDX", false)[0];

            decimal zkje = CommonBLL.Format_Decimal_JE_00(zkebox.Text.Trim());
            decimal hjje = GetHjje(p);
            if (zkebox.Text.IndexOf("-") > -1)
            {
                if (zkebox.Text == "-" || zkebox.Text == "")
                {
                    zklbox.Text = "";
                    zkebox.Text = "-";
                    hjjeBox.Text = CommonBLL.Format_JE_00(hjje);
                    hjdxbox.Text = CommonBLL.ToChineseMoney(hjje);
                }
                else if (zkje + hjje > 0m)
                {
                    // The cast truncates toward zero, so a deduction of 1/3 of the total gives 33,
                    // not 33.33.
                    int zkl = (int)(-zkje / hjje * 100m);
                    zklbox.Text = zkl.ToString();
                    hjjeBox.Text = CommonBLL.Format_JE_00(hjje + zkje);
                    hjdxbox.Text = CommonBLL.ToChineseMoney(hjje + zkje);
                }
            }
            else
            {
                if (hjje - zkje > 0m)
                {
                    int zkl = (int)(zkje / hjje * 100m);
                    zklbox.Text = zkl.ToString();
                    hjjeBox.Text = CommonBLL.Format_JE_00(hjje - zkje);
                    hjdxbox.Text = CommonBLL.ToChineseMoney(hjje - zkje);
                }
            }

        }

        /// <summary>
        /// Same calculation as the valid branch of SetZKL, but a rate outside 0 to 100 leaves every
        /// box untouched instead of clearing them.
        /// </summary>
        public static void ChangeZKL(Object zklBox, Panel p)
        {
            TextBox zklbox = (TextBox)zklBox;
            TextBox hjjeBox = (TextBox)p.Controls.Find("HJJE", false)[0];
            TextBox hjdxbox = (TextBox)p.Controls.Find("HJDX", false)[0];
            decimal zkl = CommonBLL.Format_Decimal_JE_00(zklbox.Text.Trim());
            decimal hjje = GetHjje(p);
            if (zkl > 0m && zkl < 100m)
            {
                TextBox zkebox = (TextBox)p.Controls.Find("ZKE", false)[0];
                zkebox.Text = "-" + CommonBLL.Format_JE_00(hjje * zkl / 100m);
                hjjeBox.Text = CommonBLL.Format_JE_00(hjje - hjje * zkl / 100m);
                hjdxbox.Text = CommonBLL.ToChineseMoney(hjje - hjje * zkl / 100m);
            }
        }

        /// <summary>
        /// Sums the amounts of the panel's direct children whose names are exactly three characters
        /// starting with JE, so JE1 to JE5 count and HJJE does not. A control counts only when it
        /// is visible and its text is black. Visible reads false while the panel itself is not
        /// shown, which makes the sum 0. A three-character JE control that is not a TextBox fails
        /// the cast, and black non-numeric text makes decimal.Parse throw to the caller.
        /// </summary>
        public static decimal GetHjje(Panel p)
        {
            decimal hjje = 0m;
            foreach (Control control in p.Controls)
            {
                string controlName = control.Name;
                if (controlName.Length == 3 && controlName.Substring(0, 2).Equals("JE") && control.Visible)
                {
                    TextBox je = (TextBox)control;
                    if (je.ForeColor == Color.Black)
                        hjje += decimal.Parse(je.Text.Trim());
                }
            }
            return hjje;
        }
    }
}
