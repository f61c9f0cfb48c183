/*
 * Points a snapshot at one stored report file by its folder path, file name and MD5 hash, all
 * written as attributes of a SnapshotFile element. ReportTimelineSnapshot.Files holds a list of
 * these.
 */
using System;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models
{
    [Serializable]
    [XmlType(TypeName = "SnapshotFile")]
    public partial class ReportTimelineSnapshotFileReference
    {
        #region Fields

        private string _folderPath;
        private string _reportFileName;
        private string _md5Hash;

        #endregion


        #region Properties

        /// <summary>
        /// FolderPath - Path to the file from the VersionHistory folder
        /// </summary>
        [XmlAttribute]
        public string FolderPath
        {
            get => _folderPath;
            set => _folderPath = value;
        }

        [XmlAttribute]
        public string Md5Hash
        {
            get => _md5Hash;
            set => _md5Hash = value;
        }

        [XmlAttribute]
        public string ReportFileName
        {
            get => _reportFileName;
            set => _reportFileName = value;
        }

        #endregion


        #region Constructors


        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. All three values start null,
        /// and null values are left out when written.
        /// </summary>
        public ReportTimelineSnapshotFileReference()
        {
        }

        #endregion
    }
}
