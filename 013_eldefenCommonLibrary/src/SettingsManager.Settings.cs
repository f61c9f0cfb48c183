using System;
using System.IO;
using System.Xml;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Names of the settings files, INI sections and keys, and the typed reads of application and
    /// user settings.
    /// </summary>
    public partial class SettingsManager
    {
        // Settings files and folders
        public const string INIFILE_SETTINGS = "Settings";
        public static readonly string INIFILE_SEPERATOR = Path.DirectorySeparatorChar.ToString();
        public static readonly string INIFILE_SECTION_SEPERATOR = Path.DirectorySeparatorChar.ToString();
        public static readonly string CM_SETTINGSFOLDER = Path.DirectorySeparatorChar + "eldefen" + Path.DirectorySeparatorChar;
        public const string BranchOfficeRedun = "BranchOffice";
        public const string INIFILE_DEFAULT_REDUNDANCY_FILENAME = "alaredun.ini";

        // app.config keys
        public const string CM_AL_GENERAL_SECTION = "GeneralSection";
        public const string CM_AL_APP_SECTION_APPDIRNAME = "AppDirName";

        // INI sections
        public const string INIFILE_SECTION_CM = "CM";
        public const string INIFILE_SECTION_BACKUP = "Backup";
        public const string SECTION_LAST_VALIDATED = "LastValidated";

        // INI keys and their defaults
        public const string INIFILE_KEY_SERVICES = "Services";
        public const string INIFILE_KEY_SERVICE = "Service";
        public const string INIFILE_KEY_LOADBALANCE = "LoadBalance";
        public const string INIFILE_KEY_BETA = "Beta";
        public const string INIFILE_KEY_ALLOWSAFEVALIDATION = "AllowSafeValidation";
        public const string INIFILE_DEFAULT_ALLOWSAFEVALIDATION = "false";
        public const string INIFILE_KEY_PLATINUMCUSTOMERLIST = "PlatinumCustomerList";
        public const string INIFILE_DEFAULT_PLATINUMCUSTOMERLIST = "platinum.lst";
        public const string INIFILE_KEY_GOLDCUSTOMERLIST = "GoldCustomerList";
        public const string INIFILE_DEFAULT_GOLDCUSTOMERLIST = "gold.lst";
        public const string INIFILE_KEY_PASSPORT = "Passport";
        public const string INIFILE_DEFAULT_PASSPORT = "";

        /// <summary>The settings manager of the running application.</summary>
        public static SettingsManager Instance
        {
            get { return GetSettingsManager(ProductInfo.GetAppFromName(AppDomain.CurrentDomain.FriendlyName)); }
        }

        /// <summary>An application setting (null when it is not set).</summary>
        public string GetSetting(object oSetting)
        {
            return m_applicationSettings.GetValue(oSetting.ToString(), null);
        }

        /// <summary>A setting of the current user (null when it is not set).</summary>
        public string GetUserSetting(object oSetting)
        {
            return m_userSettings.GetValue(oSetting.ToString(), null);
        }

        /// <summary>An application setting as a number; 0 when missing or not a number.</summary>
        public int GetInt(object oSetting)
        {
            return m_applicationSettings.GetInt32Value(oSetting.ToString(), 0);
        }

        /// <summary>An application setting as true/false; false when missing or not a boolean.</summary>
        public bool GetBool(object oSetting)
        {
            return m_applicationSettings.GetBooleanValue(oSetting.ToString(), false);
        }

        /// <summary>The application settings node at the path (from the root element), or null.</summary>
        public XmlNode LoadSetting(string strXPath)
        {
            return m_applicationSettings.XmlDoc.DocumentElement.SelectSingleNode(strXPath);
        }

        /// <summary>The node at the path below a node read before, or null.</summary>
        public XmlNode LoadSetting(XmlNode oParent, string strXPath)
        {
            return oParent == null ? null : oParent.SelectSingleNode(strXPath);
        }

        public XmlNode this[string strXPath]
        {
            get { return LoadSetting(strXPath); }
        }

        /// <summary>Adds the XML fragment as the last child of a settings node; returns the new node.</summary>
        public XmlNode AddXmlNode(XmlNode oParent, string strOuterXml)
        {
            XmlDocumentFragment fragment = oParent.OwnerDocument.CreateDocumentFragment();
            fragment.InnerXml = strOuterXml;
            XmlNode added = fragment.FirstChild;
            oParent.AppendChild(fragment);
            m_applicationSettings.IsDirty = true;
            return added;
        }

        /// <summary>Version of the running application (the entry assembly).</summary>
        public string ApplicationVersion
        {
            get
            {
                System.Reflection.Assembly entry = System.Reflection.Assembly.GetEntryAssembly() ?? typeof(SettingsManager).Assembly;
                return entry.GetName().Version.ToString();
            }
        }

        /// <summary>The user's alert setting: 1 tells the user when there is no alert, 0 (default) is silent.</summary>
        public int AlertType
        {
            get { return m_userSettings.GetInt32Value("AlertType", 0); }
        }
    }
}
