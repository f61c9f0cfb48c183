#pragma warning disable 1591

namespace eldefen.Appraisal.Contacts.WTPassportPublic {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PassportPublicSoap", Namespace="http://tempuri.org/PassportPublic/Service1")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XSiteUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public class PassportPublic : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AuthenticateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSitesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSitesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSitesEx2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCompanyNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePassportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXSiteUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXSiteUsers1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXSiteUsers2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXSiteUsers3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFullNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFullName1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllRelatedPassportSecuritiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetValidLoginsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertPassportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTimeZoneListOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public PassportPublic() {
            this.Url = global::eldefen.Appraisal.Contacts.AppSettings.Default.eldefen_Appraisal_Contacts_WTPassportPublic_PassportPublic;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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

        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event AuthenticateCompletedEventHandler AuthenticateCompleted;
        
        /// <remarks/>
        public event GetSitesCompletedEventHandler GetSitesCompleted;
        
        /// <remarks/>
        public event GetSitesExCompletedEventHandler GetSitesExCompleted;
        
        /// <remarks/>
        public event GetSitesEx2CompletedEventHandler GetSitesEx2Completed;
        
        /// <remarks/>
        public event UpdateCompanyNameCompletedEventHandler UpdateCompanyNameCompleted;
        
        /// <remarks/>
        public event UpdatePassportCompletedEventHandler UpdatePassportCompleted;
        
        /// <remarks/>
        public event GetXSiteUsersCompletedEventHandler GetXSiteUsersCompleted;
        
        /// <remarks/>
        public event GetXSiteUsers1CompletedEventHandler GetXSiteUsers1Completed;
        
        /// <remarks/>
        public event GetXSiteUsers2CompletedEventHandler GetXSiteUsers2Completed;
        
        /// <remarks/>
        public event GetXSiteUsers3CompletedEventHandler GetXSiteUsers3Completed;
        
        /// <remarks/>
        public event GetFullNameCompletedEventHandler GetFullNameCompleted;
        
        /// <remarks/>
        public event GetFullName1CompletedEventHandler GetFullName1Completed;
        
        /// <remarks/>
        public event GetAllRelatedPassportSecuritiesCompletedEventHandler GetAllRelatedPassportSecuritiesCompleted;
        
        /// <remarks/>
        public event GetValidLoginsCompletedEventHandler GetValidLoginsCompleted;
        
        /// <remarks/>
        public event InsertPassportCompletedEventHandler InsertPassportCompleted;
        
        /// <remarks/>
        public event GetTimeZoneListCompletedEventHandler GetTimeZoneListCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/Authenticate", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PassportReturn Authenticate(string szUserName, string szPassword, int nPIN, int nPassProdFamilyID, int nPassProductID, string szIPAddress) {
            object[] results = this.Invoke("Authenticate", new object[] {
                        szUserName,
                        szPassword,
                        nPIN,
                        nPassProdFamilyID,
                        nPassProductID,
                        szIPAddress});
            return ((PassportReturn)(results[0]));
        }
        
        /// <remarks/>
        public void AuthenticateAsync(string szUserName, string szPassword, int nPIN, int nPassProdFamilyID, int nPassProductID, string szIPAddress) {
        }
        
        /// <remarks/>
        public void AuthenticateAsync(string szUserName, string szPassword, int nPIN, int nPassProdFamilyID, int nPassProductID, string szIPAddress, object userState) {
        }
        
        private void OnAuthenticateOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetSites", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSitesRet GetSites(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID) {
            object[] results = this.Invoke("GetSites", new object[] {
                        szUserName,
                        szPassword,
                        nPassProdFamilyID,
                        szIPAddress,
                        nProductID});
            return ((GetSitesRet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSitesAsync(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID) {
        }
        
        /// <remarks/>
        public void GetSitesAsync(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID, object userState) {
        }
        
        private void OnGetSitesOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetSitesEx", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSitesRetEx GetSitesEx(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID) {
            object[] results = this.Invoke("GetSitesEx", new object[] {
                        szUserName,
                        szPassword,
                        nPassProdFamilyID,
                        szIPAddress,
                        nProductID});
            return ((GetSitesRetEx)(results[0]));
        }
        
        /// <remarks/>
        public void GetSitesExAsync(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID) {
        }
        
        /// <remarks/>
        public void GetSitesExAsync(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID, object userState) {
        }
        
        private void OnGetSitesExOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetSitesEx2", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSitesRetEx2 GetSitesEx2(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID) {
            object[] results = this.Invoke("GetSitesEx2", new object[] {
                        szUserName,
                        szPassword,
                        nPassProdFamilyID,
                        szIPAddress,
                        nProductID});
            return ((GetSitesRetEx2)(results[0]));
        }
        
        /// <remarks/>
        public void GetSitesEx2Async(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID) {
        }
        
        /// <remarks/>
        public void GetSitesEx2Async(string szUserName, string szPassword, int nPassProdFamilyID, string szIPAddress, int nProductID, object userState) {
        }
        
        private void OnGetSitesEx2OperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/UpdateCompanyName", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCompanyName(string szUserName, string szPassword, int nAWSAccountsID, string szCompanyName, string szIPAddress) {
            object[] results = this.Invoke("UpdateCompanyName", new object[] {
                        szUserName,
                        szPassword,
                        nAWSAccountsID,
                        szCompanyName,
                        szIPAddress});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateCompanyNameAsync(string szUserName, string szPassword, int nAWSAccountsID, string szCompanyName, string szIPAddress) {
        }
        
        /// <remarks/>
        public void UpdateCompanyNameAsync(string szUserName, string szPassword, int nAWSAccountsID, string szCompanyName, string szIPAddress, object userState) {
        }
        
        private void OnUpdateCompanyNameOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/UpdatePassportEX", RequestElementName="UpdatePassportEX", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="UpdatePassportEXResponse", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdatePassportEXResult")]
        public int UpdatePassport(string szOldUserName, string szOldPassword, int nPassportID, int nParentPassportID, string szPassword, int nPIN, long nCustomerNumber, string szEmailAddress, string szUserName, string szFirstName, string szLastName, int nCertTimeZoneID, bool bAdjustDayLightChanges, string szSMSEmail, bool bSMSNotify, bool bIsBeta, string szIPAddress, string szAddress1, string szAddress2, string szCity, string szState, string szZip, string szPhone, string szFax, string SMSNumber, string szPager, string szJobTitle, int nWirelessProviderID) {
            object[] results = this.Invoke("UpdatePassport", new object[] {
                        szOldUserName,
                        szOldPassword,
                        nPassportID,
                        nParentPassportID,
                        szPassword,
                        nPIN,
                        nCustomerNumber,
                        szEmailAddress,
                        szUserName,
                        szFirstName,
                        szLastName,
                        nCertTimeZoneID,
                        bAdjustDayLightChanges,
                        szSMSEmail,
                        bSMSNotify,
                        bIsBeta,
                        szIPAddress,
                        szAddress1,
                        szAddress2,
                        szCity,
                        szState,
                        szZip,
                        szPhone,
                        szFax,
                        SMSNumber,
                        szPager,
                        szJobTitle,
                        nWirelessProviderID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePassportAsync(string szOldUserName, string szOldPassword, int nPassportID, int nParentPassportID, string szPassword, int nPIN, long nCustomerNumber, string szEmailAddress, string szUserName, string szFirstName, string szLastName, int nCertTimeZoneID, bool bAdjustDayLightChanges, string szSMSEmail, bool bSMSNotify, bool bIsBeta, string szIPAddress, string szAddress1, string szAddress2, string szCity, string szState, string szZip, string szPhone, string szFax, string SMSNumber, string szPager, string szJobTitle, int nWirelessProviderID) {
        }
        
        /// <remarks/>
        public void UpdatePassportAsync(string szOldUserName, string szOldPassword, int nPassportID, int nParentPassportID, string szPassword, int nPIN, long nCustomerNumber, string szEmailAddress, string szUserName, string szFirstName, string szLastName, int nCertTimeZoneID, bool bAdjustDayLightChanges, string szSMSEmail, bool bSMSNotify, bool bIsBeta, string szIPAddress, string szAddress1, string szAddress2, string szCity, string szState, string szZip, string szPhone, string szFax, string SMSNumber, string szPager, string szJobTitle, int nWirelessProviderID, object userState) {
        }
        
        private void OnUpdatePassportOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetXSiteUsersDoNotUse", RequestElementName="GetXSiteUsersDoNotUse", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="GetXSiteUsersDoNotUseResponse", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetXSiteUsersDoNotUseResult")]
        public GetXSiteUsersRet GetXSiteUsers(string strWebsite) {
            object[] results = this.Invoke("GetXSiteUsers", new object[] {
                        strWebsite});
            return ((GetXSiteUsersRet)(results[0]));
        }
        
        /// <remarks/>
        public void GetXSiteUsersAsync(string strWebsite) {
        }
        
        /// <remarks/>
        public void GetXSiteUsersAsync(string strWebsite, object userState) {
        }
        
        private void OnGetXSiteUsersOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetXSiteUsers", RequestElementName="GetXSiteUsers", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="GetXSiteUsersResponse", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetXSiteUsers1")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetXSiteUsersResult")]
        public GetXSiteUsersRet GetXSiteUsers(string strUsername, string strPassword, string strWebsite) {
            object[] results = this.Invoke("GetXSiteUsers1", new object[] {
                        strUsername,
                        strPassword,
                        strWebsite});
            return ((GetXSiteUsersRet)(results[0]));
        }
        
        /// <remarks/>
        public void GetXSiteUsers1Async(string strUsername, string strPassword, string strWebsite) {
        }
        
        /// <remarks/>
        public void GetXSiteUsers1Async(string strUsername, string strPassword, string strWebsite, object userState) {
        }
        
        private void OnGetXSiteUsers1OperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetXSiteUsersExDoNotUse", RequestElementName="GetXSiteUsersExDoNotUse", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="GetXSiteUsersExDoNotUseResponse", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetXSiteUsers2")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetXSiteUsersExDoNotUseResult")]
        public GetXSiteUsersRet GetXSiteUsers(int nAWSAccountsID) {
            object[] results = this.Invoke("GetXSiteUsers2", new object[] {
                        nAWSAccountsID});
            return ((GetXSiteUsersRet)(results[0]));
        }
        
        /// <remarks/>
        public void GetXSiteUsers2Async(int nAWSAccountsID) {
        }
        
        /// <remarks/>
        public void GetXSiteUsers2Async(int nAWSAccountsID, object userState) {
        }
        
        private void OnGetXSiteUsers2OperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetXSiteUsersEx", RequestElementName="GetXSiteUsersEx", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="GetXSiteUsersExResponse", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetXSiteUsers3")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetXSiteUsersExResult")]
        public GetXSiteUsersRet GetXSiteUsers(string strUsername, string strPassword, int nAWSAccountsID) {
            object[] results = this.Invoke("GetXSiteUsers3", new object[] {
                        strUsername,
                        strPassword,
                        nAWSAccountsID});
            return ((GetXSiteUsersRet)(results[0]));
        }
        
        /// <remarks/>
        public void GetXSiteUsers3Async(string strUsername, string strPassword, int nAWSAccountsID) {
        }
        
        /// <remarks/>
        public void GetXSiteUsers3Async(string strUsername, string strPassword, int nAWSAccountsID, object userState) {
        }
        
        private void OnGetXSiteUsers3OperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetFullNameDoNotUse", RequestElementName="GetFullNameDoNotUse", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="GetFullNameDoNotUseResponse", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFullNameDoNotUseResult")]
        public string GetFullName(int nPassportID) {
            object[] results = this.Invoke("GetFullName", new object[] {
                        nPassportID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFullNameAsync(int nPassportID) {
        }
        
        /// <remarks/>
        public void GetFullNameAsync(int nPassportID, object userState) {
        }
        
        private void OnGetFullNameOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetFullName", RequestElementName="GetFullName", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="GetFullNameResponse", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetFullName1")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFullNameResult")]
        public string GetFullName(string strUsername, string strPassword, int nPassportID) {
            object[] results = this.Invoke("GetFullName1", new object[] {
                        strUsername,
                        strPassword,
                        nPassportID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFullName1Async(string strUsername, string strPassword, int nPassportID) {
        }
        
        /// <remarks/>
        public void GetFullName1Async(string strUsername, string strPassword, int nPassportID, object userState) {
        }
        
        private void OnGetFullName1OperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetAllRelatedPassportSecurities", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PassportReturn GetAllRelatedPassportSecurities(string szUserName, string szPassword) {
            object[] results = this.Invoke("GetAllRelatedPassportSecurities", new object[] {
                        szUserName,
                        szPassword});
            return ((PassportReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllRelatedPassportSecuritiesAsync(string szUserName, string szPassword) {
        }
        
        /// <remarks/>
        public void GetAllRelatedPassportSecuritiesAsync(string szUserName, string szPassword, object userState) {
        }
        
        private void OnGetAllRelatedPassportSecuritiesOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetValidLogins", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XSiteUsers GetValidLogins(string CustomerNumber, string szEnc) {
            object[] results = this.Invoke("GetValidLogins", new object[] {
                        CustomerNumber,
                        szEnc});
            return ((XSiteUsers)(results[0]));
        }
        
        /// <remarks/>
        public void GetValidLoginsAsync(string CustomerNumber, string szEnc) {
        }
        
        /// <remarks/>
        public void GetValidLoginsAsync(string CustomerNumber, string szEnc, object userState) {
        }
        
        private void OnGetValidLoginsOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/InsertPassportEX_V2", RequestElementName="InsertPassportEX_V2", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseElementName="InsertPassportEX_V2Response", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertPassportEX_V2Result")]
        public int InsertPassport(int nParentPassportID, long nCustomerNumber, string szEmailAddress, string szUserName, string szPassword, int nPIN, string szFirstName, string szLastName, int nCertTimeZoneID, bool bAdjustDayLightChanges, string szSMSEmail, bool bSMSNotify, bool bIsBeta, bool bCreateCertMail, int nDomainID, string szAddress1, string szAddress2, string szCity, string szState, string szZip, string szPhone, string szFax, string SMSNumber, string szPager, string szJobTitle, int nWirelessProviderID, int nPassportSecurityQuestionID, string szPassportSecurityQuestionAnswer) {
            object[] results = this.Invoke("InsertPassport", new object[] {
                        nParentPassportID,
                        nCustomerNumber,
                        szEmailAddress,
                        szUserName,
                        szPassword,
                        nPIN,
                        szFirstName,
                        szLastName,
                        nCertTimeZoneID,
                        bAdjustDayLightChanges,
                        szSMSEmail,
                        bSMSNotify,
                        bIsBeta,
                        bCreateCertMail,
                        nDomainID,
                        szAddress1,
                        szAddress2,
                        szCity,
                        szState,
                        szZip,
                        szPhone,
                        szFax,
                        SMSNumber,
                        szPager,
                        szJobTitle,
                        nWirelessProviderID,
                        nPassportSecurityQuestionID,
                        szPassportSecurityQuestionAnswer});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertPassportAsync(int nParentPassportID, long nCustomerNumber, string szEmailAddress, string szUserName, string szPassword, int nPIN, string szFirstName, string szLastName, int nCertTimeZoneID, bool bAdjustDayLightChanges, string szSMSEmail, bool bSMSNotify, bool bIsBeta, bool bCreateCertMail, int nDomainID, string szAddress1, string szAddress2, string szCity, string szState, string szZip, string szPhone, string szFax, string SMSNumber, string szPager, string szJobTitle, int nWirelessProviderID, int nPassportSecurityQuestionID, string szPassportSecurityQuestionAnswer) {
        }
        
        /// <remarks/>
        public void InsertPassportAsync(int nParentPassportID, long nCustomerNumber, string szEmailAddress, string szUserName, string szPassword, int nPIN, string szFirstName, string szLastName, int nCertTimeZoneID, bool bAdjustDayLightChanges, string szSMSEmail, bool bSMSNotify, bool bIsBeta, bool bCreateCertMail, int nDomainID, string szAddress1, string szAddress2, string szCity, string szState, string szZip, string szPhone, string szFax, string SMSNumber, string szPager, string szJobTitle, int nWirelessProviderID, int nPassportSecurityQuestionID, string szPassportSecurityQuestionAnswer, object userState) {
        }
        
        private void OnInsertPassportOperationCompleted(object arg) {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PassportPublic/Service1/GetTimeZoneList", RequestNamespace="http://tempuri.org/PassportPublic/Service1", ResponseNamespace="http://tempuri.org/PassportPublic/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTimeZoneList() {
            object[] results = this.Invoke("GetTimeZoneList", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTimeZoneListAsync() {
        }
        
        /// <remarks/>
        public void GetTimeZoneListAsync(object userState) {
        }
        
        private void OnGetTimeZoneListOperationCompleted(object arg) {
        }
        
        /// <remarks/>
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
