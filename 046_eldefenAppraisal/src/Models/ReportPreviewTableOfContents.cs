/*
 * Holds a report preview's table of contents: its form keys, descriptive text, forms and flattened
 * display pages, and saves it to or loads it from an XML file. FromFile and ToFile each build an
 * XmlSerializer for this type and stream straight to disk, so the public read/write properties
 * define the file layout. Plain strings become attributes of the root element, while Forms and
 * DisplayPages become nested lists of ReportPreviewForm and ReportPreviewPage elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models
{
    [Serializable]
    [XmlType(TypeName = "ReportPreview")]
    public class ReportPreviewTableOfContents
    {
        #region Fields

        private string _majorFormKey;
        private string _majorForm;
        private string _orderForm;
        private string _fieldDataForm;
        private string _description;
        private string _proj2000ID;
        private List<ReportPreviewForm> _formList;
        private List<ReportPreviewPage> _displayPages;
        private string _fileNumber;
        private string _comps;
        private string _rentals;
        private string _listings;

        #endregion


        #region Properties

        [XmlAttribute]
        public string MajorFormKey
        {
            get => _majorFormKey;
            set => _majorFormKey = value;
        }

        /// <summary>
        /// The attribute is named OrderFormKey after the property, even though the field is
        /// _orderForm, so renaming the property changes the file format.
        /// </summary>
        [XmlAttribute]
        public string OrderFormKey
        {
            get => _orderForm;
            set => _orderForm = value;
        }

        [XmlAttribute]
        public string FieldDataFormKey
        {
            get => _fieldDataForm;
            set => _fieldDataForm = value;
        }

        [XmlAttribute]
        public string Description
        {
            get => _description;
            set => _description = value;
        }

        [XmlAttribute]
        public string Proj2000ID
        {
            get => _proj2000ID;
            set => _proj2000ID = value;
        }

        [XmlAttribute]
        public string MajorForm
        {
            get => _majorForm;
            set => _majorForm = value;
        }

        [XmlAttribute]
        public string FileNumber
        {
            get => _fileNumber;
            set => _fileNumber = value;
        }

        [XmlAttribute]
        public string Comps
        {
            get => _comps;
            set => _comps = value;
        }

        [XmlAttribute]
        public string Rentals
        {
            get => _rentals;
            set => _rentals = value;
        }

        [XmlAttribute]
        public string Listings
        {
            get => _listings;
            set => _listings = value;
        }

        /// <summary>
        /// Forms are a series of Images, Text, PDFs, or other file 
        /// </summary>
        public List<ReportPreviewForm> Forms
        {
            get => _formList;
            set => _formList = value;
        }

        /// <summary>
        /// All flattened pages that will be shown in sequencial order
        /// </summary>
        public List<ReportPreviewPage> DisplayPages
        {
            get => _displayPages;
            set => _displayPages = value;
        }

        #endregion


        #region Constructors


        /// <summary>
        /// Required by XmlSerializer. Both lists stay null until they are set or read from a file.
        /// </summary>
        public ReportPreviewTableOfContents()
        {
        }

        #endregion


        #region Methods

        /// <summary>
        /// Opens the file read-only with FileShare.None, so another open of the same file fails
        /// while this one reads. A missing file throws, and malformed XML makes Deserialize throw;
        /// the using block closes the stream either way.
        /// </summary>
        public static ReportPreviewTableOfContents FromFile(string filePath)
        {
            using (var reader = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                return (ReportPreviewTableOfContents)new XmlSerializer(typeof(ReportPreviewTableOfContents)).Deserialize(reader);
            }
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one before writing, so earlier
        /// contents are lost. String properties that are null are left out of the output.
        /// </summary>
        public static void ToFile(string filePath, ReportPreviewTableOfContents reportPreviewTableOfContents)
        {
            using (var writer = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                new XmlSerializer(typeof(ReportPreviewTableOfContents)).Serialize(writer, reportPreviewTableOfContents);
            }
        }

        #endregion
    }
}
