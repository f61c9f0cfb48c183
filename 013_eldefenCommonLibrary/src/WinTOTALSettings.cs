using System.Xml;

namespace eldefen.Common.Library
{
    public partial class SettingsManager
    {
        /// <summary>
        /// The data folder of the application these settings belong to (its ApplicationSettings.DataDir).
        /// </summary>
        public string GetWinTOTALDataDir()
        {
            return ApplicationSettings.DataDir;
        }

        /// <summary>
        /// A control's own settings node (named after the control) under the user's node, or null.
        /// </summary>
        public XmlNode GetXmlNode(string strName)
        {
            return UserNode().SelectSingleNode(strName);
        }

        public XmlNode CreateSettingsNode(string strName)
        {
            return CreateSettingsNode(UserNode(), strName);
        }

        public XmlNode CreateSettingsNode(XmlNode xParent, string strName)
        {
            return xParent.AppendChild(xParent.OwnerDocument.CreateElement(strName));
        }

        /// <summary>
        /// Sets a value of a settings node, kept as its attribute of that name.
        /// </summary>
        public void SetXmlNodeValue(XmlNode xNode, string strName, string strValue)
        {
            XmlAttribute xAttrib = xNode.OwnerDocument.CreateAttribute(strName);
            xAttrib.Value = strValue;
            xNode.Attributes.SetNamedItem(xAttrib);
        }

        /// <summary>
        /// Writes the user settings holding the node to their file.
        /// </summary>
        public void SerializeSettingsNode(XmlNode xNode)
        {
            UserSettings.IsDirty = true;
            UserSettings.SaveSettings();
        }

        XmlNode UserNode()
        {
            XmlDocument xDoc = UserSettings.XmlDoc;
            return xDoc.SelectSingleNode("//" + UserSettings.CurrentNode) ?? xDoc.DocumentElement;
        }
    }

    public partial class CommonSettings
    {
        /// <summary>
        /// The folder of the data files the applications share (the settings folder), where the
        /// defaults files shipped with the product are kept.
        /// </summary>
        public string ApplicationDataDirectory
        {
            get { return SettingsRoot; }
        }
    }

    /// <summary>
    /// Functions the WinTOTAL controls share: the settings levels and error reporting to the log.
    /// </summary>
    public static class CommonFuncs
    {
        public enum enumXMLSettingLevel { Application, Common, User }

        public static void ReportError(string strMessage, string strSource)
        {
            Logging.Logger.LogError(strSource + ": " + strMessage, null, Logging.eLogProducts.WINTOTAL);
        }

        public static void ReportError(System.Exception ex, string strSource)
        {
            Logging.Logger.LogError(strSource, ex, Logging.eLogProducts.WINTOTAL);
        }
    }
}
