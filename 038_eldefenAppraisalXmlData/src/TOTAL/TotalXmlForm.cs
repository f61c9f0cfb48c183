/*
 * Models one report form: its codes, description, display style, comparable/listing/rental slot
 * counts and start numbers, plus lists of field and photo data. Two constructors set defaults for
 * a major form and for a minor section. ToXmlNode writes it as a camel-case Form element that
 * omits empty or non-positive values. The implicit conversion writes it as an upper-case FORM
 * element that always writes every attribute and builds its children from TotalXmlField and
 * TotalXmlPhoto. AddField updates a field by name or adds a new one; AddPhoto adds photo data.
 */
using System.Xml;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    public class TotalXmlForm
    {
        /// <summary>
        /// Where the report XML keeps its forms, and a form its fields and photos.
        /// </summary>
        internal const string FormXPath = "/REPORT/FORMS/FORM";
        /// <summary>
        /// FieldXPath and PhotoXPath are relative paths, meant to be evaluated from a FORM node.
        /// </summary>
        internal const string FieldXPath = "FIELD";
        internal const string PhotoXPath = "PHOTO";

        private bool major, bold, italic, underline;
        private int num, fontSize, compSlots, firstComp, listingSlots, firstListing, rentalSlots, firstRental;
        private string formCode, secCode, desc, fontName, foreColor, backColor;
        private TotalXmlData.FieldList fields;
        private TotalXmlData.PhotoList photos;

        /// <summary>
        /// Each setter compares before assigning, which ends the same as a plain assignment.
        /// </summary>
        public bool Major { get { return major; } set { if (major != value) major = value; } }
        public bool Bold { get { return bold; } set { if (bold != value) bold = value; } }
        public bool Italic { get { return italic; } set { if (italic != value) italic = value; } }
        public bool Underline { get { return underline; } set { if (underline != value) underline = value; } }
        public int Num { get { return num; } set { if (num != value) num = value; } }
        public int FontSize { get { return fontSize; } set { if (fontSize != value) fontSize = value; } }
        public int CompSlots { get { return compSlots; } set { if (compSlots != value) compSlots = value; } }
        public int FirstComp { get { return firstComp; } set { if (firstComp != value) firstComp = value; } }
        public int ListingSlots { get { return listingSlots; } set { if (listingSlots != value) listingSlots = value; } }
        public int FirstListing { get { return firstListing; } set { if (firstListing != value) firstListing = value; } }
        public int RentalSlots { get { return rentalSlots; } set { if (rentalSlots != value) rentalSlots = value; } }
        public int FirstRental { get { return firstRental; } set { if (firstRental != value) firstRental = value; } }
        public string FormCode { get { return formCode; } set { if (formCode != value) formCode = value; } }
        public string SecCode { get { return secCode; } set { if (secCode != value) secCode = value; } }
        public string Desc { get { return desc; } set { if (desc != value) desc = value; } }
        public string FontName { get { return fontName; } set { if (fontName != value) fontName = value; } }
        public string ForeColor { get { return foreColor; } set { if (foreColor != value) foreColor = value; } }
        public string BackColor { get { return backColor; } set { if (backColor != value) backColor = value; } }
        public TotalXmlData.FieldList Fields { get { return fields; } set { if (fields != value) fields = value; } }
        public TotalXmlData.PhotoList Photos { get { return photos; } set { if (photos != value) photos = value; } }

        public TotalXmlForm()
        {
            // The field list uses TotalXmlFieldDataComparer, so FieldData items are matched by
            // their serialized XML. Both lists exist from construction, so AddField and AddPhoto
            // can use them unless a setter later replaces them with null.
            this.Fields = TotalXmlData.FieldList.GetInstance(new TotalXmlFieldDataComparer());
            this.Photos = new TotalXmlData.PhotoList();
        }

        public TotalXmlForm(string formCode, string description)
            : this()
        {
            this.FormCode = formCode;
            // Major-form defaults: section code "0000", with Major, bold, italic and underline all
            // on; every other value matches the three-argument constructor.
            this.SecCode = "0000";
            // Assigns the field directly, which has the same effect as the Desc setter.
            this.desc = description;
            this.Major = true;
            this.Bold = true;
            this.Italic = true;
            this.Underline = true;
            this.Num = 1;
            this.FontSize = 12;
            this.CompSlots = 0;
            this.FirstComp = 1;
            this.ListingSlots = 0;
            this.FirstListing = 1;
            this.RentalSlots = 0;
            this.FirstRental = 1;
            this.FontName = "Arial";
            this.ForeColor = "#FF000000";
            this.BackColor = "#FFFFFFFF";
        }

        public TotalXmlForm(string formCode, string secCode, string description)
            : this()
        {
            this.FormCode = formCode;
            this.SecCode = secCode;
            this.desc = description;
            // Minor-section defaults: the caller's section code, with Major and the three style
            // flags off.
            this.Major = false;
            this.Bold = false;
            this.Italic = false;
            this.Underline = false;
            this.Num = 1;
            this.FontSize = 12;
            this.CompSlots = 0;
            this.FirstComp = 1;
            this.ListingSlots = 0;
            this.FirstListing = 1;
            this.RentalSlots = 0;
            this.FirstRental = 1;
            this.FontName = "Arial";
            this.ForeColor = "#FF000000";
            this.BackColor = "#FFFFFFFF";
        }

        public XmlNode ToXmlNode()
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement element;
            // A form with neither Major nor a form code is written as an UnrecognizedField
            // element, which still carries its fields and photos but no attributes.
            if (this.Major || !string.IsNullOrEmpty(FormCode))
            {
                element = xmlDocument.CreateElement("Form");
                // Flags are written as attributes with empty values, so their presence alone marks
                // them on.
                if (this.Major) element.SetAttribute("major", "");
                if (this.Bold) element.SetAttribute("bold", "");
                if (this.Italic) element.SetAttribute("italic", "");
                if (this.Underline) element.SetAttribute("underline", "");
                if (this.Num > 0) element.SetAttribute("num", this.Num.ToString());
                if (this.FontSize > 0) element.SetAttribute("fontSize", this.FontSize.ToString());
                // Counts and start numbers are written only when positive: with the constructors'
                // defaults, compSlots, listingSlots and rentalSlots (0) are left out, while
                // firstComp, firstListing and firstRental (1) appear.
                if (this.CompSlots > 0) element.SetAttribute("compSlots", this.CompSlots.ToString());
                if (this.FirstComp > 0) element.SetAttribute("firstComp", this.FirstComp.ToString());
                if (this.ListingSlots > 0) element.SetAttribute("listingSlots", this.ListingSlots.ToString());
                if (this.FirstListing > 0) element.SetAttribute("firstListing", this.FirstListing.ToString());
                if (this.RentalSlots > 0) element.SetAttribute("rentalSlots", this.RentalSlots.ToString());
                if (this.FirstRental > 0) element.SetAttribute("firstRental", this.FirstRental.ToString());
                if (!string.IsNullOrEmpty(this.FormCode)) element.SetAttribute("formCode", this.FormCode);
                if (!string.IsNullOrEmpty(this.SecCode)) element.SetAttribute("secCode", this.SecCode);
                if (!string.IsNullOrEmpty(this.Desc)) element.SetAttribute("desc", this.Desc);
                if (!string.IsNullOrEmpty(this.FontName)) element.SetAttribute("fontName", this.FontName);
                if (!string.IsNullOrEmpty(this.ForeColor)) element.SetAttribute("foreColor", this.ForeColor);
                if (!string.IsNullOrEmpty(this.BackColor)) element.SetAttribute("backColor", this.BackColor);
            }
            else
            {
                element = xmlDocument.CreateElement("UnrecognizedField");
            }
            if (this.Fields != null)
            {
                foreach (TotalXmlData.FieldData f in this.Fields)
                {
                    // The owner document is passed in because AppendChild accepts only nodes
                    // created by the element's own document.
                    element.AppendChild(f.ToXmlNode(xmlDocument));
                }
            }
            if (this.Photos != null)
            {
                foreach (TotalXmlData.PhotoData p in this.Photos)
                {
                    element.AppendChild(p.ToXmlNode(xmlDocument));
                }
            }
            return element;
        }

        /// <summary>
        /// The form as a FORM node of the report XML: its codes, description and slots as
        /// attributes, its fields and photos as FIELD and PHOTO children.
        /// </summary>
        public static implicit operator XmlNode(TotalXmlForm form)
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement element = xmlDocument.CreateElement("FORM");
            // Unlike ToXmlNode, this writes every attribute whatever its value; MAJOR comes from
            // bool.ToString, so it reads "True" or "False".
            element.SetAttribute("NUM", form.Num.ToString());
            element.SetAttribute("ID", form.FormCode);
            element.SetAttribute("SECID", form.SecCode);
            element.SetAttribute("DESCRIPTION", form.Desc);
            element.SetAttribute("MAJOR", form.Major.ToString());
            element.SetAttribute("COMPSLOTS", form.CompSlots.ToString());
            element.SetAttribute("LISTINGSLOTS", form.ListingSlots.ToString());
            element.SetAttribute("RENTALSLOTS", form.RentalSlots.ToString());
            element.SetAttribute("FIRSTCOMP", form.FirstComp.ToString());
            element.SetAttribute("FIRSTLISTING", form.FirstListing.ToString());
            element.SetAttribute("FIRSTRENTAL", form.FirstRental.ToString());
            if (form.Fields != null)
                foreach (TotalXmlData.FieldData f in form.Fields)
                    element.AppendChild(xmlDocument.ImportNode(new TotalXmlField(f.Name, f.Value), true));
            if (form.Photos != null)
                foreach (TotalXmlData.PhotoData p in form.Photos)
                    element.AppendChild(xmlDocument.ImportNode(new TotalXmlPhoto(p.Num, p.Name, p.FileName), true));
            return element;
        }

        /// <summary>
        /// Fields must be non-null here; unlike ToXmlNode, this method does not check.
        /// </summary>
        public void AddField(TotalXmlField field)
        {
            // Lookup uses TotalXmlFieldDataComparer, which compares name and value together, so an
            // existing field with the same name is found first and its value replaced.
            foreach (TotalXmlData.FieldData existing in Fields)
            {
                // The name comparison is ordinal and case-sensitive, so "City" and "city" count as
                // different fields.
                if (existing.Name == field.Name)
                {
                    existing.Value = field.Value;
                    return;
                }
            }
            // Reached only when no field of this name exists; GetOrCreateItem receives the new
            // name and value pair.
            TotalXmlData.FieldData fd = Fields.GetOrCreateItem(new TotalXmlData.FieldData(field.Name, field.Value));
            // If the returned item's name or value differs from the requested pair, its value is
            // set to the field's value.
            if (fd.Name != field.Name || fd.Value != field.Value)
                fd.Value = field.Value;
        }

        public void AddPhoto(TotalXmlPhoto photo)
        {
            // The Description is stored as the PhotoData name; the returned item is not used.
            Photos.GetOrCreateItem(new TotalXmlData.PhotoData(photo.Num, photo.Description, photo.FileName));
        }
    }
}
