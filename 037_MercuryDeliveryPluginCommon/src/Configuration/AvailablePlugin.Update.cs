using System;
using System.Globalization;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>
    /// Where a plug-in's updates come from (attributes of its AvailablePlugin element): UpdateURL, the
    /// folder its packages are downloaded from (the plug-in's is &lt;PackageName&gt;.zip); the Core Library's
    /// update (CoreLibraryUpdate), its file (CoreLibraryUpdateURL, relative to UpdateURL, saved as
    /// CoreLibraryUpdateFileName) and the Mercury Desktop update it needs; ForceUpgrade. The plug-in's
    /// available update is its Update.
    /// </summary>
    public partial class AvailablePlugin
    {
        [XmlIgnore] public string UpdateURL { get; set; }
        [XmlIgnore] public string CoreLibraryUpdate { get; set; }
        [XmlIgnore] public string CoreLibraryUpdateURL { get; set; }
        [XmlIgnore] public string CoreLibraryUpdateFileName { get; set; }
        [XmlIgnore] public string CoreLibraryMinimumMercuryDesktopUpdate { get; set; }
        [XmlIgnore] public bool ForceUpgrade { get; set; }

        /// <summary>The plug-in's package (its folder among the installed plug-ins).</summary>
        public string PluginName { get { return PackageName; } }

        public string PluginUpdate { get { return Update.ToString(CultureInfo.InvariantCulture); } }

        private void ReadUpdate(XElement oPluginElement)
        {
            UpdateURL = oPluginElement.GetOptionalAttributeValue("UpdateURL");
            CoreLibraryUpdate = oPluginElement.GetOptionalAttributeValue("CoreLibraryUpdate");
            CoreLibraryUpdateURL = oPluginElement.GetOptionalAttributeValue("CoreLibraryUpdateURL");
            CoreLibraryUpdateFileName = oPluginElement.GetOptionalAttributeValue("CoreLibraryUpdateFileName");
            CoreLibraryMinimumMercuryDesktopUpdate = oPluginElement.GetOptionalAttributeValue("CoreLibraryMinimumMercuryDesktopUpdate");
            ForceUpgrade = oPluginElement.GetOptionalAttributeValue("ForceUpgrade", false);
        }
    }
}
