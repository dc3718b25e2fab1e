/*
 * Downloads newer application files from an update server into the gswlfptp folder under the
 * program directory. button_upd_Click starts a background thread that runs SysUpdate, which reads
 * the server URL from Config.xml, reads the local and remote file lists, then lets Download pick
 * the files whose version differs and fetch them one at a time. Each step reports trouble through
 * flags and status labels instead of throwing. The worker thread writes to the controls directly,
 * while timer1 on the UI thread polls localDir to show the size of the file in progress. A
 * Version.ini in the startup folder records the outcome.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Common;

namespace AutoUpdate
{
    public class FormMainUp : Form
    {
        /// <summary>
        /// downloadfilename, downloadrelpath and downloadversion are parallel lists: index i in
        /// each describes the same file. Download fills all three together, and downloadfile reads
        /// them by the same index.
        /// </summary>
        private System.Collections.ArrayList downloadfilename;
        private System.Collections.ArrayList downloadrelpath;
        private System.Collections.ArrayList downloadversion;
        /// <summary>
        /// The worker running SysUpdate, kept so the quit button can abort it.
        /// </summary>
        private Thread downThread;
        /// <summary>
        /// localLI holds the local version list and remoteLI the server's list (newLibinfo.xml);
        /// Download compares them entry by entry.
        /// </summary>
        private libInfo localLI;
        private libInfo remoteLI;
        /// <summary>
        /// The local version list being rewritten during downloadfile; it is loaded at the start of
        /// a run, edited by UpdateLibInfo after each successful file, saved in downloadfile's
        /// finally block and then set to null.
        /// </summary>
        private XmlDocument xmldocLibInfo;
        private Button button_upd;
        private Button button_quit;
        private ListBox listBox_down_result;
        private ProgressBar progressBar1;
        private Label label2;
        private Label label3;
        private Label label4;
        private PictureBox pboxClose;
        private LinkLabel linkXq;
        private PictureBox pboUpdate;
        private Label label1;
        private Label label5;
        private System.Windows.Forms.Timer timer1;
        string PromName = "普通发票网络税控系统(lorvovo)";
        /// <summary>
        /// p_x and p_y hold the mouse position inside the form at MouseDown, used as the drag
        /// anchor while IsMove is set.
        /// </summary>
        int p_x = 0;
        int p_y = 0;
        bool IsMove = false;
        int DownLoadCount = 0;
        /// <summary>
        /// Path of the file currently being downloaded, relative to Application.StartupPath; it is
        /// non-empty only while a download is under way, which is how timer1_Tick tells what to
        /// show.
        /// </summary>
        string localDir = "";
        /// <summary>
        /// LoadToDir is resolved against the current working directory (the constructor creates it
        /// there), while LoadToDir1 is the same folder name in the form appended to
        /// Application.StartupPath.
        /// </summary>
        string LoadToDir = "gswlfptp";
        string LoadToDir1 = "/gswlfptp/";
        private bool autoClose = false;
        private bool autoUpdate = false;
        private int downnum;
        /// <summary>
        /// m_bDownErr is set when the server list cannot be fetched and m_bReadErr when it cannot
        /// be parsed; either one stops SysUpdate before Download. m_bDownSucc is cleared by any
        /// failed file, and m_bGetAll makes Download fetch every remote file.
        /// </summary>
        private bool m_bDownErr;
        private bool m_bDownSucc = true;
        private bool m_bGetAll;
        private bool m_bReadErr;
        private int m_ndownCount;
        /// <summary>
        /// Base server URL; GetUpdateUrl guarantees it ends with a slash so file paths can be
        /// appended directly.
        /// </summary>
        private string strURL = "";
        private XmlDocument doc = new XmlDocument();
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// args is one comma-separated string. Each piece is trimmed and compared exactly and
        /// case-sensitively, so "autoUpdate=true, autoClose=true" sets both flags and any other
        /// piece is ignored.
        /// </summary>
        public FormMainUp(string args)
        {
            if (!Directory.Exists(LoadToDir)) Directory.CreateDirectory(LoadToDir);
            if (args.Length>0)
            {
                string[] argvs=args.Split(',');
                foreach (string argv in argvs)
                {
                    if(argv.Trim().Equals("autoUpdate=true"))
                    {
                        autoUpdate=true;
                    }
                    if (argv.Trim().Equals("autoClose=true"))
                    {
                        autoClose=true;
                    }
                }
            }
            // InitializeComponent must run before the next two lines, because they use controls it
            // creates.
            this.InitializeComponent();
            this.listBox_down_result.Items.Clear();
            this.LoadImage();
        }

        private void FormMainUp_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsMove)
            {
                // e.X and e.Y are relative to the form, so the form moves by how far the mouse has
                // moved from the anchor; pressed at (10,10) and moved to (15,12) shifts the form
                // by (5,2), after which the mouse is back at (10,10) in form coordinates.
                this.Location = new Point(this.Location.X + e.X - p_x, this.Location.Y + e.Y - p_y);
            }
        }

        private void FormMainUp_MouseDown(object sender, MouseEventArgs e)
        {
            IsMove = true;
            p_x = e.X;
            p_y = e.Y;
        }

        private void FormMainUp_MouseUp(object sender, MouseEventArgs e)
        {
            IsMove = false;
        }

        /// <summary>
        /// Creates the attribute in doc and sets it on node; SetNamedItem replaces any attribute of
        /// the same name that is already on the node.
        /// </summary>
        private void addAttribute(XmlDocument doc, XmlElement node, string strAttr, string strAttrValue)
        {
            XmlAttribute attribute = doc.CreateAttribute(strAttr);
            attribute.Value = strAttrValue;
            node.Attributes.SetNamedItem(attribute);
        }

        /// <summary>
        /// The update button and the pboUpdate image both call this handler. Disabling both keeps a
        /// second worker from starting, and Download enables them again when it finishes.
        /// </summary>
        private void button_upd_Click(object sender, EventArgs e)
        {
            this.button_upd.Enabled = false;
            this.pboUpdate.Enabled = false;
            // These per-run results are reset before the thread starts because Download reads them
            // to build its summary.
            this.m_bDownSucc = true;
            this.m_bDownErr = false;
            this.m_ndownCount = 0;
            this.label3.Text = "连接远程服务器，读取信息...";
            System_Log.WriteLog(System_Log.LogType.AutoUpdate, "启动系统自动升级线程");
            downThread = new Thread(SysUpdate);
            this.downThread.IsBackground = true;
            this.downThread.Start();
            // Starts the UI-thread polling that shows the growing size of the current file.
            this.timer1.Enabled = true;
        }

        private void button_quit_Click(object sender, EventArgs e)
        {
            // On .NET Framework, Abort raises ThreadAbortException inside the worker, so
            // downloadfile's finally block still saves the version list and deletes
            // newLibinfo.xml.
            if (this.downThread != null) this.downThread.Abort();
            this.Close();
        }

        private void FormMainUp_Load(object sender, EventArgs e)
        {
            // The worker thread sets label, list box and progress bar properties directly; this
            // turns off the check that would otherwise throw on those cross-thread calls.
            Control.CheckForIllegalCrossThreadCalls = false;
            // In automatic mode the update button is hidden and the run starts as soon as the form
            // loads.
            this.button_upd.Visible = !this.autoUpdate;
            if (this.autoUpdate)
            {
                this.button_upd_Click(sender, e);
            }
            RegControlEvent();
        }

        /// <summary>
        /// Builds the download list and then runs downloadfile. Without m_bGetAll, a remote entry
        /// is chosen when no local entry has the same name, or when one does and its version string
        /// differs at all. Only names are matched; relpath is ignored. Example: local a.dll 1.0 and
        /// b.dll 2.0, remote a.dll 1.1, b.dll 2.0 and c.dll 1.0 gives a.dll and c.dll, so downnum
        /// is 2.
        /// </summary>
        public void Download()
        {
            try
            {
                downloadfilename = new ArrayList();
                downloadrelpath = new ArrayList();
                downloadversion = new ArrayList();
                bool found = false;
                this.downloadfilename.Clear();
                this.downloadrelpath.Clear();
                this.downloadversion.Clear();
                if (this.m_bGetAll)
                {
                    for (int k = 0; k < this.remoteLI.Count; k++)
                    {
                        this.downloadfilename.Add(this.remoteLI.name[k]);
                        this.downloadrelpath.Add(this.remoteLI.relpath[k]);
                        this.downloadversion.Add(this.remoteLI.version[k]);
                    }
                }
                else
                {
                    for (int i = 0; i < this.remoteLI.Count; i++)
                    {
                        found = false;
                        for (int j = 0; j < this.localLI.Count; j++)
                        {
                            if (this.localLI.name[j] == this.remoteLI.name[i])
                            {
                                found = true;
                                if (this.localLI.version[j] != this.remoteLI.version[i])
                                {
                                    this.downloadfilename.Add(this.remoteLI.name[i]);
                                    this.downloadrelpath.Add(this.remoteLI.relpath[i]);
                                    this.downloadversion.Add(this.remoteLI.version[i]);
                                }
                                // Only the first local entry with a matching name is considered.
                                break;
                            }
                        }
                        if (!found)
                        {
                            this.downloadfilename.Add(this.remoteLI.name[i]);
                            this.downloadrelpath.Add(this.remoteLI.relpath[i]);
                            this.downloadversion.Add(this.remoteLI.version[i]);
                        }
                    }
                }
                this.downnum = this.downloadfilename.Count;
                if (this.downnum > 0)
                {
                    this.label3.Text = "有" + this.downnum.ToString() + "个文件需要更新，正在下载...";
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, this.label3.Text);
                    this.linkXq.Text = "详情";
                    this.downloadfile(this.strURL, this.downloadfilename, this.downloadrelpath);
                    this.label3.Text = this.m_ndownCount.ToString() + "个文件已更新。请退出！";
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, this.label3.Text);
                    this.button_upd.Enabled = true;
                    this.pboUpdate.Enabled = true;
                    // Files that were listed but not downloaded; with 5 listed and 3 done,
                    // failCount is 2 and IsDownLoad is written as "1".
                    int failCount = this.downnum - this.m_ndownCount;
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "创建Version.ini文件");
                    // The old Version.ini is deleted first so that it holds only the two keys
                    // written next.
                    if (File.Exists(Application.StartupPath + @"\Version.ini")) { File.Delete(Application.StartupPath + @"\Version.ini"); }
                    WritePrivateProfileString("common", "IsDownLoad", failCount == 0 ? "0" : "1", Application.StartupPath + @"\Version.ini");
                    WritePrivateProfileString("common", "IsCopy", "1", Application.StartupPath + @"\Version.ini");
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "Version.ini文件创建成功");
                    if (!this.m_bDownSucc)
                    {
                        MessageBox.Show(this.m_ndownCount.ToString() + "个文件已更新, 有" + failCount.ToString() + "个文件更新失败。", "更新信息", MessageBoxButtons.OK);
                    }
                }
                else
                {
                    // When nothing needs updating, only IsDownLoad is written, into any existing
                    // Version.ini, and newLibinfo.xml is removed here because downloadfile, which
                    // usually removes it, is not called.
                    WritePrivateProfileString("common", "IsDownLoad", "0", Application.StartupPath + @"\Version.ini");
                    this.label3.Text = "当前系统文件都是最新，不必更新";
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, this.label3.Text);
                    this.button_upd.Enabled = true;
                    this.pboUpdate.Enabled = true;
                    File.Delete("newLibinfo.xml");
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "成功删除从远程服务器下载的newLibinfo.xml");
                }
            }
            catch (Exception ex)
            {
                this.label3.Text = "系统更新失败！";
                System_Log.WriteLog(System_Log.LogType.AutoUpdate, this.label3.Text, ex);
                this.button_upd.Enabled = true;
                this.pboUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Fetches each listed file in turn to Application.StartupPath plus LoadToDir1 plus relpath
        /// plus name, updating the progress bar and result list as it goes. A failed file is logged
        /// and skipped, and the loop moves on. The version list is saved in the finally block, so
        /// files that finished before an error or abort stay recorded.
        /// </summary>
        private void downloadfile(string fromURL, System.Collections.ArrayList file, System.Collections.ArrayList relativepath)
        {
            int total = this.downnum;
            string fileSource = "";
            // The bar runs from 0 to downnum in steps of one file.
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = this.downnum;
            this.progressBar1.Step = 1;
            WebClient client = new WebClient();
            try
            {
                xmldocLibInfo = new XmlDocument();
                try
                {
                    // Loading the existing list keeps entries for files not downloaded this run;
                    // when it is missing or cannot be parsed, an empty filesinfo root is used
                    // instead.
                    if (File.Exists(MyEnumType.xmlLibinfo))
                    {
                        this.xmldocLibInfo.Load(MyEnumType.xmlLibinfo);
                    }
                    else
                    {
                        this.xmldocLibInfo.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8"" ?><filesinfo></filesinfo>");
                    }
                }
                catch
                {
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "Libinfo.xml文件装载失败！");
                    this.xmldocLibInfo.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8"" ?><filesinfo></filesinfo>");
                }
                for (int i = 0; i < total; i++)
                {
                    int fileNo = i + 1;
                    try
                    {
                        this.DownLoadCount = fileNo;
                        this.label2.Text = "正在下载文件: " + file[i];
                        // Server path is the base URL plus relpath plus the name, so base
                        // "…/upd/", relpath "bin" and name "a.dll" gives "…/upd/bin/a.dll".
                        fileSource = fromURL + (string)relativepath[i] + @"/" + file[i];
                        // Both tests require the resolved target to lie inside the gswlfptp
                        // folder, once measured from the startup folder and once from the working
                        // directory; a relpath such as "..\.." that leaves the folder makes the
                        // file count as failed without any request.
                        if (!IsInsideFolder(Application.StartupPath + LoadToDir1, Application.StartupPath + LoadToDir1 + (string)relativepath[i] + "/" + file[i])
                            || !IsInsideFolder(@".\" + LoadToDir1, @".\" + LoadToDir1 + relativepath[i] + @"\" + file[i]))
                        {
                            this.listBox_down_result.Items.Add(file[i] + " 下载失败. 文件路径无效.");
                            this.listBox_down_result.SelectedIndex = this.listBox_down_result.Items.Count - 1;
                            this.m_bDownSucc = false;
                            System_Log.WriteLog(System_Log.LogType.AutoUpdate, file[i] + " 下载失败. 文件路径无效.");
                            continue;
                        }
                        if (!Directory.Exists(Application.StartupPath + LoadToDir1 + (string)relativepath[i]))
                        {
                            Directory.CreateDirectory(Application.StartupPath + LoadToDir1 + (string)relativepath[i]);
                        }
                        // localDir is set before the download so timer1_Tick can show the file's
                        // size while it grows.
                        this.localDir = LoadToDir1 + relativepath[i] + "/" + file[i];
                        client.DownloadFile(fileSource, Application.StartupPath + this.localDir);
                        // The new version is recorded only after DownloadFile returns, so a file
                        // that does not arrive keeps its old entry and is chosen again on the next
                        // run.
                        this.UpdateLibInfo((string)file[i], (string)relativepath[i], (string)downloadversion[i]);
                        this.m_ndownCount++;
                        this.listBox_down_result.Items.Add(file[i] + " 下载成功.总大小为:" + FileSize(Application.StartupPath + localDir));
                        this.listBox_down_result.SelectedIndex = this.listBox_down_result.Items.Count - 1;
                    }
                    catch (LoadFileException)
                    {
                        this.label3.Text = "不能读取本地的版本信息";
                    }
                    catch (WebException)
                    {
                        this.listBox_down_result.Items.Add(file[i] + " 下载失败. 远程服务器返回错误:该文件在\"" + relativepath[i] + "\"中未找到.");
                        this.listBox_down_result.SelectedIndex = this.listBox_down_result.Items.Count - 1;
                        this.m_bDownSucc = false;
                        System_Log.WriteLog(System_Log.LogType.File, file[i] + " 下载失败. 远程服务器返回错误:该文件在\"" + relativepath[i] + "\"中未找到.");
                        continue;
                    }
                    catch (Exception)
                    {
                        this.listBox_down_result.Items.Add(file[i] + " 下载失败. 用户无权限修改或覆盖此文件.");
                        this.listBox_down_result.SelectedIndex = this.listBox_down_result.Items.Count - 1;
                        this.m_bDownSucc = false;
                        System_Log.WriteLog(System_Log.LogType.AutoUpdate, file[i] + " 下载失败. 用户无权限修改或覆盖此文件.");
                        continue;
                    }
                    finally
                    {
                        // Runs even after continue, so the bar and the counter advance once per
                        // listed file, whether or not it succeeded.
                        this.progressBar1.PerformStep();
                        this.label4.Text = "当前进度:" + fileNo.ToString() + "/" + total.ToString();
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                if (File.Exists("newLibinfo.xml")) { File.Delete("newLibinfo.xml"); }
            }
            finally
            {
                client.Dispose();
                this.label2.Text = "";
                this.localDir = "";
                this.xmldocLibInfo.Save(MyEnumType.xmlLibinfo);
                xmldocLibInfo = null;
                if (File.Exists("newLibinfo.xml")) { File.Delete("newLibinfo.xml"); }
            }
        }

        /// <summary>
        /// Both paths are made absolute. The folder gets exactly one trailing separator, so a
        /// sibling such as "…\gswlfptpX\a.dll" does not match the prefix "…\gswlfptp\", and the
        /// folder path itself does not count as inside. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Streams Config.xml. The Projects element's DEFAULTID picks a project id, and a later
        /// Project element whose PID equals it supplies UPDATEURL. Attributes are read in document
        /// order, so UPDATEURL is taken only when it comes after the matching PID in the same
        /// element; if several Project elements match, the last one wins. Returns false when the
        /// file cannot be read or no DEFAULTID is found.
        /// </summary>
        private bool GetUpdateUrl()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string strPID = "";
            bool pidMatched = false;
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(baseDirectory + "Config.xml");
                while (reader.Read())
                {
                    string attrName;
                    if (((reader.NodeType == XmlNodeType.Element) && (reader.Name == "Projects")) && reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            attrName = reader.Name;
                            if (attrName == "DEFAULTID")
                            {
                                strPID = reader.Value;
                            }
                        }
                    }
                    if (((reader.NodeType == XmlNodeType.Element) && (reader.Name == "Project")) && reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            attrName = reader.Name;
                            if (attrName != null)
                            {
                                if (attrName == "PID")
                                {
                                    if (reader.Value == strPID)
                                    {
                                        pidMatched = true;
                                    }
                                }
                                else if ((attrName == "UPDATEURL") && pidMatched)
                                {
                                    this.strURL = reader.Value;
                                    pidMatched = false;
                                }
                            }
                        }
                    }
                }
                reader.Close();
                // If no URL was found, strURL is empty, Substring gets a start of -1 and throws,
                // which takes the config-error path below.
                if (this.strURL.Substring(this.strURL.Length - 1, 1) != "/")
                {
                    this.strURL = this.strURL + "/";
                }
                System_Log.WriteLog(System_Log.LogType.AutoUpdate, "远程服务器，地址为:" + this.strURL);
            }
            catch (Exception)
            {
                if (reader != null) reader.Close();
                this.label3.Text = "不能读取配置文件，请检查" + baseDirectory + "Config.xml.";
                System_Log.WriteLog(System_Log.LogType.AutoUpdate, this.label3.Text);
                // Keeps the window open after a configuration error so the message stays visible.
                autoClose = false;
                return false;
            }
            if (strPID == "")
            {
                this.label3.Text = "没有指定有效的工程ID，系统不能更新！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing or unreadable local list makes Download fetch every file on the server.
        /// </summary>
        private void LocalRead()
        {
            if (!this.ReadLibInfo(MyEnumType.xmlLibinfo, ref this.localLI))
            {
                this.m_bGetAll = true;
            }
        }

        /// <summary>
        /// Reads name, version and relpath attributes into libinfo by position. The XmlDocument is
        /// loaded only to count the root's file children and size the arrays. The XmlTextReader
        /// then fills one slot per file element at any depth, so more file elements than that count
        /// run past the arrays and return false. Missing attributes stay null. Any exception
        /// returns false and may leave libinfo partly filled.
        /// </summary>
        private bool ReadLibInfo(string strFile, ref libInfo libinfo)
        {
            XmlDocument document = new XmlDocument();
            // With the resolvers set to null, external resources referenced by the XML are not
            // loaded.
            document.XmlResolver = null;
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(strFile);
                reader.XmlResolver = null;
                document.Load(strFile);
                XmlNodeList list = document.DocumentElement.SelectNodes("file");
                libinfo.init(list.Count);
                int fileIndex = 0;
                while (reader.Read())
                {
                    string attrName;
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "file") && reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            attrName = reader.Name;
                            if (attrName != null)
                            {
                                if (attrName == "name")
                                {
                                    libinfo.name[fileIndex] = reader.Value;
                                }
                                else if (attrName == "version")
                                {
                                    libinfo.version[fileIndex] = reader.Value;
                                }
                                else if (attrName == "relpath")
                                {
                                    libinfo.relpath[fileIndex] = reader.Value;
                                }
                            }
                        }
                        fileIndex++;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                document = null;
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Downloads the server's Libinfo.xml as newLibinfo.xml in the working directory and parses
        /// it into remoteLI. A WebException sets m_bDownErr and returns, and the finally block
        /// still disposes the client. A parse failure sets m_bReadErr. SysUpdate checks both flags
        /// before Download.
        /// </summary>
        private void RemoteRead()
        {
            WebClient client = new WebClient();
            try
            {
                client.DownloadFile(this.strURL + @"Libinfo.xml", @"newLibinfo.xml");
            }
            catch (WebException exception)
            {
                try
                {
                    this.m_bDownErr = true;
                    this.label3.Text = "不能连接远程服务器，系统更新失败！";
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "不能连接远程服务器，系统更新失败！", exception);
                    this.button_quit.Text = "退出(&x)";
                    return;
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try
                {
                    client.Dispose();
                }
                catch (Exception) { }
            }
            if (!this.ReadLibInfo("newLibinfo.xml", ref this.remoteLI))
            {
                this.m_bReadErr = true;
                this.label3.Text = "不能读取远程服务器版本信息，系统更新失败！";
                System_Log.WriteLog(System_Log.LogType.AutoUpdate, "不能读取远程服务器版本信息，系统更新失败！");
                this.button_quit.Text = "退出(&x)";
            }
        }

        /// <summary>
        /// Runs on the worker thread in a fixed order: URL, then local list, then remote list, then
        /// downloads. Close is queued with BeginInvoke so the form closes on the UI thread. When
        /// GetUpdateUrl returns false, auto close is not reached and the window stays open.
        /// </summary>
        private void SysUpdate()
        {
            System_Log.WriteLog(System_Log.LogType.AutoUpdate, "连接远程服务器，读取信息...");
            if (GetUpdateUrl())
            {
                System_Log.WriteLog(System_Log.LogType.AutoUpdate, "读取Libinfo.xml开始");
                LocalRead();
                System_Log.WriteLog(System_Log.LogType.AutoUpdate, (m_bGetAll? "没有在本地找到Libinfo.xml，将下载服务器所有文件" : "读取Libinfo.xml完成"));
                System_Log.WriteLog(System_Log.LogType.AutoUpdate, "加载远程服务器libinfo.xml");
                RemoteRead();
                if (!(m_bDownErr||m_bReadErr))
                {
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "下载开始");
                    Download();
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "下载完成");
                }
                if (autoClose)
                {
                    System_Log.WriteLog(System_Log.LogType.AutoUpdate, "程序自动关闭！");
                    this.BeginInvoke(new MethodInvoker(Close));
                }
            }
            else
            {
                this.button_quit.Text = "退出(&x)";
            }
        }

        /// <summary>
        /// Adds or replaces the file element for strFile under filesinfo. The new element is built
        /// in a fragment, and frag.FirstChild is moved into place, either replacing the first
        /// existing element with the same name attribute or being appended. Updating a.dll to 1.1
        /// turns its entry into name a.dll, version 1.1, relpath as given.
        /// </summary>
        private bool UpdateLibInfo(string strFile, string strRelPath, string strVersion)
        {
            XmlDocumentFragment frag = xmldocLibInfo.CreateDocumentFragment();
            XmlElement nd = xmldocLibInfo.CreateElement("file");

            addAttribute(xmldocLibInfo, nd, "name", strFile);
            addAttribute(xmldocLibInfo, nd, "version", strVersion);
            addAttribute(xmldocLibInfo, nd, "relpath", strRelPath);

            frag.AppendChild(nd);

            XmlNodeList list = xmldocLibInfo.DocumentElement.SelectNodes("/filesinfo/file");

            XmlElement par = (XmlElement)xmldocLibInfo.SelectSingleNode("//filesinfo");

            bool isExist = false;

            foreach (XmlNode nd1 in list)
            {
                if (strFile == nd1.Attributes["name"].Value)
                {
                    par.ReplaceChild(frag.FirstChild, nd1);
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                par.AppendChild(frag.FirstChild);
            }
            return true;
        }

        /// <summary>
        /// Read by SysUpdate at the end of a run, so it can be set any time before the worker
        /// finishes.
        /// </summary>
        public bool AutoClose
        {
            get
            {
                return this.autoClose;
            }
            set
            {
                this.autoClose = value;
            }
        }

        /// <summary>
        /// Read only in FormMainUp_Load, so a change after the form has loaded does not start a
        /// run.
        /// </summary>
        public bool AutoUpdate
        {
            get
            {
                return this.autoUpdate;
            }
            set
            {
                this.autoUpdate = value;
            }
        }
        #region 鼠标滑过皮肤样式

        /// <summary>
        /// Only the form's direct children are hooked. Each handler is removed before it is added,
        /// so calling this more than once does not subscribe twice.
        /// </summary>
        private void RegControlEvent()
        {
            foreach (Control control in this.Controls)
            {
                control.MouseEnter -= new EventHandler(c_MouseEnter);
                control.MouseEnter += new EventHandler(c_MouseEnter);
                control.MouseLeave -= new EventHandler(c_MouseLeave);
                control.MouseLeave += new EventHandler(c_MouseLeave);
            }
        }
      
        /// <summary>
        /// The exact runtime type name is compared, so a control derived from PictureBox is
        /// ignored. The image is chosen by control name.
        /// </summary>
        void c_MouseLeave(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pbox = (PictureBox)sender;
                if (pbox.Name == "pboxClose")
                {
                    pbox.BackgroundImage = Properties.Resources.an_xgb1;
                }
                else if (pbox.Name == "pboUpdate")
                {
                    pbox.BackgroundImage = Properties.Resources.an_jcgx1;
                }
            }
        }

        void c_MouseEnter(object sender, EventArgs e)
        {
            if (sender.GetType().Name.Equals("PictureBox"))
            {
                PictureBox pbox = (PictureBox)sender;
                if (pbox.Name == "pboxClose")
                {
                    pbox.BackgroundImage = Properties.Resources.an_xgb2;
                }
                if (pbox.Name == "pboUpdate")
                {
                    pbox.BackgroundImage = Properties.Resources.an_jcgx2;
                }
            }
        }
   
        private string Loca_skin()
        {
            return "AutoUpdateStyle\\style0\\";
        }
        #endregion
        private void LoadSkinLoca() 
        { 
        }
        /// <summary>
        /// Sets the initial button images and clears the placeholder texts the designer puts on the
        /// labels.
        /// </summary>
        private void LoadImage()
        {
            pboxClose.BackgroundImage = Properties.Resources.an_xgb1;
            pboUpdate.BackgroundImage = Properties.Resources.an_jcgx1;

            this.label2.Text = "";
            this.label3.Text = "";
            this.label4.Text = "";
            this.label5.Text = "";
            listBox_down_result.Visible = true;
        }
        /// <summary>
        /// Returns the formatted size of an existing file. Otherwise it returns "0" with no unit,
        /// including when the path is missing and GetFileSystemEntries throws into the empty catch,
        /// which can happen before DownloadFile has created the file.
        /// </summary>
        private static string FileSize(string filePath)
        {
            long fileSize = 0L;
            try
            {
                if (!File.Exists(filePath))
                {
                    string[] fileSystemEntries = Directory.GetFileSystemEntries(filePath);
                    foreach (string fileName in fileSystemEntries)
                    {
                    }
                }
                else
                {
                    FileInfo info = new FileInfo(filePath);
                    return FormatFileSize(info.Length);
                }
            }
            catch (Exception)
            {

            }
            return fileSize.ToString();
        }
        /// <summary>
        /// Picks the largest unit the size reaches and prints two decimals: 512 gives "512 bytes",
        /// 1536 gives "1.50 KB", and 3,500,000 gives "3.34 MB". Negative sizes throw.
        /// </summary>
        private static string FormatFileSize(long fileSize)
        {
            if (fileSize < 0)
            {
                throw new ArgumentOutOfRangeException("fileSize");
            }
            else if (fileSize >= 1024 * 1024 * 1024)
            {
                return string.Format("{0:########0.00} GB", ((double)fileSize) / (1024 * 1024 * 1024));
            }
            else if (fileSize >= 1024 * 1024)
            {
                return string.Format("{0:####0.00} MB", ((double)fileSize) / (1024 * 1024));
            }
            else if (fileSize >= 1024)
            {
                return string.Format("{0:####0.00} KB", ((double)fileSize) / 1024);
            }
            else
            {
                return string.Format("{0} bytes", fileSize);
            }
        }
        /// <summary>
        /// Kills every process whose ProcessName (which carries no ".exe") equals processName,
        /// waiting up to five seconds for each one. Any exception ends the loop silently.
        /// </summary>
        private void KillProcess(string processName)
        { 
            System.Diagnostics.Process[] myproc = System.Diagnostics.Process.GetProcesses(); 
            try{
                foreach (System.Diagnostics.Process item in myproc)
                {
                    if (item.ProcessName == processName)
                    {
                        item.Kill();
                        item.WaitForExit(5000);
                    }
                }
            }catch(Exception e){
            
            }
        }
        private void pboxClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Toggles the result list; the labels are moved to the same positions in either case.
        /// </summary>
        private void linkXq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!listBox_down_result.Visible)
            {
                listBox_down_result.Visible = true;
                label3.Location = new Point(202, 220);
                label4.Location = new Point(230, 235);
            }
            else
            {
                listBox_down_result.Visible = false;
                label3.Location = new Point(202, 220);
                label4.Location = new Point(230, 235);
            }
        }

        /// <summary>
        /// Runs on the UI thread while the update runs. During a download it shows the current
        /// file's size. Afterwards it shows a completion note only while label3 still holds
        /// Download's files-to-update message; that message starts with other text, so the phrase
        /// index is above zero.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (localDir != "")
            {
                label5.Text = "该文件已下载: " + FileSize(Application.StartupPath + localDir);
            }
            else
            {
                if (label3.Text.IndexOf("需要更新", StringComparison.Ordinal)>0)
                {
                    label5.Text = "文件下载完成";
                }
                else
                {
                    label5.Text = "";
                }
            }
        }
        #region 结构类型
        /// <summary>
        /// A value type passed by ref to ReadLibInfo so the field itself is filled. The three
        /// arrays are parallel by index, and after init, Count equals their length.
        /// </summary>
        private struct libInfo
        {
            public string[] name;
            public string[] version;
            public string[] relpath;
            public int Count;
            public void init(int num)
            {
                this.Count = num;
                this.name = new string[num];
                this.version = new string[num];
                this.relpath = new string[num];
            }
        }
        #endregion 
        public class LoadFileException : ApplicationException
        {
            public LoadFileException()
            {
            }

            public LoadFileException(string message) : base(message)
            {
            }

            public LoadFileException(string message, Exception inner) : base(message, inner)
            {
            }
        }

        private delegate void DelegateUpdate();

        #region 导入INI配置文件
        /// <summary>
        /// Win32 call that writes key=value under [section] of the given ini file, creating the
        /// file if needed.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); 
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_upd = new System.Windows.Forms.Button();
            this.button_quit = new System.Windows.Forms.Button();
            this.listBox_down_result = new System.Windows.Forms.ListBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pboxClose = new System.Windows.Forms.PictureBox();
            this.linkXq = new System.Windows.Forms.LinkLabel();
            this.pboUpdate = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pboxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // button_upd
            // 
            this.button_upd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_upd.Location = new System.Drawing.Point(238, 305);
            this.button_upd.Name = "button_upd";
            this.button_upd.Size = new System.Drawing.Size(113, 30);
            this.button_upd.TabIndex = 0;
            this.button_upd.Text = "                (&u)";
            this.button_upd.UseVisualStyleBackColor = true;
            this.button_upd.Click += new System.EventHandler(this.button_upd_Click);
            // 
            // button_quit
            // 
            this.button_quit.Location = new System.Drawing.Point(63, 319);
            this.button_quit.Name = "button_quit";
            this.button_quit.Size = new System.Drawing.Size(75, 23);
            this.button_quit.TabIndex = 1;
            this.button_quit.Text = "取消(&c)";
            this.button_quit.UseVisualStyleBackColor = true;
            this.button_quit.Visible = false;
            this.button_quit.Click += new System.EventHandler(this.button_quit_Click);
            // 
            // listBox_down_result
            // 
            this.listBox_down_result.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_down_result.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox_down_result.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBox_down_result.FormattingEnabled = true;
            this.listBox_down_result.ItemHeight = 16;
            this.listBox_down_result.Location = new System.Drawing.Point(33, 44);
            this.listBox_down_result.Name = "listBox_down_result";
            this.listBox_down_result.Size = new System.Drawing.Size(528, 146);
            this.listBox_down_result.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(69, 263);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(462, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(336, 213);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "Label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(91, 213);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(91, 228);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "label4";
            // 
            // pboxClose
            // 
            this.pboxClose.BackColor = System.Drawing.Color.Transparent;
            this.pboxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pboxClose.Location = new System.Drawing.Point(578, 12);
            this.pboxClose.Name = "pboxClose";
            this.pboxClose.Size = new System.Drawing.Size(10, 10);
            this.pboxClose.TabIndex = 11;
            this.pboxClose.TabStop = false;
            this.pboxClose.Click += new System.EventHandler(this.pboxClose_Click);
            // 
            // linkXq
            // 
            this.linkXq.AutoSize = true;
            this.linkXq.BackColor = System.Drawing.Color.Transparent;
            this.linkXq.LinkColor = System.Drawing.Color.White;
            this.linkXq.Location = new System.Drawing.Point(356, 320);
            this.linkXq.Name = "linkXq";
            this.linkXq.Size = new System.Drawing.Size(0, 12);
            this.linkXq.TabIndex = 12;
            this.linkXq.Visible = false;
            this.linkXq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkXq_LinkClicked);
            // 
            // pboUpdate
            // 
            this.pboUpdate.BackgroundImage = global::AutoUpdate.Properties.Resources.an_xgb1;
            this.pboUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pboUpdate.Location = new System.Drawing.Point(238, 305);
            this.pboUpdate.Name = "pboUpdate";
            this.pboUpdate.Size = new System.Drawing.Size(113, 30);
            this.pboUpdate.TabIndex = 13;
            this.pboUpdate.TabStop = false;
            this.pboUpdate.Click += new System.EventHandler(this.button_upd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(31, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(352, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "普通发票网络税控系统(lorvovo)-自动更新程序";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(336, 228);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "label5";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormMainUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AutoUpdate.Properties.Resources.tc_gxbj;
            this.ClientSize = new System.Drawing.Size(600, 350);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pboUpdate);
            this.Controls.Add(this.linkXq);
            this.Controls.Add(this.pboxClose);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.listBox_down_result);
            this.Controls.Add(this.button_quit);
            this.Controls.Add(this.button_upd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormMainUp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "普通发票网络税控系统(lorvovo)-自动更新程序";
            this.Load += new System.EventHandler(this.FormMainUp_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMainUp_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMainUp_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMainUp_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pboxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
