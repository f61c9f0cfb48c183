// GetInstance of each XSites desktop proxy (WebServicesManager calls them): a client whose Url is the
// service's URL setting on strWebSite's host.
namespace eldefen.XSitesDesktop.Common.WebServices
{
    /// <summary>
    /// Points a proxy's configured service address at the host the desktop was given, so each call
    /// goes to that site while the path of each service stays as configured.
    /// </summary>
    internal static class ServiceUrl
    {
        /// <summary>
        /// "http://localhost/XSitesDesktopSVC/Chat.asmx" on site "xsd.example:8080" gives
        /// "http://xsd.example:8080/XSitesDesktopSVC/Chat.asmx"; an empty site keeps the setting.
        /// </summary>
        internal static string OnSite(string strUrl, string strWebSite)
        {
            if (string.IsNullOrEmpty(strWebSite))
                return strUrl;
            // UriBuilder splits the setting into parts; only scheme, host and port are replaced
            // below, so the path and query of the setting survive.
            System.UriBuilder ub = new System.UriBuilder(strUrl);
            // A site given without a scheme borrows the setting's scheme, so a bare host or
            // host:port still parses as an absolute Uri with that host and port.
            System.Uri site = new System.Uri(strWebSite.Contains("://") ? strWebSite : ub.Scheme + "://" + strWebSite);
            ub.Scheme = site.Scheme;
            ub.Host = site.Host;
            // A site named without a port yields its scheme's default, so a port in the setting is
            // dropped: a setting on port 8080 and a site with no port give port 80 for http, which
            // ToString then leaves out.
            ub.Port = site.Port;
            return ub.Uri.ToString();
        }
    }
}

namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDAccount
{
    public partial class Account
    {
        public static Account GetInstance(string strWebSite)
        {
            Account ws = new Account();
            // The constructor has already loaded the configured address into Url, so this
            // re-points that value.
            ws.Url = ServiceUrl.OnSite(ws.Url, strWebSite);
            return ws;
        }
    }
}

namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDApplication
{
    public partial class Application
    {
        public static Application GetInstance(string strWebSite)
        {
            Application ws = new Application();
            ws.Url = ServiceUrl.OnSite(ws.Url, strWebSite);
            return ws;
        }
    }
}

namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDChat
{
    public partial class Chat
    {
        public static Chat GetInstance(string strWebSite)
        {
            Chat ws = new Chat();
            // Passes the settings value itself rather than the client's current Url, so whatever
            // address the constructor set is replaced by the setting moved onto strWebSite.
            ws.Url = ServiceUrl.OnSite(global::eldefen.XSitesDesktop.Common.Properties.Settings.Default.eldefen_XSitesDesktop_Common_WebServices_wsXSDChat_Chat, strWebSite);
            return ws;
        }
    }
}

namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDDashboard
{
    public partial class Dashboard
    {
        public static Dashboard GetInstance(string strWebSite)
        {
            Dashboard ws = new Dashboard();
            ws.Url = ServiceUrl.OnSite(global::eldefen.XSitesDesktop.Common.Properties.Settings.Default.eldefen_XSitesDesktop_Common_WebServices_wsXSDDashboard_Dashboard, strWebSite);
            return ws;
        }
    }
}

namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp
{
    public partial class LoanApp
    {
        public static LoanApp GetInstance(string strWebSite)
        {
            LoanApp ws = new LoanApp();
            ws.Url = ServiceUrl.OnSite(global::eldefen.XSitesDesktop.Common.Properties.Settings.Default.eldefen_XSitesDesktop_Common_WebServices_wsXSDLoanApp_LoanApp, strWebSite);
            return ws;
        }
    }
}

namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDPIP
{
    public partial class PIP
    {
        public static PIP GetInstance(string strWebSite)
        {
            PIP ws = new PIP();
            ws.Url = ServiceUrl.OnSite(global::eldefen.XSitesDesktop.Common.Properties.Settings.Default.eldefen_XSitesDesktop_Common_WebServices_wsXSDPIP_PIP, strWebSite);
            return ws;
        }
    }
}
