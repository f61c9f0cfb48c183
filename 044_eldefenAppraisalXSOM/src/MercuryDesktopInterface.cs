using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eldefen.Appraisal.Report;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Appraisal.Report.Helpers;

namespace eldefen.Appraisal.XSOM
{
    /// <summary>
    /// The interface to the Mercury Information Systems Mercury.Desktop application.
    /// </summary>
    public partial class MercuryDesktopInterface
    {
        private string m_strProgramDirectory = null;
        private string m_strIntegrationExePath;

        private bool _isMercuryDesktopInstalled;

        public bool IsMercuryDesktopInstalled
        {
            get { return this._isMercuryDesktopInstalled; }
            private set { this._isMercuryDesktopInstalled = value; }
        }
        /// <summary>
        /// Creates a new <see cref="MercuryDesktopInterface"/>.
        /// </summary>
	    public MercuryDesktopInterface()
	    {
            // The helper exe path is set only when the installation is found, so it stays null
            // whenever IsMercuryDesktopInstalled is false.
            var installation = LSSInstaller.FindInstallation(LSSInstaller.MERCURY);
            if (installation != null)
            {
                this.m_strIntegrationExePath = Path.Combine(installation.BaseDirectory, "bin", "mercuryDesktopHelper.exe");
                this.IsMercuryDesktopInstalled = true;
            }
            else
            {
                this.IsMercuryDesktopInstalled = false;
            }
	    }

        /// <summary>
        /// Gets a list of available plugins using Mercury.Desktop's DiscoverPlugins(out aAvailablePlugins) routine. 
        /// </summary>
        /// <returns>A list of available plugins.</returns>
        public List<XSOMPluginInfo> GetAvailablePlugins()
		{
			string[] aAvailablePlugins = DiscoverPlugins();
			// Each discovered string is parsed as one plugin element; the list keeps discovery
			// order and is not sorted.
			List < XSOMPluginInfo > xpiList = new List<XSOMPluginInfo>();
            using (Lib lib = new Lib())
            {
	            for (int i = 0; i < aAvailablePlugins.Length; ++i)
	                xpiList.Add(new XSOMPluginInfo(lib.XmlStrToXmlNode(aAvailablePlugins[i])));
            }
	        return xpiList;
		}

        /// <summary>
        /// Gets a list of available plugins and returns the plugin of type 10.
        /// </summary>
        /// <returns>A plugin of type 10.</returns>
        public XSOMPluginInfo GetUADPlugin()
        {
            XSOMPluginInfo xpi = null;
            // Returns the first plugin whose Type equals the text of comboItem.XSOM_UAD.
            string[] astrPlugins = DiscoverPlugins();
            using (Lib lib = new Lib())
            {
                foreach (string str in astrPlugins)
                {
                    xpi = new XSOMPluginInfo(lib.XmlStrToXmlNode(str));
                    if (xpi.Type == comboItem.XSOM_UAD.ToString())
                        break;
                    // xpi is reset after each miss so that no match returns null rather than the
                    // last plugin read.
                    xpi = null;
                }
            }
            return xpi;
        }

        /// <summary>
        /// Get the plugin xml string from the report.
        /// </summary>
        /// <param name="oReport">The current report.</param>
        /// <returns>The XSOMPluginInfo element from the plugin xml string in the report.</returns>
        public XSOMPluginInfo GetPluginFromReport(alaReport oReport)
        {
            using (Lib lib = new Lib())
            {
                // A report with no plugin XML, null or empty, gives null instead of an empty
                // plugin.
                if (String.IsNullOrEmpty(oReport.PluginXml))
                {
                    return null;
                }
                else
                {
                    return new XSOMPluginInfo(lib.XmlStrToXmlNode(oReport.PluginXml));
                }
            }
        }

        /// <summary>
        /// Get the plugin xml string from the report.
        /// </summary>
        /// <param name="oReport">The current report.</param>
        /// <param name="xpiList">A list of plugins to search in.</param>
        /// <returns>The XSOMPluginInfo element from the plugin xml string in the report.</returns>
        public XSOMPluginInfo GetPluginFromReport(alaReport oReport, List<XSOMPluginInfo> xpiList)
        {
            // The first plugin whose Code equals the associated code wins; a plugin with no code
            // element makes Equals throw.
            string strCode = GetAssociatedPluginMPI(oReport);
            foreach (XSOMPluginInfo xpi in xpiList)
                if (xpi.Code.Equals(strCode))
                    return xpi;
            return null;
        }

        public bool LaunchIntegratedPlugin(XSOMPluginInfo xsomPluginInfo, string strXapPath, int nProductItemId, bool bUseAssociatedPlugin)
        {
            // Any failure, including a missing or unreadable XAP file, is logged and returns
            // false; nothing is rethrown.
            try
            {
                IntegratedPluginOptions options = new IntegratedPluginOptions();
                // The whole XAP file is read into memory, and its path is passed as well.
                options.xml = File.ReadAllText(strXapPath);
                options.xmlPath = strXapPath;
                options.showPluginFormOnSameMonitor = true;
                options.xsomPluginInfoXmlPath = xsomPluginInfo.MpiFilePath;
                options.bUseAssociatedPlugin = bUseAssociatedPlugin;
                return LaunchIntegratedPlugin(options);
            }
            catch (Exception e)
            {
                Common.ErrorHandling.ErrorHandler.LogError(e, this.ToString());
            }
            return false;
        }

        private string GetAssociatedPluginMPI(alaReport oReport)
        {
            // The plug-in the report names in its plugin XML; null when it names none.
            XSOMPluginInfo xpi = GetPluginFromReport(oReport);
            return xpi == null ? null : xpi.Code;
        }

        private string FindPlugInFromCode(string strCode)
        {
            // The ConfigCode of the first available plugin whose Code equals strCode exactly; null when none
            // matches or nothing is installed.
            foreach (XSOMPluginInfo xpi in GetAvailablePlugins())
            {
                if (xpi.Code == strCode)
                    return xpi.ConfigCode;
            }
            return null;
        }

        private string GetCustomPluginCode(alaReport oReport)
        {
            return null;
        }
    }
}
