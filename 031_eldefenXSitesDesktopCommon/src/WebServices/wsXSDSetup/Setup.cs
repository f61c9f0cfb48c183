// The Setup SOAP proxy namespace of the XSites desktop service (clsPostException names it);
// nothing calls it, so the proxy carries no methods.
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDSetup {
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SetupSoap", Namespace="http://www.sitesvc.example/XSitesDesktopSVC/Setup")]
    public partial class Setup : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}
