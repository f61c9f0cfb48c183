/*
 * Hands out the desktop's web-service client proxies, one accessor per service. Each accessor
 * passes the website string to that proxy type's GetInstance and returns the result unchanged.
 * Before any accessor runs, the static constructor installs the certificate check used for HTTPS
 * connections made through ServicePointManager.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using eldefen.XSitesDesktop.Common.WebServices.wsXSDChat ;


namespace eldefen.XSitesDesktop.Common
{
   public class WebServicesManager
   {
		/// <summary>
		/// Runs once, before the first use of any static member of this class. The callback is
		/// process-wide, so it also governs HTTPS calls made outside this class.
		/// </summary>
		static WebServicesManager()
		{
			ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;
		}
      
        public static eldefen.XSitesDesktop.Common.WebServices.wsXSDAccount.Account XSDAccount(string strWebSite)
        {
            return WebServices.wsXSDAccount.Account.GetInstance(strWebSite);
        }


        public static eldefen.XSitesDesktop.Common.WebServices.wsXSDApplication.Application XSDApplication(string strWebSite)
        {
            return WebServices.wsXSDApplication.Application.GetInstance(strWebSite);
        }

        public static eldefen.XSitesDesktop.Common.WebServices.wsXSDChat.Chat XSDChat(string strWebSite)
        {
            return WebServices.wsXSDChat.Chat.GetInstance(strWebSite);
        }

        public static eldefen.XSitesDesktop.Common.WebServices.wsXSDDashboard.Dashboard XSDDashboard(string strWebSite)
        {
            return WebServices.wsXSDDashboard.Dashboard.GetInstance(strWebSite);
        }

        public static eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp.LoanApp XSDLoanApp(string strWebSite)
        {
            return WebServices.wsXSDLoanApp.LoanApp.GetInstance(strWebSite);
        }

        public static eldefen.XSitesDesktop.Common.WebServices.wsXSDPIP.PIP XSDPip(string strWebSite)
        {
            return WebServices.wsXSDPIP.PIP.GetInstance(strWebSite);
        }

		internal static bool ValidateCertificate (object sender,
							  X509Certificate cert,
							  X509Chain chain,
							  SslPolicyErrors sslPolicyErrors)
		{
			// Accepts a server certificate only when SSL reports no policy errors; any name
			// mismatch or chain error fails the connection.
			return sslPolicyErrors == SslPolicyErrors.None;
		}
	}
}
