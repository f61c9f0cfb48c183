// The Account SOAP proxy of the XSites desktop service, written in the generated form of its
// neighbours, with the calls its callers use.
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDAccount {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountSoap", Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Account")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Results))]
    public partial class Account : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// A new client starts at the configured Account address; GetInstance moves it to another
        /// host afterwards.
        /// </summary>
        public Account() {
            this.Url = global::eldefen.XSitesDesktop.Common.Properties.Settings.Default.eldefen_XSitesDesktop_Common_WebServices_wsXSDAccount_Account;
        }

        /// <summary>
        /// Document/literal wrapped: the request is a wrapper element named after the method,
        /// holding one child per parameter in the Account namespace, so renaming a parameter or
        /// changing a namespace or action string stops the service from matching the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sitesvc.example/XSitesDesktopSVC/Account/Login", RequestNamespace="http://www.sitesvc.example/XSitesDesktopSVC/Account", ResponseNamespace="http://www.sitesvc.example/XSitesDesktopSVC/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults Login(string UserName, string Password, string Data) {
            // Invoke is synchronous: it posts the SOAP request, blocks until the response is read
            // and throws SoapException when the service returns a fault.
            object[] results = this.Invoke("Login", new object[] {UserName, Password, Data});
            // Element 0 is the method's return value, deserialized as XMLResults; there are no out
            // parameters after it.
            return ((XMLResults)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sitesvc.example/XSitesDesktopSVC/Account/CreateFreeTrial", RequestNamespace="http://www.sitesvc.example/XSitesDesktopSVC/Account", ResponseNamespace="http://www.sitesvc.example/XSitesDesktopSVC/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XMLResults CreateFreeTrial(string UserName, string Password, string Data) {
            // Same wire shape as Login under its own action; the outcome comes back in the same
            // XMLResults form.
            object[] results = this.Invoke("CreateFreeTrial", new object[] {UserName, Password, Data});
            return ((XMLResults)(results[0]));
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Account")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLResults))]
    public partial class Results {
        /// <summary>
        /// Backing fields of the serialized Success and Error elements; XmlSerializer reads and
        /// writes them through the public properties.
        /// </summary>
        private bool successField;
        private string errorField;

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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Account")]
    public partial class XMLResults : Results {
        /// <summary>
        /// XMLResults adds a Data string to Results; the XmlInclude on Results lets the serializer
        /// accept this subtype where Results is declared.
        /// </summary>
        private string dataField;

        public string Data {
            get { return this.dataField; }
            set { this.dataField = value; }
        }
    }
}
