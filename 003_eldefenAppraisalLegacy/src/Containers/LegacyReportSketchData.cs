using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a sketch data item in a legacy report.
    /// </summary>
    public class LegacyReportSketchData {
        /// <summary>
        /// Num and Val are stored as text and are null until set. Parsing Val into another type is
        /// left to the caller.
        /// </summary>
        string strNum;
        string strVal;

        /// <summary>
        /// The data number.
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
        /// The data value.
        /// </summary>
        public string Val {
            get {
                return strVal;
            }

            set {
                strVal = value;
            }
        }
    }
}
