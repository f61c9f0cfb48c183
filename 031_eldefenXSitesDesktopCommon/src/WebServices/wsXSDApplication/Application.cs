// The Application SOAP proxy of the XSites desktop service, written in the generated form of its
// neighbours, with the calls its callers use.
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDApplication {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ApplicationSoap", Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Application")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Results))]
    public partial class Application : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The Application client declares no web methods here; its constructor only loads the
        /// configured Application address, which GetInstance then moves to the desktop's site.
        /// </summary>
        public Application() {
            this.Url = global::eldefen.XSitesDesktop.Common.Properties.Settings.Default.eldefen_XSitesDesktop_Common_WebServices_wsXSDApplication_Application;
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Application")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLResults))]
    public partial class Results {
        /// <summary>
        /// These Results and XMLResults are separate types from the Account ones despite the same
        /// names: they live in another CLR namespace and serialize in the Application XML
        /// namespace, so values can't be passed between the two proxies.
        /// </summary>
        private bool successField;
        private string errorField;

        /// <summary>
        /// Success and Error are plain pass-throughs to their fields; XmlSerializer needs a public
        /// get and set to round-trip them.
        /// </summary>
        public bool Success {
            get { return this.successField; }
            set { this.successField = value; }
        }

        public string Error {
            get { return this.errorField; }
            set { this.errorField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Application")]
    public partial class XMLResults : Results {
        /// <summary>
        /// Data is the only member XMLResults adds over Results.
        /// </summary>
        private string dataField;

        public string Data {
            get { return this.dataField; }
            set { this.dataField = value; }
        }
    }
}
