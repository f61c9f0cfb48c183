using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a sketch photo in a legacy report.
    /// </summary>
    public class LegacyReportSketchPhoto {
        /// <summary>
        /// Num and File are stored as set. Nothing here checks that a number is unique or that the
        /// file exists.
        /// </summary>
        string strNum;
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
