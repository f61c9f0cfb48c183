/*
 * Holds one name/value pair and writes it in two XML shapes. The implicit conversion gives a FIELD
 * element with a NAME attribute and text content. ToXmlNode gives a Field element with name and
 * value attributes, the shape FromXap reads back.
 */
using System.Xml;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    public class TotalXmlField
    {
        private string name, value;

        public string Name { get { return name; } set { name = value; } }
        public string Value { get { return this.value; } set { this.value = value; } }

        public TotalXmlField(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Value starts as null; SetData or the Value setter fills it in later.
        /// </summary>
        public TotalXmlField(string name)
            : this(name, null)
        {
        }

        public void SetData(string value)
        {
            this.Value = value;
        }

        /// <summary>
        /// The field as a FIELD node of the report XML: NAME attribute, value as text.
        /// </summary>
        public static implicit operator XmlNode(TotalXmlField field)
        {
            XmlElement element = new XmlDocument().CreateElement("FIELD");
            element.SetAttribute("NAME", field.Name);
            // A null value is written as empty text.
            element.InnerText = field.Value ?? string.Empty;
            return element;
        }

        public XmlNode ToXmlNode()
        {
            XmlDocument xmlDocument = new XmlDocument();
            // The element is owned by a fresh document, so it must be imported before it is
            // appended elsewhere.
            XmlElement element = xmlDocument.CreateElement("Field");
            element.SetAttribute("name", Name);
            element.SetAttribute("value", Value);
            return element;
        }
    }
}
