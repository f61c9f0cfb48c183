/*
 * Records the MD5 hash of one file as the Md5Hash attribute of a File element;
 * ReportTimelineTableOfContents.Files keeps a list of these, and the empty constructor exists for
 * XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using eldefen.Common.Imaging;

namespace eldefen.Appraisal.Models
{
    [Serializable]
    [XmlType(TypeName = "File")]
    public partial class ReportTimelineFileReference
    {
        #region Fields

        private string _md5Hash;

        #endregion


        #region Properties


        [XmlAttribute]
        public string Md5Hash
        {
            get { return _md5Hash; }
            set { _md5Hash = value; }
        }

        #endregion


        #region Constructors


        public ReportTimelineFileReference()
        {
        }

        #endregion
    }
}
