namespace Mercury.Library.eLogSvc
{
    [System.Web.Services.WebServiceBinding(Name = "LoggingSoap", Namespace = "http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class Logging : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        private System.Threading.SendOrPostCallback InserteLogOperationCompleted;
        private System.Threading.SendOrPostCallback UploadeLogsBinaryOperationCompleted;
        private System.Threading.SendOrPostCallback UploadeLogsOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public Logging()
        {
            this.Url = global::Mercury.Library.Properties.Settings.Default.eldefen_Mercury_Library_eLogSvc_Logging;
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

        public event InserteLogCompletedEventHandler InserteLogCompleted;

        public event UploadeLogsBinaryCompletedEventHandler UploadeLogsBinaryCompleted;

        public event UploadeLogsCompletedEventHandler UploadeLogsCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethod("http://tempuri.org/InserteLog", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long InserteLog(string strLogTypeID, string strProductID, string strCustomerNumber, string strUserName, string strUpdateNumber, string strMachineID, string strMachineSerial, string strServerSerial, string strContextCode, string strMessage, string strSourceModuleName, string strStackTraceModuleName, string strStackTraceMethodName, string strStackTrace, string strExceptionMessage, string strBaseException, string strLogDate, string _Username, string _Password)
        {
            object[] results = this.Invoke("InserteLog", new object[] {
                strLogTypeID, strProductID, strCustomerNumber, strUserName, strUpdateNumber, strMachineID, strMachineSerial, strServerSerial, strContextCode, strMessage,
                strSourceModuleName, strStackTraceModuleName, strStackTraceMethodName, strStackTrace, strExceptionMessage, strBaseException, strLogDate, _Username, _Password });
            return (long)results[0];
        }

        public void InserteLogAsync(string strLogTypeID, string strProductID, string strCustomerNumber, string strUserName, string strUpdateNumber, string strMachineID, string strMachineSerial, string strServerSerial, string strContextCode, string strMessage, string strSourceModuleName, string strStackTraceModuleName, string strStackTraceMethodName, string strStackTrace, string strExceptionMessage, string strBaseException, string strLogDate, string _Username, string _Password)
        {
            this.InserteLogAsync(strLogTypeID, strProductID, strCustomerNumber, strUserName, strUpdateNumber, strMachineID, strMachineSerial, strServerSerial, strContextCode, strMessage,
                strSourceModuleName, strStackTraceModuleName, strStackTraceMethodName, strStackTrace, strExceptionMessage, strBaseException, strLogDate, _Username, _Password, null);
        }

        public void InserteLogAsync(string strLogTypeID, string strProductID, string strCustomerNumber, string strUserName, string strUpdateNumber, string strMachineID, string strMachineSerial, string strServerSerial, string strContextCode, string strMessage, string strSourceModuleName, string strStackTraceModuleName, string strStackTraceMethodName, string strStackTrace, string strExceptionMessage, string strBaseException, string strLogDate, string _Username, string _Password, object userState)
        {
            if (this.InserteLogOperationCompleted == null)
            {
                this.InserteLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInserteLogOperationCompleted);
            }
            this.InvokeAsync("InserteLog", new object[] {
                strLogTypeID, strProductID, strCustomerNumber, strUserName, strUpdateNumber, strMachineID, strMachineSerial, strServerSerial, strContextCode, strMessage,
                strSourceModuleName, strStackTraceModuleName, strStackTraceMethodName, strStackTrace, strExceptionMessage, strBaseException, strLogDate, _Username, _Password }, this.InserteLogOperationCompleted, userState);
        }

        private void OnInserteLogOperationCompleted(object arg)
        {
            if (this.InserteLogCompleted != null)
            {
                var invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.InserteLogCompleted(this, new InserteLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethod("http://tempuri.org/UploadeLogsBinary", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long UploadeLogsBinary(byte[][] logDataArray)
        {
            object[] results = this.Invoke("UploadeLogsBinary", new object[] { logDataArray });
            return (long)results[0];
        }

        public void UploadeLogsBinaryAsync(byte[][] logDataArray)
        {
            this.UploadeLogsBinaryAsync(logDataArray, null);
        }

        public void UploadeLogsBinaryAsync(byte[][] logDataArray, object userState)
        {
            if (this.UploadeLogsBinaryOperationCompleted == null)
            {
                this.UploadeLogsBinaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadeLogsBinaryOperationCompleted);
            }
            this.InvokeAsync("UploadeLogsBinary", new object[] { logDataArray }, this.UploadeLogsBinaryOperationCompleted, userState);
        }

        private void OnUploadeLogsBinaryOperationCompleted(object arg)
        {
            if (this.UploadeLogsBinaryCompleted != null)
            {
                var invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.UploadeLogsBinaryCompleted(this, new UploadeLogsBinaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethod("http://tempuri.org/UploadeLogs", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long UploadeLogs(string[] strData)
        {
            object[] results = this.Invoke("UploadeLogs", new object[] { strData });
            return (long)results[0];
        }

        public void UploadeLogsAsync(string[] strData)
        {
            this.UploadeLogsAsync(strData, null);
        }

        public void UploadeLogsAsync(string[] strData, object userState)
        {
            if (this.UploadeLogsOperationCompleted == null)
            {
                this.UploadeLogsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadeLogsOperationCompleted);
            }
            this.InvokeAsync("UploadeLogs", new object[] { strData }, this.UploadeLogsOperationCompleted, userState);
        }

        private void OnUploadeLogsOperationCompleted(object arg)
        {
            if (this.UploadeLogsCompleted != null)
            {
                var invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.UploadeLogsCompleted(this, new UploadeLogsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class InserteLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal InserteLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public long Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (long)this.results[0];
            }
        }
    }

    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    public class UploadeLogsBinaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal UploadeLogsBinaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public long Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (long)this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.ComponentModel.DesignerCategory("code")]
    public class UploadeLogsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal UploadeLogsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public long Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (long)this.results[0];
            }
        }
    }
}
