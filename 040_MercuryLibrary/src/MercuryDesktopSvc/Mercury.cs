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
    public class Mercury : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
        }
        
        public string Url {
            get {
                return default(string);
            }
            set {
            }
        }
        
        public bool UseDefaultCredentials {
            get {
                return default(bool);
            }
            set {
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
            return default(MercUserReturn);
        }
        
        public void GetUserAsync(string strUsername, string strPassword) {
        }

        public void GetUserAsync(string strUsername, string strPassword, object userState) {
        }
        
        private void OnGetUserOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetUserNoCache", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MercUserReturn GetUserNoCache(string strUsername, string strPassword) {
            return default(MercUserReturn);
        }
        
        public void GetUserNoCacheAsync(string strUsername, string strPassword) {
        }

        public void GetUserNoCacheAsync(string strUsername, string strPassword, object userState) {
        }
        
        private void OnGetUserNoCacheOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderCountsAndDefaults", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrdersReturn GetOrderCountsAndDefaults(string strUsername, string strPassword) {
            return default(OrdersReturn);
        }
        
        public void GetOrderCountsAndDefaultsAsync(string strUsername, string strPassword) {
        }

        public void GetOrderCountsAndDefaultsAsync(string strUsername, string strPassword, object userState) {
        }
        
        private void OnGetOrderCountsAndDefaultsOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrdersWithOptionToShowAll", RequestElementName="GetOrdersWithOptionToShowAll", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersWithOptionToShowAllResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersWithOptionToShowAllResult")]
        public OrdersReturn GetOrders(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
            return default(OrdersReturn);
        }
        
        public void GetOrdersAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
        }

        public void GetOrdersAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending, object userState) {
        }
        
        private void OnGetOrdersOperationCompleted(object arg) {
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="GetOrders1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrders", RequestElementName="GetOrders", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersResult")]
        public OrdersReturn GetOrders(string strUsername, string strPassword, string strFromDate, string strThruDate) {
            return default(OrdersReturn);
        }
        
        public void GetOrders1Async(string strUsername, string strPassword, string strFromDate, string strThruDate) {
        }

        public void GetOrders1Async(string strUsername, string strPassword, string strFromDate, string strThruDate, object userState) {
        }
        
        private void OnGetOrders1OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrdersMobileWithOptionToShowAll", RequestElementName="GetOrdersMobileWithOptionToShowAll", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersMobileWithOptionToShowAllResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersMobileWithOptionToShowAllResult")]
        public OrdersReturn GetOrdersMobile(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
            return default(OrdersReturn);
        }
        
        public void GetOrdersMobileAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending) {
        }

        public void GetOrdersMobileAsync(string strUsername, string strPassword, string strFromDate, string strThruDate, int nFilterID, int nPageNumber, int nPageSize, int nSearchFieldID, string strSearchFieldValue, int nOrderByID, int nIsAscending, object userState) {
        }
        
        private void OnGetOrdersMobileOperationCompleted(object arg) {
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="GetOrdersMobile1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrdersMobile", RequestElementName="GetOrdersMobile", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetOrdersMobileResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersMobileResult")]
        public OrdersReturn GetOrdersMobile(string strUsername, string strPassword, string strFromDate, string strThruDate) {
            return default(OrdersReturn);
        }
        
        public void GetOrdersMobile1Async(string strUsername, string strPassword, string strFromDate, string strThruDate) {
        }

        public void GetOrdersMobile1Async(string strUsername, string strPassword, string strFromDate, string strThruDate, object userState) {
        }
        
        private void OnGetOrdersMobile1OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetFolders", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrdersReturn GetFolders(string strUsername, string strPassword) {
            return default(OrdersReturn);
        }
        
        public void GetFoldersAsync(string strUsername, string strPassword) {
        }

        public void GetFoldersAsync(string strUsername, string strPassword, object userState) {
        }
        
        private void OnGetFoldersOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderAdditionalInfo", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderAdditionalInfoReturn GetOrderAdditionalInfo(string strUsername, string strPassword, int nProductItemID, int nLoanID) {
            return default(OrderAdditionalInfoReturn);
        }
        
        public void GetOrderAdditionalInfoAsync(string strUsername, string strPassword, int nProductItemID, int nLoanID) {
        }

        public void GetOrderAdditionalInfoAsync(string strUsername, string strPassword, int nProductItemID, int nLoanID, object userState) {
        }
        
        private void OnGetOrderAdditionalInfoOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetInvalidOrdersByDate", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetInvalidOrdersByDate(string strUsername, string strPassword, string strFromDate) {
            return default(System.Data.DataTable);
        }
        
        public void GetInvalidOrdersByDateAsync(string strUsername, string strPassword, string strFromDate) {
        }

        public void GetInvalidOrdersByDateAsync(string strUsername, string strPassword, string strFromDate, object userState) {
        }
        
        private void OnGetInvalidOrdersByDateOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/ValidateUserAndOwnership", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ValidateUserAndOwnershipReturn ValidateUserAndOwnership(string strUsername, string strPassword, string strTrackingNumber) {
            return default(ValidateUserAndOwnershipReturn);
        }
        
        public void ValidateUserAndOwnershipAsync(string strUsername, string strPassword, string strTrackingNumber) {
        }

        public void ValidateUserAndOwnershipAsync(string strUsername, string strPassword, string strTrackingNumber, object userState) {
        }
        
        private void OnValidateUserAndOwnershipOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetails", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn GetOrderDetails(string strUsername, string strPassword, OrderDetailsInput odInput) {
            return default(OrderDetailsReturn);
        }
        
        public void GetOrderDetailsAsync(string strUsername, string strPassword, OrderDetailsInput odInput) {
        }

        public void GetOrderDetailsAsync(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
        }
        
        private void OnGetOrderDetailsOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetails_V2", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn_V2 GetOrderDetails_V2(string strUsername, string strPassword, OrderDetailsInput odInput) {
            return default(OrderDetailsReturn_V2);
        }
        
        public void GetOrderDetails_V2Async(string strUsername, string strPassword, OrderDetailsInput odInput) {
        }

        public void GetOrderDetails_V2Async(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
        }
        
        private void OnGetOrderDetails_V2OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetailsMobile", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn GetOrderDetailsMobile(string strUsername, string strPassword, OrderDetailsInput odInput) {
            return default(OrderDetailsReturn);
        }
        
        public void GetOrderDetailsMobileAsync(string strUsername, string strPassword, OrderDetailsInput odInput) {
        }

        public void GetOrderDetailsMobileAsync(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
        }
        
        private void OnGetOrderDetailsMobileOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderDetailsMobile_v2", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderDetailsReturn_V2 GetOrderDetailsMobile_v2(string strUsername, string strPassword, OrderDetailsInput odInput) {
            return default(OrderDetailsReturn_V2);
        }
        
        public void GetOrderDetailsMobile_v2Async(string strUsername, string strPassword, OrderDetailsInput odInput) {
        }

        public void GetOrderDetailsMobile_v2Async(string strUsername, string strPassword, OrderDetailsInput odInput, object userState) {
        }
        
        private void OnGetOrderDetailsMobile_v2OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetUpdateDate", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetUpdateDate(string strUsername, string strPassword, System.DateTime dtCacheDate) {
            return default(System.DateTime);
        }
        
        public void GetUpdateDateAsync(string strUsername, string strPassword, System.DateTime dtCacheDate) {
        }

        public void GetUpdateDateAsync(string strUsername, string strPassword, System.DateTime dtCacheDate, object userState) {
        }
        
        private void OnGetUpdateDateOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderHistory", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetOrderHistory(string strUsername, string strPassword, int nProductItemID) {
            return default(System.Data.DataTable);
        }
        
        public void GetOrderHistoryAsync(string strUsername, string strPassword, int nProductItemID) {
        }

        public void GetOrderHistoryAsync(string strUsername, string strPassword, int nProductItemID, object userState) {
        }
        
        private void OnGetOrderHistoryOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderHistoryMobile", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetOrderHistoryMobile(string strUsername, string strPassword, int nProductItemID) {
            return default(System.Data.DataTable);
        }
        
        public void GetOrderHistoryMobileAsync(string strUsername, string strPassword, int nProductItemID) {
        }

        public void GetOrderHistoryMobileAsync(string strUsername, string strPassword, int nProductItemID, object userState) {
        }
        
        private void OnGetOrderHistoryMobileOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetProductsByOrderType", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetProductsByOrderType(string strUsername, string strPassword, int nOrderTypeID, int nEntityID) {
            return default(System.Data.DataTable);
        }
        
        public void GetProductsByOrderTypeAsync(string strUsername, string strPassword, int nOrderTypeID, int nEntityID) {
        }

        public void GetProductsByOrderTypeAsync(string strUsername, string strPassword, int nOrderTypeID, int nEntityID, object userState) {
        }
        
        private void OnGetProductsByOrderTypeOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadDocument", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadDocument(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension) {
            return default(byte[]);
        }
        
        public void DownloadDocumentAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension) {
        }

        public void DownloadDocumentAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, object userState) {
        }
        
        private void OnDownloadDocumentOperationCompleted(object arg) {
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="DownloadDocument1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadDocument_WithLoggingParams", RequestElementName="DownloadDocument_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DownloadDocument_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DownloadDocument_WithLoggingParamsResult", DataType="base64Binary")]
        public byte[] DownloadDocument(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, Sources nSource, DeviceTypes nDeviceType) {
            return default(byte[]);
        }
        
        public void DownloadDocument1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, Sources nSource, DeviceTypes nDeviceType) {
        }

        public void DownloadDocument1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, string strFileNameOrExtension, Sources nSource, DeviceTypes nDeviceType, object userState) {
        }
        
        private void OnDownloadDocument1OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadReport", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadReport(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID) {
            return default(byte[]);
        }
        
        public void DownloadReportAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID) {
        }

        public void DownloadReportAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, object userState) {
        }
        
        private void OnDownloadReportOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DownloadReport_WithLoggingParams", RequestElementName="DownloadReport_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DownloadReport_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="DownloadReport1")]
        [return: System.Xml.Serialization.XmlElementAttribute("DownloadReport_WithLoggingParamsResult", DataType="base64Binary")]
        public byte[] DownloadReport(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, Sources nSource, DeviceTypes nDeviceType) {
            return default(byte[]);
        }
        
        public void DownloadReport1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, Sources nSource, DeviceTypes nDeviceType) {
        }

        public void DownloadReport1Async(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, int nFileBitMaskID, Sources nSource, DeviceTypes nDeviceType, object userState) {
        }
        
        private void OnDownloadReport1OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/SetStatusWithInfo_WithLoggingParams", RequestElementName="SetStatusWithInfo_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="SetStatusWithInfo_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetStatusWithInfo_WithLoggingParamsResult")]
        public int SetStatusWithInfo(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, string strMessage, int nProposedProduct, double dblProposedFee, System.DateTime dtProposedDueDate, string strInspectionDate, string strInspectionTime, bool bNotifyClientEmail, string strEmailTo, string strEmailCc, string strEmailSubject, string strEmailNotes, bool bNotifyClientFax, string strFaxTo, string strFaxSubject, string strFaxNotes, string strInfo1, string strInfo2, Sources nSource, DeviceTypes nDeviceType, int VersionNumber) {
            return default(int);
        }
        
        public void SetStatusWithInfoAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, string strMessage, int nProposedProduct, double dblProposedFee, System.DateTime dtProposedDueDate, string strInspectionDate, string strInspectionTime, bool bNotifyClientEmail, string strEmailTo, string strEmailCc, string strEmailSubject, string strEmailNotes, bool bNotifyClientFax, string strFaxTo, string strFaxSubject, string strFaxNotes, string strInfo1, string strInfo2, Sources nSource, DeviceTypes nDeviceType, int VersionNumber) {
        }

        public void SetStatusWithInfoAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, int nStatusID, string strMessage, int nProposedProduct, double dblProposedFee, System.DateTime dtProposedDueDate, string strInspectionDate, string strInspectionTime, bool bNotifyClientEmail, string strEmailTo, string strEmailCc, string strEmailSubject, string strEmailNotes, bool bNotifyClientFax, string strFaxTo, string strFaxSubject, string strFaxNotes, string strInfo1, string strInfo2, Sources nSource, DeviceTypes nDeviceType, int VersionNumber, object userState) {
        }
        
        private void OnSetStatusWithInfoOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeleteOrder_WithDefaultLogging", RequestElementName="DeleteOrder_WithDefaultLogging", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DeleteOrder_WithDefaultLoggingResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteOrder_WithDefaultLoggingResult")]
        public int DeleteOrder(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage) {
            return default(int);
        }
        
        public void DeleteOrderAsync(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage) {
        }

        public void DeleteOrderAsync(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, object userState) {
        }
        
        private void OnDeleteOrderOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeleteOrder_WithLoggingParams", RequestElementName="DeleteOrder_WithLoggingParams", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="DeleteOrder_WithLoggingParamsResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="DeleteOrder1")]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteOrder_WithLoggingParamsResult")]
        public int DeleteOrder(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, Sources nSource, DeviceTypes nDeviceType) {
            return default(int);
        }
        
        public void DeleteOrder1Async(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, Sources nSource, DeviceTypes nDeviceType) {
        }

        public void DeleteOrder1Async(string strUsername, string strPassword, int nProductItemID, int nDelete, string strMessage, Sources nSource, DeviceTypes nDeviceType, object userState) {
        }
        
        private void OnDeleteOrder1OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeleteDocument", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteDocument(string strUsername, string strPassword, int nProductItemID, int nDocumentID, Sources nSource, DeviceTypes nDeviceType) {
            return default(bool);
        }
        
        public void DeleteDocumentAsync(string strUsername, string strPassword, int nProductItemID, int nDocumentID, Sources nSource, DeviceTypes nDeviceType) {
        }

        public void DeleteDocumentAsync(string strUsername, string strPassword, int nProductItemID, int nDocumentID, Sources nSource, DeviceTypes nDeviceType, object userState) {
        }
        
        private void OnDeleteDocumentOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UserHasOrderRights", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UserHasOrderRights(string strUsername, string strPassword, int nLoanID, int nProductItemID) {
            return default(bool);
        }
        
        public void UserHasOrderRightsAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID) {
        }

        public void UserHasOrderRightsAsync(string strUsername, string strPassword, int nLoanID, int nProductItemID, object userState) {
        }
        
        private void OnUserHasOrderRightsOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetFeeInformation", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FeesReturn GetFeeInformation(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS) {
            return default(FeesReturn);
        }
        
        public void GetFeeInformationAsync(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS) {
        }

        public void GetFeeInformationAsync(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, object userState) {
        }
        
        private void OnGetFeeInformationOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetFeeInformation_AccuratePublishedFee", RequestElementName="GetFeeInformation_AccuratePublishedFee", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseElementName="GetFeeInformation_AccuratePublishedFeeResponse", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetFeeInformation1")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFeeInformation_AccuratePublishedFeeResult")]
        public FeesReturn GetFeeInformation(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, int nProductItemID) {
            return default(FeesReturn);
        }
        
        public void GetFeeInformation1Async(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, int nProductItemID) {
        }

        public void GetFeeInformation1Async(string strUsername, string strPassword, int nProductID, string strStateCountyFIPS, int nProductItemID, object userState) {
        }
        
        private void OnGetFeeInformation1OperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/StatsByClient", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable StatsByClient(string strUsername, string strPassword, int nVendorID, int nEntityID, int nNumDays) {
            return default(System.Data.DataTable);
        }
        
        public void StatsByClientAsync(string strUsername, string strPassword, int nVendorID, int nEntityID, int nNumDays) {
        }

        public void StatsByClientAsync(string strUsername, string strPassword, int nVendorID, int nEntityID, int nNumDays, object userState) {
        }
        
        private void OnStatsByClientOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/StatsByDistance", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable StatsByDistance(string strUsername, string strPassword, int nProductItemID, int nDistanceMiles, int nTimeFrameDays) {
            return default(System.Data.DataTable);
        }
        
        public void StatsByDistanceAsync(string strUsername, string strPassword, int nProductItemID, int nDistanceMiles, int nTimeFrameDays) {
        }

        public void StatsByDistanceAsync(string strUsername, string strPassword, int nProductItemID, int nDistanceMiles, int nTimeFrameDays, object userState) {
        }
        
        private void OnStatsByDistanceOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetVendorInformation", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetVendorInformation(string strUsername, string strPassword) {
            return default(System.Data.DataSet);
        }
        
        public void GetVendorInformationAsync(string strUsername, string strPassword) {
        }

        public void GetVendorInformationAsync(string strUsername, string strPassword, object userState) {
        }
        
        private void OnGetVendorInformationOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/SetVendorDefaultSoftware", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetVendorDefaultSoftware(string strUsername, string strPassword, int nVendorSoftwareID) {
            return default(int);
        }
        
        public void SetVendorDefaultSoftwareAsync(string strUsername, string strPassword, int nVendorSoftwareID) {
        }

        public void SetVendorDefaultSoftwareAsync(string strUsername, string strPassword, int nVendorSoftwareID, object userState) {
        }
        
        private void OnSetVendorDefaultSoftwareOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetLicenseAgreement", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicenseAgreementReturn GetLicenseAgreement(string strUsername, string strPassword, bool bAlwaysIncludeContent) {
            return default(LicenseAgreementReturn);
        }
        
        public void GetLicenseAgreementAsync(string strUsername, string strPassword, bool bAlwaysIncludeContent) {
        }

        public void GetLicenseAgreementAsync(string strUsername, string strPassword, bool bAlwaysIncludeContent, object userState) {
        }
        
        private void OnGetLicenseAgreementOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/AcceptLicenseAgreement", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnBase AcceptLicenseAgreement(string strUsername, string strPassword, int nAcceptedVersion) {
            return default(ReturnBase);
        }
        
        public void AcceptLicenseAgreementAsync(string strUsername, string strPassword, int nAcceptedVersion) {
        }

        public void AcceptLicenseAgreementAsync(string strUsername, string strPassword, int nAcceptedVersion, object userState) {
        }
        
        private void OnAcceptLicenseAgreementOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetPluginID", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetPluginID(string strUsername, string strPassword, string strPluginCode, string strConfigCode) {
            return default(int);
        }
        
        public void GetPluginIDAsync(string strUsername, string strPassword, string strPluginCode, string strConfigCode) {
        }

        public void GetPluginIDAsync(string strUsername, string strPassword, string strPluginCode, string strConfigCode, object userState) {
        }
        
        private void OnGetPluginIDOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetPluginInfo", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PluginInfoReturn GetPluginInfo(string strUsername, string strPassword, int nPluginId) {
            return default(PluginInfoReturn);
        }
        
        public void GetPluginInfoAsync(string strUsername, string strPassword, int nPluginId) {
        }

        public void GetPluginInfoAsync(string strUsername, string strPassword, int nPluginId, object userState) {
        }
        
        private void OnGetPluginInfoOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetPluginInfoTable", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetPluginInfoTable(string Id) {
            return default(System.Data.DataTable);
        }
        
        public void GetPluginInfoTableAsync(string Id) {
        }

        public void GetPluginInfoTableAsync(string Id, object userState) {
        }
        
        private void OnGetPluginInfoTableOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetStateInfo", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetStateInfo(string strUsername, string strPassword) {
            return default(System.Data.DataTable);
        }
        
        public void GetStateInfoAsync(string strUsername, string strPassword) {
        }

        public void GetStateInfoAsync(string strUsername, string strPassword, object userState) {
        }
        
        private void OnGetStateInfoOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderCertContacts", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOrderCertContacts(string strUsername, string strPassword, int nProductItemID, int nAssigned, int nSupervisor, int nClient, int nLender, int nBillTo, int nShipTo) {
            return default(System.Data.DataSet);
        }
        
        public void GetOrderCertContactsAsync(string strUsername, string strPassword, int nProductItemID, int nAssigned, int nSupervisor, int nClient, int nLender, int nBillTo, int nShipTo) {
        }

        public void GetOrderCertContactsAsync(string strUsername, string strPassword, int nProductItemID, int nAssigned, int nSupervisor, int nClient, int nLender, int nBillTo, int nShipTo, object userState) {
        }
        
        private void OnGetOrderCertContactsOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/SendEmail", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendEmail(string strUsername, string strPassword, string strJobName, EmailMessage emailMessage) {
        }
        
        public void SendEmailAsync(string strUsername, string strPassword, string strJobName, EmailMessage emailMessage) {
        }

        public void SendEmailAsync(string strUsername, string strPassword, string strJobName, EmailMessage emailMessage, object userState) {
        }
        
        private void OnSendEmailOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetQuickList", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetQuickList(string username, string password, int EntityID, string QuickListName) {
            return default(System.Data.DataTable);
        }
        
        public void GetQuickListAsync(string username, string password, int EntityID, string QuickListName) {
        }

        public void GetQuickListAsync(string username, string password, int EntityID, string QuickListName, object userState) {
        }
        
        private void OnGetQuickListOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetQuickListText", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="QuickList", IsNullable=true)]
        public QuickListItemReturn GetQuickListText(string username, string password, int QuickListTextID, int EntityID) {
            return default(QuickListItemReturn);
        }
        
        public void GetQuickListTextAsync(string username, string password, int QuickListTextID, int EntityID) {
        }

        public void GetQuickListTextAsync(string username, string password, int QuickListTextID, int EntityID, object userState) {
        }
        
        private void OnGetQuickListTextOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UpdateQuickListOrder", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="QuickList", IsNullable=true)]
        public QuickListItemReturn UpdateQuickListOrder(string username, string password, int QuickListID, int EntityID, string TextIdsOrdering) {
            return default(QuickListItemReturn);
        }
        
        public void UpdateQuickListOrderAsync(string username, string password, int QuickListID, int EntityID, string TextIdsOrdering) {
        }

        public void UpdateQuickListOrderAsync(string username, string password, int QuickListID, int EntityID, string TextIdsOrdering, object userState) {
        }
        
        private void OnUpdateQuickListOrderOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UpdateQuickListText", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="QuickList", IsNullable=true)]
        public QuickListItemReturn UpdateQuickListText(string username, string password, int EntityID, int QuickListID, int QuickListTextID, string Description, string Text, string QuickListName, int Deleted, int Ordering) {
            return default(QuickListItemReturn);
        }
        
        public void UpdateQuickListTextAsync(string username, string password, int EntityID, int QuickListID, int QuickListTextID, string Description, string Text, string QuickListName, int Deleted, int Ordering) {
        }

        public void UpdateQuickListTextAsync(string username, string password, int EntityID, int QuickListID, int QuickListTextID, string Description, string Text, string QuickListName, int Deleted, int Ordering, object userState) {
        }
        
        private void OnUpdateQuickListTextOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/VerifyContract", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VerifyContractReturn VerifyContract(double lCustomerNumber, string strPassword) {
            return default(VerifyContractReturn);
        }
        
        public void VerifyContractAsync(double lCustomerNumber, string strPassword) {
        }

        public void VerifyContractAsync(double lCustomerNumber, string strPassword, object userState) {
        }
        
        private void OnVerifyContractOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetCustomerContentPage", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCustomerContentPage(double CustomerNumber) {
            return default(string);
        }
        
        public void GetCustomerContentPageAsync(double CustomerNumber) {
        }

        public void GetCustomerContentPageAsync(double CustomerNumber, object userState) {
        }
        
        private void OnGetCustomerContentPageOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UploadOrderEx", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Status UploadOrderEx() {
            return default(Status);
        }
        
        public void UploadOrderExAsync() {
        }

        public void UploadOrderExAsync(object userState) {
        }
        
        private void OnUploadOrderExOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/MarkAssociatedXSiteOrderComplete", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Status MarkAssociatedXSiteOrderComplete(string strUsername, string strPassword, string strTracking, int StatusID, int SourceID) {
            return default(Status);
        }
        
        public void MarkAssociatedXSiteOrderCompleteAsync(string strUsername, string strPassword, string strTracking, int StatusID, int SourceID) {
        }

        public void MarkAssociatedXSiteOrderCompleteAsync(string strUsername, string strPassword, string strTracking, int StatusID, int SourceID, object userState) {
        }
        
        private void OnMarkAssociatedXSiteOrderCompleteOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetDocumentTypes", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetDocumentTypes() {
            return default(System.Data.DataTable);
        }
        
        public void GetDocumentTypesAsync() {
        }

        public void GetDocumentTypesAsync(object userState) {
        }
        
        private void OnGetDocumentTypesOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/AttachDocument", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Status AttachDocument() {
            return default(Status);
        }
        
        public void AttachDocumentAsync() {
        }

        public void AttachDocumentAsync(object userState) {
        }
        
        private void OnAttachDocumentOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetGuidResults", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GuidStorageReturn GetGuidResults(string IdentifyingGuid) {
            return default(GuidStorageReturn);
        }
        
        public void GetGuidResultsAsync(string IdentifyingGuid) {
        }

        public void GetGuidResultsAsync(string IdentifyingGuid, object userState) {
        }
        
        private void OnGetGuidResultsOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/ActivateIntegrationLink", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntegrationLinkReturn ActivateIntegrationLink(string strALMUsername, string strALMPassword, int SourceID, string strIntegrationUsername, string strIntegrationPassword) {
            return default(IntegrationLinkReturn);
        }
        
        public void ActivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID, string strIntegrationUsername, string strIntegrationPassword) {
        }

        public void ActivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID, string strIntegrationUsername, string strIntegrationPassword, object userState) {
        }
        
        private void OnActivateIntegrationLinkOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/DeactivateIntegrationLink", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntegrationLinkReturn DeactivateIntegrationLink(string strALMUsername, string strALMPassword, int SourceID) {
            return default(IntegrationLinkReturn);
        }
        
        public void DeactivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID) {
        }

        public void DeactivateIntegrationLinkAsync(string strALMUsername, string strALMPassword, int SourceID, object userState) {
        }
        
        private void OnDeactivateIntegrationLinkOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetOrderLink", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IntegrationReturn GetOrderLink(string strUsername, string strPassword, int SourceID, int ProductItemID) {
            return default(IntegrationReturn);
        }
        
        public void GetOrderLinkAsync(string strUsername, string strPassword, int SourceID, int ProductItemID) {
        }

        public void GetOrderLinkAsync(string strUsername, string strPassword, int SourceID, int ProductItemID, object userState) {
        }
        
        private void OnGetOrderLinkOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/IsLinkEstablished", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsLinkEstablished(string strUsername, string strPassword, int SourceID) {
            return default(string);
        }
        
        public void IsLinkEstablishedAsync(string strUsername, string strPassword, int SourceID) {
        }

        public void IsLinkEstablishedAsync(string strUsername, string strPassword, int SourceID, object userState) {
        }
        
        private void OnIsLinkEstablishedOperationCompleted(object arg) {
        }
        
        public new void CancelAsync(object userState) {
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            return default(bool);
        }
    }
}

#pragma warning restore 1591
