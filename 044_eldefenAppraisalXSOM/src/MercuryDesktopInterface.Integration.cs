using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using eldefen.Appraisal.Report;

namespace eldefen.Appraisal.XSOM
{
    /// <summary>What an integrated plug-in is launched with (see MercuryDesktopInterface.LaunchIntegratedPlugin).</summary>
    public class IntegratedPluginOptions
    {
        /// <summary>The report's XAP as read.</summary>
        public string xml;
        /// <summary>The report's XAP file.</summary>
        public string xmlPath;
        public bool showPluginFormOnSameMonitor;
        /// <summary>The plug-in's manifest (MPI) file.</summary>
        public string xsomPluginInfoXmlPath;
        public bool bUseAssociatedPlugin;
    }

    public partial class MercuryDesktopInterface
    {
        /// <summary>
        /// The manifests (properties.mpi) of the plug-ins installed beside the integration helper, under avplug, one
        /// folder a plug-in, in folder order; each as its XML string, with its MpiFilePath. None when Mercury.Desktop is
        /// not installed.
        /// </summary>
        private string[] DiscoverPlugins()
        {
            if (!IsMercuryDesktopInstalled)
                return new string[0];

            m_strProgramDirectory = Path.GetDirectoryName(m_strIntegrationExePath);
            string strPluginsDir = Path.Combine(m_strProgramDirectory, "avplug");
            if (!Directory.Exists(strPluginsDir))
                return new string[0];

            List<string> lstPlugins = new List<string>();
            foreach (string strDir in Directory.GetDirectories(strPluginsDir).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                string strMpi = Path.Combine(strDir, "properties.mpi");
                if (!File.Exists(strMpi))
                    continue;

                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(strMpi);
                if (xDoc.DocumentElement.SelectSingleNode("MpiFilePath") == null)
                    xDoc.DocumentElement.AppendChild(xDoc.CreateElement("MpiFilePath")).InnerText = strMpi;
                lstPlugins.Add(xDoc.DocumentElement.OuterXml);
            }
            return lstPlugins.ToArray();
        }

        /// <summary>
        /// Hands the report's XAP to Mercury.Desktop: starts its integration helper with the XAP, the plug-in's
        /// manifest and the options as arguments, and reads the helper's result (the ITP result XML it writes to its
        /// output). True when the helper reports success.
        /// </summary>
        public bool LaunchIntegratedPlugin(IntegratedPluginOptions options)
        {
            if (!IsMercuryDesktopInstalled)
                return false;

            ProcessStartInfo info = new ProcessStartInfo(m_strIntegrationExePath,
                String.Format("/plugin \"{0}\" /mpi \"{1}\" /samemonitor {2} /useassociatedplugin {3}",
                    options.xmlPath, options.xsomPluginInfoXmlPath, options.showPluginFormOnSameMonitor, options.bUseAssociatedPlugin));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = Path.GetDirectoryName(m_strIntegrationExePath);

            string strOutput;
            using (Process helper = Process.Start(info))
            {
                strOutput = helper.StandardOutput.ReadToEnd();
                helper.WaitForExit();
            }

            MercuryDesktopIntegrationResult result = new MercuryDesktopIntegrationResult(strOutput);
            if (!result.Successful)
                Common.ErrorHandling.ErrorHandler.LogError(new Exception(result.ErrorMessage), this.ToString());
            return result.Successful;
        }
    }
}
