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

        public XmlNode ToXmlNode()
        {
            XmlDocument xmlDocument = new XmlDocument();
            // A null Value writes an empty attribute; SetAttribute stores null as empty text.
            XmlElement element = xmlDocument.CreateElement("Field");
            element.SetAttribute("name", Name);
            element.SetAttribute("value", Value);
            return element;
        }
    }
}
