/*
 * Compares installed update numbers with the server's numbers for one plug-in and the Core
 * Library. The constructor is private, so instances are built only by ForAvailablePlugin. It reads
 * the installed numbers from each package's PackageDetails.xml, the required desktop build from
 * the plug-in table of contents, and the available numbers from the plug-in's configuration. The
 * Is… properties are plain less-than comparisons of these numbers.
 */
using System;
using Mercury.DeliveryPlugin.Common.Configuration;
using eldefen.Common.Library;
using System.Xml;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>
    /// Represents the current status of the available and installed assemblies.
    /// </summary>
    public class PluginUpdateStatus
    {
        #region Fields

        bool m_bForcedPluginUpdate = false;

        /// <summary>
        /// The current and available numbers start at -1. With no plug-in, the available numbers
        /// stay -1, so an update is reported only if an installed number is below -1.
        /// </summary>
        private int m_nCurMercuryDesktopUpdate = -1;
        private int m_nCurCoreLibraryUpdate = -1;
        private int m_nCurPluginUpdate = -1;

        private int m_nAvailableCoreLibUpdate = -1;
        private int m_nAvailablePluginUpdate = -1;

        /// <summary>
        /// This defaults to 0 when there is no plug-in or the application path is empty.
        /// </summary>
        private int m_nRequiredMercuryDesktopUpdate;
        private int m_nCoreLibraryRequiredMercuryDesktopUpdate;

        #endregion Fields

        #region Properties

        public int CurrentMercuryDesktupUpdate
        {
            get { return m_nCurMercuryDesktopUpdate; }
            set { m_nCurMercuryDesktopUpdate = value; }
        }

        public int CurrentCoreLibraryUpdate
        {
            get { return m_nCurCoreLibraryUpdate; }
            set { m_nCurCoreLibraryUpdate = value; }
        }

        public int CurrentPluginUpdate
        {
            get { return m_nCurPluginUpdate; }
            set { m_nCurPluginUpdate = value; }
        }

        public int AvailableCoreLibraryUpdate
        {
            get { return m_nAvailableCoreLibUpdate; }
            set { m_nAvailableCoreLibUpdate = value; }
        }

        public int AvailablePluginUpdate
        {
            get { return m_nAvailablePluginUpdate; }
            set { m_nAvailablePluginUpdate = value; }
        }

        public int RequiredMercuryDesktopUpdate
        {
            get { return m_nRequiredMercuryDesktopUpdate; }
            set { m_nRequiredMercuryDesktopUpdate = value; }
        }

        public int CoreLibraryRequiredMercuryDesktopUpdate
        {
            get { return m_nCoreLibraryRequiredMercuryDesktopUpdate; }
            set { m_nCoreLibraryRequiredMercuryDesktopUpdate = value; }
        }

        public bool IsCoreLibraryUpdateAvailable
        {
            // For example, installed 3 and available 4 give true, and 4 and 4 give false.
            get { return (CurrentCoreLibraryUpdate < AvailableCoreLibraryUpdate); }
        }

        public bool IsPluginUpdateAvailable
        {
            get { return (CurrentPluginUpdate < AvailablePluginUpdate); }
        }

        public bool IsMercuryDesktopUpdateRequired
        {
            get { return (CurrentMercuryDesktupUpdate < RequiredMercuryDesktopUpdate); }
        }

		#endregion Properties

		#region Constructors

        private PluginUpdateStatus() { }

        #endregion Constructors

        #region Functions

	    public static PluginUpdateStatus ForAvailablePlugin(AvailablePlugin availablePlugin)
        {
            PluginUpdateStatus ret = new PluginUpdateStatus();

			// --------------------------
			// Compare Current Packages
			// --------------------------
			// Determine the current aFPlugin
			if ((availablePlugin != null) && (Mercury.Library.GlobalDataHelper.ApplicationPath != String.Empty))
			{
				XmlDocument doc = new XmlDocument();

				// The required desktop build is the VERSION of the PLUGIN element whose NAME
				// matches the plug-in name in PluginTableOfContents.xml. A missing node, an
				// unreadable file or non-numeric text gives 0.
				if (eldefen.Common.Library.XmlDRSettings.GetXmlDoc(
					EldefenUtils.BuildPath(
					EldefenSettings.SettingsPath, "MERCURY", "PluginTableOfContents.xml"), eldefen.Common.Library.XmlDataRepository.DataSourceType.File, ref doc))
				{
					XmlNode versionNode = doc.DocumentElement.SelectSingleNode(
						"PLUGIN[@NAME='" + availablePlugin.PluginName + "']/VERSION");
					ret.RequiredMercuryDesktopUpdate = (versionNode != null)
						? Utils.ParseInt(versionNode.InnerText, 0) : 0;
				}
				else
				{
					ret.RequiredMercuryDesktopUpdate = 0;
				}
			}

			ret.CoreLibraryRequiredMercuryDesktopUpdate = (availablePlugin != null)
				? Utils.ParseInt(availablePlugin.CoreLibraryMinimumMercuryDesktopUpdate, 0) : 0;

            // The running application's build number stands as the current desktop update.
            ret.CurrentMercuryDesktupUpdate = Mercury.Library.ApplicationIdentity.BuildNumber;

            // The Core Library's installed number is read even when availablePlugin is null.
            ret.CurrentCoreLibraryUpdate = PackageDetails.FromFile(
                EldefenUtils.BuildPath(CoreLibraryPackage.CoreLibraryBinPath, PackageDetails.FileName)).Update;

            if (availablePlugin != null)
            {
                ret.CurrentPluginUpdate = PackageDetails.FromFile(EldefenUtils.BuildPath(
                    DeliveryPluginPackage.GetBinPath(availablePlugin.PluginName), PackageDetails.FileName)).Update;
            }

			// --------------------------
			// Compare Packages to Server
			// --------------------------
			if (availablePlugin != null)
			{
				// Values that cannot be parsed become 0, which reports no update whenever the
				// installed number is 0 or higher.
				ret.AvailableCoreLibraryUpdate = Utils.ParseInt(availablePlugin.CoreLibraryUpdate, 0);
				ret.AvailablePluginUpdate = Utils.ParseInt(availablePlugin.PluginUpdate, 0);
			}

            return ret;
        }

        #endregion Functions
    }
}
