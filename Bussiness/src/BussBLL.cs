using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BLL.InvoiceBusiness;
using Model.login;
using Bussiness.Entity.invoice.synovex;
using BussinessTool;
using CommonInvX;
using Model;
using Common;

namespace Bussiness
{
    /// <summary>
    /// All members are static and share one request document (xmlDoc) and one reply document
    /// (retXml). Every call reloads and overwrites them, so two device calls must never overlap,
    /// and a reply must be read before the next call starts.
    /// </summary>
    public class BussBLL
    {
        /// <summary>
        /// 用于解析金税盘返回的xml数据
        /// </summary>
        public static XmlDocument xmlDoc = new XmlDocument();
        /// <summary>
        /// One COM object serves the whole process. OutMsg holds the reply of whichever call ran
        /// last on it.
        /// </summary>
        public static CommonInvEX comInterface = new CommonInvEXClass();
        /// <summary>
        /// This holds the parsed reply of the most recent call. The catch blocks in SaveFp and BLFp
        /// read it again to log the error text, so it must still hold the failed reply at that
        /// point.
        /// </summary>
        public static XmlDocument retXml;

        #region 创建实体对象

        /// <summary>
        /// 创建实体类的工厂方法
        /// </summary>
        /// <param name="fpzlbm">发票种类编码</param>
        /// <param name="p">控件</param>
        /// <param name="l">用户信息</param>
        public static Entity.invoice.FP CreatFP(string fpzlbm, Panel p, LoginInfo l)
        {
            // Maps an invoice kind code to the form entity that handles it. Any code not listed
            // here returns null, so callers must check the result before using it.
            switch (fpzlbm)
            {
                case MyEnumType.FPZLBM_3联:
                    return new GS_CQ_53(p, l, fpzlbm);
                case MyEnumType.FPZLBM_特殊发票:
                    return new DS_CQ_YSY(p, l, fpzlbm);
                case MyEnumType.FPZLBM_卷式:
                    return new DS_CQ_JP(p, l, fpzlbm);
               case MyEnumType.FPZLBM_普打190:
                    return new GS_CQ_90(p, l, fpzlbm);
                // Codes 501 and 502 share one entity class. The code itself is passed on, so the
                // class can still tell them apart.
                case "501":
                    return new GS_CQ_JCKDLY(p, l, fpzlbm);
                case "502":
                    return new GS_CQ_JCKDLY(p, l, fpzlbm);
                case MyEnumType.FPZLBM_JDCXSTYFP:
                    return new GS_CQ_JDCXSTYFP(p, l, fpzlbm);
                case MyEnumType.FPZLBM_ESCXSTYFP:
                    return new GS_CQ_ESCXSTYFP(p, l, fpzlbm);
                default:
                    return null;
            }
        }


        /// <summary>
        /// 根据行业名称创建对象
        /// </summary>
        /// <param name="fpzlbm">发票种类编码</param>
        /// <param name="hymc">行业名称</param>
        /// <param name="p">控件</param>
        /// <param name="l">用户信息</param>
        public static Entity.invoice.FP CreatFPByHY(string fpzlbm,string hymc, Panel p, LoginInfo l)
        {
            // Only kind "53" has an industry-specific variant. It is chosen when hymc appears in
            // MyEnumType.HY_Arr. Every other kind and industry falls through to CreatFP, including
            // a null result for unknown codes.
            if (fpzlbm.Equals(MyEnumType.FPZLBM_3联) &&  StringUtility.ValiContainsStr(MyEnumType.HY_Arr,hymc))
            {
                return new GS_CQ_53_DLHWYS(p, l, fpzlbm);
            }
            else
            {
                return CreatFP(fpzlbm, p, l);
            }
        }
        #endregion

        #region 业务接口内部调用方法
            /// <summary>
            /// 业务接口内部调用方法
            /// </summary>
            /// <param name="sid"></param>
            /// <param name="src"></param>
            public static void InterfaceInvoke(string sid, XmlDocument src)
            {
                // For the password request, the XML is kept out of the console and the log,
                // because it carries the old and new passwords.
                bool hideContent = sid == BussinessXmlID.SETPWD;
                Console.WriteLine("____________________________________________" + (hideContent ? "" : src.OuterXml));
                // XmlDocument does not override ToString, so this line prints the type name, not
                // the content. That is why it is printed even when hideContent is set.
                Console.WriteLine(src.ToString());
                // Only the business node is written to the log, not the whole envelope. A request
                // whose template lacks a node named sid is sent but not logged.
                XmlNode node = src.GetElementsByTagName(sid).Item(0);
                if(node!=null && !hideContent)
                Common.System_Log.WriteLog(node.OuterXml);
                Console.WriteLine("______写入________" + (hideContent ? "" : src.OuterXml));
                // The reply is not returned here. Callers read comInterface.OutMsg straight after
                // this call, before any other device call can replace it.
                comInterface.CommonInvoke(src.OuterXml);
            }

            /// <summary>
            /// 设置业务sid
            /// </summary>
            /// <param name="src"></param>
            /// <param name="sid"></param>
            public static void setBussId(ref XmlDocument src, string sid)
            {
                // The template must contain a "Sid" element. If it does not, Item(0) is null and
                // the next line throws NullReferenceException.
                XmlNode node = src.GetElementsByTagName("Sid").Item(0);
                node.InnerText = sid;
            }

        #endregion


        #region 服务器端业务

       
            /// <summary>
            /// 检查更新
            /// </summary>
            /// <param name="csbx"></param>
            /// <param name="dqbbh"></param>
            /// <param name="fbsj"></param>
            /// <returns></returns>
            public static string[] checkUpdate(string csbx, string dqbbh, string fbsj)
            {
                // The return value is null when the call fails or when no newer version exists. It
                // is a four-element array only when an update is offered.
                string[] ret = null;
                xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                string sid = BussinessXmlID.CHECKUPDATE;
                setBussId(ref xmlDoc, sid);
                XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                // This fills whichever of Csbx, Dqbbh and Fbsj the template provides. Other child
                // elements keep their template values. Iterating root throws if the template has
                // no CHECKUPDATE node.
                foreach (XmlNode node in root)
                {
                    switch (node.Name)
                    {
                        case "Csbx":
                            node.InnerText = csbx;
                            break;
                        case "Dqbbh":
                            node.InnerText = dqbbh;
                            break;
                        case "Fbsj":
                            node.InnerText = fbsj;
                            break;
                    }
                }
                InterfaceInvoke(sid, xmlDoc);
                retXml = XmlInterface.CreatXml(comInterface.OutMsg); ;
                //返回为空为成功
                if (checkReturn(retXml) == "")
                {
                    //0  新版本地址
                    //1 新版本标识符:1为有新版本;0为无新版本
                    //2 新版本版本号   
                    //3 新版本发布时间
                    ret = new string[4];
                    // Results are stored by position: index 0 is the download address, 1 is the
                    // update flag, 2 is the version number and 3 is the release time. This lets
                    // callers use the array without knowing the element names.
                    XmlNode xn = retXml.GetElementsByTagName(sid).Item(0);
                    // If the reply has no business node, the array is returned with all four slots
                    // null. This happens before the flag test below, so callers can receive a
                    // non-null array that has no values.
                    if (xn == null) return ret;
                    foreach (XmlNode node in xn.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Xbbs":
                                ret[1] = node.InnerText;
                                break;
                            case "Xbbh":
                                ret[2] = node.InnerText;
                                break;
                            case "Fbsj":
                                ret[3] = node.InnerText;
                                break;
                            case "Xzdz":
                                ret[0] = node.InnerText;
                                break;

                        }
                    }
                    // Only the exact text "1" counts as "new version available". Values such as
                    // "0", empty or missing turn the result into null.
                    if (ret[1] != "1") ret = null;
                }

                return ret;
            } 
        #endregion


        #region 金税盘业务
            /// <summary>
            /// 打开金税盘接口
            /// </summary>
            /// <returns></returns>
            public static string OpenJSP()
            {
                string ret = "";     
                // Opening the connection takes no request XML. The result is read from OutMsg like
                // every other call: empty means success, otherwise it is the error text.
                comInterface.ConnectInv();
                retXml = XmlInterface.CreatXml(comInterface.OutMsg);;
                ret = checkReturn(retXml);
                return ret;
            }

            /// <summary>
            /// 关闭金税盘接口
            /// </summary>
            /// <returns></returns>
            public static string CloseJSP()
            {
                string ret = "";
                // This mirrors OpenJSP. The return value is empty on success, or the error text
                // from the reply's Err node.
                comInterface.DisConnectInv();
                retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                ret = checkReturn(retXml);
                return ret;
            }

           
            /// <summary>
            /// 设置参数（地址，开票机编号，缓存文件路径）
            /// </summary>
            /// <param name="fwqdz"></param>
            /// <param name="kprjcsbh"></param>
            /// <returns></returns>
            public static string SetParameter(string fwqdz, string kprjcsbh, string rjbbh,LoginInfo info)
            {
                // SetParameter sends the server address, terminal number and software version from
                // the arguments. It takes the taxpayer number, extension number and interface path
                // from info, so info must already be filled, for example by GetInfo.
                string ret = "";
                xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                string sid = BussinessXmlID.SETPARAM;
                setBussId(ref xmlDoc, sid);
                XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                // If the template has no SETPARAM node, no field is filled, but the bare request
                // is still sent.
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Fwqdz":
                                node.InnerText = fwqdz;
                                break;
                            case "Kprjcsbh":
                                node.InnerText = kprjcsbh;
                                break;
                            case "Rjbbh":
                                node.InnerText = rjbbh;
                                break;
                            case "Nsrsbh":
                                node.InnerText = info.Nsr_SBH;
                                break;
                            case "Fjh":
                                node.InnerText = info.Jsp_Fjh;
                                break;
                            case "Lj":
                                // The interface path is logged because it is read from LoginInfo
                                // rather than passed in. This makes a wrong path visible in the
                                // log.
                                string jsplj = info.Jspjklj;
                                node.InnerText = jsplj;
                                Common.System_Log.WriteLog("Lj" + node.InnerText);
                                break;

                        }
                    }
                }
                InterfaceInvoke(sid, xmlDoc);
                retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                ret = checkReturn(retXml);
                return ret;

            }

            /// <summary>
            /// 更新限额
            /// </summary>
            /// <returns></returns>
            public static string UpdateXe()
            {
                string ret = "";
                xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                string sid = BussinessXmlID.UpdateXe;
                setBussId(ref xmlDoc, sid);
                // This request carries only the Sid and has no body fields. The device works out
                // the new limits itself.
                InterfaceInvoke(sid, xmlDoc);

                retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                ret = checkReturn(retXml);
                return ret;

            }

        #endregion


            #region 金税盘业务 
                /// <summary>
                /// 底层操作：获取纳税人相关信息
                /// </summary>
                /// <param name="sid">G12</param>
                /// <param name="info"></param>
                public static void GetInfo(string sid,ref LoginInfo info)
                {
                    // Any failure inside this method is only logged. Afterwards info may be partly
                    // filled, with the fields parsed before the failure set and the rest
                    // unchanged.
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);

                    try
                    {
                        //插入SID节点内容
                        XmlNodeList list = xmlDoc.GetElementsByTagName("Sid");
                        // The Sid is set by hand here, the same way setBussId does it.
                        XmlNode xn = list.Item(0);
                        xn.InnerText = sid;

                        //调用接口
                        InterfaceInvoke(sid, xmlDoc);

                        retXml = XmlInterface.CreatXml(comInterface.OutMsg);

                        // The reply is not checked with checkReturn. If the device returned an
                        // error and the reply has no node named sid, xmllist[0] is null and the
                        // failure ends in the catch block below.
                        XmlNodeList xmllist = retXml.GetElementsByTagName(sid);
                        foreach (XmlNode node in xmllist[0])
                        {
                            switch (node.Name)
                            {
                                //服务器地址
                                case "Fwqdz":
                                    info.Server_ip = node.InnerText;
                                    break;
                                //与服务器连接状态0：未连接 1：已连接
                                case "Fwqzt":
                                    info.Server_Zt = node.InnerText;
                                    break;
                                //编号
                                case "Fjh":
                                    info.Jsp_Fjh = node.InnerText;
                                    break;
                                //机器编号
                                case "Jqbh":
                                    info.Jsp_Jqbh = node.InnerText;
                                    break;
                                //金税盘版本号
                                case "Jspbbh":
                                    info.Jsp_Bbh = node.InnerText;
                                    break;
                                //分机数量
                                case "Fjsl":
                                    info.Jsp_Fjs = node.InnerText;
                                    break;
                                //纳税人名称
                                case "Nsrmc":
                                    info.Nsr_skfmc = node.InnerText;
                                    break;
                                //纳税人识别号
                                case "Nsrsbh":
                                    info.Nsr_SBH = node.InnerText;
                                    break;
                                //主管税务机关名称
                                case "Zgswjgmc":
                                    info.Nsr_SWJGMC = node.InnerText;
                                    break;
                                //税务机关代码
                                case "Zgswjgdm":
                                    info.Nsr_SWJGDM = node.InnerText;
                                    break;
                                //工商登记号
                                case "Gsdjh":
                                    info.Nsr_GSDJH = node.InnerText;
                                    break;
                                //开户银行
                                case "Khyh":
                                    info.Nsr_KHYHMC = node.InnerText;
                                    break;
                                //开户账号
                                case "Khzh":
                                    info.Nsr_KHYHZH = node.InnerText;
                                    break;                                                             
                                //单位注册地址
                                case "Djzcdz":
                                    info.Nsr_DJZCDZ = node.InnerText;
                                    break;
                                //金税盘时间
                                case "Jspsj":
                                    // The clock value sent by the device is not parsed. Time_Now
                                    // is set to the local machine time at the moment the reply is
                                    // read.
                                    info.Time_Now = DateTime.Now;
                                    break;
                                //发票申领情况
                                case "Fpsqxx":
                                    // The count is taken from the child nodes so that getFpsqxx
                                    // can size its arrays. It includes every child node, such as
                                    // comments or whitespace nodes if the parser keeps them, so it
                                    // must match what getFpsqxx walks.
                                    int count = node.ChildNodes.Count;
                                    getFpsqxx(ref info, node, count);
                                    break;
                            }
                        }

                    }
                    catch (Exception)
                    {
                        Common.System_Log.WriteLog("获取纳税人信息失败!");
                    }
                }

                //设置时钟  M7
                public static string SetClock(string jspsj)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.SETCLOCK;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    root.FirstChild.InnerText = jspsj;
                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                //查询接口状态 
                public static string GetClock()
                {
                    string ret = "";
                    string result = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.QUERYINTERFACESTATUS;
                    setBussId(ref xmlDoc, sid);
                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    if (ret == "")
                    {  
                        //0 接口状态，0 代表终止，1 代表上线，2 代表下线中
                        //1 服务器状态，0 未连接，1 已连接
                        //2 时钟状态，0 未设置，1 已设置
                        //3 参数状态，0 未设置，1 已设置
                        //4 纳税人税号，税控系可使用的纳税人税号，税控系不可用时，值为 0
                        //5 代理公司税号，税控系可使用的税号，税控系不可用时，值为 0
                        //6 代开税号，如果是代开状态，值为代开票号税号，非代开过程时，值为 0
                        //7 票样设置状态，1：已设置；0：未设置；2：不需要设置。
                        //8 报税服务器状态，0：未连接；1：已连接。
                        //9 最后报税时间
                        //10 服务器时间
                        //11 金税盘时间
                        XmlNode node = retXml.GetElementsByTagName(BussinessXmlID.QUERYINTERFACESTATUS).Item(0);
                        // This picks child index 10, the server time in the list above, by
                        // position rather than by name. If the device sends fewer than 11
                        // children, or in another order, this throws or returns the wrong field.
                        result = node.ChildNodes[10].InnerText;
                        return result;
                    }

                    return ret;
                }

               
                //修改密码  U6
                public static string SetPwd(string ysmm, string xsmm)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.SETPWD;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Ysmm":
                                node.InnerText = ysmm;
                                break;
                            case "Xsmm":
                                node.InnerText = xsmm;
                                break;
                        }
                    }
                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                //U7
                public static string SetPrint(string fpzln, string dyjmcn, string x, string y)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.SETPRINT;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    // The template's children are cleared, so the request holds exactly one FpzlDy
                    // block built below and no leftover template defaults.
                    root.RemoveAll();

                    XmlNode fpzlNode = xmlDoc.CreateElement("FpzlDy");

                    XmlNode fPzlNode_fpzl= xmlDoc.CreateElement("Fpzl");
                    fPzlNode_fpzl.InnerText = fpzln;
                    fpzlNode.AppendChild(fPzlNode_fpzl);

                    XmlNode fPzlNodedyjmc = xmlDoc.CreateElement("Dyjmc");
                    fPzlNodedyjmc.InnerText = dyjmcn;
                    fpzlNode.AppendChild(fPzlNodedyjmc);

                    XmlNode fPzlNodesppyl = xmlDoc.CreateElement("Sppyl");
                    fPzlNodesppyl.InnerText = x;
                    fpzlNode.AppendChild(fPzlNodesppyl);

                    XmlNode fPzlNodedyczpyl = xmlDoc.CreateElement("Czpyl");
                    fPzlNodedyczpyl.InnerText = y;
                    fpzlNode.AppendChild(fPzlNodedyczpyl);

                    root.AppendChild(fpzlNode);

                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                //U8
                public static List<string[]> GetPrint(string[] fpzls)
                {
                    // The return value is null on failure. On success it is a list with one
                    // four-element array per invoice kind: kind, printer name, horizontal offset,
                    // vertical offset.
                    List<string[]> list = null;
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.SETPRINT;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    // An empty body is what marks this as a query and not a change, so every
                    // template child is removed before sending.
                    root.RemoveAll();

                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    if (ret == "")
                    {
                        list = new List<string[]>();
                        XmlNode node = retXml.GetElementsByTagName(sid).Item(0);
                        foreach (XmlNode fpzlnode in node.ChildNodes)
                        {
                            // A kind whose reply lacks one of the four fields leaves that slot
                            // null.
                            string[] tempStr = new string[4];
                            foreach (XmlNode child in fpzlnode)
                            {
                                switch (child.Name)
                                {
                                    case "Fpzl":
                                        tempStr[0] = child.InnerText;
                                        break;
                                    case "Dyjmc":
                                        tempStr[1] = child.InnerText;
                                        break;
                                    case "Sppyl":
                                        tempStr[2] = child.InnerText;
                                        break;
                                    case "Czpyl":
                                        tempStr[3] = child.InnerText;
                                        break;

                                }
                            }
                            list.Add(tempStr);
                        }
                    }
                    return list;
                }

                //B1
                /// <summary>
                /// 获取号码
                /// </summary>
                /// <param name="fl"></param>
                /// <returns></returns>
                public static bool GetFPDMHM(ref WLFP_FPFL fl)
                {
                    // This fetches the next usable invoice code and number for fl.Fpzlbm and
                    // writes them into fl. It returns false when the device reports an error, an
                    // exception is thrown, or the fetch after voiding an audited number fails.
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    try
                    {
                        string sid=BussinessXmlID.GETCURRFPDMHM;
                        setBussId(ref xmlDoc, sid);
                        XmlNodeList dmhmNode = xmlDoc.GetElementsByTagName(sid);
                        // The invoice kind goes into the first child of the request node. The
                        // template must list Fpzl first.
                        XmlNode xn = dmhmNode.Item(0).FirstChild;
                        xn.InnerText = fl.Fpzlbm;

                        InterfaceInvoke(sid, xmlDoc);

                        retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                        string ret = checkReturn(retXml);
                        // On a device error, fl is left unchanged and false is returned without
                        // logging the error text.
                        if (ret != "") return false;

                        XmlNodeList list = retXml.GetElementsByTagName(BussinessXmlID.GETCURRFPDMHM);
                        Common.System_Log.WriteLog(retXml.OuterXml);
                        foreach (XmlNode node in list.Item(0))
                        {
                            switch (node.Name)
                            {
                                case "Fpdm":
                                    fl.Fpdm = node.InnerText;
                                    break;

                                case "Fphm":
                                    fl.Fphm = node.InnerText;
                                    break;
                            }
                        }

                        //检查此发票是否为已审核状态 1 已审核
                        if (AccessBLL.CheckYssh(fl.Fpdm,fl.Fphm)>0)
                        {
                            //金税盘与网络不一致，进行作废
                            ZfFp(fl.Fpzlbm,"","");
                            //再次获取可使用的发票代码和号码
                            return GetFPDMHM(ref fl);
                        }

                    }
                    catch (Exception ex)
                    {
                        Common.System_Log.WriteLog(Common.System_Log.LogType.SYSTEM_ERROR, "获取发票代码号码发生异常", ex);
                        return false;
                    }
                    return true;
                }

              

                /// <summary>
                /// 获取发票申请信息
                /// </summary>
                /// <param name="tinfo"></param>
                /// <param name="en"></param>
                /// <param name="count"></param>
                public static void getFpsqxx(ref LoginInfo tinfo,XmlNode en,int count)
                {
                    // Both arrays are sized by count and filled by position. If en has more
                    // children than count, the indexing throws. If it has fewer, the trailing
                    // entries stay null.
                    WLFP_NSR_QX[] list = new WLFP_NSR_QX[count];
                    WLFP_FPFL[] fpflList = new WLFP_FPFL[count];
                    int i = 0;
                    foreach (XmlNode node in en.ChildNodes)
                    {
                        Common.System_Log.WriteLog(node.Name);
                        WLFP_NSR_QX model = new WLFP_NSR_QX();
                        WLFP_FPFL fpfl = new WLFP_FPFL();
                        // A child without a Fpzl element leaves both models with no kind code, but
                        // they are still stored.
                        foreach (XmlNode n in node.ChildNodes)
                        {
                            switch (n.Name)
                            {
                                //发票种类
                                case "Fpzl":
                                    model.FPZLBM = n.InnerText;
                                    fpfl.Fpzlbm = n.InnerText;
                                    break;
                                //定期开票限额
                                case "Dzkpxe":
                                    // Convert.ToDecimal throws on empty or non-numeric text. That
                                    // exception propagates to GetInfo's catch, so the request
                                    // lists on tinfo are never assigned.
                                    model.DZKPXE = Convert.ToDecimal(n.InnerText);
                                    break;
                                //月开票限额
                                case "Ykpxe":
                                    model.YKPXE = Convert.ToDecimal(n.InnerText);
                                    break;
                                //本月已开票金额
                                case "Ychfpxe":
                                    model.BYCHZJE = Convert.ToDecimal(n.InnerText);
                                    break;
                                //发票种类申请开票时间
                                case "Hcsj":
                                    // The application time is also parsed as a decimal. The value
                                    // must be purely numeric.
                                    model.HCSJ = Convert.ToDecimal(n.InnerText);
                                    break;
                                //发票种类申请份数 合并打印模式下为发票卷份数
                                case "Hcsl":
                                    model.HCZS = Convert.ToDecimal(n.InnerText);
                                    break;
                                //发票种类申请最大发票份数 合并打印模式下为每卷总份数
                                case "Hcje":
                                    model.HCKPXE = Convert.ToDecimal(n.InnerText);
                                    break;
                                //行业申请
                                case "Hysq":
                                    // Industry names are kept in reply order. The same array
                                    // instance is shared by both models.
                                    string[] hy = new string[n.ChildNodes.Count];
                                    int j=0;
                                    foreach (XmlNode child in n.ChildNodes)
                                    {
                                        hy[j] = child.InnerText;
                                        j++;
                                    }
                                    model.HY_MC = hy;
                                    fpfl.Hymc = hy;
                                    break;
                            }
                        }
                        list[i] = model;
                        fpflList[i] = fpfl;
                        i++;
                    }                    
                    // Both lists are replaced only after every entry has parsed. A failure
                    // part-way leaves the previous lists on tinfo.
                    tinfo.Login_nsr_qx = list;
                    tinfo.Login_nsr_fpfl = fpflList;
                }

                /// <summary>
                /// 查询发票
                /// </summary>
                /// <param name="fpdm"></param>
                /// <param name="fphm"></param>
                /// <param name="fpk"></param>
                /// <param name="mxlist"></param>
                /// <returns></returns>
                public static string QueryFp(string fpdm, string fphm, ref WLFP_FPK fpk, ref List<WLFP_FPK_MX> mxlist)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    WLFP_FPK temp = new WLFP_FPK();
                    List<WLFP_FPK_MX> mxt = new List<WLFP_FPK_MX>();

                    string sid=BussinessXmlID.QUERYFP;
                    try
                    {
                        XmlNodeList fpt = xmlDoc.GetElementsByTagName("Sid");
                        XmlNode fpsidNode = fpt.Item(0);
                        fpsidNode.InnerText = sid;
                        XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                        // Kinds are tried in this order. For example, an invoice of kind "53"
                        // costs three device calls, for "51", "50" and "53". A kind not in this
                        // list is never found.
                        string[] zlArr = { "51", "50", "53", "90", "55", "56", "57", "58", "59" };
                        foreach (string s in zlArr)
                        {
                            // The same request document is reused on each pass. Only Fpzl changes
                            // between attempts, and code and number are rewritten with the same
                            // values.
                            foreach (object child in root.ChildNodes)
                            {
                                XmlNode node = (XmlNode)child;

                                switch (node.Name)
                                {
                                    case "Fpzl":
                                        node.InnerText = s;
                                        break;
                                    case "Fpdm":
                                        node.InnerText = fpdm;
                                        break;
                                    case "Fphm":
                                        node.InnerText = fphm;
                                        break;

                                }
                            }

                            InterfaceInvoke(sid, xmlDoc);

                            retXml = XmlInterface.CreatXml(comInterface.OutMsg);

                            ret = checkReturn(retXml);
                            if (ret != "")
                            {

                                // A failed attempt moves on to the next kind. ret keeps the error
                                // from the last kind tried, and that text is logged and returned
                                // if none succeed.
                                continue;

                            }
                            else
                            {
                                break;
                            }
                        }
                        if (ret != "")
                        {
                            Common.System_Log.WriteLog("没有找到发票,发票代码:" + fpdm + "发票号码:" + fphm + "||" + ret);
                            return ret;
                        }
                        
                        // This parses the reply of the successful attempt, which is still in
                        // retXml.
                        XmlNodeList list = retXml.GetElementsByTagName(sid);

                        foreach (object child in list.Item(0))
                        {

                            XmlNode node = (XmlNode)child;

                                switch (node.Name)
                                {
                                    case "Fpzl":
                                        temp.FPZL_DM = node.InnerText;
                                        break;
                                    case "Fpdm":
                                        temp.FP_DM = node.InnerText;
                                        break;
                                    case "Fphm":
                                        temp.FPHM = node.InnerText;
                                        break;
                                    case "Zfbz":
                                        // The void flag from the device is stored as the invoice
                                        // status code.
                                        temp.FPZT_DM = node.InnerText;
                                        break;
                                    case "Kprq":
                                        temp.KPRQ = node.InnerText;
                                        break;
                                    case "Hy":
                                        temp.HYMC = node.InnerText;
                                        break;
                                    case "Jym":
                                        temp.Jym = node.InnerText;
                                        break;
                                    case "Jqbh":
                                        temp.Jqbh = node.InnerText;
                                        break;
                                    case "Fkdw":
                                        temp.FKFMC = node.InnerText;
                                        break;
                                    case "Fkdwsbh":
                                        temp.FKFSBH = node.InnerText;
                                        break;
                                    case "Hjje":
                                        temp.HJJE = node.InnerText;
                                        break;
                                    case "Skdw":
                                        temp.SKFMC = node.InnerText;
                                        break;
                                    case "Nsrsbh":
                                        temp.NSRSBH = node.InnerText;
                                        break;
                                    case "Fjh":
                                        temp.Fjh = node.InnerText;
                                        break;
                                    case "Bz":
                                        temp.BZ = node.InnerText;
                                        break;
                                    case "Kpr":
                                        temp.KPR = node.InnerText;
                                        break;
                                    case "Fhr":
                                        temp.Fhr = node.InnerText;
                                        break;
                                    case "Skr":
                                        temp.Skr = node.InnerText;
                                        break;
                                    case "Tydh":
                                        temp.Tydh = node.InnerText;
                                        break;
                                    case "Ysgjmc":
                                        temp.YSGJ = node.InnerText;
                                        break;
                                    case "Shsj":
                                        temp.SHKHSJ = node.InnerText;
                                        break;
                                    case "Zhg":
                                        temp.ZHG = node.InnerText;
                                        break;
                                    case "Xhg":
                                        temp.XHG = node.InnerText;
                                        break;
                                    case "Jfd":
                                        temp.JFD = node.InnerText;
                                        break;
                                    case "Gsdjh":
                                        temp.GSDJH = node.InnerText;
                                        break;
                                    case "Khyh":
                                        temp.Khyh = node.InnerText;
                                        break;
                                    case "Khzh":
                                        temp.Khzh = node.InnerText;
                                        break;

                                    case "Dyzsfpdm":
                                        temp.BCHDM = node.InnerText;
                                        break;
                                    case "Dyzsfphm":
                                        temp.BCHHM = node.InnerText;
                                        break;
                                    case "Pmxx":
                                        // The detail list is cleared and refilled here, so only
                                        // the last Pmxx block in the reply remains.
                                        getPmxx(node, ref mxt);
                                        break;

                                }
                        }
                     
                    }
                    catch (Exception ex)
                    {
                        ret = "查询发票失败,错误原因为：" + ex.Message;
                    }
                    // These assignments run even after an exception, so callers receive whatever
                    // was parsed before the failure, together with the error text.
                    fpk = temp;
                    mxlist = mxt;
                    return ret;
                }

                /// <summary>
                /// 获取品名信息
                /// </summary>
                /// <param name="e"></param>
                /// <param name="fpmx"></param>
                /// <returns></returns>
                public static void getPmxx(XmlNode e,ref List<WLFP_FPK_MX> fpmx)
                {
                    // This clears existing entries first, so a reply with several Pmxx blocks
                    // keeps only the last one.
                    fpmx.Clear();
                    foreach (XmlNode node in e.ChildNodes)
                    {
                        WLFP_FPK_MX model = new WLFP_FPK_MX();
                        // This logs the name of the parent block once per detail line, not the
                        // line itself.
                        Common.System_Log.WriteLog(e.Name);
                        foreach (XmlNode n in node.ChildNodes)
                        {
                            switch (n.Name)
                            {
                                //序号
                                case "Xh":
                                    model.XH = n.InnerText;
                                    break;
                                //名称
                                case "Pm":
                                    model.PMMC = n.InnerText;
                                    break;
                                //规格型号
                                case "Ggxh":
                                    model.Ggxh = n.InnerText;
                                    break;
                                //单位
                                case "Jldw":
                                    model.JLDWMC = n.InnerText;
                                    break;
                                //税种税目
                                case "Szsm":
                                    model.Szsm = n.InnerText;
                                    break;
                                //单价
                                case "Dj":
                                    model.DJ = n.InnerText;
                                    break;
                                //数量
                                case "Sl":
                                    model.Sl = n.InnerText;
                                    break;
                                //金额
                                case "Je":
                                    model.JE = n.InnerText;
                                    break;
                            }
                        }
                        // Every child of the block becomes one detail row, even when it contains
                        // none of the known fields.
                        fpmx.Add(model);
                    }
                }

                /// <summary>
                /// 获取发票存量
                /// </summary>
                /// <returns></returns>
                public static List<string[]> getFPCL()
                {
                    // The return value is null on a device error. Otherwise it is a list with one
                    // string array per stock entry.
                    List<string[]> list = null;
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.QUERYFPSTOCK;
                    try
                    {
                        XmlNodeList fpsidlist = xmlDoc.GetElementsByTagName("Sid");
                        XmlNode fpsidNode = fpsidlist.Item(0);
                        fpsidNode.InnerText = sid;

                        InterfaceInvoke(sid, xmlDoc);

                        retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                        string ret = checkReturn(retXml);
                        if (ret != "")
                        {
                            Common.System_Log.WriteLog("【获取发票存量失败】"+ret);
                            return null;
                        }


                        list = new List<string[]>();
                        XmlNodeList fplist = retXml.GetElementsByTagName(sid);

                        foreach (XmlNode node in fplist.Item(0))
                        {
                            // Stock fields are taken by position, not by name, so their meaning
                            // depends on the device's element order. A sixth field would overflow
                            // the five-slot array, and the query then fails as a whole.
                            string[] fields = new string[5];
                            int i = 0;
                            foreach (XmlNode n in node)
                            {
                                fields[i] = n.InnerText;
                                i++;
                            }
                            list.Add(fields);
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        Common.System_Log.WriteLog(Common.System_Log.LogType.SYSTEM_ERROR, "【获取发票存量失败】", ex);
                        return null;
                    }
                    return list;
                }

                /// <summary>
                /// 开票统计
                /// </summary>
                /// <param name="nsrmc"></param>
                /// <param name="nsrsbh"></param>
                /// <param name="fpzlbm"></param>
                /// <param name="fjh"></param>
                /// <param name="kssj"></param>
                /// <param name="jssj"></param>
                /// <param name="fpzt"></param>
                /// <param name="fjxxlist"></param>
                /// <returns></returns>
                public static string KpTj(string nsrmc, string nsrsbh,string fpzlbm,string fjh,string kssj,string jssj,string fpzt,ref List<WLFP_Fjkpxx> fjxxlist)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.QUERYKP;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);

                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Nsrmc":
                                node.InnerText = nsrmc;
                                break;
                            case "Nsrsbh":
                                node.InnerText =nsrsbh;
                                break;
                            case "Fpzl":
                                node.InnerText = fpzlbm;
                                break;
                            case "Fjh":
                                node.InnerText = fjh;
                                break;
                            case "Kssj":
                                node.InnerText = kssj;
                                break;
                            case "Jssj":
                                node.InnerText = jssj;
                                break;
                            case "Fpzt":
                                node.InnerText = fpzt;
                                break;
                        }
                    }

                    InterfaceInvoke(sid, xmlDoc);
                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    if (ret != "") return ret;

                    XmlNode xr = retXml.GetElementsByTagName(sid).Item(0);
                    if (xr != null)
                    {
                        // Per-extension data is read from the last child of the reply node. Any
                        // other children, such as echoed query fields, are ignored.
                        XmlNode xx = xr.LastChild;
                       
                        

                        foreach (XmlNode node in xx.ChildNodes)
                        {
                            WLFP_Fjkpxx model = new WLFP_Fjkpxx();
                            // The extension number is taken from each entry's first child by
                            // position.
                            model.Fjh=node.FirstChild.InnerText;
                            foreach (XmlNode n in node)
                            {
                                // Only Fpzl children contribute. Each one becomes a KpxxFpzl with
                                // four ranges of normal and void counts.
                                if (n.Name != "Fpzl")
                                {
                                    continue;
                                }
                                else
                                {
                                    
                                    //发票种类
                                    KpxxFpzl kx = new KpxxFpzl();
                                    foreach (XmlNode m in n)
                                    {
                                        // A new pair is allocated for each field, so the four
                                        // range arrays do not share storage. Each pair holds the
                                        // start value from the first child and the end value from
                                        // the last child.
                                        string[] range = new string[2];
                                        switch (m.Name)
                                        {
                                            case "Fpzlbm":
                                                kx.Fpzlbm = m.InnerText;
                                                break;
                                            case "Zczs":
                                                //开始份数
                                                range[0] = m.FirstChild.InnerText;
                                                //结束份数
                                                range[1] = m.LastChild.InnerText;
                                                kx.Zczs = range;
                                                break;
                                            case "Zcfs":
                                                //开始份数
                                                range[0] = m.FirstChild.InnerText;
                                                //结束份数
                                                range[1] = m.LastChild.InnerText;
                                                kx.Zcfs = range;
                                                break;
                                            case "Zfzs":
                                                //开始份数
                                                range[0] = m.FirstChild.InnerText;
                                                //结束份数
                                                range[1] = m.LastChild.InnerText;
                                                kx.Zfzs = range;
                                                break;
                                            case "Zffs":
                                                //开始份数
                                                range[0] = m.FirstChild.InnerText;
                                                //结束份数
                                                range[1] = m.LastChild.InnerText;
                                                kx.Zffs = range;
                                                break;
                                        }
                                    }                                  
                                    // model.Fpzl must already be created by WLFP_Fjkpxx's
                                    // constructor, because this method never assigns it.
                                    model.Fpzl.Add(kx);
                                }
                            }
                            fjxxlist.Add(model);
                        }
                    }
                    //返回为空为成功
                    return ret;
                }

                //保存发票
                /// 0:成功  1:发票已使用  2:其他失败原因
                public static string SaveFp(ref WLFP_FPK fpk, ref List<WLFP_FPK_MX> mxlist)
                {

                    string ret = "2";
                    
                    string sid=BussinessXmlID.KJFP;
                    try
                    {
                        // The request is built into the shared xmlDoc, which InterfaceInvoke then
                        // sends. This call also changes some fields of fpk for kinds 55 and 56.
                        SetSaveFPXMLFormat(ref fpk, ref mxlist, sid);
                        InterfaceInvoke(sid, xmlDoc);

                        retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                        string err = checkReturn(retXml);
                        if (err != "")
                        {
                            Common.System_Log.WriteLog("【金税盘】保存发票失败：" + err);
                            return err;
                        }

                        XmlNodeList list = retXml.GetElementsByTagName(sid);
                        XmlNode xcn = list.Item(0);
                        // The result code is read from the reply's first child by position, before
                        // the named fields below are parsed.
                        ret = xcn.FirstChild.InnerText;
                        foreach (XmlNode node in xcn)
                        {
                            switch (node.Name)
                            {
                                case "Fpzl":
                                    fpk.FPZL_DM = node.InnerText;
                                    break;
                                case "Fpdm":
                                    fpk.FP_DM = node.InnerText;
                                    break;
                                case "Fphm":
                                    // With a string argument, the numeric format has no effect,
                                    // and the number text is stored as the device sent it.
                                    fpk.FPHM = string.Format("{0:00000000}", node.InnerText);
                                    break;
                                case "Zfbz":
                                    fpk.FPZT_DM = node.InnerText;
                                    break;
                                case "Kprq":
                                    fpk.KPRQ = node.InnerText;
                                    break;
                                case "Hy":
                                    fpk.HYMC = node.InnerText;
                                    break;
                                case "Jym":
                                    fpk.Jym = node.InnerText;
                                    break;
                                case "Jqbh":
                                    fpk.Jqbh = node.InnerText;
                                    break;
                                case "Hjje":
                                    fpk.HJJE = node.InnerText;
                                    break;
                                case "Fjh":
                                    fpk.Fjh = node.InnerText;
                                    break;
                                case "Bz":
                                    fpk.BZ = node.InnerText;
                                    break;
                                case "Kpr":
                                    fpk.KPR = node.InnerText;
                                    break;
                                case "Fhr":
                                    fpk.Fhr = node.InnerText;
                                    break;
                                case "Skr":
                                    fpk.Skr = node.InnerText;
                                    break;
                                case "Dyzsfpdm":
                                    fpk.BCHDM = node.InnerText;
                                    break;
                                case "Dyzsfphm":
                                    fpk.BCHHM = node.InnerText;
                                    break;
                                // A non-empty amount including tax overrides Hjje. When Jshj comes
                                // after Hjje in the reply, the total stored is the amount
                                // including tax.
                                case "Jshj":
                                    if (node.InnerText.Length > 0)
                                    {
                                        fpk.HJJE = node.InnerText;
                                    }
                                    break;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error text is taken again from retXml. If the failure happened
                        // before a new reply was parsed, this is the previous call's reply.
                        Common.System_Log.WriteLog(Common.System_Log.LogType.SYSTEM_ERROR, "【金税盘】保存发票失败：" + checkReturn(retXml), ex);
                        return ret;
                    }
                    return ret;
                }




                /// <summary>
                /// 设置保存发票XML格式
                /// </summary>
                /// <param name="fpk"></param>
                /// <param name="mxlist"></param>
                /// <param name="sid"></param>
                /// <returns></returns>
                public static XmlDocument SetSaveFPXMLFormat(ref WLFP_FPK fpk, ref List<WLFP_FPK_MX> mxlist, string sid)
                {
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    XmlNodeList list = xmlDoc.GetElementsByTagName("Sid");
                    XmlNode xn = list.Item(0);
                    xn.InnerText = sid;

                    XmlNodeList fpList = xmlDoc.GetElementsByTagName(sid);
                    XmlNode fpRoot = fpList.Item(0);
                    XmlNode pmxxNode = null;


                    string shkhsj = fpk.SHKHSJ;
                    string tfkfmc = fpk.FKFMC;
                    string tfkfsbh = fpk.FKFSBH;
                    // For kind 53 in one of the HY_Arr industries, the buyer name and number
                    // elements carry the payer and payee address fields, and the delivery time is
                    // sent empty.
                    if (fpk.FPZL_DM.Equals(MyEnumType.FPZLBM_3联) && StringUtility.ValiContainsStr(MyEnumType.HY_Arr, fpk.HYMC))
                    {
                        shkhsj = "";
                        tfkfmc = fpk.FKDWDZ;
                        tfkfsbh = fpk.SKDWDZ;
                    }
                    //交通专用发票要这样处理
                    string FKFSBH = "";//01税总号码
                    string CLLX = "";//02车辆类型
                    string CLSBDH = "";//09车辆识别代号
                    string cpxh = "";//03车辆型号  
                    string cd = "";//04产地
                    string JKZMSH = "";//05机器证明书号
                    string HGZH = "";//06合格证书号
                    string SJDH = "";//07商检单号
                    string FDJHM = "";//08发动机号码
                    string JSHJ = "";//11价税合计
                    string SKFMC = "";//12销货方名称
                    string XFDH = "";//13销售方地址电话
                    string XSFDZDH = "";//14销售方地址电话                   
                    string ZZSSL1 = "";//15增值税额                
                    string XCRS = "";//58限乘人数
                    string gfdz = "";
                    string gfdh = "";
                    string xsfmc = "";
                    string xsfsfzh = "";
                    string xsfdz = "";
                    string xsfdh = "";
                    string cpzh = "";//62产品注册
                    string djzh = "";//63登记
                    string zrdclglsmc = "";//64转入地车辆管理所
                    string pmdw = "";//65品名单位
                    string pmdwdzdh = "";//66品名单位地址电话
                    string pmdwnsrsbh = "";//68品名单位纳税人识别号
                    string pmdwkhyh = "";//69品名单位开户银行
                    string pmdwyhzh = "";//70品名单位银行账号
                    string pmdwdh = "";//71品名单位电话

                    string bz = fpk.BZ;

                    // The vehicle sales invoice (56) fills buyer number, bank, account and
                    // delivery time from extended properties. It also overwrites those fields on
                    // fpk itself, so a second call with the same object sees the values already
                    // remapped.
                    if (fpk.FPZL_DM == MyEnumType.FPZLBM_JDCXSTYFP)
                    {
                        tfkfsbh = fpk.EXTPROP6;
                        fpk.Khyh = fpk.EXTPROP4;
                       
                        fpk.Khzh = fpk.FKDWDZ;
                        // The remark for kind 56 is always replaced with this fixed text, whatever
                        // fpk.BZ holds.
                        bz = "一车一票";
                        fpk.SHKHSJ = fpk.EXTPROP7;
                        CLLX = fpk.ZHG;//车辆类型
                        CLSBDH = fpk.SWDJH;//车辆识别代码
                        cpxh = fpk.XHG;//车辆型号   
                        FKFSBH = fpk.FKFSBH;
                        cd = fpk.JFD;//产地     
                        JKZMSH = fpk.EXTPROP1;//机器证书号
                        HGZH = fpk.YSGJ;//合格证书号
                        SJDH = fpk.EXTPROP2;//商检单号
                        FDJHM = fpk.EXTPROP3;//发动机号码
                        JSHJ = fpk.HJJE;//价税合计
                        SKFMC = fpk.SKFMC;//销货方名称
                        XFDH = fpk.SKFLXDH;//销货方联系电话
                        XSFDZDH = fpk.SKDWDZ;//销售方单位地址电话
                        ZZSSL1 = fpk.SL_1;//增值税税率
                        XCRS = fpk.EXTPROP8;//限乘人数名称
                    }
                    // Kind 55 maps its own set of fields. Khyh and Khzh on fpk are overwritten
                    // from EXTPROP4 and EXTPROP5.
                    if (fpk.FPZL_DM == MyEnumType.FPZLBM_ESCXSTYFP)
                    {
                        CLLX = fpk.EXTPROP6;
                        CLSBDH = fpk.SWJG_DM;
                        cpxh = fpk.JFD;
                        cpzh = fpk.YSGJ;
                        djzh = fpk.XHG;
                        zrdclglsmc = fpk.SKFZJLX;
                        gfdz = fpk.FKDWDZ;
                        gfdh = fpk.FKFLXDH;
                        xsfmc = fpk.SKFMC;
                        xsfsfzh = fpk.NSRSBH;
                        xsfdz = fpk.SKDWDZ;
                        xsfdh = fpk.SKFLXDH;
                        pmdw = fpk.EXTPROP1;
                        pmdwdzdh = fpk.EXTPROP3;
                        pmdwnsrsbh = fpk.FKFZJLX;
                        pmdwkhyh = fpk.SWJGMC;
                        pmdwyhzh = fpk.ZHG;
                        pmdwdh = fpk.EXTPROP7;
                        XSFDZDH = fpk.EXTPROP2;
                        fpk.Khyh = fpk.EXTPROP4;
                        fpk.Khzh = fpk.EXTPROP5;
                        XFDH = fpk.GSDJH;
                        JSHJ = fpk.HJJE;//价税合计
                    }
                    // Only elements present in the template are filled. Fields computed above but
                    // with no matching element are silently dropped.
                    foreach (XmlNode node in fpRoot.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Fpzl":
                                node.InnerText = fpk.FPZL_DM;
                                break;
                            case "Hy":
                                node.InnerText = fpk.HYMC;
                                break;
                            case "Fpdm":
                                node.InnerText = fpk.FP_DM;
                                break;
                            case "Fphm":
                                node.InnerText = fpk.FPHM;
                                break;
                            case "Zfbz":
                                node.InnerText = fpk.FPZT_DM;
                                break;
                            case "Kprq":
                                node.InnerText = fpk.KPRQ;
                                break;
                            case "Fkdw":
                                node.InnerText = tfkfmc;
                                break;
                            case "Fkdwsbh":
                                node.InnerText = tfkfsbh;
                                break;
                            case "Fjh":
                                node.InnerText = fpk.Fjh;
                                break;
                            case "Bz":
                                node.InnerText = bz;
                                break;
                            case "Kpr":
                                node.InnerText = fpk.KPR;
                                break;
                            case "Fhr":
                                node.InnerText = fpk.Fhr;
                                break;
                            case "Skr":
                                node.InnerText = fpk.Skr;
                                break;
                            case "Tydh":
                                node.InnerText = fpk.Tydh;
                                break;
                            case "Ysgjmc":
                                node.InnerText = fpk.YSGJ;
                                break;
                            case "Shsj":
                                node.InnerText = shkhsj;
                                break;
                            case "Zhg":
                                node.InnerText = fpk.ZHG;
                                break;
                            case "Xhg":
                                node.InnerText = fpk.XHG;
                                break;
                            case "Jfd":
                                node.InnerText = fpk.JFD;
                                break;
                            case "Gsdjh":
                                node.InnerText = fpk.GSDJH;
                                break;
                            case "Khyh":
                                node.InnerText = fpk.Khyh;
                                break;
                            case "Khzh":
                                node.InnerText = fpk.Khzh;
                                break;
                            case "Dyzsfpdm":
                                node.InnerText = fpk.BCHDM;
                                break;
                            case "Dyzsfphm":
                                node.InnerText = fpk.BCHHM;
                                break;
                            // BiZ receives the same value as Dyzsfphm.
                            case "BiZ":
                                node.InnerText = fpk.BCHHM;
                                break;
                            case "Lxrjdh":
                                node.InnerText = fpk.SKFLXDH;
                                break;
                            case "Fkdwwtsh":
                                node.InnerText = fpk.FKDWDZ;
                                break;
                            case "Skdwdzdh":
                                // The seller address and phone are joined with no separator.
                                node.InnerText = fpk.SKDWDZ + fpk.SKFLXDH;
                                break;
                            case "Skdwyhzh":
                                node.InnerText = fpk.EXTPROP4;
                                break;
                            case "Wmhth":
                                node.InnerText = fpk.EXTPROP4;
                                break;
                            case "Jgtk":
                                node.InnerText = fpk.WSPZH;
                                break;
                            case "Ysfs":
                                node.InnerText = fpk.YSGJ;
                                break;
                            case "Ddka":
                                node.InnerText = fpk.JFD;
                                break;
                            case "Jbr":
                                node.InnerText = fpk.KPR;
                                break;
                            case "Shrmc":
                                node.InnerText = fpk.FKFMC;
                                break;
                            case "ShrNsrsbh":
                                node.InnerText = fpk.FKFSBH;
                                break;
                            case "Fhrmc":
                                node.InnerText = fpk.JFD;
                                break;
                            case "FhrNsrsbh":
                                node.InnerText = fpk.WSPZH;
                                break;
                            case "Qsdyjddd":
                                node.InnerText = fpk.XHG;
                                break;
                            case "Yshwxx":
                                node.InnerText = fpk.ZHG;
                                break;
                            case "Czch":
                                node.InnerText = fpk.YSGJ;
                                break;
                            // Ccdw is filled from SHKHSJ after the kind 56 branch may have
                            // replaced it with EXTPROP7.
                            case "Ccdw":
                                node.InnerText = fpk.SHKHSJ;
                                break;
                            case "Sfzh":
                                node.InnerText = FKFSBH;//01税总号码
                                break;
                            case "Cllx":
                                node.InnerText = CLLX;//02车辆类型
                                break;
                            case "Cpxh":
                                node.InnerText = cpxh;//03车辆型号  
                                break;
                            case "Cd":
                                node.InnerText = cd;//04产地
                                break;
                            case "Jckzmsh":
                                node.InnerText = JKZMSH;//05机器证明书号
                                break;
                            case "Hgzh":
                                node.InnerText = HGZH;//06合格证书号
                                break;
                            case "Sjdh":
                                node.InnerText = SJDH;//07商检单号
                                break;
                            case "Fdjhm":
                                node.InnerText = FDJHM;//08发动机号码
                                break;
                            case "Clsbdh":
                                node.InnerText = CLSBDH;//09车辆识别代号
                                break;
                            case "Jshj":
                                node.InnerText = JSHJ;//11价税合计
                                break;
                            case "Skdw":
                                node.InnerText = SKFMC;//12销货方名称
                                break;
                            case "Xfdh":
                                node.InnerText = XFDH;//13销售方地址电话
                                break;
                            case "Xfdz":
                                node.InnerText = XSFDZDH;//14销售方地址电话                   
                                break;
                            case "Zzssl":
                                node.InnerText = ZZSSL1;//15增值税额                

                                break;
                            case "Xcrs":
                                node.InnerText = XCRS;//58限乘人数
                                break;
                            case "Gfdz":
                                node.InnerText = gfdz;
                                break;
                            case "Gfdh":
                                node.InnerText = gfdh;
                                break;
                            case "Xsfmc":
                                node.InnerText = xsfmc;
                                break;
                            case "Xsfsfzh":
                                node.InnerText = xsfsfzh;
                                break;
                            case "Xsfdz":
                                node.InnerText = xsfdz;
                                break;
                            case "Xsfdh":
                                node.InnerText = xsfdh;
                                break;
                            case "Cpzh":
                                node.InnerText = cpzh;//62产品注册
                                break;
                            case "Djzh":
                                node.InnerText = djzh;//63登记
                                break;
                            case "Zrdclglsmc":
                                node.InnerText = zrdclglsmc;//64转入地车辆管理所
                                break;
                            case "Pmdw":
                                node.InnerText = pmdw;//65品名单位
                                break;
                            case "Pmdwdz":
                                node.InnerText = pmdwdzdh;//66品名单位地址电话
                                break;
                            case "Pmdwnsrsbh":
                                node.InnerText = pmdwnsrsbh;//68品名单位纳税人识别号
                                break;
                            case "Pmdwkhyh":
                                node.InnerText = pmdwkhyh;//69品名单位开户银行
                                break;
                            case "Pmdwyhzh":
                                node.InnerText = pmdwyhzh;//70品名单位银行账号
                                break;
                            case "Pmdwdh":
                                node.InnerText = pmdwdh;//71品名单位电话                  
                                break;
                            case "Pmxx"://明细
                                pmxxNode = node;
                                break;
                        }
                    }

                    // The template must contain a Pmxx element, or pmxxNode is null and this
                    // throws. The element is emptied even for kinds 55 and 56, which send no
                    // detail lines.
                    pmxxNode.RemoveAll();
                    // Vehicle invoices (55 and 56) are sent without detail lines.
                    if (fpk.FPZL_DM != MyEnumType.FPZLBM_ESCXSTYFP && fpk.FPZL_DM != MyEnumType.FPZLBM_JDCXSTYFP)
                    {
                        // Detail lines are written in list order. Xh comes from the model and is
                        // not renumbered here.
                        foreach (WLFP_FPK_MX model in mxlist)
                        {
                            XmlNode pmxxmx = xmlDoc.CreateElement("Pmh");

                            XmlNode xh = xmlDoc.CreateElement("Xh");
                            xh.InnerText = model.XH;
                            pmxxmx.AppendChild(xh);

                            XmlNode pm = xmlDoc.CreateElement("Pm");
                            pm.InnerText = model.PMMC;
                            pmxxmx.AppendChild(pm);

                            XmlNode ggxh = xmlDoc.CreateElement("Ggxh");
                            ggxh.InnerText = model.Ggxh;
                            pmxxmx.AppendChild(ggxh);

                            XmlNode jldw = xmlDoc.CreateElement("Jldw");
                            jldw.InnerText = model.JLDWMC;
                            pmxxmx.AppendChild(jldw);

                            XmlNode szsm = xmlDoc.CreateElement("Szsm");
                            szsm.InnerText = model.Szsm;
                            pmxxmx.AppendChild(szsm);

                            XmlNode dj = xmlDoc.CreateElement("Dj");
                            dj.InnerText = model.DJ;
                            pmxxmx.AppendChild(dj);

                            XmlNode sl = xmlDoc.CreateElement("Sl");
                            sl.InnerText = model.Sl;
                            pmxxmx.AppendChild(sl);

                            XmlNode je = xmlDoc.CreateElement("Je");
                            je.InnerText = model.JE;
                            pmxxmx.AppendChild(je);


                            pmxxNode.AppendChild(pmxxmx);

                        }
                    }
                    return xmlDoc;
                }

                //F4_作废发票
                /// <summary>
                /// 作废发票
                /// </summary>
                /// <returns></returns>
                public static string ZfFp(string fpzlbm,string fpdm,string fphm)
                {

                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.ZFFP;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    

                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Fpzl":
                                node.InnerText = fpzlbm;
                                break;
                            case "Fpdm":
                                node.InnerText = fpdm;
                                break;
                            case "Fphm":
                                node.InnerText = fphm;
                                break;

                        }
                    }
                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                /// <summary>
                /// 检查执行是否成功（接口标识符，返回值）
                /// </summary>
                /// <param name="ret"></param>
                /// <returns></returns>
                public static string checkReturn(XmlDocument ret, bool isRetAll = false)
                {
                    string rett = "";
                    XmlNode node = ret.GetElementsByTagName("Err").Item(0);

                    //操作日志
                    Common.System_Log.WriteLog("【金税盘】接口返回：" + ret.OuterXml);

                    //是否发生了异常，如果没有读取到返回值那么是发生了异常
                    if (node == null)
                    {
                        // A reply without an Err element, for example from an unparsable OutMsg,
                        // is treated as an exception and returns this fixed message.
                        return "调用金税盘接口发生异常，没有获取到接口返回值";
                    }
                    else
                    {
                        // Reading the second child requires Err to have at least two children. A
                        // shorter Err throws here, before the success test.
                        string bussinessid = node.ChildNodes[1].InnerText; 

                        if (isRetAll)
                        {
                            return node.InnerText;
                        }
                        // Success is decided only by the exact code "0000" in the first child.
                        if (node.ChildNodes[0].InnerText == "0000") return rett;
                         rett = node.InnerText;
                         return rett;
                    }
                }

                /// <summary>
                /// 发票读入 
                /// </summary>
                /// <returns></returns>
                public static string ReadFP(ref List<Fpjxx> fpjs, bool isNetwork = false)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    // Reading over the network uses a different business id, but the same request
                    // and reply layout.
                    string sid = isNetwork?BussinessXmlID.NetworkReadFp:BussinessXmlID.READFP;
                    setBussId(ref xmlDoc, sid);
                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);

                    XmlNodeList list = retXml.GetElementsByTagName(sid);
                    XmlNode root = list.Item(0);
                    if (root == null) return ret;
                    foreach (XmlNode node in root)
                    {
                        Fpjxx fpj = new Fpjxx();
                        foreach (XmlNode n in node)
                        {
                            switch (n.Name)
                            {
                                case "Fpzl":
                                    fpj.Fpzlbm = n.InnerText;
                                    break;
                                case "Fpdm":
                                    fpj.Fpdm = n.InnerText;
                                    break;
                                case "Fpqshm":
                                    // With a string argument, the numeric format has no effect,
                                    // and the start number stays as the device sent it.
                                    fpj.Fpqshm = string.Format("{0:00000000}", n.InnerText);
                                    break;
                                case "Fpzs":
                                    fpj.Fpzs = n.InnerText;
                                    break;

                            }
                        }
                        fpjs.Add(fpj);
                    }
                    return ret;
                }

                /// <summary>
                /// 发票分配 4 
                /// </summary>
                /// <returns></returns>
                public static string AllotFp(string fpzlbm, string fpdm, string fpjh, string fpqshm, string fpzs)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.ALLOTFP;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Fpzl":
                                node.InnerText = fpzlbm;
                                break;
                            case "Fpdm":
                                node.InnerText = fpdm;
                                break;
                            case "Fpjh":
                                node.InnerText = fpjh;
                                break;
                            case "Fpqshm":
                                node.InnerText = fpqshm;
                                break;
                            case "Fpzs":
                                node.InnerText = fpzs;
                                break;
                        }

                    }

                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                /// <summary>
                /// 发票退回
                /// </summary>
                /// <param name="fpzlbm"></param>
                /// <param name="fpdm"></param>
                /// <param name="fpjh"></param>
                /// <returns></returns>
                public static string ReturnFp(string fpzlbm, string fpdm, string fpjh)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.RETURNFP;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Fpzl":
                                node.InnerText = fpzlbm;
                                break;
                            case "Fpdm":
                                node.InnerText = fpdm;
                                break;
                            case "Fpjh":
                                node.InnerText = fpjh;
                                break;
                        }

                    }

                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                /// <summary>
                /// 重新获取发票
                /// </summary>
                /// <param name="fpjs"></param>
                public static string CallBackFp(ref List<Fpjxx> fpjs)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.CALLBACKFP;
                    setBussId(ref xmlDoc, sid);
                    InterfaceInvoke(sid, xmlDoc);

                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    if (ret == "")
                    {
                        if (fpjs == null)
                            fpjs = new List<Fpjxx>();
                        else
                            fpjs.Clear();
                        XmlNode root = retXml.GetElementsByTagName(sid).Item(0);
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            Fpjxx fpj = new Fpjxx();
                            foreach (XmlNode n in node.ChildNodes)
                            {
                                switch (n.Name)
                                {
                                    case "Fpzl":
                                        fpj.Fpzlbm = n.InnerText;
                                        break;
                                    case "Fpdm":
                                        fpj.Fpdm = n.InnerText;
                                        break;
                                    case "Fpqshm":
                                        fpj.Fpqshm = string.Format("{0:00000000}", n.InnerText);
                                        break;
                                    case "Fpzs":
                                        fpj.Fpzs = n.InnerText;
                                        break;

                                }
                            }
                            fpjs.Add(fpj);
                        }
                    }
                    return ret;
                }

                /// <summary>
                /// 打印发票
                /// </summary>
                /// <param name="fpzlbm"></param>
                /// <param name="fpdm"></param>
                /// <param name="fphm"></param>
                /// <returns></returns>
                public static string PrintFp(string fpzlbm, string fpdm, string fphm)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid = BussinessXmlID.PRINTFP;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Fpzl":
                                node.InnerText = fpzlbm;
                                break;
                            case "Fpdm":
                                node.InnerText = fpdm;
                                break;
                            case "Fphm":
                                node.InnerText = fphm;
                                break;
                        }

                    }
                    InterfaceInvoke(sid, xmlDoc);
                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                /// <summary>
                /// 发票补录
                /// </summary>
                /// <param name="fpk"></param>
                /// <param name="mxlist"></param>
                /// <returns></returns>
                public static string BLFp(WLFP_FPK fpk, List<WLFP_FPK_MX> mxlist)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.BLFP;
                    setBussId(ref xmlDoc, sid);
                    
                    try
                    {
                        XmlNodeList blfpList = xmlDoc.GetElementsByTagName(sid);
                        XmlNode blfpRoot = blfpList.Item(0);


                        XmlNode pmxxNode = null;


                        string shkhsj = fpk.SHKHSJ;
                        string tfkfmc = fpk.FKFMC;
                        string tfkfsbh = fpk.FKFSBH;
                        if (fpk.FPZL_DM.Equals(MyEnumType.FPZLBM_3联) && StringUtility.ValiContainsStr(MyEnumType.HY_Arr, fpk.HYMC))
                        {
                            shkhsj = "";
                            tfkfmc = fpk.FKDWDZ;
                            tfkfsbh = fpk.SKDWDZ;
                        }
                        // Only the first 8 characters of the issue date are sent. A longer value,
                        // such as one carrying a time, is cut, and fpk keeps the shortened value.
                        if (fpk.KPRQ.Length > 8) fpk.KPRQ = fpk.KPRQ.Substring(0, 8);
                        //交通专用发票要这样处理
                        string FKFSBH = "";//01税总号码
                        string CLLX = "";//02车辆类型
                        string ClSBDH = "";//9车辆识别代号
                        string cpxh = "";//03车辆型号  
                        string CD = "";//4产地
                        string JKZS = "";//5机器证书号
                        string HGZSH = "";//6合格证书号
                        string SJDH = "";//7商检单号
                        string FDJHM = "";//8发动机号码
                        string Jshj = "";//11税价合计
                        // The seller name starts from fpk.SKFMC for every kind, not only for kind
                        // 56.
                        string SKFMC1 = fpk.SKFMC;//12销货单位名称
                        string XSFLXDH = "";//13销售方电话号码
                        string XSFDZ = "";//14销售方地址
                        string zzssl1 = "";//15增值税税率
                        string XCRS = "";//58限乘人数
                        string gfdz = "";
                        string gfdh = "";
                        string xsfmc = "";
                        string xsfsfzh = "";
                        string xsfdz = "";
                        string xsfdh = "";
                        string CPZH = "";//62产品注册
                        string DJZH = "";//63登记
                        string ZRDDCLGLS = "";//64转入地车辆管理所
                        string PMDW = "";//65品名单位
                        string PMDDZDZ = "";//66品名单位地址电话
                        string PMDW_NSRSBH = "";//68品名单位纳税人识别号
                        string PMDW_KHYH = "";//69品名单位开户银行
                        string PMDW_YHZH = "";//70品名单位银行账号
                        string PMDW_CKDH = "";//71品名单位电话

                        // The remark is sent empty unless the kind is 56, even when fpk.BZ is set.
                        string bz = "";

                        if (fpk.FPZL_DM == MyEnumType.FPZLBM_JDCXSTYFP)
                        {
                            tfkfsbh = fpk.EXTPROP6;
                            fpk.Khyh = fpk.EXTPROP4;
                            fpk.Khzh = fpk.FKDWDZ;
                            bz = "一车一票";
                            fpk.SHKHSJ = fpk.EXTPROP7;
                            CLLX = fpk.ZHG;//车辆类型
                            ClSBDH = fpk.SWDJH;//车辆识别代码
                            cpxh = fpk.XHG;//车辆型号   
                            FKFSBH = fpk.FKFSBH;
                            CD = fpk.JFD;//产地     
                            JKZS = fpk.EXTPROP1;//机器证书号
                            HGZSH = fpk.YSGJ;//合格证书号
                            SJDH = fpk.EXTPROP2;//商检单号
                            FDJHM = fpk.EXTPROP3;//发动机号码
                            Jshj = fpk.HJJE;//价税合计
                            SKFMC1 = fpk.SKFMC;//销货方名称
                            XSFLXDH = fpk.SKFLXDH;//销货方联系电话
                            XSFDZ = fpk.SKDWDZ;//销售方单位地址电话
                            zzssl1 = fpk.SL_1;//增值税税率
                            XCRS = fpk.EXTPROP8;//限乘人数名称
                        }


                        if (fpk.FPZL_DM == MyEnumType.FPZLBM_ESCXSTYFP)
                        {
                            CLLX = fpk.EXTPROP6;
                            ClSBDH = fpk.SWJG_DM;
                            cpxh = fpk.JFD;
                            CPZH = fpk.YSGJ;
                            DJZH = fpk.XHG;
                            ZRDDCLGLS = fpk.SKFZJLX;
                            gfdz = fpk.FKDWDZ;
                            gfdh = fpk.FKFLXDH;
                            xsfmc = fpk.SKFMC;
                            xsfsfzh = fpk.NSRSBH;
                            xsfdz = fpk.SKDWDZ;
                            xsfdh = fpk.SKFLXDH;
                            PMDW = fpk.EXTPROP1;
                            PMDDZDZ = fpk.EXTPROP3;
                            PMDW_NSRSBH = fpk.FKFZJLX;
                            PMDW_KHYH = fpk.SWJGMC;
                            PMDW_YHZH = fpk.ZHG;
                            PMDW_CKDH = fpk.EXTPROP7;
                            XSFDZ = fpk.EXTPROP2;
                            fpk.Khyh = fpk.EXTPROP4;
                            fpk.Khzh = fpk.EXTPROP5;
                            XSFLXDH = fpk.GSDJH;
                            Jshj = fpk.HJJE;//价税合计
                        }

                        foreach (XmlNode node in blfpRoot.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case "Jqbh":
                                    node.InnerText = fpk.Jqbh;
                                    break;
                                case "Jym":                          
                                    node.InnerText = fpk.Jym;
                                    break;
                                case "Hjje":                              
                                    node.InnerText = fpk.HJJE;
                                    break;
                                case "Nsrsbh":
                                    node.InnerText = fpk.NSRSBH;
                                    break;
                                case "Fpzl":
                                    node.InnerText = fpk.FPZL_DM;
                                    break;
                                case "Hy":
                                    node.InnerText = fpk.HYMC;
                                    break;
                                case "Fpdm":
                                    node.InnerText = fpk.FP_DM;
                                    break;
                                case "Fphm":                                    
                                    node.InnerText = fpk.FPHM;
                                    break;
                                case "Zfbz":
                                    node.InnerText = fpk.FPZT_DM;
                                    break;
                                case "Kprq":
                                    node.InnerText = fpk.KPRQ;
                                    break;
                                case "Fkdw":
                                    node.InnerText = tfkfmc;
                                    break;
                                case "Fkdwsbh":
                                    node.InnerText = tfkfsbh;
                                    break;
                                case "Fjh":
                                    node.InnerText = fpk.Fjh;
                                    break;
                                case "Bz":
                                    node.InnerText = bz;
                                    break;
                                case "Kpr":
                                    node.InnerText = fpk.KPR;
                                    break;
                                case "Fhr":
                                    node.InnerText = fpk.Fhr;
                                    break;
                                case "Skr":
                                    node.InnerText = fpk.Skr;
                                    break;
                                case "Tydh":
                                    node.InnerText = fpk.Tydh;
                                    break;
                                case "Ysgjmc":
                                    node.InnerText = fpk.YSGJ;
                                    break;
                                case "Shsj":
                                    node.InnerText = shkhsj;
                                    break;
                                case "Zhg":
                                    node.InnerText = fpk.ZHG;
                                    break;
                                case "Xhg":
                                    node.InnerText = fpk.XHG;
                                    break;
                                case "Jfd":
                                    node.InnerText = fpk.JFD;
                                    break;
                                case "Gsdjh":
                                    node.InnerText = fpk.GSDJH;
                                    break;
                                case "Khyh":
                                    node.InnerText = fpk.Khyh;
                                    break;
                                case "Khzh":
                                    node.InnerText = fpk.Khzh;
                                    break;
                                case "Dyzsfpdm":
                                    node.InnerText = fpk.BCHDM;
                                    break;
                                case "Dyzsfphm":
                                    node.InnerText = fpk.BCHHM;
                                    break;
                                case "BiZ":
                                    node.InnerText = fpk.BCHHM;
                                    break;
                                case "Lxrjdh":
                                    node.InnerText = fpk.SKFLXDH;
                                    break;
                                case "Fkdwwtsh":
                                    node.InnerText = fpk.FKDWDZ;
                                    break;
                                case "Skdwdzdh":
                                    node.InnerText = fpk.SKDWDZ + fpk.SKFLXDH;
                                    break;
                                case "Skdwyhzh":
                                    node.InnerText = fpk.EXTPROP4;
                                    break;
                                case "Wmhth":
                                    node.InnerText = fpk.EXTPROP4;
                                    break;
                                case "Jgtk":
                                    node.InnerText = fpk.WSPZH;
                                    break;
                                case "Ysfs":
                                    node.InnerText = fpk.YSGJ;
                                    break;
                                case "Ddka":
                                    node.InnerText = fpk.JFD;
                                    break;
                                case "Jbr":
                                    node.InnerText = fpk.KPR;
                                    break;
                                case "Shrmc":
                                    node.InnerText = fpk.FKFMC;
                                    break;
                                case "ShrNsrsbh":
                                    node.InnerText = fpk.FKFSBH;
                                    break;
                                case "Fhrmc":
                                    node.InnerText = fpk.JFD;
                                    break;
                                case "FhrNsrsbh":
                                    node.InnerText = fpk.WSPZH;
                                    break;
                                case "Qsdyjddd":
                                    node.InnerText = fpk.XHG;
                                    break;
                                case "Yshwxx":
                                    node.InnerText = fpk.ZHG;
                                    break;
                                case "Czch":
                                    node.InnerText = fpk.YSGJ;
                                    break;
                                case "Ccdw":
                                    node.InnerText = fpk.SHKHSJ;
                                    break;




                                case "Sfzh":
                                    node.InnerText = FKFSBH;//01税总号码
                                    break;
                                case "Cllx":
                                    node.InnerText = CLLX;//02车辆类型
                                    break;
                                case "Cpxh":
                                    node.InnerText = cpxh;//03车辆型号  
                                    break;
                                case "Cd":
                                    node.InnerText = CD;//04产地
                                    break;
                                case "Jckzmsh":
                                    node.InnerText =JKZS;//05机器证明书号
                                    break;
                                case "Hgzh":
                                    node.InnerText = HGZSH;//06合格证书号
                                    break;
                                case "Sjdh":
                                    node.InnerText = SJDH;//07商检单号
                                    break;
                                case "Fdjhm":
                                    node.InnerText = FDJHM;//08发动机号码
                                    break;
                                case "Clsbdh":
                                    node.InnerText = ClSBDH;//09车辆识别代号
                                    break;
                                case "Jshj":
                                    node.InnerText = Jshj;//11价税合计
                                    break;
                                case "Skdw":
                                    node.InnerText = SKFMC1;//12销货方名称
                                    break;
                                case "Xfdh":
                                    node.InnerText = XSFLXDH;//13销售方地址电话
                                    break;
                                case "Xfdz":
                                    node.InnerText = XSFDZ;//14销售方地址电话          
                                    break;
                                case "Zzssl":
                                    node.InnerText = zzssl1;//15增值税税率
                                    break;
                                case "Xcrs":
                                    node.InnerText = XCRS;//58限乘人数
                                    break;
                                case "Gfdz":
                                    node.InnerText = gfdz;
                                    break;
                                case "Gfdh":
                                    node.InnerText = gfdh;
                                    break;
                                case "Xsfmc":
                                    node.InnerText = xsfmc;
                                    break;
                                case "Xsfsfzh":
                                    node.InnerText = xsfsfzh;
                                    break;
                                case "Xsfdz":
                                    node.InnerText = xsfdz;
                                    break;
                                case "Xsfdh":
                                    node.InnerText = xsfdh;
                                    break;

                                //交通运输发票

                                case "Cpzh":
                                    node.InnerText = CPZH;//62产品注册
                                    break;

                                case "Djzh":
                                    node.InnerText = DJZH;//63登记
                                    break;

                                case "Zrdclglsmc":
                                    node.InnerText = ZRDDCLGLS;//64转入地车辆管理所
                                    break;

                                case "Pmdw":
                                    node.InnerText = PMDW;//65品名单位
                                    break;

                                case "Pmdwdz":
                                    node.InnerText = PMDDZDZ;//66品名单位地址电话
                                    break;

                                case "Pmdwnsrsbh":
                                    node.InnerText =PMDW_NSRSBH;//68品名单位纳税人识别号
                                    break;

                                case "Pmdwkhyh":
                                    node.InnerText =PMDW_KHYH;//69品名单位开户银行
                                    break;
                                case "Pmdwyhzh":
                                    node.InnerText =PMDW_YHZH;//70品名单位银行账号
                                    break;
                                case "Pmdwdh":
                                    node.InnerText =PMDW_CKDH;//71品名单位电话                  
                                    break;
                                case "Pmxx"://明细
                                    pmxxNode = node;
                                    break;
                            }
                        }
                        // The template must contain Pmxx here as well. Without it this throws, and
                        // the catch returns the exception message.
                        pmxxNode.RemoveAll();
                        if (fpk.FPZL_DM != MyEnumType.FPZLBM_ESCXSTYFP && fpk.FPZL_DM != MyEnumType.FPZLBM_JDCXSTYFP)
                        {
                            foreach (WLFP_FPK_MX model in mxlist)
                            {
                                XmlNode pmxxmx = xmlDoc.CreateElement("Pmh");

                                XmlNode xh = xmlDoc.CreateElement("Xh");
                                xh.InnerText = model.XH;
                                pmxxmx.AppendChild(xh);

                                XmlNode pm = xmlDoc.CreateElement("Pm");
                                pm.InnerText = model.PMMC;
                                pmxxmx.AppendChild(pm);

                                XmlNode ggxh = xmlDoc.CreateElement("Ggxh");
                                ggxh.InnerText = model.Ggxh;
                                pmxxmx.AppendChild(ggxh);

                                XmlNode jldw = xmlDoc.CreateElement("Jldw");
                                jldw.InnerText = model.JLDWMC;
                                pmxxmx.AppendChild(jldw);

                                XmlNode szsm = xmlDoc.CreateElement("Szsm");
                                szsm.InnerText = model.Szsm;
                                pmxxmx.AppendChild(szsm);

                                XmlNode dj = xmlDoc.CreateElement("Dj");
                                dj.InnerText = model.DJ;
                                pmxxmx.AppendChild(dj);

                                XmlNode sl = xmlDoc.CreateElement("Sl");
                                sl.InnerText = model.Sl;
                                pmxxmx.AppendChild(sl);

                                XmlNode je = xmlDoc.CreateElement("Je");
                                je.InnerText = model.JE;
                                pmxxmx.AppendChild(je);


                                pmxxNode.AppendChild(pmxxmx);

                            }
                        }

                        InterfaceInvoke(sid, xmlDoc);

                        retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                        ret = checkReturn(retXml);
                        if (ret != "")
                        {

                            Common.System_Log.WriteLog("【金税盘】保存发票失败：" + ret);
                            return ret;
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.System_Log.WriteLog(Common.System_Log.LogType.SYSTEM_ERROR, "【金税盘】保存发票失败：" + checkReturn(retXml), ex);

                        // An exception returns a new message built from the exception, not the
                        // device's error text.
                        return "金税盘补录失败,错误原因为：" + ex.Message;
                    }
                    return ret;
                }

                /// <summary>
                /// 发票预审核
                /// </summary>
                /// <returns></returns>
                public static string FpYSSH(string fpzlbm,string fpdm,string fphm,string fpzs,string fpzt,string bz)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.FPYSSH;
                    setBussId(ref xmlDoc, sid);
                    XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Fpzl":
                                node.InnerText = fpzlbm;
                                break;
                            case "Fpdm":
                                node.InnerText = fpdm;
                                break;
                            case "Fpqshm":
                                node.InnerText = fphm;
                                break;
                            case "Fpzs":
                                node.InnerText = fpzs;
                                break;
                            case "Ysshzt":
                                node.InnerText = fpzt;
                                break;
                            case "Bz":
                                node.InnerText =bz ;
                                break;
                        }

                    }
                    InterfaceInvoke(sid, xmlDoc);
                    retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                    ret = checkReturn(retXml);
                    return ret;
                }

                /// <summary>
                /// X3_读取系统通知
                /// </summary>
                /// <param name="xxsj"></param>
                /// <param name="xtxxlist"></param>
                public static string GetXTXX(string xxsj, ref List<WLFP_XTXX> xtxxlist)
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.GETXTXX;
                    setBussId(ref xmlDoc, sid);
                    try
                    {
                        XmlNode root = xmlDoc.GetElementsByTagName(sid).Item(0);
                        // The notice time goes into the first child of the request node, so the
                        // template must list it first.
                        root.FirstChild.InnerText = xxsj;
                        InterfaceInvoke(sid, xmlDoc);

                        retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                        ret = checkReturn(retXml);
                        if (ret != "") return ret;
                        XmlNodeList list = retXml.GetElementsByTagName(sid);
                        xtxxlist = new List<WLFP_XTXX>();
                        // Each child of the reply node becomes one notice. Unknown fields are
                        // ignored.
                        foreach (XmlNode node in list.Item(0))
                        {
                            WLFP_XTXX model = new WLFP_XTXX();
                            foreach (XmlNode n in node.ChildNodes)
                            {
                                switch (n.Name)
                                {
                                    case "Xxbt":
                                        model.Xxbt = n.InnerText;
                                        break;
                                    case "Xxnr":
                                        model.Xxnr = n.InnerText;
                                        break;
                                    case "Xxlx":
                                        model.Xxlx = n.InnerText;
                                        break;
                                    case "Xxsj":
                                        model.Xxsj = n.InnerText;
                                        break;
                                    case "Remark":
                                        model.Remark = n.InnerText;
                                        break;
                                }
                            }
                            xtxxlist.Add(model);
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.System_Log.WriteLog(Common.System_Log.LogType.SYSTEM_ERROR, "读取系统通知发生异常", ex);
                        // If parsing fails part-way, xtxxlist keeps the notices read so far, and
                        // the error text is returned.
                        return "读取系统通知失败,错误原因为：" + ex.Message;
                    }
                    return ret;
                }

                /// <summary>
                /// 请求发票网络申领
                /// </summary>
                public static string SendFPWLSL()
                {
                    string ret = "";
                    xmlDoc.Load(MyEnumType.xmlInterfaceIn);
                    string sid=BussinessXmlID.SENDFPWLSL;
                    setBussId(ref xmlDoc, sid);
                    try
                    {
                        InterfaceInvoke(sid, xmlDoc);

                        retXml = XmlInterface.CreatXml(comInterface.OutMsg);
                        ret = checkReturn(retXml);
                        // Apart from the error text, nothing in the reply is used.
                        if (ret != "") return ret;
                    }
                    catch (Exception ex)
                    {
                        Common.System_Log.WriteLog(Common.System_Log.LogType.SYSTEM_ERROR, "请求发票网络申领发生异常", ex);
                        return "请求发票网络申领失败,错误原因为：" + ex.Message;
                    }
                    return ret;
                }


                //底层调用接口
                public static string SendToJSP(string sid, XmlDocument src)
                {
                    Console.WriteLine("____________________________________________" + src.OuterXml);
                    Console.WriteLine(src.ToString());
                    XmlNode node = src.GetElementsByTagName(sid).Item(0);
                    if (node != null)
                        Common.System_Log.WriteLog(node.OuterXml);
                    Console.WriteLine("______写入________" + src.OuterXml);
                    comInterface.CommonInvoke(src.OuterXml);

                    return comInterface.OutMsg;
                }

        #endregion
                /// <summary>
                /// 将发票请求信息节点增加到集合中
                /// </summary>
                /// <param name="doc"></param>
                /// <param name="xl"></param>
                private static void LoadFPQXNodeAdd(XmlDocument doc, XmlNodeList xl, ref string Hy)
                {
                    try
                    {
                        foreach (XmlNode child in xl)
                        {
                            if (child.Name == "FpsqxxMx")
                            {
                                //获取发票种类
                                if (child.SelectSingleNode("Fpzl").InnerText.Trim() == MyEnumType.FPZLBM_JDCXSTYFP)
                                {
                                    Hy = child.SelectSingleNode("Hysq/HysqMx").InnerText;
                                    break;
                                }
                            }
                            if (child.ChildNodes.Count > 0)
                            {
                                LoadFPQXNodeAdd(doc, child.ChildNodes, ref Hy);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
    }
}
