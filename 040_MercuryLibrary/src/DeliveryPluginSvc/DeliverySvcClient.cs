namespace Mercury.Library.DeliveryPluginSvc
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18058")]
    [System.Xml.Serialization.XmlInclude(typeof(ExternalVendorReturn))]
    [System.Xml.Serialization.XmlType(Namespace = "https://services.example/mercurydesktop")]
    [System.Xml.Serialization.XmlInclude(typeof(PackageReturn))]
    [System.Xml.Serialization.XmlInclude(typeof(XmlReturn))]
    [System.Xml.Serialization.XmlInclude(typeof(AvailablePluginsReturn))]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class ReturnBase
    {
        private bool successfulField;
        private string errorMessageField;
        private System.DateTime timeStampField;

        public bool Successful
        {
            get { return this.successfulField; }
            set { this.successfulField = value; }
        }

        public string ErrorMessage
        {
            get { return this.errorMessageField; }
            set { this.errorMessageField = value; }
        }

        public System.DateTime TimeStamp
        {
            get { return this.timeStampField; }
            set { this.timeStampField = value; }
        }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "https://services.example/mercurydesktop")]
    [System.Xml.Serialization.XmlInclude(typeof(AvailablePluginsReturn))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18058")]
    [System.Diagnostics.DebuggerStepThrough]
    public abstract class XmlReturn : ReturnBase
    {
        private string xmlField;

        public string Xml
        {
            get { return this.xmlField; }
            set { this.xmlField = value; }
        }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18058")]
    [System.Xml.Serialization.XmlType(Namespace = "https://services.example/mercurydesktop")]
    public class AvailablePluginsReturn : XmlReturn
    {
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "https://services.example/mercurydesktop")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18058")]
    [System.Diagnostics.DebuggerStepThrough]
    public class ExternalVendorReturn : ReturnBase
    {
        private int idField;
        private string nameField;

        public int Id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }

        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18058")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "https://services.example/mercurydesktop")]
    [System.Diagnostics.DebuggerStepThrough]
    public class PackageReturn : ReturnBase
    {
        private string urlField;

        public string Url
        {
            get { return this.urlField; }
            set { this.urlField = value; }
        }
    }

    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    public class GetAvailablePluginsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetAvailablePluginsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AvailablePluginsReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (AvailablePluginsReturn)this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public class GetAvailablePluginsVersionedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetAvailablePluginsVersionedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public AvailablePluginsReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (AvailablePluginsReturn)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class GetPluginPackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetPluginPackageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PackageReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (PackageReturn)this.results[0];
            }
        }
    }

    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    public class GetPluginPackageVersionedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetPluginPackageVersionedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PackageReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (PackageReturn)this.results[0];
            }
        }
    }

    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    public class GetCoreLibraryPackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetCoreLibraryPackageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PackageReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (PackageReturn)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    public class GetCoreLibraryPackageVersionedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetCoreLibraryPackageVersionedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PackageReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (PackageReturn)this.results[0];
            }
        }
    }

    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    public class GetPluginSummaryUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetPluginSummaryUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PackageReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (PackageReturn)this.results[0];
            }
        }
    }

    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThrough]
    public class GetExternalVendorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetExternalVendorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ExternalVendorReturn Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (ExternalVendorReturn)this.results[0];
            }
        }
    }
}
