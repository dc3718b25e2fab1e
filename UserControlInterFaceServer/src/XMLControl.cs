/*
 * Reads the text of the first node matching an XPath from an XML file or a loaded document, and
 * removes a matched node from a document.
 */
using System.Xml;

namespace UserControlInterFaceServer
{
    public  class XMLControl
    {
        public static string getXmlNodeValue(string xmlName, string nodName)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(xmlName);
            return doc.DocumentElement.SelectSingleNode(nodName).InnerText;
        }

        public static string getXmlNodeValue(XmlDocument doc,string nodName)
        {
            try
            {
               // When nothing matches, SelectSingleNode returns null, so this throws and the catch
               // below returns an empty string.
               return doc.DocumentElement.SelectSingleNode(nodName).InnerText;
            }
            catch
            {
                return "";
            }
        }

        public void RemoveNode(XmlDocument doc,string NodePath)
        {
            XmlNode node = doc.SelectSingleNode(NodePath);
            node.ParentNode.RemoveChild(node);
        }
    }
}
