/*
 * Finds which service host a product should talk to and whether the customer's contract allows it.
 * Every constructor passes its arguments to Init, which resolves settings and registration, loads
 * the redundancy data through UpdateRedundancyFile and GetServiceData (with GetBackupData on
 * failure), and then calls VerifyContract to fill the contract fields. LoadSection reads one
 * section's encoded service list into m_ServiceArray, and the Current and Next methods walk that
 * array through the shared index m_idxService. CurrentServiceValid and NextValidService combine
 * the ping flags set by LoadBalancedService with the contract state and days left that
 * VerifyContract stores, so verification has to run before those answers mean anything.
 */
using System;
using System.Collections;
using System.Net;
using System.Web;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.IO.IsolatedStorage;
using System.Web.Services.Protocols;
using System.Runtime.Remoting;
using System.Collections.Generic;
using System.Linq;
using eldefen.Common.Library.Interfaces;




namespace eldefen.Common.Library
{
    public partial class Service
    {
        /****************************************************************************/
        /*                                                                          */
        /*                               CONSTANTS                                  */
        /*                                                                          */
        /****************************************************************************/
        #region CONSTANTS

        // Redundancy file locations.
        const string KRF_URL_1              = "r1.redundancy.example/redundancy/alaredun.ini";
        /// <summary>
        /// The two plain hosts and the internal host are the three entries GetBackupData appends in
        /// self-update mode; the B pair replaces the first two when m_bBeta is true, and KRFI_URL_1
        /// is the third entry in both modes.
        /// </summary>
        const string KRF_URL_2              = "r5.redundancy.example/redundancy/alaredun.ini";
        const string KRFB_URL_1             = "r1.redundancy.example/redundancy/alaredunbeta.ini";
        const string KRFB_URL_2             = "r5.redundancy.example/redundancy/alaredunbeta.ini";
        const string KRFI_URL_1             = "www.redundancy.example/redundancy/alaredunInternal.ini";

        /// <summary>
        /// Zero and the positive members name contract kinds, while the negative members are
        /// verification outcomes, so the sign of a value separates the two groups.
        /// </summary>
        public enum CONTRACTS
        {
            CT_NONE = 0,
            CT_PLATINUM = 1,
            CT_GOLD = 2,
            CT_SILVER = 3,
            CT_100DAYS = 4,
            CT_TEMP = 5,
            CT_UCICU = 6,
            CT_DEMO = 7,
            CT_CONTRACTEXPIRED = -1,
            CT_CONTRACTMISSING = -2,
            CT_CONTRACTERROR = -3,
            CT_CONTRACTVALID = -4
        };


        // Return codes from Diagnose
        public enum RDDIAGNOSE
        {
            /// <summary>
            /// LoadBalancedService ORs RD_POSSIBLESERVICESDOWN into the stored code, so a stored
            /// diagnostic code need not equal a single member; the worked example is beside that
            /// OR.
            /// </summary>
            RD_OK = 0,	                    // NW - 0 - E - 0
            RD_NETWORKDOWN = 30000,			// NW - 30000 - E - 30003
            RD_SERVERUNREACHABLE = (0x0002),// NW - 30002 - E - 30003
            RD_HOSTNOTFOUND = (30004),		// NW - 30004 - E - 30004
            RD_DNSUNREACHABLE = (30003),    // NW - 30003 - E - 30003
            RD_POSSIBLESERVICESDOWN = (30001),// NW - 30001 - E - 30001
            RD_POSSIBLESERVERSDOWN = (30003), // NW - 30003 - E - 30003
        };

        #endregion CONSTANTS
        /****************************************************************************/
        /*                                                                          */
        /*                               MEMBERS                                    */
        /*                                                                          */
        /****************************************************************************/
        #region MEMBERS

        static string           m_strStaticRedunPath;
        /// <summary>
        /// Holds the unescaped upgrade message from the last VerifyContract that produced one;
        /// every verification that gets past the safe-validation check first resets it to empty.
        /// </summary>
        public  string          ForcedUpdateInfoXml
        {
            get { return m_strForcedUpdateInfoXml;}
        }
        /// <summary>
        /// Init assigns it before any other member reads it; most methods use it for the aliases,
        /// common settings and backup file names.
        /// </summary>
        private CommonSettings  m_oCommonSettings;
        /// <summary>
        /// Created anew by each WireIsLive call and disconnected before that call returns.
        /// </summary>
        private INet            m_cInet;
        /// <summary>
        /// Init and VerifyContract take the product name and customer number from it when no caller
        /// value was given; Init tests it for null first.
        /// </summary>
        private Registration    m_Registration;
        /// <summary>
        /// LoadSection allocates it from the configured count and GetBackupData grows it; only the
        /// first m_ServiceCount slots hold loaded services, so every index used on it must stay
        /// below that count.
        /// </summary>
        private ServiceInfo[]   m_ServiceArray;
        private int             m_ServiceCount;

        /// <summary>
        /// Created empty in Init and handed out unchanged by RedundancyFileSources.
        /// </summary>
        private SortedList      m_slSources;
        /// <summary>
        /// Once true it stays true through later LoadSection calls, because LoadSection reads the
        /// INI flag only while it is false; GetBackupData overwrites it from the backup file or
        /// forces it on.
        /// </summary>
        private bool            m_bLoadBalance;
        /// <summary>
        /// While false, LoadBalancedService runs Diagnose and address resolution before pinging;
        /// Init sets it false.
        /// </summary>
        private bool            m_bBalancingAttempted;
        /// <summary>
        /// Decides, when more than one service answers in LoadBalancedService, whether the current
        /// index is kept and its service returned or the index is reset to zero.
        /// </summary>
        private bool            m_bCurrentBalanced;
        /// <summary>
        /// When true, LoadBalancedService skips CmHelper.ResolveServiceAddresses even after a clean
        /// diagnosis.
        /// </summary>
        private bool            m_bUseDomain;
        /// <summary>
        /// Set through the ref argument of CommonSettings.GetAliasesEntry in Init; it forces load
        /// balancing in LoadSection, makes Init read the beta flag, and switches GetBackupData to
        /// the fixed redundancy hosts.
        /// </summary>
        private bool            m_bSelfUpdate;
        private bool            m_bBeta;

        /// <summary>
        /// Starts true and turns false only when a verification response carries backup info;
        /// together with m_bContractVerified it selects the first branches of CurrentServiceValid.
        /// </summary>
        private bool            m_bVerificationWebServicesAvailable;
        private bool			m_bContractVerified;
        private bool            m_bContractExpired;
        private DateTime        m_dtExpirationDate;

        /// <summary>
        /// The section last passed to LoadSection; LoadBalancedService uses it as the prefix of its
        /// log lines.
        /// </summary>
        private string          m_strSection;
        /// <summary>
        /// Replaced only when UpdateRedundancyFile receives a non-null path, so a call with null
        /// keeps the earlier path.
        /// </summary>
        private string          m_strRedunPath;
        /// <summary>
        /// Starts as Registration.IniPath; it is the INI file handed to the verification call and
        /// the file that receives the last-validated time.
        /// </summary>
        private string          m_strEldefenIni;
        private string          m_strProductName;
        private string          m_strCustomerNumber;
        private string          m_strForcedUpdateInfoXml;
        /// <summary>
        /// Shared position in m_ServiceArray used by CurrentService, NextService and the balancing
        /// code; NextValidService and NextRecommendedService read it without moving it.
        /// </summary>
        private int             m_idxService;
        /// <summary>
        /// Written by LoadSection and LoadBalancedService and open to callers through
        /// DiagnosticCode.
        /// </summary>
        private int             m_lDiagCode;
        /// <summary>
        /// Whole days until the end of the expiry day, as computed in VerifyContract; it stays 0
        /// until a full verification sets it, and 0 passes the &gt;= 0 test in CurrentServiceValid.
        /// </summary>
        private int             m_nDaysLeftOnContract;

        #endregion MEMBERS

        /****************************************************************************/
        /*                                                                          */
        /*                               ENUMERATIONS                               */
        /*                                                                          */
        /****************************************************************************/
        #region ENUMERATIONS

        // Return Codes from GetRedunFile
        public enum RDREDUN
        {
            /// <summary>
            /// RD_SUCCESS, RD_SERVICESAVAILABLE and RD_SERVICESCURRENT share the value 0, so they
            /// compare equal and a switch case on one of them catches all three; the negative
            /// values are the failures.
            /// </summary>
            RD_SUCCESS = 0,					    // RF - 0 - E - 0
            RD_SERVICESAVAILABLE = 0,			// RF - 0 - E - 0
            RD_SERVICESNONE	= (-1),				// RF - (-1) - E - (-1)
            RD_SERVICESPINGFAILED = (-4),		// RF - (-4) - E - (-4)
            RD_SERVICESCURRENT = 0,			    // RF - 0 - E - 0
            RD_SERVICESFILEMISSING = (-10),	    // RF - (-10) - E - (-1)
            RD_SERVICESBACKUP = (-11),		    // RF - (-11) - E - (-1)
            RD_SERVICESSTALE = (-12),			// RF - (-12) - E - (-10)
        };

        #endregion ENUMERATIONS

        /****************************************************************************/
        /*                                                                          */
        /*                                 STRUCTS                                  */
        /*                                                                          */
        /****************************************************************************/
        #region STRUCTS

        private struct ServiceInfo
        {
            /// <summary>
            /// One entry of the service list: strService is the decoded service text (for backup
            /// entries, the part after the first colon), bPingable is set only by
            /// LoadBalancedService after a successful request, and LoadSection writes nBalance as
            /// 0.
            /// </summary>
            public string   strService;
            public int      nBalance;
            public bool     bPingable;
        };

        #endregion STRUCTS

        /****************************************************************************/
        /*                                                                          */
        /*                              CONSTRUCTORS                                */
        /*                                                                          */
        /****************************************************************************/
        #region CONSTRUCTORS

        public Service()
        {
            // Every constructor fills the arguments it lacks with null, zero or false and calls
            // Init, so constructing an instance always loads redundancy data and may also contact
            // the verification service.
            this.Init( ProductInfo.Applications.None, 0, null, null, null, null, null, null, false);
        }

        public Service(ProductInfo.Applications nApplication)
        {
            this.Init(nApplication, 0, null, null, null, null, null, null, false);
        }

        public Service(ProductInfo.Applications nApplication, bool bForceUpdate)
        {
            this.Init(nApplication, 0, null, null, null, null, null, null, bForceUpdate);
        }

        public Service(SettingsManager oSettingsManager)
        {
            this.Init(ProductInfo.Applications.None, 0, null, null, null, null, null, oSettingsManager, false);
        }

        public Service(SettingsManager oSettingsManager, string strSection)
        {
            this.Init(ProductInfo.Applications.None, 0, null, strSection, null, null, null, oSettingsManager, false);
        }

        public Service(ProductInfo.Applications nApplication, string strSection)
        {
            this.Init(nApplication, 0, null, strSection, null, null, null, null, false);
        }

        public Service(ProductInfo.Applications nApplication, string strSection, string strRedunFile)
        {
            this.Init(nApplication, 0, null, strSection, strRedunFile, null, null, null, false);
        }

        public Service(ProductInfo.Applications nApplication, string strSection, string strRedunFile, CommonSettings oCommonSettings)
        {
            this.Init(nApplication, 0, null, strSection, strRedunFile, oCommonSettings, null, null, false);
        }

        /// <summary>
        /// A customer number of 0 counts as not given, and Init then takes the number from the
        /// registration.
        /// </summary>
        public Service(double dblCustomerNumber)
        {
            this.Init(ProductInfo.Applications.None, dblCustomerNumber, null, null, null, null, null, null, false);
        }

        public Service(double dblCustomerNumber, string strSection)
        {
            this.Init(ProductInfo.Applications.None, dblCustomerNumber, null, strSection, null, null, null, null, false);
        }

        public Service(double dblCustomerNumber, string strSection, string strRedunFile)
        {
            this.Init(ProductInfo.Applications.None, dblCustomerNumber, null, strSection, strRedunFile, null, null, null, false);
        }

        public Service(double dblCustomerNumber, string strSection, string strRedunFile, CommonSettings oCommonSettings)
        {
            this.Init(ProductInfo.Applications.None, dblCustomerNumber, null, strSection, strRedunFile, oCommonSettings, null, null, false);
        }

        public Service(double dblCustomerNumber, string strSection, string strRedunFile, CommonSettings oCommonSettings, Registration oRegistration)
        {
            this.Init(ProductInfo.Applications.None, dblCustomerNumber, null, strSection, strRedunFile, oCommonSettings, oRegistration, null, false);
        }

        public Service(ProductInfo.Applications nApplication, CommonSettings oCommonSettings, Registration oRegistration)
        {
            this.Init(nApplication, 0, null, null, null, oCommonSettings, oRegistration, null, false);
        }

        /// <summary>
        /// Works in a fixed order: settings and registration first, then the redundancy file name
        /// and the product and customer identity, then the redundancy data, and contract
        /// verification last, because VerifyContract needs the identity and the settings file names
        /// set up earlier.
        /// </summary>
        private void Init(ProductInfo.Applications nApplication, double dblCustomerNumber, string strProductName, string strSection, string strRedunFile,
                          CommonSettings oCommonSettings, Registration oRegistration, SettingsManager oSettingsManager, bool bForceUpdate)
        {
            string strKey;
            string strDef;

            try
            {
                // A supplied SettingsManager wins outright; otherwise the cached manager for the
                // application is fetched only when the caller left one of the two objects null,
                // and an explicit argument still takes precedence over it.
                if (oSettingsManager != null)
                {
                    m_oCommonSettings   = oSettingsManager.CommonSettings;
                    m_Registration      = oSettingsManager.Registration;
                }
                else
                {
                    if (oCommonSettings == null || oRegistration == null)
                        oSettingsManager = SettingsManager.GetSettingsManager(nApplication);

                    if (oCommonSettings != null)
                        m_oCommonSettings = oCommonSettings;
                    else
                        m_oCommonSettings = oSettingsManager.CommonSettings;

                    if (oRegistration != null)
                        m_Registration = oRegistration;
                    else
                        m_Registration = oSettingsManager.Registration;
                }

                // The path is static, so the first instance in the process computes it from the
                // common application data folder plus the settings folder, and later instances
                // reuse it.
                if (m_strStaticRedunPath == null)
                    m_strStaticRedunPath = String.Format("{0}{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), 
                                                                     SettingsManager.CM_SETTINGSFOLDER);
                // Resets all per-instance state before any loading, so the loaders below start
                // from an empty service list and default contract flags.
                m_ServiceCount = 0;
                m_slSources = new SortedList();
                m_bUseDomain = false;
                m_bSelfUpdate = false;
                m_idxService = 0;
                m_lDiagCode = 0;
                m_bBeta = false;
                m_bBalancingAttempted = false;
				m_bContractVerified = false;
				m_bContractExpired = false;
                m_bCurrentBalanced = false;
                m_bVerificationWebServicesAvailable = true;
                m_strForcedUpdateInfoXml = string.Empty;
                m_strEldefenIni = Registration.IniPath;

                // Get the name of the alaredun file from aliases & set the path appropriately.
                if ((strSection != null) && (strRedunFile == null))
                {
                    strKey = INIFile.CreateINIKey(m_oCommonSettings.AliasesFilename, strSection, null);
                    strDef = String.Format("{0}{1}{2}", eldefen.Common.Library.SettingsManager.BranchOfficeRedun,
                                                        eldefen.Common.Library.SettingsManager.INIFILE_SEPERATOR,
                                                        eldefen.Common.Library.SettingsManager.INIFILE_DEFAULT_REDUNDANCY_FILENAME);
                    strRedunFile = CommonSettings.GetAliasesEntry(strKey, strDef, ref m_bSelfUpdate);
                }

                // This is the order of precedence for determining the product name:
                // 1)  Application enumeration (caller)
                // 2)  Product name (caller)
                // 3)  Registration object product name
                if( nApplication != ProductInfo.Applications.None )
                {
                    m_strProductName = nApplication.ToString();
                }
                else if (strProductName != null)
                {
                    m_strProductName = strProductName;
                }
                else if (m_Registration != null)
                {
                    m_strProductName = m_Registration.get_ProductName(!string.IsNullOrEmpty(m_oCommonSettings.AppDirName));
                }

                // Example: 12345.0 becomes "12345"; with 0 the registration's number is used, and
                // with no registration the number stays null and the contract check below is
                // skipped unless bForceUpdate is set.
                if(dblCustomerNumber != 0)
                    m_strCustomerNumber = dblCustomerNumber.ToString();
                else if (m_Registration != null)
                    m_strCustomerNumber = m_Registration.CustomerNumber;

                // Read the redundancy file, which loads this object. If it doesn't exist or is defunct,
                // automatically replace it.
                if (UpdateRedundancyFile(strRedunFile) == false)
                {
                    throw new Exception("Couldn't update redundancy file.");
                }
                else if(m_bSelfUpdate == true)
                {
                	// Read only in self-update mode and only after the redundancy data has loaded;
                	// an entry of "1" turns Beta on, "0" or a missing entry keeps it off, and a
                	// non-numeric entry throws FormatException out of the constructor.
                	strKey = INIFile.CreateINIKey(m_oCommonSettings.AliasesFilename, strSection, eldefen.Common.Library.SettingsManager.INIFILE_KEY_BETA);
                	strDef = "0";
                	m_bBeta = Convert.ToBoolean(Convert.ToInt32(CommonSettings.GetAliasesEntry(strKey, strDef)));
                }
                    
                // Verify contract only if necessary.
                if( bForceUpdate == true )
                {
                    if( m_Registration != null )
                        VerifyContract();
                }
                else
                {
                    if (m_strProductName == null || m_strCustomerNumber == null)
                    {
                        m_bContractVerified = false;
                    }
                    else
                    {
                        VerifyContract();
                    }
                }
            }
            catch(Exception ex)
            {
                throw(ex);
            }
        }

        /// <summary>
        /// True only when self-update mode read a nonzero beta entry during Init.
        /// </summary>
        public bool Beta
        {
            get { return m_bBeta; }
        }

        #endregion CONSTRUCTORS
        /****************************************************************************/
        /*                                                                          */
        /*                                PROPERTIES                                */
        /*                                                                          */
        /****************************************************************************/
        #region PROPERTIES 

        public bool LoadBalance
        {
            // Setting this true before LoadSection forces balancing, because LoadSection reads the
            // INI flag only while the value is false.
            get { return m_bLoadBalance; }
            set { m_bLoadBalance = value; }
        }

        public int DiagnosticCode
        {
            get { return m_lDiagCode; }
            set { m_lDiagCode = value; }
        }

        /// <summary>
        /// Reflects the last full verification; safe validation and backup responses return before
        /// it is written and leave it unchanged.
        /// </summary>
        public bool ContractExpired
        {
            get { return m_bContractExpired; }
        }

        /// <summary>
        /// DateTime.MinValue until a full verification parses an expiry date; after that the time
        /// part is 23:59:59 of the expiry day.
        /// </summary>
        public DateTime ContractExpirationDate
        {
            get { return m_dtExpirationDate; }
        }

        public bool ContractVerified
        {
            get { return m_bContractVerified; }
        }

        public bool VerificationWebServicesAvailable
        {
            get { return m_bVerificationWebServicesAvailable; }
        }

        public int DaysLeftOnContract
        {
            get { return m_nDaysLeftOnContract; }
        }

        public string RedundancyFile
        {
            get { return m_strRedunPath; }
            set { m_strRedunPath = value; }
        }

        public SortedList RedundancyFileSources
        {
            get { return m_slSources; }
        }

        /// <summary>
        /// No bounds check is made: callers must keep the value below Count(), since CurrentService
        /// and the Next methods index the array directly.
        /// </summary>
        public int CurrentServiceIndex
        {
            get { return m_idxService; }
            set { m_idxService = value; }
        }

        public string EldefenINI
        {
            get { return m_strEldefenIni; }
            set { m_strEldefenIni = value; }
        }

        public string CustomerNumber
        {
            get { return m_strCustomerNumber; }
        }

        public string VerificationWebServicesUnavailableMessagePart1
        {
            get { return "The verification web services are unavailable.\rPlease try again later.  If the problem persists contact eldefen support."; }
        }

        /// <summary>
        /// Reads the common settings file name at each get, so the text names the file of the
        /// settings object Init resolved.
        /// </summary>
        public string VerificationWebServicesUnavailableMessagePart2
        {
            get { return "If you are connected to our internet, check the server configuration located in the " + m_oCommonSettings.CommonSettingsFilename + " file, which is located within the settings directory."; }
        }

        #endregion PROPERTIES
        /****************************************************************************/
        /*                                                                          */
        /*                                 METHODS                                  */
        /*                                                                          */
        /****************************************************************************/
        #region METHODS

        public static string GetRedunEntry(string strSection, string strKey, string strDefault, bool bUpdateRedunFile)
        {
            // Returns the value of strKey taken through INIFile.SafeGetKeyEquals from the service
            // string that GetService picks for the section.
            string rString;
            string strService;
            bool bSection;

            rString = null;

            try
            {
                // A null section is replaced by the section name found in the application config
                // under CM_AL_GENERAL_SECTION, passed through CStrSafe.
                bSection = (strSection == null);
                if (bSection == true)
                    strSection = StringTools.CStrSafe(ConfigurationManager.AppSettings.Get(SettingsManager.CM_AL_GENERAL_SECTION));

                // GetService builds a whole new Service with the default constructor, so each call
                // reloads redundancy data and may verify the contract again; a null service string
                // is passed on to SafeGetKeyEquals as it is.
                strService = GetService(strSection, bUpdateRedunFile);

                rString = INIFile.SafeGetKeyEquals(strService, strKey, strDefault);
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return rString;
        }

        /// <summary>
        /// Deletes every Date, Time, Size and Version attribute with its value and quotes, every
        /// &lt;Files&gt; block, and all NUL characters. Example: &lt;F Size='12' Version='3'/&gt;
        /// becomes &lt;F  /&gt;. Each loop searches again from the start, so all occurrences go,
        /// and an unterminated one stops that loop and leaves the rest. A null input lands in the
        /// catch and comes back as null, and the "Redundancy File Missing" marker is returned
        /// unchanged.
        /// </summary>
        public static string stripTotalXMLforReporting(string totalXML)
        {
            string annonymizedXML = totalXML;

            try
            {
                if (totalXML == "Redundancy File Missing")
                {
                    annonymizedXML = totalXML;
                }
                else
                {
                    const string DATE_PREFIX = "Date='";
                    const string TIME_PREFIX = "Time='";
                    const string SIZE_PREFIX = "Size='";
                    const string VERSION_PREFIX = "Version='";
                    const string FILES_TAG = "<Files>";
                    const string FILES_TAG_CLOSE = "</Files>";
                    int posBegin;
                    int posEnd;

                    while ((posBegin = annonymizedXML.IndexOf(DATE_PREFIX)) >= 0)
                    {
                        if ((posEnd = annonymizedXML.IndexOf('\'', posBegin + DATE_PREFIX.Length + 1)) < 0)
                            break;

                        annonymizedXML = annonymizedXML.Remove(posBegin, posEnd - posBegin + 1);
                    }

                    while ((posBegin = annonymizedXML.IndexOf(TIME_PREFIX)) >= 0)
                    {
                        if ((posEnd = annonymizedXML.IndexOf('\'', posBegin + TIME_PREFIX.Length + 1)) < 0)
                            break;

                        annonymizedXML = annonymizedXML.Remove(posBegin, posEnd - posBegin + 1);
                    }

                    while ((posBegin = annonymizedXML.IndexOf(SIZE_PREFIX)) >= 0)
                    {
                        if ((posEnd = annonymizedXML.IndexOf('\'', posBegin + SIZE_PREFIX.Length + 1)) < 0)
                            break;

                        annonymizedXML = annonymizedXML.Remove(posBegin, posEnd - posBegin + 1);
                    }

                    while ((posBegin = annonymizedXML.IndexOf(VERSION_PREFIX)) >= 0)
                    {
                        if ((posEnd = annonymizedXML.IndexOf('\'', posBegin + VERSION_PREFIX.Length + 1)) < 0)
                            break;

                        annonymizedXML = annonymizedXML.Remove(posBegin, posEnd - posBegin + 1);
                    }

                    // The end tag is searched from the start tag onward, and the removed length
                    // adds the end tag's length so both tags leave together with their content.
                    while ((posBegin = annonymizedXML.IndexOf(FILES_TAG)) >= 0)
                    {
                        if ((posEnd = annonymizedXML.IndexOf(FILES_TAG_CLOSE, posBegin)) < 0)
                            break;

                        annonymizedXML = annonymizedXML.Remove(posBegin, posEnd + FILES_TAG_CLOSE.Length - posBegin);
                    }

                    annonymizedXML = annonymizedXML.Replace("\0", @"");
                }
            }
            catch
            {
                // do nothing. 
            }
            return annonymizedXML;
        }


        /// <summary>
        /// Only the zero-valued results and RD_SERVICESFILEMISSING are handled, and any other
        /// LoadSection result gives null. A missing file is fetched again only when
        /// bUpdateRedunFile is true, and the section is then loaded once more.
        /// </summary>
        public static string GetService(string strSection, bool bUpdateRedunFile)
        {
            string rString;
            Service oService;
            RDREDUN eResult;

            rString = null;

            try
            {
                oService = new Service();
                eResult = oService.LoadSection(strSection);
                switch (eResult)
                {
                    case RDREDUN.RD_SUCCESS:
                        rString = oService.CurrentService();
                        break;
                    case RDREDUN.RD_SERVICESFILEMISSING:
                        if (bUpdateRedunFile == true)
                        {
                            if (oService.UpdateRedundancyFile() == true)
                            {
                                eResult = oService.LoadSection(strSection);
                                if ((eResult == RDREDUN.RD_SUCCESS) ||
                                    (eResult == RDREDUN.RD_SERVICESCURRENT))
                                    rString = oService.CurrentService();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return rString;
        }

        /// <summary>
        /// Reset and Clear both only move the index back to the first service; the loaded list,
        /// counts and flags stay as they are.
        /// </summary>
        public void Reset()
        {
            m_idxService = 0;
        }

        public void Clear()
        {
            m_idxService = 0;
        }

        /// <summary>
        /// Replaces the service list with the section's entries from the aliases file and picks a
        /// result; every call starts from a fresh array and a count of zero, so backup entries
        /// appended earlier are dropped.
        /// </summary>
        public RDREDUN LoadSection(string strSection)
        {
            string strKey;
            string strDef;
            string strEncoded;
            int nServices;
            int i;
            string strInt;
            RDREDUN eResult;

            eResult = RDREDUN.RD_SUCCESS;

            try
            {
                m_strSection = strSection;

                // Read number of services from  file
                strKey = INIFile.CreateINIKey(m_oCommonSettings.AliasesFilename, m_strSection, SettingsManager.INIFILE_KEY_SERVICES);
                strDef = "1";
                strInt = CommonSettings.GetAliasesEntry(strKey, strDef);
                // Defaults to 1 when the key is missing; a non-numeric value throws
                // FormatException, and a negative one makes the array allocation throw.
                nServices = Convert.ToInt32(strInt);

                // allocate array list of appropriate size and blank out existing data
                m_ServiceArray = new ServiceInfo[nServices];
                m_ServiceCount = 0;

                // Read Load Balance boolean from file if not forced
                m_bLoadBalance = (m_bSelfUpdate == true) || m_bLoadBalance;
                if (m_bLoadBalance == false)
                {
                    strKey = INIFile.CreateINIKey(m_oCommonSettings.AliasesFilename, m_strSection, SettingsManager.INIFILE_KEY_LOADBALANCE);
                    strDef = "0";
                    m_bLoadBalance = Convert.ToBoolean(Convert.ToInt32(CommonSettings.GetAliasesEntry(strKey, strDef)));
                }

                // Get service list
                for (i = 1; i <= nServices; i++)
                {
                    strKey = INIFile.CreateINIKey(m_oCommonSettings.AliasesFilename, m_strSection, SettingsManager.INIFILE_KEY_SERVICE + Convert.ToString(i));
                    strDef = "";
                    strEncoded = CommonSettings.GetAliasesEntry(strKey, strDef);
                    // Empty entries are skipped without leaving a gap: with 3 configured and entry
                    // 2 empty, m_ServiceCount ends at 2 and entry 3 sits at index 1.
                    if ((strEncoded != null) && (strEncoded.Length > 0))
                    {
                        m_ServiceArray[m_ServiceCount].bPingable = false;
                        m_ServiceArray[m_ServiceCount].nBalance = 0;
                        m_ServiceArray[m_ServiceCount].strService = CommonSettings.DecodeValue(strEncoded);
                        m_ServiceCount++;
                    }
                }

                // If load balance set, pick the first service that is pingable
                if ((nServices > 1) && (m_bLoadBalance == true))
                {
                    LoadBalancedService();
                    // Success needs at least one entry that LoadBalancedService marked pingable;
                    // the service text it returns is not used here.
                    eResult = m_ServiceArray.Any(s => s.bPingable) ? RDREDUN.RD_SUCCESS : RDREDUN.RD_SERVICESNONE;
                }
                else if (nServices > 1)
                {
                    // Otherwise check to see if the first is valid
                    eResult = (CurrentServiceValid() == true) ? RDREDUN.RD_SUCCESS : RDREDUN.RD_SERVICESNONE;
                }
                else if (nServices == 1)
                {
                    // If there is only one default to it
                    eResult = RDREDUN.RD_SUCCESS;
                    m_idxService = 0;
                }
                else
                {
                    // O.W. invalid
                    eResult = RDREDUN.RD_SERVICESNONE;
                    m_idxService = 0;
                    // A configured count of 0 sets the code to RD_POSSIBLESERVICESDOWN (30001),
                    // replacing any earlier value.
                    m_lDiagCode = (int)RDDIAGNOSE.RD_POSSIBLESERVICESDOWN;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return eResult;
        }

        public int Count()
        {
            return m_ServiceCount;
        }

        public bool CurrentServicePingable()
        {
            return m_ServiceArray[m_idxService].bPingable;
        }

        /// <summary>
        /// The cases below are tested in order and the first match decides. Example with safe
        /// validation off: a verified, unexpired contract with 0 days left and a pinged current
        /// service is valid, while -1 days or an unpinged service is not.
        /// </summary>
        public bool CurrentServiceValid()
        {
            string strKey, strDef;
            bool bSafeValid;
            bool bServicePingable = false;

            /// m_ServiceCount == 0 		<-- never valid
            if (this.m_ServiceCount == 0)
                bServicePingable = false;

            /// m_bContractVerified == false &&
            ///    m_bVerificationWebServicesAvailable == false		<-- unknown is considered valid
            else if (this.m_bContractVerified == false && this.m_bVerificationWebServicesAvailable == false)
                bServicePingable = true;

            /// m_bContractVerified == false &&
            ///    m_bVerificationWebServicesAvailable == true		<-- never valid
            else if (this.m_bContractVerified == false && this.m_bVerificationWebServicesAvailable == true)
                bServicePingable = false;

            /// m_bContractVerified == true &&
            ///	   m_bContractExpired == true						<-- never valid
            else if (this.m_bContractVerified == true && this.m_bContractExpired == true)
                bServicePingable = false;

            else                                                  //      <-- compute valid
            {
                strKey = INIFile.CreateINIKey(m_oCommonSettings.CommonSettingsFilename, SettingsManager.INIFILE_SECTION_CM, SettingsManager.INIFILE_KEY_ALLOWSAFEVALIDATION);
                strDef = SettingsManager.INIFILE_DEFAULT_ALLOWSAFEVALIDATION;
                bSafeValid = Convert.ToBoolean(CommonSettings.GetCommonSettingsEntry(strKey, strDef));

                // With safe validation on, list membership decides and ping state is ignored: a
                // platinum customer is valid, a gold one only with more than 30 days left (31
                // passes, 30 fails), and anyone else is not.
                if (bSafeValid)
                {
                    string platinumCustomerListFileName = SettingsManager.INIFILE_DEFAULT_PLATINUMCUSTOMERLIST;
                    string goldCustomerListFileName = SettingsManager.INIFILE_DEFAULT_GOLDCUSTOMERLIST;

                    strKey = INIFile.CreateINIKey(m_oCommonSettings.CommonSettingsFilename, SettingsManager.INIFILE_SECTION_CM, SettingsManager.INIFILE_KEY_PLATINUMCUSTOMERLIST);
                    strDef = SettingsManager.INIFILE_DEFAULT_PLATINUMCUSTOMERLIST;
                    platinumCustomerListFileName = CommonSettings.GetCommonSettingsEntry(strKey, strDef);

                    strKey = INIFile.CreateINIKey(m_oCommonSettings.CommonSettingsFilename, SettingsManager.INIFILE_SECTION_CM, SettingsManager.INIFILE_KEY_GOLDCUSTOMERLIST);
                    strDef = SettingsManager.INIFILE_DEFAULT_GOLDCUSTOMERLIST;
                    goldCustomerListFileName = CommonSettings.GetCommonSettingsEntry(strKey, strDef);

                    if (customerInSafeValidationList(CustomerNumber, platinumCustomerListFileName))
                    {
                        bServicePingable = true;
                    }
                    else if (customerInSafeValidationList(CustomerNumber, goldCustomerListFileName))
                    {
                        if (this.m_nDaysLeftOnContract > 30)
                            bServicePingable = true;
                        else
                            bServicePingable = false;

                    }
                    else
                    {
                        bServicePingable = false;
                    }
                }
                else
                {                  
                    // The day count is truncated toward zero in VerifyContract, so half a day past
                    // the expiry moment still yields 0 and passes this test.
                    if (this.m_ServiceArray[m_idxService].bPingable && (m_nDaysLeftOnContract >= 0))
                    {
                        bServicePingable = true;
                    }
                    else
                    {
                        bServicePingable = false;
                    }
                }
            }
            return bServicePingable;           
        }

        /// <summary>
        /// Returns the entry at the current index without checking that it is inside the loaded
        /// count or that it was pinged.
        /// </summary>
        public string CurrentService()
        {
            return m_ServiceArray[m_idxService].strService;
        }

        /// <summary>
        /// Advances the shared index round-robin: with 3 services, index 2 wraps to 0. At least one
        /// service must be loaded, since a modulo by zero throws DivideByZeroException.
        /// </summary>
        public string NextService()
        {
            m_idxService = (m_idxService + 1) % m_ServiceCount;
            return m_ServiceArray[m_idxService].strService;
        }

        /// <summary>
        /// Scans round-robin from the entry after the current one for a pingable service that
        /// CmHelper.IsRedundancyFileServiceHostValid accepts, stopping when it comes back to the
        /// current index, so the current service itself is never returned, m_idxService does not
        /// move, and null means none qualified. Example: 3 services, current 0, only entry 2 pinged
        /// and valid: entry 1 is skipped and entry 2's text is returned.
        /// </summary>
        public string NextValidService()
        {
            string rString;
            int idxNext;
            bool bValid, bLooking;

            idxNext = (m_idxService + 1) % m_ServiceCount;
            bLooking = true;
            rString = null;

            while (bLooking == true)
            {
                // continue to hop services until we find one pingable
                while ((m_ServiceArray[idxNext].bPingable == false) && (idxNext != m_idxService))
                    idxNext = (idxNext + 1) % m_ServiceCount;

                // If we have looped around and found no pingable hosts then break
                if (idxNext == m_idxService)
                    bLooking = false;
                else
                {
                    bValid = CmHelper.IsRedundancyFileServiceHostValid(m_ServiceArray[idxNext].strService, m_nDaysLeftOnContract, m_Registration);
                    if (bValid == true)
                    {
                        bLooking = false;
                        rString = m_ServiceArray[idxNext].strService;
                    }
                    else
                        idxNext = (idxNext + 1) % m_ServiceCount;
                }
            }

            return rString;
        }

        /// <summary>
        /// When the current service was not pinged this defers to NextValidService; when it was, it
        /// returns the next entry by index without checking that entry's ping state. Neither path
        /// moves m_idxService.
        /// </summary>
        public string NextRecommendedService()
        {
            string rString;
            int idxNext;

            if (CurrentServicePingable() == false)
                rString = NextValidService();
            else
            {
                idxNext = (m_idxService + 1) % m_ServiceCount;
                rString = m_ServiceArray[idxNext].strService;
            }


            return rString;
        }

        /// <summary>
        /// Requests every loaded service through makeRequest on its ServiceUrl, marks each one that
        /// answers as pingable (a failed request does not clear a flag already true), and then
        /// chooses: none sets the diagnostic bits and returns null, exactly one becomes current and
        /// is returned, and more than one either returns the current service or, when
        /// m_bCurrentBalanced is false, resets the index to 0 and returns null.
        /// </summary>
        public string LoadBalancedService()
        {
            int i, j;
            int availCnt;
            string strService;
            string rString;

            rString = null;

            if (m_bBalancingAttempted == false)
            {
                // Get diag code  
                m_lDiagCode = Diagnose(); //go see if we have a network connect and we can resolve our services
                LogEntry.WriteEntry(m_strSection + ": Diag code is " + Convert.ToString(m_lDiagCode), LogEntry.LOGLEVELDEBUG);

                // If network is OK and not using the domain service try to resolve our ips
                if ((m_lDiagCode == (int)RDDIAGNOSE.RD_OK) && (m_bUseDomain == false))
                {
                    // Address resolution can change how many entries are usable, so m_ServiceCount
                    // takes its return value before Diagnose runs again.
                    m_ServiceCount = CmHelper.ResolveServiceAddresses(m_ServiceArray, m_ServiceCount);
                    m_lDiagCode = Diagnose(); //go see if we have a network connect and we can resolve our services

                    LogEntry.WriteEntry("Diag code after CmHelper.ResolveServiceAddresses is " + Convert.ToString(m_lDiagCode), LogEntry.LOGLEVELDEBUG);
                }
            }
            // Now check each service
            availCnt = 0;
            LogEntry.WriteEntry(m_strSection + ": About to ping services", LogEntry.LOGLEVELDEBUG);
            bool bValidContract = false;
            try
            {
                for (j = 0; j < m_ServiceCount; j++)
                {
                    bValidContract = false;
                    // Each request has its own try, so one failing host is logged and counted as
                    // unavailable without stopping the loop over the rest.
                    try
                    {
                        //http request
                        strService = ServiceUrl(m_ServiceArray[j].strService);

                        bValidContract = makeRequest(strService);
                        LogEntry.WriteEntry(m_strSection + ": check url: " + strService, LogEntry.LOGLEVELDEBUG);
                    }
                    catch (Exception)
                    {
                        LogEntry.WriteEntry(m_strSection + ": network exception encServicescountered" + m_ServiceArray[j].strService, LogEntry.LOGLEVELDEBUG);
                    }

                    if (bValidContract == true)
                    {
                        m_ServiceArray[j].bPingable = true;
                        availCnt++;
                        LogEntry.WriteEntry(m_strSection + ": url" + m_ServiceArray[j].strService + " is OK", LogEntry.LOGLEVELDEBUG);

                    }
                    else
                    {
                        LogEntry.WriteEntry(m_strSection + ": url: " + m_ServiceArray[j].strService + " did not validate contract", LogEntry.LOGLEVELDEBUG);
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            LogEntry.WriteEntry(m_strSection + ": Available service count: " + Convert.ToString(availCnt), LogEntry.LOGLEVELDEBUG);
            try
            {
                // If nothing found everything is down so return failure
                if (availCnt == 0)
                {
                    // Bitwise OR keeps earlier diagnostic bits: 0 becomes 30001, but a stored
                    // 30004 would become 30005, which no member names.
                    m_lDiagCode = m_lDiagCode | (int)RDDIAGNOSE.RD_POSSIBLESERVICESDOWN;
                    m_idxService = 0;
                    rString = null;
                }
                // If there is more than one of the services say ok unless it is not us...
                else if (availCnt > 1)
                {

                    if (m_bCurrentBalanced == false)
                    {
                        m_idxService = 0;
                    }
                    else
                    {
                        rString = CurrentService();
                    }
                }
                // If there is only one available return it
                else
                {
                    // Exactly one entry answered: the scan finds it, makes it current and returns
                    // its text.
                    for (i = 0; i < m_ServiceCount; i++)
                    {
                        if (m_ServiceArray[i].bPingable == true)
                        {
                            rString = m_ServiceArray[i].strService;
                            m_idxService = i;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            LogEntry.WriteEntry(m_strSection + ": Service is: " + rString, LogEntry.LOGLEVELDEBUG);
            return rString;
        }

        public bool UpdateRedundancyFile()
        {
            return UpdateRedundancyFile(null);
        }

        /// <summary>
        /// A null argument keeps the current m_strRedunPath. Success means GetServiceData returned
        /// RD_SUCCESS; the failures it catches come back as RD_SERVICESNONE rather than as
        /// exceptions.
        /// </summary>
        public bool UpdateRedundancyFile(string strRedunFile)
        {
            bool rBool;
            RDREDUN eResult;

            rBool = false;
            if (strRedunFile != null)
                m_strRedunPath = strRedunFile;
            try
            {
                // Get redundancy file from web service
                eResult = GetServiceData();
                rBool = eResult == RDREDUN.RD_SUCCESS;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return rBool;
        }

        public RDREDUN ValidateRedundancyFile()
        {
            return ValidateRedundancyFile(null);
        }

        /// <summary>
        /// Returns RD_SUCCESS for every argument.
        /// </summary>
        public RDREDUN ValidateRedundancyFile(string strRedunFile)
        {
            RDREDUN eResult;

            eResult = RDREDUN.RD_SUCCESS;

            return eResult;
        }

        public bool VerifyContract()
        {
            bool bResult;

            bResult = VerifyContract(null, null, false);

            return bResult;
        }

        public bool VerifyContract(bool bForceCacheRefresh)
        {
            bool bResult;

            bResult = VerifyContract(null, null, bForceCacheRefresh);

            return bResult;
        }

        /// <summary>
        /// Chains through the two-argument overload to the full one with bForceCacheRefresh false.
        /// </summary>
        public bool VerifyContract(string strCustomerNumber)
        {
            bool bResult;

            bResult = VerifyContract(strCustomerNumber, null);

            return bResult;
        }

        public bool VerifyContract(string strCustomerNumber, string strProductName)
        {
            bool bResult;
            bResult = VerifyContract(strCustomerNumber, strProductName, false);
            return bResult;
        }

        public bool VerifyContract(string strCustomerNumber, string strProductName, bool bForceCacheRefresh)
        {
            string verificationResponse;
            int daysLeft;
            string strKey;
            string strDef;
            string strCus;
            double dCus;
            DateTime dtTemp;


            // Fields already set win over the arguments, and the registration fills only what is
            // still null, so passing a different customer number to a constructed object does not
            // change the number used.
            m_strProductName = (m_strProductName != null) ? m_strProductName : strProductName;
            m_strCustomerNumber = (m_strCustomerNumber != null) ? m_strCustomerNumber : strCustomerNumber;

            m_strProductName = (m_strProductName != null) ? m_strProductName : m_Registration.ProductName;
            m_strCustomerNumber = (m_strCustomerNumber != null) ? m_strCustomerNumber : m_Registration.CustomerNumber;

            strKey = INIFile.CreateINIKey(m_oCommonSettings.CommonSettingsFilename, SettingsManager.INIFILE_SECTION_CM, SettingsManager.INIFILE_KEY_ALLOWSAFEVALIDATION);
            strDef = eldefen.Common.Library.SettingsManager.INIFILE_DEFAULT_ALLOWSAFEVALIDATION;

            // 0 for false 1 for true
            if (Convert.ToBoolean(CommonSettings.GetCommonSettingsEntry(strKey, strDef)) == true)
            {
                m_bContractVerified = true;
                m_bVerificationWebServicesAvailable = true;
                return true;
            }

            m_bContractVerified = false;
            m_bVerificationWebServicesAvailable = true;
            m_strForcedUpdateInfoXml = string.Empty;

            try
            {
                string strMacFile;
                bool bVerificationAvailable;
                bool bCustomerExists;

                // The signature file sits in the bin folder under the essential path; for the
                // product named ProductInfo.Applications.DaVinci its presence alone counts as a
                // verified contract and skips the request.
                strMacFile = String.Format("{0}{1}taxelf.sig", m_oCommonSettings.EssentialPath, VersionControl.BinFolderName);

                // Validate on Mac File
                if (this.m_strProductName == ProductInfo.Applications.DaVinci.ToString())
                {
                    if (File.Exists(strMacFile) == true)
                    {
                        m_bContractVerified = true;
                        return true;
                    }
                }

                Interfaces.IMiscTools miscTools = Singletons.GetMiscTools();
                // The decision below rests on the returned XML; an empty or null reply leaves the
                // contract unverified.
                verificationResponse = miscTools.VerifyCustomerApplicationContract(this.EldefenINI, m_strCustomerNumber, m_strProductName, out bVerificationAvailable, out bCustomerExists, bForceCacheRefresh);

                // Parse the response to make sure the custNumber entered matches our registration
                // record before we allow the program to continue to run.  data will be on the kick back
                // from the verify contract in the "CustomerInformationData" element.
                if (string.IsNullOrEmpty(verificationResponse) == false)
                {
                    AbstractResponse response = SerializationHelper.DeserializeResultXml<AbstractResponse>(verificationResponse);

					string upgradeMessage = response.Tag;

		            // Decode the escaped upgrade message string.
		            if( string.IsNullOrEmpty(upgradeMessage) == false )
		            {
                        // The message is kept only when UserManagement's application settings
                        // report no refresh needed. &amp; is replaced last, so a doubly escaped
                        // entity stays escaped once: &amp;lt; becomes &lt;, not <.
                        if (eldefen.Common.Library.SettingsManager.GetApplicationSettings(ProductInfo.Applications.UserManagement).IsRefreshNeeded == false)
                        {
                            upgradeMessage = upgradeMessage.Replace(@"&lt;", @"<").Replace(@"&gt;", @">").Replace(@"&amp;", @"&");
                            m_strForcedUpdateInfoXml = upgradeMessage;
                        }
		            }

                    BackupSettingsInfo backup = response.BackupInfo;

                    // Reset the passport property.  If there is no passport server name the customer is connected
                    // to Eldefen and a ContractInfo object will be present on the backup.  We want to
                    // keep the passport property in the common settings file, but not synced up when
                    // an eldefen backup is active.  This allows PPP administrators to verify or invalidate licenses
                    // during scenarios where updated cm records do not yet exist to fix the problem.

                    //Set last validated time
                    INIFile.SetEntry(SettingsManager.SECTION_LAST_VALIDATED, "LastValidated", response.LastValidated.ToString("MM/dd/yyyy hh:mm:ss"), m_strEldefenIni);

					ContractInfo contractInfo;
					// A backup response carries its own contract info, which is used instead of
					// the top-level one for the passport step below.
					if( backup == null )
						contractInfo = response.ContractInfo;
					else
						contractInfo = backup.ContractInfo;						

                    // Without backup, or with a contract passport: an empty local passport server
                    // entry stores the contract's passport at SERVER/PASSPORT, and a set one
                    // clears it. Without backup and without a contract passport the server entry
                    // is never read, so the contract's empty passport is stored.
                    if( backup == null || string.IsNullOrEmpty(contractInfo.Passport) == false )
                    {
                        string strPassportServer = string.Empty;

                        if( string.IsNullOrEmpty(contractInfo.Passport) == false )
                        {
                            // Get Passport Server Name (if it exists)
                            strKey = INIFile.CreateINIKey(m_oCommonSettings.CommonSettingsFilename, SettingsManager.INIFILE_SECTION_CM, SettingsManager.INIFILE_KEY_PASSPORT);
                            strDef = SettingsManager.INIFILE_DEFAULT_PASSPORT;
                            strPassportServer = CommonSettings.GetCommonSettingsEntry(strKey, strDef);
                        }

                        // reset or set...
                        if( string.IsNullOrEmpty(strPassportServer) == true )
                            m_oCommonSettings.SetCommonSettingsEntry(SettingsXPaths.XPATH_PASSPORT, contractInfo.Passport);
                        else
                            m_oCommonSettings.SetCommonSettingsEntry(SettingsXPaths.XPATH_PASSPORT, string.Empty); 
                    }

                    // A backup response returns true with m_bContractVerified still false and the
                    // web services marked unavailable, and CurrentServiceValid treats exactly that
                    // pair as valid; expiry and days left are not updated.
                    if( backup != null )
                    {
                        m_bVerificationWebServicesAvailable = false;
                        return true;
                    }

					strCus = response.CustomerInformation.CustomerNumber;
					// Numbers are compared as doubles, so "00123" and "123" match; a mismatch
					// returns false and leaves the contract unverified.
					dCus = Convert.ToDouble(strCus);

					if (dCus != Convert.ToDouble(m_strCustomerNumber))
					{
						return false;
					}
					else
					{
						if (contractInfo.IsContractExpired)
						{
							m_bContractExpired = true;
						}
						else
						{
							m_bContractExpired = false;
						}
                    
						// ExpireDate must be in yyyy-MM-dd form or ParseExact throws; the contract
						// is taken to end at 23:59:59 of that day.
						dtTemp = DateTime.ParseExact(contractInfo.ExpireDate + " 23:59:59", "yyyy-MM-dd HH:mm:ss", null);
						m_dtExpirationDate = dtTemp;

						TimeSpan diff = dtTemp - DateTime.Now;
						// The cast truncates toward zero: 1.9 days left gives 1, and half a day
						// past the end gives 0 rather than -1.
						daysLeft = (int)diff.TotalDays;
						m_nDaysLeftOnContract = daysLeft;
					}
					
					// Reached only after a customer match, so the flag is true whether or not the
					// contract has expired; callers read ContractExpired separately.
					m_bContractVerified  = true;
                }
                else
                {
                    // An empty reply leaves verification false while the web services still count
                    // as available, a pair CurrentServiceValid treats as not valid.
                    m_bContractVerified = false;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return m_bContractVerified;
        }

        /// <summary>
        /// Whether the customer takes part in the beta, read from the verified contract (the
        /// verification service's cached answer for the customer and product): only a contract of
        /// this customer that is in force and marked beta says yes.
        /// </summary>
        public static bool IsCustomerBetaFromVerContractCache(ProductInfo.Applications application, string customerNumber, CommonSettings commonSettings)
        {
            bool bVerificationAvailable, bCustomerExists;
            string verificationResponse = Singletons.GetMiscTools().VerifyCustomerApplicationContract(Registration.IniPath, customerNumber,
                application.ToString(), out bVerificationAvailable, out bCustomerExists, false);
            if (string.IsNullOrEmpty(verificationResponse))
                return false;

            AbstractResponse response = SerializationHelper.DeserializeResultXml<AbstractResponse>(verificationResponse);
            ContractInfo contractInfo = (response.BackupInfo == null) ? response.ContractInfo : response.BackupInfo.ContractInfo;
            // Unlike VerifyContract, the customer number must equal the response text exactly, and
            // a response without customer information or contract info gives false instead of
            // throwing.
            return response.CustomerInformation != null && response.CustomerInformation.CustomerNumber == customerNumber
                && contractInfo != null && !contractInfo.IsContractExpired && contractInfo.Beta;
        }

        /// <summary>
        /// Polls the new connection every 500 ms and gives up after the first check past 5000 ms,
        /// so it can wait roughly 5.5 s; it always disconnects before returning the last state it
        /// saw.
        /// </summary>
        public bool WireIsLive()
        {
            int nStart;
            m_cInet = new INet();
            m_cInet.Connect();

            nStart = System.Environment.TickCount;
            while (m_cInet.Connected() == false)
            {
                System.Threading.Thread.Sleep(500);
                if (System.Environment.TickCount - nStart > 5000)
                    break;
            }
            bool bConnected = m_cInet.Connected();
            m_cInet.Disconnect();
            return bConnected;
        }

        public string GetCustomerSnapShotPage(string strCustomerNumber, SnapshotProduct product)
        {
            try
            {
                IMiscTools miscTools = Singletons.GetMiscTools();

                // m_strCustomerNumber allows a public method to call this method without giving this method
                // an argument.  But it also means that whenever the object is re-used, this value is likely
                // to be set from a prior use, and will not update until VerifyContract is called, therefore
                // only default to m_strCustomerNumber if the argument is not provided.
                strCustomerNumber = strCustomerNumber ?? m_strCustomerNumber;

                string snapshotXml = miscTools.GetCustomerSnapShotPage(strCustomerNumber, product);
                return snapshotXml;
            }
            catch (Exception)
            {
                // Any failure, including one inside the service call, reaches the caller only as
                // null.
                return null;
            }
        }

        public List<eldefen.Common.Library.WinTOTALSvc.ContentInfo> GetCustomerContentInfo(string strCustomerNumber, SnapshotProduct product)
        {
            string snapshotXml;
            // Default strCustomerNumber to the class level variable
            strCustomerNumber = strCustomerNumber ?? m_strCustomerNumber;

            snapshotXml = GetCustomerSnapShotPage(strCustomerNumber, product);

            if (snapshotXml == null)
            {
                return null;
            }

            SnapshotResponse snapshotResponse = SerializationHelper.DeserializeResultXml<SnapshotResponse>(snapshotXml);

            // Matches the product enum's name against each application's prodAbbrev and takes the
            // first match.
            SnapshotApplication found = snapshotResponse.SnapshotApplicationList.Where(i => i.prodAbbrev == product.ToString()).FirstOrDefault();

            if (found == null)
            {
                return null;
            }

            return null;
        }
        #endregion METHODS

        /// <summary>
        /// Only the product named ProductInfo.Applications.DaVinci fetches redundancy text from the
        /// web service; other products read it from the file. Invalid text gives RD_SERVICESNONE
        /// without loading backup data, whereas any exception, including a failed cast of the
        /// system proxy to WebProxy, loads backup data and logs the details.
        /// </summary>
        private RDREDUN GetServiceData()
        {
            RDREDUN rResult;
            string strLogTxt;

            rResult = RDREDUN.RD_SUCCESS;

            try
            {
                if (ProductInfo.Applications.DaVinci.ToString().Equals(m_strProductName))
                {
                    WebProxy wp = (WebProxy)GlobalProxySelection.Select;
                    IMiscTools miscTools = Singletons.GetMiscTools();
                    string strRedunText;
                    // The proxy address is sent as an empty string when the system proxy has none.
                    strRedunText = miscTools.GetServiceData(m_strCustomerNumber, m_strProductName, wp.Address == null ? "" : wp.Address.ToString(), v2ControlHelpers.NetCommon.GetGuid());
                    if (strIsValidRedunText(strRedunText))
                    {
                        GetServiceDataFromText(strRedunText);
                    }
                    else
                    {
                        rResult = RDREDUN.RD_SERVICESNONE;
                    }
                }
                else
                {
                    GetServiceDataFromFile();
                }
            }
            catch (Exception ex)
            {
                rResult = RDREDUN.RD_SERVICESNONE;

                GetBackupData();
                
                strLogTxt = "Source: " + ex.Source + "\r\n" +
                            "StackTrace: " + ex.StackTrace + "\r\n" +
                            "Message: " + ex.Message + "\r\n" +
                            "Type: " + ex.GetType().ToString() + "\r\n" +
                            "ToString: " + ex.ToString() + "\r\n";
                LogEntry.WriteEntryLine("\r\nError attempting to retrieve WAN/Server connection details.\r\n" + strLogTxt + "\r\n", LogEntry.LOGLEVELERROR);
            }

            return rResult;
        }

        /// <summary>
        /// Appends backup services after the m_ServiceCount entries already held instead of
        /// replacing them, growing the array when needed.
        /// </summary>
        private void GetBackupData()
        {
            string strKey;
            string strDef;
            string[] strSplit;
            string strInt;
            double dVal;
            int i;
            int nServices;

            // Get section names
            if (this.m_bSelfUpdate == false)
            {
                // normal CM app 
                strKey = INIFile.CreateINIKey(m_oCommonSettings.BackupFilename, SettingsManager.INIFILE_SECTION_BACKUP, SettingsManager.INIFILE_KEY_SERVICES);
                strDef = "1";
                strInt = CommonSettings.GetBackupEntry(strKey, strDef);
                nServices = Convert.ToInt32(strInt);

                // A zero or negative count is raised to 1, so the first backup entry is always
                // tried.
                if (nServices <= 0)
                {
                    nServices = 1;
                }

                // Room for the backup services after any already held.
                if (m_ServiceArray == null || m_ServiceArray.Length < m_ServiceCount + nServices)
                    Array.Resize(ref m_ServiceArray, m_ServiceCount + nServices);

                strKey = INIFile.CreateINIKey(m_oCommonSettings.BackupFilename, SettingsManager.INIFILE_SECTION_BACKUP, SettingsManager.INIFILE_KEY_LOADBALANCE);
                strDef = "0";
                m_bLoadBalance = Convert.ToBoolean(Convert.ToInt32(CommonSettings.GetBackupEntry(strKey, strDef)));

                // Fetch the itenerary list.
                for (i = 1; i <= nServices; i++)
                {
                    strKey = INIFile.CreateINIKey(m_oCommonSettings.BackupFilename, SettingsManager.INIFILE_SECTION_BACKUP, SettingsManager.INIFILE_KEY_SERVICE + Convert.ToString(i));
                    strDef = "";
                    string strVal = CommonSettings.GetBackupEntry(strKey, strDef);

                    dVal = strVal.Length;
                    if (dVal > 0)
                    {
                        // Entries are split on ':' and only the second piece is kept: "1:hostA"
                        // stores hostA, "a:b:c" stores b, and an entry without a colon is skipped.
                        strSplit = strVal.Split(':');

                        if (strSplit.GetLength(0) > 1)
                        {
                            m_ServiceArray[m_ServiceCount].bPingable = false;
                            m_ServiceArray[m_ServiceCount].nBalance = 0;

                            m_ServiceArray[m_ServiceCount].strService = strSplit[1];
                            m_ServiceCount++;
                        }
                    }
                }
            }
            else
            {
                // self update (MUA) - 
                // use the redundancy hosts as a backup

                // Force load balancing per KRF triad requirement
                m_bLoadBalance |= true;
                // Three fixed hosts are appended: the first two depend on m_bBeta and the third is
                // the same in both modes; the ping flag and balance of these entries are not
                // written here.
                if (m_ServiceArray == null || m_ServiceArray.Length < m_ServiceCount + 3)
                    Array.Resize(ref m_ServiceArray, m_ServiceCount + 3);
                for (i = 0; i < 3; i++)
                {
                    if (m_bBeta == true)
                    {
                        switch (i)
                        {
                            case 0:
                                m_ServiceArray[m_ServiceCount].strService = KRFB_URL_1;
                                break;
                            case 1:
                                m_ServiceArray[m_ServiceCount].strService = KRFB_URL_2;
                                break;
                            case 2:
                                m_ServiceArray[m_ServiceCount].strService = KRFI_URL_1;
                                break;
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 0:
                                m_ServiceArray[m_ServiceCount].strService = KRF_URL_1;
                                break;
                            case 1:
                                m_ServiceArray[m_ServiceCount].strService = KRF_URL_2;
                                break;
                            case 2:
                                m_ServiceArray[m_ServiceCount].strService = KRFI_URL_1;
                                break;
                        }
                    }
                    m_ServiceCount++;
                }
            }
        }
    }
}
