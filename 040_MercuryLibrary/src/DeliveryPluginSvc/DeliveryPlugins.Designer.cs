namespace Mercury.Library.DeliveryPluginSvc {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DeliveryPluginsSoap", Namespace="https://svc.example/mercurydesktop")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReturnBase))]
    public class DeliveryPlugins : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetAvailablePluginsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAvailablePluginsVersionedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPluginPackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPluginPackageVersionedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCoreLibraryPackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCoreLibraryPackageVersionedOperationCompleted;

        private System.Threading.SendOrPostCallback GetPluginSummaryUrlOperationCompleted;

        private System.Threading.SendOrPostCallback GetExternalVendorOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public DeliveryPlugins() {
            this.Url = global::Mercury.Library.Properties.Settings.Default.eldefen_Mercury_Library_DeliveryPluginSvc_DeliveryPlugins;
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
        
        /// <remarks/>
        public event GetAvailablePluginsCompletedEventHandler GetAvailablePluginsCompleted;
        
        /// <remarks/>
        public event GetAvailablePluginsVersionedCompletedEventHandler GetAvailablePluginsVersionedCompleted;
        
        /// <remarks/>
        public event GetPluginPackageCompletedEventHandler GetPluginPackageCompleted;
        
        /// <remarks/>
        public event GetPluginPackageVersionedCompletedEventHandler GetPluginPackageVersionedCompleted;
        
        /// <remarks/>
        public event GetCoreLibraryPackageCompletedEventHandler GetCoreLibraryPackageCompleted;
        
        /// <remarks/>
        public event GetCoreLibraryPackageVersionedCompletedEventHandler GetCoreLibraryPackageVersionedCompleted;
        
        /// <remarks/>
        public event GetPluginSummaryUrlCompletedEventHandler GetPluginSummaryUrlCompleted;
        
        /// <remarks/>
        public event GetExternalVendorCompletedEventHandler GetExternalVendorCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetAvailablePlugins", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AvailablePluginsReturn GetAvailablePlugins(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetAvailablePlugins", new object[] {
                        strUsername,
                        strPassword});
            return ((AvailablePluginsReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetAvailablePluginsAsync(string strUsername, string strPassword) {
            this.GetAvailablePluginsAsync(strUsername, strPassword, null);
        }
        
        /// <remarks/>
        public void GetAvailablePluginsAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetAvailablePluginsOperationCompleted == null)) {
                this.GetAvailablePluginsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailablePluginsOperationCompleted);
            }
            this.InvokeAsync("GetAvailablePlugins", new object[] {
                        strUsername,
                        strPassword}, this.GetAvailablePluginsOperationCompleted, userState);
        }
        
        private void OnGetAvailablePluginsOperationCompleted(object arg) {
            if ((this.GetAvailablePluginsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailablePluginsCompleted(this, new GetAvailablePluginsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetAvailablePluginsVersioned", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AvailablePluginsReturn GetAvailablePluginsVersioned(string strUsername, string strPassword, int Version) {
            object[] results = this.Invoke("GetAvailablePluginsVersioned", new object[] {
                        strUsername,
                        strPassword,
                        Version});
            return ((AvailablePluginsReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetAvailablePluginsVersionedAsync(string strUsername, string strPassword, int Version) {
            this.GetAvailablePluginsVersionedAsync(strUsername, strPassword, Version, null);
        }
        
        /// <remarks/>
        public void GetAvailablePluginsVersionedAsync(string strUsername, string strPassword, int Version, object userState) {
            if ((this.GetAvailablePluginsVersionedOperationCompleted == null)) {
                this.GetAvailablePluginsVersionedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailablePluginsVersionedOperationCompleted);
            }
            this.InvokeAsync("GetAvailablePluginsVersioned", new object[] {
                        strUsername,
                        strPassword,
                        Version}, this.GetAvailablePluginsVersionedOperationCompleted, userState);
        }
        
        private void OnGetAvailablePluginsVersionedOperationCompleted(object arg) {
            if ((this.GetAvailablePluginsVersionedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailablePluginsVersionedCompleted(this, new GetAvailablePluginsVersionedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetPluginPackage", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PackageReturn GetPluginPackage(string strUsername, string strPassword, string strPackageName) {
            object[] results = this.Invoke("GetPluginPackage", new object[] {
                        strUsername,
                        strPassword,
                        strPackageName});
            return ((PackageReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetPluginPackageAsync(string strUsername, string strPassword, string strPackageName) {
            this.GetPluginPackageAsync(strUsername, strPassword, strPackageName, null);
        }
        
        /// <remarks/>
        public void GetPluginPackageAsync(string strUsername, string strPassword, string strPackageName, object userState) {
            if ((this.GetPluginPackageOperationCompleted == null)) {
                this.GetPluginPackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPluginPackageOperationCompleted);
            }
            this.InvokeAsync("GetPluginPackage", new object[] {
                        strUsername,
                        strPassword,
                        strPackageName}, this.GetPluginPackageOperationCompleted, userState);
        }
        
        private void OnGetPluginPackageOperationCompleted(object arg) {
            if ((this.GetPluginPackageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPluginPackageCompleted(this, new GetPluginPackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetPluginPackageVersioned", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PackageReturn GetPluginPackageVersioned(string strUsername, string strPassword, string strPackageName, int UpdateNumber) {
            object[] results = this.Invoke("GetPluginPackageVersioned", new object[] {
                        strUsername,
                        strPassword,
                        strPackageName,
                        UpdateNumber});
            return ((PackageReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetPluginPackageVersionedAsync(string strUsername, string strPassword, string strPackageName, int UpdateNumber) {
            this.GetPluginPackageVersionedAsync(strUsername, strPassword, strPackageName, UpdateNumber, null);
        }
        
        /// <remarks/>
        public void GetPluginPackageVersionedAsync(string strUsername, string strPassword, string strPackageName, int UpdateNumber, object userState) {
            if ((this.GetPluginPackageVersionedOperationCompleted == null)) {
                this.GetPluginPackageVersionedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPluginPackageVersionedOperationCompleted);
            }
            this.InvokeAsync("GetPluginPackageVersioned", new object[] {
                        strUsername,
                        strPassword,
                        strPackageName,
                        UpdateNumber}, this.GetPluginPackageVersionedOperationCompleted, userState);
        }
        
        private void OnGetPluginPackageVersionedOperationCompleted(object arg) {
            if ((this.GetPluginPackageVersionedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPluginPackageVersionedCompleted(this, new GetPluginPackageVersionedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetCoreLibraryPackage", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PackageReturn GetCoreLibraryPackage(string strUsername, string strPassword) {
            object[] results = this.Invoke("GetCoreLibraryPackage", new object[] {
                        strUsername,
                        strPassword});
            return ((PackageReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetCoreLibraryPackageAsync(string strUsername, string strPassword) {
            this.GetCoreLibraryPackageAsync(strUsername, strPassword, null);
        }
        
        /// <remarks/>
        public void GetCoreLibraryPackageAsync(string strUsername, string strPassword, object userState) {
            if ((this.GetCoreLibraryPackageOperationCompleted == null)) {
                this.GetCoreLibraryPackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCoreLibraryPackageOperationCompleted);
            }
            this.InvokeAsync("GetCoreLibraryPackage", new object[] {
                        strUsername,
                        strPassword}, this.GetCoreLibraryPackageOperationCompleted, userState);
        }
        
        private void OnGetCoreLibraryPackageOperationCompleted(object arg) {
            if ((this.GetCoreLibraryPackageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCoreLibraryPackageCompleted(this, new GetCoreLibraryPackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetCoreLibraryPackageVersioned", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PackageReturn GetCoreLibraryPackageVersioned(string strUsername, string strPassword, int UpdateNumber) {
            object[] results = this.Invoke("GetCoreLibraryPackageVersioned", new object[] {
                        strUsername,
                        strPassword,
                        UpdateNumber});
            return ((PackageReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetCoreLibraryPackageVersionedAsync(string strUsername, string strPassword, int UpdateNumber) {
            this.GetCoreLibraryPackageVersionedAsync(strUsername, strPassword, UpdateNumber, null);
        }
        
        /// <remarks/>
        public void GetCoreLibraryPackageVersionedAsync(string strUsername, string strPassword, int UpdateNumber, object userState) {
            if ((this.GetCoreLibraryPackageVersionedOperationCompleted == null)) {
                this.GetCoreLibraryPackageVersionedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCoreLibraryPackageVersionedOperationCompleted);
            }
            this.InvokeAsync("GetCoreLibraryPackageVersioned", new object[] {
                        strUsername,
                        strPassword,
                        UpdateNumber}, this.GetCoreLibraryPackageVersionedOperationCompleted, userState);
        }
        
        private void OnGetCoreLibraryPackageVersionedOperationCompleted(object arg) {
            if ((this.GetCoreLibraryPackageVersionedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCoreLibraryPackageVersionedCompleted(this, new GetCoreLibraryPackageVersionedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetPluginSummaryUrl", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PackageReturn GetPluginSummaryUrl(string strUsername, string strPassword, string strPluginCode) {
            object[] results = this.Invoke("GetPluginSummaryUrl", new object[] {
                        strUsername,
                        strPassword,
                        strPluginCode});
            return ((PackageReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetPluginSummaryUrlAsync(string strUsername, string strPassword, string strPluginCode) {
            this.GetPluginSummaryUrlAsync(strUsername, strPassword, strPluginCode, null);
        }
        
        /// <remarks/>
        public void GetPluginSummaryUrlAsync(string strUsername, string strPassword, string strPluginCode, object userState) {
            if ((this.GetPluginSummaryUrlOperationCompleted == null)) {
                this.GetPluginSummaryUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPluginSummaryUrlOperationCompleted);
            }
            this.InvokeAsync("GetPluginSummaryUrl", new object[] {
                        strUsername,
                        strPassword,
                        strPluginCode}, this.GetPluginSummaryUrlOperationCompleted, userState);
        }
        
        private void OnGetPluginSummaryUrlOperationCompleted(object arg) {
            if ((this.GetPluginSummaryUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPluginSummaryUrlCompleted(this, new GetPluginSummaryUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://svc.example/mercurydesktop/GetExternalVendor", RequestNamespace="https://svc.example/mercurydesktop", ResponseNamespace="https://svc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ExternalVendorReturn GetExternalVendor(string strUsername, string strPassword, int vendorId) {
            object[] results = this.Invoke("GetExternalVendor", new object[] {
                        strUsername,
                        strPassword,
                        vendorId});
            return ((ExternalVendorReturn)(results[0]));
        }
        
        /// <remarks/>
        public void GetExternalVendorAsync(string strUsername, string strPassword, int vendorId) {
            this.GetExternalVendorAsync(strUsername, strPassword, vendorId, null);
        }
        
        /// <remarks/>
        public void GetExternalVendorAsync(string strUsername, string strPassword, int vendorId, object userState) {
            if ((this.GetExternalVendorOperationCompleted == null)) {
                this.GetExternalVendorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExternalVendorOperationCompleted);
            }
            this.InvokeAsync("GetExternalVendor", new object[] {
                        strUsername,
                        strPassword,
                        vendorId}, this.GetExternalVendorOperationCompleted, userState);
        }
        
        private void OnGetExternalVendorOperationCompleted(object arg) {
            if ((this.GetExternalVendorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExternalVendorCompleted(this, new GetExternalVendorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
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
