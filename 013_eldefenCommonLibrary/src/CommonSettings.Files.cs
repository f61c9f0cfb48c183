using System;
using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Where the common settings live: the settings folder (SettingsRoot), the per-product folders
    /// under it, and the INI files (aliases / redundancy, common settings, backup) read by Service.
    /// </summary>
    public partial class CommonSettings
    {
        public const string COMMON_SETTINGS_NODE = "COMMON";

        static string s_strSettingsRoot;

        /// <summary>Root of the machine-wide settings folder (common application data\eldefen unless set).</summary>
        public static string SettingsRoot
        {
            get
            {
                return s_strSettingsRoot ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "eldefen");
            }
            set { s_strSettingsRoot = value; }
        }

        /// <summary>Folders and settings version of one product.</summary>
        public class ProductAppInfo
        {
            public string SettingsVersion;
            public string BasePath;
            public string AppDataPath;
            public string MachineDataPath;
        }

        public ProductAppInfo GetAppInfo(ProductInfo.Applications piApp)
        {
            string name = ProductInfo.GetAppName(piApp) ?? piApp.ToString();
            return new ProductAppInfo
            {
                SettingsVersion = "1.2",
                BasePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar),
                AppDataPath = Path.Combine(Path.Combine(SettingsRoot, "Users"), name),
                MachineDataPath = SettingsRoot
            };
        }

        string m_strAliasesFilename;

        /// <summary>The redundancy (aliases) INI the services are read from.</summary>
        public string AliasesFilename
        {
            get { return m_strAliasesFilename ?? Path.Combine(SettingsRoot, SettingsManager.INIFILE_DEFAULT_REDUNDANCY_FILENAME); }
            set { m_strAliasesFilename = value; }
        }

        public string CommonSettingsFilename
        {
            get { return Path.Combine(SettingsRoot, "CommonSettings.ini"); }
        }

        public string BackupFilename
        {
            get { return Path.Combine(SettingsRoot, "alabackup.ini"); }
        }

        public string EssentialPath
        {
            get { return SettingsRoot + Path.DirectorySeparatorChar; }
        }

        public string SettingsPath
        {
            get { return SettingsRoot; }
        }

        /// <summary>The application folder name of a multi-user install (app.config), else null.</summary>
        public string AppDirName
        {
            get { return System.Configuration.ConfigurationManager.AppSettings.Get(SettingsManager.CM_AL_APP_SECTION_APPDIRNAME); }
        }

        public string CurrentCompany
        {
            get { return GetValue(COMMON_SETTINGS_NODE, "CURRENTCOMPANY", null); }
            set
            {
                if (value == null) RemoveSetting(COMMON_SETTINGS_NODE, "CURRENTCOMPANY", false);
                else SetValue(COMMON_SETTINGS_NODE, "CURRENTCOMPANY", value);
            }
        }

        public string CompanyList
        {
            get { return GetValue(COMMON_SETTINGS_NODE, "COMPANYLIST", null); }
            set
            {
                if (value == null) RemoveSetting(COMMON_SETTINGS_NODE, "COMPANYLIST", false);
                else SetValue(COMMON_SETTINGS_NODE, "COMPANYLIST", value);
            }
        }

        public static string GetAliasesEntry(string strINIKey, string strDefault)
        {
            return INIFile.GetEntry(strINIKey, strDefault);
        }

        /// <summary>
        /// Reads an aliases entry; bSelfUpdate tells whether the section updates itself (SelfUpdate=1 in it).
        /// </summary>
        public static string GetAliasesEntry(string strINIKey, string strDefault, ref bool bSelfUpdate)
        {
            string file, section, key;
            INIFile.ParseINIKey(strINIKey, out file, out section, out key);
            bSelfUpdate = INIFile.GetEntry(section, "SelfUpdate", "0", file) == "1";
            return INIFile.GetEntry(section, string.IsNullOrEmpty(key) ? "RedundancyFile" : key, strDefault, file);
        }

        public static string GetCommonSettingsEntry(string strINIKey, string strDefault)
        {
            return INIFile.GetEntry(strINIKey, strDefault);
        }

        public static string GetBackupEntry(string strINIKey, string strDefault)
        {
            return INIFile.GetEntry(strINIKey, strDefault);
        }

        /// <summary>INI values escape reserved characters as %xx; this gives the plain value.</summary>
        public static string DecodeValue(string strEncoded)
        {
            return Uri.UnescapeDataString(strEncoded);
        }

        /// <summary>Sets a value by its path (parent/child) under the settings node and saves it.</summary>
        public void SetCommonSettingsEntry(string strXPath, string strValue)
        {
            int slash = strXPath.LastIndexOf('/');
            if (slash < 0) SetValue(strXPath, strValue);
            else SetValue(strXPath.Substring(0, slash), strXPath.Substring(slash + 1), strValue);
            SaveSettings();
        }

        public void Save()
        {
            SaveSettings();
        }
    }
}
