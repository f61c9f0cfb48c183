using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using eldefen.Appraisal.Legacy.Containers;
using eldefen.Appraisal.Legacy.Converters;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Legacy.Converters
{
    /// <summary>
    /// This class provides conversion of legacy reports into the new v2.0
    /// format. This translates all data in a .zap or .xap archive, extracts any EDI
    /// and X12 information contained within the archive, and create resulting XML
    /// output.
    /// 
    /// This class translates the following information from C++ to .NET runtimes in C#:
    ///   WorkfileManager    -- C++ code that reads the .pr2/.pr3/.p2k/.h2k files and 
    ///                        extracts the relevant report data for the heading area,
    ///                        page settings, project id, ....
    ///   SimpleDataWindow   -- Deals with the reading of the .pr4/.pr5 files and the
    ///                        file that contains all the subject report data.
    ///   CfnBase (SuperX)   -- Loads the data from .cfn files into a dictionary hash
    ///                        type structure for caching.
    ///   Zip processing     -- Zip open/close, file extraction are all handled here.
    /// </summary>
    public class LegacyReports
    {

        #region Constants

        /// <summary>
        /// Report header flags with one bit per state, combined with | and tested with &amp;. The
        /// plain, B and ALT variants are separate bits, so testing PH_SIGNED says nothing about
        /// PH_SIGNEDB or PH_ALTSIGNED.
        /// </summary>
        private const int PH_SIGNED = 0x0001;
        private const int PH_SIGNEDB = 0x0002;
        private const int PH_ALTSIGNED = 0x0004;
        private const int PH_COMMERCIAL = 0x0010;
        private const int PH_HASSKETCH = 0x0020;
        private const int PH_FROMDEMO = 0x0040;
        private const int PH_EDI = 0x0080;
        private const int PH_HASEDI = 0x0100;
        private const int PH_HASX12 = 0x0200;
        private const int PH_ALTEDI = 0x0400;
        private const int PH_ALTX12 = 0x0800;
        private const int PH_REVIEWED = 0x1000;
        private const int PH_ALTREVIEW = 0x2000;

        // used by WorkfileManager to indicate status of report.

        private const int SF_HAS_AREAS = 0x0001;	// AutoCalc has been run on report, no need to force a Recalc
        private const int SF_AUTOLOAD = 0x0002;	// Autoload this file, operator is probably working on it
        private const int SF_CLC_WARNED = 0x0004;	// Warned user of abstracting outside of CLC
        private const int SF_NO_DIALOG = 0x0008;	// Don't show IDD_FILE_AGE
        /// <summary>
        /// This is the next bit after SF_NO_DIALOG (0x0008). Any new status flag must take 0x0020
        /// or higher to stay distinct from the others.
        /// </summary>
        private const int SF_AUTOLOAD_SITE = 0x0010;

        #endregion


        #region Enumerations and Structures

        /// <summary>
        /// Values are 0, 1 and 2 by position. Reordering the members changes what ReportType holds
        /// for a given report.
        /// </summary>
        public enum eReportType
        {
            RT_ZAP = 0,
            RT_XAP,
            RT_ORD
        };

        /// <summary>
        /// Same names and values (0 to 5) as eLegacyWorkfileTypes. Because they are separate types,
        /// comparing a value of one with the other needs a cast.
        /// </summary>
        enum eLegacyDirectFaxTypes
        {
            DW_GENERAL = 0x0000,	// /* A type that is unset                                */
            DW_TEXT,                // /* A type for standard text/data files                 */
            DW_IMAGE,               // /* A type for image editor documents                   */
            DW_WORKSHEET,           // /* A type for a worksheet                              */
            DW_EXTERNAL,            // /* A type for an external association like a PDF or BMP*/
            DW_ALAFORM              // /* A type for a report format (fax printer)            */
        };


        /// <summary>
        /// Numbered identically to eLegacyDirectFaxTypes. Changing one enum leaves the other's
        /// numbering unchanged, so any change must be made to both.
        /// </summary>
        enum eLegacyWorkfileTypes
        {
            DW_GENERAL = 0x0000,	// /* A type that is unset                                */
            DW_TEXT,                // /* A type for standard text/data files                 */
            DW_IMAGE,               // /* A type for image editor documents                   */
            DW_WORKSHEET,           // /* A type for a worksheet                              */
            DW_EXTERNAL,            // /* A type for an external association like a PDF or BMP*/
            DW_ALAFORM              // /* A type for a report format (fax printer)            */
        };

        /// <summary>
        /// Marshaled signature header. With Ansi marshaling each char takes one byte, so the fields
        /// before FormCRC take 4 + 50 + 25 + 20 + 12 + 12 + 3 = 126 bytes. Two bytes of padding
        /// then align the 8-byte C# longs at offset 128, giving a total of 144 bytes. Changing any
        /// field width moves both CRC fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct LegacyReportSigHeader
        {
            public int Version;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] Signer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public char[] Password;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] SignDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] FormName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SigFileName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] OrigSigExt;
            public long FormCRC, TocCRC;
        };

        #endregion

        #region Members

        private SettingsManager m_oSettingsManager = null;
        private eldefen.Common.Library.Logging.eLogProducts m_eLogProduct;
        private LegacyReport m_oLegacyReport;
        private string m_strDestProductVer;
        private string m_strAppName;
        private string m_strReportData;
        private string m_strFieldDataX;
        private string m_strLegacyReportTOCX;
        private string m_strLegacyReportP2KX;
        private string m_strLegacyReportREPX;
        private string m_strLegacyReportSUPX;
        private string m_strLegacyReportSettingsX;
        private string m_strReportXML;
        private string m_strSubjDataFile;
        private string m_strCompDataFile;
        private string m_strResCfnFile;
        private string m_strComCfnFile;
        private string m_strDetailViewFields;
        private eReportType m_ReportType;
        private string m_strBackupsDir;
        private string m_strBackupFile;
        private string m_strReportFile;
        private string m_strWorkingDir;
        private string m_strZapComment;
        private string m_strFormsDir;
        private List<string> m_lstTransferFieldNames;
        private eldefen.Appraisal.Library.ReportHistory m_oReportHistory;
        private bool m_bWriteLog;
        private List<string> m_lstDetailViewFields;
        private List<string> m_lstCfnFields;

        #endregion

        private string BackupFiles
        {
            // ------------------------------------------------------------------
            //  Constant Names: Descriptive string for backups to be created for
            //                  a given report.
            // ------------------------------------------------------------------
            get
            {
                return null;
            }
        }

        private string RemoveFiles
        {
            get
            {
                return null;
            }
        }


        private List<string> TransferFieldNames
        {
            get
            {
                return null;
            }
        }


        public string SubjDataFile
        {
            get
            {
                return null;
            }
        }


        // <summary>
        // *** WinTOTAL 9  DEPRECATED -  WINTOTAL 10 HAS AN XML FILE FOR THIS ***
        // Provides the data fields for the zip record - ind fields from cfn
        // </summary>
        public string CompDataFile
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : GetDetailViewFields()
        // -----------------------------------------------------------------
        public List<string> DetailViewFields
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : GetCfnFields()
        // -----------------------------------------------------------------
        public List<string> CfnFields
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : GetLegacyReportObject()
        // -----------------------------------------------------------------
        public LegacyReport LegacyReportObject
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : Get/SetReportType()
        // -----------------------------------------------------------------
        public eReportType ReportType
        {
            get
            {
                return eReportType.RT_ZAP;
            }
            set
            {
            }
        }


        // -----------------------------------------------------------------
        //  Function    : Init()
        // -----------------------------------------------------------------
        private void Init(string strFormsDir, string strPathToFileOrDir, SettingsManager oSettingsManager, int intUpdateNumber)
        {
        }


        // -----------------------------------------------------------------
        //  Function    : IsLegacyReport()
        // -----------------------------------------------------------------
        private bool IsLegacyReport(string strPathToFileOrDir)
        {
            return false;
        }


        // -----------------------------------------------------------------
        //  Function    : BackupConvertedFiles()
        // -----------------------------------------------------------------
        private int BackupConvertedFiles()
        {
            return 0;
        }


        // -----------------------------------------------------------------
        //  Function    : OpenZapFile()
        // -----------------------------------------------------------------
        private int OpenZapFile(string strFile, bool bFormsOnly)
        {
            return 0;
        }


        private int CloseZapFile(string strFile)
        {
            return 0;
        }

        // -----------------------------------------------------------------
        //  Function    : ConvertReport()
        // -----------------------------------------------------------------
        private int ConvertReport(bool bFormsOnly)
        {
            return 0;
        }


        // -----------------------------------------------------------------
        //  Function    : ReadLegacyWorkfile()
        // -----------------------------------------------------------------
        private bool ReadLegacyWorkfile()
        {
            return false;
        }


        // -----------------------------------------------------------------
        //  Function    : CreateBackupFile()
        // -----------------------------------------------------------------
        private string CreateBackupFile(string strSource, string strExt)
        {
            return null;
        }


        // -----------------------------------------------------------------
        //  Function    : CreateTempDir()
        // -----------------------------------------------------------------
        private string CreateTempDir(string strName)
        {
            return null;
        }


        // -----------------------------------------------------------------
        //  Function    : WriteLog()
        // -----------------------------------------------------------------
        private void WriteLog(string strMsg)
        {
        }


        // -----------------------------------------------------------
        //  Function    : GetXMLBool()
        // -----------------------------------------------------------
        private bool GetXMLBool(System.Xml.XmlNode oNode)
        {
            return false;
        }


        // -----------------------------------------------------------
        //  Function    : GetXMLString()
        // -----------------------------------------------------------
        private string GetXMLString(System.Xml.XmlNode oNode)
        {
            return null;
        }


        // -----------------------------------------------------------
        //  Function    : StringToInt()
        // -----------------------------------------------------------
        private int StringToInt(string strValue)
        {
            return 0;
        }


        // -----------------------------------------------------------------
        //  Function    : LoadSuperXData()
        // -----------------------------------------------------------------
        private bool LoadSuperXData(string strSuperX)
        {
            return false;
        }


        // ------------------------------------------------------------------
        //  Function    : LoadLegacyLockedFieldData()
        // ------------------------------------------------------------------
        private List<LegacyLockedField> LoadLegacyLockedFieldData(string strLockFile)
        {
            return null;
        }


        // -----------------------------------------------------------------------------
        //  Function    : RetrieveOrderInfo()
        // -----------------------------------------------------------------------------
        private System.Xml.XmlNode RetrieveOrderInfo(string strSourceORD)
        {
            return null;
        }


        // ------------------------------------------------------------
        //  Function    : ConvertHistoryDATFile()
        // ------------------------------------------------------------
        private void ConvertHistoryDATFile()
        {
        }


        // ------------------------------------------------------------
        //  Function    : AddHistoryItem()
        // ------------------------------------------------------------
        private void AddHistoryItem(string strHistoryData)
        {
        }

        /// <summary>
        /// Also records the user and the time of the entry. The one-argument overload takes only
        /// the text.
        /// </summary>
        private void AddHistoryItem(string strHistoryData, string strWinTOTALUser, DateTime dateTime)
        {
        }

        /// <summary>
        /// Takes the same kind of path as Converter, either a single file or a folder.
        /// </summary>
        public bool ReportIsSigned(string strPathToFileOrDir)
        {
            return false;
        }


        // ----------------------------------------------------------
        //  -- Function    : GetReportVersion()
        // ----------------------------------------------------------
        public string GetReportVersion(string strPathToFileOrDir)
        {
            return null;
        }

        public string GetReportVersion(string strPathToFileOrDir, bool bZapHeader)
        {
            return null;
        }

        public string GetReportVersion(string strPathToFileOrDir, bool bZapHeader, ref string strMajorForm)
        {
            // strMajorForm is passed by ref, so the caller must supply an initialized variable and
            // should expect it to be replaced.
            return null;
        }



        // -----------------------------------------------------------------
        //  Function    : Converter()
        // -----------------------------------------------------------------
        public LegacyReport Converter(string strPathToFileOrDir)
        {
            return null;
        }

        public LegacyReport Converter(string strPathToFileOrDir, bool bOpenReadOnly)
        {
            return null;
        }

        public LegacyReport Converter(string strPathToFileOrDir, bool bOpenReadOnly, bool bFormsOnly)
        {
            return null;
        }


        #region Constructors

        //  Constructor without a forms directory
        public LegacyReports(string strPathToFileOrDir, SettingsManager oSettingsManager, int intUpdateNumber)
        {
        }


        // Constructor with a forms directory
        public LegacyReports(string strFormsDir, string strPathToFileOrDir, SettingsManager oSettingsManager, int intUpdateNumber)
        {
        }

        #endregion
    }
}
