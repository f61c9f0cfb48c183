namespace eldefen.Appraisal.Contacts.WTPassportPublic {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void AuthenticateCompletedEventHandler(object sender, AuthenticateCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class GetValidLoginsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetValidLoginsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        public XSiteUsers Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XSiteUsers)(this.results[0]));
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetValidLoginsCompletedEventHandler(object sender, GetValidLoginsCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAllRelatedPassportSecuritiesCompletedEventHandler(object sender, GetAllRelatedPassportSecuritiesCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void InsertPassportCompletedEventHandler(object sender, InsertPassportCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    public class InsertPassportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertPassportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetTimeZoneListCompletedEventHandler(object sender, GetTimeZoneListCompletedEventArgs e);
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public class GetTimeZoneListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTimeZoneListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void UpdateCompanyNameCompletedEventHandler(object sender, UpdateCompanyNameCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetSitesCompletedEventHandler(object sender, GetSitesCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetFullNameCompletedEventHandler(object sender, GetFullNameCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetSitesExCompletedEventHandler(object sender, GetSitesExCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetXSiteUsersCompletedEventHandler(object sender, GetXSiteUsersCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetFullName1CompletedEventHandler(object sender, GetFullName1CompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetSitesEx2CompletedEventHandler(object sender, GetSitesEx2CompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetXSiteUsers1CompletedEventHandler(object sender, GetXSiteUsers1CompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetXSiteUsers2CompletedEventHandler(object sender, GetXSiteUsers2CompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetXSiteUsers3CompletedEventHandler(object sender, GetXSiteUsers3CompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void UpdatePassportCompletedEventHandler(object sender, UpdatePassportCompletedEventArgs e);
}
