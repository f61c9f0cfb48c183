// Generated-proxy classes of the MercuryNetwork Application and Plugins services that the first
// commit names (WebServices factories) and lacks; no web method of theirs is called in the tree.
namespace Mercury.Library.MercuryNetworkApplicationSvc
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Web.Services.WebServiceBinding(Name = "ApplicationSoap", Namespace = "https://websvc.example/MercuryNetwork")]
    public class Application : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public Application()
        {
            this.Url = global::Mercury.Library.Properties.Settings.Default.eldefen_Mercury_Library_MercuryNetworkApplicationSvc_Application;
        }
    }
}

namespace Mercury.Library.MercuryNetworkPluginSvc
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Web.Services.WebServiceBinding(Name = "PluginsSoap", Namespace = "https://websvc.example/MercuryNetwork")]
    public class Plugins : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public Plugins()
        {
            this.Url = global::Mercury.Library.Properties.Settings.Default.eldefen_Mercury_Library_MercuryNetworkPluginSvc_Plugins;
        }
    }
}
