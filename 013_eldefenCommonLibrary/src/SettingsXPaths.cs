namespace eldefen.Common.Library
{
    public static class SettingsXPaths
    {
        public static string XPATH_GENERALSETTINGS;
        public static string XPATH_APPDATAPATHS;
        public static string XPATH_FORMSETTINGS;
        public static string XPATH_QUICKLISTS;
        public static string XPATH_OFFICESETTINGS;
        public static string XPATH_MAPOPTIONS;
        public static string XPATH_MAPWIZARDOPTIONS;
        public static string XPATH_PHOTOS;
        public static string XPATH_REPORTOPTIONS;
        public static string XPATH_MERGEOPTIONS;
        public static string XPATH_SAMEASOPTIONS;
        public static string XPATH_CONTENTS;
        public static string XPATH_WINDOWSETTINGS;
        public static string XPATH_PASSPORT;
        public static string XPATH_SFADJUSTER;
        public static string XPATH_SERVER;
        public static string XPATH_FILEMANAGER;
        public static string XPATH_WINDOWSUSERSETTINGS;
        public static string XPATH_REPORTDELIVERY;
    }
}
