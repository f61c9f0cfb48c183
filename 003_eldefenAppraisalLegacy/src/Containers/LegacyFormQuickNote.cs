/*
 * Holds one note as a field name, its text and a dirty flag; each property reads or writes its
 * backing field directly, with no checks.
 */
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    public class LegacyFormQuickNote {
        string m_strFieldName;
        string m_strContent;
        bool m_bIsDirty;

        public string FieldName {
            get {
                return m_strFieldName;
            }

            set {
                m_strFieldName = value;
            }
        }

        public string Content {
            get {
                return m_strContent;
            }

            // Setting Content leaves IsDirty unchanged; callers set the flag themselves.
            set {
                m_strContent = value;
            }
        }

        public bool IsDirty {
            get {
                return m_bIsDirty;
            }

            set {
                m_bIsDirty = value;
            }
        }
    }
}
