using System;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for an entity in a legacy report.
    /// </summary>
    public class LegacyReportEntity {
        /// <summary>
        /// Type and the primary and secondary GUID pairs are independent strings. A GUID may be set
        /// without its type, and the secondary pair may stay null.
        /// </summary>
        string strType;
        string strGUIDPrimary;
        string strGUIDPrimaryType;
        string strGUIDSecondary;
        string strGUIDSecondaryType;

        /// <summary>
        /// The type of entity.
        /// </summary>
        public string Type {
            get {
                return strType;
            }

            set {
                strType = value;
            }
        }

        /// <summary>
        /// The primary entity GUID.
        /// </summary>
        public string GUIDPrimary {
            get {
                return strGUIDPrimary;
            }

            set {
                strGUIDPrimary = value;
            }
        }

        /// <summary>
        /// The primary entity type.
        /// </summary>
        public string GUIDPrimaryType {
            get {
                return strGUIDPrimaryType;
            }

            set {
                strGUIDPrimaryType = value;
            }
        }

        /// <summary>
        /// The secondary entity GUID.
        /// </summary>
        public string GUIDSecondary {
            get {
                return strGUIDSecondary;
            }

            set {
                strGUIDSecondary = value;
            }
        }

        /// <summary>
        /// The secondary entity type.
        /// </summary>
        public string GUIDSecondaryType {
            get {
                return strGUIDSecondaryType;
            }

            set {
                strGUIDSecondaryType = value;
            }
        }
    }
}
