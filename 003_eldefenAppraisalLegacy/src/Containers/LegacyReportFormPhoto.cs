using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a single photo in a legacy report.
    /// </summary>
    public class LegacyReportFormPhoto {
        /// <summary>
        /// All four values are stored exactly as set and are null until assigned. Num is text, so
        /// it is not parsed or range-checked here.
        /// </summary>
        string strNum;
        string strFld;
        string strDesc;
        string strFile;

        /// <summary>
        /// The photo number.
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
        /// The form field the photo belongs to.
        /// </summary>
        public string Fld {
            get {
                return strFld;
            }

            set {
                strFld = value;
            }
        }

        /// <summary>
        /// The photo's description.
        /// </summary>
        public string Desc {
            get {
                return strDesc;
            }

            set {
                strDesc = value;
            }
        }

        /// <summary>
        /// The photo's filename.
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
