using System.Xml;

namespace BussinessTool
{
    public class XmlInterface
    {
        /// <summary>
        /// 由税控盘返回的报文创建 XmlDocument；空或无法解析时返回空文档
        /// </summary>
        public static XmlDocument CreatXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // Null or empty input skips LoadXml, and parse errors are only logged. In both
                // cases the caller gets a document whose DocumentElement is null. Exceptions other
                // than XmlException still reach the caller.
                if (!string.IsNullOrEmpty(xml)) doc.LoadXml(xml);
            }
            catch (XmlException ex)
            {
                Common.System_Log.WriteLog(Common.System_Log.LogType.Error, "税控盘返回报文解析失败", ex);
            }
            return doc;
        }
    }
}
