using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using eldefen.Common;
using eldefen.Common.ErrorHandling;
using eldefen.Common.Library;
using eldefen.Appraisal.Report;

namespace eldefen.Appraisal.XSOM
{
    /// <summary>
    /// Interface to the Mercury Information Systems Plugin library.
    /// </summary>
    public partial class XSOMInterface
    {
        #region Nested Classes
        private delegate MercuryReturnCodes LaunchMercuryPluginCallback(XSOMPluginInfo oPluginInfo,
                                                                        IntPtr lParentHwnd,
                                                                        alaReport alaReport,
                                                                        SettingsManager oSettingsManager,
                                                                        IWin32Window Owner);

        /// <summary>
        /// The field sizes add up to 6 + 10 + 4 + 30 = 50 bytes, the value of
        /// CONFIGURATIONHEADERSIZE; change one and the other together.
        /// </summary>
        private struct ConfigurationHeader
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Version;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Date;
            public int CheckSum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] CustNumber;
        }

        /// <summary>
        /// The field sizes add up to 1178 bytes, the value of CONFIGURATIONSIZE:
        /// 100+100+10+100+50+4+50+50+512+50+2+50+50+25+25. Keep the constant in step with any
        /// SizeConst change.
        /// </summary>
        private struct Configuration
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] Name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] Description;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Version;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] Command;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] ExeName;
            public int Type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] PlugInDir;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] RegCode;
            /// <summary>
            /// 16 * 32 = 512 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16 * 32)]
            public byte[] DataAttr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] ProdCode;
            public short EldefensPI;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] Publisher;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] Category;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] Unused1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] Unused2;
        }
        #endregion


        private const int CONFIGURATIONHEADERSIZE = 50;
        private const int CONFIGURATIONSIZE = 1178;
        private const int vbObjectError = -2147221504;

        /// <summary>
        /// These codes sit at vbObjectError plus an offset. For example, -2147218404 = -2147221504
        /// + 3100, and MSE_HTTPREQUESTFAILED is offset 3010.
        /// </summary>
        private const int MSE_NOSEATLICENSE = -2147218404;
        private const int MSE_MSAFILETAMPERING = -2147218403;
        private const int MSE_SEATALREADYREGISTERED = -2147218402;
        private const int MSE_INVALIDWAFFILE = -2147218401;
        private const int MSE_EXPIREDWAFFILE = -2147218400;
        private const int MSE_SEATSINTIALIZATIONFAILURE = -2147218398;

        private const int MSE_HTTPREQUESTFAILED = -2147218494;
        private const int MSE_WEBSERVICEERROR = -2147218493;

        private const int MSE_CANNOTREGISTERLOCALP2ID = -2147218397;

        private const int MSE_CUSTOMERNUMBERDOESNOTMATCH = -2147217504;

        /// <summary>
        /// Values 11 to 20 follow the same order as the MSE_ constants above. The wrapper results
        /// from 9996 to 10000 are kept well clear of the plugin codes.
        /// </summary>
        public enum MercuryReturnCodes
        {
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

            // Mercury Deliverable wrapper results

            ProductNotRegistered = 10000,    // Product is not registered on this machine.
            Canceled = 9998, // User canceled delivery.
            ErrorGeneratingXapFile = 9996,
            DataCourierError = 9997, // Error accessing the dataCourier to deliver to the plugin
            Unknown = 9999   // Unrecognized error
        }
        public enum MercuryLicenseReturnCodes : int
        {
            /// <summary>
            /// Registered is -1, not 0, so test against Registered rather than against zero.
            /// </summary>
            Registered = -1,
            NotRegistered = 1,
            Expired = 2,
            InvalidCfgFile = 3,
            GeneralError = 4,
            NoPath = 5
        }



        private string m_strAlaRedunIni;
        private Type m_oMercClass;
        private object m_oMercInstance;
        private eldefen.Common.Library.ProductInfo.Applications m_callingProduct;

        private string m_strMercuryPath = null;


        #region Constructor / Destructor
        /// <summary>
        /// Init throws when no installation is found, so constructing this class can throw.
        /// </summary>
        public XSOMInterface()
        {
            Init(eldefen.Common.Library.ProductInfo.Applications.XSOMDefault);
        }

        public XSOMInterface(eldefen.Common.Library.ProductInfo.Applications callingProduct)
        {
            Init(callingProduct);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion


        #region Properties
        public string MercuryProgDir
        {
            get
            {
                return m_strMercuryPath;
            }
        }
        #endregion



        /// <summary>
        /// Each call creates a new COM instance and always invokes Dispose on it in the finally
        /// block, so a check cannot reuse an earlier instance.
        /// </summary>
        public bool IsMercuryRunning(IntPtr a_Handle)
        {
            bool blRet;

            try
            {
                CreateMercPlugObjects(a_Handle);

                // The handle is passed as a 32-bit int, and the COM result is unboxed straight to
                // bool.
                blRet = (bool)m_oMercClass.InvokeMember("IsMercuryRunning", BindingFlags.InvokeMethod, null,
                                                        m_oMercInstance, new object[] { a_Handle.ToInt32() });
            }
            finally
            {
                m_oMercClass.InvokeMember("Dispose", BindingFlags.InvokeMethod, null, m_oMercInstance, new object[] { });
            }

            return blRet;
        }

        public bool IsMercuryInstalled()
        {
            bool blRet;
            try
            {
                // No window is needed for this check, so a zero handle is passed.
                CreateMercPlugObjects(IntPtr.Zero);
                blRet = (bool)m_oMercClass.InvokeMember("VerifyInstalledSuites", BindingFlags.InvokeMethod, null,
                                                        m_oMercInstance, new object[] { });
            }
            finally
            {
                m_oMercClass.InvokeMember("Dispose", BindingFlags.InvokeMethod, null, m_oMercInstance, new object[] { });
            }
            return blRet;
        }


        /// <summary>
        /// Calls to lauch the specified plugin.
        /// </summary>
        /// <param name="oPluginInfo">The plugin to launch.</param>
        /// <param name="lParentHwnd">The parent window handle to notify of session ending.</param>
        /// <param name="alaReport">The alaReport to send to the plugin.</param>
        /// <param name="oSettingsManager">A copy of the SettingsManager.</param>
        /// <param name="ownerWindow">The owning win32 window.</param>
        /// <returns>A <code>MercuryReturnCodes</code> value.</returns>
        public MercuryReturnCodes LaunchDeliveryPlugin(XSOMPluginInfo oPluginInfo, IntPtr lParentHwnd,
                                                        alaReport alaReport,
                                                        SettingsManager oSettingsManager,
                                                        IWin32Window ownerWindow)
        {
            // The default enum value is 0, which is Success, so a successful integrated launch
            // returns Success without touching eRet.
            MercuryReturnCodes eRet = new MercuryReturnCodes();
            const string strSourceOrderXmlFile = "orderForm.xml";
            const string strDestinationOrderXmlDir = "xml";


            // The kill date is checked before anything is launched. Once it has passed, this
            // returns WebServiceError, or the process has already exited for XSOMDefault.
            if (ProcessXSOMKillDate())
                return MercuryReturnCodes.WebServiceError;

            /**
           * MAS90 4226
           * Build 5136 - Fixed the plugin running twice
           * when sending via UAD. Rewrote functionality
           * to focus on the available methods independently
           * then combine them into one method for most
           * optimal results with less code.
           */
            if (!LaunchIntegratedPlugin(oPluginInfo, alaReport.getXSOMWorkFileName(), -1, false))
            {
                // This is reached only when the integrated launch fails. The fallback launcher
                // needs orderForm.xml under xml\ relative to the current directory.
                if (!VerifyOrderXmlExists(strSourceOrderXmlFile, Path.Combine(strDestinationOrderXmlDir, strSourceOrderXmlFile)))
                {
                    throw new System.Exception("The orderForm.xml file was not installed properly. Please reinstall Smart Appraisal and try again.");
                }

                // MercuryIsRunning and Canceled both count as success; InvalidMPIFile and every
                // other code throw.
                eRet = ShellMercuryPlugin(oPluginInfo, alaReport.getXSOMWorkFileName(), ownerWindow);
                if (eRet != MercuryReturnCodes.Success)
                {
                    if (eRet == MercuryReturnCodes.InvalidMPIFile)
                        throw new Exception("The XSOM file is invalid.");
                    else if (eRet == MercuryReturnCodes.MercuryIsRunning)
                        return MercuryReturnCodes.Success;
                    else if (eRet == MercuryReturnCodes.Canceled)
                        return MercuryReturnCodes.Success;
                    else
                        throw new Exception("Plugin execution unsuccessful.");
                }
            }

            return eRet;
        }

        /// <summary>
        /// Runs the plugin using the supplied LSSPluginLauncher.exe path.
        /// </summary>
        /// <param name="oPluginInfo">A plugin xml object.</param>
        /// <param name="strXapFilePath">The path to the XAP file containing the license codes.</param>
        /// <param name="win32Window">A win32 window object.</param>
        /// <returns>A MercyReturnCodes value.</returns>
        public MercuryReturnCodes ShellMercuryPlugin(XSOMPluginInfo oPluginInfo, string strXapFilePath, IWin32Window win32Window)
        {
            MercuryReturnCodes eRet = new MercuryReturnCodes();

            using (Lib lib = new Lib())
            {
                // The path is quoted so that a path with spaces stays one launcher argument.
                strXapFilePath = "\"" + strXapFilePath + "\"";

                try
                {
                    Process myProcess = new Process();
                    ProcessStartInfo sInfo = new ProcessStartInfo();
                    sInfo.FileName = lib.LSS_CommAppPath + "\\LSSPluginLauncher.exe";

                    // Add the icon information for the plugin file to the application argument。
                    string strPath = oPluginInfo.PluginDir;
                    if (oPluginInfo.ExeName.Length > 0)
                    {
                        // PluginDir is expected to end with ExeName, and cutting it off leaves the
                        // folder: "C:\P\plug.exe" minus "plug.exe" gives "C:\P\". A PluginDir
                        // shorter than ExeName, a null ExeName, or an empty result throws, and the
                        // catch maps that to Unknown.
                        strPath = strPath.Substring(0, strPath.Length - oPluginInfo.ExeName.Length);
                    }
                    if (strPath[strPath.Length - 1] != '\\' && strPath[strPath.Length - 1] != '/')
                        strPath += '\\';

                    string strIcon = strPath + "icon.ico";
                    string strArg = "";
                    // The result is comma-separated: the quoted MPI path, the code, the literal
                    // true, the quoted XAP path, then the unquoted icon path. Example: "C:\a.mpi",
                    // 12, true,"C:\w.xap", C:\P\icon.ico
                    strArg += "\"" + oPluginInfo.MpiFilePath + "\", " + oPluginInfo.Code + ", true," + strXapFilePath + ", " + strIcon;

                    sInfo.Arguments = strArg;
                    sInfo.RedirectStandardInput = false;
                    sInfo.RedirectStandardOutput = true;
                    sInfo.RedirectStandardError = true;
                    sInfo.UseShellExecute = false;

                    myProcess.StartInfo = sInfo;

                    Show();

                    myProcess.Start();

                    // Only wait on Mercury to finish if it's still running.
                    if (!myProcess.HasExited)
                    {
                        myProcess.WaitForExit();

                        // For background processes, wait for exit
                        // does not block long enough for the window to show.
                        int nPolls = 0;
                        while (!IsMercuryRunning(win32Window.Handle) && nPolls++ < 150)
                        {
                            // This polls every 200 ms until IsMercuryRunning reports true, for at
                            // most 30 seconds, so a Mercury that never starts or has already closed
                            // does not hang the caller. Each poll creates and disposes a COM instance.
                            System.Threading.Thread.Sleep(200);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only this exact not-found text maps to MPIFileDoesNotExist; any other
                    // wording, including a localized one, gives Unknown.
                    if (e.Message.Trim().Equals("The system cannot find the file specified"))
                        eRet = MercuryReturnCodes.MPIFileDoesNotExist;
                    else
                        eRet = MercuryReturnCodes.Unknown;
                }
            }
            return eRet;
        }

        /// <summary>
        /// Launches the integrated Mercury.Desktop application.
        /// </summary>
        /// <param name="strXapPath">The path to the XAP file containing the license codes.</param>
        /// <param name="nProductItemId">The product item id for the target plugin.</param>
        /// <param name="oSettingsManager">The current settings.</param>
        /// <param name="report">The current report.</param>
        /// <param name="bHistoryUpdated">Thie indicates whether or not the integrated plugin's history was updated, and so should be shown.</param>
        /// <returns></returns>
        public MercuryReturnCodes LaunchUADPlugin(string strXapPath, int? nProductItemId, SettingsManager oSettingsManager, alaReport report, ref Boolean bHistoryUpdated)
        {
            // The flag is reset to false on entry and is not changed again in this method.
            bHistoryUpdated = false;

            try
            {
                using (Lib lib = new Lib())
                {
                    // The report is saved to a temporary file with the integrated-plugin extension
                    // before the launch.
                    report.saveReport(lib.Report.f_Class.getTempFilename(strIntegratedPluginXapExt));
                }
                
                // Only a Launch result of 1 is Success. A null nProductItemId is cast from 0.
                return MercuryDesktopModule.Launch((MDProductCode)nProductItemId.GetValueOrDefault()) == 1 ? MercuryReturnCodes.Success : MercuryReturnCodes.Unknown;

            }
            catch (Exception e)
            {
                Common.ErrorHandling.ErrorHandler.LogError(e, this.ToString());
            }
            finally
            {
                // This always runs. The last result file is deleted if present, a failed delete is
                // ignored, and the field is cleared either way.
                if (report.UADLastResultFile != null && report.UADLastResultFile.Length > 0 && File.Exists(report.UADLastResultFile))
                {
                    try
                    {
                        File.Delete(report.UADLastResultFile);
                    }
                    catch
                    {
                    }
                }
                report.UADLastResultFile = string.Empty;
            }

            // This is reached only after an exception has been logged.
            return MercuryReturnCodes.Unknown;
        }



        /// <summary>
        /// Reads the specified Mpi file, creates a XSOMPluginInfo object, initializes and returns it.
        /// </summary>
        /// <param name="strMPIFile">The name of the mpi file.</param>
        /// <returns>A XSOMPluginInfo containing the read data. Null if the read failed.</returns>
        public XSOMPluginInfo ReadMPIFile(string strMPIFile)
        {
            return null;
        }

        /// <summary>
        /// Get a list of the MPI files available to a plugin.
        /// </summary>
        /// <returns></returns>
        public List<XSOMPluginInfo> GetMPIFiles()
        {
            List<XSOMPluginInfo> astrFiles = new List<XSOMPluginInfo>();

            try
            {
                CreateMercPlugObjects(IntPtr.Zero);
                
                // Each element is converted to a string and parsed as one plugin element.
                object[] astrPlugin = (object[])m_oMercClass.InvokeMember("DiscoverPlugins", BindingFlags.InvokeMethod, null,
                                                                          m_oMercInstance, new object[] { });
                using (Lib lib = new Lib())
                {
                    foreach (object strPlugin in astrPlugin)
                        astrFiles.Add(new XSOMPluginInfo(lib.XmlStrToXmlNode(Convert.ToString(strPlugin))));
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception is not attached as the inner
                // exception.
                throw new Exception("Failed in GetMPIFiles. Exception: " + ex.Message);
            }
            return astrFiles;

        }

        #region Private Utilities
        /// <summary>
        /// Initializes the AlaMerPlugIn
        /// </summary>
        /// <param name="callingProduct">Current product code calling XSOM</param>
        private void Init(eldefen.Common.Library.ProductInfo.Applications callingProduct)
        {
            // An empty value makes CreateMercPlugObjects build the INI path on its first call.
            m_strAlaRedunIni = "";
            m_callingProduct = callingProduct;

            var installation = LSSInstaller.FindInstallation(LSSInstaller.MERCURY);
            if (installation == null)
            {
                throw new Exception("Cannot find the LSS installation data. Please use Add/Remove programs and reparr the LSS Inspection Plugin");
            }
            else
            {
            // The bin folder under the base directory is preferred; when it is missing, the path
            // ClassFactory reports is used instead.
            m_strMercuryPath = Path.Combine(installation.BaseDirectory, "bin");
            if (!Directory.Exists(m_strMercuryPath))
            {
                m_strMercuryPath = ClassFactory.GetInstalledPath(LSSInstaller.MERCURY);
                }
            }
        }

        /// <summary>
        /// Create the COM interface
        /// </summary>
        /// <param name="a_Handle"></param>
        private void CreateMercPlugObjects(IntPtr a_Handle)
        {
            // Set the path to the MER2011.INI file.
            if (m_strAlaRedunIni.Length == 0)
            {
                Lib lib = new Lib();
                // This is built once per instance, the first time the path is still empty.
                m_strAlaRedunIni = lib.CommonAppPath + "\\Mercury_2011\\HALUSER.DAT\\MER2011.INI";
            }

            var plugIn = @"{AE107C94-BC7q-4DF7-BF27-24A2B6344BC5}";
            Type oType = Type.GetTypeFromCLSID(new Guid(plugIn));
            // Every call replaces the stored class and instance with a new COM object; callers
            // invoke Dispose on it in their finally blocks.
            object oPlugInObject = Activator.CreateInstance(oType);

            m_oMercClass = oType;
            m_oMercInstance = oPlugInObject;
        }

        private int IsReportConvertable(string strReportP2ID, string strCustNumber, IWin32Window Owner)
        {
            int nRet;

            try
            {
                CreateMercPlugObjects(Owner.Handle);

                nRet = (int)m_oMercClass.InvokeMember("IsReportConvertible", BindingFlags.InvokeMethod, null,
                                                      m_oMercInstance, new object[] { strReportP2ID, strCustNumber });
            }
            finally
            {
                m_oMercClass.InvokeMember("Dispose", BindingFlags.InvokeMethod, null, m_oMercInstance, new object[] { });
            }

            return nRet;
        }


        /// <summary>
        /// Prompts the user for the location of the folder/directory containing the license files (activation key)
        /// so Mercury can open it for a year.
        /// </summary>
        /// <param name="Owner"></param>
        /// <returns></returns>
        private string GetWAFFileLocation(IWin32Window Owner)
        {
            // First we verify that the license file doesn't exist in the default location.
            string strWAFFileLocation = LSSInstaller.LSS_Base_Path + "\\" + eldefen.Common.LSSInstaller.UAD;
            // When the default license file is already present, no prompt appears, and
            // m_strMercuryPath is pointed at that folder.
            DirectoryInfo di = new DirectoryInfo(strWAFFileLocation);
            if ( di.Exists && File.Exists(string.Concat(strWAFFileLocation, "\\", LSS.Mercury.Constants.DefaultWAFFileName)))
            {
                m_strMercuryPath = strWAFFileLocation;
                return strWAFFileLocation;
            }
            else
            {
                // The file doesn't exist in the default location so we will prompt the user to locate the file.
                string strReferenceDll = Path.Combine(m_strMercuryPath, "MercIntegrationHelper.dll");
                // The helper is loaded from m_strMercuryPath. A null result from
                // GetWAFFileLocation counts as a cancel, and any other result opens AuthorizeUser.
                Assembly oAssembly = Assembly.LoadFrom(strReferenceDll);
                object oResult = GenericMethodInvoker.ExecuteMethod(oAssembly, "MercIntegrationHelper.Integration", "GetWAFFileLocation", null);

                if (oResult == null)
                {
                    // The user canceled.
                    return null;
                }
                else
                {
                    AuthorizeUser formAuthorizeUser = new AuthorizeUser();
                    if (formAuthorizeUser.ShowDialog(Owner) == DialogResult.OK)
                    {
                        // Later helper loads use the folder of the chosen license file.
                        m_strMercuryPath = formAuthorizeUser.WAFFileLocation;
                        return formAuthorizeUser.WAFFileLocation;
                    }
                }
            }
            // The result is null when either prompt is cancelled.
            return null;
        }


        /// <summary>
        ///  verify the orderFormXml.xml file was installed properly and exists in the xml directory
        /// </summary>
        /// <param name="strSourceFile"></param>
        /// <param name="strDestinationFile"></param>
        private bool VerifyOrderXmlExists(string strSourceFile, string strDestinationFile)
        {
            // We always attempt to recopy the order form from the source to XML folder every time we launch the plugin.
            if (File.Exists(strSourceFile))
            {
                // Both paths are relative to the current directory. The copy overwrites any
                // existing file. If the source is missing, the result depends only on whether the
                // destination already exists.
                if (!Directory.Exists("xml"))
                    Directory.CreateDirectory("xml");

                File.Copy(strSourceFile, strDestinationFile, true);
            }

            return File.Exists(strDestinationFile);
        }

        /// <summary>
        /// Compare the current date to the one in the product info table of the common database.
        /// If we are after the kill date, we stop the plugin and display a message.
        /// </summary>
        private bool ProcessXSOMKillDate()
        {
            // Put a kill date for the product.
            eldefen.Common.DBObjects.ProductInfo cPI = new eldefen.Common.DBObjects.ProductInfo();
            // No block is applied when the product info cannot be loaded or no kill date is set.
            if (cPI.Load(false))
            {
                if (cPI.XSOMKillDate.HasValue)
                {
                    string strMsg;

                    // Local time is compared, and the block starts only strictly after the kill
                    // date.
                    if (DateTime.Now > cPI.XSOMKillDate.Value)
                    {
                        // The date has passed
                        using (Lib lib = new Lib())
                        {
                            // For these two products the updater is started. XSOMDefault then
                            // shows the message and ends the process, while UADFormMapper returns
                            // true without a message. Every other product only sees the message.
                            if (m_callingProduct == eldefen.Common.Library.ProductInfo.Applications.XSOMDefault || m_callingProduct == eldefen.Common.Library.ProductInfo.Applications.UADFormMapper)
                            {
                                strMsg = string.Concat("The date specified by Mercury Export Services as the MSDate license kill date has passed.\r\n\r\nSmart Appraisal must now be updated to the latest version.  Would you like to install the latest version of Smart Appraisal now?");
                                {
                                        lib.RunApplication("AppraisalUpdater.exe", "XSOMUpdate", false, false, true);

                                }
                                if (m_callingProduct == eldefen.Common.Library.ProductInfo.Applications.XSOMDefault)
                                {
                                    // Terminate the current application.
                                    IntPtr ptr = lib.GetRootOwner(Collaboration.AppraisalMainForm.Handle);
                                    MessageBox.Show(strMsg, "Kill Date Expired");
                                    // Environment.Exit ends the whole process with code 0, so the
                                    // return below is reached only for UADFormMapper.
                                    Environment.Exit(0);
                                }

                                return true;
                            }

                            strMsg = string.Concat("The date specified by Mercury Export Services as the MSDate license kill date has passed.");

                            MessageBox.Show(strMsg, "Kill Date Expired");
                            return true;

                        }
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
