/*
 * Runs a local XML-over-TCP request server inside a WinForms control, gated by a licence check.
 * btnStart_Click checks the licence on a worker thread through isOverdue and GetServer. OverdueOk
 * then calls startTax on the UI thread, which sends SID12 once, starts the listener thread and
 * enables two timers: one resends SID12 every 49 minutes, the other rechecks the licence and ends
 * the process on failure. startListen serves one connection at a time and reads one GB2312
 * request, and ITaxServer routes it by Sid to a handler that validates fields, calls BussBLL and
 * AccessBLL, and builds the reply. Handlers share savefpk and savelist, and EncodeStr carries each
 * request's declared encoding into the replies.
 */
using System;
using System.IO;
using System.Net;
using System.Data;
using System.Text;
using System.Drawing;
using System.Xml;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using Model;
using Model.login;

using Bussiness;
using BussinessTool;
using Common;

namespace UserControlInterFaceServer
{
    /// <summary>
    /// taxThread and listener are static, so every instance of this control shares one listener; a
    /// control created later finds the server already running, as its Load handler shows.
    /// </summary>
    public class UserControlInterFaceServer : UserControl
    {
        //listenThread接口服务线程
        private static Thread taxThread = null;

        /// <summary>
        /// Read once from the local server configuration when the type is first used; if the value
        /// is not a valid IPv4 or IPv6 text, IPAddress.Parse throws and the type initializer fails
        /// for every later use of the class.
        /// </summary>
        private static readonly System.Net.IPAddress localhostIP = System.Net.IPAddress.Parse(XMLControl.getXmlNodeValue(MyEnumType.xmlLocalServer, "localhostIP"));
        /// <summary>
        /// The port is converted with Convert.ToInt32 during the same static initialization, so a
        /// non-numeric configuration value also fails the type initializer.
        /// </summary>
        private static readonly int localhostPort = Convert.ToInt32(XMLControl.getXmlNodeValue(MyEnumType.xmlLocalServer, "localhostPort"));
        /// <summary>
        /// socket监听
        /// </summary>
        private static Socket listener = null;

        /// <summary>
        /// 金税盘状态
        /// </summary>
        string jk_status = "";

        /// <summary>
        /// Filled only by LoadFPQX and its recursive helper LoadFPQXNodeAdd; LoadFPQX replaces it
        /// with a new builder on every SID04 request.
        /// </summary>
        private StringBuilder sbFPQX;

        /// <summary>
        /// Invoice header for the request in progress. ITaxServer clears it first; SaveKJ sets it
        /// before SetFpkmxbyFpzlbm, which reads HYMC from it and writes HJJE and HJDX back, while
        /// SelectFP and SaveZF overwrite it with database lookups.
        /// </summary>
        private WLFP_FPK savefpk;

        /// <summary>
        /// Line items built by SetFpkmxbyFpzlbm in Xh order; SaveKJ stamps the returned invoice
        /// numbers onto each one before saving.
        /// </summary>
        private List<WLFP_FPK_MX> savelist;

        private Button btnStart;
        private Button btnStop;
        /// <summary>
        /// Set hidden in InitializeComponent, btnStart_Click and OverdueOk.
        /// </summary>
        private PictureBox lbProcess;
        private RichTextBox txtServerRes;
        private RichTextBox txtClientRes;
        /// <summary>
        /// Disabled until startTax enables it; its first tick comes 10000 ms later, and the tick
        /// handler then raises the interval to 48 hours.
        /// </summary>
        private System.Windows.Forms.Timer timerSYNOVEX;
        /// <summary>
        /// Interval 2940000 ms, which is 49 minutes; startTax sends once directly because the first
        /// tick would only come after that wait.
        /// </summary>
        private System.Windows.Forms.Timer timerJspCon;

        /// <summary>
        /// Copied from each request's XML declaration in startListen before dispatch, then written
        /// into the declaration of every reply built by ReturnMessage and LoadFPQX, and into the
        /// SID12 document that startTax builds.
        /// </summary>
        string EncodeStr = "";

        /// <summary>
        /// Holds the fixed SID12 request built once in startTax; timerJspCon_Tick resends this same
        /// document each time.
        /// </summary>
        XmlDocument docJspCon = new XmlDocument();

        /// <summary>
        /// Status from GetServer, written by isOverdue on its worker thread and read by OverdueOk;
        /// -100 matches the value GetServer returns on any failure.
        /// </summary>
        int zt_num = -100;

        #region 接口异常 错误信息名称
        /// <summary>
        /// Texts placed in Err_msg of replies; ERROR_ID is used for an unknown Sid, ERROR_XML for
        /// unparsable requests, ERROR_SYS for exceptions inside handlers.
        /// </summary>
        readonly string ERROR_ID = "接口服务：业务ID不存在！";
        readonly string ERROR_XML = "接口服务：XML解析错误！";
        readonly string ERROR_SYS = "接口服务：错误！";
        readonly string ERROR_NET = "接口服务：从服务器获取信息失败！可能是网络忙，请稍后重试！";
        readonly string ERROR_KJ = "接口服务：发票信息通过接口保存时发生错误！";
        readonly string ERROR_NOTNET = "与服务器连接断开,请检查网络！";
        readonly string ERROR_SYS_ZT = "接口服务：状态异常，请联系金税通000-00000000！";
        #endregion

        #region 库中常用 提示字符串
        /// <summary>
        /// RE_Value returns TI_SHI_WU and RE_Num returns TI_SHI_ONE_NUM when their input is blank
        /// after cleaning.
        /// </summary>
        readonly static string TI_SHI_WU = "无";
        readonly static string TI_SHI_NUM = "0.00";
        readonly static string TI_SHI_ONE_NULL = " ";
        readonly static string TI_SHI_NULL = "";
        readonly static decimal TI_SHI_ONE_NUM = 0;
        #endregion

        /// <summary>
        /// Replaced by the caller's object in the constructor; Nsr_SBH from it keys database
        /// lookups and the licence query, and other members supply seller and device fields of new
        /// invoices.
        /// </summary>
        private LoginInfo info = new LoginInfo();

        /// <summary>
        /// Owns both timers, which are created with it in InitializeComponent, so Dispose stops and
        /// releases them together.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so the buttons, text boxes and timers exist before
        /// any handler can use them.
        /// </summary>
        public UserControlInterFaceServer(ref LoginInfo tinfo,string name)
        {
            InitializeComponent();
            info = tinfo;
        }

        /// <summary>
        /// 启动
        /// </summary>
        private void startTax()
        {
            // taxThread is never set back to null in this class, so once a listener thread exists,
            // further calls do nothing for the life of the process.
            try
            {
                if (null == taxThread)
                {
                    // The SID12 document takes whatever EncodeStr holds at this moment, because
                    // the timer keeps resending this one document.
                    string sxml = "<?xml version=\"1.0\" encoding=\"" + EncodeStr + "\"?><Service><Sid>SID12</Sid></Service>";
                    docJspCon.LoadXml(sxml);
                    // Sends SID12 right away with null sender and arguments; exceptions from
                    // SendJSP are logged inside the tick handler and do not stop the start.
                    timerJspCon_Tick(null, null);

                    timerJspCon.Enabled = true;

                    //主服务线程执行操作
                    taxThread = new Thread(new ThreadStart(startListen));
                    // A background thread does not keep the process alive, so closing the
                    // application ends the listener without stopTax.
                    taxThread.IsBackground = true;
                    taxThread.Start();

                    //调整启动线程后操作
                    btnStart.Enabled = false;
                    // Start is disabled and Stop enabled only after the thread has started; an
                    // exception before this point leaves the buttons unchanged.
                    btnStop.Enabled = true;

                    this.txtServerRes.Text = "接口启动完成！";
                    // Enabling this timer starts the periodic licence rechecks, which can end the
                    // whole process.
                    timerSYNOVEX.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Reached, for example, when the SID12 document fails to load; the user is asked
                // to retry and the message is logged.
                MessageBox.Show("启动失败，请重试！");
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message);
            }
        }

        /// <summary>
        /// 停止线程
        /// </summary>
        private void stopTax()
        {
            try
            {
                // Closing the listener makes a blocked Accept throw, which the outer catch in
                // startListen logs, ending the accept loop.
                if (null != listener && null != taxThread)
                {
                    listener.Close();
                }

                // Aborts the thread unless it has already stopped, for the case where it is not
                // blocked in Accept.
                if (null != taxThread && taxThread.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    taxThread.Abort();
                }
            }
            catch (Exception)
            {
                // Rethrown to btnStop_Click, which logs it; Environment.Exit is then not reached.
                throw;
            }
        }

        /// <summary>
        /// Runs on taxThread. Each accepted client is read, answered and closed before the next
        /// Accept, so requests never run concurrently; the backlog of 100 is only the queue of
        /// pending connections.
        /// </summary>
        private void startListen()
        {
            try
            {
                //获取服务端地址
                IPEndPoint ip = new IPEndPoint(localhostIP, localhostPort);
                //创建Socket
                listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //配置
                listener.Bind(ip);
                //最大连接数
                listener.Listen(100);

                //接收连接
                while (true)
                {
                    //获取传入请求
                    Socket newClient = listener.Accept();
                    // Kept only for the log messages below.
                    IPEndPoint clientip = (IPEndPoint)newClient.RemoteEndPoint;
                    // Five-second timeouts: a client that sends nothing for 5 s makes Receive
                    // throw, which ends reading, and a stalled Send throws into the catch below.
                    newClient.SendTimeout = 5000;
                    newClient.ReceiveTimeout = 5000;
                    // Every path through this loop ends with break, so each connection carries
                    // exactly one request and one reply.
                    while (true)
                    {
                        // A fresh stream per request collects the chunks; each Receive reads at
                        // most 1024 bytes.
                        MemoryStream ms = new MemoryStream();
                        byte[] buffer = new byte[1024];
                        int length = 0;
                        while (true)
                        {
                            try
                            {
                                // Receive returns 0 once the client has closed its sending side.
                                length = newClient.Receive(buffer, buffer.Length, SocketFlags.None);
                            }
                            catch (Exception e)
                            {
                                // After a failed Receive the bytes already collected are still
                                // parsed below; an incomplete document then fails to load and is
                                // logged in the catch further down.
                                System_Log.WriteLog(System_Log.LogType.Error, "close____________" + clientip.Address + e.Message + "\r\n" + e.StackTrace);
                                break;
                            }
                            // Writing zero bytes on a closed connection is harmless, so the check
                            // below still runs. A 3000-byte request arriving in 1024-byte chunks
                            // is parsed on every chunk and is taken as whole after the third.
                            ms.Write(buffer, 0, length);
                            // A request may arrive in several pieces: read on until it is whole
                            // XML or the client has closed its side.
                            if (length == 0 || IsWholeXml(ms.ToArray())) break;
                        }
                        String reply = "";
                        String msg = "";
                        try
                        {
                            // Decoded as GB2312 whatever the declaration says; only the declared
                            // name decides the reply below.
                            msg = Encoding.GetEncoding("GB2312").GetString(ms.ToArray());
                            // Shows the raw request in the server box; this call waits until the
                            // UI thread has updated the text.
                            UIFlushServer(msg);

                            XmlDocument doc = new XmlDocument();
                            // No external resources are resolved while the request is loaded.
                            doc.XmlResolver = null;
                            doc.LoadXml(msg);
                            // The first child must be the XML declaration; a request without one
                            // fails this cast and gets no reply, only a log entry.
                            XmlDeclaration xmlDeclaration = (XmlDeclaration)doc.FirstChild;
                            byte[] resultBuf = null;
                            // Set before dispatch so every reply built for this request echoes the
                            // client's encoding name.
                            this.EncodeStr = xmlDeclaration.Encoding;

                            // Only the name GBK, in any letter case, is served; for example "gbk"
                            // is accepted while "GB2312" or "UTF-8" gets the encoding error below.
                            if (xmlDeclaration.Encoding.ToUpper() == "GBK")
                            {
                                System_Log.WriteLog(System_Log.LogType.Info, "IP:[" + clientip.Address + "]" + msg);
                                reply = ITaxServer(msg);
                                System_Log.WriteLog(System_Log.LogType.Info, "IP:[" + clientip.Address + "] Return:" + reply);
                                resultBuf = System.Text.Encoding.GetEncoding("GB2312").GetBytes(reply);
                            }
                            else
                            {
                                System_Log.WriteLog(System_Log.LogType.Info, "IP:[" + clientip.Address + "]" + msg);
                                // The error reply is sent as UTF-8 bytes, and its declaration
                                // carries the client's own encoding name.
                                reply = ReturnMessage(CODE_ERROR.NoSid, CODE_ERROR.XML, "Encoding Need('GBK')");
                                resultBuf = System.Text.Encoding.UTF8.GetBytes(reply);
                            }
                            // Shows the reply in the client box before sending it.
                            UIFlushClient(reply);
                            newClient.Send(resultBuf);
                            // Ends the per-connection loop after the single reply.
                            break;
                        }
                        catch (Exception ex)
                        {
                            System_Log.WriteLog(System_Log.LogType.Error, "XmlDec____________" + clientip.Address + ex.Message + "\r\n" + ex.StackTrace);
                            break;
                        }
                    }
                    // 关闭 
                    try
                    {
                        // A SocketException here is logged and the connection is still closed.
                        newClient.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException e)
                    {
                        // The client has already dropped the connection; the listener goes on.
                        System_Log.WriteLog(System_Log.LogType.Error, "close____________" + clientip.Address + e.Message);
                    }
                    newClient.Close();
                }
            }
            catch (Exception ex)
            {
                // Reached when Bind or Listen fails, or when Accept throws after stopTax closes
                // the socket; the thread then ends, and since taxThread stays set, startTax will
                // not start another.
                System_Log.WriteLog(System_Log.LogType.Error, "catch_________" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Used as the end-of-message test: true as soon as the bytes so far parse as a whole
        /// document. An empty buffer or a buffer cut mid-element raises XmlException and gives
        /// false, so reading goes on.
        /// </summary>
        private static bool IsWholeXml(byte[] data)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(Encoding.GetEncoding("GB2312").GetString(data));
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the reply by string concatenation; Err_code, Err_msg and table values go in
        /// unescaped, so the caller decides what text is safe to place there.
        /// </summary>
        private string ReturnMessage(string Sid, string Err_code, string Err_msg, Hashtable htable = null)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"" + this.EncodeStr + "\"?>");
                sb.Append("<Service>");
                sb.Append("<Sid>" + Sid + "</Sid>");
                sb.Append("<Err>");
                sb.Append("<Err_code>" + Err_code + "</Err_code>");
                sb.Append("<Err_msg>" + Err_msg + "</Err_msg>");
                sb.Append("</Err>");
                // With a table, a body element named after the Sid is added; for example Sid SID22
                // with entries Fpdm "A" and Fphm "B" yields
                // <SID22><Fpdm>A</Fpdm><Fphm>B</Fphm></SID22>, in the Hashtable's enumeration
                // order, which is unspecified.
                if (htable != null)
                {
                    sb.Append("<" + Sid + ">");
                    foreach (DictionaryEntry item in htable)
                    {
                        // Each key becomes both the opening and closing tag name, so keys must be
                        // valid element names.
                        sb.Append("<" + item.Key.ToString() + ">" + item.Value.ToString() + "</" + item.Key.ToString() + ">");
                    }
                    sb.Append("</" + Sid + ">");
                }
                sb.Append("</Service>");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message);
                System_Log.WriteLog(System_Log.LogType.Error, ex.StackTrace);

                // Falls back to a plain error reply without the table.
                return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
            }
        }

        /// <summary>
        /// Replaces ASCII characters with special meaning in XML by full-width or typographic
        /// lookalikes, then blanks control characters; for example A&amp;B&lt;1&gt; becomes A＆B《1》.
        /// A null input throws NullReferenceException, which is logged and rethrown.
        /// </summary>
        private string RE_STR(string str)
        {
            try
            {
                str = str.Replace("\"", "”");
                str = str.Replace("\\", "＼");
                str = str.Replace("&", "＆");
                str = str.Replace("'", "’");
                str = str.Replace("<", "《");
                str = str.Replace(">", "》");
                return ReplaceString(str);
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message);
                System_Log.WriteLog(System_Log.LogType.Error, ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Keeps the string length: each character from U+0000 to U+001F, and U+007F, becomes one
        /// space, so tab, CR and LF all turn into spaces; "a\tb\r\n" becomes "a b  ".
        /// </summary>
        public string ReplaceString(string input)
        {
            char[] inputArr = input.ToCharArray();
            for (int i = 0; i < inputArr.Length; i++)
            {
                int unicode = inputArr[i];
                if ((unicode >= 0x0000 && unicode <= 0x001F) || unicode == 0x007F) //特殊字符
                {
                    inputArr[i] = ' ';
                }
            }

            string stringAfterReplace = new string(inputArr);
            return stringAfterReplace;
        }


        /// <summary>
        /// 得到金税盘字符信息，为空返回"无"
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string RE_Value(string value)
        {
            // Blank means empty or whitespace-only after cleaning; "   " returns TI_SHI_WU, while
            // "a&b" returns the cleaned "a＆b" (the cleaning runs again for the return value).
            if (RE_STR(value).Trim().Length == 0)
            {
                return TI_SHI_WU;
            }
            else
            {
                return RE_STR(value);
            }
        }
        /// <summary>
        /// 得到金数字，为空返回"0"
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public decimal RE_Num(string value)
        {
            // Only the blank test uses the cleaned text; the value itself is parsed raw with
            // Decimal.Parse, so "12.5" gives 12.5 and non-numeric text throws FormatException.
            if (RE_STR(value).Trim().Length == 0)
            {
                return TI_SHI_ONE_NUM;
            }
            else
            {
                return Decimal.Parse(value);
            }
        }

        /// <summary>
        /// 得到金额整数 有几位保留几位 string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="place"></param>
        /// <returns></returns>
        public string RE_Num(string value, int place)
        {
            try
            {
                // Formats with a fixed number of decimals in the current culture; ("3", 2) gives
                // "3.00".
                return double.Parse(value).ToString("f" + place);
            }
            catch
            {
                // Any parse failure, including null or "abc", gives zero with the same decimals,
                // for example "0.00" for place 2.
                return (0).ToString("f" + place);
            }
        }

        /// <summary>
        /// 字段校验
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="type"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        private string CheckData(string txt, CType type, int minLength, int maxLength, string minValue = "")
        {
            // Returns "" when the value passes and a short message otherwise; callers only compare
            // the result with "". For a string, ("AB", 2, 2) passes, "ABC" gives the length
            // message, and null gives the general data message.
            if (type == CType.字符串)
            {
                try
                {
                    if (txt.Length < minLength || txt.Length > maxLength)
                    {
                        return "数据长度有误";
                    }
                }
                catch
                {
                    return "数据有误";
                }
            }
            else if (type == CType.整形)
            {
                // The value must parse first, so non-numeric text gives the general message before
                // length is checked; length counts the trimmed characters, so "0123" has length 4.
                try
                {
                    int.Parse(txt.Trim());
                    if (txt.Trim().Length < minLength || txt.Trim().Length > maxLength)
                    {
                        return "数据长度有误";
                    }
                    // minValue is optional; when given, it must itself parse, or the branch
                    // returns the general data message.
                    if (minValue != "")
                    {
                        if (int.Parse(txt.Trim()) < int.Parse(minValue))
                        {
                            return "数据值有误";
                        }
                    }
                }
                catch
                {
                    return "数据有误";
                }
            }
            else if (type == CType.双精度)
            {
                // Same steps as the integer branch, but parsed and compared as float.
                try
                {
                    float.Parse(txt.Trim());
                    if (txt.Trim().Length < minLength || txt.Trim().Length > maxLength)
                    {
                        return "数据长度有误";
                    }
                    if (minValue != "")
                    {
                        if (float.Parse(txt.Trim()) < float.Parse(minValue))
                        {
                            return "数据值有误";
                        }
                    }
                }
                catch
                {
                    return "数据有误";
                }
            }
            else if (type == CType.单精度)
            {
                // Same steps again, parsed and compared as double.
                try
                {
                    double.Parse(txt.Trim());
                    if (txt.Trim().Length < minLength || txt.Trim().Length > maxLength)
                    {
                        return "数据长度有误";
                    }
                    if (minValue != "")
                    {
                        if (double.Parse(txt.Trim()) < double.Parse(minValue))
                        {
                            return "数据值有误";
                        }
                    }
                }
                catch
                {
                    return "数据有误";
                }
            }
            // A value that passes every check in its branch, or a type with no branch, ends here
            // as valid.
            return "";
        }

        //类型
        enum CType { 字符串, 整形, 双精度, 单精度 }

        /// <summary>
        /// The amount must be positive, and price times quantity, rounded to two decimals, must
        /// equal it exactly unless price and quantity are both zero. For example dj 2.5, sl 3, je
        /// 7.50 passes (7.5 = 7.5); dj 0, sl 0, je 10 passes; dj 2, sl 3, je 5 fails.
        /// </summary>
        private string CheckPm(string dj, string sl, string je)
        {
            try
            {
                double ddj = double.Parse(dj);
                double dsl = double.Parse(sl);
                double dje = double.Parse(je);
                // A zero or negative amount fails even when price and quantity are both zero.
                if (dje <= 0)
                {
                    return "品目明细金额数据有误";
                }
                // Rounding goes through "f2" text and back to double, so 0.333 × 3 = 0.999 rounds
                // to 1.00 and matches je 1.
                if (double.Parse((ddj * dsl).ToString("f2")) != dje && !(ddj == 0 && dsl == 0))
                {
                    return " 品目明细金额数据有误";
                }
                return "";
            }
            catch
            {
                return " 品目明细金额数据有误";
            }
        }

        /// <summary>
        /// 发票开具功能总入口
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string ITaxServer(string s)
        {
            // Entry point for every GBK request from startListen; it returns the complete reply
            // text, and handlers catch their own errors so this method normally returns their
            // reply.
            try
            {
                // Cleared first so a handler never sees header or items left over from an earlier
                // request.
                savefpk = null;
                savelist = null;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(s);
                // Selects the root only when it is named Service; any other root yields an empty
                // list and the XML error at the end.
                XmlNodeList xl = doc.DocumentElement.SelectNodes("/Service");
                foreach (XmlNode xn in xl)
                {
                    string Sid = XMLControl.getXmlNodeValue(doc, "Sid");
                    // Each case returns at once, so only the first Service node is ever handled;
                    // an unrecognised Sid gets the ID error with CODE_ERROR.NoSid.
                    switch (Sid)//Sid
                    {
                        case "SID22"://单张开具
                            return SaveKJ(Sid, doc);
                        case "SID23"://查询接孔不打印
                            return SelectFP(Sid, doc);
                        case "SID24"://查询接孔打印
                            return SavePrint(Sid, doc);
                        case "SID25"://发票作废
                            return SaveZF(Sid, doc);
                        case "SID04"://行业/开票员/付款方权限获取
                            return LoadFPQX(Sid, doc);
                        default:
                            return ReturnMessage(CODE_ERROR.NoSid, CODE_ERROR.ID, ERROR_ID);
                    }
                }
                return ReturnMessage(CODE_ERROR.NoSid, CODE_ERROR.XML, ERROR_XML);
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "--ITaxServer-\r\n" + ex.StackTrace);
                // Any exception here, such as malformed XML, is reported to the client as an XML
                // error without the request's Sid.
                return ReturnMessage(CODE_ERROR.NoSid, CODE_ERROR.XML, ERROR_XML);
            }
        }


        /// <summary>
        /// 适用城市简易化，暂时预留
        /// </summary>
        /// <param name="Sid"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private string LoadJCSX(string Sid, XmlDocument doc)
        {
            try
            {
                return "";
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message);
                System_Log.WriteLog(System_Log.LogType.Error, ex.StackTrace);
                return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
            }
        }

        /// <summary>
        /// Reads six fields under /Service/{Sid}/ and checks lengths: Fpzl exactly 2, Hy 2–40, Fkdw
        /// 1–40, Fkdwsbh 15–50, Kpr 1–20; Bz is not checked. Any failure throws, and SaveKJ turns
        /// that into an ERROR_SYS reply. For example a 14-character Fkdwsbh fails.
        /// </summary>
        public WLFP_FPK SetFpkbyFpzlbm(string Sid, XmlDocument doc)
        {
            WLFP_FPK newFpxx = new WLFP_FPK();
            string NodeName = "/Service/" + Sid + "/";
            newFpxx.FPZL_DM = XMLControl.getXmlNodeValue(doc, NodeName + "Fpzl");
            newFpxx.HYMC = XMLControl.getXmlNodeValue(doc, NodeName + "Hy");
            newFpxx.FKFMC = XMLControl.getXmlNodeValue(doc, NodeName + "Fkdw");
            newFpxx.FKFSBH = XMLControl.getXmlNodeValue(doc, NodeName + "Fkdwsbh");
            newFpxx.BZ = XMLControl.getXmlNodeValue(doc, NodeName + "Bz");
            newFpxx.KPR = XMLControl.getXmlNodeValue(doc, NodeName + "Kpr");
            if (CheckData(newFpxx.FPZL_DM, CType.字符串, 2, 2, "") != "" || CheckData(newFpxx.HYMC, CType.字符串, 2, 40, "") != ""
                || CheckData(newFpxx.FKFMC, CType.字符串, 1, 40, "") != "" || CheckData(newFpxx.FKFSBH, CType.字符串, 15, 50, "") != ""
                || CheckData(newFpxx.KPR, CType.字符串, 1, 20, "") != "")
            {
                throw (new Exception("数据格式和长度校验有误"));
            }

            // The remaining header fields are filled with placeholders, fixed values or login
            // data, never from the request.
            newFpxx.FP_DM = CommonBLL.TISHI_SPACE;
            newFpxx.FPHM = CommonBLL.TISHI_SPACE;
            // DJXH and NSRSBH both take the same value, info.Nsr_SBH.
            newFpxx.DJXH = info.Nsr_SBH;
            newFpxx.SWJG_DM = info.Nsr_SWJGDM;
            newFpxx.SWJGMC = info.Nsr_SWJGMC;
            // Status "0" and zero tax amounts; HJJE and HJDX are set later by SetFpkmxbyFpzlbm
            // from the item totals.
            newFpxx.FPZT_DM = "0";
            newFpxx.KHLX = CommonBLL.TISHI_SPACE;
            newFpxx.FKFZJLX = CommonBLL.TISHI_SPACE;
            newFpxx.FKFLXDH = CommonBLL.TISHI_SPACE;
            newFpxx.SKFMC = info.Nsr_skfmc;
            // Two optional seller fields are turned from null into "" before use.
            newFpxx.SKFZJLX = info.Nsr_skfzjlx == null ? "" : info.Nsr_skfzjlx;
            newFpxx.NSRSBH = info.Nsr_SBH;
            newFpxx.SKFLXDH = info.Nsr_skflxdh == null ? "" : info.Nsr_skflxdh;
            newFpxx.DKPBZ = "0";
            newFpxx.DKFMC = CommonBLL.TISHI_SPACE;
            newFpxx.DKFZJLX = CommonBLL.TISHI_SPACE;
            newFpxx.DKFZJHM = CommonBLL.TISHI_SPACE;
            newFpxx.DKFLXDH = CommonBLL.TISHI_SPACE;
            newFpxx.DKHJJE = "0.00";
            newFpxx.BCHJE = "0.00";
            newFpxx.HBZM_DM = "RMB";
            newFpxx.SL_1 = "0.00";
            newFpxx.SE = "0.00";
            // Both dates come from info.Time_Now through the same formatter.
            newFpxx.BCRQ = CommonBLL.SetTISHIString(CommonBLL.Format_Time_yyyyMMddHHmmss(info.Time_Now));
            newFpxx.KPRQ = CommonBLL.SetTISHIString(CommonBLL.Format_Time_yyyyMMddHHmmss(info.Time_Now));
            newFpxx.ZFR_DM = CommonBLL.TISHI_SPACE;
            newFpxx.ZFR = CommonBLL.TISHI_SPACE;
            newFpxx.ZFRQ = CommonBLL.TISHI_SPACE;
            newFpxx.ZFYY = CommonBLL.TISHI_SPACE;
            // KPR from the request was only validated; it is replaced here by info.Nsr_BindName,
            // so the stored issuer is the logged-in user.
            newFpxx.KPR_DM = info.Nsr_Account;
            newFpxx.KPR = info.Nsr_BindName;
            newFpxx.KBCHBZ = "1";
            newFpxx.BCHDM = CommonBLL.TISHI_SPACE;
            newFpxx.BCHHM = CommonBLL.TISHI_SPACE;
            newFpxx.WSPZH = CommonBLL.TISHI_SPACE;
            newFpxx.ZBRBZ = CommonBLL.TISHI_SPACE;
            newFpxx.FBRBZ = CommonBLL.TISHI_SPACE;
            newFpxx.DYCS = "0";
            newFpxx.MJLX = CommonBLL.TISHI_SPACE;
            newFpxx.SBM = CommonBLL.TISHI_SPACE;
            newFpxx.GSDJH = CommonBLL.TISHI_SPACE;
            newFpxx.SWDJH = CommonBLL.TISHI_SPACE;
            newFpxx.ZHG = CommonBLL.TISHI_SPACE;
            newFpxx.XHG = CommonBLL.TISHI_SPACE;
            newFpxx.JFD = CommonBLL.TISHI_SPACE;
            newFpxx.YSGJ = CommonBLL.TISHI_SPACE;
            newFpxx.SHKHSJ = CommonBLL.TISHI_SPACE;
            newFpxx.SKDWDZ = CommonBLL.TISHI_SPACE;
            newFpxx.FKDWDZ = CommonBLL.TISHI_SPACE;
            newFpxx.EXTPROP1 = CommonBLL.TISHI_SPACE;
            newFpxx.EXTPROP2 = CommonBLL.TISHI_SPACE;
            newFpxx.EXTPROP3 = CommonBLL.TISHI_SPACE;
            newFpxx.EXTPROP4 = CommonBLL.TISHI_SPACE;
            newFpxx.EXTPROP5 = CommonBLL.TISHI_SPACE;
            newFpxx.Jqbh = info.Jsp_Jqbh;

            return newFpxx;
        }
        /// <summary>
        /// Requires savefpk to be set, since it reads HYMC and writes the totals. Items may arrive
        /// in any order but their Xh values must be exactly 1..n: for each number from 1 to n it
        /// scans all Pmh nodes and takes the first match. Xh values 3,1,2 give items ordered 1,2,3;
        /// values 1,1,2 fail because 3 is never found.
        /// </summary>
        public List<WLFP_FPK_MX> SetFpkmxbyFpzlbm(string Sid, XmlDocument doc)
        {
            decimal HJJE = 0.00M;
            bool isfind = false;//是否找到顺序对应的xh，防止序号作假
            string NodeName = "/Service/" + Sid + "/Pmxx/Pmh";
            XmlNodeList xl = doc.DocumentElement.SelectNodes(NodeName);
            NodeName += "/";
            List<WLFP_FPK_MX> newWLFP_FPK_MX = new List<WLFP_FPK_MX>();

            // With no Pmh nodes an empty list is returned at once, and the totals in savefpk are
            // left untouched.
            if (xl.Count == 0)
            {
                return newWLFP_FPK_MX;
            }
            for (int xs = 1; xs <= xl.Count; xs++)
            {
                foreach (XmlNode xnt in xl)
                {
                    // Xh is compared after Trim with the plain decimal text, so " 2 " matches 2
                    // but "02" does not; a Pmh without an Xh child throws NullReferenceException.
                    WLFP_FPK_MX newMX = new WLFP_FPK_MX();
                    //检查xh顺序
                    if (xnt.SelectSingleNode("Xh").InnerText.Trim() != xs.ToString())
                    {
                    }
                    else
                    {
                        newMX.XH = xs.ToString();
                        // Pm, Ggxh, Jldw, Szsm, Dj, Sl and Je must all be present; a missing child
                        // throws, which ends the whole request with ERROR_SYS.
                        newMX.PMMC = xnt.SelectSingleNode("Pm").InnerText;
                        newMX.Ggxh = xnt.SelectSingleNode("Ggxh").InnerText;
                        newMX.JLDWMC = xnt.SelectSingleNode("Jldw").InnerText;
                        newMX.Szsm = xnt.SelectSingleNode("Szsm").InnerText;
                        newMX.DJ = xnt.SelectSingleNode("Dj").InnerText;
                        newMX.Sl = xnt.SelectSingleNode("Sl").InnerText;
                        newMX.JE = xnt.SelectSingleNode("Je").InnerText;
                        newMX.FP_DM = " ";
                        newMX.FPHM = " ";
                        newMX.JE2 = CommonBLL.TISHI_STR_NUM2;
                        newMX.JSXM = CommonBLL.TISHI_NULL;
                        newMX.PM_DM = CommonBLL.TISHI_NULL;
                        newMX.HY_DM = " ";
                        newMX.HY_MC = savefpk.HYMC;
                        newMX.ZSXM_DM = CommonBLL.TISHI_NULL;
                        newMX.ZSPM_DM = CommonBLL.TISHI_NULL;
                        // Amount and name are checked on the raw request text, before any
                        // formatting.
                        if (CheckPm(newMX.DJ, newMX.Sl, newMX.JE) != "")
                        {
                            throw new Exception("品目明细金额数据有误");
                        }
                        if (CheckData(newMX.PMMC, CType.字符串, 1, 50, "") != "")
                        {
                            throw (new Exception("品目明细中有错误格式数据"));
                        }

                        // Price and amount are stored with two decimals, so Dj "2.5" becomes
                        // "2.50".
                        newMX.DJ = RE_Num(newMX.DJ, 2);
                        newMX.JE = RE_Num(newMX.JE, 2);

                        isfind = true;
                        newWLFP_FPK_MX.Add(newMX);
                        // The total adds the formatted amounts; items of 7.50 and 2.00 give HJJE
                        // "9.50" below, with HJDX from CommonBLL.ToChineseMoney of 9.50.
                        HJJE += Decimal.Parse(newMX.JE);
                        break;
                    }
                }
                //是就继续找指定的xh → 跳出继续
                //否则 抛出异常
                if (!isfind)
                    throw new Exception("数据有误，没有找到对应顺序的xh");

                // Reset so the next sequence number must find its own node.
                isfind = false;
            }
            savefpk.HJJE = RE_Num(HJJE.ToString(), 2);
            savefpk.HJDX = CommonBLL.ToChineseMoney(HJJE);
            return newWLFP_FPK_MX;
        }

        /// <summary>
        /// Walks the reply depth-first and copies only selected elements into sbFPQX. Err is copied
        /// whole and then opens the Sid body element; Fpsqxx and FpsqxxMx open their tags and are
        /// descended into; Fpzl, Hysq and Dzkpxe are copied whole; Ykpxe is copied and closes
        /// FpsqxxMx. Any other node is only descended into, so its own tags are dropped.
        /// </summary>
        private void LoadFPQXNodeAdd(XmlDocument doc, string Sid, XmlNodeList xl)
        {
            try
            {
                foreach (XmlNode xc in xl)
                {
                    // The Sid body element is opened only here, so a reply without Err yields no
                    // opening tag for the closing one LoadFPQX appends.
                    if (xc.Name == "Err")
                    {
                        sbFPQX.Append(xc.OuterXml);
                        sbFPQX.Append("<" + Sid + ">");
                        continue;
                    }
                    else if (xc.Name == "Fpsqxx")
                    {
                        sbFPQX.Append("<Fpsqxx>");
                    }
                    else if (xc.Name == "FpsqxxMx")
                    {
                        sbFPQX.Append("<FpsqxxMx>");
                    }
                    else if (xc.Name == "Fpzl" || xc.Name == "Hysq" || xc.Name == "Dzkpxe")
                    {
                        sbFPQX.Append(xc.OuterXml);
                    }
                    else if (xc.Name == "Ykpxe")
                    {
                        // Each FpsqxxMx group is closed after its Ykpxe, so a group whose Ykpxe is
                        // absent stays open.
                        sbFPQX.Append(xc.OuterXml);
                        sbFPQX.Append("</FpsqxxMx>");
                        continue;
                    }
                    if (xc.ChildNodes.Count > 0)
                    {
                        LoadFPQXNodeAdd(doc, Sid, xc.ChildNodes);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown to LoadFPQX, which logs it and returns ERROR_SYS.
                throw ex;
            }
        }

        /// <summary>
        /// Parses the request into savefpk and savelist, checks the device flag, sends the
        /// formatted invoice through SendJSP, and reads Err_code, Err_msg, Fpdm and Fphm from the
        /// reply. The device's code and message are passed straight back to the client with the two
        /// numbers, whether or not the local save succeeds.
        /// </summary>
        public string SaveKJ(string Sid, XmlDocument doc)
        {
            string replyXml = "";
            string Err_code = "";
            string Err_msg = "";
            string Fpdm = "";
            string Fphm = "";
            Hashtable htable = new Hashtable();
            try
            {
                try
                {
                    // The header must be built first, because the item builder reads HYMC from
                    // savefpk and writes the totals into it.
                    savefpk = SetFpkbyFpzlbm(Sid, doc);
                    savelist = SetFpkmxbyFpzlbm(Sid, doc);
                }
                catch (Exception ex)
                {
                    System_Log.WriteLog(System_Log.LogType.Error, "开具发生异常:" + ex.Message + "\r\n" + ex.StackTrace);
                    return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
                }

                // Checked after parsing, so a malformed request gets ERROR_SYS even when
                // info.JspIsOpen is false.
                if (!info.JspIsOpen)
                {
                    return ReturnMessage(Sid, CODE_ERROR.NoJSP, "未检测到金税盘，请连接后重新登录！");
                }

                //1 调用金税盘接口
                replyXml = SendJSP(Sid, BussBLL.SetSaveFPXMLFormat(ref savefpk, ref savelist, Sid));
                // savefpk and savelist are passed by ref, so BussBLL.SetSaveFPXMLFormat may
                // replace them before the numbers are stamped on below.
                doc = XmlInterface.CreatXml(replyXml);
                //Err_code 
                Err_code = XMLControl.getXmlNodeValue(doc, "/Service/Err/Err_code");
                // Err_msg
                Err_msg = XMLControl.getXmlNodeValue(doc, "/Service/Err/Err_msg");
                //发票号码

                Fpdm = XMLControl.getXmlNodeValue(doc, "/Service/SID22/Fpdm");
                // Read from a fixed SID22 path; dispatch only sends SID22 here, so this matches
                // the request's Sid.
                Fphm = XMLControl.getXmlNodeValue(doc, "/Service/SID22/Fphm");
                htable.Add("Fpdm", Fpdm);
                htable.Add("Fphm", Fphm);
                // Header and every item carry the same invoice code and number before saving.
                this.savefpk.FP_DM = Fpdm;
                this.savefpk.FPHM = Fphm;
                foreach (WLFP_FPK_MX item in this.savelist)
                {
                    item.FP_DM = Fpdm;
                    item.FPHM = Fphm;
                }
                // Saves only when the reply held both numbers; otherwise nothing is stored and the
                // reply still goes out.
                if (!(string.IsNullOrEmpty(Fpdm) || string.IsNullOrEmpty(Fphm)))
                {
                    // (1)存入数据库
                    if (!AccessBLL.CheckFp(this.savefpk.FP_DM, this.savefpk.FPHM))
                    {
                        // Saving is skipped when AccessBLL.CheckFp returns true for the pair; a
                        // failed insert is only logged, and the client still receives the device's
                        // result.
                        if (!(AccessBLL.InsertFPK(this.savefpk, this.savelist, 0) > 0))
                        {
                            System_Log.WriteLog(System_Log.LogType.SQL, "开具成功，但保存到数据库失败失败");
                        }
                    }
                }
                // The numbers are always added to the reply, empty if the device returned none.
                return ReturnMessage(Sid, Err_code, Err_msg, htable);
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "开具发生异常:" + ex.Message + "\r\n" + ex.StackTrace);
                return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
            }
        }

        /// <summary>
        /// Validates Fpzl at exactly 2 characters, Fpdm at 12 and Fphm at 8, and accepts only the
        /// FPZLBM_普打190 kind. A record already stored locally for this seller answers YesKj;
        /// otherwise BussBLL.QueryFp decides: "" also means YesKj, any other text is returned as
        /// Err_msg with NoKj.
        /// </summary>
        public string SelectFP(string Sid, XmlDocument doc)
        {
            try
            {
                string xml = "";
                string Fpdm = "";
                string Fphm = "";
                string Fpzl = "";

                Hashtable htable = new Hashtable();
                string NodeName = "/Service/" + Sid + "/";
                Fpzl = XMLControl.getXmlNodeValue(doc, NodeName + "Fpzl");
                Fpdm = XMLControl.getXmlNodeValue(doc, NodeName + "Fpdm");
                Fphm = XMLControl.getXmlNodeValue(doc, NodeName + "Fphm");
                if (CheckData(Fpzl, CType.字符串, 2, 2, "") != "" || CheckData(Fpdm, CType.字符串, 12, 12, "") != "" || CheckData(Fphm, CType.字符串, 8, 8, "") != "")
                {
                    return ReturnMessage(Sid, CODE_ERROR.Param, "传入的查询参数格式有误!");
                }
                if (Fpzl != MyEnumType.FPZLBM_普打190)
                {
                    return ReturnMessage(Sid, CODE_ERROR.Param, "传入的查询类型无效!");
                }
                // Overwrites savefpk with the lookup; null means no local record for this pair and
                // seller.
                savefpk = AccessBLL.SelectFPKByFPDMAndFPHM(Fpdm, Fphm, info.Nsr_SBH);
                if (this.savefpk != null)
                {
                    return ReturnMessage(Sid, CODE_ERROR.YesKj, "");
                }
                // Passes savefpk and savelist by ref, so BussBLL.QueryFp may fill them.
                xml = BussBLL.QueryFp(Fpdm, Fphm, ref savefpk, ref savelist);
                if (xml == "")
                {
                    return ReturnMessage(Sid, CODE_ERROR.YesKj, "");
                }
                else
                {
                    return ReturnMessage(Sid, CODE_ERROR.NoKj, xml);
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "开具发生异常:" + ex.Message + "\r\n" + ex.StackTrace);
                return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
            }
        }

        /// <summary>
        /// Same parameter checks as SelectFP; BussBLL.PrintFp returning "" gives YesKj, any other
        /// text is sent back as Err_msg with NoPrint.
        /// </summary>
        private string SavePrint(string Sid, XmlDocument doc)
        {
            string xml = "";
            try
            {
                string Fpzl = "";
                string Fpdm = "";
                string Fphm = "";
                string NodeName = "/Service/" + Sid + "/";
                Fpzl = XMLControl.getXmlNodeValue(doc, NodeName + "Fpzl");
                Fpdm = XMLControl.getXmlNodeValue(doc, NodeName + "Fpdm");
                Fphm = XMLControl.getXmlNodeValue(doc, NodeName + "Fphm");
                if (CheckData(Fpzl, CType.字符串, 2, 2, "") != "" || CheckData(Fpdm, CType.字符串, 12, 12, "") != "" || CheckData(Fphm, CType.字符串, 8, 8, "") != "")
                {
                    return ReturnMessage(Sid, CODE_ERROR.Param, "传入的查询参数格式有误!");
                }
                if (Fpzl != MyEnumType.FPZLBM_普打190)
                {
                    return ReturnMessage(Sid, CODE_ERROR.Param, "传入的查询类型无效!");
                }
                xml = Bussiness.BussBLL.PrintFp(Fpzl, Fpdm, Fphm);
                if (xml == "")
                {
                    return ReturnMessage(Sid, CODE_ERROR.YesKj, "");
                }
                else
                {
                    return ReturnMessage(Sid, CODE_ERROR.NoPrint, xml);
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "\r\n" + ex.StackTrace);
                return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
            }
        }

        /// <summary>
        /// Two phases: first the device voids the invoice through BussBLL.ZfFp, and any failure
        /// there is returned to the client; only after that succeeds is the local record marked
        /// void and the monthly total reduced.
        /// </summary>
        private string SaveZF(string Sid, XmlDocument doc)
        {
            string Fpzl = "";
            string Fpdm = "";
            string Fphm = "";
            string NodeName = "/Service/" + Sid + "/";
            // savefpk starts as an empty object and is replaced in the second phase.
            this.savefpk = new WLFP_FPK();
            // Fixed reason value written into the void record.
            string zfyy = "20";
            try
            {
                Fpzl = XMLControl.getXmlNodeValue(doc, NodeName + "Fpzl");
                Fpdm = XMLControl.getXmlNodeValue(doc, NodeName + "Fpdm");
                Fphm = XMLControl.getXmlNodeValue(doc, NodeName + "Fphm");
                if (CheckData(Fpzl, CType.字符串, 2, 2, "") != "" || CheckData(Fpdm, CType.字符串, 12, 12, "") != "" || CheckData(Fphm, CType.字符串, 8, 8, "") != "")
                {
                    return ReturnMessage(Sid, CODE_ERROR.Param, "传入的查询参数格式有误!");
                }
                if (Fpzl != MyEnumType.FPZLBM_普打190)
                {
                    return ReturnMessage(Sid, CODE_ERROR.Param, "传入的查询类型无效!");
                }
                // A non-empty result is the device's error text and ends the request with NoZF
                // before anything local changes.
                string zfError = BussBLL.ZfFp(Fpzl, Fpdm, Fphm);
                if (zfError != "")
                {
                    return ReturnMessage(Sid, CODE_ERROR.NoZF, zfError);
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "\r\n" + ex.StackTrace);
                return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
            }

            //金税盘作废成功，才记录发票状态
            try
            {
                // If no local record exists the lookup yields null and the next line throws; that
                // is only logged, and the client still gets YesKj because the device step
                // succeeded.
                this.savefpk = AccessBLL.SelectFPKByFPDMAndFPHM(Fpdm, Fphm, info.Nsr_SBH);
                AccessBLL.UpdateFPKZF(this.savefpk.FP_DM, this.savefpk.FPHM, zfyy, info.Nsr_BindName, DateTime.Now.ToString("yyyyMMddHHmmss"));
                // An empty BCHDM picks UpdateYkpjeZF, otherwise UpdateYCHjeZF; both get the
                // current month as "yyyy/MM", the invoice kind and its total.
                if (this.savefpk.BCHDM == "")
                {
                    AccessBLL.UpdateYkpjeZF(info.Nsr_SBH, DateTime.Now.ToString("yyyy/MM"), savefpk.FPZL_DM, savefpk.HJJE);
                }
                else
                {
                    AccessBLL.UpdateYCHjeZF(info.Nsr_SBH, DateTime.Now.ToString("yyyy/MM"), savefpk.FPZL_DM, savefpk.HJJE);
                }
                // Cleared once the local update is done, so no later request reuses this record.
                this.savefpk = null;
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "---作废\r\n" + ex.StackTrace);
            }
            // Reached after device success whether or not the local update worked.
            return ReturnMessage(Sid, CODE_ERROR.YesKj, "");
        }

        /// <summary>
        /// 行业/开票员/付款方权限获取
        /// </summary>
        /// <param name="Sid"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private string LoadFPQX(string Sid, XmlDocument doc)
        {
            // Forwards the client's document unchanged through SendJSP, then rebuilds the reply
            // from the device answer: declaration with EncodeStr, Service, Sid, the filtered
            // content from LoadFPQXNodeAdd, and fixed closing tags.
            string xml = "";
            try
            {
                xml = SendJSP(Sid, doc);
                doc = XmlInterface.CreatXml(xml);
                sbFPQX = new StringBuilder();
                sbFPQX.Append("<?xml version=\"1.0\" encoding=\"" + this.EncodeStr + "\"?>");
                sbFPQX.Append("<Service>");
                sbFPQX.Append("<Sid>" + Sid + "</Sid>");
                LoadFPQXNodeAdd(doc, Sid, doc.ChildNodes);
                // Fpsqxx is closed once here, so the device reply is expected to contain a single
                // Fpsqxx group.
                sbFPQX.Append("</Fpsqxx>");
                sbFPQX.Append("</" + Sid + ">");
                sbFPQX.Append("</Service>");
                return sbFPQX.ToString();
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "---行业及权限获取\r\n" + ex.StackTrace);
                return ReturnMessage(Sid, CODE_ERROR.Exception, ERROR_SYS);
            }
        }

        /// <summary>
        /// Logs the underlying exception and throws a generic one, so callers see only the fixed
        /// message; SaveKJ and LoadFPQX turn it into ERROR_SYS, and timerJspCon_Tick just logs it.
        /// </summary>
        private string SendJSP(string sid, XmlDocument xmlDoc)
        {
            try
            {
                return BussBLL.SendToJSP(sid, xmlDoc);
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "发送数据到金税盘发生异常:" + ex.Message + "\r\n" + ex.StackTrace);
                throw new Exception("发送数据到金税盘发生异常");
            }
        }

        /// <summary>
        /// 获取判断开票系统及监控系统是否逾期
        /// </summary>
        private void isOverdue()
        {
            // Runs on the worker thread started by btnStart_Click, so the blocking HTTP call in
            // GetServer does not freeze the UI.
            try
            {
                // zt_num is written before the UI callback is queued, so OverdueOk reads the fresh
                // value.
                zt_num = GetServer();
                if (zt_num > 0)
                {

                    // BeginInvoke queues OverdueOk on the UI thread without waiting; an empty
                    // message means the status was positive.
                    this.BeginInvoke(new UI(OverdueOk), new object[] { "" });
                }
                else
                {
                    // A status of zero or below, including GetServer's failure value -100, reports
                    // a connection failure.
                    this.BeginInvoke(new UI(OverdueOk), new object[] { "连接授权服务器失败，请联系管理员" });
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, jk_status + "--" + ex.Message);
            }
        }

        /// <summary>
        /// 日志用委托显示
        /// </summary>
        /// <param name="str"></param>
        private delegate void UI(string str);
        /// <summary>
        /// Called from the listener thread; Invoke blocks that thread until the UI thread has run
        /// this method again with the same text. Given exactly "&gt;FPKJ&lt;", it shows savefpk and
        /// savelist instead of the text; if they are null the catch writes a busy notice to the
        /// client box.
        /// </summary>
        private void UIFlushServer(string str)
        {
            if (txtServerRes.InvokeRequired)
            {
                UI ui = new UI(UIFlushServer);
                this.Invoke(ui, new object[] { str });
            }
            else
            {
                try
                {
                    if (str == ">FPKJ<")
                    {
                        str = "发票种类编码：" + savefpk.FPZL_DM
                            + "\r\n行        业: " + savefpk.HYMC
                            + "\r\n付 款  单 位: " + savefpk.FKFMC
                            + "\r\n付款方识别号: " + this.savefpk.FKFSBH
                            + "\r\n备        注: " + this.savefpk.BZ
                            + "\r\n开   票   人: " + this.savefpk.KPR
                            + "\r\n\r\n明        细: " + this.savefpk.HYMC
                            + "\r\n";
                        foreach (WLFP_FPK_MX fpk_mx in savelist)
                        {
                            str = str + "序        号: " + fpk_mx.XH
                             + "\r\n项 目  名 称: " + fpk_mx.PMMC
                             + "\r\n规 格  型 号: " + fpk_mx.Ggxh
                             + "\r\n计 量  单 位: " + fpk_mx.JLDWMC
                             + "\r\n税 种  税 目: " + fpk_mx.Szsm
                             + "\r\n单        价: " + fpk_mx.DJ
                             + "\r\n数        量: " + fpk_mx.Sl
                             + "\r\n金        额: " + fpk_mx.JE
                             + "\r\n\r\n";
                        }
                        str = str + "总金额：" + savefpk.HJJE;
                    }
                    // Replaces the whole text each time, so only the latest request stays visible.
                    txtServerRes.Text = str;
                    txtServerRes.ScrollToCaret();
                }
                catch
                {
                    txtClientRes.Text = "显示繁忙";
                }
            }
        }
        /// <summary>
        /// Same marshalling as UIFlushServer: the listener thread waits until the reply text is
        /// shown, before it sends the reply.
        /// </summary>
        private void UIFlushClient(string str)
        {
            if (txtClientRes.InvokeRequired)
            {
                UI ui = new UI(UIFlushClient);
                this.Invoke(ui, new object[] { str });
            }
            else
            {
                txtClientRes.Text = str;

            }
        }

        /// <summary>
        /// Only starts the licence check; the server itself starts later in OverdueOk, if the check
        /// passes.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                this.lbProcess.Visible = false;
                this.txtServerRes.Text = "授权服务器连接中...";
                // A separate thread keeps the UI responsive while GetServer waits on the network.
                new Thread(new ThreadStart(isOverdue)).Start();
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke from isOverdue; a non-empty message is shown
        /// and ends the start, otherwise a negative zt_num blocks it and any other value calls
        /// startTax.
        /// </summary>
        private void OverdueOk(string s)
        {
            try
            {
                this.lbProcess.Visible = false;
                if (!string.IsNullOrEmpty(s))
                {
                    this.txtServerRes.Text = s;
                    return;
                }
                else if (zt_num < 0)
                {
                    this.txtServerRes.Text = "启动失败，确认已授权或者是否过期";
                }
                else
                {
                    startTax();
                }
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        //如果已经启动，在加载的时候 做相应的UI处理
        private void UserControlInterFaceServer_Load(object sender, EventArgs e)
        {
            // Since taxThread is static, a control created after the server started shows the
            // running state instead of offering Start again.
            if (taxThread != null)
            {
                btnStart.Enabled = false;
                btnStop.Enabled = true;

                this.txtServerRes.Text = "接口正在运行！";
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No keeps everything running; Yes stops the listener and then ends the
                // whole process, not just this control.
                if (MessageBox.Show("确认要关闭接口程序和开票系统？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                stopTax();
                // Exits with code 0; this line is skipped if stopTax throws.
                Environment.Exit(0); //关闭程序
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private object thisLock = new object();

        /// <summary>
        /// Runs on the UI thread as a WinForms timer tick. It makes up to three GetServer calls one
        /// after another and stops at the first status of 0 or more; for example -100, -100, 5
        /// stops after the third call and keeps running, while three negative results end the
        /// process.
        /// </summary>
        private void timerSYNOVEX_Tick(object sender, EventArgs e)
        {
            //2天执行一次
            timerSYNOVEX.Interval = 48 * 60 * 60 * 1000;
            // The interval is raised first to 48 × 60 × 60 × 1000 = 172,800,000 ms, so after the
            // first 10-second tick later checks come every 48 hours.
            int statu = -100;
            //如果获取不到状态，最多获取3次，仍获取不到关闭系统
            for (int i = 0; i < 3; i++)
            {
                // Each pass calls GetServer only while the status is still negative; otherwise the
                // loop ends early.
                if (statu < 0)
                {
                    statu = GetServer();
                    continue;
                }
                break;
            }


            Console.WriteLine(DateTime.Now.ToString() + "______________________" + statu);
            // Here a status of 0 passes, unlike isOverdue, which needs a value above 0 to start.
            if (statu < 0)
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 获取授权服务器状态
        /// </summary>
        private int GetServer()
        {
            // Posts a form-encoded body whose id is info.Nsr_SBH to the licenceServer address from
            // the configuration file, and expects a reply body that is just an integer.
            try
            {
                String NSRSBH = this.info.Nsr_SBH;
                //较验授权
                string value = "code=synovex&op=state&id=" + NSRSBH;

                // The body is sent as UTF-8 bytes with the form content type set on the next
                // lines.
                byte[] postData = System.Text.Encoding.UTF8.GetBytes(value);
                WebClient ws = new WebClient();
                ws.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // The address is read from xml/localServer.xml on every call, so a change to that
                // file takes effect at the next check.
                byte[] responseData = ws.UploadData(XMLControl.getXmlNodeValue("xml/localServer.xml", "licenceServer"), "POST", postData); //得到返回字符流        
                // A reply such as "1" gives 1; a non-numeric body throws and is turned into -100
                // below.
                return Int32.Parse(System.Text.Encoding.UTF8.GetString(responseData));

            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, jk_status + "--" + ex.Message);
                // -100 is the failure value every caller treats as negative.
                return -100;
            }
        }
        /// <summary>
        /// Sends the stored SID12 document and discards the answer; a failure is only logged, so
        /// the server keeps running without a device link.
        /// </summary>
        private void timerJspCon_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs on the UI thread and blocks it until SendJSP returns.
                SendJSP("SID12", docJspCon);
            }
            catch (Exception ex)
            {
                System_Log.WriteLog(System_Log.LogType.Error, "timerJspCon_Tick---" + ex.Message);
            }
        }

        /// <summary>
        /// Disposing components also disposes both timers, which were created with that container.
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
        /// Designer layout: both timers are created disabled with intervals of 10000 and 2940000
        /// ms, and the busy picture starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlInterFaceServer));
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lbProcess = new System.Windows.Forms.PictureBox();
            this.txtServerRes = new System.Windows.Forms.RichTextBox();
            this.txtClientRes = new System.Windows.Forms.RichTextBox();
            this.timerSYNOVEX = new System.Windows.Forms.Timer(this.components);
            this.timerJspCon = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lbProcess)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(17, 20);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(98, 23);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "启动接口服务";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(17, 66);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(98, 23);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "停止服务";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lbProcess
            // 
            this.lbProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(224)))), ((int)(((byte)(251)))));
            this.lbProcess.Image = ((System.Drawing.Image)(resources.GetObject("lbProcess.Image")));
            this.lbProcess.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbProcess.Location = new System.Drawing.Point(430, 182);
            this.lbProcess.Name = "lbProcess";
            this.lbProcess.Size = new System.Drawing.Size(32, 32);
            this.lbProcess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.lbProcess.TabIndex = 28;
            this.lbProcess.TabStop = false;
            this.lbProcess.Visible = false;
            // 
            // txtServerRes
            // 
            this.txtServerRes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerRes.Location = new System.Drawing.Point(121, 20);
            this.txtServerRes.Name = "txtServerRes";
            this.txtServerRes.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.txtServerRes.Size = new System.Drawing.Size(710, 194);
            this.txtServerRes.TabIndex = 29;
            this.txtServerRes.Text = "";
            // 
            // txtClientRes
            // 
            this.txtClientRes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtClientRes.Location = new System.Drawing.Point(121, 222);
            this.txtClientRes.Name = "txtClientRes";
            this.txtClientRes.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.txtClientRes.Size = new System.Drawing.Size(710, 194);
            this.txtClientRes.TabIndex = 29;
            this.txtClientRes.Text = "";
            // 
            // timerSYNOVEX
            // 
            this.timerSYNOVEX.Interval = 10000;
            this.timerSYNOVEX.Tick += new System.EventHandler(this.timerSYNOVEX_Tick);
            // 
            // timerJspCon
            // 
            this.timerJspCon.Interval = 2940000;
            this.timerJspCon.Tick += new System.EventHandler(this.timerJspCon_Tick);
            // 
            // UserControlInterFaceServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbProcess);
            this.Controls.Add(this.txtClientRes);
            this.Controls.Add(this.txtServerRes);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Name = "UserControlInterFaceServer";
            this.Size = new System.Drawing.Size(847, 441);
            this.Load += new System.EventHandler(this.UserControlInterFaceServer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lbProcess)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
