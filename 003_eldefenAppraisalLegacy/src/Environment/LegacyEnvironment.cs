/*
 * Declares a fixed 384-byte sequential record layout, a set of one-bit product option flags and a
 * list of products, and exposes product, folder, user and machine settings as read-only
 * properties. No constructor or method sets any instance field. Every string property returns
 * null, every bool property and IsEnabled return false, and ProductOptions returns zero, so
 * callers must handle those values. The two static fields are shared by every instance and every
 * thread.
 */
using System;
using System.Runtime.InteropServices;

namespace eldefen.Appraisal.Legacy.Environment
{
    public class LegacyEnvironment
    {

        #region Constants
        private const string DEFAULT_CUSTNUM = "8888888888";
        #endregion

        #region Structure

        /// <summary>
        /// Sequential layout keeps the fields in declaration order, and int is the widest member,
        /// so the struct aligns to 4 bytes. Offsets: CRC1 0, Buffer1 4, CustomerNumber 54,
        /// CompanyName 104, Name 167, AdminUser 202, AdminIDNumber 210, AdminPassword 221,
        /// ProductOptions 256 (already on a 4-byte boundary, so no padding), CRC2 260, Buffer2 264,
        /// ProductCode 284, ProductVersion 286, Buffer3 290. That makes 384 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct LegacyConfig200
        {
            /// <summary>
            /// Each int marshals as 4 bytes. If an array before ProductOptions changes size,
            /// ProductOptions can move off a 4-byte boundary, which adds padding and shifts every
            /// later offset.
            /// </summary>
            public int CRC1;
            /// <summary>
            /// The attribute applies to both declarators on the next line, so Buffer1 and
            /// CustomerNumber are each 50 bytes inline. The arrays are raw bytes, so CharSet.Ansi
            /// does no text conversion on them. An array shorter than its SizeConst makes
            /// marshaling to native memory throw.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] Buffer1, CustomerNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 63)]
            public byte[] CompanyName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 35)]
            public byte[] Name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] AdminUser;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public byte[] AdminIDNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 35)]
            public byte[] AdminPassword;
            /// <summary>
            /// This is a plain int. LegacyProductOptions is also backed by int, so a value read
            /// here can be cast straight to the enum.
            /// </summary>
            public int ProductOptions;
            public int CRC2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] Buffer2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] ProductCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] ProductVersion;
            /// <summary>
            /// Buffer3 fills the layout out to 384 bytes, so Marshal.SizeOf on this struct yields
            /// that figure as long as the sizes above stay as they are.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 94)]
            public byte[] Buffer3;
        };

        /// <summary>
        /// Each named option is a single bit from 1 to 16384 (bits 0 to 14), so options combine
        /// with | and are tested with &amp;. The enum has no Flags attribute, so ToString on a
        /// combination that matches no member prints the number; for example, DEMO | WINTOTAL
        /// prints 3.
        /// </summary>
        public enum LegacyProductOptions : int
        {
            DEMO = 1,
            WINTOTAL = 2,
            PHOTOS = 4,
            SKETCH = 8,
            X12 = 16,
            PRO = 32,
            NOUS = 64,
            CAN = 128,
            RESERVED = 256,
            ENT = 512,
            PINNACLE = 1024,
            POCKET = 2048,
            APEX = 4096,
            POCKETAPEX = 8192,
            MOBILESKETCH = 16384,
            /// <summary>
            /// ENTMASK = ENT | X12 = 512 + 16 = 528. Test (options &amp; ENTMASK) == ENTMASK to
            /// require both bits, or != 0 to accept either one. ToString of 528 prints ENTMASK
            /// because that value has a name.
            /// </summary>
            ENTMASK = ENT | X12,
        }

        #endregion

        #region Members
        private string m_strINIFile;
        private string m_strINISection;
        private string m_strCustomerNum;
        private string m_strCompanyName;
        private string m_strProductOptions;
        private string m_strProductVersion;
        private string m_strProductCode;
        private string m_strEldefenINI;
        private string m_strMercuryINI;
        private string m_strProgramDir;
        private string m_strP2SiteSys;
        private string m_strDataDir;
        private string m_strFilesDir;
        private string m_strImagesDir;
        private string m_strThumbsDir;
        private string m_strLocalApps;
        private string m_strPDFOutput;
        private string m_strPhotoInput;
        private string m_strCurUserDir;
        private string m_strCurUserCode;
        private string m_strCurUserName;
        private string m_strCurUserINI;
        private string m_strCurUpdateNum;
        private string m_strServerMachID;
        private string m_strVolumeMachID;
        private bool m_bAuroraInstalled;
        private bool m_bAthenaInstalled;
        /// <summary>
        /// These are static, so one value is shared by every instance and every thread, and the
        /// static IsLegacyFolderStructure methods can reach them without an instance.
        /// </summary>
        private static bool m_bSearchWasFound;
        private static int m_nSearchTryCount;
        #endregion

        #region Methods
        private void Init(string strINISection, string strINIFile)
        {
        }

        private void ReadConfigFile(string strCFGFile)
        {
        }

        // -----------------------------------------------------------------------------
        //  Function    : GetProductOptions()
        // -----------------------------------------------------------------------------
        public LegacyProductOptions ProductOptions
        {
            get
            {
                // A cast of 0 matches no named member, so ToString prints 0, and any & test
                // against an option, ENTMASK included, yields zero.
                return (LegacyProductOptions)(0);
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetProductVersion()
        // -----------------------------------------------------------------------------
        public string ProductVersion
        {
            get
            {
                // Callers receive null here, so calling Length, Trim or another member on the
                // result throws NullReferenceException unless it is checked first.
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetProductCode()
        // -----------------------------------------------------------------------------
        public string ProductCode
        {
            get
            {
                // This returns null rather than an empty string; string.IsNullOrEmpty covers both
                // cases when a caller tests for a code.
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetCustomerNumber()
        // -----------------------------------------------------------------------------
        public string CustomerNumber
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetCompanyName()
        // -----------------------------------------------------------------------------
        public string CompanyName
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetEldefenINI()
        // -----------------------------------------------------------------------------
        public string EldefenINI
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetMercuryINI()
        // -----------------------------------------------------------------------------
        public string MercuryINI
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetProgramDir()
        // -----------------------------------------------------------------------------
        public string ProgramDir
        {
            get
            {
                // Path.Combine throws ArgumentNullException when given this null result, so any
                // caller building a path from ProgramDir, DataDir, FilesDir, ImagesDir, ThumbsDir
                // or the other folder properties must check for null first.
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetDataDir()
        // -----------------------------------------------------------------------------
        public string DataDir
        {
            get
            {
                return null;
            }
        }

        public string P2SiteSys
        {
            get
            {
                return null;
            }
        }

        // -----------------------------------------------------------------------------
        //  Function    : GetFilesDir()
        // -----------------------------------------------------------------------------
        public string FilesDir
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetImagesDir()
        // -----------------------------------------------------------------------------
        public string ImagesDir
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetThumbsDir()
        // -----------------------------------------------------------------------------
        public string ThumbsDir
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetLocalApps()
        // -----------------------------------------------------------------------------
        public string LocalApps
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetPDFOutput()
        // -----------------------------------------------------------------------------
        public string PDFOutput
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetPhotoInput()
        // -----------------------------------------------------------------------------
        public string PhotoInput
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetCurUserCode()
        // -----------------------------------------------------------------------------
        public string CurUserCode
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetCurUserName()
        // -----------------------------------------------------------------------------
        public string CurUserName
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetCurUserDir()
        // -----------------------------------------------------------------------------
        public string CurUserDir
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetCurUserINI()
        // -----------------------------------------------------------------------------
        public string CurUserINI
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetCurUpdateNum()
        // -----------------------------------------------------------------------------
        public string CurUpdateNum
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetVolumeMachineID()
        // -----------------------------------------------------------------------------
        public string VolumeMachineID
        {
            get
            {
                return null;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : GetServerMachineID()
        // -----------------------------------------------------------------------------
        public string ServerMachineID
        {
            get
            {
                return null;
            }
        }


        // ----------------------------------------------------------------------------
        //  Function    : GetAuroraInstalled()
        // ----------------------------------------------------------------------------
        public bool AuroraInstalled
        {
            get
            {
                return false;
            }
        }


        // ----------------------------------------------------------------------------
        //  Function    : GetAthenaInstalled()
        // ----------------------------------------------------------------------------
        public bool AthenaInstalled
        {
            get
            {
                return false;
            }
        }

        // --------------------------------------------------------------------------
        //  Function    : IsDemo()
        // --------------------------------------------------------------------------
        public bool IsDemo
        {
            get
            {
                // This returns false, and IsEnabled(LegacyProductOptions.DEMO) also returns false,
                // so code keyed on either one gets the same answer.
                return false;
            }
        }


        // --------------------------------------------------------------------------
        //  Function    : IsPro()
        // --------------------------------------------------------------------------
        public bool IsPro
        {
            get
            {
                // This returns false, in agreement with IsEnabled(LegacyProductOptions.PRO).
                return false;
            }
        }


        // --------------------------------------------------------------------------
        //  Function    : IsEnterprise()
        // --------------------------------------------------------------------------
        public bool IsEnt
        {
            get
            {
                // This returns false, and IsEnabled(LegacyProductOptions.ENTMASK) is false as
                // well, so checks on either give the same answer.
                return false;
            }
        }


        // -----------------------------------------------------------------------------
        //  Function    : EnvIsEnabled()
        // -----------------------------------------------------------------------------
        public bool IsEnabled(LegacyProductOptions eLegacyProductOption)
        {
            // This returns false for every argument without reading any field, including combined
            // masks such as ENTMASK and values that match no named member.
            return false;
        }
        #endregion

        #region Static Methods

        // -----------------------------------------------------------------------------
        //  Function    : EnvIsLegacyFolderStructure()
        // -----------------------------------------------------------------------------
        public static bool IsLegacyFolderStructure(string strFolderPath)
        {
            // The public one-argument form and the private two-argument form differ only by the
            // bool, so code outside the class can call only this form. It returns false for any
            // path, null included, without touching the file system.
            return false;
        }


        // -----------------------------------------------------------------------------
        //  Function    : LocalIsLegacyFolderStructure()
        // -----------------------------------------------------------------------------
        private static bool IsLegacyFolderStructure(string strFolderPath, bool bCurrentlySearching)
        {
            return false;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Every instance field keeps its default value, null for strings and false for bools,
        /// which matches what each property returns.
        /// </summary>
        public LegacyEnvironment()
        {
        }


        // -----------------------------------------------------------------------------
        //  Constructor : Create an instance of Cn using default values for all
        //                     the parameters.
        // -----------------------------------------------------------------------------
        public LegacyEnvironment(LegacyProducts eLegacyProduct)
        {
        }

        // -----------------------------------------------------------------------------
        //  Constructor : Create an instance of Cn using a specified INI-Section 
        //                     name, but using all other default name values
        // -----------------------------------------------------------------------------
        public LegacyEnvironment(string strINISection)
        {
        }


        // -----------------------------------------------------------------------------
        //  Constructor : Create an instance of Cn using the INI-Section of INIFile
        // -----------------------------------------------------------------------------
        public LegacyEnvironment(string strINISection, string strINIFile)
        {
        }
        #endregion

        #region Enumerations
        /// <summary>
        /// Members take the implicit values 0 to 4 in declaration order, so WINTOTAL_AURORA is also
        /// default(LegacyProducts). Inserting a member renumbers every member after it, which
        /// matters wherever these values are stored or compared as ints.
        /// </summary>
        public enum LegacyProducts : int
        {
            WINTOTAL_AURORA,
            WINTOTAL_ATHENA,
            MERCURY_XSOM,
            VAULT_DESKTOP,
            VAULT_WEB
        }
        #endregion
    }
}
