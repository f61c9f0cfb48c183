using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using eldefen.Common.Library;
using Mercury.Delivery.Views;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Packages;
using Mercury.Library;
using Mercury.DeliveryPlugin.Common.Configuration;
using System.Reflection;
using eldefen.Common.Controls;
using static Mercury.DeliveryPlugin.Common.DeliveryReturnFlags;

namespace Mercury.Delivery.Controllers
{
    /// <summary>
    /// Builds the wizard from the launch arguments. Plugin update work runs on a thread-pool thread
    /// while a modal status form runs on the caller's thread.
    /// </summary>
    internal class MainController : ControllerBase
    {
        #region Fields
        private StartupSettings m_startupSettings;
        static Type m_wtUserType;
        static object m_wtUser;
        static Type m_wtUserInfoType;
        static object m_wtUserInfo;
        #endregion

        #region Properties
        public IntPtr CallingHandle
        {
            get;
            set;
        }

        public DeliveryWizardController WizardController
        {
            get;
            private set;
        }

        public ProductInfo.Applications CallingProduct
        {
            get;
            private set;
        }

        public int ApplicationIdentifier
        {
            get;
            private set;
        }

        public string XapPath
        {
            get;
            private set;
        }

        public string ZapPath
        {
            get;
            private set;
        }

        public string XmlPath
        {
            get;
            private set;
        }

        public string PdfPath
        {
            get;
            private set;
        }

        public static bool InstallRequiredUpdate
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a controller from the command line arguments.
        /// </summary>
        /// <param name="args"></param>
        public MainController(String[] args)
            : base()
        {
            // Runs first, so settings copied from the older Aurora2007 folder are in place before
            // the rest of startup runs.
            TryToImportAuroraSettings();

            // Reset before scanning, then set if any argument equals /AUTORUN in any letter case.
            // Its position among the arguments does not matter.
            DeliveryController.AppIsCurrentlyBeingAutomated = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].ToUpper() == "/AUTORUN")
                {
                    DeliveryController.AppIsCurrentlyBeingAutomated = true;
                    break;
                }
            }
            // parse command line arguments
            m_startupSettings = GetStartupSettings(args);
            // The handle is converted to a 32-bit integer, so a value that is not a number throws
            // here.
            CallingHandle = new IntPtr(Convert.ToInt32(m_startupSettings.CallingWindowHandle));
            ApplicationIdentifier = Convert.ToInt32(m_startupSettings.ApplicationIdentifier);
            // The numeric identifier is cast straight to the enum. A number with no matching
            // member still casts without error and names no known product.
            CallingProduct = (ProductInfo.Applications)ApplicationIdentifier;

            // Copies the parsed settings into the static AppData so code with no reference to this
            // controller can read them.
            AppData.ApplicationIdentifier = ApplicationIdentifier;
            AppData.OriginalReportPDF = m_startupSettings.ReportOriginalPath;
            AppData.OriginalReportXML = m_startupSettings.OrderOriginalPath;
            AppData.PdfReport = m_startupSettings.ReportPath;
            AppData.XmlReport = m_startupSettings.OrderPath;
            AppData.Username = m_startupSettings.UserId;
            AppData.Password = m_startupSettings.Password;
            AppData.PropertyID = m_startupSettings.PropertyGUID;
            AppData.SourceFolder = m_startupSettings.OriginalFolderPath;
            AppData.DestinationTransactionFolder = m_startupSettings.FolderPath;
            AppData.RequestingApplication = CallingProduct;
            AppData.RequestingHandle = m_startupSettings.CallingWindowHandle;
            AppData.InstallOnly = m_startupSettings.InstallOnly;
            AppData.HideConfirmation = m_startupSettings.HideConfirmation;
            AppData.ShowHideConfirmation = m_startupSettings.ShowHideConfirmation;

            // a calling product that names no user (the integration helper 044's XSOM starts) delivers as the user of the program's sign-in
            bool bNoUser = m_startupSettings.UserId == null && Program.oSettingsManager != null;
            WizardController = new DeliveryWizardController(CallingProduct, ApplicationIdentifier, bNoUser ? Program.oSettingsManager.GetUserSetting("UserLogin") : m_startupSettings.UserId,
                bNoUser ? Program.oSettingsManager.GetUserSetting("Password") : m_startupSettings.Password, m_startupSettings.CallingWindowHandle, m_startupSettings.MercuryDeliveryPath, m_startupSettings.FolderPath, m_startupSettings.OrderPath, m_startupSettings.ReportPath, m_startupSettings.OriginalFolderPath, m_startupSettings.PropertyGUID, m_startupSettings.OrderOriginalPath, m_startupSettings.ReportOriginalPath);
            WizardController.ProductItemId = m_startupSettings.TryGetSetting<string>("PRODUCTITEMID");
            // DeliveryController's static calls then work against this same wizard instance.
            DeliveryController.WizardController = WizardController;
        }


        #endregion

        #region Internal Methods
        /// <summary>
        /// Migrates backup files named *.cfg.??.bak from LocalAppData\eldefen\Aurora2007 into the
        /// Mercury data folder. Nothing happens when that folder is absent or when every target
        /// already exists.
        /// </summary>
        private static void TryToImportAuroraSettings()
        {
            string strBasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"eldefen\Aurora2007");
            if (!Directory.Exists(strBasePath))
                return;

            string[] astrFilePaths = Directory.GetFiles(strBasePath, "*.cfg.??.bak", SearchOption.AllDirectories);
            string delFilePath = Mercury.Library.Util.GetMercuryDataFilePath("Mercury.cfg.xml.bak");
            // Drops the four-character ".bak" suffix. The path for Mercury.cfg.xml.bak becomes the
            // path for Mercury.cfg.xml, which is the file deleted after a migration.
            delFilePath = delFilePath.Substring(0, delFilePath.Length - 4);

            bool bAllFound = true;
            foreach (string strBakPath in astrFilePaths) {
                // Example: ...\eldefen\Aurora2007\a\x.cfg.01.bak becomes
                // ...\eldefen\Aurora2007\a\x.cfg.01. Its relative part,
                // \eldefen\Aurora2007\a\x.cfg.01, is then resolved under the Mercury data folder.
                string strOrigPath = strBakPath.Substring(0, strBakPath.Length-4);

                // Every match lies under the search root, so this substring is always found, and
                // the relative path keeps its leading backslash.
                int iLength = strOrigPath.IndexOf(@"\eldefen\Aurora2007\");
                string strRelativePath = strOrigPath.Substring(iLength);

                string strNewPath = Mercury.Library.Util.GetMercuryDataFilePath(strRelativePath);

                // One missing target is enough to run the migration, so the scan stops there.
                if (!File.Exists(strNewPath)) {
                    bAllFound = false;
                    break;
                }
            }

            // With no backup files found, bAllFound stays true and nothing is copied or deleted.
            if (!bAllFound) {
                foreach (string strBakPath in astrFilePaths) {
                    string strOrigPath = strBakPath.Substring(0, strBakPath.Length - 4);

                    int iLength = strOrigPath.IndexOf(@"\eldefen\Aurora2007\");
                    string strRelativePath = strOrigPath.Substring(iLength);

                    string strNewPath = Mercury.Library.Util.GetMercuryDataFilePath(strRelativePath);

                    if (!Directory.Exists(Path.GetDirectoryName(strNewPath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(strNewPath));

                    // Existing targets are never overwritten, and the backups behind them are
                    // kept. Only backups that were copied are deleted.
                    if (!File.Exists(strNewPath)) {
                        File.Copy(strBakPath, strNewPath);
                        File.Delete(strBakPath);
                    }
                }
                // Runs once after the loop. File.Delete does not throw when the file is already
                // absent.
                File.Delete(delFilePath);
            }
        }

        /// <summary>
        /// Loads the calling application's executable by reflection and caches the user and its
        /// info in static fields on the first call. Later calls skip the lookup, ignore Code and
        /// return the cached info.
        /// </summary>
        public static object GetUserByUserCode(string Code)
        {
            if (m_wtUser == null)
            {
                // load the calling application dll
                Assembly inputAssembly = Assembly.LoadFile(AppData.AppRootDirectory + AppData.RequestingProduct + ".exe");
                // The assembly path is a plain concatenation, so AppRootDirectory must end with a
                // separator. Passing true makes a missing type throw instead of returning null.
                m_wtUserType = inputAssembly.GetType("WorkTracker.Server.User", true);
                m_wtUserInfoType = inputAssembly.GetType("WorkTracker.Server.UserInfo", true);

                m_wtUser = m_wtUserType.InvokeMember("GetUserByUserCode",
                                         BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public,
                                         null, null, new object[] { Code });

                // init static fields
                m_wtUserType.InvokeMember("Initialize", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, null);

                // call the assembly to get the user
                m_wtUserInfo = m_wtUserInfoType.InvokeMember("GetUserInfo",
                                           BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                                           null, m_wtUser, null);

            }

            return m_wtUserInfo;
        }

        /// <summary>
        /// Needs GetUserByUserCode to have run first; until then both cached fields are null.
        /// </summary>
        public static string GetField(string FieldName)
        {
            return TypeHelper.GetProperty<string>(m_wtUserInfoType, m_wtUserInfo, FieldName);
        }

        
        /// <summary>
        /// Internal command line parser. Returns a StartupSettings object parsed from the
        /// command line arguments.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private static StartupSettings GetStartupSettings(String[] args)
        {
            return StartupSettings.Parse(args);
        }


        public void InitializeSettings()
        {
        }


        /// <summary>
        /// Downloads and installs one plugin on a thread-pool thread while the status form runs
        /// modally on the caller's thread. Returns ReinitializeRequired only when a non-forced
        /// install reports success. A forced update, a failed install or an error leads to a plain
        /// refresh and ReinitializeNotRequired.
        /// </summary>
#if DELIVERY_PACKAGES // 037's package update process (PackageUpdateProcess) is not built (README)
        public static UpdatePluginReturns UpdatePlugin(AvailablePlugin plugin)
        {
            UpdatePluginReturns returns = UpdatePluginReturns.UnknownError;

            AutoResetEvent waitHandle = new AutoResetEvent(false);
            UserNotAuthenticatedException userNotAuthEx = null;

            PackageUpdateProcess updateProcess = new PackageUpdateProcess(plugin, eldefen.Common.Library.ProductInfo.Applications.Mercury);

            SimpleStatusForm statusForm = new SimpleStatusForm();

            updateProcess.PackageUpdateEventFired += delegate(object s, PackageUpdateEventArgs e)
            {
                // Completed events are not shown as status text. BeginInvoke moves each update
                // onto the form's thread.
                if (!e.Completed)
                {
                    statusForm.BeginInvoke(new Action(() => statusForm.UpdateJustStatus(e.Information)));
                }
            };

            bool bInstalled = false;

            // The form's window is made here, on the caller's thread, so the work's BeginInvoke
            // reaches it even when the work ends before ShowDialog runs.
            IntPtr hStatusForm = statusForm.Handle;

            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    // A forced update uses DownloadAndInstallOnly and never sets bInstalled, so it
                    // never triggers the reinitialization below.
                    if (plugin.Update != null && plugin.Update.UpdateForced)
                        updateProcess.DownloadAndInstallOnly();
                    else
                    {
                        if (updateProcess.DownloadAndInstall())
                            bInstalled = true;
                    }
                }
                catch (UserNotAuthenticatedException ex)
                {
                    // Kept here and rethrown on the caller's thread once the dialog has closed.
                    userNotAuthEx = ex;
                }
                catch (Exception ex)
                {
                    updateProcess.FireUpdateEvent(new PackageUpdateEventArgs(true, PackageUpdateEventReturns.UnknownError, ex.Message));
                    EventLog.WriteEntry(Mercury.DeliveryPlugin.Common.Resources.DeliveryWizardStrings.EventLog_Source, ex.ToString(), EventLogEntryType.Error, (int)Mercury.Library.LogEvents.DeliveryError);
                }
                finally
                {
                    // Closing the form ends ShowDialog. The handle is set in the same callback, so
                    // WaitOne below returns only after the form has closed.
                    if (statusForm != null)
                        statusForm.BeginInvoke(new Action(() => { statusForm.Close(); waitHandle.Set(); }));
                }
            });

            if (statusForm != null) statusForm.ShowDialog();

            waitHandle.WaitOne();

            if (userNotAuthEx != null)
                throw userNotAuthEx;

            if (bInstalled)
            {
                // Set before the work runs, so this value is returned even when reinitialization
                // fails and the error is only logged.
                returns = UpdatePluginReturns.ReinitializeRequired;
                waitHandle = new AutoResetEvent(false);
                // Made again: the first ShowDialog destroyed the window when it closed.
                hStatusForm = statusForm.Handle;

                ThreadPool.QueueUserWorkItem((o) =>
                {
                    try
                    {
                        DeliveryController.InitializeDeliveryComponents();
                        DeliveryController.RefreshPlugins();
                        // After the refresh, the previous selection index is cleared.
                        DeliveryController.IndexOfSelectedPlugin = -1;
                    }
                    catch (Exception ex)
                    {
                        updateProcess.FireUpdateEvent(new PackageUpdateEventArgs(true, PackageUpdateEventReturns.UnknownError, ex.Message));
                        EventLog.WriteEntry(Mercury.DeliveryPlugin.Common.Resources.DeliveryWizardStrings.EventLog_Source, ex.ToString(), EventLogEntryType.Error, (int)Mercury.Library.LogEvents.DeliveryError);
                    }
                    finally
                    {
                        if (statusForm != null)
                            statusForm.BeginInvoke(new Action(() => { statusForm.Close(); waitHandle.Set(); }));
                    }
                });

                // A form closed from ShowDialog is hidden rather than disposed, so the same status
                // form can be shown a second time.
                if (statusForm != null) statusForm.ShowDialog();

                waitHandle.WaitOne();
            }
            else
            {
                DeliveryController.RefreshPlugins();
                returns = UpdatePluginReturns.ReinitializeNotRequired;
            }

            return returns;

        }

#endif

        /// <summary>
        /// Checks to see if there are any updates to the plugins
        /// </summary>
        /// <returns>Returns true if there were updates that were fetched and installed and the plugins need refreshing</returns>
        public bool CheckForPluginUpdates()
        {
            SimpleStatusForm statusForm = new SimpleStatusForm();

            AutoResetEvent waitHandle = new AutoResetEvent(false);
            bool bReinin = false;

            // The work starts once the status form shows: its end closes the form through BeginInvoke,
            // which needs the form's window.
            statusForm.Shown += (s, e) => ThreadPool.QueueUserWorkItem((o) => {
                try
                {
                    AvailablePluginCollection updateablePlugins = DeliveryController.CheckPluginsForUpdates();

                    if (updateablePlugins.Count > 0)
                        bReinin = DeliveryController.UpdatePlugins(updateablePlugins);
                }
                catch (UserNotAuthenticatedException ex)
                {
                    if (statusForm != null)
                        statusForm.BeginInvoke(new Action(() => { statusForm.Close(); waitHandle.Set(); }));
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry(Mercury.DeliveryPlugin.Common.Resources.DeliveryWizardStrings.EventLog_Source, ex.ToString(), EventLogEntryType.Error, (int)Mercury.Library.LogEvents.DeliveryError);
                }
                finally
                {
                    if (statusForm != null)
                        statusForm.BeginInvoke(new Action(() => { statusForm.Close(); waitHandle.Set(); }));
                }
            });

            if (statusForm != null) statusForm.ShowDialog();

            waitHandle.WaitOne();

            return bReinin;
        }

        /// <summary>
        /// Force a refresh on the plugins available, also calls a refresh on the available transactions
        /// </summary>
        /// <returns></returns>
        public bool RefreshAvailablePlugins()
        {
            SimpleStatusForm statusForm = new SimpleStatusForm();

            AutoResetEvent waitHandle = new AutoResetEvent(false);
            bool bReinin = false;

            // The work starts once the status form shows: its end closes the form through BeginInvoke,
            // which needs the form's window.
            statusForm.Shown += (s, e) => ThreadPool.QueueUserWorkItem((o) => {
                try
                {
                    DeliveryController.WizardController.RefreshTransactions();

                    string[] astrMessages = AutoInstaller.GetManualInstallMessages();
                    if (astrMessages.Length > 0)
                    {
                        // The message box is raised on the status form's thread and owned by that
                        // form. BeginInvoke lets the worker carry on without waiting for the user.
                        statusForm.BeginInvoke(new Action(() => MessageBox.Show(statusForm, "Manual action required:\n" + string.Join("\n\n", astrMessages), "Mercury Delivery", MessageBoxButtons.OK, MessageBoxIcon.Exclamation)));
                    }

                    bReinin = AutoInstaller.InstallUpdates();

                    if (bReinin)
                    {
                        // Only ever set to true in this class. Once an update has been installed,
                        // this and every later call skip InitializeDeliveryComponents.
                        InstallRequiredUpdate = true;
                    }

                    if (!InstallRequiredUpdate)
                        DeliveryController.InitializeDeliveryComponents();
                    
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry(Mercury.DeliveryPlugin.Common.Resources.DeliveryWizardStrings.EventLog_Source, ex.ToString(), EventLogEntryType.Error, (int)Mercury.Library.LogEvents.DeliveryError);
                }
                finally
                {
                    if (statusForm != null)
                        statusForm.BeginInvoke(new Action(() => { statusForm.Close(); waitHandle.Set(); }));
                }
            });

            if (statusForm != null) statusForm.ShowDialog();

            waitHandle.WaitOne();

            return bReinin;
        }

        #endregion
    }
}
