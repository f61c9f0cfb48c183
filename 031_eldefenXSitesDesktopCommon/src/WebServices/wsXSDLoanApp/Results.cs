// The Results/XMLResults types of the wsXSDLoanApp proxy (generated SOAP types).
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://loanservice.example/XSitesDesktopSVC/LoanApp")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLResults))]
    public partial class Results {
        /// <summary>
        /// Defaults to false when the reply has no Success element, since that is the bool default.
        /// </summary>
        private bool successField;
        /// <summary>
        /// Stays null when the reply has no Error element.
        /// </summary>
        private string errorField;

        /// <summary>
        /// XmlSerializer reads and writes this property rather than the private field, so the
        /// element is named Success.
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://loanservice.example/XSitesDesktopSVC/LoanApp")]
    public partial class XMLResults : Results {
        /// <summary>
        /// Types here are bound to their own XML namespace, so they are separate from the Dashboard
        /// proxy's Results and XMLResults and cannot be cast across.
        /// </summary>
        private string dataField;

        /// <summary>
        /// Held as plain text; whatever the service sends in this element arrives unparsed.
        /// </summary>
        public string Data {
            get { return this.dataField; }
            set { this.dataField = value; }
        }
    }
}
