/*
 * Describes one form for the XML export, holding its codes, description, display settings and
 * lists of fields and photos. Callers fill the lists through AddField and AddPhoto or the Fields
 * and Photos properties, then call ToXmlNode. ToXmlNode writes only FormCode, SecCode and the
 * child elements; the display settings and slot counts are kept on the object but not written.
 * Each child builds its node in its own XmlDocument, so the form copies every child into its
 * document before appending it.
 */
using System.Xml;

namespace Mercury.Library
{
    public class TotalXmlForm
    {
        private bool major = false;
        private bool bold = false;
        private bool italic = false;
        private bool underline = false;
        private int num = 0;
        private int fontSize = 0;
        private int compSlots = 0;
        private int firstComp = 0;
        private int listingSlots = 0;
        private int firstListing = 0;
        private int rentalSlots = 0;
        private int firstRental = 0;
        /// <summary>
        /// Strings start as empty, so a form built without a SecCode still writes SecCode="" rather
        /// than leaving the attribute out.
        /// </summary>
        private string formCode = "";
        private string secCode = "";
        private string desc = "";
        private string fontName = "";
        private string foreColor = "";
        private string backColor = "";
        /// <summary>
        /// Both lists start empty and not null; ToXmlNode reads their Count, so they must not be
        /// replaced with null before it runs.
        /// </summary>
        private TotalXmlData.FieldList fields = new TotalXmlData.FieldList();
        private TotalXmlData.PhotoList photos = new TotalXmlData.PhotoList();

        public bool Major
        {
            get { return this.major; }
            set { this.major = value; }
        }

        public bool Bold
        {
            get { return this.bold; }
            set { this.bold = value; }
        }

        public bool Italic
        {
            get { return this.italic; }
            set { this.italic = value; }
        }

        public bool Underline
        {
            get { return this.underline; }
            set { this.underline = value; }
        }

        public int Num
        {
            get { return this.num; }
            set { this.num = value; }
        }

        public int FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }

        public int CompSlots
        {
            get { return this.compSlots; }
            set { this.compSlots = value; }
        }

        public int FirstComp
        {
            get { return this.firstComp; }
            set { this.firstComp = value; }
        }

        public int ListingSlots
        {
            get { return this.listingSlots; }
            set { this.listingSlots = value; }
        }

        public int FirstListing
        {
            get { return this.firstListing; }
            set { this.firstListing = value; }
        }

        public int RentalSlots
        {
            get { return this.rentalSlots; }
            set { this.rentalSlots = value; }
        }

        public int FirstRental
        {
            get { return this.firstRental; }
            set { this.firstRental = value; }
        }

        public string FormCode
        {
            get { return this.formCode; }
            set { this.formCode = value; }
        }

        public string SecCode
        {
            get { return this.secCode; }
            set { this.secCode = value; }
        }

        public string Desc
        {
            get { return this.desc; }
            set { this.desc = value; }
        }

        public string FontName
        {
            get { return this.fontName; }
            set { this.fontName = value; }
        }

        public string ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; }
        }

        public string BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; }
        }

        public TotalXmlData.FieldList Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }

        public TotalXmlData.PhotoList Photos
        {
            get { return this.photos; }
            set { this.photos = value; }
        }

        /// <summary>
        /// Constructs a new TOTAL XML form.
        /// </summary>
        public TotalXmlForm()
        {
        }

        /// <summary>
        /// Constructs a new TOTAL XML form.
        /// </summary>
        public TotalXmlForm(string formCode, string description)
        {
            // SecCode keeps its empty default here, so the exported element carries SecCode="".
            this.FormCode = formCode;
            this.Desc = description;
        }

        public TotalXmlForm(string formCode, string secCode, string description)
        {
            this.FormCode = formCode;
            this.SecCode = secCode;
            this.Desc = description;
        }

        /// <summary>
        /// Transposes values to an XmlNode.
        /// </summary>
        public XmlNode ToXmlNode()
        {
            // This document creates the element and owns the copies of the children; the element
            // is never added to the document's own tree.
            XmlDocument xmlDocument = new XmlDocument();

            XmlElement element = xmlDocument.CreateElement("Form");

            element.SetAttribute("FormCode", this.FormCode);
            element.SetAttribute("SecCode", this.SecCode);

            // All fields are written before all photos, each group in list order.
            if (this.Fields.Count > 0)
                this.Fields.ForEach(f =>
                {
                    // A node from another document can't be appended directly, so ImportNode makes
                    // a deep copy owned by this document; deep keeps a field's text value.
                    var e = (XmlElement)xmlDocument.ImportNode(f.ToXmlNode(), true);
                    element.AppendChild(e);
                });

            if (this.Photos.Count > 0)
                this.Photos.ForEach(p =>
                {
                    var e = (XmlElement)xmlDocument.ImportNode(p.ToXmlNode(), true);
                    element.AppendChild(e);
                });

            // For example, FormCode "A1", no SecCode, one field named "3" with value "x" and one
            // photo give <Form FormCode="A1" SecCode=""><Field Number="3">x</Field><Photo
            // .../></Form>. The caller must import this element into its own document before
            // appending it.
            return element;
        }

        /// <summary>
        /// Nothing is checked, so a field added twice is written twice.
        /// </summary>
        public void AddField(TotalXmlField field) { this.Fields.Add(field); }

        public void AddPhoto(TotalXmlPhoto photo) { this.Photos.Add(photo); }
    }
}
