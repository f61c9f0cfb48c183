using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using eldefen.Common.Library;

namespace Mercury.Library.Classes
{
    /// <summary>
    /// Whether a newer version of the running Mercury program is published, for a customer whose
    /// contract the services verify (no contract, no update check). The update site (appSettings
    /// "MercuryUpdateURL") holds &lt;program&gt;.version, the latest version, and &lt;program&gt;.exe,
    /// its installer; "MercuryAutoDownload" false leaves a newer version undownloaded.
    /// </summary>
    public class MercuryUpdateChecker
    {
        readonly INet m_oINet;
        readonly string m_strName = (Assembly.GetEntryAssembly() ?? typeof(MercuryUpdateChecker).Assembly).GetName().Name;
        string m_strUrl;

        public MercuryUpdateChecker(INet oINet)
        {
            m_oINet = oINet;
        }

        public Version CurrentVersion
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(MercuryUpdateChecker).Assembly).GetName().Version; }
        }

        public Version UpdateVersion { get; private set; }

        public bool NewVersionsExist { get; private set; }

        public bool UpdateAvailable
        {
            get { return NewVersionsExist && ConfigurationManager.AppSettings["MercuryAutoDownload"] != "false"; }
        }

        public void Init()
        {
            if (!new Service(ProductInfo.Applications.Mercury).ContractVerified)
            {
                Logger.LogAction("The Mercury contract is not verified: no update check.", LogLevel.Information);
                return;
            }
            m_strUrl = ConfigurationManager.AppSettings["MercuryUpdateURL"];
            if (String.IsNullOrEmpty(m_strUrl))
                return;
            string strBuffer = "";
            m_oINet.GetURLAsBuffer(m_strUrl.TrimEnd('/') + "/" + m_strName + ".version", ref strBuffer);
            Version latest;
            if (Version.TryParse((strBuffer ?? "").Trim(), out latest) && latest > CurrentVersion)
            {
                UpdateVersion = latest;
                NewVersionsExist = true;
            }
        }

        /// <summary>Downloads the newer version's installer and starts it; false when it could not be had.</summary>
        public bool DownloadUpdate()
        {
            string strPath = Path.Combine(Path.GetTempPath(), m_strName + "_" + UpdateVersion + ".exe");
            if (!NewVersionsExist || !m_oINet.GetURLAsFile(m_strUrl.TrimEnd('/') + "/" + m_strName + ".exe", strPath))
                return false;
            Process.Start(strPath);
            return true;
        }
    }
}
