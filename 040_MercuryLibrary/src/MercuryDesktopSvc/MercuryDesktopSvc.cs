namespace Mercury.Library.MercuryDesktopSvc {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class EmailMessage {
        
        private string fromField;
        
        private string[] toField;
        
        private string[] ccField;
        
        private string[] bccField;
        
        private string subjectField;
        
        private string bodyHtmlField;
        
        private string bodyTextField;
        
        private EmailMessageAttachment[] attachmentsField;
        
        public string From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        public string[] To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        public string[] Cc {
            get {
                return this.ccField;
            }
            set {
                this.ccField = value;
            }
        }
        
        public string[] Bcc {
            get {
                return this.bccField;
            }
            set {
                this.bccField = value;
            }
        }
        
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public string BodyHtml {
            get {
                return this.bodyHtmlField;
            }
            set {
                this.bodyHtmlField = value;
            }
        }
        
        public string BodyText {
            get {
                return this.bodyTextField;
            }
            set {
                this.bodyTextField = value;
            }
        }
        
        public EmailMessageAttachment[] Attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class OrderDetailsInput {
        
        private int productItemIDField;
        
        private int productIDField;
        
        private int certContactID_AssignedField;
        
        private int certContactID_SupervisorField;
        
        private int certContactID_ClientField;
        
        private int certContactID_LenderField;
        
        private int certContactID_BillToField;
        
        private int certContactID_ShipToField;
        
        private string stateCountyFIPSField;
        
        public int ProductItemID {
            get {
                return this.productItemIDField;
            }
            set {
                this.productItemIDField = value;
            }
        }
        
        public int ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        public int CertContactID_Assigned {
            get {
                return this.certContactID_AssignedField;
            }
            set {
                this.certContactID_AssignedField = value;
            }
        }
        
        public int CertContactID_Supervisor {
            get {
                return this.certContactID_SupervisorField;
            }
            set {
                this.certContactID_SupervisorField = value;
            }
        }
        
        public int CertContactID_Client {
            get {
                return this.certContactID_ClientField;
            }
            set {
                this.certContactID_ClientField = value;
            }
        }
        
        public int CertContactID_Lender {
            get {
                return this.certContactID_LenderField;
            }
            set {
                this.certContactID_LenderField = value;
            }
        }
        
        public int CertContactID_BillTo {
            get {
                return this.certContactID_BillToField;
            }
            set {
                this.certContactID_BillToField = value;
            }
        }
        
        public int CertContactID_ShipTo {
            get {
                return this.certContactID_ShipToField;
            }
            set {
                this.certContactID_ShipToField = value;
            }
        }
        
        public string StateCountyFIPS {
            get {
                return this.stateCountyFIPSField;
            }
            set {
                this.stateCountyFIPSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class ValidateUserAndOwnershipReturn {
        
        private bool userValidatedField;
        
        private bool userOwnsOrderField;
        
        private bool allowDeliveryField;
        
        private int productItemIdField;
        
        private int loanIDField;
        
        public bool UserValidated {
            get {
                return this.userValidatedField;
            }
            set {
                this.userValidatedField = value;
            }
        }
        
        public bool UserOwnsOrder {
            get {
                return this.userOwnsOrderField;
            }
            set {
                this.userOwnsOrderField = value;
            }
        }
        
        public bool AllowDelivery {
            get {
                return this.allowDeliveryField;
            }
            set {
                this.allowDeliveryField = value;
            }
        }
        
        public int ProductItemId {
            get {
                return this.productItemIdField;
            }
            set {
                this.productItemIdField = value;
            }
        }
        
        public int LoanID {
            get {
                return this.loanIDField;
            }
            set {
                this.loanIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class GuidStorageReturn : ReturnBase {
        
        private System.Xml.XmlNode xmlDataField;
        
        public System.Xml.XmlNode XmlData {
            get {
                return this.xmlDataField;
            }
            set {
                this.xmlDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class PluginInfoReturn : ReturnBase {
        
        private int pluginIdField;
        
        private string pluginCodeField;
        
        private string configCodeField;
        
        private bool xSiteRequiredField;
        
        public int PluginId {
            get {
                return this.pluginIdField;
            }
            set {
                this.pluginIdField = value;
            }
        }
        
        public string PluginCode {
            get {
                return this.pluginCodeField;
            }
            set {
                this.pluginCodeField = value;
            }
        }
        
        public string ConfigCode {
            get {
                return this.configCodeField;
            }
            set {
                this.configCodeField = value;
            }
        }
        
        public bool XSiteRequired {
            get {
                return this.xSiteRequiredField;
            }
            set {
                this.xSiteRequiredField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class LicenseAgreementReturn : ReturnBase {
        
        private int latestVersionField;
        
        private int latestVersionAgreedToField;
        
        private string licenseAgreementField;
        
        public int LatestVersion {
            get {
                return this.latestVersionField;
            }
            set {
                this.latestVersionField = value;
            }
        }
        
        public int LatestVersionAgreedTo {
            get {
                return this.latestVersionAgreedToField;
            }
            set {
                this.latestVersionAgreedToField = value;
            }
        }
        
        public string LicenseAgreement {
            get {
                return this.licenseAgreementField;
            }
            set {
                this.licenseAgreementField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class OrderDetailsReturn_V2 : ReturnBase {
        
        private System.Data.DataTable orderDetailField;
        
        private FeesReturn feesField;
        
        private System.Data.DataSet certContactsField;
        
        private System.Data.DataSet orderContactsField;
        
        private System.Data.DataTable historyField;
        
        private string commentsField;
        
        private System.Xml.XmlNode documentsField;
        
        public System.Data.DataTable OrderDetail {
            get {
                return this.orderDetailField;
            }
            set {
                this.orderDetailField = value;
            }
        }
        
        public FeesReturn Fees {
            get {
                return this.feesField;
            }
            set {
                this.feesField = value;
            }
        }
        
        public System.Data.DataSet CertContacts {
            get {
                return this.certContactsField;
            }
            set {
                this.certContactsField = value;
            }
        }
        
        public System.Data.DataSet OrderContacts {
            get {
                return this.orderContactsField;
            }
            set {
                this.orderContactsField = value;
            }
        }
        
        public System.Data.DataTable History {
            get {
                return this.historyField;
            }
            set {
                this.historyField = value;
            }
        }
        
        public string Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        public System.Xml.XmlNode Documents {
            get {
                return this.documentsField;
            }
            set {
                this.documentsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class FeesReturn : ReturnBase {
        
        private double transactionFeeField;
        
        private double publishedFeeField;
        
        private double medianFeeField;
        
        public double TransactionFee {
            get {
                return this.transactionFeeField;
            }
            set {
                this.transactionFeeField = value;
            }
        }
        
        public double PublishedFee {
            get {
                return this.publishedFeeField;
            }
            set {
                this.publishedFeeField = value;
            }
        }
        
        public double MedianFee {
            get {
                return this.medianFeeField;
            }
            set {
                this.medianFeeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class OrderDetailsReturn : ReturnBase {
        
        private System.Data.DataTable orderDetailField;
        
        private FeesReturn feesField;
        
        private System.Data.DataSet certContactsField;
        
        private System.Data.DataSet orderContactsField;
        
        private System.Data.DataTable historyField;
        
        private System.Data.DataTable documentsField;
        
        private string commentsField;
        
        public System.Data.DataTable OrderDetail {
            get {
                return this.orderDetailField;
            }
            set {
                this.orderDetailField = value;
            }
        }
        
        public FeesReturn Fees {
            get {
                return this.feesField;
            }
            set {
                this.feesField = value;
            }
        }
        
        public System.Data.DataSet CertContacts {
            get {
                return this.certContactsField;
            }
            set {
                this.certContactsField = value;
            }
        }
        
        public System.Data.DataSet OrderContacts {
            get {
                return this.orderContactsField;
            }
            set {
                this.orderContactsField = value;
            }
        }
        
        public System.Data.DataTable History {
            get {
                return this.historyField;
            }
            set {
                this.historyField = value;
            }
        }
        
        public System.Data.DataTable Documents {
            get {
                return this.documentsField;
            }
            set {
                this.documentsField = value;
            }
        }
        
        public string Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://desktopsvc.example/mercurydesktop")]
    public class OrderAdditionalInfoReturn : ReturnBase {
        
        private System.Data.DataTable additionalInfoField;
        
        private System.Data.DataTable ownerContactField;
        
        private System.Data.DataTable occupantContactField;
        
        private System.Data.DataTable agentContactField;
        
        private System.Data.DataTable otherContactField;
        
        private System.Data.DataTable borrowerContactField;
        
        private System.Data.DataTable coBorrowerContactField;
        
        private System.Data.DataTable assignedContactField;
        
        private System.Data.DataTable lenderContactField;
        
        public System.Data.DataTable AdditionalInfo {
            get {
                return this.additionalInfoField;
            }
            set {
                this.additionalInfoField = value;
            }
        }
        
        public System.Data.DataTable OwnerContact {
            get {
                return this.ownerContactField;
            }
            set {
                this.ownerContactField = value;
            }
        }
        
        public System.Data.DataTable OccupantContact {
            get {
                return this.occupantContactField;
            }
            set {
                this.occupantContactField = value;
            }
        }
        
        public System.Data.DataTable AgentContact {
            get {
                return this.agentContactField;
            }
            set {
                this.agentContactField = value;
            }
        }
        
        public System.Data.DataTable OtherContact {
            get {
                return this.otherContactField;
            }
            set {
                this.otherContactField = value;
            }
        }
        
        public System.Data.DataTable BorrowerContact {
            get {
                return this.borrowerContactField;
            }
            set {
                this.borrowerContactField = value;
            }
        }
        
        public System.Data.DataTable CoBorrowerContact {
            get {
                return this.coBorrowerContactField;
            }
            set {
                this.coBorrowerContactField = value;
            }
        }
        
        public System.Data.DataTable AssignedContact {
            get {
                return this.assignedContactField;
            }
            set {
                this.assignedContactField = value;
            }
        }
        
        public System.Data.DataTable LenderContact {
            get {
                return this.lenderContactField;
            }
            set {
                this.lenderContactField = value;
            }
        }
    }
}
