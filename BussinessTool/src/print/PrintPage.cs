/*
 * Draws one printed page for the 00104 reprint layout by combining an XML layout with the values
 * currently entered in a panel of controls. printManagerByXmlAndPanel loads the print-settings XML
 * and the user-control XML, uses the latter to find the layout document for the given type code,
 * and passes both to printByFPDMLB00104. That method reads a page offset, font name and size from
 * the print settings. It then walks the layout nodes in document order and draws each visible
 * TextBox, Label or ComboBox on e.Graphics at the offset position. Add_X adds a horizontal shift
 * to the amount, unit-price and total fields so their columns line up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Model;
using Common;
using System.Xml;
namespace BussinessTool.print
{
    /// <summary>
    /// 实现已开发票打印主逻辑
    /// </summary>
    public class PrintPage
    {
        /// <summary>
        /// Placeholder text: a text box whose trimmed text equals it is treated as empty and is not
        /// printed, nor is an amount row whose PMMC box still shows it.
        /// </summary>
        private static readonly string TISHI_内容 = "请输入";

        public Image img = null;


        public void printManagerByPanel(PrintPageEventArgs e, PrintDocument doc, WLFP_FPK fpk, List<WLFP_FPK_MX> list, Panel panel)
        {
            foreach (Control con in panel.Controls)
            {
                if (con.Visible == false)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Draws on e.Graphics, so it is meant to run inside a PrintDocument PrintPage handler; any
        /// exception from loading or drawing propagates to the caller.
        /// </summary>
        public void printManagerByXmlAndPanel(PrintPageEventArgs e, PrintDocument doc, WLFP_FPK fpk, List<WLFP_FPK_MX> list, Panel panel, string MY_FPZLBM)
        {
            try
            {
                MyXml xmlprint = new MyXml(MyEnumType.xmlPrint);
                MyXml xmlinfo = new MyXml(MyEnumType.xmlUserControl);
                // The user-control XML is queried for the "ui" entry named "发票补打" and its list
                // entry whose "bm" equals MY_FPZLBM. The "dyurl" value returned is used to open
                // the layout XML.
                MyXml xmltype = new MyXml(xmlinfo.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", "发票补打", "bm", MY_FPZLBM, "dyurl"));

                printByFPDMLB00104(e, doc, fpk, list, panel, xmltype, xmlprint);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 补打卷票（00104）
        /// <summary>
        /// 补打卷票（00104）
        /// </summary>
        private void printByFPDMLB00104(PrintPageEventArgs e, PrintDocument doc, WLFP_FPK fpk, List<WLFP_FPK_MX> list, Panel panel, MyXml xmltype, MyXml xmlprint)
        {
            try
            {
                // The "print" node whose "fpdmlb" is "00104" gives a base offset that is added to
                // every node's own x and y. A missing or non-numeric value throws here, before
                // anything is drawn.
                int x = Convert.ToInt32(xmlprint.SelectXmlNodeAttributesValueByAttributes("print", "fpdmlb", "00104", "x"));
                int y = Convert.ToInt32(xmlprint.SelectXmlNodeAttributesValueByAttributes("print", "fpdmlb", "00104", "y"));
                string font = xmlprint.SelectXmlNodeAttributesValueByAttributes("print", "fpdmlb", "00104", "font");
                // One font name and size apply to every string on the page; a new Font is created
                // for each item drawn.
                float size = Convert.ToSingle(xmlprint.SelectXmlNodeAttributesValueByAttributes("print", "fpdmlb", "00104", "size"));

                // Each node needs Visible and type attributes, plus Name, x and y, or Text for
                // labels.
                foreach (XmlNode node in xmltype.doc.DocumentElement.ChildNodes)
                {
                    // Convert.ToBoolean parses "True" or "False" without regard to case. Entries
                    // marked false are skipped whatever the panel shows.
                    if (Convert.ToBoolean(node.Attributes["Visible"].Value) == false)
                    {
                        continue;
                    }
                    if (node.Attributes["type"].Value == "TextBox")
                    {
                        // Text boxes with these two names are not drawn by this loop.
                        if (node.Attributes["Name"].Value == "FPHM" || node.Attributes["Name"].Value == "FP_DM")
                        {
                            continue;
                        }
                        // Find searches only the panel's direct children. If no control has the
                        // node's Name, indexing [0] throws and the whole page fails.
                        TextBox tb = (TextBox)panel.Controls.Find(node.Attributes["Name"].Value, false)[0];
                        if (tb.Text.Trim() == TISHI_内容)
                        {
                            continue;
                        }
                        // A 4-character name such as "AMT1" takes its character at index 3, "1",
                        // to find the item-name box "PMMC1". The amount prints only if that item
                        // name was filled in, and it is right-aligned via Add_X.
                        if (tb.Name.Contains("AMT") && tb.Name.Length == 4)
                        {
                            TextBox tb2 = (TextBox)panel.Controls.Find("PMMC" + tb.Name.Substring(3, 1), false)[0];
                            if (tb2.Text.Trim() == TISHI_内容)
                            {
                                continue;
                            }
                            int tb_x = Convert.ToInt32(node.Attributes["x"].Value) + Add_X(tb);
                            int ty = Convert.ToInt32(node.Attributes["y"].Value);
                            e.Graphics.DrawString(tb.Text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                        }
                        else if (tb.Name.Contains("DJ") && tb.Name.Length == 3)
                        {
                            // A 3-character name such as "DJ2" takes index 2 to check "PMMC2",
                            // with the same skip and alignment rule as the amount fields.
                            TextBox tb2 = (TextBox)panel.Controls.Find("PMMC" + tb.Name.Substring(2, 1), false)[0];
                            if (tb2.Text.Trim() == TISHI_内容)
                            {
                                continue;
                            }
                            int tb_x = Convert.ToInt32(node.Attributes["x"].Value) + Add_X(tb);
                            int ty = Convert.ToInt32(node.Attributes["y"].Value);
                            e.Graphics.DrawString(tb.Text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                        }
                        else if (tb.Name.Contains("JE") && tb.Name.Length == 3)
                        {
                            // JE fields follow the same pattern, so "JE3" depends on "PMMC3" being
                            // filled in.
                            TextBox tb2 = (TextBox)panel.Controls.Find("PMMC" + tb.Name.Substring(2, 1), false)[0];
                            if (tb2.Text.Trim() == TISHI_内容)
                            {
                                continue;
                            }
                            int tb_x = Convert.ToInt32(node.Attributes["x"].Value) + Add_X(tb);
                            int ty = Convert.ToInt32(node.Attributes["y"].Value);
                            e.Graphics.DrawString(tb.Text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                        }
                        else if (tb.Name.Contains("FKFZJHM"))
                        {
                            // The text of the JDFKFZJLX combo box decides whether the number is
                            // masked.
                            ComboBox cb = (ComboBox)panel.Controls.Find("JDFKFZJLX", false)[0];
                            if (cb.Text.Contains("身份证件号码"))
                            {
                                int tb_x = Convert.ToInt32(node.Attributes["x"].Value);
                                int ty = Convert.ToInt32(node.Attributes["y"].Value);
                                // Masking keeps the first 6 characters, prints eight asterisks in
                                // place of indexes 6 to 13, then appends the rest from index 14.
                                // An 18-character value prints as 6 characters, ********, and its
                                // last 4. Values shorter than 15 print unchanged.
                                if (tb.Text.Length >= 15)
                                {
                                    e.Graphics.DrawString(tb.Text.Substring(0, 6) + "********" + tb.Text.Substring(14, tb.Text.Trim().Length - 14), new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                                }
                                else
                                {
                                    e.Graphics.DrawString(tb.Text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                                }
                            }
                            else
                            {
                                // Other document numbers are printed as they are.
                                int tb_x = Convert.ToInt32(node.Attributes["x"].Value);
                                int ty = Convert.ToInt32(node.Attributes["y"].Value);
                                e.Graphics.DrawString(tb.Text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                            }
                        }
                        else
                        {
                            // Any other text box prints its text at the node position with no
                            // alignment shift.
                            int tb_x = Convert.ToInt32(node.Attributes["x"].Value);
                            int ty = Convert.ToInt32(node.Attributes["y"].Value);
                            e.Graphics.DrawString(tb.Text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                        }
                    }
                    else if (node.Attributes["type"].Value == "Label")
                    {
                        // Labels print the fixed Text from the XML node, not the text of any
                        // control.
                        string text = node.Attributes["Text"].Value;
                        int tb_x = Convert.ToInt32(node.Attributes["x"].Value);
                        int ty = Convert.ToInt32(node.Attributes["y"].Value);
                        e.Graphics.DrawString(text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                    }
                    else if (node.Attributes["type"].Value == "ComboBox")
                    {
                        ComboBox cb = (ComboBox)panel.Controls.Find(node.Attributes["Name"].Value, false)[0];
                        int tb_x = Convert.ToInt32(node.Attributes["x"].Value);
                        int ty = Convert.ToInt32(node.Attributes["y"].Value);
                        // Only the part before the first full-width parenthesis "（" is printed, so
                        // "X（Y）" prints as "X". Text without that character prints whole.
                        if (cb.Name.Contains("JDFKFZJLX"))
                        {
                            e.Graphics.DrawString(cb.Text.Split('（')[0], new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                        }
                        else
                        {
                            e.Graphics.DrawString(cb.Text, new Font(font, size), Brushes.Black, x + tb_x, y + ty);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        //自动调整X位置，使得表格对齐
        private int Add_X(Control con)
        {
            // Estimates the text width as 6 units per trimmed character and returns the leftover
            // box width, so the text ends near the box's right edge. A box 100 wide holding
            // "12.50" gives 100 − 30 = 70. The method returns 0, which leaves the text
            // left-aligned, when the text is as wide as the box or wider, when the control's type
            // name is not TextBox, or when anything throws.
            try
            {
                if (con.GetType().Name.Equals("TextBox"))
                {
                    if (con.Size.Width <= (con.Text.Trim().Length * 6))     //是否靠左
                    {
                        return 0;
                    }
                    else
                    {

                        decimal d = Convert.ToDecimal(con.Size.Width - (con.Text.Trim().Length * 6));             //靠右
                        decimal dc = Math.Round(d, 0);
                        return Convert.ToInt32(dc);
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
