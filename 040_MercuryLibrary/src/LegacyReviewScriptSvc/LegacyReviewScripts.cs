namespace Mercury.Library.LegacyReviewScriptSvc
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlInclude(typeof(ReturnBase))]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Web.Services.WebServiceBinding(Name = "LegacyReviewScriptsSoap", Namespace = "https://services.example/legacyreviewscripts")]
    public class LegacyReviewScripts : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        private System.Threading.SendOrPostCallback RunLegacyReviewScriptOperationCompleted;
        private System.Threading.SendOrPostCallback RunLegacyReviewScriptWithOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback GetLegacyPluginInfoOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public LegacyReviewScripts()
        {
            this.Url = global::Mercury.Library.Properties.Settings.Default.eldefen_Mercury_Library_LegacyReviewScriptSvc_LegacyReviewScripts;
            if (this.IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get { return base.Url; }
            set
            {
                if (this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly && !this.IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get { return base.UseDefaultCredentials; }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event RunLegacyReviewScriptCompletedEventHandler RunLegacyReviewScriptCompleted;

        public event RunLegacyReviewScriptWithOptionsCompletedEventHandler RunLegacyReviewScriptWithOptionsCompleted;

        public event GetLegacyPluginInfoCompletedEventHandler GetLegacyPluginInfoCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethod("https://services.example/legacyreviewscripts/RunLegacyReviewScript", RequestNamespace = "https://services.example/legacyreviewscripts", ResponseNamespace = "https://services.example/legacyreviewscripts", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LegacyReviewReturn RunLegacyReviewScript(string strUsername, string strPassword, int nProductItemId, string strProductCode, string strReportXml, string strClientDataXml, string strOrderXml)
        {
            object[] results = this.Invoke("RunLegacyReviewScript", new object[] { strUsername, strPassword, nProductItemId, strProductCode, strReportXml, strClientDataXml, strOrderXml });
            return (LegacyReviewReturn)results[0];
        }

        public void RunLegacyReviewScriptAsync(string strUsername, string strPassword, int nProductItemId, string strProductCode, string strReportXml, string strClientDataXml, string strOrderXml)
        {
            this.RunLegacyReviewScriptAsync(strUsername, strPassword, nProductItemId, strProductCode, strReportXml, strClientDataXml, strOrderXml, null);
        }

        public void RunLegacyReviewScriptAsync(string strUsername, string strPassword, int nProductItemId, string strProductCode, string strReportXml, string strClientDataXml, string strOrderXml, object userState)
        {
            if (this.RunLegacyReviewScriptOperationCompleted == null)
            {
                this.RunLegacyReviewScriptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunLegacyReviewScriptOperationCompleted);
            }
            this.InvokeAsync("RunLegacyReviewScript", new object[] { strUsername, strPassword, nProductItemId, strProductCode, strReportXml, strClientDataXml, strOrderXml }, this.RunLegacyReviewScriptOperationCompleted, userState);
        }

        private void OnRunLegacyReviewScriptOperationCompleted(object arg)
        {
            if (this.RunLegacyReviewScriptCompleted != null)
            {
                var invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.RunLegacyReviewScriptCompleted(this, new RunLegacyReviewScriptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethod("https://services.example/legacyreviewscripts/RunLegacyReviewScriptWithOptions", RequestNamespace = "https://services.example/legacyreviewscripts", ResponseNamespace = "https://services.example/legacyreviewscripts", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LegacyReviewReturn RunLegacyReviewScriptWithOptions(string strUsername, string strPassword, int nProductItemId, string strProductCode, string strReportXml, string strClientDataXml, string strOrderXml, LegacyReviewOptions legacyReviewOptions)
        {
            object[] results = this.Invoke("RunLegacyReviewScriptWithOptions", new object[] { strUsername, strPassword, nProductItemId, strProductCode, strReportXml, strClientDataXml, strOrderXml, legacyReviewOptions });
            return (LegacyReviewReturn)results[0];
        }

        public void RunLegacyReviewScriptWithOptionsAsync(string strUsername, string strPassword, int nProductItemId, string strProductCode, string strReportXml, string strClientDataXml, string strOrderXml, LegacyReviewOptions legacyReviewOptions)
        {
            this.RunLegacyReviewScriptWithOptionsAsync(strUsername, strPassword, nProductItemId, strProductCode, strReportXml, strClientDataXml, strOrderXml, legacyReviewOptions, null);
        }

        public void RunLegacyReviewScriptWithOptionsAsync(string strUsername, string strPassword, int nProductItemId, string strProductCode, string strReportXml, string strClientDataXml, string strOrderXml, LegacyReviewOptions legacyReviewOptions, object userState)
        {
            if (this.RunLegacyReviewScriptWithOptionsOperationCompleted == null)
            {
                this.RunLegacyReviewScriptWithOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunLegacyReviewScriptWithOptionsOperationCompleted);
            }
            this.InvokeAsync("RunLegacyReviewScriptWithOptions", new object[] { strUsername, strPassword, nProductItemId, strProductCode, strReportXml, strClientDataXml, strOrderXml, legacyReviewOptions }, this.RunLegacyReviewScriptWithOptionsOperationCompleted, userState);
        }

        private void OnRunLegacyReviewScriptWithOptionsOperationCompleted(object arg)
        {
            if (this.RunLegacyReviewScriptWithOptionsCompleted != null)
            {
                var invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.RunLegacyReviewScriptWithOptionsCompleted(this, new RunLegacyReviewScriptWithOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethod("https://services.example/legacyreviewscripts/GetLegacyPluginInfo", RequestNamespace = "https://services.example/legacyreviewscripts", ResponseNamespace = "https://services.example/legacyreviewscripts", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LegacyPluginInfoReturn GetLegacyPluginInfo(string strUsername, string strPassword, string strProductCode)
        {
            object[] results = this.Invoke("GetLegacyPluginInfo", new object[] { strUsername, strPassword, strProductCode });
            return (LegacyPluginInfoReturn)results[0];
        }

        public void GetLegacyPluginInfoAsync(string strUsername, string strPassword, string strProductCode)
        {
            this.GetLegacyPluginInfoAsync(strUsername, strPassword, strProductCode, null);
        }

        public void GetLegacyPluginInfoAsync(string strUsername, string strPassword, string strProductCode, object userState)
        {
            if (this.GetLegacyPluginInfoOperationCompleted == null)
            {
                this.GetLegacyPluginInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLegacyPluginInfoOperationCompleted);
            }
            this.InvokeAsync("GetLegacyPluginInfo", new object[] { strUsername, strPassword, strProductCode }, this.GetLegacyPluginInfoOperationCompleted, userState);
        }

        private void OnGetLegacyPluginInfoOperationCompleted(object arg)
        {
            if (this.GetLegacyPluginInfoCompleted != null)
            {
                var invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.GetLegacyPluginInfoCompleted(this, new GetLegacyPluginInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            var wsUri = new System.Uri(url);
            return wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
