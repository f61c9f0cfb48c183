/*
 * Holds the map wizard's settings: folder and INI paths fixed once in the static constructor,
 * per-instance options filled in by the constructors, and helpers that read and write INI keys,
 * build map file names and pick web service URLs. The static constructor derives a base folder
 * from the temp path and creates the shared folders. Every instance constructor then runs
 * CommonConstructor, which locates eldefen.ini, sets up the per-user save folder and user INI, and
 * checks each prerequisite in turn. CommonConstructor records a failing check by clearing the
 * valid flag rather than throwing, so callers test Valid after construction. INI reads that find
 * no key write the default back, so a missing key fills itself in on first use.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using eldefen.Common.Library;
using eldefen.MapWiz.Floodmaps;
using System.Collections.Generic;

namespace eldefen.MapWiz
{
    public partial class Config
    {
        /// <summary>
        /// Bit flags: each member is a distinct power of two, so modes combine with | and are
        /// tested by masking with &amp;. For example, OrderMode | EditMode is 0x11.
        /// </summary>
        [Flags]
        public enum eMapModes
        {
            OrderMode = 1,
            NetDotXMode = 2,
            CompsMode = 4,
            PictureMode = 8,		// 1000
            EditMode = 0x10,
            AnnotateMode = 0x20,
            ReplaceLocMode = 0x40,
            ReplaceFldMode = 0x80,
            AddMode = 0x100,
            AutoPlaceSubject = 0x200,
            AutoBaseMap = 0x400,
            Directions = 0x800,
        }

        /// <summary>
        /// Also bit flags. The Hashtable constructor ORs MapsAndData (8) into the flags and leaves
        /// any other bits unchanged.
        /// </summary>
        [Flags]
        public enum eStartFlags
        {
            LocMapOnly = 1,
            IDCOnly = 2,
            FldMapOnly = 4,
            MapsAndData = 8,
            SubjectMapOnly = 0x10,
            OrderMap = 0x20,
        }

        /// <summary>
        /// Numbered from 1, so default(MapType), which is 0, is not a member. GetFileTag returns an
        /// empty tag for it.
        /// </summary>
        public enum MapType
        {
            Location = 1,
            Flood = 2,
        }

        /// <summary>
        /// FileExtension maps both PNG members to ".png" and everything else to ".jpg", including
        /// values outside the enum.
        /// </summary>
        public enum FileType
        {
            PNG,
            PNG_Compressed,
            JPG,
        }

        /// <summary>
        /// MemoryFlush returns the initial value of m_nMemoryFlush, which is GarbageCollectionOnly.
        /// </summary>
        public enum MemoryFlushType
        {
            All,
            GarbageCollectionOnly,
            WorkingSetSizeOnly,
            None,
        }

        #region Progress text display

        /// <summary>
        /// Caption and step texts for the progress display, grouped by the stage of the request
        /// they describe.
        /// </summary>
        public const string kPROGRESS_MAIN_CAPTION = "Please wait while we process your request...";

        // Stage 1 (check connection and prepare Microsoft.Bing.)
        public const string kPROGRESS_CHECK_CONNECTION = "Checking Internet connection";
        public const string kPROGRESS_CONTACTING_SERVER = "Contacting an a la mode map server";
        public const string kPROGRESS_GEOCODING_PROPERTIES = "Geocoding properties";
        public const string kPROGRESS_LOADING_MAPTOOLS = "Loading map tools";

        // Stage 2 (compile map data locally to create map)
        public const string kPROGRESS_S2_INITIALIZING_VIRTUAL_EARTH = "Initializing Microsoft Bing";
        public const string kPROGRESS_S2_DOWNLOADING_LOCATIONMAP = "Downloading location map";
        public const string kPROGRESS_S2_DOWNLOADING_SUBJECTVERIFICATIONMAP = "Downloading map";
        public const string kPROGRESS_S2_ADDING_PROPERTIES = "Adding properties";
        public const string kPROGRESS_S2_LOADING_ANNOTATIONS = "Loading annotations";
        public const string kPROGRESS_S2_ADDING_SUBJECT = "Adding Subject";

        // Stage 3 (query for internet servers for additional flood and USPS data)
        public const string kPROGRESS_S3_RETRIEVE_FLOOD_INFORMATION = "Retrieving flood and census information";
        public const string kPROGRESS_S3_RETRIEVE_POSTAL_INFORMATION = "Retrieving U.S. postal service information";
        public const string kPROGRESS_S3_RETRIEVE_DRIVING_DIRECTIONS = "Retrieving driving directions";

        // Stage 4 (Downloading flood map data)
        public const string kPROGRESS_S4_CHECKING_FLOOD_COUNT = "Checking flood map count";
        public const string kPROGRESS_S4_CONTACTING_FLOOD_SERVERS = "Contacting an InterFlood server";
        public const string kPROGRESS_S4_DOWNLOADING_FLOOD_MAP = "Downloading flood map from server";

        #endregion

        #region Constants

        private const string kDefaultURL = "http://dev.virtualearth.net/mapcontrol/mapcontrol.ashx?v=6";
        /// <summary>
        /// Joined to "NUM.TXT" in GetNewLocactionMapName, giving LOCNUM.TXT and FLDNUM.TXT.
        /// </summary>
        private const string FILE_PREFIX_LOCATIONS = "LOC";
        private const string FILE_PREFIX_FLOOD = "FLD";

        #endregion

        #region Public shared members

        /// <summary>
        /// INI section names. MapOptionBool passes the literal "MapOptions", which matches
        /// INI_Section_MapOptions.
        /// </summary>
        public const string INI_Section_WintTotal = "WinTOTAL";
        public const string INI_Section_MapOptions = "MapOptions";
        public const string INI_Section_VirtualEarth = "VIRTUALEARTH";

        /// <summary>
        /// Key names inside those sections. The string is the exact key text in the INI file, so
        /// renaming a value here stops reads from finding entries saved under the old key.
        /// </summary>
        public const string INI_Value_IsBeta = "IsBeta";
        public const string INI_Value_MapStyleVE = "MapStyleVE";
        public const string INI_Value_GetDrivingDirections = "GetDrivingDirections";
        public const string INI_Value_IncludeMetaData = "IncludeMetaData";
        public const string INI_Value_MapStyleSubjectOnly = "MapStyleSubjectOnly";
        public const string INI_Value_MapZoomLevelSubjectOnly = "MapZoomLevelSubjectOnly";
        public const string INI_Value_MapTitleSubjectOnly = "MapMapTitleSubjectOnly";

        /// <summary>
        /// Key names for the start location and office address settings.
        /// </summary>
        public const string kValue_StartLocation = "StartLocation";
        public const string kValue_Local_Office = "Local Office";
        public const string kValue_UseLocalOffice = "UseLocalOffice";
        public const string kValue_Settings = "Settings";
        public const string kValue_Address = "Address";
        public const string kValue_Address_1 = "Address_1";
        public const string kValue_Address_2 = "Address_2";
        public const string kValue_City = "City";
        public const string kValue_State = "State";
        public const string kValue_Zip = "Zip";
        public const string kValue_Unit = "Unit";
        public const string kValue_Latitude = "Latitude";
        public const string kValue_Longitude = "Longitude";
        public const string kValue_Image = "Image";

        /// <summary>
        /// Folder and file names that StaticConstructor joins to the base folder taken from the
        /// temp path.
        /// </summary>
        private const string kFolder_eldefen = "eldefen";
        private const string kINI_eldefen = "eldefen.ini";
        private const string kINI_alaredun = "alaredun.ini";

        #endregion

        #region Private shared members

        /// <summary>
        /// Static paths set by StaticConstructor and shared by every Config instance.
        /// CommonConstructor may also replace mszEldefenINI.
        /// </summary>
        private static string mszPublic_eldefen;
        private static string mszPublic_INI_alaredun;
        private static string mszWinDir;
        private static string mszEldefenINI;
        private static string mszAlaRedunINI;
        private static string mszProgDir;
        private static string mszUtilsDir;
        private static string mszIconDir;
        private static string mszPsite2Path;
        /// <summary>
        /// Set by CommonConstructor to the user folder plus "MapMaker\", and extended once more by
        /// the Hashtable constructor.
        /// </summary>
        private static string mszUserSaveTempFolder;    // Object save temp folder, based on user name
        private static string mszUserINI;
        private static string mszTOCDir;
        /// <summary>
        /// Copied from Settings.UpdatesFrequency by CommonConstructor when the earlier checks
        /// passed, and exposed as WTUpdate.
        /// </summary>
        private static int mnWTUpdate;
        /// <summary>
        /// The instance that Default hands out, created on first access.
        /// </summary>
        private static Config moThis = null;
        private static Config.MemoryFlushType m_nMemoryFlush = MemoryFlushType.GarbageCollectionOnly;
        private static double mdblCustomerNum;

        /// <summary>
        /// This field is static, so every instance sees the table from the latest Hashtable
        /// constructor call that had a non-null argument.
        /// </summary>
        private static System.Collections.Hashtable m_htMapInfoX;

        #endregion

        #region Private non-shared members

        /// <summary>
        /// Set only by the double constructor and returned by CustomerNumber.
        /// </summary>
        private double mdblCustomerNumber;
        /// <summary>
        /// Valid flag. CommonConstructor sets it true at its start, and any failing setup step
        /// clears it.
        /// </summary>
        private bool mbbValid = false;
        private bool m_bIsEnterprise;
        /// <summary>
        /// Derived in the TocPath setter: true when the path does not contain "8x11".
        /// </summary>
        private bool m_bLetter;
        private bool mbHighRes = false;
        private bool mbShowComps = false;
        private bool mbShowListings = false;
        private bool mbShowRentals = false;
        private bool mbGetDrivingDirections = false;
        private bool mbUseLocalOffice = false;
        private bool mbDemoMode = false;
        private bool mbGalletecMode = false;
        private bool mbShowMetaData = false;

        private eldefen.Common.Mapping.GeoCoordinate mgcStartingLocation;
        /// <summary>
        /// The Hashtable constructor sets this to 20.32 cm on each side, converted with
        /// util.CM_toTWIPS.
        /// </summary>
        private System.Drawing.Size m_szMap;
        private eMapModes m_nMapMode;
        private eStartFlags m_nStartFlags;

        /// <summary>
        /// Path of the host configuration file, read in CommonConstructor and returned by IniPath.
        /// </summary>
        private string mszIniPath;
        /// <summary>
        /// Full path of the per-user INI used by every UserIni overload and by WriteUserIni.
        /// </summary>
        private string mszUserIniPath;
        /// <summary>
        /// Backs both TocPath and XmlPath.
        /// </summary>
        private string mszTocPath;
        /// <summary>
        /// Set only by the Hashtable constructor, under the application's startup folder.
        /// </summary>
        private string mszStartLocationIniPath;

        private string mszStartingAddress;

        private string mszMapName;
        private string mszNewMapName;

        /// <summary>
        /// Flood service credentials. The Hashtable constructor takes FloodUserID from its table.
        /// </summary>
        private string mszFloodUserID;
        private string mszFloodPassword;

        private string mszProj2000ID;

        private int mnParentWnd = -1;
        private int mnWTSource = 1;
        /// <summary>
        /// These are public, static and writable, so a change made anywhere applies to all
        /// instances.
        /// </summary>
        public static int WTVersion = 1;
        public static int WTVersionGalletec = 1;

        private bool mbIncludeMetaData = false;

        #endregion

        #region Public shared properties

        /// <summary>
        /// Runs before the first use of Config. Errors are logged and rethrown, and a rethrown
        /// exception reaches callers as TypeInitializationException, leaving the type unusable for
        /// the rest of the process.
        /// </summary>
        static Config()
        {
            MAIN.Log("Config static constructor");
            try
            {
                StaticConstructor();
            }
            catch (Exception ex)
            {
                MAIN.Log("Config static constructor", ex);
                throw;
            }
        }
        /// <summary>
        /// Fills the static path fields. All folder creation sits in one try, so a failure stops at
        /// the failing folder and is shown and logged. The method still goes on to set the icon
        /// folder and Psite2Path.
        /// </summary>
        private static void StaticConstructor()
        {
            // Removing "\Temp\" turns a temp path such as C:\Windows\Temp\ into C:\Windows, which
            // is the base for every folder below. Replace removes every occurrence, and a temp
            // path without "\Temp\" is used unchanged, trailing separator included.
            try
            {

                //Windows Vista redirect C:\Windows\Temp to C:\ProgramData\Temp
                mszWinDir = Path.GetTempPath().Replace(@"\Temp\", "");

                // The public eldefen folder may not exist, so if necessary create it
                mszPublic_eldefen = Path.Combine(mszWinDir, kFolder_eldefen);
                // Each folder is created only when missing, so repeated runs do nothing here.
                // CreateDirectory also creates any missing parent folders.
                if (false == System.IO.Directory.Exists(mszPublic_eldefen))
                {
                    System.IO.Directory.CreateDirectory(mszPublic_eldefen);
                    MAIN.Log("Created public eldefen folder in StaticConstructor: " + mszPublic_eldefen);
                }

                // The TOC folder sits inside the public folder and is checked after it.
                mszTOCDir = Path.Combine(mszPublic_eldefen, "WinTOTAL");
                if (false == System.IO.Directory.Exists(mszTOCDir))
                {
                    System.IO.Directory.CreateDirectory(mszTOCDir);
                    MAIN.Log("Created TOC folder in StaticConstructor: " + mszTOCDir);
                }

                // Remember the INI files, read from them as needed
                mszEldefenINI = Path.Combine(mszPublic_eldefen, kINI_eldefen);
                // Only the path is fixed here. The file is read later, and CommonConstructor may
                // substitute another location.
                MAIN.Log("eldefen.ini is at [" + mszEldefenINI + "]");
                mszAlaRedunINI = Path.Combine(mszPublic_eldefen, kINI_alaredun);

                // Make any supporting folders
                mszUtilsDir = Path.Combine(mszWinDir, @"eldefen\Utils");
                // The utils folder resolves inside the public eldefen folder created above.
                if (false == System.IO.Directory.Exists(mszUtilsDir))
                {
                    System.IO.Directory.CreateDirectory(mszUtilsDir);
                    MAIN.Log("Created utils folder in StaticConstructor: " + mszUtilsDir);
                }

            }
            catch (Exception ex)
            {
                // Shows and logs the error without rethrowing, so the static constructor
                // completes. Path fields not reached before the failure stay null.
                MAIN.ShowAndLogError("Create folders in Config constructor", ex);
            }
            // These two assignments sit outside the try, so they are set even when folder creation
            // failed.
            mszIconDir = ModuleInit.GetInstallRoot() + @"MapWiz\icons\";
            // Psite2Path and AlaRedunINI return the same path.
            mszPsite2Path = mszAlaRedunINI;
        }
        /// <summary>
        /// True only on a major-version-5 Windows where XPClassicMode returns false. Every other
        /// version returns false without running the WMI query.
        /// </summary>
        public static bool FixVisual()
        {
            System.OperatingSystem oOS = System.Environment.OSVersion;

            if (oOS.Version.Major != 5)
            {
                return false;
            }

            if (Config.XPClassicMode() == true)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Reads two counter files from szTempPath and joins their contents with a comma; for
        /// example, "3" and "12" give "3,12". szTempPath is concatenated directly, so it must end
        /// in a path separator. Any read failure returns the fixed pair below.
        /// </summary>
        private string GetNewLocactionMapName(string szTempPath)
        {
            Debug.Assert(szTempPath != "");
            string szLocNum;
            string szFldNum;
            try
            {
                szLocNum = System.IO.File.ReadAllText(szTempPath + FILE_PREFIX_LOCATIONS + @"NUM.TXT");
                szFldNum = System.IO.File.ReadAllText(szTempPath + FILE_PREFIX_FLOOD + @"NUM.TXT");
                return szLocNum + "," + szFldNum;
            }
            catch (Exception)
            {
                return "4,45";
            }
        }
        /// <summary>
        /// Turns null into an empty string. Any other value, including an empty one, is returned as
        /// is.
        /// </summary>
        public static string DeNull(string szValue)
        {
            if (szValue == null)
                return "";

            return szValue;
        }

        public static string FileExtension(FileType nFileType)
        {
            switch (nFileType)
            {
                case FileType.PNG:
                case FileType.PNG_Compressed:
                    return ".png";

                // default shares the JPG branch, so any unlisted value yields ".jpg".
                default:
                case FileType.JPG:
                    return ".jpg";
            }

        }

        /// <summary>
        /// Boolean read built on the string overload, which receives the default as "key=0" or
        /// "key=1". The result is false only when the returned string equals key + "=0".
        /// </summary>
        public static bool GetIniValue(string szFile, string szSection, string szKey, bool bDefault)
        {
            Debug.Assert(szFile != "");
            Debug.Assert(szKey != "");
            string szTemp = szKey + "=0";
            if (bDefault == true)
            {
                szTemp = szKey + "=1";	// default is TRUE
            }

            szTemp = GetIniValue(szFile, szSection, szKey, szTemp);
            // Example: with key "IsBeta", bDefault false and the key absent, the string overload
            // writes and returns "IsBeta=0", giving false. Any other stored text gives true.
            return !(szTemp == szKey + "=0");
        }

        /// <summary>
        /// The default is formatted with the current culture and the result parsed by Convert,
        /// which uses the same culture. A stored value that is not a number throws FormatException.
        /// </summary>
        public static double GetIniValue(string szFile, string szSection, string szKey, double dblDefault)
        {
            Debug.Assert(szKey != "");
            string szValue = dblDefault.ToString();
            string szResult = GetIniValue(szFile, szSection, szKey, szValue);
            return Convert.ToDouble(szResult);
        }

        /// <summary>
        /// Same as the double overload, but uses Convert.ToInt32. A stored number outside Int32
        /// range throws OverflowException.
        /// </summary>
        public static int GetIniValue(string szFile, string szSection, string szKey, int nDefault)
        {
            Debug.Assert(szKey != "");
            string szValue = nDefault.ToString();
            string szResult = GetIniValue(szFile, szSection, szKey, szValue);
            return Convert.ToInt32(szResult);
        }

        /// <summary>
        /// Core INI read. A null from util.GetIni is treated as a missing key: the default is
        /// written into the file and returned, so the next read finds it.
        /// </summary>
        public static string GetIniValue(string szFile, string szSection, string szKey, string szDefault)
        {
            string currentSetting = util.GetIni(szFile, szSection, szKey) as string;

            if (currentSetting == null)
            {
                //force the value back in case the section or key doesn't exist in the file
                util.WriteIni(szFile, szSection, szKey, szDefault);
                return szDefault;
            }
            return currentSetting;
        }


        #region Web Services


		/// <summary>
        /// Return IDistictive services.
        /// </summary>
        public static eldefen.MapWiz.Geocoding.IDCService GetWebService_Idc()
        {
            // Each call returns a new proxy. The URL is resolved from the current web service
            // setting at call time, and the timeout is in milliseconds.
            eldefen.MapWiz.Geocoding.IDCService oService = new eldefen.MapWiz.Geocoding.IDCService();
            oService.Url = GetServiceUrl("IDistinctiveGeocodeISAPIService");
            oService.Timeout = 300000; // 5 minutes
            return oService;
        }

        /// <summary>
        /// Return WinTOTAL web services.
        /// </summary>
        public static eldefen.MapWiz.WinTotal.WinTOTALService GetWebService_WinTotal()
        {
            // We go to WinTOTAL.dll2 for source = 1 or 2
            eldefen.MapWiz.WinTotal.WinTOTALService oService = new eldefen.MapWiz.WinTotal.WinTOTALService();
            // Same pattern as GetWebService_Idc, with a different service key.
            oService.Url = GetServiceUrl("WinTotalWebService");
            oService.Timeout = 300000; // 5 minutes
            return oService;
        }
        /// <summary>
        /// Return FloodMaps web services
        /// </summary>
        public static eldefen.MapWiz.Floodmaps.FloodMaps GetWebService_FloodMaps()
        {
            // Same pattern again, keyed by "FloodMaps".
            eldefen.MapWiz.Floodmaps.FloodMaps oService = new eldefen.MapWiz.Floodmaps.FloodMaps();
            oService.Url = GetServiceUrl("FloodMaps");
            oService.Timeout = 300000; // 5 minutes
            return oService;
        }
        /// <summary>
        /// Return the proper web service URL based on user's setting.
        ///
        /// Each application has a self-documenting section under the
        /// "WebServices" heading in alaredun.INI. The list is enumerated 
        /// in order and each section corresponds to a column in the user 
        /// selection combobox in the WinTOTAL Settings dialog. 
        /// 
        /// WinTOTAL Settings and changes to the wintotal.ini file allow the 
        /// user by selection to affect the web services URL used in eldefen.
        /// </summary>
        private static string GetServiceUrl(string ServiceName)
        {
            // Picks a section from the selected index. Index 0 reads WebServices.Hosted,
            // Urls.Count + 1 reads WebServices.Custom, and values in between read the section
            // named Urls[nIndex - 1]. For example, with Urls = {"A", "B"}, index 2 reads
            // WebServices.B and index 3 reads WebServices.Custom. Each lookup is keyed by
            // ServiceName and falls back to the local default.
            eldefen.Common.Library.WintotalSettings Settings = new eldefen.Common.Library.WintotalSettings();
            // Get the currently selected ordinal
            int nIndex = Settings.WebServiceIndex;
            string szSectionName = "WebServices";
            // Get an array of all of the possible URLs for all of the services
            List<string> Urls = ScriptControl.Common.Config.OptionalWebServiceUrls();
            // Negative indexes select no section and fall through to the final return.
            if (nIndex < 0)
            {
                // These are basically "invalid" indexes, indexes that can't be used to actually select a URL
                // "Use Default URL"
                // "Use custom URL in BaseURL="
                // the last one is the blank filler used for formatting purposes in the WinTOTAL settings window
            }
            else if (nIndex == 0)
            {
                return attributes.GetValue(ScriptControl.Common.Config.WebLocationsFile, szSectionName + ".Hosted", ServiceName, "http://localhost/");
            }
            else if (nIndex == Urls.Count + 1)
            {
                //Use custom URL
                //BaseURL = is the first web service in the INI file
                return attributes.GetValue(ScriptControl.Common.Config.WebLocationsFile, szSectionName + ".Custom", ServiceName, "http://localhost/");
            }
            else
            {
                //another section corresponds to The URL
                return attributes.GetValue(ScriptControl.Common.Config.WebLocationsFile, szSectionName + "." + Urls[nIndex - 1], ServiceName, "http://localhost/");
            }

            // Reached only from the negative-index branch; every other branch returns earlier.
            return "http://localhost/";
        }
        /// <summary>
        /// Virtual Earth web services.
        /// </summary>
        public static string GetWebURL_VirtualEarth()
        {
            // Uses the same index-based lookup as the service factories.
            return GetServiceUrl("VirtualEarthLive");
        }
        #endregion

        public static string IconDir
        {
            get { return mszIconDir; }
        }

        public static int WTUpdate
        {
            get { return mnWTUpdate; }
        }

        public static string ProgDir
        {
            get { return mszProgDir; }
        }

        public static string Psite2Path
        {
            get { return mszPsite2Path; }
        }

        /// <summary>
        /// Returns the public base folder created in StaticConstructor.
        /// </summary>
        public static string Public_File_eldefen
        {
            get { return mszPublic_eldefen; }
        }


        public static string Public_INI_alaredun
        {
            get { return mszPublic_INI_alaredun; }
        }

        public static string UtilsDir
        {
            get { return mszUtilsDir; }
        }

        /// <summary>
        /// Same path as EldefenINI, including any substitute found by CommonConstructor.
        /// </summary>
        public static string MapStylesINI
        {
            get { return mszEldefenINI; }
        }

        /// <summary>
        /// Null until a constructor has run, since only instance setup assigns the folder.
        /// </summary>
        public static string UserSaveTempFolder
        {
            get { return Config.mszUserSaveTempFolder; }
        }

        #endregion

        #region Public shared methods

        /// <summary>
        /// Thin wrapper over util.WriteIni. Debug.Assert fires only in debug builds, so release
        /// builds pass empty arguments through.
        /// </summary>
        public static void WriteIniStringEx(string szFile, string szSection, string szKey, string szValue)
        {
            Debug.Assert(szFile != "");
            Debug.Assert(szKey != "");
            Debug.Assert(szValue != "");

            util.WriteIni(szFile, szSection, szKey, szValue);
        }

        /// <summary>
        /// Unpacks a color stored as 0x00BBGGRR: the low byte is red, the next green, the next
        /// blue, and the top byte is ignored. For example, 0x123456 gives R=0x56, G=0x34, B=0x12.
        /// </summary>
        public static Color XlatFromWTColor(int color)
        {
            return Color.FromArgb(color & 0xFF, ((color & 0xFF00) >> 8), ((color & 0xFF0000) >> 16));
        }

        /// <summary>
        /// Inverse of XlatFromWTColor. Alpha is dropped, so Color.FromArgb(128, 255, 0, 0) becomes
        /// 0x0000FF and reads back fully opaque.
        /// </summary>
        public static int XlatToWTColor(Color color)
        {
            int n = 0;
            n = color.R;
            n |= ((int)color.G) << 8;
            n |= ((int)color.B) << 16;
            return n;
        }

        #region XML

        /// <summary>
        /// Attribute and node helpers for XmlNode trees. The AddAttribute overloads write values as
        /// strings, and the matching SafeGetAttribute readers parse them back.
        /// </summary>
        public class XML
        {
            #region Public Methods

            /// <summary>
            /// Formats with the current culture, the same culture SafeGetAttributeDouble parses
            /// with.
            /// </summary>
            internal static void AddAttribute(XmlNode oNode, string AttributeName, double AttributeValue)
            {
                AddAttribute(oNode, AttributeName, AttributeValue.ToString());
            }

            /// <summary>
            /// The attribute is created by the node's owner document and appended, so the node must
            /// belong to a document and have an attribute collection, as elements do.
            /// </summary>
            internal static void AddAttribute(XmlNode oNode, string AttributeName, string AttributeValue)
            {
                XmlAttribute oAttribute = oNode.OwnerDocument.CreateAttribute(AttributeName);
                oAttribute.Value = AttributeValue;
                oNode.Attributes.Append(oAttribute);
            }

            internal static void AddAttribute(XmlNode oNode, string AttributeName, bool AttributeValue)
            {
                // Booleans are stored as "1" or "0", the form SafeGetAttributeBool reads back.
                AddAttribute(oNode, AttributeName, ((int)(AttributeValue ? 1 : 0)).ToString());
            }

            /// <summary>
            /// Uses DateTime.ToString, so the text follows the current culture.
            /// </summary>
            internal static void AddAttribute(XmlElement oElement, string AttributeName, DateTime AttributeValue)
            {
                XmlAttribute oAttribute;

                oAttribute = oElement.OwnerDocument.CreateAttribute(AttributeName);
                oAttribute.Value = AttributeValue.ToString();
                oElement.Attributes.Append(oAttribute);
            }

            internal static void AddAttribute(XmlNode oNode, string AttributeName, int AttributeValue)
            {
                AddAttribute(oNode, AttributeName, AttributeValue.ToString());
            }

            /// <summary>
            /// Returns the default only when the attribute is absent. A present attribute is true
            /// only when its value is exactly "1", so "true" or "-1" read as false.
            /// </summary>
            public static bool SafeGetAttributeBool(XmlNode node, string strAttribute, bool bDefault)
            {
                XmlAttribute oAttribute = node.Attributes[strAttribute];
                if (oAttribute == null)
                    return bDefault;

                return (oAttribute.Value == "1");
            }

            public static double SafeGetAttributeDouble(XmlNode node, string strAttribute, double dblDefault)
            {
                XmlAttribute oAttribute = node.Attributes[strAttribute];
                if (oAttribute == null)
                    return dblDefault;

                return Convert.ToDouble(oAttribute.Value);
            }

            /// <summary>
            /// Reads as double and narrows to float, so values beyond float range become infinity.
            /// </summary>
            public static float SafeGetAttributeFloat(XmlNode node, string strAttribute, float fDefault)
            {
                return (float)Config.XML.SafeGetAttributeDouble(node, strAttribute, (double)fDefault);
            }

            /// <summary>
            /// Like the double reader but with Convert.ToInt32, so a value such as "1.5" throws
            /// FormatException.
            /// </summary>
            public static int SafeGetAttributeInt(XmlNode node, string strAttribute, int nDefault)
            {
                XmlAttribute oAttribute = node.Attributes[strAttribute];
                if (oAttribute == null)
                    return nDefault;

                return Convert.ToInt32(oAttribute.Value);
            }

            /// <summary>
            /// A missing attribute reads as an empty string. Use the three-argument overload to
            /// tell a missing attribute from an empty one.
            /// </summary>
            public static string SafeGetAttribute(XmlNode node, string szAttribute)
            {
                XmlAttribute nodeAttribute = node.Attributes[szAttribute];
                if (nodeAttribute == null)
                    return "";

                return nodeAttribute.Value;
            }

            public static string SafeGetAttribute(XmlNode node, string szAttribute, string szDefault)
            {
                XmlAttribute nodeAttribute = node.Attributes[szAttribute];
                if (nodeAttribute == null)
                    return szDefault;

                return nodeAttribute.Value;
            }

            /// <summary>
            /// strNodeName is an XPath query relative to nodeParent, so the first match is
            /// returned. When nothing matches, a new element with that name is appended.
            /// </summary>
            public static XmlNode GetOrCreateXmlNode(XmlNode nodeParent, string strNodeName)
            {
                XmlNode nodeChild = nodeParent.SelectSingleNode(strNodeName);
                if (nodeChild != null)
                    return nodeChild;

                return CreateXmlNode(nodeParent, strNodeName);
            }

            /// <summary>
            /// Always appends a new element with no namespace, even when one with the same name
            /// already exists.
            /// </summary>
            public static XmlNode CreateXmlNode(XmlNode nodeParent, string strNodeName)
            {
                XmlNode nodeChild = nodeParent.AppendChild(nodeParent.OwnerDocument.CreateNode(XmlNodeType.Element, strNodeName, ""));
                return nodeChild;
            }

            #endregion
        }

        #endregion

        public static Config.MemoryFlushType MemoryFlush
        {
            get { return m_nMemoryFlush; }
        }

        #region Private shared methods

        /// <summary>
        /// XORs each ASCII byte of szPlain with the key byte at the same position modulo the key
        /// length. With a two-character key, for example, the third character is combined with the
        /// first key byte again. Keys shorter than two characters return the input unchanged, and
        /// non-ASCII characters become '?' when encoded.
        /// </summary>
        private string EncryptAscii(string szPlain, string szKey)
        {
            byte[] ciphertext;
            int nCount;
            byte[] plaintext;
            byte[] nKey;
            int i;
            int nPosition;

            plaintext = new byte[szPlain.Length];
            ciphertext = new byte[plaintext.Length];
            plaintext = System.Text.Encoding.ASCII.GetBytes(szPlain);

            nKey = new byte[szKey.Length];
            nKey = System.Text.Encoding.ASCII.GetBytes(szKey);

            // Checked after encoding, so the short-key case still returns szPlain untouched.
            if (szKey.Length < 2)
                return szPlain;

            nCount = plaintext.Length - 1;
            for (i = 0; i <= nCount; ++i)
            {
                nPosition = i % szKey.Length;
                // For ASCII input both bytes are below 128, so the result is too, and GetString
                // maps it back one to one. Example: 0x41 XOR 0x03 is 0x42.
                ciphertext[i] = (byte)((uint)plaintext[i] ^ (uint)nKey[nPosition]);
            }

            return System.Text.Encoding.ASCII.GetString(ciphertext);
        }

        /// <summary>
        /// Performs the same operation as EncryptAscii. XOR with the same key undoes itself, so
        /// DecryptAscii(EncryptAscii(s, k), k) returns s for ASCII text and keys of two or more
        /// characters.
        /// </summary>
        private string DecryptAscii(string strCrypt, string szKey)
        {
            string szPlain;
            byte[] plainbytes;
            byte[] ciphertext;
            byte[] nKey;
            int nCount;
            int i;
            int nPosition;
            string szTemp;

            szTemp = strCrypt;
            plainbytes = new byte[szTemp.Length];
            ciphertext = new byte[plainbytes.Length];
            plainbytes = System.Text.Encoding.ASCII.GetBytes(szTemp);

            nKey = new byte[szKey.Length];
            nKey = System.Text.Encoding.ASCII.GetBytes(szKey);

            if (szKey.Length < 2)
            {
                szPlain = szTemp;
            }
            else
            {
                nCount = plainbytes.Length - 1;
                for (i = 0; i <= nCount; ++i)
                {
                    nPosition = i % szKey.Length;
                    ciphertext[i] = (byte)((uint)plainbytes[i] ^ (uint)nKey[nPosition]);
                }

                szPlain = System.Text.Encoding.ASCII.GetString(ciphertext);
            }

            return szPlain;
        }

        /// <summary>
        /// Returns the tag that the Map_*FileName builders place between the map name and the
        /// extension. Any value other than Flood or Location gets no tag.
        /// </summary>
        private string GetFileTag(MapType nMapType)
        {
            switch (nMapType)
            {
                case MapType.Flood:
                    return "flood";

                case MapType.Location:
                    return "locmap";
            }

            return "";
        }

        /// <summary>
        /// True only for Windows version 5.0.
        /// </summary>
        public static bool Windows2000()
        {
            System.OperatingSystem oOS = System.Environment.OSVersion;

            if (oOS.Version.Major != 5)
                return false;

            if (oOS.Version.Minor != 0)
                return false;

            return true;
        }


        /// <summary>
        /// Converts to the -1/0 boolean convention used by Visual Basic and COM.
        /// </summary>
        public static int XlatToVBBool(bool b)
        {
            return b ? -1 : 0;
        }

        /// <summary>
        /// Runs a WMI query for operating systems whose caption matches Microsoft…Windows…XP. It
        /// returns false as soon as a matching object has a property named Version, and true when
        /// nothing matches, so non-XP systems return true.
        /// </summary>
        public static bool XPClassicMode()
        {

            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem WHERE (Caption like '%Microsoft%Windows%XP%')");

            foreach (ManagementObject obj in searcher.Get())
            {

                foreach (PropertyData data in obj.Properties)
                {

                    if (data.Name == "Version")
                    {

                        return false;

                    }

                }

            }
            return true;
        }


        #endregion

        /// <summary>
        /// Lazily created shared instance. The first access runs the string constructor, and later
        /// accesses return the same object.
        /// </summary>
        public static Config Default
        {
            get
            {
                if (moThis == null)
                {
                    moThis = new Config("c:\\temp\\mapwiz.ini");
                }
                return moThis;
            }
        }

        #endregion

        #region Public shared properties

        // Get data from the eldefen.INI file, both local and public
        public static string TOCDir
        {
            get { return Config.mszTOCDir; }
        }

        public static string EldefenINI
        {
            get { return Config.mszEldefenINI; }
        }

        public static string AlaRedunINI
        {
            get { return Config.mszAlaRedunINI; }
        }

        /// <summary>
        /// Non-short-circuit | of the two mode properties: true when either CompsMode or
        /// NetDotXMode is true.
        /// </summary>
        public bool CenterOnSubject
        {
            get { return CompsMode | NetDotXMode; }
        }

        public double CustomerNumber
        {
            get { return mdblCustomerNumber; }
        }

        public bool DoGetDrivingDirections()
        {
            Debug.Assert(Directory != "");

            string szDrivingDir = Directory + "Directions.xml";
            if (util.FileExists(szDrivingDir) == false)
            {
                // No subject? Worthless request.
                if (HasSubject == false)
                    return false;
                return false;
            }

            return true;
        }

        public string FloodUserID
        {
            get { return mszFloodUserID; }
            set { mszFloodUserID = value; }
        }

        public string FloodPassword
        {
            get { return mszFloodPassword; }
            set { mszFloodPassword = value; }
        }

        public bool GetDrivingDirections
        {
            get { return mbGetDrivingDirections; }
            set { mbGetDrivingDirections = value; }
        }

        public bool IncludeMetaData
        {
            get { return mbIncludeMetaData; }
            set { mbIncludeMetaData = value; }
        }


        public bool HighRes
        {
            get { return mbHighRes; }
        }

        public bool IsEnterprise
        {
            get { return m_bIsEnterprise; }
        }

        public string IniPath
        {
            get { return mszIniPath; }
        }

        public bool LetterSize
        {
            get { return m_bLetter; }
        }

        public eMapModes MapMode
        {
            get { return m_nMapMode; }
        }

        /// <summary>
        /// Builds Directory, a backslash, MapName and the extension, with no map-type tag; for
        /// example, MapName "A12" with JPG gives Directory\A12.jpg.
        /// </summary>
        public string Map_BaseFileName(MapType nMapType, FileType nFileType)
        {
            return Directory + @"\" + MapName + FileExtension(nFileType);
        }

        public string Map_FlatFileName(MapType nMapType, FileType nFileType)
        {
            // Adds the type tag: MapName "A12" with Flood and PNG_Compressed gives
            // Directory\A12flood.png.
            return Directory + @"\" + MapName + GetFileTag(nMapType) + FileExtension(nFileType);
        }

        /// <summary>
        /// Same as Map_FlatFileName but uses NewMapName.
        /// </summary>
        public string Map_NewFlatFileName(MapType nMapType, FileType nFileType)
        {
            return Directory + @"\" + NewMapName + GetFileTag(nMapType) + FileExtension(nFileType);
        }

        /// <summary>
        /// XML side file of the same map; for example, Directory\A12locmap.xml for a location map.
        /// </summary>
        public string Map_XmlFileName(MapType nMapType)
        {
            return Directory + @"\" + MapName + GetFileTag(nMapType) + ".xml";
        }

        public string Map_NewXmlFileName(MapType nMapType)
        {
            return Directory + @"\" + NewMapName + GetFileTag(nMapType) + ".xml";
        }

        public string MapName
        {
            get { return mszMapName; }
            set { mszMapName = value; }
        }

        public string NewMapName
        {
            get
            {
                return mszNewMapName;
            }
        }

        public bool MapOptionBool(string szKey)
        {
            return MapOptionBool(szKey, false);
        }

        /// <summary>
        /// Reads the MapOptions section of eldefen.ini through GetIniValue. A missing key is
        /// written back in the "key=0" or "key=1" form and read as that overload describes.
        /// </summary>
        public bool MapOptionBool(string szKey, bool bDefault)
        {
            Debug.Assert(EldefenINI != "");
            Debug.Assert(szKey != "");

            return Config.GetIniValue(EldefenINI, "MapOptions", szKey, bDefault);
        }

        public Color MapOptionColor(string szKey, Color oDefault)
        {
            return oDefault;
        }

        public double MapOptionDouble(string szKey, double dbDefault)
        {
            return dbDefault;
        }

        public int MapOptionInt(string szKey, int nDefault)
        {
            return nDefault;
        }

        public string MapOptionString(string szKey, string strDefault)
        {
            return strDefault;
        }

        public Size MapSize
        {
            get { return m_szMap; }
            set { m_szMap = value; }
        }

        public int ParentWnd
        {
            get { return mnParentWnd; }
        }

        public string Proj2000ID
        {
            get
            {
                return mszProj2000ID;
            }
        }

        public eStartFlags StartFlags
        {
            get { return m_nStartFlags; }
        }

        public string StartingAddress1
        {
            get { return mszStartingAddress; }
            set { mszStartingAddress = value; }
        }

        public eldefen.Common.Mapping.GeoCoordinate StartingLocation
        {
            get { return mgcStartingLocation; }
            set { mgcStartingLocation = value; }
        }

        public string StartingLocationIniPath
        {
            get { return mszStartLocationIniPath; }
        }


        public bool ShowProperty(PropAddrBase.PropAddrType nPropertyType)
        {
            Debug.Assert(EldefenINI != "");
            return false;
        }

        /// <summary>
        /// Setting the path also recomputes LetterSize.
        /// </summary>
        public string TocPath
        {
            get { return mszTocPath; }
            set
            {
                mszTocPath = value;
                // True when "8x11" does not occur in the path: "toc_8x11.xml" gives false and
                // "toc_a4.xml" gives true. A null value throws NullReferenceException.
                m_bLetter = -1 == mszTocPath.IndexOf("8x11");
            }
        }

        public string UserIniPath
        {
            get { return mszUserIniPath; }
            set { mszUserIniPath = value; }
        }

        public bool DemoMode
        {
            get { return mbDemoMode; }
        }

        public bool GalletecMode { get { return mbGalletecMode; } }
        /// <summary>
        /// Returns a new Font on each read, which the caller owns and should dispose.
        /// </summary>
        public Font GalletecLabelFont
        {
            get
            {
                return new Font("Arial", 10, FontStyle.Bold);
            }
        }
        public Color GalletecPodBackColor
        {
            get
            {
                return Color.White;
            }
        }
        public Color GalletecFormBackColor
        {
            get
            {
                return Color.White;
            }
        }

        public bool ShowMetaData
        {
            get { return mbShowMetaData; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// True only when the stored string is exactly "1". The default is passed as "1" or "0", so
        /// a missing key is written in that form.
        /// </summary>
        public bool UserIni(string szSection, string szKey, bool bDefault)
        {
            string szValue = bDefault ? "1" : "0";

            if ("1" == UserIni(szSection, szKey, szValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A stored value that does not parse as Int32 is overwritten in the user INI with the
        /// default, and the default is returned. A bad value is therefore repaired by the first
        /// read.
        /// </summary>
        public int UserIni(string szSection, string szKey, int nDefault)
        {
            string szDefault = nDefault.ToString();
            string szValue = UserIni(szSection, szKey, szDefault);

            try
            {
                return Convert.ToInt32(szValue);
            }
            catch
            {
                WriteUserIni(szSection, szKey, szDefault);
                return nDefault;
            }
        }

        public string UserIni(string szSection, string szKey)
        {
            return UserIni(szSection, szKey, "");
        }

        /// <summary>
        /// Reads the user INI, writing the default back for a missing key. A value of the form
        /// "enc:" + marker + payload + marker is unwrapped and passed to HashHelper.DecryptString.
        /// Anything else is returned as stored.
        /// </summary>
        public string UserIni(string szSection, string szKey, string szDefault)
        {
            string currentSetting = util.GetIni(mszUserIniPath, szSection, szKey) as string;

            if (currentSetting == null)
            {
                //force the value back in case the section or key doesn't exist in the file
                util.WriteIni(mszUserIniPath, szSection, szKey, szDefault);
                return szDefault;
            }

            //if it begins with enc : and ends with the same character
            if (currentSetting.StartsWith("enc:") && currentSetting.EndsWith(currentSetting.Substring(4, 1)))
            {
                // The marker is the fifth character. Dropping five leading characters ("enc:" plus
                // the marker) and one trailing character leaves the payload; for example,
                // "enc:#xyz#" (9 characters) gives Substring(5, 3), which is "xyz".
                string cleaned = HashHelper.DecryptString(currentSetting.Substring(5, currentSetting.Length - 6), "");
                return cleaned;
            }
            return currentSetting;
        }

        /// <summary>
        /// Returns, but does not write, the wrapped form that UserIni unwraps. The value is read
        /// through UserIni first, so an already-wrapped entry is decrypted before being wrapped
        /// again, and a missing key stores szDefault in plain form.
        /// </summary>
        public string UserIniEncrypted(string szSection, string szKey, string szDefault)
        {
            string result = UserIni(szSection, szKey, szDefault);

            // Random.Next(33, 127) excludes its upper bound, so the marker is a printable
            // character from '!' to '~'.
            string xor = ((char)new Random().Next(33, 127)).ToString();
            //make sure that the xored character isn't the same as our suffix:
            while (xor == "%")
            {
                xor = ((char)new Random().Next(33, 127)).ToString();
            }
            //short encryption scheme so that the password is unreadable:
            return "enc:" + xor + HashHelper.EncryptString(result, "") + xor;
        }

        public bool UseLocalOffice
        {
            get { return mbUseLocalOffice; }
            set { mbUseLocalOffice = value; }
        }

        /// <summary>
        /// Read after construction to decide whether the program can run; see mbbValid.
        /// </summary>
        public bool Valid
        {
            get { return mbbValid; }
        }

        /// <summary>
        /// Writes to the shared eldefen.ini, not the user INI.
        /// </summary>
        public void WriteConfig(string szSection, string szKey, string szValue)
        {
            Debug.Assert(szSection != "");
            Debug.Assert(szKey != "");
            Debug.Assert(szValue != "");

            util.WriteIni(mszEldefenINI, szSection, szKey, szValue);
        }

        /// <summary>
        /// Needs the user INI path, which the constructors set. The asserts fire only in debug
        /// builds.
        /// </summary>
        public void WriteUserIni(string szSection, string szKey, string szValue)
        {
            Debug.Assert(szSection != "");
            Debug.Assert(szKey != "");
            Debug.Assert(szValue != "");
            Debug.Assert(mszUserIniPath != "");
            util.WriteIni(mszUserIniPath, szSection, szKey, szValue);
        }


        public int WTSource
        {
            get { return mnWTSource; }
            set { mnWTSource = value; }
        }

        /// <summary>
        /// Returns the same field as TocPath.
        /// </summary>
        public string XmlPath
        {
            get { return mszTocPath; }
        }

        #endregion

        #region Public non-shared constructors

        /// <summary>
        /// Runs the shared setup, then stores the customer number and sets Valid to true, which
        /// overrides any failure CommonConstructor recorded.
        /// </summary>
        public Config(double dCustomerNumber)
        {
            // Get the customer number booby-tagged with the call
            this.CommonConstructor();
            mdblCustomerNumber = dCustomerNumber;

            this.mbbValid = true;

        }

        // MapMaker mode
        public Config(System.Collections.Hashtable htMapInfoX)
        {
            // MapWiz is called from MapMaker, so save off this info for when it's time to return a .MMX file to MapMaker
            if (htMapInfoX != null)
            {
                // A null table leaves any earlier table in the static field in place.
                m_htMapInfoX = htMapInfoX;
            }

            // Shared setup runs after the table is stored and fills the user folder that the next
            // lines extend.
            this.CommonConstructor();

            // Get setting from the INI file
            mszStartLocationIniPath = Application.StartupPath;
            // The start-location INI lives under the application's startup folder, not the user
            // folder.
            mszStartLocationIniPath += @"\Resources\Images\Comps\FirstCompLatLon.ini";

            // CommonConstructor already ended the folder with "MapMaker\", so this adds a second
            // level, such as UserDir\MapMaker\MapMaker\, and creates it if missing.
            mszUserSaveTempFolder += "MapMaker" + "\\";
            if (false == System.IO.Directory.Exists(mszUserSaveTempFolder))
            {
                System.IO.Directory.CreateDirectory(mszUserSaveTempFolder);
                util.Log("Created temp(user) folder in Config(htMapInfoX)): " + mszUserSaveTempFolder);
            }

            Debug.Assert(System.IO.Directory.Exists(mszUserSaveTempFolder));

            // Replaces the user INI chosen in CommonConstructor with eldefen.ini inside this
            // folder. Every UserIni read and write from this instance then uses it.
            mszUserINI = mszUserSaveTempFolder + kINI_eldefen;
            mszUserIniPath = mszUserINI;
            util.Log("eldeFen.INI (MapMaker) (user): " + mszUserINI + " path was [" + mszEldefenINI + "]");

            StartAndSavePath();

            // 20.32 cm is 8 inches, so the map is a square of that size expressed in twips.
            m_szMap = new Size(util.CM_toTWIPS(20.32M), util.CM_toTWIPS(20.32M));

            // Set after the folder and INI steps, so it overrides any failure CommonConstructor
            // recorded.
            mbbValid = true;    // It's all good

            m_nStartFlags |= eStartFlags.MapsAndData;

            // Casting a missing key gives null, and a non-string value in the table throws
            // InvalidCastException.
            mszMapName = (string)htMapInfoX["MapName"];
            mszFloodUserID = (string)htMapInfoX["FloodUserID"];
        }

        /// <summary>
        /// Runs only the shared setup.
        /// </summary>
        public Config(string strIniPath)
        {
            this.CommonConstructor();
        }

        /// <summary>
        /// Shared setup used by every constructor. Steps run in order: locate eldefen.ini and set
        /// up the user folder and INI, then read the host config path. Only if both succeeded does
        /// it record the supported file version and read the update frequency. A GDI+ probe
        /// follows, and finally the starting address is read from the user INI. Each failing step
        /// clears mbbValid and logs instead of throwing.
        /// </summary>
        private void CommonConstructor()
        {
            // The static constructor has always run before any instance is built, so this checks
            // that it produced a base folder.
            Debug.Assert(mszWinDir != "", "Constructor should have been called - mszWinDir");

            //At start, mbbValid should be true and hence program should run.
            //If not found false is set to message in Main.cs.
            mbbValid = true;
            #region eldefen.ini

            // Logs the entry assembly's version for diagnostics.
            AssemblyInfo info = new AssemblyInfo(System.Reflection.Assembly.GetEntryAssembly());
            util.Log(string.Format("Running with version {0}", info.Version));


            try
            {
                // Build the filepaths
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(mszEldefenINI));

                if (!File.Exists(mszEldefenINI))
                {
                    // When eldefen.ini is not in the public folder, the static path is replaced
                    // by the first file of that name found anywhere under PublicDir. Every later
                    // use of EldefenINI or MapStylesINI sees the new path. If no file is found,
                    // First throws InvalidOperationException, which the catch below turns into an
                    // invalid Config.
                    mszEldefenINI = System.IO.Directory.GetFiles(ScriptControl.Common.Config.PublicDir, kINI_eldefen, SearchOption.AllDirectories).First();
                }
                util.Log("eldeFen.INI (public): " + mszEldefenINI);

                // The per-user folder is the shared user directory plus "MapMaker\".
                mszUserSaveTempFolder = ScriptControl.Common.Config.UserDir;
                mszUserSaveTempFolder += "MapMaker" + "\\";
                if (false == System.IO.Directory.Exists(mszUserSaveTempFolder))
                {
                    System.IO.Directory.CreateDirectory(mszUserSaveTempFolder);
                    util.Log("Created file(user) folder in Config(szUserName): " + mszUserSaveTempFolder);
                }

                Debug.Assert(System.IO.Directory.Exists(mszUserSaveTempFolder));

                // The INI name comes from attributes.GetValue, with mszAlaRedunINI passed last.
                // Path.Combine returns the name unchanged when it is already rooted; otherwise it
                // places it in the user folder.
                mszUserINI = attributes.GetValue("ALA_REDUN", "OPTIONAL", "mapwiz.ini", mszAlaRedunINI);
                // A file name without a folder (the default) is in the user's save folder.
                mszUserIniPath = Path.Combine(mszUserSaveTempFolder, mszUserINI);

                util.Log("Object Save (user): " + mszUserSaveTempFolder + " path was " + mszUserINI);
                util.Log("eldeFen.INI (user): " + mszUserINI + " path was [" + mszEldefenINI + "]");
            }
            catch (System.Exception e)
            {
                // A failure anywhere in this block skips its remaining assignments and marks the
                // instance invalid. The message is also appended to mapwiz_error.txt in the base
                // folder.
                mbbValid = false;
                string st;
                st = "Ini Error: " + e.Message;
                util.Log(st);
                File.AppendAllText(Path.Combine(mszWinDir, "mapwiz_error.txt"), st);
            }
            #endregion
            #region wintotal.ini

            string errorMsg;
            try
            {
                // Get the properly-formated INI path
                this.mszIniPath = ScriptControl.Common.Config.WinTOTALConfigFile;
                util.Log("wintotal.ini:    " + this.mszIniPath);
            }
            catch (System.Exception e)
            {
                // A failure here also marks the instance invalid, which skips the two
                // mbbValid-gated blocks below.
                mbbValid = false;
                errorMsg = "Ini Error: " + e.Message;
                util.Log("Config.cs", "wintotal.ini Ini Error", errorMsg);
                // Same file as the eldefen.ini error above.
                File.AppendAllText(Path.Combine(mszWinDir, "mapwiz_error.txt"), errorMsg);
            }


            #endregion
            #region publicLACS.ini
            // Written only when both INI steps succeeded.
            if (mbbValid)
            {
                // Let WinTOTAL know we support version 5
                util.WriteIni(eldefen.Common.Config.PublicLACSINI, "SUPPORTED_FILE_VERSIONS", "MAPWIZ", (5).ToString());		//  L2012
            }
            #endregion
            #region Settings

            // Also gated on validity. mnWTUpdate is static, so the most recently constructed valid
            // instance sets it for all.
            if (mbbValid)
            {
                eldefen.Common.Library.Settings Settings = new eldefen.Common.Library.Settings();
                mnWTUpdate = Settings.UpdatesFrequency;
            }
            #endregion
            #region Gdi Plus
            // Probes GDI+ by creating a small 24-bit bitmap and a Graphics with anti-aliasing and
            // ClearType text. Any exception marks the instance invalid, and the probe runs even
            // when earlier steps already failed.
            try
            {
                // Test for GDIplus .dll
                System.Drawing.Bitmap oBitmap = new System.Drawing.Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                System.Drawing.Graphics oGraphics = System.Drawing.Graphics.FromImage(oBitmap);
                oGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                oBitmap.Dispose();
                oGraphics.Dispose();
            }
            catch (System.Exception exc)
            {
                util.Log(@"Config\\CommonConstructor(): Error: " + exc.Message + " - Unable to instantiate GDI Plus!");
                mbbValid = false;
            }
            #endregion

            // Read through UserIni, so a missing key is written as empty and an "enc:" value is
            // decrypted.
            mszStartingAddress = this.UserIni(eldefen.Common.Config.DefaultSection, "StartingAddress1", "");
            MBBValid_Update();
        }

        #endregion
    }
}
