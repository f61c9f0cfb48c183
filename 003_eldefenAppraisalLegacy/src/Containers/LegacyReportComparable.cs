using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a comparable in a legacy report.  It contains all the comparable CFN field data.
    /// </summary>
    public class LegacyReportComparable {
        /// <summary>
        /// Num is a string. Sorting comps by it compares text, not numbers, so "10" comes before
        /// "2".
        /// </summary>
        string strNum;
        string strAddress;
        /// <summary>
        /// Nothing here checks that Photo matches Num. Whoever sets them must keep the two in step.
        /// </summary>
        string strPhoto;
        /// <summary>
        /// Latitude and Longitude are kept as text. No numeric range check applies, and values keep
        /// the precision and format they were read with.
        /// </summary>
        string strLatitude;
        string strLongitude;
        /// <summary>
        /// GeoMatch is stored as given and is null until set.
        /// </summary>
        string strGeoMatch;
        string strCompDataFile;
        List<string> m_lstCompArrayData;
        Dictionary<string, string> m_dctDetailViewValues;

        /// <summary>
        /// Sets the comparable's comp data file.
        /// </summary>
        public string CompDataFile {
            set {
            }
        }

        /// <summary>
        /// The comparable's number.
        /// </summary>
        public string Num {
            // Num is null until assigned. Any check that a comp has a number must happen in the
            // caller.
            get {
                return strNum;
            }

            set {
                strNum = value;
            }
        }

        /// <summary>
        /// The comparable's address
        /// </summary>
        public string Address {
            get {
                return strAddress;
            }

            set {
                strAddress = value;
            }
        }

        /// <summary>
        /// The sketch photo filename ID that matches the comp number
        /// </summary>
        public string Photo {
            get {
                return strPhoto;
            }

            set {
                strPhoto = value;
            }
        }

        /// <summary>
        /// The comparable's longitude
        /// </summary>
        public string Longitude {
            get {
                return strLongitude;
            }

            set {
                strLongitude = value;
            }
        }

        /// <summary>
        /// The comparable's latitude
        /// </summary>
        public string Latitude {
            get {
                return strLatitude;
            }

            set {
                strLatitude = value;
            }
        }

        /// <summary>
        /// The legacy report's geomatch ID
        /// </summary>
        public string GeoMatch {
            get {
                return strGeoMatch;
            }

            set {
                strGeoMatch = value;
            }
        }

        /// <summary>
        /// Gets the comparable's comp array data.
        /// </summary>
        public List<string> CompArrayData {
            get {
                return null;
            }
        }

        /// <summary>
        /// Gets the comparable's detail view values.
        /// </summary>
        public Dictionary<string, string> DetailViewValues {
            get {
                return null;
            }
        }

        /// <summary>
        /// Stores all CFN field data and Detail View values for all comparables.
        /// </summary>
        /// <param name="lstCfnFields">List(of String) - The list of CFN fields to load</param>
        /// <param name="settingsManager">SettingsManager - The current user settings</param>
        /// <param name="isCommercial">Whether the report is commercial or not</param>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void LoadCfnAndDetailViewFieldNames(List<string> lstCfnFields, SettingsManager settingsManager, bool isCommercial) {
        }

        /// <summary>
        /// Load individual comparables with their according CFN field data
        /// </summary>
        /// <param name="lstCfnFields">List(of String) - List of all CFN fields</param>
        /// <param name="lstDetailViewFields">List(of String) - List of all detail view fields</param>
        [MethodImpl(MethodImplOptions.NoInlining)] public void ReadCompDataFile(List<string> lstCfnFields, List<string> lstDetailViewFields, int nNumComps) {
        }

        /// <summary>
        /// Saves the XCiteMap with the passed parameters as a key values pairs
        /// </summary>
        /// <param name="dctKeyValuePairs">Dictionary(of String, String) - The xml child node key value pairs of the CXE file</param>
        /// <param name="strTargetFile">String - The directory and filename to save the file to</param>
        /// <param name="strSourceVer">String - Version of the imported source file</param>
        /// <param name="strPropType">String - Property Type</param>
        /// <param name="strMajor">String - Major Report Type</param>
        /// <returns>Boolean - Whether the file was saved successfully</returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool SaveCxmlDataFile(Dictionary<string, string> dctKeyValuePairs, string strTargetFile, string strSourceVer, string strPropType, string strMajor) {
            return false;
        }

        /// <summary>
        /// Saves the XCiteMap with the passed parameters as a key values pairs
        /// </summary>
        /// <param name="dctKeyValuePairs">Dictionary(of String, String) - The xml child node key value pairs of the CXE file</param>
        /// <param name="strTargetFile">String - The directory and filename to save the file to</param>
        /// <param name="strFileVersion">String - What version of xcite map this file is made from</param>
        /// <param name="strSource">String - The System this file is generated from</param>
        /// <param name="strSourceVer">The version of the associated loaded source file</param>
        /// <param name="strPropType">String - The type of subject property in this file</param>
        /// <param name="strMajor">String - The major report type</param>
        /// <param name="strFontName">String - The font name for the file</param>
        /// <param name="nFontSize">Int32 - The font size for the contents of this file</param>
        /// <param name="bBold">Boolean - Whether the font is bold or not</param>
        /// <param name="bItalic">Boolean - Whether the font is italic or not</param>
        /// <param name="bUnderline">Boolean - Whether the font is underlined or not</param>
        /// <returns>Boolean - Whether the file was written successfully</returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool SaveCxmlDataFile(Dictionary<string, string> dctKeyValuePairs, string strTargetFile, string strFileVersion, string strSource, string strSourceVer, string strPropType, string strMajor, string strFontName, int nFontSize, bool bBold, bool bItalic, bool bUnderline) {
            return false;
        }

        /// <summary>
        /// Load individual comp file. Used when we need to verify whether CFN fields have been updated for the display window
        /// </summary>
        /// <param name="lstCfnFields">List - The list of all CFN fields</param>
        /// <param name="compDataFilePath">String - The comparable data full file path</param>
        /// <param name="cfnValues">Dictionary - The dictionaries for the current comp to update</param>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void ReadCompDataFile(List<string> lstCfnFields, string compDataFilePath, Dictionary<string, string> cfnValues) {
        }
    }
}
