using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a sketch area in a legacy report.
    /// </summary>
    public class LegacyReportSketchArea {
        /// <summary>
        /// Val is text, not a number. Any arithmetic on an area value needs the caller to parse it
        /// and handle failed parses.
        /// </summary>
        string strNum;
        string strVal;

        /// <summary>
        /// The area's number.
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
        /// The area's value.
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
