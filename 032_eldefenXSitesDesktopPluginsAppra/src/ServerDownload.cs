using System.Net;
using System.Text;
using eldefen.Common.PluginLib;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Appraiser
{
    /// <summary>
    /// Downloads a page of the user's XSite (OpenSecurePage reads the secure key from it). IShell
    /// (016) has no ServerDownload, so the Dashboard reaches it through this extension.
    /// </summary>
    public class ServerDownload
    {
        /// <summary>
        /// The HTML at strURL, posted with strPostData when given; bLogin sends the user's XSites
        /// login as the request's credentials.
        /// </summary>
        public string RetreiveHTMLData(string strURL, UserData oUserData, IShell oShell, string strPostData, bool bLogin)
        {
            using (WebClient oClient = new WebClient())
            {
                oClient.Encoding = Encoding.UTF8;
                if (bLogin && oUserData != null)
                    oClient.Credentials = new NetworkCredential(oUserData.UserName, oUserData.Password);
                return strPostData == null ? oClient.DownloadString(strURL) : oClient.UploadString(strURL, strPostData);
            }
        }
    }

    internal static class ShellServerDownload
    {
        public static ServerDownload ServerDownload(this IShell oShell)
        {
            return new ServerDownload();
        }
    }
}
