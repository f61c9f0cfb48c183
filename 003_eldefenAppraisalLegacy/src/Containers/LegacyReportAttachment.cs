using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a file attachment item in a legacy report.
    /// </summary>
    public class LegacyReportAttachment {
        /// <summary>
        /// Num and File are stored as set. Nothing here ties a number to a single file or rejects
        /// duplicate numbers.
        /// </summary>
        string strNum;
        string strFile;
        string strFormName;

        /// <summary>
        /// The item's number.
        /// </summary>
        public string Num {
            get {
                return strNum;
            }

            set {
                strNum = value;
            }
        }

        /// <summary>
        /// Code of the form the item belongs to.
        /// </summary>
        public string FormName {
            get {
                return strFormName;
            }

            set {
                strFormName = value;
            }
        }

        /// <summary>
        /// The file item's filename.
        /// </summary>
        public string File {
            get {
                return strFile;
            }

            set {
                strFile = value;
            }
        }
    }
}
