// Generated-proxy data types of the MercuryDesktop service, which its proxy class names.
namespace Mercury.Library.MercuryDesktopSvc {
    using System.Xml.Serialization;

    /// <summary>
    /// Common reply header in the MercuryDesktop namespace. The XmlInclude list lets XmlSerializer
    /// read and write any of the four derived replies wherever a ReturnBase is declared, with the
    /// concrete type named by xsi:type.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    [XmlIncludeAttribute(typeof(MercUserReturn))]
    [XmlIncludeAttribute(typeof(OrdersReturn))]
    [XmlIncludeAttribute(typeof(VerifyContractReturn))]
    [XmlIncludeAttribute(typeof(LicenseAgreementReturn))]
    public class ReturnBase {
        public bool Successful { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Only this base has a time stamp, so the QuickList and Integration replies carry none.
        /// </summary>
        public System.DateTime TimeStamp { get; set; }
    }

    /// <summary>
    /// Uses the same XML type name, ReturnBase, but in the QuickList namespace, so it needs its own
    /// CLR class; the numeric suffix only keeps the CLR names apart.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(TypeName="ReturnBase", Namespace="QuickList")]
    [XmlIncludeAttribute(typeof(QuickListItemReturn))]
    public class ReturnBase1 {
        public bool Successful { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// A third ReturnBase, in the Integration namespace, as the base of the two integration
    /// replies.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(TypeName="ReturnBase", Namespace="Integration")]
    [XmlIncludeAttribute(typeof(IntegrationLinkReturn))]
    [XmlIncludeAttribute(typeof(IntegrationReturn))]
    public class ReturnBase2 {
        public bool Successful { get; set; }
        public string ErrorMessage { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class MercUserReturn : ReturnBase {
        /// <summary>
        /// The global:: prefix reaches Mercury.Library's MercUser, since inside this namespace a
        /// plain Mercury would resolve to the proxy class.
        /// </summary>
        public global::Mercury.Library.MercUser User { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class OrdersReturn : ReturnBase {
        public System.Data.DataTable OrderCounts { get; set; }
        public System.Data.DataTable Defaults { get; set; }
        public System.Data.DataTable Orders { get; set; }
        public int TotalRecords { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="QuickList")]
    public class QuickListItemReturn : ReturnBase1 {
        public int QuickListID { get; set; }
        public int QuickListTextID { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="Integration")]
    public class IntegrationLinkReturn : ReturnBase2 {
        public bool LinkEstablished { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="Integration")]
    public class IntegrationReturn : ReturnBase2 {
        public string OrderLink { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class VerifyContractReturn : ReturnBase {
        public bool ContractValid { get; set; }
        /// <summary>
        /// A DateTime is a value type, so the serializer always writes it, even when ContractValid
        /// is false.
        /// </summary>
        public System.DateTime ExpirationDate { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class EmailMessageAttachment {
        public string FileName { get; set; }
        /// <summary>
        /// The bytes travel as base64 text inside the element.
        /// </summary>
        [XmlElementAttribute(DataType="base64Binary")]
        public byte[] Content { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class Status : ReturnBase {
        public int StatusID { get; set; }
    }

    /// <summary>
    /// Enum values are written by member name, not number, so renaming a member changes the XML; a
    /// field left unset is Unknown, the zero value.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public enum Sources { Unknown, MercuryDesktop, MercuryMobile, Web }

    /// <summary>
    /// Also written by name, and an unset field is Unknown.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public enum DeviceTypes { Unknown, Desktop, Phone, Tablet }
}
