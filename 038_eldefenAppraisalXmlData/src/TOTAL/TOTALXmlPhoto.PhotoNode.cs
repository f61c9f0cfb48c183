using System;
using System.Collections.Generic;
using System.Xml;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    /// <summary>
    /// The rest of TotalXmlPhoto: the photo file types a report takes, the description text, and
    /// the PHOTO node of the report XML.
    /// </summary>
    public partial class TotalXmlPhoto
    {
        /// <summary>
        /// Photo file extensions (without the dot, any case) and the file type each is kept as.
        /// </summary>
        internal static readonly Dictionary<string, string> m_allowedFileTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "jpg", "JPG" }, { "jpeg", "JPG" }, { "png", "PNG" }, { "gif", "GIF" },
            { "bmp", "BMP" }, { "tif", "TIF" }, { "tiff", "TIF" },
        };

        /// <summary>
        /// Writes a text-area value into element: one text node, line ends as single line feeds.
        /// </summary>
        private static void TextAreaAddon(XmlElement element, string strText)
        {
            element.AppendChild(element.OwnerDocument.CreateTextNode(strText.Replace("\r\n", "\n")));
        }

        /// <summary>
        /// The photo as a PHOTO node of the report XML: its file name as text, with NUM and
        /// DESCRIPTION attributes.
        /// </summary>
        public static implicit operator XmlNode(TotalXmlPhoto photo)
        {
            XmlElement element = new XmlDocument().CreateElement("PHOTO");
            element.SetAttribute("NUM", photo.Num.ToString());
            if (!string.IsNullOrEmpty(photo.Description))
                element.SetAttribute("DESCRIPTION", photo.Description);
            element.InnerText = photo.FileName ?? string.Empty;
            return element;
        }
    }
}
