using System.Xml;

namespace Mercury.Library
{
    /// <summary>
    /// Export field for a form; ToXmlNode writes it as a Field element whose text is Value.
    /// </summary>
    public class TotalXmlField
    {
        /// <summary>
        /// Constructs a new TOTAL XML field for export.
        /// </summary>
        public TotalXmlField(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets the field name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Transposes values to an XmlNode.
        /// </summary>
        public XmlNode ToXmlNode()
        {
            // The node is built in its own throwaway document, so a caller must ImportNode it
            // before appending it into another document.
            XmlDocument xmlDocument = new XmlDocument();

            XmlElement element = xmlDocument.CreateElement("Field");

            // A name that parses as an int is written as a Number attribute, any other as Name;
            // for example "1042" gives Number="1042".
            var isInt = false; int z;
            if (int.TryParse(this.Name, out z))
                isInt = true;

            if (isInt == false)
                element.SetAttribute("Name", this.Name);
            else element.SetAttribute("Number", this.Name);

            element.AppendChild(xmlDocument.CreateTextNode(this.Value));

            return element;
        }
    }
}
