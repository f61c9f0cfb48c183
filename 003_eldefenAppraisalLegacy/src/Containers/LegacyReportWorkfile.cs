using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a workfile in a legacy report.
    /// </summary>
    public class LegacyReportWorkfile {
        /// <summary>
        /// DateAdded is held as text, not a DateTime. No format is enforced, and comparing two
        /// values compares strings, not dates.
        /// </summary>
        string strFileName;
        string strFormCode;
        string strFormDesc;
        string strDateAdded;
        string strComments;
        /// <summary>
        /// The two external vendor IDs are independent strings. Nothing here requires one when the
        /// other is set.
        /// </summary>
        string strExternalVendorId;
        string strExternalVendorAttachmentId;

        /// <summary>
        /// The workfile's filename.
        /// </summary>
        public string FileName {
            get {
                return strFileName;
            }

            set {
                strFileName = value;
            }
        }

        /// <summary>
        /// The form code.
        /// </summary>
        public string FormCode {
            get {
                return strFormCode;
            }

            set {
                strFormCode = value;
            }
        }

        /// <summary>
        /// The form description.
        /// </summary>
        public string FormDesc {
            get {
                return strFormDesc;
            }

            set {
                strFormDesc = value;
            }
        }

        /// <summary>
        /// The date that the workfile was added.
        /// </summary>
        public string DateAdded {
            get {
                return strDateAdded;
            }

            set {
                strDateAdded = value;
            }
        }

        /// <summary>
        /// User comments about the workfile.
        /// </summary>
        public string Comments {
            get {
                return strComments;
            }

            set {
                strComments = value;
            }
        }

        /// <summary>
        /// The external file's vendor ID.
        /// </summary>
        public string ExternalVendorId {
            get {
                return strExternalVendorId;
            }

            set {
                strExternalVendorId = value;
            }
        }

        /// <summary>
        /// The external file's attachment ID.
        /// </summary>
        public string ExternalVendorAttachmentId {
            get {
                return strExternalVendorAttachmentId;
            }

            set {
                strExternalVendorAttachmentId = value;
            }
        }
    }
}
