using System;
using System.IO;
using System.Net;
using eldefen.Common.Library.Interfaces;

namespace eldefen.Common.Library
{
    /// <summary>
    /// IMiscTools over HTTP: the verification service's address is VerificationService in the [CM]
    /// section of the common settings INI; each call is a GET of {address}/{operation}?query.
    /// </summary>
    public class MiscTools : IMiscTools
    {
        public const string INIFILE_KEY_VERIFICATIONSERVICE = "VerificationService";

        public string VerifyCustomerApplicationContract(string strEldefenIni, string strCustomerNumber, string strProductName,
            out bool bVerificationAvailable, out bool bCustomerExists, bool bForceCacheRefresh)
        {
            bCustomerExists = false;
            string reply = Get("VerifyContract", "customer=" + Uri.EscapeDataString(strCustomerNumber ?? "") + "&product=" + Uri.EscapeDataString(strProductName ?? ""));
            bVerificationAvailable = reply != null;
            if (string.IsNullOrEmpty(reply))
                return null;
            bCustomerExists = true;
            return reply;
        }

        public string GetCustomerSnapShotPage(string strCustomerNumber, SnapshotProduct product)
        {
            return Get("SnapShot", "customer=" + Uri.EscapeDataString(strCustomerNumber ?? "") + "&product=" + product);
        }

        public string GetServiceData(string strCustomerNumber, string strProductName, string strProxyAddress, string strMachineGuid)
        {
            return Get("ServiceData", "customer=" + Uri.EscapeDataString(strCustomerNumber ?? "") + "&product=" + Uri.EscapeDataString(strProductName ?? "")
                + "&proxy=" + Uri.EscapeDataString(strProxyAddress ?? "") + "&guid=" + Uri.EscapeDataString(strMachineGuid ?? ""));
        }

        /// <summary>The reply text, or null when no service is set or it cannot be reached.</summary>
        static string Get(string strOperation, string strQuery)
        {
            string baseUrl = INIFile.GetEntry(SettingsManager.INIFILE_SECTION_CM, INIFILE_KEY_VERIFICATIONSERVICE, null,
                Path.Combine(CommonSettings.SettingsRoot, "CommonSettings.ini"));
            if (string.IsNullOrEmpty(baseUrl))
                return null;
            try
            {
                using (var client = new WebClient())
                    return client.DownloadString(baseUrl.TrimEnd('/') + "/" + strOperation + "?" + strQuery);
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
