namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDChat {
    using System;
    
    [System.Web.Services.WebServiceBindingAttribute(Name="ChatSoap", Namespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Chat : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CreateDemoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAWSPagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserFullNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXSiteUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateChatWebGreetingOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostStatOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScrubIPAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChatUserOnlineOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public event CreateDemoCompletedEventHandler CreateDemoCompleted;
        
        public event GetAWSPagesCompletedEventHandler GetAWSPagesCompleted;
        
        public event GetUserFullNameCompletedEventHandler GetUserFullNameCompleted;
        
        public event GetXSiteUsersCompletedEventHandler GetXSiteUsersCompleted;
        
        public event HasLicenseCompletedEventHandler HasLicenseCompleted;
        
        public event InsertContactCompletedEventHandler InsertContactCompleted;
        
        public event IsEnabledCompletedEventHandler IsEnabledCompleted;
        
        public event UpdateChatWebGreetingCompletedEventHandler UpdateChatWebGreetingCompleted;
        
        public event PostStatCompletedEventHandler PostStatCompleted;
        
        public event ScrubIPAddressCompletedEventHandler ScrubIPAddressCompleted;

        public event ChatUserOnlineCompletedEventHandler ChatUserOnlineCompleted;

        public Chat() {
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/CreateDemo", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults CreateDemo(string UserName, string Password) {
            return null;
        }

        public void CreateDemoAsync(string UserName, string Password) {
        }

        public void CreateDemoAsync(string UserName, string Password, object userState) {
        }

        private void OnCreateDemoOperationCompleted(object arg) {
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/GetAWSPages", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetAWSPages(string UserName, string Password, string Data) {
            object[] results = this.Invoke("GetAWSPages", new object[] {
                        UserName,
                        Password,
                        Data});
            return ((XMLResults)(results[0]));
        }
        
        public void GetAWSPagesAsync(string UserName, string Password, string Data) {
        }
        
        public void GetAWSPagesAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetAWSPagesOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/GetUserFullName", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetUserFullName(string UserName, string Password, string Data) {
            return null;
        }
        
        public void GetUserFullNameAsync(string UserName, string Password, string Data) {
        }

        public void GetUserFullNameAsync(string UserName, string Password, string Data, object userState) {
        }

        private void OnGetUserFullNameOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/GetXSiteUsers", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetXSiteUsers(string UserName, string Password, string Data) {
            return null;
        }
        
        public void GetXSiteUsersAsync(string UserName, string Password, string Data) {
        }

        public void GetXSiteUsersAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetXSiteUsersOperationCompleted(object arg) {
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/HasLicense", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults HasLicense(string UserName, string Password) {
            object[] results = this.Invoke("HasLicense", new object[] {
                        UserName,
                        Password});
            return ((XMLResults)(results[0]));
        }
        
        public void HasLicenseAsync(string UserName, string Password) {
        }
        
        public void HasLicenseAsync(string UserName, string Password, object userState) {
        }
        
        private void OnHasLicenseOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/InsertContact", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Results InsertContact(string GUID, string Data) {
            return null;
        }
        
        public void InsertContactAsync(string GUID, string Data) {
        }

        public void InsertContactAsync(string GUID, string Data, object userState) {
        }
        
        private void OnInsertContactOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/IsEnabled", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults IsEnabled(string UserName, string Password, string Data) {
            return null;
        }
        
        public void IsEnabledAsync(string UserName, string Password, string Data) {
        }

        public void IsEnabledAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnIsEnabledOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/UpdateChatWebGreeting", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Results UpdateChatWebGreeting(string UserName, string Password, string Data) {
            return null;
        }
        
        public void UpdateChatWebGreetingAsync(string UserName, string Password, string Data) {
        }

        public void UpdateChatWebGreetingAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnUpdateChatWebGreetingOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/PostStat", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PostStat(string UserName, string Password, string Data) {
        }
        
        public void PostStatAsync(string UserName, string Password, string Data) {
        }
        
        public void PostStatAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnPostStatOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/ScrubIPAddress", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults ScrubIPAddress(string UserName, string Password, string Data) {
            return null;
        }
        
        public void ScrubIPAddressAsync(string UserName, string Password, string Data) {
        }
        
        public void ScrubIPAddressAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnScrubIPAddressOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wwww.desktop-service.example/XSitesDesktopSVC/Chat/ChatUserOnline", RequestNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", ResponseNamespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Results ChatUserOnline(int AWSAccountsID) {
            return null;
        }

        public void ChatUserOnlineAsync(int AWSAccountsID) {
        }

        public void ChatUserOnlineAsync(int AWSAccountsID, object userState) {
        }

        private void OnChatUserOnlineOperationCompleted(object arg) {
        }

        public new void CancelAsync(object userState) {
        }

        private bool IsLocalFileSystemWebService(string url) {
            return false;
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLResults))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat")]
    public partial class Results {
        
        private bool successField;
        
        private string errorField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wwww.desktop-service.example/XSitesDesktopSVC/Chat")]
    public partial class XMLResults : Results {
        
        private string dataField;
        
        public string Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateDemoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal CreateDemoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(null, false, null) {
        }
        
        public XMLResults Result {
            get {
                return null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAWSPagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal GetAWSPagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(null, false, null) {
        }
        
        public XMLResults Result {
            get {
                return null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserFullNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal GetUserFullNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(null, false, null) {
        }
        
        public XMLResults Result {
            get {
                return null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetXSiteUsersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal GetXSiteUsersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(null, false, null) {
        }
        
        public XMLResults Result {
            get {
                return null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HasLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal HasLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(null, false, null) {
        }
        
        public XMLResults Result {
            get {
                return null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertContactCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal InsertContactCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(null, false, null) {
        }
        
        public Results Result {
            get {
                return null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsEnabledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal IsEnabledCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(null, false, null) {
        }
        
        public XMLResults Result {
            get {
                return null;
            }
        }
    }
}
