#pragma warning disable 1591

namespace Mercury.Library.MercuryDesktopSvc {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MercurySoap", Namespace="https://desktopsvc.example/mercurydesktop")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReturnBase2))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReturnBase1))]
    public partial class Mercury : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserNoCacheOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderCountsAndDefaultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrders1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersMobile1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderAdditionalInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInvalidOrdersByDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateUserAndOwnershipOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetails_V2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailsMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderDetailsMobile_v2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderHistoryMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProductsByOrderTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadDocument1OperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadReport1OperationCompleted;
        
        private System.Threading.SendOrPostCallback SetStatusWithInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteOrder1OperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserHasOrderRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFeeInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFeeInformation1OperationCompleted;
        
        private System.Threading.SendOrPostCallback StatsByClientOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatsByDistanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVendorInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetVendorDefaultSoftwareOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicenseAgreementOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcceptLicenseAgreementOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPluginIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPluginInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPluginInfoTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStateInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderCertContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQuickListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQuickListTextOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateQuickListOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateQuickListTextOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifyContractOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerContentPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOrderExOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkAssociatedXSiteOrderCompleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDocumentTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGuidResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateIntegrationLinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeactivateIntegrationLinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderLinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsLinkEstablishedOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Mercury() {
            this.Url = global::Mercury.Library.Properties.Settings.Default.eldefen_Mercury_Library_MercuryDesktopSvc_Mercury;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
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
        
        public event GetUserCompletedEventHandler GetUserCompleted;
        
        public event GetUserNoCacheCompletedEventHandler GetUserNoCacheCompleted;
        
        public event GetOrderCountsAndDefaultsCompletedEventHandler GetOrderCountsAndDefaultsCompleted;
        
        public event GetOrdersCompletedEventHandler GetOrdersCompleted;
        
        public event GetOrders1CompletedEventHandler GetOrders1Completed;
        
        public event GetOrdersMobileCompletedEventHandler GetOrdersMobileCompleted;
        
        public event GetOrdersMobile1CompletedEventHandler GetOrdersMobile1Completed;
        
        public event GetFoldersCompletedEventHandler GetFoldersCompleted;
        
        public event GetOrderAdditionalInfoCompletedEventHandler GetOrderAdditionalInfoCompleted;
        
        public event GetInvalidOrdersByDateCompletedEventHandler GetInvalidOrdersByDateCompleted;
        
        public event ValidateUserAndOwnershipCompletedEventHandler ValidateUserAndOwnershipCompleted;
        
        public event GetOrderDetailsCompletedEventHandler GetOrderDetailsCompleted;
        
        public event GetOrderDetails_V2CompletedEventHandler GetOrderDetails_V2Completed;
        
        public event GetOrderDetailsMobileCompletedEventHandler GetOrderDetailsMobileCompleted;
        
        public event GetOrderDetailsMobile_v2CompletedEventHandler GetOrderDetailsMobile_v2Completed;
        
        public event GetUpdateDateCompletedEventHandler GetUpdateDateCompleted;
        
        public event GetOrderHistoryCompletedEventHandler GetOrderHistoryCompleted;
        
        public event GetOrderHistoryMobileCompletedEventHandler GetOrderHistoryMobileCompleted;
        
        public event GetProductsByOrderTypeCompletedEventHandler GetProductsByOrderTypeCompleted;
        
        public event DownloadDocumentCompletedEventHandler DownloadDocumentCompleted;
        
        public event DownloadDocument1CompletedEventHandler DownloadDocument1Completed;
        
        public event DownloadReportCompletedEventHandler DownloadReportCompleted;
        
        public event DownloadReport1CompletedEventHandler DownloadReport1Completed;
        
        public event SetStatusWithInfoCompletedEventHandler SetStatusWithInfoCompleted;
        
        public event DeleteOrderCompletedEventHandler DeleteOrderCompleted;
        
        public event DeleteOrder1CompletedEventHandler DeleteOrder1Completed;
        
        public event DeleteDocumentCompletedEventHandler DeleteDocumentCompleted;
        
        public event UserHasOrderRightsCompletedEventHandler UserHasOrderRightsCompleted;
        
        public event GetFeeInformationCompletedEventHandler GetFeeInformationCompleted;
        
        public event GetFeeInformation1CompletedEventHandler GetFeeInformation1Completed;
        
        public event StatsByClientCompletedEventHandler StatsByClientCompleted;
        
        public event StatsByDistanceCompletedEventHandler StatsByDistanceCompleted;
        
        public event GetVendorInformationCompletedEventHandler GetVendorInformationCompleted;
        
        public event SetVendorDefaultSoftwareCompletedEventHandler SetVendorDefaultSoftwareCompleted;
        
        public event GetLicenseAgreementCompletedEventHandler GetLicenseAgreementCompleted;
        
        public event AcceptLicenseAgreementCompletedEventHandler AcceptLicenseAgreementCompleted;
        
        public event GetPluginIDCompletedEventHandler GetPluginIDCompleted;
        
        public event GetPluginInfoCompletedEventHandler GetPluginInfoCompleted;
        
        public event GetPluginInfoTableCompletedEventHandler GetPluginInfoTableCompleted;
        
        public event GetStateInfoCompletedEventHandler GetStateInfoCompleted;
        
        public event GetOrderCertContactsCompletedEventHandler GetOrderCertContactsCompleted;
        
        public event SendEmailCompletedEventHandler SendEmailCompleted;
        
        public event GetQuickListCompletedEventHandler GetQuickListCompleted;
        
        public event GetQuickListTextCompletedEventHandler GetQuickListTextCompleted;
        
        public event UpdateQuickListOrderCompletedEventHandler UpdateQuickListOrderCompleted;
        
        public event UpdateQuickListTextCompletedEventHandler UpdateQuickListTextCompleted;
        
        public event VerifyContractCompletedEventHandler VerifyContractCompleted;
        
        public event GetCustomerContentPageCompletedEventHandler GetCustomerContentPageCompleted;
        
        public event UploadOrderExCompletedEventHandler UploadOrderExCompleted;
        
        public event MarkAssociatedXSiteOrderCompleteCompletedEventHandler MarkAssociatedXSiteOrderCompleteCompleted;
        
        public event GetDocumentTypesCompletedEventHandler GetDocumentTypesCompleted;
        
        public event AttachDocumentCompletedEventHandler AttachDocumentCompleted;
        
        public event GetGuidResultsCompletedEventHandler GetGuidResultsCompleted;
        
        public event ActivateIntegrationLinkCompletedEventHandler ActivateIntegrationLinkCompleted;
        
        public event DeactivateIntegrationLinkCompletedEventHandler DeactivateIntegrationLinkCompleted;
        
        public event GetOrderLinkCompletedEventHandler GetOrderLinkCompleted;
        
        public event IsLinkEstablishedCompletedEventHandler IsLinkEstablishedCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetUser", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MercUserReturn GetUser(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetUser", new object[] {strUsername, strPassword});
            return ((MercUserReturn)(results[0]));
        }
        
        public void GetUserAsync(string strUsername, string strPassword) {
            this.GetUserAsync(strUsername, strPassword, null);
        }

        public void GetUserAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetUserOperationCompleted == null)) {
                this.GetUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserOperationCompleted);
            }
            this.InvokeAsync("GetUser", new object[] {strUsername, strPassword}, this.GetUserOperationCompleted, userState);
        }
        
        private void OnGetUserOperationCompleted(object arg) {
            if ((this.GetUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserCompleted(this, new GetUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetUserNoCache", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MercUserReturn GetUserNoCache(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetUserNoCache", new object[] {strUsername, strPassword});
            return ((MercUserReturn)(results[0]));
        }
        
        public void GetUserNoCacheAsync(string strUsername, string strPassword) {
            this.GetUserNoCacheAsync(strUsername, strPassword, null);
        }

        public void GetUserNoCacheAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetUserNoCacheOperationCompleted == null)) {
                this.GetUserNoCacheOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserNoCacheOperationCompleted);
            }
            this.InvokeAsync("GetUserNoCache", new object[] {strUsername, strPassword}, this.GetUserNoCacheOperationCompleted, userState);
        }
        
        private void OnGetUserNoCacheOperationCompleted(object arg) {
            if ((this.GetUserNoCacheCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserNoCacheCompleted(this, new GetUserNoCacheCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderCountsAndDefaults", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrdersReturn GetOrderCountsAndDefaults(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetOrderCountsAndDefaults", new object[] {strUsername, strPassword});
            return ((OrdersReturn)(results[0]));
        }
        
        public void GetOrderCountsAndDefaultsAsync(string strUsername, string strPassword) {
            this.GetOrderCountsAndDefaultsAsync(strUsername, strPassword, null);
        }

        public void GetOrderCountsAndDefaultsAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetOrderCountsAndDefaultsOperationCompleted == null)) {
                this.GetOrderCountsAndDefaultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderCountsAndDefaultsOperationCompleted);
            }
            this.InvokeAsync("GetOrderCountsAndDefaults", new object[] {strUsername, strPassword}, this.GetOrderCountsAndDefaultsOperationCompleted, userState);
        }
        
        private void OnGetOrderCountsAndDefaultsOperationCompleted(object arg) {
            if ((this.GetOrderCountsAndDefaultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderCountsAndDefaultsCompleted(this, new GetOrderCountsAndDefaultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrdersWithOptionToShowAll", RequestElementName="GetOrdersWithOptionToShowAll", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersWithOptionToShowAllResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersWithOptionToShowAllResult")]
        public OrdersReturn GetOrders(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
            object[] results = this.Invoke("GetOrders", new object[] {strUsername, strPassword, strFromDate, strThruDate, nFilterID, nPageNumber, nPageSize, nSearchFieldID, strSearchFieldValue, nOrderByID, nIsAscending});
            return ((OrdersReturn)(results[0]));
        }
        
        public void GetOrdersAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
            this.GetOrdersAsync(strUsername, strPassword, strFromDate, strThruDate, nFilterID, nPageNumber, nPageSize, nSearchFieldID, strSearchFieldValue, nOrderByID, nIsAscending, null);
        }

        public void GetOrdersAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending, object userState) {
            if ((this.GetOrdersOperationCompleted == null)) {
                this.GetOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrdersOperationCompleted);
            }
            this.InvokeAsync("GetOrders", new object[] {strUsername, strPassword, strFromDate, strThruDate, nFilterID, nPageNumber, nPageSize, nSearchFieldID, strSearchFieldValue, nOrderByID, nIsAscending}, this.GetOrdersOperationCompleted, userState);
        }
        
        private void OnGetOrdersOperationCompleted(object arg) {
            if ((this.GetOrdersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrdersCompleted(this, new GetOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="GetOrders1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrders", RequestElementName="GetOrders", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersResult")]
        public OrdersReturn GetOrders(string strUsername, string strPassword, string strFromDate, string strThruDate) {
            object[] results = this.Invoke("GetOrders1", new object[] {strUsername, strPassword, strFromDate, strThruDate});
            return ((OrdersReturn)(results[0]));
        }
        
        public void GetOrders1Async(string strUsername, string strPassword, string strFromDate, string strThruDate) {
            this.GetOrders1Async(strUsername, strPassword, strFromDate, strThruDate, null);
        }

        public void GetOrders1Async(string strUsername, string strPassword, string strFromDate, string strThruDate, object userState) {
            if ((this.GetOrders1OperationCompleted == null)) {
                this.GetOrders1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrders1OperationCompleted);
            }
            this.InvokeAsync("GetOrders1", new object[] {strUsername, strPassword, strFromDate, strThruDate}, this.GetOrders1OperationCompleted, userState);
        }
        
        private void OnGetOrders1OperationCompleted(object arg) {
            if ((this.GetOrders1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrders1Completed(this, new GetOrders1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrdersMobileWithOptionToShowAll", RequestElementName="GetOrdersMobileWithOptionToShowAll", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersMobileWithOptionToShowAllResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersMobileWithOptionToShowAllResult")]
        public OrdersReturn GetOrdersMobile(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
            object[] results = this.Invoke("GetOrdersMobile", new object[] {strUsername, strPassword, strFromDate, strThruDate, nFilterID, nPageNumber, nPageSize, nSearchFieldID, strSearchFieldValue, nOrderByID, nIsAscending});
            return ((OrdersReturn)(results[0]));
        }
        
        public void GetOrdersMobileAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
            this.GetOrdersMobileAsync(strUsername, strPassword, strFromDate, strThruDate, nFilterID, nPageNumber, nPageSize, nSearchFieldID, strSearchFieldValue, nOrderByID, nIsAscending, null);
        }

        public void GetOrdersMobileAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending, object userState) {
            if ((this.GetOrdersMobileOperationCompleted == null)) {
                this.GetOrdersMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrdersMobileOperationCompleted);
            }
            this.InvokeAsync("GetOrdersMobile", new object[] {strUsername, strPassword, strFromDate, strThruDate, nFilterID, nPageNumber, nPageSize, nSearchFieldID, strSearchFieldValue, nOrderByID, nIsAscending}, this.GetOrdersMobileOperationCompleted, userState);
        }
        
        private void OnGetOrdersMobileOperationCompleted(object arg) {
            if ((this.GetOrdersMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrdersMobileCompleted(this, new GetOrdersMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="GetOrdersMobile1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrdersMobile", RequestElementName="GetOrdersMobile", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersMobileResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersMobileResult")]
        public OrdersReturn GetOrdersMobile(string strUsername, string strPassword, string strFromDate, string strThruDate) {
            object[] results = this.Invoke("GetOrdersMobile1", new object[] {strUsername, strPassword, strFromDate, strThruDate});
            return ((OrdersReturn)(results[0]));
        }
        
        public void GetOrdersMobile1Async(string strUsername, string strPassword, string strFromDate, string strThruDate) {
            this.GetOrdersMobile1Async(strUsername, strPassword, strFromDate, strThruDate, null);
        }

        public void GetOrdersMobile1Async(string strUsername, string strPassword, string strFromDate, string strThruDate, object userState) {
            if ((this.GetOrdersMobile1OperationCompleted == null)) {
                this.GetOrdersMobile1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrdersMobile1OperationCompleted);
            }
            this.InvokeAsync("GetOrdersMobile1", new object[] {strUsername, strPassword, strFromDate, strThruDate}, this.GetOrdersMobile1OperationCompleted, userState);
        }
        
        private void OnGetOrdersMobile1OperationCompleted(object arg) {
            if ((this.GetOrdersMobile1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrdersMobile1Completed(this, new GetOrdersMobile1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetFolders", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrdersReturn GetFolders(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetFolders", new object[] {strUsername, strPassword});
            return ((OrdersReturn)(results[0]));
        }
        
        public void GetFoldersAsync(string strUsername, string strPassword) {
            this.GetFoldersAsync(strUsername, strPassword, null);
        }

        public void GetFoldersAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetFoldersOperationCompleted == null)) {
                this.GetFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFoldersOperationCompleted);
            }
            this.InvokeAsync("GetFolders", new object[] {strUsername, strPassword}, this.GetFoldersOperationCompleted, userState);
        }
        
        private void OnGetFoldersOperationCompleted(object arg) {
            if ((this.GetFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFoldersCompleted(this, new GetFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderAdditionalInfo", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderAdditionalInfoReturn GetOrderAdditionalInfo(string strUsername, string strPassword, int nProductItemID, int nLoanID) {
            object[] results = this.Invoke("GetOrderAdditionalInfo", new object[] {strUsername, strPassword, nProductItemID, nLoanID});
            return ((OrderAdditionalInfoReturn)(results[0]));
        }
        
        public void GetOrderAdditionalInfoAsync(string strUsername, string strPassword, int nProductItemID, int nLoanID) {
            this.GetOrderAdditionalInfoAsync(strUsername, strPassword, nProductItemID, nLoanID, null);
        }

        public void GetOrderAdditionalInfoAsync(string strUsername, string strPassword, int nProductItemID, int nLoanID, object userState) {
            if ((this.GetOrderAdditionalInfoOperationCompleted == null)) {
                this.GetOrderAdditionalInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderAdditionalInfoOperationCompleted);
            }
            this.InvokeAsync("GetOrderAdditionalInfo", new object[] {strUsername, strPassword, nProductItemID, nLoanID}, this.GetOrderAdditionalInfoOperationCompleted, userState);
        }
        
        private void OnGetOrderAdditionalInfoOperationCompleted(object arg) {
            if ((this.GetOrderAdditionalInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderAdditionalInfoCompleted(this, new GetOrderAdditionalInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetInvalidOrdersByDate", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetInvalidOrdersByDate(string strUsername, string strPassword, string strFromDate) {
            object[] results = this.Invoke("GetInvalidOrdersByDate", new object[] {strUsername, strPassword, strFromDate});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetInvalidOrdersByDateAsync(string strUsername, string strPassword, string strFromDate) {
            this.GetInvalidOrdersByDateAsync(strUsername, strPassword, strFromDate, null);
        }

        public void GetInvalidOrdersByDateAsync(string strUsername, string strPassword, string strFromDate, object userState) {
            if ((this.GetInvalidOrdersByDateOperationCompleted == null)) {
                this.GetInvalidOrdersByDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInvalidOrdersByDateOperationCompleted);
            }
            this.InvokeAsync("GetInvalidOrdersByDate", new object[] {strUsername, strPassword, strFromDate}, this.GetInvalidOrdersByDateOperationCompleted, userState);
        }
        
        private void OnGetInvalidOrdersByDateOperationCompleted(object arg) {
            if ((this.GetInvalidOrdersByDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInvalidOrdersByDateCompleted(this, new GetInvalidOrdersByDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/ValidateUserAndOwnership", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ValidateUserAndOwnershipReturn ValidateUserAndOwnership(string strUsername, string strPassword, string strTrackingNumber) {
            object[] results = this.Invoke("ValidateUserAndOwnership", new object[] {strUsername, strPassword, strTrackingNumber});
            return ((ValidateUserAndOwnershipReturn)(results[0]));
        }
        
        public void ValidateUserAndOwnershipAsync(string strUsername, string strPassword, string strTrackingNumber) {
            this.ValidateUserAndOwnershipAsync(strUsername, strPassword, strTrackingNumber, null);
        }

        public void ValidateUserAndOwnershipAsync(string strUsername, string strPassword, string strTrackingNumber, object userState) {
            if ((this.ValidateUserAndOwnershipOperationCompleted == null)) {
                this.ValidateUserAndOwnershipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateUserAndOwnershipOperationCompleted);
            }
            this.InvokeAsync("ValidateUserAndOwnership", new object[] {strUsername, strPassword, strTrackingNumber}, this.ValidateUserAndOwnershipOperationCompleted, userState);
        }
        
        private void OnValidateUserAndOwnershipOperationCompleted(object arg) {
            if ((this.ValidateUserAndOwnershipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateUserAndOwnershipCompleted(this, new ValidateUserAndOwnershipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetails", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn GetOrderDetails(string strUsername, string strPassword, OrderDetailsInput odInput) {
            object[] results = this.Invoke("GetOrderDetails", new object[] {strUsername, strPassword, odInput});
            return ((OrderDetailsReturn)(results[0]));
        }
        
        public void GetOrderDetailsAsync(string strUsername, string strPassword, OrderDetailsInput odInput) {
            this.GetOrderDetailsAsync(strUsername, strPassword, odInput, null);
        }

        public void GetOrderDetailsAsync(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
            if ((this.GetOrderDetailsOperationCompleted == null)) {
                this.GetOrderDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderDetailsOperationCompleted);
            }
            this.InvokeAsync("GetOrderDetails", new object[] {strUsername, strPassword, odInput}, this.GetOrderDetailsOperationCompleted, userState);
        }
        
        private void OnGetOrderDetailsOperationCompleted(object arg) {
            if ((this.GetOrderDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderDetailsCompleted(this, new GetOrderDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetails_V2", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn_V2 GetOrderDetails_V2(string strUsername, string strPassword, OrderDetailsInput odInput) {
            object[] results = this.Invoke("GetOrderDetails_V2", new object[] {strUsername, strPassword, odInput});
            return ((OrderDetailsReturn_V2)(results[0]));
        }
        
        public void GetOrderDetails_V2Async(string strUsername, string strPassword, OrderDetailsInput odInput) {
            this.GetOrderDetails_V2Async(strUsername, strPassword, odInput, null);
        }

        public void GetOrderDetails_V2Async(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
            if ((this.GetOrderDetails_V2OperationCompleted == null)) {
                this.GetOrderDetails_V2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderDetails_V2OperationCompleted);
            }
            this.InvokeAsync("GetOrderDetails_V2", new object[] {strUsername, strPassword, odInput}, this.GetOrderDetails_V2OperationCompleted, userState);
        }
        
        private void OnGetOrderDetails_V2OperationCompleted(object arg) {
            if ((this.GetOrderDetails_V2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderDetails_V2Completed(this, new GetOrderDetails_V2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetailsMobile", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn GetOrderDetailsMobile(string strUsername, string strPassword, OrderDetailsInput odInput) {
            object[] results = this.Invoke("GetOrderDetailsMobile", new object[] {strUsername, strPassword, odInput});
            return ((OrderDetailsReturn)(results[0]));
        }
        
        public void GetOrderDetailsMobileAsync(string strUsername, string strPassword, OrderDetailsInput odInput) {
            this.GetOrderDetailsMobileAsync(strUsername, strPassword, odInput, null);
        }

        public void GetOrderDetailsMobileAsync(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
            if ((this.GetOrderDetailsMobileOperationCompleted == null)) {
                this.GetOrderDetailsMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderDetailsMobileOperationCompleted);
            }
            this.InvokeAsync("GetOrderDetailsMobile", new object[] {strUsername, strPassword, odInput}, this.GetOrderDetailsMobileOperationCompleted, userState);
        }
        
        private void OnGetOrderDetailsMobileOperationCompleted(object arg) {
            if ((this.GetOrderDetailsMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderDetailsMobileCompleted(this, new GetOrderDetailsMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetailsMobile_v2", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn_V2 GetOrderDetailsMobile_v2(string strUsername, string strPassword, OrderDetailsInput odInput) {
            object[] results = this.Invoke("GetOrderDetailsMobile_v2", new object[] {strUsername, strPassword, odInput});
            return ((OrderDetailsReturn_V2)(results[0]));
        }
        
        public void GetOrderDetailsMobile_v2Async(string strUsername, string strPassword, OrderDetailsInput odInput) {
            this.GetOrderDetailsMobile_v2Async(strUsername, strPassword, odInput, null);
        }

        public void GetOrderDetailsMobile_v2Async(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
            if ((this.GetOrderDetailsMobile_v2OperationCompleted == null)) {
                this.GetOrderDetailsMobile_v2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderDetailsMobile_v2OperationCompleted);
            }
            this.InvokeAsync("GetOrderDetailsMobile_v2", new object[] {strUsername, strPassword, odInput}, this.GetOrderDetailsMobile_v2OperationCompleted, userState);
        }
        
        private void OnGetOrderDetailsMobile_v2OperationCompleted(object arg) {
            if ((this.GetOrderDetailsMobile_v2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderDetailsMobile_v2Completed(this, new GetOrderDetailsMobile_v2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetUpdateDate", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetUpdateDate(string strUsername, string strPassword, System.DateTime dtCacheDate) {
            object[] results = this.Invoke("GetUpdateDate", new object[] {strUsername, strPassword, dtCacheDate});
            return ((System.DateTime)(results[0]));
        }
        
        public void GetUpdateDateAsync(string strUsername, string strPassword, System.DateTime dtCacheDate) {
            this.GetUpdateDateAsync(strUsername, strPassword, dtCacheDate, null);
        }

        public void GetUpdateDateAsync(string strUsername, string strPassword, System.DateTime dtCacheDate, object userState) {
            if ((this.GetUpdateDateOperationCompleted == null)) {
                this.GetUpdateDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateDateOperationCompleted);
            }
            this.InvokeAsync("GetUpdateDate", new object[] {strUsername, strPassword, dtCacheDate}, this.GetUpdateDateOperationCompleted, userState);
        }
        
        private void OnGetUpdateDateOperationCompleted(object arg) {
            if ((this.GetUpdateDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateDateCompleted(this, new GetUpdateDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderHistory", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetOrderHistory(string strUsername, string strPassword, int nProductItemID) {
            object[] results = this.Invoke("GetOrderHistory", new object[] {strUsername, strPassword, nProductItemID});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetOrderHistoryAsync(string strUsername, string strPassword, int nProductItemID) {
            this.GetOrderHistoryAsync(strUsername, strPassword, nProductItemID, null);
        }

        public void GetOrderHistoryAsync(string strUsername, string strPassword, int nProductItemID, object userState) {
            if ((this.GetOrderHistoryOperationCompleted == null)) {
                this.GetOrderHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderHistoryOperationCompleted);
            }
            this.InvokeAsync("GetOrderHistory", new object[] {strUsername, strPassword, nProductItemID}, this.GetOrderHistoryOperationCompleted, userState);
        }
        
        private void OnGetOrderHistoryOperationCompleted(object arg) {
            if ((this.GetOrderHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderHistoryCompleted(this, new GetOrderHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderHistoryMobile", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetOrderHistoryMobile(string strUsername, string strPassword, int nProductItemID) {
            object[] results = this.Invoke("GetOrderHistoryMobile", new object[] {strUsername, strPassword, nProductItemID});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetOrderHistoryMobileAsync(string strUsername, string strPassword, int nProductItemID) {
            this.GetOrderHistoryMobileAsync(strUsername, strPassword, nProductItemID, null);
        }

        public void GetOrderHistoryMobileAsync(string strUsername, string strPassword, int nProductItemID, object userState) {
            if ((this.GetOrderHistoryMobileOperationCompleted == null)) {
                this.GetOrderHistoryMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderHistoryMobileOperationCompleted);
            }
            this.InvokeAsync("GetOrderHistoryMobile", new object[] {strUsername, strPassword, nProductItemID}, this.GetOrderHistoryMobileOperationCompleted, userState);
        }
        
        private void OnGetOrderHistoryMobileOperationCompleted(object arg) {
            if ((this.GetOrderHistoryMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderHistoryMobileCompleted(this, new GetOrderHistoryMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetProductsByOrderType", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetProductsByOrderType(string strUsername, string strPassword, int nOrderTypeID, int nEntityID) {
            object[] results = this.Invoke("GetProductsByOrderType", new object[] {strUsername, strPassword, nOrderTypeID, nEntityID});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetProductsByOrderTypeAsync(string strUsername, string strPassword, int nOrderTypeID, int nEntityID) {
            this.GetProductsByOrderTypeAsync(strUsername, strPassword, nOrderTypeID, nEntityID, null);
        }

        public void GetProductsByOrderTypeAsync(string strUsername, string strPassword, int nOrderTypeID, int nEntityID, object userState) {
            if ((this.GetProductsByOrderTypeOperationCompleted == null)) {
                this.GetProductsByOrderTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProductsByOrderTypeOperationCompleted);
            }
            this.InvokeAsync("GetProductsByOrderType", new object[] {strUsername, strPassword, nOrderTypeID, nEntityID}, this.GetProductsByOrderTypeOperationCompleted, userState);
        }
        
        private void OnGetProductsByOrderTypeOperationCompleted(object arg) {
            if ((this.GetProductsByOrderTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProductsByOrderTypeCompleted(this, new GetProductsByOrderTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadDocument", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadDocument(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension) {
            object[] results = this.Invoke("DownloadDocument", new object[] {strUsername, strPassword, nLoanID, nProductItemID, strFileNameOrExtension});
            return ((byte[])(results[0]));
        }
        
        public void DownloadDocumentAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension) {
            this.DownloadDocumentAsync(strUsername, strPassword, nLoanID, nProductItemID, strFileNameOrExtension, null);
        }

        public void DownloadDocumentAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, object userState) {
            if ((this.DownloadDocumentOperationCompleted == null)) {
                this.DownloadDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadDocumentOperationCompleted);
            }
            this.InvokeAsync("DownloadDocument", new object[] {strUsername, strPassword, nLoanID, nProductItemID, strFileNameOrExtension}, this.DownloadDocumentOperationCompleted, userState);
        }
        
        private void OnDownloadDocumentOperationCompleted(object arg) {
            if ((this.DownloadDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadDocumentCompleted(this, new DownloadDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="DownloadDocument1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadDocument_WithLoggingParams", RequestElementName="DownloadDocument_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DownloadDocument_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DownloadDocument_WithLoggingParamsResult", DataType="base64Binary")]
        public byte[] DownloadDocument(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, Sources nSource, DeviceTypes nDeviceType) {
            object[] results = this.Invoke("DownloadDocument1", new object[] {strUsername, strPassword, nLoanID, nProductItemID, strFileNameOrExtension, nSource, nDeviceType});
            return ((byte[])(results[0]));
        }
        
        public void DownloadDocument1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, Sources nSource, DeviceTypes nDeviceType) {
            this.DownloadDocument1Async(strUsername, strPassword, nLoanID, nProductItemID, strFileNameOrExtension, nSource, nDeviceType, null);
        }

        public void DownloadDocument1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, Sources nSource, DeviceTypes nDeviceType, object userState) {
            if ((this.DownloadDocument1OperationCompleted == null)) {
                this.DownloadDocument1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadDocument1OperationCompleted);
            }
            this.InvokeAsync("DownloadDocument1", new object[] {strUsername, strPassword, nLoanID, nProductItemID, strFileNameOrExtension, nSource, nDeviceType}, this.DownloadDocument1OperationCompleted, userState);
        }
        
        private void OnDownloadDocument1OperationCompleted(object arg) {
            if ((this.DownloadDocument1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadDocument1Completed(this, new DownloadDocument1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadReport", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadReport(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID) {
            object[] results = this.Invoke("DownloadReport", new object[] {strUsername, strPassword, nLoanID, nProductItemID, nStatusID, nFileBitMaskID});
            return ((byte[])(results[0]));
        }
        
        public void DownloadReportAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID) {
            this.DownloadReportAsync(strUsername, strPassword, nLoanID, nProductItemID, nStatusID, nFileBitMaskID, null);
        }

        public void DownloadReportAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, object userState) {
            if ((this.DownloadReportOperationCompleted == null)) {
                this.DownloadReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadReportOperationCompleted);
            }
            this.InvokeAsync("DownloadReport", new object[] {strUsername, strPassword, nLoanID, nProductItemID, nStatusID, nFileBitMaskID}, this.DownloadReportOperationCompleted, userState);
        }
        
        private void OnDownloadReportOperationCompleted(object arg) {
            if ((this.DownloadReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadReportCompleted(this, new DownloadReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadReport_WithLoggingParams", RequestElementName="DownloadReport_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DownloadReport_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="DownloadReport1")]
        [return: System.Xml.Serialization.XmlElementAttribute("DownloadReport_WithLoggingParamsResult", DataType="base64Binary")]
        public byte[] DownloadReport(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, Sources nSource, DeviceTypes nDeviceType) {
            object[] results = this.Invoke("DownloadReport1", new object[] {strUsername, strPassword, nLoanID, nProductItemID, nStatusID, nFileBitMaskID, nSource, nDeviceType});
            return ((byte[])(results[0]));
        }
        
        public void DownloadReport1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, Sources nSource, DeviceTypes nDeviceType) {
            this.DownloadReport1Async(strUsername, strPassword, nLoanID, nProductItemID, nStatusID, nFileBitMaskID, nSource, nDeviceType, null);
        }

        public void DownloadReport1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, Sources nSource, DeviceTypes nDeviceType, object userState) {
            if ((this.DownloadReport1OperationCompleted == null)) {
                this.DownloadReport1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadReport1OperationCompleted);
            }
            this.InvokeAsync("DownloadReport1", new object[] {strUsername, strPassword, nLoanID, nProductItemID, nStatusID, nFileBitMaskID, nSource, nDeviceType}, this.DownloadReport1OperationCompleted, userState);
        }
        
        private void OnDownloadReport1OperationCompleted(object arg) {
            if ((this.DownloadReport1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadReport1Completed(this, new DownloadReport1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/SetStatusWithInfo_WithLoggingParams", RequestElementName="SetStatusWithInfo_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="SetStatusWithInfo_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetStatusWithInfo_WithLoggingParamsResult")]
        public int SetStatusWithInfo(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, string strMessage, int nProposedProduct, double dblProposedFee, System.DateTime dtProposedDueDate, string strInspectionDate, string strInspectionTime, bool bNotifyClientEmail, string strEmailTo, string strEmailCc, string strEmailSubject, string strEmailNotes, bool bNotifyClientFax, string strFaxTo, string strFaxSubject, string strFaxNotes, string strInfo1, string strInfo2, Sources nSource, DeviceTypes nDeviceType, int VersionNumber) {
            object[] results = this.Invoke("SetStatusWithInfo", new object[] {strUsername, strPassword, nLoanID, nProductItemID, nStatusID, strMessage, nProposedProduct, dblProposedFee, dtProposedDueDate, strInspectionDate, strInspectionTime, bNotifyClientEmail, strEmailTo, strEmailCc, strEmailSubject, strEmailNotes, bNotifyClientFax, strFaxTo, strFaxSubject, strFaxNotes, strInfo1, strInfo2, nSource, nDeviceType, VersionNumber});
            return ((int)(results[0]));
        }
        
        public void SetStatusWithInfoAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, string strMessage, int nProposedProduct, double dblProposedFee, System.DateTime dtProposedDueDate, string strInspectionDate, string strInspectionTime, bool bNotifyClientEmail, string strEmailTo, string strEmailCc, string strEmailSubject, string strEmailNotes, bool bNotifyClientFax, string strFaxTo, string strFaxSubject, string strFaxNotes, string strInfo1, string strInfo2, Sources nSource, DeviceTypes nDeviceType, int VersionNumber) {
            this.SetStatusWithInfoAsync(strUsername, strPassword, nLoanID, nProductItemID, nStatusID, strMessage, nProposedProduct, dblProposedFee, dtProposedDueDate, strInspectionDate, strInspectionTime, bNotifyClientEmail, strEmailTo, strEmailCc, strEmailSubject, strEmailNotes, bNotifyClientFax, strFaxTo, strFaxSubject, strFaxNotes, strInfo1, strInfo2, nSource, nDeviceType, VersionNumber, null);
        }

        public void SetStatusWithInfoAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, string strMessage, int nProposedProduct, double dblProposedFee, System.DateTime dtProposedDueDate, string strInspectionDate, string strInspectionTime, bool bNotifyClientEmail, string strEmailTo, string strEmailCc, string strEmailSubject, string strEmailNotes, bool bNotifyClientFax, string strFaxTo, string strFaxSubject, string strFaxNotes, string strInfo1, string strInfo2, Sources nSource, DeviceTypes nDeviceType, int VersionNumber, object userState) {
            if ((this.SetStatusWithInfoOperationCompleted == null)) {
                this.SetStatusWithInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetStatusWithInfoOperationCompleted);
            }
            this.InvokeAsync("SetStatusWithInfo", new object[] {strUsername, strPassword, nLoanID, nProductItemID, nStatusID, strMessage, nProposedProduct, dblProposedFee, dtProposedDueDate, strInspectionDate, strInspectionTime, bNotifyClientEmail, strEmailTo, strEmailCc, strEmailSubject, strEmailNotes, bNotifyClientFax, strFaxTo, strFaxSubject, strFaxNotes, strInfo1, strInfo2, nSource, nDeviceType, VersionNumber}, this.SetStatusWithInfoOperationCompleted, userState);
        }
        
        private void OnSetStatusWithInfoOperationCompleted(object arg) {
            if ((this.SetStatusWithInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetStatusWithInfoCompleted(this, new SetStatusWithInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeleteOrder_WithDefaultLogging", RequestElementName="DeleteOrder_WithDefaultLogging", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DeleteOrder_WithDefaultLoggingResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteOrder_WithDefaultLoggingResult")]
        public int DeleteOrder(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage) {
            object[] results = this.Invoke("DeleteOrder", new object[] {strUsername, strPassword, nProductItemID, nDelete, strMessage});
            return ((int)(results[0]));
        }
        
        public void DeleteOrderAsync(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage) {
            this.DeleteOrderAsync(strUsername, strPassword, nProductItemID, nDelete, strMessage, null);
        }

        public void DeleteOrderAsync(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, object userState) {
            if ((this.DeleteOrderOperationCompleted == null)) {
                this.DeleteOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteOrderOperationCompleted);
            }
            this.InvokeAsync("DeleteOrder", new object[] {strUsername, strPassword, nProductItemID, nDelete, strMessage}, this.DeleteOrderOperationCompleted, userState);
        }
        
        private void OnDeleteOrderOperationCompleted(object arg) {
            if ((this.DeleteOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteOrderCompleted(this, new DeleteOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeleteOrder_WithLoggingParams", RequestElementName="DeleteOrder_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DeleteOrder_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="DeleteOrder1")]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteOrder_WithLoggingParamsResult")]
        public int DeleteOrder(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, Sources nSource, DeviceTypes nDeviceType) {
            object[] results = this.Invoke("DeleteOrder1", new object[] {strUsername, strPassword, nProductItemID, nDelete, strMessage, nSource, nDeviceType});
            return ((int)(results[0]));
        }
        
        public void DeleteOrder1Async(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, Sources nSource, DeviceTypes nDeviceType) {
            this.DeleteOrder1Async(strUsername, strPassword, nProductItemID, nDelete, strMessage, nSource, nDeviceType, null);
        }

        public void DeleteOrder1Async(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, Sources nSource, DeviceTypes nDeviceType, object userState) {
            if ((this.DeleteOrder1OperationCompleted == null)) {
                this.DeleteOrder1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteOrder1OperationCompleted);
            }
            this.InvokeAsync("DeleteOrder1", new object[] {strUsername, strPassword, nProductItemID, nDelete, strMessage, nSource, nDeviceType}, this.DeleteOrder1OperationCompleted, userState);
        }
        
        private void OnDeleteOrder1OperationCompleted(object arg) {
            if ((this.DeleteOrder1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteOrder1Completed(this, new DeleteOrder1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeleteDocument", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteDocument(string strUsername, string strPassword, int nProductItemID, int nDocumentID, Sources nSource, DeviceTypes nDeviceType) {
            object[] results = this.Invoke("DeleteDocument", new object[] {strUsername, strPassword, nProductItemID, nDocumentID, nSource, nDeviceType});
            return ((bool)(results[0]));
        }
        
        public void DeleteDocumentAsync(string strUsername, string strPassword, int nProductItemID, int nDocumentID, Sources nSource, DeviceTypes nDeviceType) {
            this.DeleteDocumentAsync(strUsername, strPassword, nProductItemID, nDocumentID, nSource, nDeviceType, null);
        }

        public void DeleteDocumentAsync(string strUsername, string strPassword, int nProductItemID, int nDocumentID, Sources nSource, DeviceTypes nDeviceType, object userState) {
            if ((this.DeleteDocumentOperationCompleted == null)) {
                this.DeleteDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDocumentOperationCompleted);
            }
            this.InvokeAsync("DeleteDocument", new object[] {strUsername, strPassword, nProductItemID, nDocumentID, nSource, nDeviceType}, this.DeleteDocumentOperationCompleted, userState);
        }
        
        private void OnDeleteDocumentOperationCompleted(object arg) {
            if ((this.DeleteDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDocumentCompleted(this, new DeleteDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UserHasOrderRights", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UserHasOrderRights(string strUsername, string strPassword, int nLoanID, int nProductItemID) {
            object[] results = this.Invoke("UserHasOrderRights", new object[] {strUsername, strPassword, nLoanID, nProductItemID});
            return ((bool)(results[0]));
        }
        
        public void UserHasOrderRightsAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID) {
            this.UserHasOrderRightsAsync(strUsername, strPassword, nLoanID, nProductItemID, null);
        }

        public void UserHasOrderRightsAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, object userState) {
            if ((this.UserHasOrderRightsOperationCompleted == null)) {
                this.UserHasOrderRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserHasOrderRightsOperationCompleted);
            }
            this.InvokeAsync("UserHasOrderRights", new object[] {strUsername, strPassword, nLoanID, nProductItemID}, this.UserHasOrderRightsOperationCompleted, userState);
        }
        
        private void OnUserHasOrderRightsOperationCompleted(object arg) {
            if ((this.UserHasOrderRightsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserHasOrderRightsCompleted(this, new UserHasOrderRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetFeeInformation", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FeesReturn GetFeeInformation(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS) {
            object[] results = this.Invoke("GetFeeInformation", new object[] {strUsername, strPassword, nProductID, strStateCountyFIPS});
            return ((FeesReturn)(results[0]));
        }
        
        public void GetFeeInformationAsync(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS) {
            this.GetFeeInformationAsync(strUsername, strPassword, nProductID, strStateCountyFIPS, null);
        }

        public void GetFeeInformationAsync(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, object userState) {
            if ((this.GetFeeInformationOperationCompleted == null)) {
                this.GetFeeInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFeeInformationOperationCompleted);
            }
            this.InvokeAsync("GetFeeInformation", new object[] {strUsername, strPassword, nProductID, strStateCountyFIPS}, this.GetFeeInformationOperationCompleted, userState);
        }
        
        private void OnGetFeeInformationOperationCompleted(object arg) {
            if ((this.GetFeeInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFeeInformationCompleted(this, new GetFeeInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetFeeInformation_AccuratePublishedFee", RequestElementName="GetFeeInformation_AccuratePublishedFee", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetFeeInformation_AccuratePublishedFeeResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetFeeInformation1")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFeeInformation_AccuratePublishedFeeResult")]
        public FeesReturn GetFeeInformation(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, int nProductItemID) {
            object[] results = this.Invoke("GetFeeInformation1", new object[] {strUsername, strPassword, nProductID, strStateCountyFIPS, nProductItemID});
            return ((FeesReturn)(results[0]));
        }
        
        public void GetFeeInformation1Async(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, int nProductItemID) {
            this.GetFeeInformation1Async(strUsername, strPassword, nProductID, strStateCountyFIPS, nProductItemID, null);
        }

        public void GetFeeInformation1Async(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, int nProductItemID, object userState) {
            if ((this.GetFeeInformation1OperationCompleted == null)) {
                this.GetFeeInformation1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFeeInformation1OperationCompleted);
            }
            this.InvokeAsync("GetFeeInformation1", new object[] {strUsername, strPassword, nProductID, strStateCountyFIPS, nProductItemID}, this.GetFeeInformation1OperationCompleted, userState);
        }
        
        private void OnGetFeeInformation1OperationCompleted(object arg) {
            if ((this.GetFeeInformation1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFeeInformation1Completed(this, new GetFeeInformation1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/StatsByClient", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable StatsByClient(string strUsername, string strPassword, int nVendorID, int nEntityID, int nNumDays) {
            object[] results = this.Invoke("StatsByClient", new object[] {strUsername, strPassword, nVendorID, nEntityID, nNumDays});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void StatsByClientAsync(string strUsername, string strPassword, int nVendorID, int nEntityID, int nNumDays) {
            this.StatsByClientAsync(strUsername, strPassword, nVendorID, nEntityID, nNumDays, null);
        }

        public void StatsByClientAsync(string strUsername, string strPassword, int nVendorID, int nEntityID, int nNumDays, object userState) {
            if ((this.StatsByClientOperationCompleted == null)) {
                this.StatsByClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatsByClientOperationCompleted);
            }
            this.InvokeAsync("StatsByClient", new object[] {strUsername, strPassword, nVendorID, nEntityID, nNumDays}, this.StatsByClientOperationCompleted, userState);
        }
        
        private void OnStatsByClientOperationCompleted(object arg) {
            if ((this.StatsByClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StatsByClientCompleted(this, new StatsByClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/StatsByDistance", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable StatsByDistance(string strUsername, string strPassword, int nProductItemID, int nDistanceMiles, int nTimeFrameDays) {
            object[] results = this.Invoke("StatsByDistance", new object[] {strUsername, strPassword, nProductItemID, nDistanceMiles, nTimeFrameDays});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void StatsByDistanceAsync(string strUsername, string strPassword, int nProductItemID, int nDistanceMiles, int nTimeFrameDays) {
            this.StatsByDistanceAsync(strUsername, strPassword, nProductItemID, nDistanceMiles, nTimeFrameDays, null);
        }

        public void StatsByDistanceAsync(string strUsername, string strPassword, int nProductItemID, int nDistanceMiles, int nTimeFrameDays, object userState) {
            if ((this.StatsByDistanceOperationCompleted == null)) {
                this.StatsByDistanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatsByDistanceOperationCompleted);
            }
            this.InvokeAsync("StatsByDistance", new object[] {strUsername, strPassword, nProductItemID, nDistanceMiles, nTimeFrameDays}, this.StatsByDistanceOperationCompleted, userState);
        }
        
        private void OnStatsByDistanceOperationCompleted(object arg) {
            if ((this.StatsByDistanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StatsByDistanceCompleted(this, new StatsByDistanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetVendorInformation", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetVendorInformation(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetVendorInformation", new object[] {strUsername, strPassword});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetVendorInformationAsync(string strUsername, string strPassword) {
            this.GetVendorInformationAsync(strUsername, strPassword, null);
        }

        public void GetVendorInformationAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetVendorInformationOperationCompleted == null)) {
                this.GetVendorInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVendorInformationOperationCompleted);
            }
            this.InvokeAsync("GetVendorInformation", new object[] {strUsername, strPassword}, this.GetVendorInformationOperationCompleted, userState);
        }
        
        private void OnGetVendorInformationOperationCompleted(object arg) {
            if ((this.GetVendorInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVendorInformationCompleted(this, new GetVendorInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/SetVendorDefaultSoftware", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetVendorDefaultSoftware(string strUsername, string strPassword, int nVendorSoftwareID) {
            object[] results = this.Invoke("SetVendorDefaultSoftware", new object[] {strUsername, strPassword, nVendorSoftwareID});
            return ((int)(results[0]));
        }
        
        public void SetVendorDefaultSoftwareAsync(string strUsername, string strPassword, int nVendorSoftwareID) {
            this.SetVendorDefaultSoftwareAsync(strUsername, strPassword, nVendorSoftwareID, null);
        }

        public void SetVendorDefaultSoftwareAsync(string strUsername, string strPassword, int nVendorSoftwareID, object userState) {
            if ((this.SetVendorDefaultSoftwareOperationCompleted == null)) {
                this.SetVendorDefaultSoftwareOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVendorDefaultSoftwareOperationCompleted);
            }
            this.InvokeAsync("SetVendorDefaultSoftware", new object[] {strUsername, strPassword, nVendorSoftwareID}, this.SetVendorDefaultSoftwareOperationCompleted, userState);
        }
        
        private void OnSetVendorDefaultSoftwareOperationCompleted(object arg) {
            if ((this.SetVendorDefaultSoftwareCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetVendorDefaultSoftwareCompleted(this, new SetVendorDefaultSoftwareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetLicenseAgreement", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicenseAgreementReturn GetLicenseAgreement(string strUsername, string strPassword, bool bAlwaysIncludeContent) {
            object[] results = this.Invoke("GetLicenseAgreement", new object[] {strUsername, strPassword, bAlwaysIncludeContent});
            return ((LicenseAgreementReturn)(results[0]));
        }
        
        public void GetLicenseAgreementAsync(string strUsername, string strPassword, bool bAlwaysIncludeContent) {
            this.GetLicenseAgreementAsync(strUsername, strPassword, bAlwaysIncludeContent, null);
        }

        public void GetLicenseAgreementAsync(string strUsername, string strPassword, bool bAlwaysIncludeContent, object userState) {
            if ((this.GetLicenseAgreementOperationCompleted == null)) {
                this.GetLicenseAgreementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLicenseAgreementOperationCompleted);
            }
            this.InvokeAsync("GetLicenseAgreement", new object[] {strUsername, strPassword, bAlwaysIncludeContent}, this.GetLicenseAgreementOperationCompleted, userState);
        }
        
        private void OnGetLicenseAgreementOperationCompleted(object arg) {
            if ((this.GetLicenseAgreementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLicenseAgreementCompleted(this, new GetLicenseAgreementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/AcceptLicenseAgreement", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnBase AcceptLicenseAgreement(string strUsername, string strPassword, int nAcceptedVersion) {
            object[] results = this.Invoke("AcceptLicenseAgreement", new object[] {strUsername, strPassword, nAcceptedVersion});
            return ((ReturnBase)(results[0]));
        }
        
        public void AcceptLicenseAgreementAsync(string strUsername, string strPassword, int nAcceptedVersion) {
            this.AcceptLicenseAgreementAsync(strUsername, strPassword, nAcceptedVersion, null);
        }

        public void AcceptLicenseAgreementAsync(string strUsername, string strPassword, int nAcceptedVersion, object userState) {
            if ((this.AcceptLicenseAgreementOperationCompleted == null)) {
                this.AcceptLicenseAgreementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcceptLicenseAgreementOperationCompleted);
            }
            this.InvokeAsync("AcceptLicenseAgreement", new object[] {strUsername, strPassword, nAcceptedVersion}, this.AcceptLicenseAgreementOperationCompleted, userState);
        }
        
        private void OnAcceptLicenseAgreementOperationCompleted(object arg) {
            if ((this.AcceptLicenseAgreementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcceptLicenseAgreementCompleted(this, new AcceptLicenseAgreementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetPluginID", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetPluginID(string strUsername, string strPassword, string strPluginCode, string strConfigCode) {
            object[] results = this.Invoke("GetPluginID", new object[] {strUsername, strPassword, strPluginCode, strConfigCode});
            return ((int)(results[0]));
        }
        
        public void GetPluginIDAsync(string strUsername, string strPassword, string strPluginCode, string strConfigCode) {
            this.GetPluginIDAsync(strUsername, strPassword, strPluginCode, strConfigCode, null);
        }

        public void GetPluginIDAsync(string strUsername, string strPassword, string strPluginCode, string strConfigCode, object userState) {
            if ((this.GetPluginIDOperationCompleted == null)) {
                this.GetPluginIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPluginIDOperationCompleted);
            }
            this.InvokeAsync("GetPluginID", new object[] {strUsername, strPassword, strPluginCode, strConfigCode}, this.GetPluginIDOperationCompleted, userState);
        }
        
        private void OnGetPluginIDOperationCompleted(object arg) {
            if ((this.GetPluginIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPluginIDCompleted(this, new GetPluginIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetPluginInfo", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PluginInfoReturn GetPluginInfo(string strUsername, string strPassword, int nPluginId) {
            object[] results = this.Invoke("GetPluginInfo", new object[] {strUsername, strPassword, nPluginId});
            return ((PluginInfoReturn)(results[0]));
        }
        
        public void GetPluginInfoAsync(string strUsername, string strPassword, int nPluginId) {
            this.GetPluginInfoAsync(strUsername, strPassword, nPluginId, null);
        }

        public void GetPluginInfoAsync(string strUsername, string strPassword, int nPluginId, object userState) {
            if ((this.GetPluginInfoOperationCompleted == null)) {
                this.GetPluginInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPluginInfoOperationCompleted);
            }
            this.InvokeAsync("GetPluginInfo", new object[] {strUsername, strPassword, nPluginId}, this.GetPluginInfoOperationCompleted, userState);
        }
        
        private void OnGetPluginInfoOperationCompleted(object arg) {
            if ((this.GetPluginInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPluginInfoCompleted(this, new GetPluginInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetPluginInfoTable", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetPluginInfoTable(string Id) {
            object[] results = this.Invoke("GetPluginInfoTable", new object[] {Id});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetPluginInfoTableAsync(string Id) {
            this.GetPluginInfoTableAsync(Id, null);
        }

        public void GetPluginInfoTableAsync(string Id, object userState) {
            if ((this.GetPluginInfoTableOperationCompleted == null)) {
                this.GetPluginInfoTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPluginInfoTableOperationCompleted);
            }
            this.InvokeAsync("GetPluginInfoTable", new object[] {Id}, this.GetPluginInfoTableOperationCompleted, userState);
        }
        
        private void OnGetPluginInfoTableOperationCompleted(object arg) {
            if ((this.GetPluginInfoTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPluginInfoTableCompleted(this, new GetPluginInfoTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetStateInfo", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetStateInfo(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetStateInfo", new object[] {strUsername, strPassword});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetStateInfoAsync(string strUsername, string strPassword) {
            this.GetStateInfoAsync(strUsername, strPassword, null);
        }

        public void GetStateInfoAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetStateInfoOperationCompleted == null)) {
                this.GetStateInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStateInfoOperationCompleted);
            }
            this.InvokeAsync("GetStateInfo", new object[] {strUsername, strPassword}, this.GetStateInfoOperationCompleted, userState);
        }
        
        private void OnGetStateInfoOperationCompleted(object arg) {
            if ((this.GetStateInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStateInfoCompleted(this, new GetStateInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderCertContacts", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOrderCertContacts(string strUsername, string strPassword, int nProductItemID, int nAssigned, int nSupervisor, int nClient, int nLender, int nBillTo, int nShipTo) {
            object[] results = this.Invoke("GetOrderCertContacts", new object[] {strUsername, strPassword, nProductItemID, nAssigned, nSupervisor, nClient, nLender, nBillTo, nShipTo});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetOrderCertContactsAsync(string strUsername, string strPassword, int nProductItemID, int nAssigned, int nSupervisor, int nClient, int nLender, int nBillTo, int nShipTo) {
            this.GetOrderCertContactsAsync(strUsername, strPassword, nProductItemID, nAssigned, nSupervisor, nClient, nLender, nBillTo, nShipTo, null);
        }

        public void GetOrderCertContactsAsync(string strUsername, string strPassword, int nProductItemID, int nAssigned, int nSupervisor, int nClient, int nLender, int nBillTo, int nShipTo, object userState) {
            if ((this.GetOrderCertContactsOperationCompleted == null)) {
                this.GetOrderCertContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderCertContactsOperationCompleted);
            }
            this.InvokeAsync("GetOrderCertContacts", new object[] {strUsername, strPassword, nProductItemID, nAssigned, nSupervisor, nClient, nLender, nBillTo, nShipTo}, this.GetOrderCertContactsOperationCompleted, userState);
        }
        
        private void OnGetOrderCertContactsOperationCompleted(object arg) {
            if ((this.GetOrderCertContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderCertContactsCompleted(this, new GetOrderCertContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/SendEmail", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendEmail(string strUsername, string strPassword, string strJobName, EmailMessage emailMessage) {
            this.Invoke("SendEmail", new object[] {strUsername, strPassword, strJobName, emailMessage});
        }
        
        public void SendEmailAsync(string strUsername, string strPassword, string strJobName, EmailMessage emailMessage) {
            this.SendEmailAsync(strUsername, strPassword, strJobName, emailMessage, null);
        }

        public void SendEmailAsync(string strUsername, string strPassword, string strJobName, EmailMessage emailMessage, object userState) {
            if ((this.SendEmailOperationCompleted == null)) {
                this.SendEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEmailOperationCompleted);
            }
            this.InvokeAsync("SendEmail", new object[] {strUsername, strPassword, strJobName, emailMessage}, this.SendEmailOperationCompleted, userState);
        }
        
        private void OnSendEmailOperationCompleted(object arg) {
            if ((this.SendEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetQuickList", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetQuickList(string username, string password, int EntityID, string QuickListName) {
            object[] results = this.Invoke("GetQuickList", new object[] {username, password, EntityID, QuickListName});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetQuickListAsync(string username, string password, int EntityID, string QuickListName) {
            this.GetQuickListAsync(username, password, EntityID, QuickListName, null);
        }

        public void GetQuickListAsync(string username, string password, int EntityID, string QuickListName, object userState) {
            if ((this.GetQuickListOperationCompleted == null)) {
                this.GetQuickListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuickListOperationCompleted);
            }
            this.InvokeAsync("GetQuickList", new object[] {username, password, EntityID, QuickListName}, this.GetQuickListOperationCompleted, userState);
        }
        
        private void OnGetQuickListOperationCompleted(object arg) {
            if ((this.GetQuickListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQuickListCompleted(this, new GetQuickListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetQuickListText", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="QuickList", IsNullable=true)]
        public QuickListItemReturn GetQuickListText(string username, string password, int QuickListTextID, int EntityID) {
            object[] results = this.Invoke("GetQuickListText", new object[] {username, password, QuickListTextID, EntityID});
            return ((QuickListItemReturn)(results[0]));
        }
        
        public void GetQuickListTextAsync(string username, string password, int QuickListTextID, int EntityID) {
            this.GetQuickListTextAsync(username, password, QuickListTextID, EntityID, null);
        }

        public void GetQuickListTextAsync(string username, string password, int QuickListTextID, int EntityID, object userState) {
            if ((this.GetQuickListTextOperationCompleted == null)) {
                this.GetQuickListTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuickListTextOperationCompleted);
            }
            this.InvokeAsync("GetQuickListText", new object[] {username, password, QuickListTextID, EntityID}, this.GetQuickListTextOperationCompleted, userState);
        }
        
        private void OnGetQuickListTextOperationCompleted(object arg) {
            if ((this.GetQuickListTextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQuickListTextCompleted(this, new GetQuickListTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UpdateQuickListOrder", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="QuickList", IsNullable=true)]
        public QuickListItemReturn UpdateQuickListOrder(string username, string password, int QuickListID, int EntityID, string TextIdsOrdering) {
            object[] results = this.Invoke("UpdateQuickListOrder", new object[] {username, password, QuickListID, EntityID, TextIdsOrdering});
            return ((QuickListItemReturn)(results[0]));
        }
        
        public void UpdateQuickListOrderAsync(string username, string password, int QuickListID, int EntityID, string TextIdsOrdering) {
            this.UpdateQuickListOrderAsync(username, password, QuickListID, EntityID, TextIdsOrdering, null);
        }

        public void UpdateQuickListOrderAsync(string username, string password, int QuickListID, int EntityID, string TextIdsOrdering, object userState) {
            if ((this.UpdateQuickListOrderOperationCompleted == null)) {
                this.UpdateQuickListOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateQuickListOrderOperationCompleted);
            }
            this.InvokeAsync("UpdateQuickListOrder", new object[] {username, password, QuickListID, EntityID, TextIdsOrdering}, this.UpdateQuickListOrderOperationCompleted, userState);
        }
        
        private void OnUpdateQuickListOrderOperationCompleted(object arg) {
            if ((this.UpdateQuickListOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateQuickListOrderCompleted(this, new UpdateQuickListOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UpdateQuickListText", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="QuickList", IsNullable=true)]
        public QuickListItemReturn UpdateQuickListText(string username, string password, int EntityID, int QuickListID, int QuickListTextID, string Description, string Text, string QuickListName, int Deleted, int Ordering) {
            object[] results = this.Invoke("UpdateQuickListText", new object[] {username, password, EntityID, QuickListID, QuickListTextID, Description, Text, QuickListName, Deleted, Ordering});
            return ((QuickListItemReturn)(results[0]));
        }
        
        public void UpdateQuickListTextAsync(string username, string password, int EntityID, int QuickListID, int QuickListTextID, string Description, string Text, string QuickListName, int Deleted, int Ordering) {
            this.UpdateQuickListTextAsync(username, password, EntityID, QuickListID, QuickListTextID, Description, Text, QuickListName, Deleted, Ordering, null);
        }

        public void UpdateQuickListTextAsync(string username, string password, int EntityID, int QuickListID, int QuickListTextID, string Description, string Text, string QuickListName, int Deleted, int Ordering, object userState) {
            if ((this.UpdateQuickListTextOperationCompleted == null)) {
                this.UpdateQuickListTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateQuickListTextOperationCompleted);
            }
            this.InvokeAsync("UpdateQuickListText", new object[] {username, password, EntityID, QuickListID, QuickListTextID, Description, Text, QuickListName, Deleted, Ordering}, this.UpdateQuickListTextOperationCompleted, userState);
        }
        
        private void OnUpdateQuickListTextOperationCompleted(object arg) {
            if ((this.UpdateQuickListTextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateQuickListTextCompleted(this, new UpdateQuickListTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/VerifyContract", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VerifyContractReturn VerifyContract(double lCustomerNumber, string strPassword) {
            object[] results = this.Invoke("VerifyContract", new object[] {lCustomerNumber, strPassword});
            return ((VerifyContractReturn)(results[0]));
        }
        
        public void VerifyContractAsync(double lCustomerNumber, string strPassword) {
            this.VerifyContractAsync(lCustomerNumber, strPassword, null);
        }

        public void VerifyContractAsync(double lCustomerNumber, string strPassword, object userState) {
            if ((this.VerifyContractOperationCompleted == null)) {
                this.VerifyContractOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifyContractOperationCompleted);
            }
            this.InvokeAsync("VerifyContract", new object[] {lCustomerNumber, strPassword}, this.VerifyContractOperationCompleted, userState);
        }
        
        private void OnVerifyContractOperationCompleted(object arg) {
            if ((this.VerifyContractCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VerifyContractCompleted(this, new VerifyContractCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetCustomerContentPage", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCustomerContentPage(double CustomerNumber) {
            object[] results = this.Invoke("GetCustomerContentPage", new object[] {CustomerNumber});
            return ((string)(results[0]));
        }
        
        public void GetCustomerContentPageAsync(double CustomerNumber) {
            this.GetCustomerContentPageAsync(CustomerNumber, null);
        }

        public void GetCustomerContentPageAsync(double CustomerNumber, object userState) {
            if ((this.GetCustomerContentPageOperationCompleted == null)) {
                this.GetCustomerContentPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomerContentPageOperationCompleted);
            }
            this.InvokeAsync("GetCustomerContentPage", new object[] {CustomerNumber}, this.GetCustomerContentPageOperationCompleted, userState);
        }
        
        private void OnGetCustomerContentPageOperationCompleted(object arg) {
            if ((this.GetCustomerContentPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomerContentPageCompleted(this, new GetCustomerContentPageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UploadOrderEx", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Status UploadOrderEx() {
            object[] results = this.Invoke("UploadOrderEx", new object[] {});
            return ((Status)(results[0]));
        }
        
        public void UploadOrderExAsync() {
            this.UploadOrderExAsync(null);
        }

        public void UploadOrderExAsync(object userState) {
            if ((this.UploadOrderExOperationCompleted == null)) {
                this.UploadOrderExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOrderExOperationCompleted);
            }
            this.InvokeAsync("UploadOrderEx", new object[] {}, this.UploadOrderExOperationCompleted, userState);
        }
        
        private void OnUploadOrderExOperationCompleted(object arg) {
            if ((this.UploadOrderExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadOrderExCompleted(this, new UploadOrderExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/MarkAssociatedXSiteOrderComplete", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Status MarkAssociatedXSiteOrderComplete(string strUsername, string strPassword, string strTracking, int StatusID, int SourceID) {
            object[] results = this.Invoke("MarkAssociatedXSiteOrderComplete", new object[] {strUsername, strPassword, strTracking, StatusID, SourceID});
            return ((Status)(results[0]));
        }
        
        public void MarkAssociatedXSiteOrderCompleteAsync(string strUsername, string strPassword, string strTracking, int StatusID, int SourceID) {
            this.MarkAssociatedXSiteOrderCompleteAsync(strUsername, strPassword, strTracking, StatusID, SourceID, null);
        }

        public void MarkAssociatedXSiteOrderCompleteAsync(string strUsername, string strPassword, string strTracking, int StatusID, int SourceID, object userState) {
            if ((this.MarkAssociatedXSiteOrderCompleteOperationCompleted == null)) {
                this.MarkAssociatedXSiteOrderCompleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAssociatedXSiteOrderCompleteOperationCompleted);
            }
            this.InvokeAsync("MarkAssociatedXSiteOrderComplete", new object[] {strUsername, strPassword, strTracking, StatusID, SourceID}, this.MarkAssociatedXSiteOrderCompleteOperationCompleted, userState);
        }
        
        private void OnMarkAssociatedXSiteOrderCompleteOperationCompleted(object arg) {
            if ((this.MarkAssociatedXSiteOrderCompleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MarkAssociatedXSiteOrderCompleteCompleted(this, new MarkAssociatedXSiteOrderCompleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetDocumentTypes", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetDocumentTypes() {
            object[] results = this.Invoke("GetDocumentTypes", new object[] {});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetDocumentTypesAsync() {
            this.GetDocumentTypesAsync(null);
        }

        public void GetDocumentTypesAsync(object userState) {
            if ((this.GetDocumentTypesOperationCompleted == null)) {
                this.GetDocumentTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentTypesOperationCompleted);
            }
            this.InvokeAsync("GetDocumentTypes", new object[] {}, this.GetDocumentTypesOperationCompleted, userState);
        }
        
        private void OnGetDocumentTypesOperationCompleted(object arg) {
            if ((this.GetDocumentTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocumentTypesCompleted(this, new GetDocumentTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/AttachDocument", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Status AttachDocument() {
            object[] results = this.Invoke("AttachDocument", new object[] {});
            return ((Status)(results[0]));
        }
        
        public void AttachDocumentAsync() {
            this.AttachDocumentAsync(null);
        }

        public void AttachDocumentAsync(object userState) {
            if ((this.AttachDocumentOperationCompleted == null)) {
                this.AttachDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachDocumentOperationCompleted);
            }
            this.InvokeAsync("AttachDocument", new object[] {}, this.AttachDocumentOperationCompleted, userState);
        }
        
        private void OnAttachDocumentOperationCompleted(object arg) {
            if ((this.AttachDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AttachDocumentCompleted(this, new AttachDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetGuidResults", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GuidStorageReturn GetGuidResults(string IdentifyingGuid) {
            object[] results = this.Invoke("GetGuidResults", new object[] {IdentifyingGuid});
            return ((GuidStorageReturn)(results[0]));
        }
        
        public void GetGuidResultsAsync(string IdentifyingGuid) {
            this.GetGuidResultsAsync(IdentifyingGuid, null);
        }

        public void GetGuidResultsAsync(string IdentifyingGuid, object userState) {
            if ((this.GetGuidResultsOperationCompleted == null)) {
                this.GetGuidResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGuidResultsOperationCompleted);
            }
            this.InvokeAsync("GetGuidResults", new object[] {IdentifyingGuid}, this.GetGuidResultsOperationCompleted, userState);
        }
        
        private void OnGetGuidResultsOperationCompleted(object arg) {
            if ((this.GetGuidResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGuidResultsCompleted(this, new GetGuidResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/ActivateIntegrationLink", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntegrationLinkReturn ActivateIntegrationLink(string strALMUsername, string strALMPassword, int SourceID, string strIntegrationUsername, string strIntegrationPassword) {
            object[] results = this.Invoke("ActivateIntegrationLink", new object[] {strALMUsername, strALMPassword, SourceID, strIntegrationUsername, strIntegrationPassword});
            return ((IntegrationLinkReturn)(results[0]));
        }
        
        public void ActivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID, string strIntegrationUsername, string strIntegrationPassword) {
            this.ActivateIntegrationLinkAsync(strALMUsername, strALMPassword, SourceID, strIntegrationUsername, strIntegrationPassword, null);
        }

        public void ActivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID, string strIntegrationUsername, string strIntegrationPassword, object userState) {
            if ((this.ActivateIntegrationLinkOperationCompleted == null)) {
                this.ActivateIntegrationLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateIntegrationLinkOperationCompleted);
            }
            this.InvokeAsync("ActivateIntegrationLink", new object[] {strALMUsername, strALMPassword, SourceID, strIntegrationUsername, strIntegrationPassword}, this.ActivateIntegrationLinkOperationCompleted, userState);
        }
        
        private void OnActivateIntegrationLinkOperationCompleted(object arg) {
            if ((this.ActivateIntegrationLinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateIntegrationLinkCompleted(this, new ActivateIntegrationLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeactivateIntegrationLink", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntegrationLinkReturn DeactivateIntegrationLink(string strALMUsername, string strALMPassword, int SourceID) {
            object[] results = this.Invoke("DeactivateIntegrationLink", new object[] {strALMUsername, strALMPassword, SourceID});
            return ((IntegrationLinkReturn)(results[0]));
        }
        
        public void DeactivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID) {
            this.DeactivateIntegrationLinkAsync(strALMUsername, strALMPassword, SourceID, null);
        }

        public void DeactivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID, object userState) {
            if ((this.DeactivateIntegrationLinkOperationCompleted == null)) {
                this.DeactivateIntegrationLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeactivateIntegrationLinkOperationCompleted);
            }
            this.InvokeAsync("DeactivateIntegrationLink", new object[] {strALMUsername, strALMPassword, SourceID}, this.DeactivateIntegrationLinkOperationCompleted, userState);
        }
        
        private void OnDeactivateIntegrationLinkOperationCompleted(object arg) {
            if ((this.DeactivateIntegrationLinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeactivateIntegrationLinkCompleted(this, new DeactivateIntegrationLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderLink", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntegrationReturn GetOrderLink(string strUsername, string strPassword, int SourceID, int ProductItemID) {
            object[] results = this.Invoke("GetOrderLink", new object[] {strUsername, strPassword, SourceID, ProductItemID});
            return ((IntegrationReturn)(results[0]));
        }
        
        public void GetOrderLinkAsync(string strUsername, string strPassword, int SourceID, int ProductItemID) {
            this.GetOrderLinkAsync(strUsername, strPassword, SourceID, ProductItemID, null);
        }

        public void GetOrderLinkAsync(string strUsername, string strPassword, int SourceID, int ProductItemID, object userState) {
            if ((this.GetOrderLinkOperationCompleted == null)) {
                this.GetOrderLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderLinkOperationCompleted);
            }
            this.InvokeAsync("GetOrderLink", new object[] {strUsername, strPassword, SourceID, ProductItemID}, this.GetOrderLinkOperationCompleted, userState);
        }
        
        private void OnGetOrderLinkOperationCompleted(object arg) {
            if ((this.GetOrderLinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderLinkCompleted(this, new GetOrderLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/IsLinkEstablished", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsLinkEstablished(string strUsername, string strPassword, int SourceID) {
            object[] results = this.Invoke("IsLinkEstablished", new object[] {strUsername, strPassword, SourceID});
            return ((string)(results[0]));
        }
        
        public void IsLinkEstablishedAsync(string strUsername, string strPassword, int SourceID) {
            this.IsLinkEstablishedAsync(strUsername, strPassword, SourceID, null);
        }

        public void IsLinkEstablishedAsync(string strUsername, string strPassword, int SourceID, object userState) {
            if ((this.IsLinkEstablishedOperationCompleted == null)) {
                this.IsLinkEstablishedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsLinkEstablishedOperationCompleted);
            }
            this.InvokeAsync("IsLinkEstablished", new object[] {strUsername, strPassword, SourceID}, this.IsLinkEstablishedOperationCompleted, userState);
        }
        
        private void OnIsLinkEstablishedOperationCompleted(object arg) {
            if ((this.IsLinkEstablishedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsLinkEstablishedCompleted(this, new IsLinkEstablishedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
