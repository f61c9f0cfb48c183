using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Per-user settings: the user's node in the user settings XML file (UserSettings.xml in the
    /// given settings folder, or the product's user data folder).
    /// </summary>
    public partial class UserSettings : EldefenSettings
    {
        public const string PREVIOUS_USER_NODE = "PREVIOUSUSER";

        public UserSettings(string strCurrentNode)
            : base(strCurrentNode, SettingsMode.User)
        {
        }

        public UserSettings(string strCurrentNode, string strSettingsPath)
            : base(strCurrentNode, SettingsMode.User, SettingsFile(strSettingsPath))
        {
        }

        static string SettingsFile(string strSettingsPath)
        {
            if (string.IsNullOrEmpty(strSettingsPath))
                return "";
            return Path.HasExtension(strSettingsPath) ? strSettingsPath : Path.Combine(strSettingsPath, CurrentUserSettings.UserSettingsFilename);
        }

        /// <summary>Forgets the user who logged in last (no company is selected any more).</summary>
        public void RemovePreviousUser()
        {
            RemoveSetting(PREVIOUS_USER_NODE, false);
        }

        public void Save()
        {
            SaveSettings();
        }

        /// <summary>
        /// The value of the named setting under the user's node, or null when it is not set. These
        /// settings hold the user level only, whatever level is asked for.
        /// </summary>
        public string GetSetting(string strName, CommonFuncs.enumXMLSettingLevel eLevel, bool bCaseSensitive)
        {
            System.Xml.XmlNode xNode = XmlDoc.SelectSingleNode(ForceCase("//" + CurrentNode + "/" + strName, bCaseSensitive));
            return xNode == null ? null : xNode.InnerText;
        }

        /// <summary>
        /// A defaults file shipped with the product (e.g. the file manager grid layouts), or null when
        /// it is missing or not XML.
        /// </summary>
        public static System.Xml.XmlDocument DefaultXMLDoc(string strPath)
        {
            try
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                xDoc.Load(strPath);
                return xDoc;
            }
            catch (System.Exception ex) when (ex is IOException || ex is System.Xml.XmlException || ex is System.UnauthorizedAccessException)
            {
                return null;
            }
        }
    }

    /// <summary>Names of the per-user settings file and folder.</summary>
    public static class CurrentUserSettings
    {
        public const string UserSettingsFilename = "UserSettings.xml";
        public static string UserSettingsPathExt { get { return Path.Combine(CommonSettings.SettingsRoot, "Users"); } }
    }
}
