/*
 * Shared constants for the program: the FPZLBM code values, relative paths of XML configuration
 * files and a few text constants. Each lookup method builds a new MyXml over the xmlUserControl
 * file on every call and asks it for one attribute value, so nothing read from that file is cached
 * between calls.
 */
using System;

namespace Common
{
    public static class MyEnumType
    {
        #region 三联、发票种类代码解析
        /// <summary>
        /// const values are copied into calling assemblies at compile time, so a change here needs
        /// those callers rebuilt.
        /// </summary>
        public const string FPZLBM_3联 = "53";
        public const string FPZLBM_卷式 = "51";
        public const string FPZLBM_特殊发票 = "50";
        public const string FPZLBM_普打190 = "90";
        public const string FPZLBM_JDCXSTYFP = "56";
        public const string FPZLBM_ESCXSTYFP = "55";
        #endregion

        #region 操作xml的路径
        /// <summary>
        /// These are public static fields, not const or readonly, so any code can repoint a file at
        /// run time; the paths are relative, not absolute.
        /// </summary>
        public static string xmlUserControl = "xml/usercontrol.xml";
        public static string xmlSysInfo = "xml/sysinfo.xml";
        public static string xmlHD = "xml/hdrecord.xml";
        public static string xmlHistorypage = "xml/historypage.xml";
        public static string xmlPrint = "xml/print.xml";
        public static string xmlNetworkSet = "xml/NetworkSet.xml";
        public static string xmlMenu = "xml/menu.xml";
        public static string xmlInterfaceIn = "xml/InterfaceIn.xml";
        public static string xmlFileInvoice = "xml/FileInvoice.xml";
        public static string xmlSysproperty = "xml/SysProperty.xml";
        public static string xmlBackup = "xml/backup.xml";
        public static string xmlLocalServer = "xml/localServer.xml";
        public static string xmlLibinfo = "Libinfo.xml";
        #endregion
        
        #region 基本数据库常量
        public static string[] HY_Arr = { "道路货物运输", "内河货物运输" };
        public static string CONSTANT_补打 = "补打";
        public static string CONSTANT_STYLE_URL = "";
        public static string SFZHM = "身份证件号码（个人）";
        public static string GetXmlUrlByEnumName(string name, string type)
        {
            MyXml xmler = new MyXml(xmlUserControl);
            return xmler.SelectXmlNodeAttributesValueByAttributes(type, "name", name, "url");
        }
        /// <summary>
        /// A blank or whitespace-only url for the named ui node counts as not a menu.
        /// </summary>
        public static bool IsMenuByName(string name)
        {
            MyXml xmler = new MyXml(xmlUserControl);
            string path = xmler.SelectXmlNodeAttributesValueByAttributes("ui", "name", name, "url");
            if (path.Trim().Length > 0)
                return true;
            else return false;
        }

        public static string GetImageByName(string name, string fpzlbm)
        {
            MyXml xmler = new MyXml(xmlUserControl);
            return xmler.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", name, "bm", fpzlbm, "img");
        }

        /// <summary>
        /// Same query as GetImageByName but reads the img150 attribute instead of img.
        /// </summary>
        public static string GetImageByName_jp150(string name, string fpzlbm)
        {
            MyXml xmler = new MyXml(xmlUserControl);
            return xmler.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", name, "bm", fpzlbm, "img150");
        }


        public static string GetDYXmlUrl(string fpzlbm)
        {
            MyXml xmler = new MyXml(xmlUserControl);
            // Uses CONSTANT_补打 as the ui node name, so the lookup varies only by fpzlbm and reads
            // dyurl.
            return xmler.SelectXmlNodeListAttValueByNodeAttAndListAtt("ui", "name", CONSTANT_补打, "bm", fpzlbm, "dyurl");
        }
        #endregion
    }
}
