/*
 * Answers contract checks, customer snapshot pages and service data from the verification service.
 * Every call ends in Get, which reads the service address afresh and yields null when none is set
 * or the request fails with a WebException. Only contract replies go into the static cache, which
 * all instances share under a lock; snapshot and service data are fetched on each call.
 */
using System;
using System.IO;
using System.Net;
using eldefen.Common.Library.Interfaces;

namespace eldefen.Common.Library
{
    /// <summary>
    /// IMiscTools over HTTP: the verification service's address is VerificationService in the [CM]
    /// section of the common settings INI; each call is a GET of {address}/{operation}?query.
    /// A contract verification is kept (per service, customer and product) and answered from
    /// there until a refresh is forced.
    /// </summary>
    public class MiscTools : IMiscTools
    {
        public const string INIFILE_KEY_VERIFICATIONSERVICE = "VerificationService";

        static readonly System.Collections.Generic.Dictionary<string, string> s_verifiedContracts = new System.Collections.Generic.Dictionary<string, string>();

        public string VerifyCustomerApplicationContract(string strEldefenIni, string strCustomerNumber, string strProductName,
            out bool bVerificationAvailable, out bool bCustomerExists, bool bForceCacheRefresh)
        {
            bCustomerExists = false;
            string query = "customer=" + Uri.EscapeDataString(strCustomerNumber ?? "") + "&product=" + Uri.EscapeDataString(strProductName ?? "");
            // The key holds the service address, so a reply from one service is never used for
            // another.
            string cacheKey = ServiceAddress() + "/VerifyContract?" + query;
            string reply;
            // The request runs while the lock is held, so concurrent callers wait for it rather
            // than sending a request of their own.
            lock (s_verifiedContracts)
                if (bForceCacheRefresh || !s_verifiedContracts.TryGetValue(cacheKey, out reply))
                {
                    reply = Get("VerifyContract", query);
                    // A null or empty reply is not cached, so the next call asks the service
                    // again.
                    if (!string.IsNullOrEmpty(reply))
                        s_verifiedContracts[cacheKey] = reply;
                }
            // A null reply (no service, or unreachable) gives available false and exists false; an
            // empty reply gives available true, exists false and a null result; any other reply
            // sets both true.
            bVerificationAvailable = reply != null;
            if (string.IsNullOrEmpty(reply))
                return null;
            bCustomerExists = true;
            return reply;
        }

        public string GetCustomerSnapShotPage(string strCustomerNumber, SnapshotProduct product)
        {
            // The product is formatted by its enum name and is not escaped.
            return Get("SnapShot", "customer=" + Uri.EscapeDataString(strCustomerNumber ?? "") + "&product=" + product);
        }

        public string GetServiceData(string strCustomerNumber, string strProductName, string strProxyAddress, string strMachineGuid)
        {
            return Get("ServiceData", "customer=" + Uri.EscapeDataString(strCustomerNumber ?? "") + "&product=" + Uri.EscapeDataString(strProductName ?? "")
                + "&proxy=" + Uri.EscapeDataString(strProxyAddress ?? "") + "&guid=" + Uri.EscapeDataString(strMachineGuid ?? ""));
        }

        /// <summary>The reply text, or null when no service is set or it cannot be reached.</summary>
        static string ServiceAddress()
        {
            return INIFile.GetEntry(SettingsManager.INIFILE_SECTION_CM, INIFILE_KEY_VERIFICATIONSERVICE, null,
                Path.Combine(CommonSettings.SettingsRoot, "CommonSettings.ini"));
        }

        static string Get(string strOperation, string strQuery)
        {
            string baseUrl = ServiceAddress();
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
