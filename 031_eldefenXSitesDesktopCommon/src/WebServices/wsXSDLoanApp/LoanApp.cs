namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LoanAppSoap", Namespace="http://loanservice.example/XSitesDesktopSVC/LoanApp")]
    public partial class LoanApp : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CheckIncompleteStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadLoanXFDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoanApplicationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoanCalyxOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoanFNMOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoanApplicationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewLoanApplicationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasDailyStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoadCalyxOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoadDODUOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReplaceStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendStatusEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDailyStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStatusOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public LoanApp() {
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <remarks/>
        public event CheckIncompleteStatusCompletedEventHandler CheckIncompleteStatusCompleted;
        
        /// <remarks/>
        public event DownloadLoanXFDFCompletedEventHandler DownloadLoanXFDFCompleted;
        
        /// <remarks/>
        public event GetLoanApplicationCompletedEventHandler GetLoanApplicationCompleted;
        
        /// <remarks/>
        public event GetLoanCalyxCompletedEventHandler GetLoanCalyxCompleted;
        
        /// <remarks/>
        public event GetLoanFNMCompletedEventHandler GetLoanFNMCompleted;
        
        /// <remarks/>
        public event GetLoanApplicationsCompletedEventHandler GetLoanApplicationsCompleted;
        
        /// <remarks/>
        public event GetNewLoanApplicationsCompletedEventHandler GetNewLoanApplicationsCompleted;
        
        /// <remarks/>
        public event GetStatusCompletedEventHandler GetStatusCompleted;
        
        /// <remarks/>
        public event HasDailyStatusCompletedEventHandler HasDailyStatusCompleted;
        
        /// <remarks/>
        public event LoadCalyxCompletedEventHandler LoadCalyxCompleted;
        
        /// <remarks/>
        public event LoadDODUCompletedEventHandler LoadDODUCompleted;
        
        /// <remarks/>
        public event ReplaceStatusCompletedEventHandler ReplaceStatusCompleted;
        
        /// <remarks/>
        public event SendStatusEmailCompletedEventHandler SendStatusEmailCompleted;
        
        /// <remarks/>
        public event UpdateDailyStatusCompletedEventHandler UpdateDailyStatusCompleted;
        
        /// <remarks/>
        public event UpdateStatusCompletedEventHandler UpdateStatusCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/CheckIncompleteStatus", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults CheckIncompleteStatus(string UserName, string Password, string Data) {
            object[] results = this.Invoke("CheckIncompleteStatus", new object[] {UserName, Password, Data});
            return ((XMLResults)(results[0]));
        }
        
        /// <remarks/>
        public void CheckIncompleteStatusAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void CheckIncompleteStatusAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnCheckIncompleteStatusOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/DownloadLoanXFDF", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults DownloadLoanXFDF(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void DownloadLoanXFDFAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void DownloadLoanXFDFAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnDownloadLoanXFDFOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/GetLoanApplication", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetLoanApplication(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void GetLoanApplicationAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void GetLoanApplicationAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetLoanApplicationOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/GetLoanCalyx", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetLoanCalyx(string UserName, string Password, string Data) {
            object[] results = this.Invoke("GetLoanCalyx", new object[] {UserName, Password, Data});
            return ((XMLResults)(results[0]));
        }
        
        /// <remarks/>
        public void GetLoanCalyxAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void GetLoanCalyxAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetLoanCalyxOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/GetLoanFNM", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetLoanFNM(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void GetLoanFNMAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void GetLoanFNMAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetLoanFNMOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/GetLoanApplications", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetLoanApplications(string UserName, string Password, string Data) {
            object[] results = this.Invoke("GetLoanApplications", new object[] {UserName, Password, Data});
            return ((XMLResults)(results[0]));
        }
        
        /// <remarks/>
        public void GetLoanApplicationsAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void GetLoanApplicationsAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetLoanApplicationsOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/GetNewLoanApplications", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetNewLoanApplications(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void GetNewLoanApplicationsAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void GetNewLoanApplicationsAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetNewLoanApplicationsOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/GetStatus", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults GetStatus(string UserName, string Password, string Data) {
            object[] results = this.Invoke("GetStatus", new object[] {UserName, Password, Data});
            return ((XMLResults)(results[0]));
        }
        
        /// <remarks/>
        public void GetStatusAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void GetStatusAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnGetStatusOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/HasDailyStatus", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults HasDailyStatus(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void HasDailyStatusAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void HasDailyStatusAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnHasDailyStatusOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/LoadCalyx", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults LoadCalyx(string UserName, string Password, string Data) {
            object[] results = this.Invoke("LoadCalyx", new object[] {UserName, Password, Data});
            return ((XMLResults)(results[0]));
        }
        
        /// <remarks/>
        public void LoadCalyxAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void LoadCalyxAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnLoadCalyxOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/LoadDODU", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults LoadDODU(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void LoadDODUAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void LoadDODUAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnLoadDODUOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/ReplaceStatus", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Results ReplaceStatus(string UserName, string Password, string Data) {
            object[] results = this.Invoke("ReplaceStatus", new object[] {UserName, Password, Data});
            return ((Results)(results[0]));
        }
        
        /// <remarks/>
        public void ReplaceStatusAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void ReplaceStatusAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnReplaceStatusOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/SendStatusEmail", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Results SendStatusEmail(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void SendStatusEmailAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void SendStatusEmailAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnSendStatusEmailOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/UpdateDailyStatus", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Results UpdateDailyStatus(string UserName, string Password, string Data) {
            return null;
        }
        
        /// <remarks/>
        public void UpdateDailyStatusAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void UpdateDailyStatusAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnUpdateDailyStatusOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://loanservice.example/XSitesDesktopSVC/LoanApp/UpdateStatus", RequestNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", ResponseNamespace="http://loanservice.example/XSitesDesktopSVC/LoanApp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Results UpdateStatus(string UserName, string Password, string Data) {
            object[] results = this.Invoke("UpdateStatus", new object[] {UserName, Password, Data});
            return ((Results)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateStatusAsync(string UserName, string Password, string Data) {
        }
        
        /// <remarks/>
        public void UpdateStatusAsync(string UserName, string Password, string Data, object userState) {
        }
        
        private void OnUpdateStatusOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            return false;
        }
    }
}
