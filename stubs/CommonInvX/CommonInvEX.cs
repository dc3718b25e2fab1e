/*
 * Stand-in for the tax-control disk's COM object CommonInvX.CommonInvEX / CommonInvEXClass (a device:
 * not rebuilt). It answers the XML requests that BussBLL and the socket service send, computing each
 * reply from the request and from a small state kept in JspState.xml beside the program, which is
 * created on first use from JspSeed.xml: the taxpayer, the kinds it may issue with their limits and
 * industries, the stock of invoice volumes, volumes bought and waiting to be read in, allotted parts,
 * issued invoices, lost-number reports, print settings and notices. Prints are appended to Print.log.
 * Replies: <Service><Sid/><Err><Err_code/><Err_msg/></Err><SID>...</SID></Service>; "0000" is success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;

namespace CommonInvX
{
    public interface CommonInvEX
    {
        void CommonInvoke(string inXml);
        string OutMsg { get; }
        void ConnectInv();
        void DisConnectInv();
    }

    public class CommonInvEXClass : CommonInvEX
    {
        private static readonly object locker = new object();
        [ThreadStatic] private static string outMsg;
        private static bool connected;
        private static readonly string dir = AppDomain.CurrentDomain.BaseDirectory;
        private XmlDocument state;

        public string OutMsg { get { return outMsg; } }

        public void ConnectInv()
        {
            connected = File.Exists(Path.Combine(dir, "JspState.xml")) || File.Exists(Path.Combine(dir, "JspSeed.xml"));
            outMsg = connected ? Reply("", "0000", "", "") : Reply("", "0001", "未找到金税盘", "");
        }

        public void DisConnectInv()
        {
            connected = false;
            outMsg = Reply("", "0000", "", "");
        }

        public void CommonInvoke(string inXml)
        {
            string sid = "";
            try
            {
                XmlDocument req = new XmlDocument();
                req.LoadXml(inXml);
                sid = req.GetElementsByTagName("Sid")[0].InnerText;
                XmlNode node = req.GetElementsByTagName(sid).Cast<XmlNode>().FirstOrDefault(n => n.Name != "Sid");
                lock (locker)
                {
                    if (!connected) throw new JspException("0002", "金税盘未连接");
                    string path = Path.Combine(dir, "JspState.xml");
                    if (!File.Exists(path)) File.Copy(Path.Combine(dir, "JspSeed.xml"), path);
                    state = new XmlDocument();
                    state.Load(path);
                    string body = Handle(sid, node);
                    state.Save(path);
                    outMsg = Reply(sid, "0000", "", body);
                }
            }
            catch (JspException ex)
            {
                outMsg = Reply(sid, ex.Code, ex.Message, "");
            }
            catch (Exception ex)
            {
                outMsg = Reply(sid, "9998", "金税盘处理异常:" + ex.Message, "");
            }
        }

        #region 业务处理
        private string Handle(string sid, XmlNode req)
        {
            XmlElement nsr = (XmlElement)state.SelectSingleNode("/Jsp/Nsr");
            switch (sid)
            {
                case "SID04":
                    return El("SID04", "Fwqdz", nsr.GetAttribute("Fwqdz"), "Fwqzt", nsr.GetAttribute("Fwqzt"), "Fjh", nsr.GetAttribute("Fjh"),
                        "Jqbh", nsr.GetAttribute("Jqbh"), "Jspbbh", nsr.GetAttribute("Jspbbh"), "Fjsl", nsr.GetAttribute("Fjsl"),
                        "Nsrmc", nsr.GetAttribute("Nsrmc"), "Nsrsbh", nsr.GetAttribute("Nsrsbh"), "Zgswjgmc", nsr.GetAttribute("Zgswjgmc"),
                        "Zgswjgdm", nsr.GetAttribute("Zgswjgdm"), "Gsdjh", nsr.GetAttribute("Gsdjh"), "Khyh", nsr.GetAttribute("Khyh"),
                        "Khzh", nsr.GetAttribute("Khzh"), "Djzcdz", nsr.GetAttribute("Djzcdz"), "Jspsj", Now()).Replace("</SID04>", Fpsqxx() + "</SID04>");
                case "SID12":
                case "UpdateXe":
                case "SENDFPWLSL":
                    return "";
                case "SETPARAM":
                    foreach (XmlNode n in req.ChildNodes) nsr.SetAttribute("Cs_" + n.Name, n.InnerText);
                    return "";
                case "CHECKUPDATE":
                    return El("CHECKUPDATE", "Xbbs", "0", "Xbbh", nsr.GetAttribute("Jspbbh"), "Fbsj", "", "Xzdz", "");
                case "SETCLOCK":
                    DateTime t = DateTime.ParseExact(req.FirstChild.InnerText.Trim().PadRight(14, '0').Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    nsr.SetAttribute("Szpy", ((long)(t - DateTime.Now).TotalSeconds).ToString());
                    return "";
                case "QUERYINTERFACESTATUS":
                    return El(sid, "Jkzt", "1", "Fwqzt", nsr.GetAttribute("Fwqzt"), "Szzt", nsr.HasAttribute("Szpy") ? "1" : "0",
                        "Cszt", nsr.HasAttribute("Cs_Fwqdz") ? "1" : "0", "Nsrsbh", nsr.GetAttribute("Nsrsbh"), "Dlgssh", "", "Dksh", "",
                        "Pyszzt", state.SelectSingleNode("/Jsp/Dysz/FpzlDy") == null ? "0" : "1", "Bsfwqzt", nsr.GetAttribute("Fwqzt"),
                        "Zhbssj", "", "Fwqsj", DateTime.Now.ToString("yyyyMMddHHmmss"), "Jspsj", Now());
                case "SETPWD":
                    if (Val(req, "Ysmm") != nsr.GetAttribute("Mm")) throw new JspException("1005", "原密码错误");
                    nsr.SetAttribute("Mm", Val(req, "Xsmm"));
                    return "";
                case "SETPRINT":
                    return SetPrint(req);
                case "GETCURRFPDMHM":
                    XmlElement fpj = Current(req.FirstChild.InnerText);
                    return El(sid, "Fpzl", req.FirstChild.InnerText, "Fpdm", fpj.GetAttribute("Fpdm"), "Fphm", fpj.GetAttribute("Dqhm"));
                case "QUERYFP":
                    return "<QUERYFP>" + Find(Val(req, "Fpdm"), Val(req, "Fphm")).InnerXml + "</QUERYFP>";
                case "QUERYFPSTOCK":
                    return "<QUERYFPSTOCK>" + string.Concat(state.SelectNodes("/Jsp/Kc/Fpj[@Syfs!='0']").Cast<XmlElement>().Select(v =>
                        El("Fpkc", "Fpzl", v.GetAttribute("Fpzl"), "Fpdm", v.GetAttribute("Fpdm"), "Fpjh", v.GetAttribute("Fpjh"),
                        "Fpqshm", v.GetAttribute("Dqhm"), "Syfs", v.GetAttribute("Syfs")))) + "</QUERYFPSTOCK>";
                case "QUERYKP":
                    return KpTj(req);
                case "SID22":
                    return Kjfp(req, nsr);
                case "BLFP":
                    if (state.SelectSingleNode("/Jsp/Ykfp/Fp[Fpdm='" + Val(req, "Fpdm") + "' and Fphm='" + Val(req, "Fphm") + "']") != null)
                        throw new JspException("1004", "发票已存在");
                    Record(req);
                    return "";
                case "ZFFP":
                    return Zffp(req);
                case "READFP":
                case "NetworkReadFp":
                    if (sid == "NetworkReadFp" && nsr.GetAttribute("Fwqzt") != "1") throw new JspException("3003", "服务器未连接，不能网络读取");
                    return MoveAll("/Jsp/Dgfp/Fpj", sid, "没有可读入的发票");
                case "ALLOTFP":
                    XmlElement v1 = Volume(req).FirstOrDefault(v => v.GetAttribute("Dqhm") == Val(req, "Fpqshm"));
                    int fs;
                    if (v1 == null || !int.TryParse(Val(req, "Fpzs"), out fs) || fs <= 0 || fs > int.Parse(v1.GetAttribute("Syfs")))
                        throw new JspException("3006", "分配份数或起始号码无效");
                    XmlElement part = (XmlElement)state.SelectSingleNode("/Jsp/Fpfp").AppendChild(v1.CloneNode(false));
                    part.SetAttribute("Syfs", fs.ToString());
                    Use(v1, fs);
                    return "";
                case "CALLBACKFP":
                    return MoveAll("/Jsp/Fpfp/Fpj", sid, "没有已分配的发票");
                case "RETURNFP":
                    foreach (XmlElement v2 in Volume(req)) v2.ParentNode.RemoveChild(v2);
                    return "";
                case "PRINTFP":
                    XmlElement fp = Find(Val(req, "Fpdm"), Val(req, "Fphm"));
                    Set(fp, "Dycs", (int.Parse("0" + Val(fp, "Dycs")) + 1).ToString());
                    File.AppendAllText(Path.Combine(dir, "Print.log"), string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Val(fp, "Fpzl"), Val(fp, "Fpdm"), Val(fp, "Fphm"), Val(fp, "Fkdw"), Val(fp, "Hjje")) + Environment.NewLine, Encoding.UTF8);
                    return "";
                case "FPYSSH":
                    if (!int.TryParse(Val(req, "Fpzs"), out fs) || fs <= 0) throw new JspException("3007", "遗失损毁份数无效");
                    state.SelectSingleNode("/Jsp/Yssh").AppendChild(state.ImportNode(req, true));
                    return "";
                case "GETXTXX":
                    string xxsj = req.FirstChild.InnerText;
                    return "<GETXTXX>" + string.Concat(state.SelectNodes("/Jsp/Xtxx/Xx").Cast<XmlElement>()
                        .Where(x => string.CompareOrdinal(x.GetAttribute("Xxsj"), xxsj) > 0)
                        .Select(x => El("Xtxx", "Xxbt", x.GetAttribute("Xxbt"), "Xxnr", x.GetAttribute("Xxnr"), "Xxlx", x.GetAttribute("Xxlx"),
                            "Xxsj", x.GetAttribute("Xxsj"), "Remark", x.GetAttribute("Remark")))) + "</GETXTXX>";
                default:
                    throw new JspException("9999", "业务ID不存在:" + sid);
            }
        }

        /// <summary>
        /// 授权信息：每个发票种类的限额与行业，本月已开金额由已开发票计算
        /// </summary>
        private string Fpsqxx()
        {
            string month = DateTime.Now.ToString("yyyyMM");
            return "<Fpsqxx>" + string.Concat(state.SelectNodes("/Jsp/Fpsqxx/Fpzl").Cast<XmlElement>().Select(q =>
            {
                decimal ykje = state.SelectNodes("/Jsp/Ykfp/Fp[Fpzl='" + q.GetAttribute("Dm") + "' and Zfbz!='20']").Cast<XmlElement>()
                    .Where(f => Val(f, "Kprq").StartsWith(month)).Sum(f => Dec(Val(f, "Hjje")));
                return "<FpsqxxMx><Fpzl>" + q.GetAttribute("Dm") + "</Fpzl>"
                    + "<Hysq>" + string.Concat(q.GetAttribute("Hy").Split(',').Select(h => "<HysqMx>" + SecurityElement.Escape(h) + "</HysqMx>")) + "</Hysq>"
                    + "<Dzkpxe>" + q.GetAttribute("Dzkpxe") + "</Dzkpxe><Ychfpxe>" + ykje.ToString("0.00", CultureInfo.InvariantCulture)
                    + "</Ychfpxe><Hcsj>0</Hcsj><Hcsl>0</Hcsl><Hcje>0</Hcje><Ykpxe>" + q.GetAttribute("Ykpxe") + "</Ykpxe></FpsqxxMx>";
            })) + "</Fpsqxx>";
        }

        /// <summary>
        /// 开具发票：号码必须是该种类的当前号码，一张原票只能冲红一次；合计金额由明细计算（55、56 取价税合计）
        /// </summary>
        private string Kjfp(XmlNode req, XmlElement nsr)
        {
            string fpzl = Val(req, "Fpzl");
            XmlElement fpj = Current(fpzl);
            if (Val(req, "Fpdm") != "" && (Val(req, "Fpdm") != fpj.GetAttribute("Fpdm") || Val(req, "Fphm") != fpj.GetAttribute("Dqhm")))
                throw new JspException("1001", "发票号码不是当前号码，当前为" + fpj.GetAttribute("Fpdm") + "-" + fpj.GetAttribute("Dqhm"));
            if (Val(req, "Dyzsfpdm") != "" && state.SelectSingleNode("/Jsp/Ykfp/Fp[Dyzsfpdm='" + Val(req, "Dyzsfpdm") + "' and Dyzsfphm='" + Val(req, "Dyzsfphm") + "']") != null)
                throw new JspException("1006", "原发票已开具红字发票，不能重复冲红");
            decimal hjje = fpzl == "55" || fpzl == "56" ? Dec(Val(req, "Jshj"))
                : req.SelectNodes("Pmxx/*/Je").Cast<XmlNode>().Sum(j => Dec(j.InnerText));
            XmlElement fp = Record(req);
            Set(fp, "Fpdm", fpj.GetAttribute("Fpdm"));
            Set(fp, "Fphm", fpj.GetAttribute("Dqhm"));
            Set(fp, "Hjje", hjje.ToString("0.00", CultureInfo.InvariantCulture));
            Set(fp, "Jqbh", nsr.GetAttribute("Jqbh"));
            Set(fp, "Fjh", nsr.GetAttribute("Fjh"));
            Set(fp, "Nsrsbh", nsr.GetAttribute("Nsrsbh"));
            Set(fp, "Kprq", Now());
            Set(fp, "Zfbz", Val(req, "Dyzsfpdm") == "" ? "0" : "30");
            Set(fp, "Jym", ((uint)(Val(fp, "Fpdm") + Val(fp, "Fphm") + Val(fp, "Hjje") + Val(fp, "Kprq")).GetHashCode()).ToString().PadLeft(20, '0'));
            if (Val(fp, "Skdw") == "") Set(fp, "Skdw", nsr.GetAttribute("Nsrmc"));
            Use(fpj, 1);
            return El("SID22", "Kpjg", nsr.GetAttribute("Fwqzt") == "1" ? "0" : "1", "Fpzl", fpzl, "Fpdm", Val(fp, "Fpdm"), "Fphm", Val(fp, "Fphm"),
                "Zfbz", Val(fp, "Zfbz"), "Kprq", Val(fp, "Kprq"), "Hy", Val(fp, "Hy"), "Jym", Val(fp, "Jym"), "Jqbh", Val(fp, "Jqbh"),
                "Hjje", Val(fp, "Hjje"), "Fjh", Val(fp, "Fjh"), "Bz", Val(fp, "Bz"), "Kpr", Val(fp, "Kpr"), "Fhr", Val(fp, "Fhr"),
                "Skr", Val(fp, "Skr"), "Dyzsfpdm", Val(fp, "Dyzsfpdm"), "Dyzsfphm", Val(fp, "Dyzsfphm"));
        }

        /// <summary>
        /// 作废：已开发票标记作废；代码号码为空或为当前空白号码时作废当前空白发票并前进一号
        /// </summary>
        private string Zffp(XmlNode req)
        {
            string fpzl = Val(req, "Fpzl"), fpdm = Val(req, "Fpdm"), fphm = Val(req, "Fphm");
            XmlElement fpj = state.SelectSingleNode("/Jsp/Kc/Fpj[@Fpzl='" + fpzl + "' and @Syfs!='0']") as XmlElement;
            if ((fpdm == "" && fphm == "") || (fpj != null && fpdm == fpj.GetAttribute("Fpdm") && fphm == fpj.GetAttribute("Dqhm")))
            {
                fpj = Current(fpzl);
                XmlElement blank = (XmlElement)state.SelectSingleNode("/Jsp/Ykfp").AppendChild(state.CreateElement("Fp"));
                Set(blank, "Fpzl", fpzl);
                Set(blank, "Fpdm", fpj.GetAttribute("Fpdm"));
                Set(blank, "Fphm", fpj.GetAttribute("Dqhm"));
                Set(blank, "Hjje", "0.00");
                Set(blank, "Kprq", Now());
                Set(blank, "Zfbz", "20");
                Use(fpj, 1);
                return "";
            }
            XmlElement fp = Find(fpdm, fphm);
            if (Val(fp, "Zfbz") == "20") throw new JspException("1003", "发票已作废");
            Set(fp, "Zfbz", "20");
            Set(fp, "Zfsj", Now());
            return "";
        }

        private string SetPrint(XmlNode req)
        {
            XmlNode dysz = state.SelectSingleNode("/Jsp/Dysz");
            if (!req.HasChildNodes) return "<SETPRINT>" + dysz.InnerXml + "</SETPRINT>";
            foreach (XmlNode dy in req.SelectNodes("FpzlDy"))
            {
                XmlNode old = dysz.SelectSingleNode("FpzlDy[Fpzl='" + Val(dy, "Fpzl") + "']");
                if (old != null) dysz.RemoveChild(old);
                dysz.AppendChild(state.ImportNode(dy, true));
            }
            return "";
        }

        /// <summary>
        /// 开票统计：按分机号、发票种类统计正常和作废的正数、负数发票份数
        /// </summary>
        private string KpTj(XmlNode req)
        {
            string fpzl = Val(req, "Fpzl"), kssj = Val(req, "Kssj"), jssj = Val(req, "Jssj");
            var fps = state.SelectNodes("/Jsp/Ykfp/Fp").Cast<XmlElement>().Where(f => (fpzl == "" || Val(f, "Fpzl") == fpzl)
                && (kssj == "" || string.CompareOrdinal(Val(f, "Kprq"), kssj.PadRight(8).Substring(0, 8)) >= 0)
                && (jssj == "" || string.CompareOrdinal(Val(f, "Kprq").PadRight(8).Substring(0, 8), jssj.PadRight(8).Substring(0, 8)) <= 0));
            return "<QUERYKP><Fjkpxx>" + string.Concat(fps.GroupBy(f => Val(f, "Fjh")).Select(fj => "<FjkpxxMx><Fjh>" + fj.Key + "</Fjh>" + string.Concat(fj.GroupBy(f => Val(f, "Fpzl")).Select(z => El("Fpzl", "Fpzlbm", z.Key,
                    "Zczs", z.Count(f => Val(f, "Zfbz") != "20" && Dec(Val(f, "Hjje")) >= 0).ToString(),
                    "Zcfs", z.Count(f => Val(f, "Zfbz") != "20" && Dec(Val(f, "Hjje")) < 0).ToString(),
                    "Zfzs", z.Count(f => Val(f, "Zfbz") == "20" && Dec(Val(f, "Hjje")) >= 0).ToString(),
                    "Zffs", z.Count(f => Val(f, "Zfbz") == "20" && Dec(Val(f, "Hjje")) < 0).ToString()))) + "</FjkpxxMx>")) + "</Fjkpxx></QUERYKP>";
        }
        #endregion

        #region 状态
        /// <summary>
        /// 该种类当前可用的发票卷（第一卷有剩余份数的）
        /// </summary>
        private XmlElement Current(string fpzl)
        {
            XmlElement fpj = state.SelectSingleNode("/Jsp/Kc/Fpj[@Fpzl='" + fpzl + "' and @Syfs!='0']") as XmlElement;
            if (fpj == null) throw new JspException("3001", "无可用发票，请读入新票");
            return fpj;
        }

        /// <summary>
        /// 库存中该种类、代码、卷号的发票卷（收回的部分与原卷同号）
        /// </summary>
        private List<XmlElement> Volume(XmlNode req)
        {
            List<XmlElement> v = state.SelectNodes("/Jsp/Kc/Fpj[@Fpzl='" + Val(req, "Fpzl") + "' and @Fpdm='" + Val(req, "Fpdm") + "' and @Fpjh='" + Val(req, "Fpjh") + "']").Cast<XmlElement>().ToList();
            if (v.Count == 0) throw new JspException("3005", "发票卷不存在");
            return v;
        }

        /// <summary>
        /// 从发票卷当前号码起用掉 n 份
        /// </summary>
        private static void Use(XmlElement fpj, int n)
        {
            fpj.SetAttribute("Dqhm", (long.Parse(fpj.GetAttribute("Dqhm")) + n).ToString().PadLeft(8, '0'));
            fpj.SetAttribute("Syfs", (int.Parse(fpj.GetAttribute("Syfs")) - n).ToString());
        }

        /// <summary>
        /// 把待读入（或已分配）的发票卷全部移入库存，并列出
        /// </summary>
        private string MoveAll(string xpath, string sid, string none)
        {
            XmlNodeList list = state.SelectNodes(xpath);
            if (list.Count == 0) throw new JspException("3002", none);
            XmlNode kc = state.SelectSingleNode("/Jsp/Kc");
            StringBuilder sb = new StringBuilder("<" + sid + ">");
            foreach (XmlElement v in list)
            {
                sb.Append(El("Fpjxx", "Fpzl", v.GetAttribute("Fpzl"), "Fpdm", v.GetAttribute("Fpdm"), "Fpqshm", v.GetAttribute("Dqhm"), "Fpzs", v.GetAttribute("Syfs")));
                kc.AppendChild(v.ParentNode.RemoveChild(v));
            }
            return sb.Append("</" + sid + ">").ToString();
        }

        private XmlElement Record(XmlNode req)
        {
            XmlElement fp = (XmlElement)state.SelectSingleNode("/Jsp/Ykfp").AppendChild(state.CreateElement("Fp"));
            foreach (XmlNode n in req.ChildNodes) fp.AppendChild(state.ImportNode(n, true));
            return fp;
        }

        private XmlElement Find(string fpdm, string fphm)
        {
            XmlElement fp = state.SelectSingleNode("/Jsp/Ykfp/Fp[Fpdm='" + fpdm + "' and Fphm='" + fphm + "']") as XmlElement;
            if (fpdm == "" || fphm == "" || fp == null) throw new JspException("1002", "发票不存在");
            return fp;
        }

        private string Now()
        {
            long offset;
            long.TryParse(((XmlElement)state.SelectSingleNode("/Jsp/Nsr")).GetAttribute("Szpy"), out offset);
            return DateTime.Now.AddSeconds(offset).ToString("yyyyMMddHHmmss");
        }
        #endregion

        #region 报文
        private static string Val(XmlNode node, string name)
        {
            XmlNode n = node.SelectSingleNode(name);
            return n == null ? "" : n.InnerText.Trim();
        }

        private void Set(XmlElement fp, string name, string value)
        {
            XmlNode n = fp.SelectSingleNode(name) ?? fp.AppendChild(state.CreateElement(name));
            n.InnerText = value;
        }

        private static decimal Dec(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>
        /// 生成 &lt;name&gt;&lt;k&gt;v&lt;/k&gt;...&lt;/name&gt;
        /// </summary>
        private static string El(string name, params string[] kv)
        {
            StringBuilder sb = new StringBuilder("<" + name + ">");
            for (int i = 0; i + 1 < kv.Length; i += 2)
            {
                sb.Append("<" + kv[i] + ">" + SecurityElement.Escape(kv[i + 1]) + "</" + kv[i] + ">");
            }
            return sb.Append("</" + name + ">").ToString();
        }

        private static string Reply(string sid, string code, string msg, string body)
        {
            return "<?xml version=\"1.0\" encoding=\"GBK\"?><Service><Sid>" + sid + "</Sid><Err><Err_code>" + code + "</Err_code><Err_msg>"
                + SecurityElement.Escape(msg) + "</Err_msg></Err>" + body + "</Service>";
        }

        private class JspException : Exception
        {
            public string Code;
            public JspException(string code, string msg) : base(msg) { Code = code; }
        }
        #endregion
    }
}
