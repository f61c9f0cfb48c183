/*
 * Describes one page of a report preview for XML storage. Its scalar settings become attributes of
 * a Page element, and its images become a nested Images list. ReportPreviewTableOfContents holds
 * these in DisplayPages, so XmlSerializer fills and writes them when that table of contents is
 * loaded or saved.
 */
using eldefen.Common.Imaging;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace eldefen.Appraisal.Models
{
    /// <summary>
    /// Serialized under the XML type name Page rather than the class name, so saved files depend on
    /// that name.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "Page")]
    public class ReportPreviewPage
    {
        #region Fields

        private bool _formSplit;
        private string _iconKey;
        private string _emfFilename;
        private bool _expanded;
        private bool _visible;
        private int _pageNumber;
        private string _formName;
        private double _width;
        private double _height;
        private List<ReportPreviewImage> _imageList;

        #endregion


        #region Properties

        [XmlAttribute]
        public bool FormSplit
        {
            get => _formSplit;
            set => _formSplit = value;
        }

        [XmlAttribute]
        public string IconKey
        {
            get => _iconKey;
            set => _iconKey = value;
        }

        [XmlAttribute]
        public string EmfFilename
        {
            get => _emfFilename;
            set => _emfFilename = value;
        }

        [XmlAttribute]
        public bool Expanded
        {
            get => _expanded;
            set => _expanded = value;
        }

        [XmlAttribute]
        public bool Visible
        {
            get => _visible;
            set => _visible = value;
        }

        [XmlAttribute]
        public int PageNumber
        {
            get => _pageNumber;
            set => _pageNumber = value;
        }

        [XmlAttribute]
        public string FormName
        {
            get => _formName;
            set => _formName = value;
        }

        [XmlAttribute]
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        [XmlAttribute]
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// This is not an attribute, so XmlSerializer writes it as a child element holding one
        /// element per image; a null list is left out of the output.
        /// </summary>
        public List<ReportPreviewImage> Images
        {
            get => _imageList;
            set => _imageList = value;
        }

        #endregion


        #region Constructors


        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It sets nothing, so Images
        /// stays null until it is assigned or loaded.
        /// </summary>
        public ReportPreviewPage()
        {
        }

        #endregion
    }
}
