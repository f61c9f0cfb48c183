using System;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models
{
    /// <summary>
    /// A photo on a preview page: its file and its place on the page in inches (read by 001's PreviewImage).
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "Image")]
    public class ReportPreviewImage
    {
        [XmlAttribute]
        public string Filename { get; set; }

        [XmlAttribute]
        public double XPosition { get; set; }

        [XmlAttribute]
        public double YPosition { get; set; }

        [XmlAttribute]
        public double Width { get; set; }

        [XmlAttribute]
        public double Height { get; set; }
    }
}
