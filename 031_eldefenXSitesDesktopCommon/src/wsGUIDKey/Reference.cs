namespace eldefen.XSitesDesktop.Common.wsGUIDKey {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GUIDKeySoap", Namespace="http://tempuri.org/XSites/GUIDKey")]
    public class GUIDKey : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback PitchXSitesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PitchXSitesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback CatchXSitesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GUIDKey() {
        }
        
        /// <remarks/>
        public new string Url {
            [System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return null;}
            [System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {}
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            [System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return false;}
            [System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {}
        }
        
        /// <remarks/>
        public event PitchXSitesCompletedEventHandler PitchXSitesCompleted;
        
        /// <remarks/>
        public event PitchXSitesExCompletedEventHandler PitchXSitesExCompleted;
        
        /// <remarks/>
        public event CatchXSitesCompletedEventHandler CatchXSitesCompleted;
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/XSites/GUIDKey/PitchXSites", RequestNamespace="http://tempuri.org/XSites/GUIDKey", ResponseNamespace="http://tempuri.org/XSites/GUIDKey", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PitchXSites(int nAccountID, int nPassportID, string szOther) {
            return null;
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PitchXSitesAsync(int nAccountID, int nPassportID, string szOther) {}
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PitchXSitesAsync(int nAccountID, int nPassportID, string szOther, object userState) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPitchXSitesOperationCompleted(object arg) {}
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/XSites/GUIDKey/PitchXSitesEx", RequestNamespace="http://tempuri.org/XSites/GUIDKey", ResponseNamespace="http://tempuri.org/XSites/GUIDKey", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PitchXSitesEx(int nAccountID, int nPassportID, string szOther, System.DateTime ExpirationDate) {
            return null;
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PitchXSitesExAsync(int nAccountID, int nPassportID, string szOther, System.DateTime ExpirationDate) {}
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PitchXSitesExAsync(int nAccountID, int nPassportID, string szOther, System.DateTime ExpirationDate, object userState) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPitchXSitesExOperationCompleted(object arg) {}
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/XSites/GUIDKey/CatchXSites", RequestNamespace="http://tempuri.org/XSites/GUIDKey", ResponseNamespace="http://tempuri.org/XSites/GUIDKey", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GUIDKeyReturn CatchXSites(string szGUIDKey) {
            return null;
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CatchXSitesAsync(string szGUIDKey) {}
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CatchXSitesAsync(string szGUIDKey, object userState) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCatchXSitesOperationCompleted(object arg) {}
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public new void CancelAsync(object userState) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsLocalFileSystemWebService(string url) {
            return default(bool);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/XSites/GUIDKey")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GUIDKeyReturn {
        
        private int accountIDField;
        
        private int passportIDField;
        
        private string otherField;
        
        private string szErrorField;
        
        /// <remarks/>
        public int AccountID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return default(int);}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {}
        }
        
        /// <remarks/>
        public int PassportID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return default(int);}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{}
        }
        
        /// <remarks/>
        public string Other {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return null;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {}
        }
        
        /// <remarks/>
        public string szError {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return null;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {}
        }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GUIDKeyReturn() {}
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PitchXSitesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal PitchXSitesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {}
        
        /// <remarks/>
        public string Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return null;}
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PitchXSitesExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal PitchXSitesExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {}
        
        /// <remarks/>
        public string Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return null;}
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CatchXSitesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CatchXSitesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {}
        
        /// <remarks/>
        public GUIDKeyReturn Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return null;}
        }
    }
}
