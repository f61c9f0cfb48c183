/*
 * Names, as path strings, the settings nodes that settings objects are read and written under;
 * SERVER/PASSPORT is a child of SERVER.
 */
namespace eldefen.Common.Library
{
    /// <summary>
    /// The fields are static but neither readonly nor const, so code can reassign a path at run
    /// time and every later lookup uses the new value.
    /// </summary>
    public static class SettingsXPaths
    {
        public static string XPATH_GENERALSETTINGS = "GENERALSETTINGS";
        public static string XPATH_APPDATAPATHS = "APPDATAPATHS";
        public static string XPATH_FORMSETTINGS = "FORMSETTINGS";
        public static string XPATH_QUICKLISTS = "QUICKLISTS";
        public static string XPATH_OFFICESETTINGS = "OFFICESETTINGS";
        public static string XPATH_MAPOPTIONS = "MAPOPTIONS";
        public static string XPATH_MAPWIZARDOPTIONS = "MAPWIZARDOPTIONS";
        public static string XPATH_PHOTOS = "PHOTOS";
        public static string XPATH_REPORTOPTIONS = "REPORTOPTIONS";
        public static string XPATH_MERGEOPTIONS = "MERGEOPTIONS";
        public static string XPATH_SAMEASOPTIONS = "SAMEASOPTIONS";
        public static string XPATH_CONTENTS = "CONTENTS";
        public static string XPATH_WINDOWSETTINGS = "WINDOWSETTINGS";
        /// <summary>
        /// Service.VerifyContract writes the contract passport or an empty string at this path.
        /// </summary>
        public static string XPATH_PASSPORT = "SERVER/PASSPORT";
        public static string XPATH_SFADJUSTER = "SFADJUSTER";
        public static string XPATH_SERVER = "SERVER";
        public static string XPATH_FILEMANAGER = "FILEMANAGER";
        public static string XPATH_WINDOWSUSERSETTINGS = "WINDOWSUSERSETTINGS";
        public static string XPATH_REPORTDELIVERY = "REPORTDELIVERY";
    }
}
