// The Results/XMLResults types of the wsXSDDashboard proxy (generated SOAP types).
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDDashboard {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Dashboard")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLResults))]
    public partial class Results {
        /// <summary>
        /// A bool field starts false, so a response without a Success element deserializes with
        /// Success false.
        /// </summary>
        private bool successField;
        /// <summary>
        /// Null unless the response carries an Error element.
        /// </summary>
        private string errorField;

        /// <summary>
        /// XmlSerializer works through this public property, not the field, so the serialized
        /// element takes the property's name.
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Dashboard")]
    public partial class XMLResults : Results {
        /// <summary>
        /// XMLResults adds only this text field; XmlInclude on Results lets XmlSerializer hand back
        /// an XMLResults wherever a Results is declared.
        /// </summary>
        private string dataField;

        public string Data {
            get { return this.dataField; }
            set { this.dataField = value; }
        }
    }
}
