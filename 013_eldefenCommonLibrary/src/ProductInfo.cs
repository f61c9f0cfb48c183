/*
 * Static catalogue of the applications the library knows: an enum of fixed numeric ids, plus
 * helpers that turn an id into its enum name, a display name or a settings name. Another helper
 * turns a file or program name back into an id. The name helpers rely only on the enum's member
 * names, so renaming a member changes the strings they return and the names they accept.
 */
namespace eldefen.Common.Library
{
    using System.Runtime.CompilerServices;
    using Microsoft.VisualBasic;

    public static partial class ProductInfo
    {
        private static bool m_bInitializingRegistration;
        private static Registration m_oRegistration;

        #region Application enums and helper functions

        /// <summary>
        /// Negative values mark legacy, invalid and alias entries. A new member needs a value not
        /// already used, otherwise it becomes an alias of the existing member with that value.
        /// </summary>
        public enum Applications
        {
            // NOTE: Do not change the order of these enums, because these are
            // used as indexes into the SMS database, which will break existing
            // functionality with deployed client systems.

            // WinTOTAL 4.X Legacy, just for the XSiteConversionWizard usage.
            Legacy_XSOM_Mercury = -4,

            // WinTOTAL legacy support (for installation purposes only)
            Legacy_WinTOTAL_4 = -3,
            Legacy_WinTOTAL_5 = -2,

            // Invalid application
            Invalid = -1,

            // Valid applications
            DaVinci = 0,
            XSitesDesktop = 1,
            WinTOTAL = 2,
            SureDocs = 3,
            // Note: No. 4 was for FPT (Field Pro Tools) previously.
            MercuryDesktop = 5,
            DataDesktop = 6,
            UadViewer = 7,
            MobileSync = 8,
            Vault = 9,
            Exact = 10,
            TotalMobileSync = 11,
            MileageEstimator = 12,

            // Names other parts use; values follow on from the ones above.
            None = -5,
            /// <summary>
            /// NONE and UNKNOWN share -5 with None, so ToString on any of them gives one of the
            /// three names and GetAppName cannot tell them apart. GetAppFromName("none") returns
            /// this value, because -5 is defined.
            /// </summary>
            NONE = None,
            UNKNOWN = None,
            /// <summary>
            /// Numbering from 13 on continues after the block above, and 4 still has no member.
            /// </summary>
            UserManagement = 13,
            SmartPlot = 14,
            MapMarker = 15,
            DesktopX = 16,
            TandemX = 17,
            Reports = 18,
            TOTAL = 19,
            SCOut = 20,
            SCOut_PLA = 21,
            SCMust = 22,
            WTModular = 23,
            UADFormMapper = 24,
            Solo = 25,
            Mercury = 26,
            Eldefen = 27,
            CalcTotalPlugIn = 28,
            XSOMDefault = 29,
        }

        public enum RegionalCountryCode
        {
            US = 0,
            Canada = 1
        }

        /// <summary>
        /// Unknown is 0, so an unset TrialMode field reads as Unknown.
        /// </summary>
        public enum TrialMode
        {
            Unknown = 0,
            None = 1,
            Demo = 2,
            Trial = 3
        }

        #endregion

        #region Product Info helper functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppName(Applications nApp)
        {
            // Returns the enum name as text: Reports gives "Reports", and a number with no member,
            // such as (Applications)4, gives "4".
            return nApp.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFormalAppName(Applications nApp)
        {
            // Only the listed members get spaced display names; every other value, including
            // undefined numbers, falls back to the plain enum text.
            switch (nApp)
            {
                case Applications.XSitesDesktop: return "XSites Desktop";
                case Applications.MercuryDesktop: return "Mercury Desktop";
                case Applications.DataDesktop: return "Data Desktop";
                case Applications.UadViewer: return "UAD Viewer";
                case Applications.MobileSync: return "Mobile Sync";
                case Applications.TotalMobileSync: return "TOTAL Mobile Sync";
                case Applications.MileageEstimator: return "Mileage Estimator";
                default: return nApp.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppSettingsName(Applications nApp)
        {
            // Appends the SettingsManager.INIFILE_SETTINGS suffix to the enum name, so the result
            // changes if either the member or that constant is renamed.
            return GetAppName(nApp) + SettingsManager.INIFILE_SETTINGS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Applications GetAppFromName(string strAppName)
        {
            Applications app;
            // Only the file name without folder or extension is parsed, ignoring case, so
            // C:\Apps\reports.exe gives Reports (18). Numeric names parse too: 7 gives that
            // member, while 4 fails IsDefined.
            string name = System.IO.Path.GetFileNameWithoutExtension(strAppName ?? "");
            if (System.Enum.TryParse(name, true, out app) && System.Enum.IsDefined(typeof(Applications), app))
                return app;
            // Null, empty, unknown or undefined names all fall back to the member with value 0
            // rather than to Invalid.
            return Applications.DaVinci;
        }
        #endregion

        #region Product code helper functions

        // Table element indexes for product codes
        public enum WinTOTALProductCodes
        {
            WTSDEMO = 1,
            WTS = 2
        }

        /// <summary>
        /// Numbered from 1, like the other code table, so 0 is not a member.
        /// </summary>
        public enum DaVinciProductCodes
        {
            DAVRPDEMO = 1,
            DAVDEMO = 2,
            DAVS = 3,
            DAVPD = 4,
            DAVRP = 5,
            DAVP = 6
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductCodes(Applications nApp)
        {
            return null;
        }

        #endregion

        #region Product specific helper functions

        // winTOTAL legacy wrapper functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLegacyWinTOTALProgramDir()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLegacyWinTOTALLocalAppsDir()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLegacyWinTOTALCustomerNumber()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLegacyWinTOTALUpdateNumber()
        {
            return null;
        }

        // winTOTAL legacy wrapper functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WinTotalXSiteIsValid()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DVProFeaturesEnabled(SettingsManager settingsManager)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DVProFeaturesEnabled(SettingsManager settingsManager, bool bOverrideCFG)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDVProductName()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ProductIsInstalled(Applications nApp)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductProgramDir(Applications nApp)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LaunchUADReader()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LaunchUADReader(string filepath)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadUADReader(CommonSettings commonSettings)
        {
            return false;
        }

        #endregion
    }
}
