/*
 * Wraps the Mercury conversion library and the report delivery flow. The constructors call Init,
 * which finds the install directory in the registry and loads the XAPConv type from
 * MercPlugINet.dll by reflection. The XAPConv object itself is created later by
 * CreateMercPlugObjects: IsMercuryRunning and IsReportConvertable create it only when it is
 * missing, while GetWAFFileLocation rebuilds it on every call. LaunchUADPlugin checks licensing
 * through IsReportConvertable, maps its MSE_ codes onto MercuryReturnCodes, then hands the XAP to
 * MercuryDesktopIntegration.LaunchDelivery; ShellMercuryPlugin instead opens the PDF delivery
 * window. ReadMPIFile decodes a binary manifest through the Configuration structures, and
 * GetMPIFiles applies it across plugin folders, with much state shared through
 * WinTotalUtilties.RunTimeValues.Report and BranchSettings.
 */
#region

using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Helper;
using Microsoft.Win32;
using ReportHelper;
using System.Collections.Generic;
using eldefen.Appraisal.Contacts;
using eldefen.Common.Appraisal.Report;
using eldefen.Common.Library;
using Diagnostics;
using eldefen.WinTOTAL.Library;
using System.Linq;
using eldefen.WinTOTALPrint.PrintWorkflow;

#endregion

namespace eldefen.Common.Appraisal.XSOM
{
    /// <summary>
    /// Class that houses the conversion methods for XSOM (primarily implemented for TOTAL)
    /// </summary>
    public partial class XSOMInterface
    {
        #region Enums

        /// <summary>
        /// Outcomes returned by the conversion and delivery methods. LaunchUADPlugin produces 11
        /// and 13 to 20 by translating the MSE_ constants below, 4 when no plugin or product item
        /// is given, and Unknown when the delivery call throws.
        /// </summary>
        public enum MercuryReturnCodes
        {
            // CONVERTION
            Success = 0,
            MercuryIsRunning = 1,
            MPIFileDoesNotExist = 2,
            InvalidMPIFile = 3,
            PluginDoesNotExist = 4,
            PrintCancelled = 5,
            InvoiceInSignedReport = 6,
            IsOnlineFailed = 7,
            VerifyMercuryAccountFailed = 8,
            VerifyReportIsLastSignedFailed = 9,
            NotAuthorizedToSend = 10,

            NoSeatLicense = 11,
            MSAFileTampering = 12,
            SeatAlreadyRegistered = 13,
            InvalidWAFFile = 14,
            ExpiredWAFFile = 15,
            SeatsInitializationFailure = 16,
            HTTPRequestFailed = 17,
            WebServiceError = 18,
            CannotRegisterLocalP2ID = 19,
            CustomerNumberDoesNotmatchFile = 20,
            CannotDeliverSignedPDFWithOrderForm = 21,

            // DELIVERY
            DataCourierError = 9997,
            Canceled = 9998,
            Unknown = 9999
        }

        #endregion

        #region Constants

        /// <summary>
        /// The header structure's fields take 6 + 10 + 4 + 30 = 50 bytes, and ReadMPIFile uses this
        /// as the record length for the first read.
        /// </summary>
        private const Int32 CONFIGURATIONHEADERSIZE = 50;
        /// <summary>
        /// The Configuration fields add up to 100 + 100 + 10 + 100 + 50 + 4 + 50 + 50 + 512 + 50 +
        /// 2 + 50 + 50 + 25 + 25 = 1178 bytes, so a change to any field size there must be matched
        /// here.
        /// </summary>
        private const Int32 CONFIGURATIONSIZE = 1178;
        /// <summary>
        /// Base for the MSE_ numbers below; each adds its offset, so MSE_NOSEATLICENSE is
        /// -2147221504 + 3100 = -2147218404. IsReportConvertable returns these values and
        /// LaunchUADPlugin switches on them.
        /// </summary>
        private const Int32 vbObjectError = -2147221504;
        private const Int32 MSE_NOSEATLICENSE = vbObjectError + 3100;
        private const Int32 MSE_MSAFILETAMPERING = vbObjectError + 3101;
        private const Int32 MSE_SEATALREADYREGISTERED = vbObjectError + 3102;
        private const Int32 MSE_INVALIDWAFFILE = vbObjectError + 3103;
        private const Int32 MSE_EXPIREDWAFFILE = vbObjectError + 3104;
        private const Int32 MSE_SEATSINTIALIZATIONFAILURE = vbObjectError + 3106;
        private const Int32 MSE_HTTPREQUESTFAILED = vbObjectError + 3010;
        private const Int32 MSE_WEBSERVICEERROR = vbObjectError + 3011;
        private const Int32 MSE_CANNOTREGISTERLOCALP2ID = vbObjectError + 3107;
        /// <summary>
        /// Produced only by IsReportConvertable, when the stored customer number is not the start
        /// of the one passed in.
        /// </summary>
        private const Int32 MSE_CUSTOMERNUMBERDOESNOTMATCH = vbObjectError + 4000;

        private delegate MercuryReturnCodes ShellMercuryPluginCallback( XSOMPluginInfo oPluginInfo,
            IntPtr lParentHwnd, eldefen.WinTOTAL.Library.Report alaReport, CommonSettings oCommonSettings, UserSettings oUserSettings,
            ContactManager oContactManager, Boolean bSigned, IWin32Window Owner );

        #endregion

        #region Structures

        // Template Data Type Definitions
        private struct Configuration
        {
            // strcuture fields type as defined
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 100 )]
            public byte[] Name;

            /// <summary>
            /// ReadMPIFile copies this field into both ConfigCode and Description, so it also feeds
            /// the plugin's Code and the sort order.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 100 )]
            public byte[] Description;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 10 )]
            public byte[] Version;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 100 )]
            public byte[] Command;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 50 )]
            public byte[] ExeName;

            /// <summary>
            /// Four-byte integer at offset 360 (100 + 100 + 10 + 100 + 50), turned into
            /// XSOMPluginInfo.Type as its decimal string.
            /// </summary>
            public Int32 Type;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 50 )]
            public byte[] PlugInDir;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 50 )]
            public byte[] RegCode;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 512 )]
            public byte[] DataAttr;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 50 )]
            public byte[] ProdCode;

            /// <summary>
            /// Two-byte integer at offset 1026, after the 512-byte DataAttr and 50-byte ProdCode
            /// blocks.
            /// </summary>
            public Int16 EldefensPI;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 50 )]
            public byte[] Publisher;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 50 )]
            public byte[] Category;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 25 )]
            public byte[] Unused1;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 25 )]
            public byte[] Unused2;
        }

        /// <summary>
        /// Layout of the manifest's first record, read once by ReadMPIFile and combined with the
        /// configuration record.
        /// </summary>
        private struct ConfigurationHeader
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 6 )]
            public byte[] Version;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 10 )]
            public byte[] Date;

            /// <summary>
            /// Sits at offset 16, after the 6-byte Version and 10-byte Date, and becomes the first
            /// part of XSOMPluginInfo.Checksum.
            /// </summary>
            public Int32 CheckSum;

            /// <summary>
            /// ReadMPIFile takes two slices of this buffer through Mid, starting at 0 and at 10
            /// with length 10, for the Checksum suffix and Customernumber.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 30 )]
            public byte[] CustNumber;
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// XAPConv type loaded by Init; stays null when the registry key is absent, and every
        /// reflective call in this class depends on it.
        /// </summary>
        Type m_oMercClass;
        /// <summary>
        /// XAPConv object built by CreateMercPlugObjects; null until the first method that needs it
        /// runs.
        /// </summary>
        Object m_oMercInstance;
        /// <summary>
        /// Set by Init and passed to the delivery window's ShowInWindow in ShellMercuryPlugin.
        /// </summary>
        ProductInfo.Applications m_callingProduct;

        //The Installed directory of Mercury
        private string m_strMercuryPath;

        /// <summary>
        /// Read only property to the programs installed directory
        /// </summary>
        public String MercuryProgDir
        {
            // Same value as m_strMercuryPath: the registry ProgDir, or null when Init found no
            // key.
            get
            {
                return m_strMercuryPath;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults the calling product to Eldefen.
        /// </summary>
        public XSOMInterface()
        {
            Init( ProductInfo.Applications.Eldefen );
        }

        public XSOMInterface( ProductInfo.Applications callingProduct )
        {
            Init( callingProduct );
        }
        #endregion

        #region Methods

        /// <summary>
        /// Tells if there is an instance of Mercury open at the time
        /// </summary>
        /// <returns></returns>
        public Boolean IsMercuryRunning( IntPtr a_Handle )
        {
            Boolean bRunning = false;
            // The object is created with this handle only on first use; later calls reuse it even
            // when a different handle is passed. Creating it needs m_oMercClass, so Init must have
            // found the install.
            if( this.m_oMercInstance == null )
            {
                CreateMercPlugObjects( a_Handle );
            }

            // The member's result is unboxed to Boolean, so a non-boolean result throws
            // InvalidCastException.
            bRunning = (Boolean)m_oMercClass.InvokeMember( "IsMercuryRunning", Helper.CommonFunctions.BIND_FLAGS, null, m_oMercInstance,
                new Object[] { a_Handle });

            return bRunning;
        }

        /// <summary>
        /// Returns whether Mercury is installed or not
        /// </summary>
        public Boolean IsMercuryInstalled()
        {
            // False when Init found no registry key, since it returns before assigning the path.
            return String.IsNullOrEmpty( m_strMercuryPath ) ? false : true;
        }

        /// <summary>
        /// Opens the PDF delivery window for the current runtime report rather than calling the
        /// conversion library. It returns Success once the window has been shown, and throws
        /// ApplicationException when contact validation fails or a GreenLightWebService setting is
        /// missing.
        /// </summary>
        public MercuryReturnCodes ShellMercuryPlugin( XSOMPluginInfo oPluginInfo
            , String strXapFilePath, IWin32Window win32Window )
        {
            // Currently there's no way to detect when the delivery is successfully done...
            // Mercury exits when the pre-integrated GW client is unavailable

            String strGLServer = String.Empty;
            String strGLPort = String.Empty;
            String strGLUsername = String.Empty;
            String strGLPassword = String.Empty;

            // The code below is just to handle the PDFDelivery within our Greenlight...
            //Bid33359, 32921, 33317
            int displayIndex = PrintWorkFlow.ContactManager.Contacts.Contacts.Count - 1;
            //1 base the grid rows, eldefen is 0 based
            displayIndex++;
            // displayIndex ends up equal to the contact count, so with three contacts the one
            // whose DisplayIndex is 3 is picked; with no contacts it looks for DisplayIndex 0 and
            // may get null.
            var selectedContact = PrintWorkFlow.ContactManager.Contacts.Contacts.FirstOrDefault( x => x.DisplayIndex == displayIndex );

            // Ensure the report is mutable to edits from PDFDelivery
            bool oldSaveMode = WinTotalUtilties.RunTimeValues.Report.SaveMode;
            // SaveMode is switched off so the delivery window can edit the report, and the saved
            // value is put back on the report after ShowInWindow returns.
            WinTotalUtilties.RunTimeValues.Report.SaveMode = false;

            // Create and show PDF delivery window
            var deliveryView = new PDFDelivery_v3.View.PDFDelivery( new PDFDataRequestMappings.Mappings(),
                WinTotalUtilties.RunTimeValues.Report, selectedContact );

            // Get the modified report in this instance
            WinTotalUtilties.RunTimeValues.Report = deliveryView.Info.ActiveReport;

            // Quick validation
            if( PrintWorkFlow.ContactManager.Contacts.Contacts.Count > 1 )
            {
                // With more than one contact, both a main contact and a borrower/lender contact
                // must exist, otherwise the method throws before any server setting is read.
                if( PrintWorkFlow.ContactManager.MainContact == null )
                    throw new ApplicationException( "Missing Main/Client Contact for multiple contacts..." );

                if( PrintWorkFlow.ContactManager.GetBorrowerAndLenderContact() == null )
                    throw new ApplicationException( "Missing Borrower/Lender Contact for multiple contacts..." );
            }
            else if( PrintWorkFlow.ContactManager.Contacts.Contacts.Count == 1 )
            {
                // With a single contact, only publisher code 97402 adds a check: a contact with
                // DisplayIndex 1 must exist. No contacts means no validation at all.
                if( WinTotalUtilties.RunTimeValues.Report.Publisher.Code == "97402" )
                {
                    var borrowerContact = PrintWorkFlow.ContactManager.Contacts.Contacts.FirstOrDefault( x => x.DisplayIndex == 1 );

                    if( borrowerContact == null )
                        throw new ApplicationException( "Missing Borrower/Lender Contact (XSLT 97402)..." );
                }
            }

            // Pass on GW server details to the delivery module
            if( BranchSettings.Values.ContainsKey( "GreenLightWebServiceURL" ) )
                strGLServer = BranchSettings.Values[ "GreenLightWebServiceURL" ].ToString();
            else
                throw new ApplicationException( "GreenlLight Server not found!!!" );

            // All four GreenLightWebService keys must be in BranchSettings.Values; the first one
            // missing, in the order URL, username, password, port, throws.
            if( BranchSettings.Values.ContainsKey( "GreenLightWebServiceUsername" ) )
                strGLUsername = BranchSettings.Values[ "GreenLightWebServiceUsername" ].ToString();
            else
                throw new ApplicationException( "GreenlLight Username not found!!!" );

            if( BranchSettings.Values.ContainsKey( "GreenLightWebServicePassword" ) )
                strGLPassword = BranchSettings.Values[ "GreenLightWebServicePassword" ].ToString();
            else
                throw new ApplicationException( "GreenlLight Password not found!!!" );

            if( BranchSettings.Values.ContainsKey( "GreenLightWebServicePort" ) )
                strGLPort = BranchSettings.Values[ "GreenLightWebServicePort" ].ToString();
            else
                throw new ApplicationException( "GreenlLight Port not found!!!" );

            deliveryView.ServerMode = EldefenWinFormUtility.ModeType.Main;
            // The URI is the server value, a colon and the port, e.g. server "gw" with port "8080"
            // gives "gw:8080".
            deliveryView.ServerUri = strGLServer + ":" + strGLPort;
            deliveryView.Username = strGLUsername;
            deliveryView.Password = strGLPassword;
            deliveryView.Page = "ChooseReportDeliveryDestination.aspx";

            // Show as nested form
            deliveryView.ShowInWindow( this.m_callingProduct );

            // Restore save mode to original state
            WinTotalUtilties.RunTimeValues.Report.SaveMode = oldSaveMode;

            // Reached only when no check above threw.
            return MercuryReturnCodes.Success;
        }

        /// <summary>
        /// Launches UAD plugin in Mercury Network.  File specified should have already been converted.
        /// </summary>
        /// <param name="strXapPath">File to open.</param>
        /// <returns>MercuryReturnCodes for result of function.</returns>
        public MercuryReturnCodes LaunchUADPlugin( String strXapPath, Int32? nProductItemId, CommonSettings oCommonSettings, String strCustomerNumber )
        {
            // Starting value, overwritten from the report's order info below.
            var productItemId = 1;

            // Validate Input
            var plugin = WinTotalUtilties.RunTimeValues.Report.LaunchPluginCode;

            productItemId = WinTotalUtilties.RunTimeValues.Report.OrderInfo.ProductItemID.ToInt();
            // When the order's product item gives 0 and the order has no branch order ID, the
            // report's OrderType is used instead.
            if( productItemId == 0 &&
                WinTotalUtilties.RunTimeValues.Report.OrderInfo.BranchOrderID.HasValue == false )
            {
                productItemId = WinTotalUtilties.RunTimeValues.Report.OrderType;
            }

            // Fails early only when the report has no launch plugin code and no explicit product
            // item was passed; either one is enough to continue.
            if( String.IsNullOrEmpty( plugin ) && nProductItemId.HasValue == false )
            {
                Logger.LogRetail( "LaunchUADPlugin called but no form has been passed and no plugin is registered",
                    LogType.ERROR );
                return MercuryReturnCodes.PluginDoesNotExist;
            }

            // An explicit nProductItemId overrides the value taken from the report.
            if( nProductItemId.HasValue )
            {
                productItemId = nProductItemId.Value;
            }

            // Re-integration 2015 Changes
            var returnCode = this.IsReportConvertable( plugin, strCustomerNumber, null );
            // Licensing errors end the call with the matching MercuryReturnCodes value; any other
            // code, MSE_NoError included, falls through to the delivery. The plugin code checked
            // is the report's LaunchPluginCode, which may be empty when nProductItemId was given.
            switch( returnCode )
            {
                case MSE_NOSEATLICENSE:
                    return MercuryReturnCodes.NoSeatLicense;
                case MSE_SEATALREADYREGISTERED:
                    return MercuryReturnCodes.SeatAlreadyRegistered;
                case MSE_INVALIDWAFFILE:
                    return MercuryReturnCodes.InvalidWAFFile;
                case MSE_EXPIREDWAFFILE:
                    return MercuryReturnCodes.ExpiredWAFFile;
                case MSE_SEATSINTIALIZATIONFAILURE:
                    return MercuryReturnCodes.SeatsInitializationFailure;
                case MSE_HTTPREQUESTFAILED:
                    return MercuryReturnCodes.HTTPRequestFailed;
                case MSE_WEBSERVICEERROR:
                    return MercuryReturnCodes.WebServiceError;
                case MSE_CANNOTREGISTERLOCALP2ID:
                    return MercuryReturnCodes.CannotRegisterLocalP2ID;
                case MSE_CUSTOMERNUMBERDOESNOTMATCH:
                    return MercuryReturnCodes.CustomerNumberDoesNotmatchFile;
                default:
                    break;
            }

            MercuryReturnCodes retVal = MercuryReturnCodes.Success;

            try
            {
                ProcessHelper processHelper = new ProcessHelper();
                // The delivery's own return code is kept in retVal and returned. retVal becomes
                // Unknown only when this call throws.
                retVal = eldefen.WinTOTAL.Library.MercuryDesktopIntegration.LaunchDelivery( processHelper, this.m_strMercuryPath, strXapPath, productItemId );
                // Returning here still runs the finally block, which sees the delivery's code in
                // retVal.
                return retVal;
            }
            catch( Exception exception )
            {
                Logger.LogRetail( "Unable to find message in MercuryLocalDelivery return codes", LogType.ERROR, exception );
                retVal = MercuryReturnCodes.Unknown;
            }
            finally
            {
                // Runs on both the return and the exception path. Unless the report is an AMI RS
                // file or the delivery reported an invoice in a signed report, an existing Mercury
                // invoice number is cleared from the runtime report.
                if( eldefen.WinTOTAL.Library.RuntimeValues.IsAmiRsFile == false &&
                    retVal != MercuryReturnCodes.InvoiceInSignedReport
                    /* Bid33307 - PDF saves as .rsp - bool != string*/)
                {
                    if( WinTotalUtilties.MercuryInvoiceNumberDoesExist( WinTotalUtilties.RunTimeValues.Report,
                        WinTotalUtilties.RunTimeValues.Report.FileName ) == true )
                    {
                        WinTotalUtilties.RunTimeValues.Report.MercuryInvoiceNumber = null;
                    }
                }
            }

            // Reached only after the catch, so the value returned here is Unknown.
            return retVal;
        }

        /// <summary>
        /// Gets MPI object from file
        /// </summary>
        public XSOMPluginInfo ReadMPIFile( string strMPIFile )
        {
            // Stays null when the file does not exist; otherwise it is filled from the header and
            // the first configuration record.
            XSOMPluginInfo oPluginInfo = null;

            if( File.Exists( strMPIFile ) )
            {
                IntPtr lpBuffer;
                Configuration config;
                ConfigurationHeader headerInfo;

                RandomFile oFile = new RandomFile();
                oFile.FileName = strMPIFile;
                // The header is read first with the 50-byte record length; record numbers start at
                // 1.
                oFile.RecordLength = CONFIGURATIONHEADERSIZE;

                oFile.OpenFile();
                oFile.GetRecord( 1 );
                lpBuffer = oFile.RecordDataPointer;
                // Copies the record bytes into the header layout, sizing the arrays from their
                // ByValArray attributes.
                headerInfo = (ConfigurationHeader)Marshal.PtrToStructure( lpBuffer, typeof( ConfigurationHeader ) );

                oFile.CloseFile();
                // The file is reopened with the 1178-byte record length before the configuration
                // records are read.
                oFile.RecordLength = CONFIGURATIONSIZE;
                oFile.OpenFile();

                // The break at the end of the body means only record 1 is decoded at this length.
                for( int i = 1; i <= oFile.NumberOfRecords; i++ )
                {
                    oFile.GetRecord( i );
                    lpBuffer = oFile.RecordDataPointer;
                    config = (Configuration)Marshal.PtrToStructure( lpBuffer, typeof( Configuration ) );

                    oPluginInfo = new XSOMPluginInfo();

                    // ConfigCode and Description receive the same text from config.Description.
                    oPluginInfo.ConfigCode = BufferToText( config.Description );
                    // Joins the trimmed header and config versions with a dot, e.g. "3" and "10"
                    // give "3.10".
                    oPluginInfo.Version = BufferToText( headerInfo.Version ).Trim() + "." + BufferToText( config.Version ).Trim();
                    // The Date text is parsed with Convert.ToDateTime under the current culture
                    // and written back as MM/dd/yyyy; text that does not parse throws
                    // FormatException out of this method.
                    oPluginInfo.Date = Convert.ToDateTime( BufferToText( headerInfo.Date ) ).ToString( "MM/dd/yyyy" );
                    // Checksum is the header checksum, a dash and the first slice of CustNumber;
                    // Customernumber on the next line is the slice starting at index 10.
                    oPluginInfo.Checksum = headerInfo.CheckSum.ToString().Trim() + "-" + Mid( BufferToText( headerInfo.CustNumber ), 0, 10 );
                    oPluginInfo.Customernumber = Mid( BufferToText( headerInfo.CustNumber ), 10, 10 );
                    oPluginInfo.Name = BufferToText( config.Name );
                    oPluginInfo.Description = BufferToText( config.Description );
                    oPluginInfo.HeaderVersion = BufferToText( headerInfo.Version ).Trim();
                    oPluginInfo.Command = BufferToText( config.Command );
                    oPluginInfo.ExeName = BufferToText( config.ExeName );
                    oPluginInfo.Type = config.Type.ToString();
                    oPluginInfo.PluginDir = BufferToText( config.PlugInDir );
                    oPluginInfo.RegCode = BufferToText( config.RegCode );
                    oPluginInfo.DataAttribute = BufferToText( config.DataAttr );
                    oPluginInfo.ProductCode = BufferToText( config.ProdCode );
                    oPluginInfo.EldefensPI = config.EldefensPI.ToString();
                    oPluginInfo.Publisher = BufferToText( config.Publisher );
                    oPluginInfo.Category = BufferToText( config.Category );
                    oPluginInfo.Unused1 = BufferToText( config.Unused1 );
                    oPluginInfo.Unused2 = BufferToText( config.Unused2 );

                    // Code is Customernumber followed directly by Description, with no separator;
                    // GetMPIFiles later appends to it.
                    oPluginInfo.Code = oPluginInfo.Customernumber + oPluginInfo.Description;
                    oPluginInfo.MpiFilePath = strMPIFile;
                    break;
                }

                oFile.CloseFile();
            }

            return oPluginInfo;
        }

        /// <summary>
        /// Gets all MPI files in this directory
        /// </summary>
        public List<XSOMPluginInfo> GetMPIFiles()
        {
            // Each subfolder of the LocalMissingFilesPath setting adds its .mpi manifests, decoded
            // by ReadMPIFile and labelled with a line from that folder's ProductSheetNumbers.dat.
            var pluginInfoList = new List<XSOMPluginInfo>();

            // If there are no plugins, report will crash...
            var startPath = BranchSettings.Values["LocalMissingFilesPath"].ToString();

            // A missing folder gives an empty list.
            if( Directory.Exists( startPath ) )
            {
                String[] strSubDirs = Directory.GetDirectories( startPath );

                foreach( string strSubDir in strSubDirs )
                {
                    // Each subfolder must hold ProductSheetNumbers.dat, or File.ReadAllLines
                    // throws. Its line at index 8 labels prefixed manifests, and the line indexed
                    // by the folder name's last character labels the rest.
                    var strProductSheetNumbers = File.ReadAllLines( strSubDir + "\\ProductSheetNumbers.dat" );
                    var strMpiFiles = Directory.GetFiles( strSubDir );

                    for( int i = 0; i < strMpiFiles.Length; i++ )
                    {
                        var strMpiFile = strMpiFiles[ i ];
                        var fileOnly = Path.GetFileName( strMpiFile );

                        // A manifest whose name starts with XsomListedOrderPrefix, ignoring case,
                        // is added here whatever the AMI setting, and continue skips the branches
                        // below for it.
                        if( Path.GetExtension( strMpiFile ).ToLower() == ( "." + "mpi" ).ToLower() && FileSystem.DoesFileExist( strMpiFile ) )
                        {
                            if( fileOnly.StartsWith( RuntimeValues.XsomListedOrderPrefix, true, null ) )
                            /* Bid34896 - Barcode - Visual Model Plugins are in same folder as UAD 2.2*/
                            {
                                XSOMPluginInfo pluginInfo = ReadMPIFile( strMpiFile );
                                pluginInfo.Name += " " + strProductSheetNumbers[ 8 ];
                                pluginInfo.Description += " " + strProductSheetNumbers[ 8 ];
                                pluginInfo.Code += " " + strProductSheetNumbers[ 8 ];
                                // Prefixed plugins get "1" in front of the code, e.g. code "ABC"
                                // with sheet line "X" becomes "1ABC X".
                                pluginInfo.Code = "1" + pluginInfo.Code;
                                pluginInfoList.Add( pluginInfo );
                                continue;
                            }
                        }

                        // With SaveToAMIDirectory set, unprefixed manifests are not added; without
                        // it, the else branch adds only unprefixed ones.
                        if( Path.GetExtension( strMpiFile ).ToLower() == ( "." + "mpi" ).ToLower() && BranchSettings.SaveToAMIDirectory )
                        /* Bid33965 - filter out certain mpi files while "Save files in " is in "AMI" mode*/
                        {
                            if( fileOnly.StartsWith( RuntimeValues.XsomListedOrderPrefix, true, null ) )
                            /* Bid34896 - Barcode - Visual Model Plugins are in same folder as UAD 2.2*/
                            {
                                XSOMPluginInfo pluginInfo = ReadMPIFile( strMpiFile );
                                pluginInfo.Name += " " + strProductSheetNumbers[ 8 ];
                                pluginInfo.Description += " " + strProductSheetNumbers[ 8 ];
                                pluginInfo.Code += " " + strProductSheetNumbers[ 8 ];
                                pluginInfo.Code = "1" + pluginInfo.Code;
                                pluginInfoList.Add( pluginInfo );
                            }
                        }
                        else if( Path.GetExtension( strMpiFile ).ToLower() == ( "." + "mpi" ).ToLower() && !BranchSettings.SaveToAMIDirectory )
                        /* Bid33965 - filter out certain mpi files while "Save files in " is in "UMI" mode*/
                        {

                            if( fileOnly.StartsWith( RuntimeValues.XsomListedOrderPrefix, true, null ) == false )
                            {
                                XSOMPluginInfo pluginInfo = ReadMPIFile( strMpiFile );
                                // Customernumber becomes ToString(): the trimmed customer number,
                                // a space and the trimmed description, e.g. "123 " and "UAD" give
                                // "123 UAD".
                                pluginInfo.Customernumber = pluginInfo.ToString();
                                // The folder name's last character picks the sheet line: a folder
                                // ending in "3" uses index 3. A last character that is not a digit
                                // makes Convert.ToInt32 throw.
                                pluginInfo.Name += " " + strProductSheetNumbers[ Convert.ToInt32( strSubDir.Substring( strSubDir.Length - 1 ) ) ];
                                pluginInfo.Description += " " + strProductSheetNumbers[ Convert.ToInt32( strSubDir.Substring( strSubDir.Length - 1 ) ) ];
                                pluginInfo.Code += " " + strProductSheetNumbers[ Convert.ToInt32( strSubDir.Substring( strSubDir.Length - 1 ) ) ];
                                pluginInfoList.Add( pluginInfo );
                            }
                        }
                    }

                    // Sorting after each subfolder keeps the whole list ordered by Description
                    // through XSOMPluginInfo.CompareTo.
                    pluginInfoList.Sort();
                }
            }

            return pluginInfoList;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Creates a new XSOM instance and sets it to the val of m_oMercInstance
        /// </summary>
        private void Init( ProductInfo.Applications callingProduct )
        {
            // Any failure reading the registry or loading the type becomes one Exception with a
            // fixed message, which the constructors let through.
            try
            {
                // Stored first so it is set even when the registry key is missing.
                m_callingProduct = callingProduct;

                RegistryKey rkey = Registry.LocalMachine.OpenSubKey( "SOFTWARE\\Mercury Network\\Mercury Desktop" );
                if( rkey == null )
                {
                    // A missing key leaves m_strMercuryPath and m_oMercClass null, which
                    // IsMercuryInstalled reports as not installed.
                    return;
                }
                m_strMercuryPath = rkey.GetValue( "ProgDir" ).ToStringSafe();

                // The file name is appended directly to ProgDir, so ProgDir must end with a path
                // separator.
                Assembly oMercAssembly = Assembly.LoadFrom( m_strMercuryPath + "MercPlugINet.dll" );
                // With throwOnError true a missing type throws, so after Init succeeds past this
                // point m_oMercClass is set.
                m_oMercClass = oMercAssembly.GetType( "MercPlugINet.XAPConv", true );
            }
            catch
            {
                throw new Exception( "Unable to initialize Greenwave XSOM assembly" );
            }
        }

        /// <summary>
        /// Called before attempting to/when loading an XSOM assembly
        /// </summary>
        /// <param name="a_handle"></param>
        private void CreateMercPlugObjects( IntPtr a_Handle )
        {
            //Object for passing in copnstructor params
            Object[] objParams;
            // The XAPConv constructor gets the window handle and 1033; each call replaces any
            // earlier instance.
            objParams = new Object[] { a_Handle, 1033 };
            //Initializes class insances for future member construction
            this.m_oMercInstance = Activator.CreateInstance( this.m_oMercClass, objParams );
        }

        /// <summary>
        /// Allows for checking re XSOM assembly's convert ability of a report
        /// </summary>
        private Int32 IsReportConvertable( String strReportP2ID, String strCustNumber, IWin32Window Owner )
        {
            // Owner may be null, as LaunchUADPlugin passes it, and then IntPtr.Zero is the handle.
            // This creation sits outside the try, so its failure reaches the caller rather than
            // becoming a code.
            if( this.m_oMercInstance == null )
            {
                CreateMercPlugObjects( Owner != null ? Owner.Handle : IntPtr.Zero );
            }

            var instance = RuntimeValues.Instance;

            // Stays MSE_NoError unless the customer numbers differ or something throws; the
            // IsOnline and login calls do not change it.
            Int32 returnCode = CommonSettings.MSE_NoError;

            try
            {
                object[] constructorParameters =
                {
                        instance.WorkingDirectory
                };

                // because not register.exe
                var enumerableMercClass = (object)( m_oMercClass.Namespace + ".Register" );
                // The companion type name is built from the loaded class's namespace, e.g.
                // MercPlugINet.XAPConv gives "MercPlugINet.Register", looked up in the same
                // assembly; if it is absent GetType returns null and the next call throws into the
                // catch.
                Type objMercClass = Assembly.GetAssembly( m_oMercClass ).GetType( (string)enumerableMercClass );
                object invokeMember = m_oMercInstance;

                // workingDir is invoked on the Register type with the XAPConv object as target,
                // and its result becomes the target for reading GWCustomerNumber and
                // GWSeatLicenseKey.
                invokeMember = objMercClass.InvokeMember( "workingDir", CommonFunctions.BIND_FLAGS, null, invokeMember, (object[])constructorParameters );
                var GWCustomerNumber = (string)objMercClass.InvokeMember( "GWCustomerNumber", CommonFunctions.BIND_FLAGS, null, invokeMember, null );
                var GWSeatLicenseKey = (string)objMercClass.InvokeMember( "GWSeatLicenseKey", CommonFunctions.BIND_FLAGS, null, invokeMember, null );

                // A mismatch is flagged only when a stored customer number or seat key exists and
                // strCustNumber does not begin with the stored number: stored "12345" matches
                // "1234567890". A strCustNumber shorter than the stored number makes Substring
                // throw, ending in the catch.
                if( ( GWCustomerNumber != "" || GWSeatLicenseKey != "" ) && ( GWCustomerNumber != strCustNumber.Substring( 0, GWCustomerNumber.Length ) ) )
                {
                    returnCode = MSE_CUSTOMERNUMBERDOESNOTMATCH;
                }
                else
                {
                    String P2ID = strReportP2ID;

                    if( this.m_oMercInstance == null )
                    {
                        CreateMercPlugObjects( (System.IntPtr)0 );
                    }
                    Object objMethodParams;
                    objMethodParams = P2ID;
                    Object oReturn = m_oMercClass.InvokeMember( "IsOnline", Helper.CommonFunctions.BIND_FLAGS, null, m_oMercInstance, new Object[] { objMethodParams } );

                    // get login status of Mercury
                    object returnValue = m_oMercClass.InvokeMember( "LoginStatus", Helper.CommonFunctions.BIND_FLAGS, null, m_oMercInstance, null );
                    // LoginStatus is unboxed to bool; when it is false, login is invoked with four
                    // arguments from RuntimeValues.Instance, the last one null.
                    if( (bool)returnValue == false )
                    {
                        string companyId = RuntimeValues.Instance.GWMercuryUserID;
                        string userName = RuntimeValues.Instance.GWMercuryPassword;
                        string password = RuntimeValues.Instance.GWMercuryPassword;

                        returnValue = m_oMercClass.InvokeMember( "login", Helper.CommonFunctions.BIND_FLAGS, null, m_oMercInstance,
                            new object[] { companyId, userName, password, null } );
                    }
                }
            }
            catch( Exception ex )
            {
                Logger.LogRetail( "Unable to determine if a report can be convered by XSOM!", LogType.ERROR, ex );
                // Any reflection or Substring failure maps to this code, which LaunchUADPlugin
                // turns into SeatsInitializationFailure.
                returnCode = MSE_SEATSINTIALIZATIONFAILURE;
            }

            return returnCode;
        }

        /// <summary>
        /// Auto prompts for the user to browse to their default .waf file if
        /// the default is not found based on the constructor
        /// </summary>
        private String GetWAFFileLocation( IWin32Window Owner )
        {
            // Ends as the library's stored WAF location, the path chosen in AuthorizeUser, or an
            // empty string when the user cancels.
            String strReturn = "";

            // Check.....
            try
            {
                // This always builds a fresh XAPConv object with Owner's handle; a null Owner or
                // any reflection failure is swallowed and leaves strReturn empty.
                this.CreateMercPlugObjects( Owner.Handle );
                strReturn = this.m_oMercClass.InvokeMember( "WAFFileLocation", Helper.CommonFunctions.BIND_FLAGS, null, this.m_oMercInstance, null ).ToStringSafe();
            }
            catch
            {
                // Do nothing
            }

            // Prompt....

            // If still blank, then have the user browse to their file
            if( strReturn == "" )
            {
                // The form starts with no preset location, so its Save button stays disabled until
                // a .waf file is browsed to.
                AuthorizeUser oAuthForm = new AuthorizeUser();
                DialogResult eReturn = oAuthForm.ShowDialog( Owner );

                if( eReturn == DialogResult.OK )
                {
                    // The form's Save handler copies the text box into WAFFileLocation before
                    // setting DialogResult.OK.
                    strReturn = oAuthForm.WAFFileLocation;
                }
            }

            return strReturn;
        }
        #endregion


    }
    
}
