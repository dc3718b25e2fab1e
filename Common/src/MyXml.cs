/*
 * Wraps one XML file whose path is given to the constructor. The constructor first creates an
 * empty file with a bare root element if none exists, then loads it into the shared doc field.
 * Query methods evaluate XPath expressions relative to that root. They catch their own failures
 * and return an empty string, null or a fixed fallback instead of throwing, except GetXmlNode,
 * which rethrows. Setters change doc in memory and save it back to XmlUrl at once. SaveControl
 * writes a container's child controls as control elements, which LoadCustomControl and
 * LoadCustomControl_Location rebuild or reposition, while RegEventByNameAndType builds argument
 * arrays from event entries and passes them to DynamicReg, which invokes a static method found by
 * name.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Common
{
    /// <summary>
    /// Each instance holds its own in-memory copy of the file. Two instances opened on the same
    /// path do not see each other's changes, and a save from one overwrites what the other saved
    /// earlier.
    /// </summary>
    public class MyXml
    {
        /// <summary>
        /// Loaded once by the constructor and read by every instance query, loader and setter; the
        /// setters save it back to XmlUrl. SaveControl builds and saves a separate document and
        /// leaves this one unchanged, so after a save this instance still holds the layout it
        /// loaded.
        /// </summary>
        public XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Used by the constructor to load and by every setter as the save target. Assigning a new
        /// path later redirects saves without reloading doc, so the new file would receive the old
        /// file's content.
        /// </summary>
        public string XmlUrl = "";

        /// <summary>
        /// CreateXmlByMenuName must run before Load: Load throws on a missing file. The created
        /// file holds just a declaration and an empty root, so loaders and queries then find no
        /// nodes. Load errors such as malformed XML are not caught here and reach the caller.
        /// </summary>
        public MyXml(string url)
        {
            XmlUrl = url;
            CreateXmlByMenuName(XmlUrl);
            // The whole file is read once here; later changes made to the file by other code are
            // not seen until a new instance is created.
            doc.Load(XmlUrl);
        }
        /// <summary>
        /// 指定配置文件xml的名称,和节点
        /// </summary>
        /// <param name="xmlName"></param>
        /// <param name="nodName"></param>
        /// <returns></returns>
        public static string getXmlNodeValue(string xmlName, string nodName)
        {
            // Reads the file from disk on every call instead of using an instance's doc, so it
            // reflects the current file. Any failure returns the fixed fallback text below instead
            // of an error: a missing or malformed file, or an XPath with no match, where
            // SelectSingleNode returns null and InnerText throws. Callers cannot tell a real value
            // from that fallback.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlName);
                // Only the first node matched by nodName, relative to the root element, is read;
                // InnerText joins the text of all its descendants.
                return (xmldoc.DocumentElement.SelectSingleNode(nodName).InnerText);
            }
            catch
            {
                return ("当前版本号：V1.5.0.0");
            }
        }
        #region 加载界面文件对应的窗体
        /// <summary>
        /// 加载界面文件对应的窗体
        /// </summary>
        /// <param name="con">界面窗体</param>
        public void LoadCustomControl(Control con)
        {
            // Each child of the root is expected to be a control element as SaveControl writes it,
            // with the attributes its type branch reads. A missing attribute, or a non-element
            // child such as a comment, makes the indexer or Attributes return null. The resulting
            // exception ends the whole loop: controls added before it stay on con, and later ones
            // are never created. Controls are added even if con already has one of that name;
            // LoadCustomControl_Location is the variant that checks first.
            try
            {
                System_Log.WriteLog("::"+XmlUrl);
                // Existence is checked on disk, although the nodes come from doc, which the
                // constructor already loaded. If the file was deleted since, nothing is built and
                // only a log line is written.
                if (File.Exists(XmlUrl))
                {
                    System_Log.WriteLog("::" + XmlUrl);
                    // Document order sets the order in which controls join con.Controls, and so
                    // their z-order. For a file written by SaveControl this is the order the
                    // controls had when saved.
                    foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    {//遍历每个控件
                        // The type value is compared exactly and case-sensitively, so "textbox" or
                        // an unlisted type matches none of the seven branches and the node is
                        // skipped without a log entry.
                        if (node.Attributes["type"].Value == "TextBox")
                        {//加载文本框
                            TextBox ucTextBox = new TextBox();
                            ucTextBox.Name = node.Attributes["Name"].Value;
                            // x and y become the top-left corner relative to con, and w and h the
                            // size. For example, x="10" y="20" w="120" h="21" gives Location
                            // (10,20) and Size 120x21. Non-numeric text makes Convert.ToInt32
                            // throw, which also ends the loop.
                            ucTextBox.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            ucTextBox.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                            // Convert.ToBoolean accepts "True" or "False" in any letter case, the
                            // form bool.ToString writes in SaveControl; values such as "1" or
                            // "yes" throw a FormatException.
                            ucTextBox.ReadOnly = Convert.ToBoolean(node.Attributes["ReadOnly"].Value);
                            ucTextBox.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                            ucTextBox.Multiline = Convert.ToBoolean(node.Attributes["Multiline"].Value);
                            // MaxLength must be non-negative; TextBox throws on a negative value,
                            // which ends the loop like any other bad attribute.
                            ucTextBox.MaxLength = Convert.ToInt32(node.Attributes["MaxLength"].Value);
                            ucTextBox.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                            // Border and back colour are fixed here, not read from the file, so
                            // every loaded text box is borderless on white whatever it looked like
                            // when saved.
                            ucTextBox.BorderStyle = BorderStyle.None;
                            ucTextBox.BackColor = Color.White;
                            con.Controls.Add(ucTextBox);
                        }
                        else if (node.Attributes["type"].Value == "Label")
                        {//加载标签
                            Label ucLabel = new Label();
                            ucLabel.Name = node.Attributes["Name"].Value;
                            ucLabel.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            ucLabel.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                            ucLabel.Text = node.Attributes["Text"].Value;
                            ucLabel.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                            ucLabel.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                            // Only labels created here get this fixed colour. The label branch in
                            // LoadCustomControl_Location leaves the default colour.
                            ucLabel.ForeColor = Color.FromArgb(200, 103, 150);
                            con.Controls.Add(ucLabel);
                        }
                        else if (node.Attributes["type"].Value == "ComboBox")
                        {//加载组合框
                            ComboBox ucComboBox = new ComboBox();
                            ucComboBox.Name = node.Attributes["Name"].Value;
                            ucComboBox.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            ucComboBox.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value));
                            ucComboBox.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                            ucComboBox.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                            // DropDownList makes the combo box selection-only. No items are read
                            // from the file, so the box starts empty.
                            ucComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                            ucComboBox.FlatStyle = FlatStyle.Flat;
                            con.Controls.Add(ucComboBox);
                        }
                        else if (node.Attributes["type"].Value == "ListView")
                        {//加载体现列表
                            ListView ucListView = new ListView();
                            ucListView.Name = node.Attributes["Name"].Value;
                            ucListView.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            ucListView.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                            ucListView.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                            ucListView.MultiSelect = Convert.ToBoolean(node.Attributes["MultiSelect"].Value);
                            ucListView.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                            // Details view with full-row selection and hidden selection on focus
                            // loss is forced regardless of the file; no columns or items are
                            // created here.
                            ucListView.FullRowSelect = true;
                            ucListView.HideSelection = true;
                            ucListView.View = View.Details;
                            con.Controls.Add(ucListView);
                        }
                        else if (node.Attributes["type"].Value == "RadioButton")
                        {//加载单选按钮组
                            RadioButton ucRadioButton = new RadioButton();
                            ucRadioButton.Name = node.Attributes["Name"].Value;
                            ucRadioButton.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            ucRadioButton.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value));
                            ucRadioButton.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                            ucRadioButton.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                            // Tag is stored as the string read from the file. Code that compares a
                            // radio button's Tag therefore sees text, since SaveControl wrote it
                            // with ToString whatever its original type was.
                            ucRadioButton.Tag = node.Attributes["Tag"].Value;
                            ucRadioButton.Text = node.Attributes["Text"].Value;
                            con.Controls.Add(ucRadioButton);
                        }
                        else if (node.Attributes["type"].Value == "DataGridView")
                        {//加载折扣率列表
                            DataGridView ucDataGridView = new DataGridView();
                            ucDataGridView.Name = node.Attributes["Name"].Value;
                            // Anchored on all four sides, the grid keeps its distances to con's
                            // edges and grows or shrinks when con is resized after loading.
                            ucDataGridView.Anchor =  AnchorStyles.Top |AnchorStyles.Bottom| AnchorStyles.Left | AnchorStyles.Right ;
                            ucDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize; 
                            ucDataGridView.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            ucDataGridView.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                            ucDataGridView.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                            ucDataGridView.ReadOnly = Convert.ToBoolean(node.Attributes["ReadOnly"].Value);
                            ucDataGridView.MultiSelect = Convert.ToBoolean(node.Attributes["MultiSelect"].Value);
                            ucDataGridView.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                            ucDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                            con.Controls.Add(ucDataGridView);
                        }
                        else if (node.Attributes["type"].Value == "DateTimePicker")
                        {//加载日期控件
                            DateTimePicker ucDateTimePicker = new DateTimePicker();
                            ucDateTimePicker.Name = node.Attributes["Name"].Value;
                            ucDateTimePicker.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            ucDateTimePicker.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value));
                            ucDateTimePicker.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                            ucDateTimePicker.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                            // Value is set to the current time before the range is set. The
                            // current date lies within the MinDate–MaxDate range set on the next
                            // lines, so it stays valid.
                            ucDateTimePicker.Value=DateTime.Now;
                            ucDateTimePicker.MinDate = new DateTime(1753, 01, 01);
                            ucDateTimePicker.MaxDate = new DateTime(9998, 12, 31);
                            // The custom pattern shows year, month and day with Chinese unit
                            // characters and no time part. It takes effect only because Format is
                            // switched to Custom on the next line.
                            ucDateTimePicker.CustomFormat = "yyyy年MM月dd日";
                              ucDateTimePicker.Format = DateTimePickerFormat.Custom;
                            con.Controls.Add(ucDateTimePicker);
                        }
                    }
                    System_Log.WriteLog("加载票面控件完成!");
                }
                else
                {
                    System_Log.WriteLog("::票面配置文件不存在!");
                }

            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so a caller gets no signal that the layout was
                // loaded only in part.
                System_Log.WriteLog(System_Log.LogType.Exception, "加载控件信息时发生异常", ex);
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="panelFp"></param>
        /// <param name="fpzlbm"></param>
        public void AddControl(Panel panelFp,string fpzlbm)
        {
            // Requires panelFp to directly contain a ComboBox named JDFPDM and a TextBox named
            // FP_DM. Find with false searches only direct children. An empty result makes [0]
            // throw IndexOutOfRangeException, and a control of another type makes the cast throw.
            // Both lookups come before any change, so either failure is logged and the panel is
            // left untouched.
            try
            {
                System_Log.WriteLog("test1"); 
                
                ComboBox JDFPDM = (ComboBox)panelFp.Controls.Find("JDFPDM", false)[0];
                TextBox FP_DM = (TextBox)panelFp.Controls.Find("FP_DM", false)[0];
                System_Log.WriteLog("test2");
                // The method can be called again. On a later call NEW_FPDM already exists, so it
                // is only moved back onto JDFPDM's position. None of the settings below are
                // applied again, and JDFPDM's visibility is left as it is.
                if (ForControl(panelFp, "NEW_FPDM"))
                {
                    panelFp.Controls.Find("NEW_FPDM", false)[0].Location = new Point(JDFPDM.Location.X, JDFPDM.Location.Y);
                }
                else
                {
                    TextBox new_fpdm = new TextBox();
                    new_fpdm.Name = "NEW_FPDM";
                    // NEW_FPDM takes JDFPDM's coordinates, and JDFPDM is hidden further down, so
                    // the text box stands in for the combo box at the same spot. Its size is a
                    // fixed 120x21 instead of JDFPDM's.
                    new_fpdm.Location = new Point(JDFPDM.Location.X, JDFPDM.Location.Y);
                    new_fpdm.Size = new Size(120, 21);
                    new_fpdm.ReadOnly = false;
                    new_fpdm.Visible = true;
                    new_fpdm.Multiline = true;
                    new_fpdm.MaxLength = 20;
                    new_fpdm.TabIndex = 0;
                    new_fpdm.BorderStyle = BorderStyle.None;
                    new_fpdm.BackColor = Color.White;
                    // The initial text is a fixed value. MaxLength 20 limits only what the user
                    // types, not text assigned in code.
                    new_fpdm.Text = "150001323040";
                    // For every fpzlbm except FPZLBM_3联 the text is drawn in red, bold, 12-point
                    // 宋体; with FPZLBM_3联 the box keeps the default font and colour.
                    if (!fpzlbm.Equals(MyEnumType.FPZLBM_3联))
                    {
                        new_fpdm.ForeColor = Color.Red;
                        new_fpdm.Font = new Font("宋体", 12, FontStyle.Bold);
                    }

                    // FP_DM becomes editable only for FPZLBM_普打190 and FPZLBM_3联; for any other
                    // value its ReadOnly state is not touched.
                    if (fpzlbm.Equals(MyEnumType.FPZLBM_普打190)||fpzlbm.Equals(MyEnumType.FPZLBM_3联))
                    {
                        FP_DM.ReadOnly = false;
                    }
                    // With FPZLBM_普打190 the new box is created hidden, yet JDFPDM is still hidden
                    // below, so neither control shows at that spot.
                    if (fpzlbm.Equals(MyEnumType.FPZLBM_普打190))
                    {
                        new_fpdm.Visible = false;
                    }

                    panelFp.Controls.Add(new_fpdm);
                    // JDFPDM is hidden only after the new box has been added, and only on this
                    // creation path.
                    JDFPDM.Visible = false;
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "新增控件异常", ex);
            }
        
        }
        /// <summary>
        /// 更新控件位置
        /// </summary>
        /// <param name="con">界面窗体</param>
        public void LoadCustomControl_Location(Control con)
        {
            // Can be run on a container that already holds the controls. An existing control with
            // a node's Name is only moved to the saved x and y, and its size, visibility and other
            // settings are kept. A missing one is created as in LoadCustomControl. Only five types
            // are handled here: RadioButton and DateTimePicker nodes are skipped, neither moved
            // nor created.
            try
            {
                if (File.Exists(XmlUrl))
                {
                    foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    {//遍历每个控件
                        if (node.Attributes["type"].Value == "TextBox")
                        {//加载文本框
                            // ForControl and Find both look only at con's direct children. A
                            // control of that name nested inside a child panel therefore counts as
                            // missing, and a second one is created directly on con.
                            if (ForControl(con, node.Attributes["Name"].Value))
                            {
                                // Only Location changes on this path; if the node's w or h differ
                                // from the control's current size, they are ignored.
                                con.Controls.Find(node.Attributes["Name"].Value, false)[0].Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            }
                            else
                            {
                                TextBox ucTextBox = new TextBox();
                                ucTextBox.Name = node.Attributes["Name"].Value;
                                ucTextBox.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                                ucTextBox.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                                ucTextBox.ReadOnly = Convert.ToBoolean(node.Attributes["ReadOnly"].Value);
                                ucTextBox.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                                ucTextBox.Multiline = Convert.ToBoolean(node.Attributes["Multiline"].Value);
                                ucTextBox.MaxLength = Convert.ToInt32(node.Attributes["MaxLength"].Value);
                                ucTextBox.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                                ucTextBox.BorderStyle = BorderStyle.None;
                                ucTextBox.BackColor = Color.White;
                                con.Controls.Add(ucTextBox);
                            }
                        }
                        else if (node.Attributes["type"].Value == "Label")
                        {//加载标签
                            if (ForControl(con, node.Attributes["Name"].Value))
                            {
                                con.Controls.Find(node.Attributes["Name"].Value, false)[0].Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            }
                            else
                            {
                                Label ucLabel = new Label();
                                ucLabel.Name = node.Attributes["Name"].Value;
                                ucLabel.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                                ucLabel.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                                ucLabel.Text = node.Attributes["Text"].Value;
                                ucLabel.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                                ucLabel.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                                con.Controls.Add(ucLabel);
                            }
                        }
                        else if (node.Attributes["type"].Value == "ComboBox")
                        {//加载组合框
                            if (ForControl(con, node.Attributes["Name"].Value))
                            {
                                con.Controls.Find(node.Attributes["Name"].Value, false)[0].Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            }
                            else
                            {
                                ComboBox ucComboBox = new ComboBox();
                                ucComboBox.Name = node.Attributes["Name"].Value;
                                ucComboBox.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                                ucComboBox.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value));
                                ucComboBox.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                                ucComboBox.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                                ucComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                                ucComboBox.FlatStyle = FlatStyle.Flat;
                                con.Controls.Add(ucComboBox);
                            }
                        }
                        else if (node.Attributes["type"].Value == "ListView")
                        {//加载体现列表
                            if (ForControl(con, node.Attributes["Name"].Value))
                            {
                                con.Controls.Find(node.Attributes["Name"].Value, false)[0].Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            }
                            else
                            {
                                ListView ucListView = new ListView();
                                ucListView.Name = node.Attributes["Name"].Value;
                                ucListView.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                                ucListView.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                                ucListView.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                                ucListView.MultiSelect = Convert.ToBoolean(node.Attributes["MultiSelect"].Value);
                                ucListView.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                                ucListView.FullRowSelect = true;
                                ucListView.HideSelection = true;
                                ucListView.View = View.Details;
                                con.Controls.Add(ucListView);
                            }
                        }
                        else if (node.Attributes["type"].Value == "DataGridView")
                        {//加载折扣率列表
                            if (ForControl(con, node.Attributes["Name"].Value))
                            {
                                con.Controls.Find(node.Attributes["Name"].Value, false)[0].Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                            }
                            else
                            {
                                DataGridView ucDataGridView = new DataGridView();
                                ucDataGridView.Name = node.Attributes["Name"].Value;
                                ucDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                                ucDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize; 
                                ucDataGridView.Location = new Point(Convert.ToInt32(node.Attributes["x"].Value), Convert.ToInt32(node.Attributes["y"].Value));
                                ucDataGridView.Size = new Size(Convert.ToInt32(node.Attributes["w"].Value), Convert.ToInt32(node.Attributes["h"].Value)); 
                                ucDataGridView.Visible = Convert.ToBoolean(node.Attributes["Visible"].Value);
                                ucDataGridView.ReadOnly = Convert.ToBoolean(node.Attributes["ReadOnly"].Value);
                                ucDataGridView.MultiSelect = Convert.ToBoolean(node.Attributes["MultiSelect"].Value);
                                ucDataGridView.TabIndex = Convert.ToInt32(node.Attributes["TabIndex"].Value);
                                ucDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                                con.Controls.Add(ucDataGridView);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "加载控件信息时发生异常", ex);
            }
        }
        /// <summary>
        /// 由Name查找窗体是否有指定控件
        /// </summary>
        /// <param name="controls">窗体</param>
        /// <param name="controlName">控件名称</param>
        /// <returns>true有、false无</returns>
        public bool ForControl(Control controls, string controlName)
        {
            // Scans direct children linearly with an exact, case-sensitive Name match and returns
            // on the first hit, so duplicate names do not change the answer. The catch also turns
            // a null container into false instead of an exception.
            try
            {
                foreach (Control con in controls.Controls)
                {
                    if (con.Name == controlName)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            { return false; }
        }
        /// <summary>
        /// 保存控件信息到Xml文件
        /// </summary>
        /// <param name="con">控件所在窗体</param>
        /// <param name="isPrint">是否打印true、反之false</param>
        public void SaveControl(Control con,bool isPrint=false)
        {
            // Builds a fresh document from con's direct children only, in con.Controls order;
            // controls inside a child container are not written. Every element gets the common
            // attributes, and the type branches add what LoadCustomControl reads for that type. A
            // saved layout therefore loads back with the same values, for example a TextBox at
            // (10,20) sized 120x21 is written as x="10" y="20" w="120" h="21".
            try
            {
                // This local document hides the field, so the field keeps the layout loaded by the
                // constructor; later reads through this instance do not see what is saved here.
                XmlDocument doc = new XmlDocument();
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(dec);
                XmlElement root = doc.CreateElement("root");
                doc.AppendChild(root);
                foreach (Control controls in con.Controls)
                {
                    XmlElement el = doc.CreateElement("control");
                    el.SetAttribute("Name", controls.Name);
                    // Text is written for every control, but the loaders read it back only for
                    // labels and radio buttons.
                    el.SetAttribute("Text", controls.Text);
                    // GetType().Name is the runtime class name. A subclass of a framework control
                    // is saved under its own name and matches no loader branch, because the
                    // loaders compare against the plain framework names.
                    el.SetAttribute("type", controls.GetType().Name);//控件类型
                    el.SetAttribute("x", controls.Location.X.ToString());
                    el.SetAttribute("y", controls.Location.Y.ToString());
                    el.SetAttribute("w", controls.Size.Width.ToString());
                    el.SetAttribute("h", controls.Size.Height.ToString());
                    el.SetAttribute("fontsize", controls.Font.Size.ToString());
                    // Visible reads false for a control whose parent is not shown. Saving while
                    // con is hidden therefore writes Visible="False" for every control.
                    el.SetAttribute("Visible", controls.Visible.ToString());
                    el.SetAttribute("TabIndex", controls.TabIndex.ToString());
                    if (controls is TextBox)
                    {
                        TextBox textbox = (TextBox)controls;
                        // With isPrint, every text box is saved read-only whatever its current
                        // state, so a layout saved for printing loads back with no editable text
                        // boxes.
                        if (!isPrint)
                        {
                            el.SetAttribute("ReadOnly", textbox.ReadOnly.ToString());
                        }
                        else
                        {
                            el.SetAttribute("ReadOnly", true.ToString());//设置所有输入框为只读状态
                        }
                        el.SetAttribute("Multiline", textbox.Multiline.ToString());
                        el.SetAttribute("MaxLength", textbox.MaxLength.ToString());
                    }
                    else if (controls is Label)
                    {
                    }
                    else if (controls is ComboBox)
                    {
                    }
                    else if (controls is ListView)
                    {
                        // A ListView keeps only MultiSelect; the loader forces its view mode and
                        // row selection itself.
                        el.SetAttribute("MultiSelect", ((ListView)controls).MultiSelect.ToString());
                    }
                    else if (controls is DataGridView)
                    {
                        DataGridView dataGridView = (DataGridView)controls;
                        el.SetAttribute("MultiSelect", dataGridView.MultiSelect.ToString());
                        el.SetAttribute("ReadOnly", dataGridView.ReadOnly.ToString());
                    }
                    else if (controls is RadioButton)
                    {
                        RadioButton radioButton = (RadioButton)controls;
                        // A RadioButton with a null Tag throws here, and the save stops before the
                        // old file is touched.
                        el.SetAttribute("Tag", radioButton.Tag.ToString());
                    }
                    doc.DocumentElement.AppendChild(el);
                }
                // The old file is deleted and the new one written only after every control has
                // been added, so a failed save leaves the old layout in place.
                if (File.Exists(XmlUrl))
                {
                    File.Delete(XmlUrl);
                }
                doc.Save(XmlUrl);
            }
            catch (Exception ex)
            {
                // A failure before the delete leaves the old file in place. If Save itself fails
                // after the delete, no file remains, and the next constructor on this path creates
                // an empty one.
                System_Log.WriteLog(System_Log.LogType.Exception, "保存控件信息时发生异常", ex);
            }
        }
        /// <summary>
        /// 加载界面文件对应的窗体
        /// </summary>
        /// <param name="con">界面窗体</param>
        public void LoadCustomImage(Control con,string name,string fpzlbm,string skinPath)
        {
            //加载皮肤
            System_Log.WriteLog(skinPath+MyEnumType.GetImageByName(name, fpzlbm));
            // Image.FromFile keeps the file locked while the image is alive, so the previous
            // BackgroundImage is disposed once replaced.
            Image img = Image.FromFile(skinPath + MyEnumType.GetImageByName(name,fpzlbm));
            // Image.FromFile above has no try, so a missing or unreadable skin file throws to the
            // caller, unlike the other loaders here. The old image is kept until the new one is
            // assigned, so con never holds a disposed image.
            Image old = con.BackgroundImage;
            con.BackgroundImage = img;
            if (old != null) old.Dispose();
            // The image is drawn once at its own size from the top-left corner, neither stretched
            // nor tiled.
            con.BackgroundImageLayout = ImageLayout.None;
        }
        /// <summary>
        /// Follows the same replacement steps as LoadCustomImage; only the file name comes from
        /// GetImageByName_jp150.
        /// </summary>
        public void LoadCustomImage_jp150(Control con, string name, string fpzlbm, string skinPath)
        {
            //加载皮肤
            System_Log.WriteLog(skinPath + MyEnumType.GetImageByName(name, fpzlbm));
            Image img = Image.FromFile(skinPath + MyEnumType.GetImageByName_jp150(name, fpzlbm));
            Image old = con.BackgroundImage;
            con.BackgroundImage = img;
            if (old != null) old.Dispose();
            con.BackgroundImageLayout = ImageLayout.None;
        }

        /// <summary>
        /// 创建Xml文件
        /// </summary>
        public void CreateXmlByMenuName(string url)
        {
            // Writes to url, not XmlUrl, and does nothing when the file exists, even if it is
            // empty or not valid XML. The new file holds an XML declaration and an empty root
            // element, which doc.Load accepts and the loaders read as zero controls.
            if (!File.Exists(url))
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(dec);
                XmlElement root = doc.CreateElement("root");
                doc.AppendChild(root);
                doc.Save(url);
            }
        }
        /// <summary>
        /// 根据控件名称和事件类型匹配
        /// </summary>
        public void RegEventByNameAndType(string ControlName, string EventType,Panel p,UserControl u,object e)
        {
            // Every root child whose type equals EventType and whose lowercase name equals
            // ControlName triggers its own call, so two matching entries invoke twice, in document
            // order. An entry names the method and a count that sizes the argument array. Its
            // child nodes each fill one slot by id. For example, count="2" with children id="0"
            // attribute="Event" and id="1" type="TextBox" attribute="Text" object="A" yields the
            // arguments e and the text of A.
            try
            {
                //查询DynamicReg下所有节点
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    // Every root child must be an element with a type attribute. Because of &&,
                    // name is read only where type already equals EventType, so only those nodes
                    // need it. Attribute names are case-sensitive, so the capital Name that
                    // SaveControl writes does not count.
                    if ((node.Attributes["type"].Value == EventType) && (node.Attributes["name"].Value == ControlName))
                    {
                        //获取注册事件方法名
                        string method = node.Attributes["method"].Value;
                        //获取参数个数 声明该个数的数组
                        object[] objValue = new object[Convert.ToInt32(node.Attributes["count"].Value)];
                        //遍历子节点
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            //如果属性attribute是Event，说明是接收事件传入过来的参数，id是事件的唯一id
                            if(childNode.Attributes["attribute"].Value=="Event")
                            {
                                // Event children read only attribute and id; continue skips the
                                // type tests, so they need no type attribute. An id outside 0 to
                                // count-1 throws IndexOutOfRangeException and stops the whole
                                // registration.
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = e;
                                continue;
                            }
                            //如果属性attribute是Control，说明是控件（按钮，文本框等等），根据控件类型转换为对应类型传入
                                    if ((childNode.Attributes["type"].Value == "ListView") && (childNode.Attributes["attribute"].Value == "Control"))
                                    {
                                        // Control arguments are looked up among p's direct
                                        // children by the object attribute. A missing name throws
                                        // on [0], and a control of another type throws on the
                                        // cast.
                                        objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = (ListView)p.Controls.Find(childNode.Attributes["object"].Value, false)[0];
                                    }
                            else if ((childNode.Attributes["type"].Value == "TextBox") && (childNode.Attributes["attribute"].Value == "Control"))
                            {
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = (TextBox)p.Controls.Find(childNode.Attributes["object"].Value, false)[0];
                            }
                            else if ((childNode.Attributes["type"].Value == "ComboBox") && (childNode.Attributes["attribute"].Value == "Control"))
                            {
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = (ComboBox)p.Controls.Find(childNode.Attributes["object"].Value, false)[0];
                            }

                            //如果属性attribute是Text，说明是控件上的文本，在什么单据状态根据xml设置文本
                            else if ((childNode.Attributes["type"].Value == "TextBox") && (childNode.Attributes["attribute"].Value == "Text"))
                            {
                                // Text arguments are a snapshot of the control's Text at this
                                // moment, not the control itself, and no cast is applied, so any
                                // control type works.
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = p.Controls.Find(childNode.Attributes["object"].Value, false)[0].Text;
                            }
                            else if ((childNode.Attributes["type"].Value == "ComboBox") && (childNode.Attributes["attribute"].Value == "Text"))
                            {
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = p.Controls.Find(childNode.Attributes["object"].Value, false)[0].Text;
                            }

                            //如果属性attribute是Variable，说明是参数，string为字符串，int为数组，从全局变量里面取(参数类型programmat)
                            ///用于外部程序获取page信息，并传递到该集合中
                            else if ((childNode.Attributes["type"].Value == "String") && (childNode.Attributes["attribute"].Value == "Variable"))
                            {
                                // Variable arguments read a public field named by object from the
                                // runtime type of this instance. GetValue(null) reads it without
                                // an instance, so the field must be static. An unknown name makes
                                // GetField return null, and the call throws.
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = this.GetType().GetField(childNode.Attributes["object"].Value).GetValue(null);

                            }
                            else if ((childNode.Attributes["type"].Value == "int") && (childNode.Attributes["attribute"].Value == "Variable"))
                            {
                                // The int variant converts the field's value with Convert.ToInt32,
                                // so a string field holding digits also works and a null value
                                // becomes 0.
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = Convert.ToInt32(this.GetType().GetField(childNode.Attributes["object"].Value).GetValue(null));

                            }
                            //如果属性attribute是Constant，说明是常量，string为字符串，int为数组，从xml的常量定义(参数类型direct)
                            else if ((childNode.Attributes["type"].Value == "String") && (childNode.Attributes["attribute"].Value == "Constant"))
                            {
                                // String constants come straight from the child's value attribute,
                                // with no conversion.
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = childNode.Attributes["value"].Value;
                            }
                            else if ((childNode.Attributes["type"].Value == "int") && (childNode.Attributes["attribute"].Value == "Constant"))
                            {
                                // Non-numeric text throws here. A child whose type and attribute
                                // pair matches none of these branches leaves its slot null, and
                                // the method is still invoked with that null.
                                objValue[Convert.ToInt32(childNode.Attributes["id"].Value)] = Convert.ToInt32(childNode.Attributes["value"].Value);
                            }
                        }
                        //动态执行方法
                        DynamicReg(method, objValue,p,u);
                    }
                }            
            }
            catch (Exception ex) 
            {
                // An exception while building arguments skips that call and every later entry.
                // Exceptions thrown by the invoked method are caught inside DynamicReg instead, so
                // later entries still run.
                System_Log.WriteLog(System_Log.LogType.Exception, "RegEventByNameAndType注册事件发生异常", ex);
            }        
        }
        /// <summary>
        /// 根据方法名动态执行方法，用于绑定界面配置文件绑定按钮事件
        /// </summary>
        public void DynamicReg(string method, object[] param,Panel p,UserControl u)
        {
            // Looks up a public method by name on u's runtime type and invokes it with no target,
            // so only a static method can run; an instance method makes Invoke throw
            // TargetException. GetMethod returns null for an unknown name and throws
            // AmbiguousMatchException for an overloaded one. param must match the method's
            // parameter count and types.
            try
            {
                StackTrace ss = new StackTrace();  //动态反射类
                MethodInfo methodinfo = u.GetType().GetMethod(method);
                // Exceptions raised inside the invoked method arrive wrapped in
                // TargetInvocationException and are logged below, never rethrown.
                methodinfo.Invoke(null,param);
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "DynamicReg调用事件方法时发生异常", ex);
            }
        }
        /// <summary>
        /// 指定节点获取节点元素值
        /// </summary>
        /// <param name="nodName">指定节点名称</param>
        /// <returns>指定节点元素值</returns>
        public string GetXmlNodeInnerText(string nodName)
        {
            // nodName is an XPath relative to the root element, so "a/b" finds b under a directly
            // below the root, and only the first match is read. No match gives null and an
            // exception, which is logged and turned into an empty string, the same value a node
            // with no text returns.
            try
            {
                return doc.DocumentElement.SelectSingleNode(nodName).InnerText;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "获取指定节点的文本", e);
                return "";
            }
        }
        /// <summary>
        /// 指定节点获取节点属性值
        /// </summary>
        /// <param name="nodName">指定节点名称</param>
        /// <param name="attName">指定属性名称</param>
        /// <returns>指定属性值</returns>
        public string GetXmlNodeAttributes(string nodName, string attName)
        {
            // Reads one attribute of the first matched node. A missing node or attribute is logged
            // and yields "", which callers cannot tell from an attribute whose value is empty.
            try
            {
                return doc.DocumentElement.SelectSingleNode(nodName).Attributes[attName].Value;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "获取指定节点，指定属性的值，如果有多个获取第一个异常", e);
                return "";
            }
        }
        /// <summary>
        /// 指定节点获取节点元素值
        /// </summary>
        /// <param name="nodName">指定节点名称</param>
        /// <returns>指定节点元素值列表/返回顺序</returns>
        public string[] GetXmlNodeInnerTextList(string nodName)
        {
            // Returns one entry per matching node, in document order. No match gives an empty
            // array, while null means the XPath itself failed, for example because it is not
            // valid.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                string[] inText = new string[nodeList.Count];
                for (int i = 0; i < nodeList.Count; i++)
                {
                    inText[i] = nodeList.Item(i).InnerText;
                }
                return inText;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "获取指定节点的多个文本值，用于多个相同节点异常", e);
                return null;
            }
        }
        /// <summary>
        /// 指定节点获取节点InnerXML值
        /// </summary>
        /// <param name="nodName">指定节点名称</param>
        /// <returns>指定节点元素值列表/返回顺序</returns>
        public string[] GetXmlNodeInnerXMLList(string nodName)
        {
            // InnerXml keeps child markup, so a node holding <b>x</b> yields the string
            // "<b>x</b>", where the InnerText variant above gives "x".
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                string[] inText = new string[nodeList.Count];
                for (int i = 0; i < nodeList.Count; i++)
                {
                    inText[i] = nodeList.Item(i).InnerXml;
                }
                return inText;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "获取指定节点的多个文本值，用于多个相同节点异常", e);
                return null;
            }
        }
        /// <summary>
        /// 指定节点获取节点属性值
        /// </summary>
        /// <param name="nodName">指定节点名称</param>
        /// <param name="attName">指定属性名称</param>
        /// <returns>指定属性值列表/返回顺序</returns>
        public string[] GetXmlNodeAttributesList(string nodName, string attName)
        {
            // A single matching node without attName makes the whole call return null, not a
            // partial array.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                string[] attValue = new string[nodeList.Count];
                for (int i = 0; i < nodeList.Count; i++)
                {
                    attValue[i] = nodeList.Item(i).Attributes[attName].Value;
                }
                return attValue;
            }
            catch (Exception e)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "获取指定节点，指定属性的值，用于多个相同节点异常", e);
                return null;
            }
        }
        /// <summary>
        /// 查询一级节点指定的属性值
        /// </summary>
        /// <param name="nodName">节点名称</param>
        /// <param name="attName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <param name="att">需要返回的属性名称</param>
        /// <returns>指定的属性值</returns>
        public string SelectXmlNodeAttributesValueByAttributes(string nodName, string attName, string value, string att)
        {
            // Returns att from the first node, in document order, whose attName equals value, or
            // "" if none does. Every node checked before the match must have attName, and the
            // match must have att, or the catch also returns "". An empty result can therefore
            // mean no match, a missing attribute or an empty value.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                for (int i = 0; i < nodeList.Count; i++)
                {
                    if (nodeList.Item(i).Attributes[attName].Value == value)
                    {
                        return nodeList.Item(i).Attributes[att].Value;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "查询一级节点指定的属性值异常", ex);
                return "";
            }
        }
        /// <summary>
        /// 根据条件查询一级节点指定的属性值
        /// </summary>
        /// <param name="nodName">节点名</param>
        /// <param name="attName">条件属性1</param>
        /// <param name="value">条件属性1值</param>
        /// <param name="att">事件唯一表示</param>
        /// <param name="tj_name">条件属性2</param>
        /// <param name="tj_value">条件属性2值</param>
        /// <returns></returns>
        public string SelectXmlNodeAttributesValueByAttributes(string nodName, string attName, string value, string att
            , string tj_name, string tj_value)
        {
            // Both conditions must hold on the same node. && means tj_name is read only on nodes
            // whose attName already matches, so only those need it.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                for (int i = 0; i < nodeList.Count; i++)
                {
                    if (nodeList.Item(i).Attributes[attName].Value == value && nodeList.Item(i).Attributes[tj_name].Value == tj_value)
                    {
                        return nodeList.Item(i).Attributes[att].Value;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "根据条件查询一级节点指定的属性值异常", ex);
                return "";
            }
        }
        /// <summary>
        /// 查询二级节点的指定属性值
        /// </summary>
        /// <param name="nodName">节点名</param>
        /// <param name="attName">属性名</param>
        /// <param name="value">属性值</param>
        /// <param name="listName">子节点属性</param>
        /// <param name="listValue">子节点属性值</param>
        /// <param name="listAtt">返回属性值</param>
        /// <returns></returns>
        public string SelectXmlNodeListAttValueByNodeAttAndListAtt(string nodName, string attName
            , string value, string listName, string listValue, string listAtt)
        {
            // Two-level search: among nodes matched by nodName, the first whose attName equals
            // value has its children scanned for one whose listName equals listValue, and that
            // child's listAtt is returned. If that parent has no matching child, later parents are
            // still scanned. Every child walked must be an element with listName; a text or
            // comment child has no attributes and ends the search with "".
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes[attName].Value == value)
                    {
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            if (childNode.Attributes[listName].Value == listValue)
                            {
                                return childNode.Attributes[listAtt].Value;
                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Exception, "查询二级节点的指定属性值异常", ex);
                return "";
            }
        }

        public DataTable GetXmlNode(string Nodes)
        {
            // Turns each matched element into one DataTable row. The columns are the union of
            // attribute names in first-seen order. For <a x="1"/><a y="2"/> the table gets columns
            // x and y, and each row leaves the cell it has no attribute for empty. No match
            // returns null, not an empty table.
            try
            {
                DataTable dt = new DataTable();
                XmlNodeList nl = doc.DocumentElement.SelectNodes(Nodes);
                if (nl.Count > 0)
                {
                    for (int i = 0; i < nl.Count; i++)
                    {
                        // The cast requires the XPath to select elements; selecting attributes or
                        // text throws InvalidCastException, which is rethrown below.
                        XmlElement xe = (XmlElement)nl[i];

                        DataRow dr = dt.NewRow();
                        for (int j = 0; j < xe.Attributes.Count; j++)
                        {
                            // A column is added the first time an attribute name appears. Add with
                            // only a name creates a string column, so every value stays text.
                            if (!dt.Columns.Contains(xe.Attributes[j].Name)) dt.Columns.Add(xe.Attributes[j].Name);

                            dr[xe.Attributes[j].Name] = xe.Attributes[j].Value;

                        }
                        dt.Rows.Add(dr);
                    }
                    return dt;
                }
                return null;
            }
            catch (Exception e)
            {
                // Unlike the other readers, this one does not log. It rethrows as a plain
                // Exception whose message is the full text of the original, so the original type
                // and stack survive only as text.
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// 指定节点设置节点文本值
        /// </summary>
        /// <param name="nodName">指定节点</param>
        /// <param name="value">节点文本值</param>
        /// <returns>参数设置成功返回true,失败返回false</returns>
        public bool SetXmlNodeInnerText(string nodName, string value)
        {
            // Changes doc first, then saves the whole document to XmlUrl. If Save fails, the
            // method returns false but doc keeps the new text, so a later successful save by any
            // setter still writes it. Setting InnerText replaces all child nodes of the target
            // with one text node.
            try
            {
                doc.DocumentElement.SelectSingleNode(nodName).InnerText = value;
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 指定节点设置节点属性值
        /// </summary>
        /// <param name="nodName">指定节点</param>
        /// <param name="attName">节点属性</param>
        /// <param name="value">节点属性值</param>
        /// <returns>参数设置成功返回true,失败返回false</returns>
        public bool SetXmlNodeAttributes(string nodName, string attName, string value)
        {
            // Only an existing attribute can be changed: a missing one is null, and the call
            // returns false instead of adding it. CreateOrUpdateNodeAtt is the method that adds.
            try
            {
                doc.DocumentElement.SelectSingleNode(nodName).Attributes[attName].Value = value;
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 指定节点设置节点属性值
        /// </summary>
        /// <param name="nodName">指定节点</param>
        /// <param name="value">节点文本值</param>
        /// <returns>参数设置成功返回true,失败返回false</returns>
        public bool SetXmlNodeAttByNodeAtt(string nodName, string attName, string attValue, string tagAttName, string value)
        {
            // Updates tagAttName on the first node whose attName equals attValue and stops there;
            // later matches stay unchanged. Returns false both when no node matches and on error,
            // for example when a node checked before the match lacks attName or the match lacks
            // tagAttName.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes[attName].Value == attValue)
                    {
                        node.Attributes[tagAttName].Value = value;
                        doc.Save(XmlUrl);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 指定节点
        /// </summary>
        /// <param name="nodName"></param>
        /// <param name="attName"></param>
        /// <param name="attValue"></param>
        /// <param name="attName2"></param>
        /// <param name="attValue2"></param>
        /// <param name="tagAttName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetXmlNodeAttByNodeAtt(string nodName, string attName, string attValue, string attName2, string attValue2, string tagAttName, string value)
        {
            // Works like the overload above, with a second attribute condition that must hold on
            // the same node.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes[attName].Value == attValue && node.Attributes[attName2].Value == attValue2)
                    {
                        node.Attributes[tagAttName].Value = value;
                        doc.Save(XmlUrl);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 指定节点设置节点属性值
        /// </summary>
        /// <param name="nodName">指定节点</param>
        /// <param name="value">节点文本值</param>
        /// <returns>参数设置成功返回true,失败返回false</returns>
        public bool SetXmlListNodeAttByNodeAtt(string nodName, string attName, string value)
        {
            // Sets attName on every matched node, then saves once. Zero matches still saves and
            // returns true. If one node lacks attName, the loop stops with earlier nodes already
            // changed in doc but not saved.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                foreach (XmlNode node in nodeList)
                {
                    node.Attributes[attName].Value = value;
                }
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 指定节点删除节点
        /// </summary>
        /// <param name="nodename">节点名</param>
        /// <param name="nodes">节点属性</param>
        /// <param name="nodes_value">节点属性值</param>
        /// <returns>删除成功返回true,失败返回false</returns>
        public bool Delete(string nodename, string nodes, string nodes_value, string kpycode, string kpycode_name)
        {
            // kpycode and kpycode_name are always a condition; nodes and nodes_value add a second
            // one only when both are non-empty, so "" for either removes matches by kpycode alone.
            // Returns true even when nothing was removed. A node lacking a tested attribute ends
            // the call with false, and nodes removed before it stay removed in doc, unsaved.
            try
            {
                XmlElement xe = doc.DocumentElement;
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodename);
                // The matches are copied first: the node list is evaluated lazily, and removing a
                // node while walking it would skip the next match.
                foreach (XmlNode node in nodeList.Cast<XmlNode>().ToList())
                {
                    XmlElement xml = (XmlElement)node;
                    //指定节点则删除节点
                    if (nodes == "" || nodes_value == "")
                    {
                        if (node.Attributes[kpycode].Value == kpycode_name)
                        {
                            // The nodes must be direct children of the root, or RemoveChild
                            // throws.
                            xe.RemoveChild(xml);
                        }
                    }
                    else
                    {
                        if (node.Attributes[nodes].Value == nodes_value && node.Attributes[kpycode].Value == kpycode_name)
                        {
                            xe.RemoveChild(xml);
                        }
                    }
                }
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 指定节点设置节点属性值.没有则新增
        /// </summary>
        /// <param name="nodName">指定节点</param>
        /// <param name="value">节点文本值</param>
        /// <returns>参数设置成功返回true,失败返回false</returns>
        public bool CreateOrUpdateNodeAtt(string nodName, string attName1, string attValue1, string attName2, string attValue2,
            string tagAttName, string value)
        {
            // Updates tagAttName on the first node matching both conditions; with no match, it
            // appends a new element under the root carrying all three attributes. nodName serves
            // as both the XPath and the new element's name, so on the create path it must be a
            // plain name: "Item" works, while "a/Item" throws in CreateElement and the method
            // returns false. A matching node without tagAttName also returns false and does not
            // get the attribute.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes[attName1].Value == attValue1 && node.Attributes[attName2].Value == attValue2)
                    {
                        node.Attributes[tagAttName].Value = value;
                        doc.Save(XmlUrl);
                        return true;
                    }
                }

                XmlElement element = doc.CreateElement(nodName);
                element.SetAttribute(attName1, attValue1);
                element.SetAttribute(attName2, attValue2);
                element.SetAttribute(tagAttName, value);
                doc.DocumentElement.AppendChild(element);
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The attribute names are passed in next to their values: ucname, djxh, kpycode and type
        /// name the attributes, and the matching _value arguments hold what they get.
        /// </summary>
        public bool CreateOrUpdateHistoryPage(string nodeName, string ucname_value, string djxh_value, string _kpycode_value,
            string _type_value, string ucname, string djxh, string kpycode, string type)
        {
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodeName);
                foreach (XmlNode node in nodeList)
                {
                    // A node matches when its kpycode equals _kpycode_value and its ucname is
                    // empty or already ucname_value, so an entry with an empty ucname is reused
                    // before a new one is appended. For example, with one node ucname=""
                    // kpycode="01", a call for kpycode "01" fills that node, while one for "02"
                    // appends a new node. Only the first match is updated, and it must already
                    // have djxh and type, or the call returns false.
                    if ((node.Attributes[ucname].Value == "" || node.Attributes[ucname].Value == ucname_value) && node.Attributes[kpycode].Value == _kpycode_value)
                    {
                        node.Attributes[ucname].Value = ucname_value;
                        node.Attributes[djxh].Value = djxh_value;
                        node.Attributes[kpycode].Value = _kpycode_value;
                        node.Attributes[type].Value = _type_value;
                        doc.Save(XmlUrl);
                        return true;
                    }
                }

                // The new element gets exactly these four attributes, so a later call for the same
                // kpycode and ucname finds and updates it.
                XmlElement element = doc.CreateElement(nodeName);
                element.SetAttribute(ucname, ucname_value);
                element.SetAttribute(djxh, djxh_value);
                element.SetAttribute(kpycode, _kpycode_value);
                element.SetAttribute(type, _type_value);
                doc.DocumentElement.AppendChild(element);
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Matches on kpycode and type together. While all writes go through this method, each pair
        /// holds at most one entry, whose ucname, images and djxh are overwritten.
        /// </summary>
        public bool CreateOrUpdateHistoryPage_fastmenu(string nodeName, string ucname_value, string img1_value, string img2_value, string djxh_value, string _kpycode_value,
            string _type_value, string ucname, string img1, string img2, string djxh, string kpycode, string type)
        {
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodeName);
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes[kpycode].Value == _kpycode_value && node.Attributes[type].Value == _type_value)
                    {
                        node.Attributes[ucname].Value = ucname_value;
                        // The image attributes get paths built from the given values: img1_value
                        // "abc" gives \Banner\kj_abc1.png, and img2_value "abc" gives
                        // \Banner\kj_abc2.png. The digit after the value tells the two apart.
                        node.Attributes[img1].Value = "\\Banner\\kj_" + img1_value + "1.png";
                        node.Attributes[img2].Value = "\\Banner\\kj_" + img2_value + "2.png";
                        node.Attributes[djxh].Value = djxh_value;
                        node.Attributes[kpycode].Value = _kpycode_value;
                        node.Attributes[type].Value = _type_value;
                        doc.Save(XmlUrl);
                        return true;
                    }
                }

                XmlElement element = doc.CreateElement(nodeName);
                element.SetAttribute(ucname, ucname_value);
                element.SetAttribute(img1, "\\Banner\\kj_" + img1_value + "1.png");
                element.SetAttribute(img2, "\\Banner\\kj_" + img2_value + "2.png");
                element.SetAttribute(djxh, djxh_value);
                element.SetAttribute(kpycode, _kpycode_value);
                element.SetAttribute(type, _type_value);
                doc.DocumentElement.AppendChild(element);
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public bool CreateOrUpdateNetwork(string nodeName, string NetworkType_value, string Address_value, string Prot_value, string UserName_value, string PassWord_value, string Y_value
            , string NetworkType, string Address, string Prot, string UserName, string PassWord, string Y)
        {
            // The loop body returns on its first pass, so no condition is checked: the first
            // matched node is overwritten in place, and a new element is created only when none
            // exists. That node must already have all six attributes. GetNetWork reads the fixed
            // element name NetWork and fixed attribute names, so values written here reach it only
            // when the caller passes those same names.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodeName);
                foreach (XmlNode node in nodeList)
                {
                    node.Attributes[NetworkType].Value = NetworkType_value;
                    node.Attributes[Address].Value = Address_value;
                    node.Attributes[Prot].Value = Prot_value;
                    node.Attributes[UserName].Value = UserName_value;
                    node.Attributes[PassWord].Value = PassWord_value;
                    node.Attributes[Y].Value = Y_value;
                    doc.Save(XmlUrl);
                    return true;
                }

                // When no node exists, the new element receives all six attributes, so later calls
                // take the update path.
                XmlElement element = doc.CreateElement(nodeName);
                element.SetAttribute(NetworkType, NetworkType_value);
                element.SetAttribute(Address, Address_value);
                element.SetAttribute(Prot, Prot_value);
                element.SetAttribute(UserName, UserName_value);
                element.SetAttribute(PassWord, PassWord_value);
                element.SetAttribute(Y, Y_value);
                doc.DocumentElement.AppendChild(element);
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool CreateOrUpdateSysinfoSkin(string nodName, string skinLoca, string skinLocaValue, string skinStyle, string skinStyleValue,string kpycode,string kpycodeValue)
        {
            // As in CreateOrUpdateNetwork, the first matched node is overwritten with no
            // condition. Only the two skin attributes change on update; kpycode is written only
            // when a new element is created, so an existing entry keeps its kpycode whatever is
            // passed.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes(nodName);
                foreach (XmlNode node in nodeList)
                {
                    node.Attributes[skinLoca].Value = skinLocaValue;
                    node.Attributes[skinStyle].Value = skinStyleValue;
                    doc.Save(XmlUrl);
                    return true;
                }

                XmlElement element = doc.CreateElement(nodName);
                element.SetAttribute(skinLoca, skinLocaValue);
                element.SetAttribute(skinStyle, skinStyleValue);
                element.SetAttribute(kpycode, kpycodeValue);
                doc.DocumentElement.AppendChild(element);
                doc.Save(XmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Hashtable GetNetWork(string account)
        {
            // Reads only the first NetWork child of the root, since i stays 0; NetworkType is
            // trimmed, and the other values are used as stored. Each of the six attributes must
            // exist, or the catch returns null, the same result as no node or an empty
            // NetworkType.
            try
            {
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes("NetWork");
                if (nodeList == null)
                {
                    return null;
                }
                string NetworkType = "";
                string Address = "";
                string UserName = "";
                string PassWord = "";
                string Prot = "";
                string y = "";
                if (nodeList.Count > 0)
                {
                    int i = 0;
                    NetworkType = nodeList.Item(i).Attributes["NetworkType"].Value.Trim();
                    Address = nodeList.Item(i).Attributes["Address"].Value;
                    UserName = nodeList.Item(i).Attributes["UserName"].Value;
                    PassWord = nodeList.Item(i).Attributes["PassWord"].Value;
                    Prot = nodeList.Item(i).Attributes["Prot"].Value;
                    y = nodeList.Item(i).Attributes["Y"].Value;
                    return InitNetProxy(NetworkType, Address, Prot, UserName, PassWord, y);
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 初始化基于网络连接的打印代理信息（暂时支持HTTP和Sock类型）
        /// </summary>
        /// <remarks>如果设置了网络代理，要保证当前IP有权限访问配置的代理服务器</remarks>
        /// <param name="networkType">网络类型 Net-HTTP代理  Socks-Socks代理 NetNothing或为空-不使用网络</param>
        /// <param name="address">代理服务器地址</param>
        /// <param name="prot">代理服务器端口号</param>
        /// <param name="userName">代理服务器认证用户名，可选项</param>
        /// <param name="passWord">代理服务器认证密码，可选项</param>
        /// <param name="y">代理服务器认证域，可选项</param>
        public Hashtable InitNetProxy(string networkType, string address, string prot, string userName, string passWord, string y)
        {
            // An empty networkType means no proxy and returns null instead of a table; any other
            // value returns all six values under fixed keys matching the attribute names
            // GetNetWork reads. Only GetNetWork trims, so spaces passed here directly still
            // produce a table. A null networkType throws here, since Length is read before any
            // check.
            Hashtable ht = new Hashtable();
            if (networkType.Length == 0)
            {
                return null;
            }
            else
            {
                ht.Add("NetworkType", networkType);
                ht.Add("Address", address);
                ht.Add("UserName", userName);
                ht.Add("PassWord", passWord);
                ht.Add("Y", y);
                ht.Add("Prot", prot);
                return ht;
            }
        }
        #endregion
    }
}
