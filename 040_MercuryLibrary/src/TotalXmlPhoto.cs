/*
 * Holds one photo's number, description and file name, and writes them as attributes of a single
 * Photo element. The element is built in its own XmlDocument, so a form copies it into its own
 * document before appending it.
 */
using System.Xml;

namespace Mercury.Library
{
    public class TotalXmlPhoto
    {
        private int num = 0;
        private string description = "";
        private string fileName = "";

        public int Num
        {
            get { return this.num; }
            set { this.num = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Constructs a new TOTAL XML photo for export.
        /// </summary>
        public TotalXmlPhoto(int num, string description, string fileName)
        {
            this.Num = num;
            this.Description = description;
            this.FileName = fileName;
        }

        /// <summary>
        /// Transposes values to an XmlNode.
        /// </summary>
        public XmlNode ToXmlNode()
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement element = xmlDocument.CreateElement("Photo");
            element.SetAttribute("Num", this.Num.ToString());
            element.SetAttribute("Desc", this.Description);
            element.SetAttribute("FileName", this.FileName);
            // Size is written empty and Format is written as BMP whatever FileName holds, so Num 2
            // with "front.jpg" still gives Format="BMP".
            element.SetAttribute("Size", "");
            element.SetAttribute("Format", "BMP");

            return element;
        }
    }
}
