using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a DirectFax item in a legacy report.
    /// </summary>
    public class LegacyReportDirectFax {
        /// <summary>
        /// Count and PrintDate are strings, so a count is not checked for being numeric or
        /// non-negative. Dates keep whatever format they arrived in.
        /// </summary>
        string strDescription;
        string strCount;
        string strPrintDate;
        string strFileName;
        /// <summary>
        /// DateRecieved is text like PrintDate. No parsing or time zone handling happens on
        /// assignment.
        /// </summary>
        string strDateRecieved;

        /// <summary>
        /// The item's description.
        /// </summary>
        public string Description {
            get {
                return strDescription;
            }

            set {
                strDescription = value;
            }
        }


        /// <summary>
        /// The item's count
        /// </summary>
        public string Count {
            get {
                return strCount;
            }

            set {
                strCount = value;
            }
        }

        /// <summary>
        /// The direct fax print date
        /// </summary>
        public string PrintDate {
            get {
                return strPrintDate;
            }

            set {
                strPrintDate = value;
            }
        }

        /// <summary>
        /// The direct fax's filename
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
        /// The date stamp of when the fax was received
        /// </summary>
        public string DateRecieved {
            get {
                return strDateRecieved;
            }

            set {
                strDateRecieved = value;
            }
        }
    }
}
