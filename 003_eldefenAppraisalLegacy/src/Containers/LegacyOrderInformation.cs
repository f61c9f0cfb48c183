/*
 * Holds the details of one order as plain values: fourteen strings, one bool flag and one XmlNode.
 * Each property reads or writes its own backing field directly, with no parsing, validation or
 * conversion, so values come out exactly as stored, including null. Nothing ties the fields
 * together, and callers may fill them in any order.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// Internal Container Objects
    /// </summary>
    public class LegacyOrderInformation {
        string m_strProductItemID;
        string m_strPluginCode;
        string m_strConfigCode;
        string m_strVersion;
        /// <summary>
        /// The status type ID is kept as a string, so any numeric comparison has to parse it first.
        /// </summary>
        string m_strActiveStatusTypeID;
        string m_strSourceCode;
        string m_strSourceName;
        /// <summary>
        /// Stored as a string, not a Guid, so no format check happens on assignment.
        /// </summary>
        string m_strAssignedContactGUID;
        string m_strOrderType;
        bool m_bXSiteEnabled;
        string m_strOtherTrackingNumber;
        /// <summary>
        /// Kept as text; no date parsing happens here, so its format is whatever the caller stored.
        /// </summary>
        string m_strLastSyncDate;
        string m_strXMLVersion;
        string m_strAssignedPassportID;
        string m_strSecureORD;
        /// <summary>
        /// Holds a reference to the node passed in, which stays attached to its owning XmlDocument
        /// if it had one.
        /// </summary>
        XmlNode m_xStatusNode;

        /// <summary>
        /// Leaves every string and StatusNode null and XSiteEnabled false until the properties are
        /// set; NoInlining stops the JIT from inlining this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public LegacyOrderInformation() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public LegacyOrderInformation(XmlNode xTrackingNode, string strXMLVersion, bool bFromOrder) {
        }

        public string ProductItemID {
            get {
                return m_strProductItemID;
            }

            set {
                m_strProductItemID = value;
            }
        }

        public string PluginCode {
            get {
                return m_strPluginCode;
            }

            set {
                m_strPluginCode = value;
            }
        }

        public string ConfigCode {
            get {
                return m_strConfigCode;
            }

            set {
                m_strConfigCode = value;
            }
        }

        public string Version {
            get {
                return m_strVersion;
            }

            set {
                m_strVersion = value;
            }
        }

        public string ActiveStatusTypeID {
            get {
                return m_strActiveStatusTypeID;
            }

            set {
                m_strActiveStatusTypeID = value;
            }
        }

        public string SourceCode {
            get {
                return m_strSourceCode;
            }

            set {
                m_strSourceCode = value;
            }
        }

        public string SourceName {
            get {
                return m_strSourceName;
            }

            set {
                m_strSourceName = value;
            }
        }

        public string AssignedContactGUID {
            get {
                return m_strAssignedContactGUID;
            }

            set {
                m_strAssignedContactGUID = value;
            }
        }

        public string OrderType {
            get {
                return m_strOrderType;
            }

            set {
                m_strOrderType = value;
            }
        }

        /// <summary>
        /// This is the only bool member, so its default of false cannot be told apart from an
        /// explicit false.
        /// </summary>
        public bool XSiteEnabled {
            get {
                return m_bXSiteEnabled;
            }

            set {
                m_bXSiteEnabled = value;
            }
        }

        public string OtherTrackingNumber {
            get {
                return m_strOtherTrackingNumber;
            }

            set {
                m_strOtherTrackingNumber = value;
            }
        }

        public string LastSyncDate {
            get {
                return m_strLastSyncDate;
            }

            set {
                m_strLastSyncDate = value;
            }
        }

        public string XMLVersion {
            get {
                return m_strXMLVersion;
            }

            set {
                m_strXMLVersion = value;
            }
        }

        public string AssignedPassportID {
            get {
                return m_strAssignedPassportID;
            }

            set {
                m_strAssignedPassportID = value;
            }
        }

        public string SecureORD {
            get {
                return m_strSecureORD;
            }

            set {
                m_strSecureORD = value;
            }
        }

        /// <summary>
        /// The getter returns the stored node itself, not a copy, so edits made through it change
        /// the node held here and its document.
        /// </summary>
        public XmlNode StatusNode {
            get {
                return m_xStatusNode;
            }

            set {
                m_xStatusNode = value;
            }
        }
    }
}
