using System;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models {
	/// <summary>
	/// Report preview form inside the report package.
	/// </summary>
	[XmlType(TypeName = "Form")]
    [Serializable]
    public class ReportPreviewForm
    {
        private int _firstListing;
        private int _firstRental;
        private int _firstComp;
        private int _listingSlots;
        private int _rentalSlots;
        private int _compSlots;
        private bool _textAddendum;
        private bool _textPage;
        private int _photos;
        private bool _invoice;
        private bool _order;
        private bool _major;
        private string _title;
        private string _formName;
        private string _secCode;
        private string _formCode;

        /// <summary>
        /// Written as a "Form" element in the names the preview (001's PreviewForm) reads: the code, section
        /// code, name and title as attributes (Code, SecCode, Name, Title), the kind flags and counts as child
        /// tags. Unset ints give 0 and unset bools give false. XmlSerializer leaves out attributes whose string
        /// value is null.
        /// </summary>
        [XmlElement]
        public int FirstListing { get { return _firstListing; } set { _firstListing = value; } }

        [XmlElement]
        public int FirstRental { get { return _firstRental; } set { _firstRental = value; } }

        [XmlElement]
        public int FirstComp { get { return _firstComp; } set { _firstComp = value; } }

        [XmlElement]
        public int ListingSlots { get { return _listingSlots; } set { _listingSlots = value; } }

        [XmlElement]
        public int RentalSlots { get { return _rentalSlots; } set { _rentalSlots = value; } }

        [XmlElement]
        public int CompSlots { get { return _compSlots; } set { _compSlots = value; } }

        [XmlElement]
        public bool TextAddendum { get { return _textAddendum; } set { _textAddendum = value; } }

        [XmlElement]
        public bool TextPage { get { return _textPage; } set { _textPage = value; } }

        [XmlElement]
        public int Photos { get { return _photos; } set { _photos = value; } }

        [XmlElement]
        public bool Invoice { get { return _invoice; } set { _invoice = value; } }

        [XmlElement]
        public bool Order { get { return _order; } set { _order = value; } }

        [XmlElement]
        public bool Major { get { return _major; } set { _major = value; } }

        [XmlAttribute]
        public string Title { get { return _title; } set { _title = value; } }

        [XmlAttribute("Name")]
        public string FormName { get { return _formName; } set { _formName = value; } }

        [XmlAttribute]
        public string SecCode { get { return _secCode; } set { _secCode = value; } }

        [XmlAttribute("Code")]
        public string FormCode { get { return _formCode; } set { _formCode = value; } }
    }
}
