namespace eldefen.Appraisal.MobileSync.wsSync {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MobileSyncSoap", Namespace="http://tempuri.org/")]
    public class MobileSync : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RequestPairingOperationCompleted;
        
        private System.Threading.SendOrPostCallback PairWithDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcknowledgeDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidPairingOperationCompleted;
        
        private System.Threading.SendOrPostCallback BreakPairingOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public MobileSync() {
            this.Url = global::eldefen.Appraisal.MobileSync.Properties.Settings.Default.eldefen_Appraisal_Common_MobileSync_wsSync_MobileSync;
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
        public event RequestPairingCompletedEventHandler RequestPairingCompleted;
        
        /// <remarks/>
        public event PairWithDeviceCompletedEventHandler PairWithDeviceCompleted;
        
        /// <remarks/>
        public event AcknowledgeDownloadCompletedEventHandler AcknowledgeDownloadCompleted;
        
        /// <remarks/>
        public event SyncCompletedEventHandler SyncCompleted;
        
        /// <remarks/>
        public event DownloadFileCompletedEventHandler DownloadFileCompleted;
        
        /// <remarks/>
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        /// <remarks/>
        public event ValidPairingCompletedEventHandler ValidPairingCompleted;
        
        /// <remarks/>
        public event BreakPairingCompletedEventHandler BreakPairingCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RequestPairing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RequestPairingReturn RequestPairing() {
            object[] results = this.Invoke("RequestPairing", new object[0]);
            return ((RequestPairingReturn)(results[0]));
        }
        
        /// <remarks/>
        public void RequestPairingAsync() {
            this.RequestPairingAsync(null);
        }
        
        /// <remarks/>
        public void RequestPairingAsync(object userState) {
            if ((this.RequestPairingOperationCompleted == null)) {
                this.RequestPairingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestPairingOperationCompleted);
            }
            this.InvokeAsync("RequestPairing", new object[0], this.RequestPairingOperationCompleted, userState);
        }
        
        private void OnRequestPairingOperationCompleted(object arg) {
            if ((this.RequestPairingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestPairingCompleted(this, new RequestPairingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PairWithDevice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PairWithDeviceReturn PairWithDevice(int Code, string CustomerNumber) {
            object[] results = this.Invoke("PairWithDevice", new object[] {
                        Code,
                        CustomerNumber});
            return ((PairWithDeviceReturn)(results[0]));
        }
        
        /// <remarks/>
        public void PairWithDeviceAsync(int Code, string CustomerNumber) {
            this.PairWithDeviceAsync(Code, CustomerNumber, null);
        }
        
        /// <remarks/>
        public void PairWithDeviceAsync(int Code, string CustomerNumber, object userState) {
            if ((this.PairWithDeviceOperationCompleted == null)) {
                this.PairWithDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPairWithDeviceOperationCompleted);
            }
            this.InvokeAsync("PairWithDevice", new object[] {
                        Code,
                        CustomerNumber}, this.PairWithDeviceOperationCompleted, userState);
        }
        
        private void OnPairWithDeviceOperationCompleted(object arg) {
            if ((this.PairWithDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PairWithDeviceCompleted(this, new PairWithDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AcknowledgeDownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AcknowledgeDownloadReturn AcknowledgeDownload(string TicketID) {
            object[] results = this.Invoke("AcknowledgeDownload", new object[] {
                        TicketID});
            return ((AcknowledgeDownloadReturn)(results[0]));
        }
        
        /// <remarks/>
        public void AcknowledgeDownloadAsync(string TicketID) {
            this.AcknowledgeDownloadAsync(TicketID, null);
        }
        
        /// <remarks/>
        public void AcknowledgeDownloadAsync(string TicketID, object userState) {
            if ((this.AcknowledgeDownloadOperationCompleted == null)) {
                this.AcknowledgeDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcknowledgeDownloadOperationCompleted);
            }
            this.InvokeAsync("AcknowledgeDownload", new object[] {
                        TicketID}, this.AcknowledgeDownloadOperationCompleted, userState);
        }
        
        private void OnAcknowledgeDownloadOperationCompleted(object arg) {
            if ((this.AcknowledgeDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcknowledgeDownloadCompleted(this, new AcknowledgeDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Sync", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SyncReturn Sync(string PairingGUID, string Source, string ConflictResolution) {
            object[] results = this.Invoke("Sync", new object[] {
                        PairingGUID,
                        Source,
                        ConflictResolution});
            return ((SyncReturn)(results[0]));
        }
        
        /// <remarks/>
        public void SyncAsync(string PairingGUID, string Source, string ConflictResolution) {
            this.SyncAsync(PairingGUID, Source, ConflictResolution, null);
        }
        
        /// <remarks/>
        public void SyncAsync(string PairingGUID, string Source, string ConflictResolution, object userState) {
            if ((this.SyncOperationCompleted == null)) {
                this.SyncOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncOperationCompleted);
            }
            this.InvokeAsync("Sync", new object[] {
                        PairingGUID,
                        Source,
                        ConflictResolution}, this.SyncOperationCompleted, userState);
        }
        
        private void OnSyncOperationCompleted(object arg) {
            if ((this.SyncCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SyncCompleted(this, new SyncCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DownloadFileReturn DownloadFile(string TicketID) {
            object[] results = this.Invoke("DownloadFile", new object[] {
                        TicketID});
            return ((DownloadFileReturn)(results[0]));
        }
        
        /// <remarks/>
        public void DownloadFileAsync(string TicketID) {
            this.DownloadFileAsync(TicketID, null);
        }
        
        /// <remarks/>
        public void DownloadFileAsync(string TicketID, object userState) {
            if ((this.DownloadFileOperationCompleted == null)) {
                this.DownloadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadFileOperationCompleted);
            }
            this.InvokeAsync("DownloadFile", new object[] {
                        TicketID}, this.DownloadFileOperationCompleted, userState);
        }
        
        private void OnDownloadFileOperationCompleted(object arg) {
            if ((this.DownloadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadFileCompleted(this, new DownloadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UploadFileReturn UploadFile([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Data, string SyncID, string Source, string FileType) {
            object[] results = this.Invoke("UploadFile", new object[] {
                        Data,
                        SyncID,
                        Source,
                        FileType});
            return ((UploadFileReturn)(results[0]));
        }
        
        /// <remarks/>
        public void UploadFileAsync(byte[] Data, string SyncID, string Source, string FileType) {
            this.UploadFileAsync(Data, SyncID, Source, FileType, null);
        }
        
        /// <remarks/>
        public void UploadFileAsync(byte[] Data, string SyncID, string Source, string FileType, object userState) {
            if ((this.UploadFileOperationCompleted == null)) {
                this.UploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileOperationCompleted);
            }
            this.InvokeAsync("UploadFile", new object[] {
                        Data,
                        SyncID,
                        Source,
                        FileType}, this.UploadFileOperationCompleted, userState);
        }
        
        private void OnUploadFileOperationCompleted(object arg) {
            if ((this.UploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileCompleted(this, new UploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidPairing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ValidPairingReturn ValidPairing(string PairingGUID) {
            object[] results = this.Invoke("ValidPairing", new object[] {
                        PairingGUID});
            return ((ValidPairingReturn)(results[0]));
        }
        
        /// <remarks/>
        public void ValidPairingAsync(string PairingGUID) {
            this.ValidPairingAsync(PairingGUID, null);
        }
        
        /// <remarks/>
        public void ValidPairingAsync(string PairingGUID, object userState) {
            if ((this.ValidPairingOperationCompleted == null)) {
                this.ValidPairingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidPairingOperationCompleted);
            }
            this.InvokeAsync("ValidPairing", new object[] {
                        PairingGUID}, this.ValidPairingOperationCompleted, userState);
        }
        
        private void OnValidPairingOperationCompleted(object arg) {
            if ((this.ValidPairingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidPairingCompleted(this, new ValidPairingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BreakPairing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BreakPairingReturn BreakPairing(string PairingGUID) {
            object[] results = this.Invoke("BreakPairing", new object[] {
                        PairingGUID});
            return ((BreakPairingReturn)(results[0]));
        }
        
        /// <remarks/>
        public void BreakPairingAsync(string PairingGUID) {
            this.BreakPairingAsync(PairingGUID, null);
        }
        
        /// <remarks/>
        public void BreakPairingAsync(string PairingGUID, object userState) {
            if ((this.BreakPairingOperationCompleted == null)) {
                this.BreakPairingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBreakPairingOperationCompleted);
            }
            this.InvokeAsync("BreakPairing", new object[] {
                        PairingGUID}, this.BreakPairingOperationCompleted, userState);
        }
        
        private void OnBreakPairingOperationCompleted(object arg) {
            if ((this.BreakPairingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BreakPairingCompleted(this, new BreakPairingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
