using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public abstract partial class BaseCommand
    {
        /// <summary>
        /// Sets the attribute on the node (added when missing) to the value's invariant text.
        /// </summary>
        protected static void SaveXmlAttribute(XmlNode a_Node, string a_strName, object a_Value)
        {
            ((XmlElement)a_Node).SetAttribute(a_strName, System.Convert.ToString(a_Value, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A new attribute of the document holding the value's invariant text.
        /// </summary>
        protected static XmlAttribute AppendXmlAttribute(XmlDocument a_Document, string a_strName, object a_Value)
        {
            XmlAttribute attr = a_Document.CreateAttribute(a_strName);
            attr.Value = System.Convert.ToString(a_Value, System.Globalization.CultureInfo.InvariantCulture);
            return attr;
        }
    }
}
