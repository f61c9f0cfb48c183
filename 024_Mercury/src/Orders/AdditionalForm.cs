using System.Xml;
using Mercury.Library;

namespace Mercury.Orders
{
    /// <summary>
    /// Used to represent a Form on the ADDITIONAL_FORMS section of an order. 
    /// </summary>
    public class AdditionalForm
    {
        /// <summary>
        /// Only keeps the node. A missing DOCUMENT_TYPE or DESCRIPTION child throws when FormCode
        /// or Description is first read, not here.
        /// </summary>
        public AdditionalForm(XmlNode node)
        {
            Node = node;
        }

        public XmlNode Node { get; set; }

        public string FormCode
        {
            get { return Node.SelectSingleNode("DOCUMENT_TYPE").InnerText; }
        }

        public string Description
        {
            get { return Node.SelectSingleNode("DESCRIPTION").InnerText; }
        }

        public XmlNode FieldsNode
        {
            get { return Node.SelectSingleNode("FIELDS"); }
        }

    }
}
