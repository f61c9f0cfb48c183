using System;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using Mercury.Library.DeliveryPluginSvc;
using Mercury.Library.MercuryDesktopSvc;
using Mercury.Library.MercuryNetworkApplicationSvc;
using Mercury.Library.MercuryNetworkPluginSvc;
using Mercury.Library.LegacyReviewScriptSvc;
using System.IO;
using eldefen.Common;
using eldefen.Common.Win32;
using Mercury.Library.Common;

namespace Mercury.Library
{
    public class WebServices
    {
        #region Private Variables

        // The default web proxy, useful for remembering the state during initialization
        private static IWebProxy m_oWebProxy;
        private static int m_nTimeout;
        #endregion


        #region Public Properties

        public static int Timeout { get => m_nTimeout; }
        #endregion



        #region Static Methods

        static WebServices()
        {
            m_oWebProxy = SystemSettings.GetDefaultWebProxy();
            m_nTimeout = 120000;

            ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;
        }

        internal static bool ValidateCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            var strRootDomains = SystemSettings.GetSetting(Common.SystemSettings.Settings.DomainManagementDomains);
#if SOSonWinTest
            const string strDomainCn = "domain-one-test.example";
#elif SOSonWin
            const string strDomainCn = "domain-one.example";
#elif OutLawTest
            const string strDomainCn = "domain-two-test.example";
#else
            const string strDomainCn = "domain-two.example";
#endif
            return sslPolicyErrors == SslPolicyErrors.None || WebUtility.IsDesignatedPartnerChain(cert, chain, strDomainCn, strRootDomains);
        }

        /// <summary>
        /// The default proxy technique adjusts from the system hostname-based settings to the active directory
        /// standard. The reason being is that those web configuration files are applied last and we can't override
        /// their settings.
        /// </summary>
        /// <value>The web proxy.</value>
        internal static IWebProxy DefaultWebProxy
        {
            get {return m_oWebProxy; }
        }

        #endregion


        #region Web Methods - MercuryDesktopSvc
        public static Mercury.Library.MercuryDesktopSvc.Mercury _MercuryDesktopSvc_Mercury()
        {
            Mercury.Library.MercuryDesktopSvc.Mercury ws = new Mercury.Library.MercuryDesktopSvc.Mercury();
            // Proxy Settings
            ws.Proxy = m_oWebProxy;
            ws.Timeout = Timeout;
            return ws;
        }
        #endregion
        #region Web Methods - DeliveryPluginSvc
        public static Mercury.Library.DeliveryPluginSvc.DeliveryPlugins _MercuryDesktopSvc_DeliveryPlugins()
        {
            Mercury.Library.DeliveryPluginSvc.DeliveryPlugins ws = new Mercury.Library.DeliveryPluginSvc.DeliveryPlugins();
            // Proxy Settings
            ws.Proxy = m_oWebProxy;
            ws.Timeout = Timeout;
            return ws;
        }
        #endregion
        #region Web Methods - LegacyReviewScriptSvc
        public static Mercury.Library.LegacyReviewScriptSvc.LegacyReviewScripts _LegacyReviewScriptSvc_LegacyReviewScripts()
        {
            Mercury.Library.LegacyReviewScriptSvc.LegacyReviewScripts ws = new Mercury.Library.LegacyReviewScriptSvc.LegacyReviewScripts();
            // Proxy Settings
            ws.Proxy = m_oWebProxy;
            ws.Timeout = Timeout;
            return ws;
        }
        #endregion
        #region Web Methods - MercuryNetworkApplicationSvc
        public static Mercury.Library.MercuryNetworkApplicationSvc.Application _MercuryNetworkApplicationSvc_Application()
        {
            Mercury.Library.MercuryNetworkApplicationSvc.Application ws = new Mercury.Library.MercuryNetworkApplicationSvc.Application();
            // Proxy Settings
            ws.Proxy = m_oWebProxy;
            ws.Timeout = Timeout;
            return ws;
        }
        #endregion
        #region Web Methods - MercuryNetworkPluginSvc
        public static Mercury.Library.MercuryNetworkPluginSvc.Plugins _MercuryNetworkPluginSvc_Plugins()
        {
            Mercury.Library.MercuryNetworkPluginSvc.Plugins ws = new Mercury.Library.MercuryNetworkPluginSvc.Plugins();
            // Proxy Settings
            ws.Proxy = m_oWebProxy;
            ws.Timeout = Timeout;
            return ws;
        }

        #endregion

        #region Web Methods - Documents


        public static bool DownloadDocument(MercUser oUser, int nLoanID, int nProductItemID, string strFilenameOrExtension, string strDestination)
        {
            bool bResult = false;

            try
            {
                // Retrieving the document from the web
                byte[] abDocument = _MercuryDesktopSvc_Mercury().DownloadDocument(oUser.UserName, oUser.Password, nLoanID, nProductItemID, strFilenameOrExtension);

                // Are we just deleting an existing file?
                if (strDestination=="delete")
                {
                    if (File.Exists(strFilenameOrExtension))
                        File.Delete(strFilenameOrExtension);

                    bResult = true;
                }
                else
                {
                    // Do we have valid data?
                    if (abDocument != null && abDocument.Length > 0)
                    {
                        // Save out the document to the file system
                        File.WriteAllBytes(strDestination, abDocument);
                        bResult = true;
                    }
                    else
                    {
                        // Raw copy since the data isn't available
                        System.IO.File.Copy(strFilenameOrExtension, strDestination, true);

                        // all good
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // not sure how this will fail, but we should try to tell the user about it
                ProductLogger.ErrorLog(ex);
            }

            return bResult;
        }
        #endregion
    }
}
