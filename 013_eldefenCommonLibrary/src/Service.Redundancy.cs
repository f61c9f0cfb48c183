using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Loading the redundancy (alaredun.ini) data and checking the services it lists.
    /// </summary>
    public partial class Service
    {
        /// <summary>Milliseconds a service gets to answer a check request.</summary>
        public static int RequestTimeout = 5000;

        /// <summary>A service entry as a URL: entries without a scheme are plain HTTP.</summary>
        internal static string ServiceUrl(string strService)
        {
            return strService.Contains("://") ? strService : "http://" + strService;
        }

        /// <summary>Checks a service with an HTTP GET; true when it answers with a success status.</summary>
        private bool makeRequest(string strUrl)
        {
            var request = (HttpWebRequest)WebRequest.Create(strUrl);
            request.Timeout = RequestTimeout;
            request.ReadWriteTimeout = RequestTimeout;
            using (var response = (HttpWebResponse)request.GetResponse())
                return (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
        }

        /// <summary>RD_OK when a network connection is up, else RD_NETWORKDOWN.</summary>
        private int Diagnose()
        {
            return NetworkInterface.GetIsNetworkAvailable() ? (int)RDDIAGNOSE.RD_OK : (int)RDDIAGNOSE.RD_NETWORKDOWN;
        }

        /// <summary>True when the customer number is a line of the list file (in the settings folder unless rooted).</summary>
        private bool customerInSafeValidationList(string strCustomerNumber, string strListFileName)
        {
            if (string.IsNullOrEmpty(strCustomerNumber) || string.IsNullOrEmpty(strListFileName))
                return false;
            string path = Path.IsPathRooted(strListFileName) ? strListFileName : Path.Combine(m_oCommonSettings.SettingsPath, strListFileName);
            if (!File.Exists(path))
                return false;
            foreach (string line in File.ReadAllLines(path))
                if (line.Trim() == strCustomerNumber.Trim())
                    return true;
            return false;
        }

        /// <summary>Redundancy data is INI text with at least one [section].</summary>
        private static bool strIsValidRedunText(string strRedunText)
        {
            return !string.IsNullOrEmpty(strRedunText) && strRedunText.TrimStart().StartsWith("[") && strRedunText.Contains("]");
        }

        /// <summary>Stores redundancy data sent by the service as the redundancy file and reads from it.</summary>
        private void GetServiceDataFromText(string strRedunText)
        {
            string path = RedundancyFilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, strRedunText);
            m_strRedunPath = path;
            m_oCommonSettings.AliasesFilename = path;
        }

        /// <summary>Reads the services from the redundancy file on disk.</summary>
        private void GetServiceDataFromFile()
        {
            string path = RedundancyFilePath();
            if (!File.Exists(path))
                throw new FileNotFoundException("Redundancy file missing", path);
            m_strRedunPath = path;
            m_oCommonSettings.AliasesFilename = path;
        }

        /// <summary>The redundancy file: the one set, else alaredun.ini; a bare name is in the settings folder.</summary>
        private string RedundancyFilePath()
        {
            string file = string.IsNullOrEmpty(m_strRedunPath) ? SettingsManager.INIFILE_DEFAULT_REDUNDANCY_FILENAME : m_strRedunPath;
            return Path.IsPathRooted(file) ? file : Path.Combine(CommonSettings.SettingsRoot, file);
        }

        /// <summary>Address checks for the services of a redundancy file.</summary>
        private static class CmHelper
        {
            /// <summary>Drops the services whose host name does not resolve; returns how many are left.</summary>
            public static int ResolveServiceAddresses(ServiceInfo[] services, int count)
            {
                int kept = 0;
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        if (Dns.GetHostAddresses(HostOf(services[i].strService)).Length == 0)
                            continue;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    services[kept++] = services[i];
                }
                return kept;
            }

            /// <summary>A service may be used while the contract has days left and its entry names a host.</summary>
            public static bool IsRedundancyFileServiceHostValid(string strService, int nDaysLeftOnContract, Registration oRegistration)
            {
                return nDaysLeftOnContract >= 0 && !string.IsNullOrEmpty(strService) && Uri.CheckHostName(HostOf(strService)) != UriHostNameType.Unknown;
            }

            static string HostOf(string strService)
            {
                string s = strService;
                int scheme = s.IndexOf("://", StringComparison.Ordinal);
                if (scheme >= 0) s = s.Substring(scheme + 3);
                int end = s.IndexOfAny(new[] { '/', ':', '?' });
                return end >= 0 ? s.Substring(0, end) : s;
            }
        }
    }
}
