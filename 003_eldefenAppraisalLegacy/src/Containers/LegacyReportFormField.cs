using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a single form field in a legacy report.
    /// </summary>
    public class LegacyReportFormField {
        /// <summary>
        /// Every value starts unset: the strings are null and Locked is false. Setters store values
        /// exactly as given, with no trimming or checks.
        /// </summary>
        string strFieldName;
        string strText;
        bool bLocked;

        /// <summary>
        /// The field's name
        /// </summary>
        public string FieldName {
            get {
                return strFieldName;
            }

            set {
                strFieldName = value;
            }
        }

        /// <summary>
        /// The field's text
        /// </summary>
        public string Text {
            get {
                return strText;
            }

            set {
                strText = value;
            }
        }

        /// <summary>
        /// Whether the field is locked
        /// </summary>
        public bool Locked {
            get {
                return bLocked;
            }

            set {
                bLocked = value;
            }
        }
    }
}
