using System.Xml;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// XML helpers for the report document.
    /// </summary>
    public static class ReportXmlDocument
    {
        /// <summary>
        /// Creates an attribute in the node's document, with the given value.
        /// </summary>
        public static XmlAttribute MakeAttribute(XmlNode a_Node, string a_strName, string a_strValue)
        {
            XmlDocument doc = a_Node as XmlDocument ?? a_Node.OwnerDocument;
            XmlAttribute attr = doc.CreateAttribute(a_strName);
            attr.Value = a_strValue;
            return attr;
        }
    }
}
