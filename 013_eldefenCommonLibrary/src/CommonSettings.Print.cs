using System.Xml;

namespace eldefen.Common.Library
{
    public partial class EldefenSettings
    {
        /// <summary>
        /// Writes the settings document to its file now. The printer profiles and the print dialog
        /// change the document's nodes themselves, so it is written whether or not a value was set.
        /// </summary>
        public void DBSave()
        {
            IsDirty = true;
            SaveSettings();
        }
    }

    public partial class CommonSettings
    {
        /// <summary>The settings document (SETTINGS root) that the printer profiles keep their nodes in.</summary>
        public XmlDocument SettingsDoc
        {
            get { return XmlDoc; }
        }

        /// <summary>The settings manager these common settings belong to (set when the manager takes them).</summary>
        public SettingsManager SettingsManager { get; set; }
    }
}
