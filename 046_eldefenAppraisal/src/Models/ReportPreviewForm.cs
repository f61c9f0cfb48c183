using System;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models
{
    /// <summary>
    /// A form of the report preview's table of contents. Its attribute and tag names are the ones the preview reads
    /// (001's PreviewForm): Code, SecCode, Name and Title, then the form's kind and slot counts as child tags.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "Form")]
    public class ReportPreviewForm
    {
        [XmlAttribute("Code")]
        public string FormCode { get; set; }

        [XmlAttribute]
        public string SecCode { get; set; }

        [XmlAttribute("Name")]
        public string FormName { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        public bool Major { get; set; }
        public bool Order { get; set; }
        public bool Invoice { get; set; }
        public int Photos { get; set; }
        public int CompSlots { get; set; }
        public int RentalSlots { get; set; }
        public int ListingSlots { get; set; }
        public int FirstComp { get; set; } = 1;
        public int FirstRental { get; set; } = 1;
        public int FirstListing { get; set; } = 1;
    }
}
