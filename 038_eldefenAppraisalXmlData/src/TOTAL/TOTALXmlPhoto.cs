/*
 * Describes one photo entry by number, description and file name, and turns it into a standalone
 * XML element. A description makes it a PhotoPage element with a Description child; failing that,
 * a file name makes it a Photo element; with neither, no node is produced.
 */
using System.Xml;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    public partial class TotalXmlPhoto
    {
        private int num;
        private string description, fileName;

        public int Num { get { return num; } set { if (num != value) num = value; } }
        public string Description { get { return description; } set { if (description != value) description = value; } }
        public string FileName { get { return fileName; } set { if (fileName != value) fileName = value; } }

        public TotalXmlPhoto(int num, string description, string fileName)
        {
            this.Num = num;
            this.Description = description;
            this.FileName = fileName;
        }

        public XmlNode ToXmlNode()
        {
            // The element belongs to this new XmlDocument, so a caller adding it to another
            // document must import it first.
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement element;
            // The description is checked first, so when both values are set the file name is left
            // out of the output.
            if (!string.IsNullOrEmpty(description))
            {
                element = xmlDocument.CreateElement("PhotoPage");
                element.SetAttribute("num", Num.ToString());
                XmlElement descriptionElement = xmlDocument.CreateElement("Description");
                TextAreaAddon(descriptionElement, description);
                element.AppendChild(descriptionElement);
                return element;
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                element = xmlDocument.CreateElement("Photo");
                element.SetAttribute("num", Num.ToString());
                element.InnerText = fileName;
                return element;
            }
            // Callers must handle null when both the description and the file name are null or
            // empty.
            return null;
        }
    }
}
