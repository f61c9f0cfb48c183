using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using eldefen.Common.Library;

using Mercury.DeliveryPlugin.Common;
using Mercury.PreCheck.Controllers;
using Mercury.PreCheck.Views;
using Mercury.Library;
using Mercury.Library.Classes;

namespace Mercury.PreCheck
{
    internal static class Program
    {
        // Needed by the singleton
        public const uint HWND_BROADCAST = 0xffff;
        /// <summary>
        /// Standard Win32 values: HWND_BROADCAST posts to every top-level window, and SW_RESTORE
        /// (9) makes ShowWindow restore a minimised window.
        /// </summary>
        public const short SW_RESTORE = 9;
        public static uint BringToFrontMessage;

        // this is private because all access should be via the oINet property
        private static INet m_oINet;
        internal static MercuryAlertChecker m_Alerts;
        internal static SnapShotChecker m_SnapShot;

        // need these settings for the logger
        internal static SettingsManager oSettingsManager;
        internal static UserSettings oUserSettings;

        // Automatic Shutdown Event
        private static readonly ManualResetEvent m_inetEvent = new ManualResetEvent(false);

        #region [#] DLL Imports [#]
        /// <summary>
        /// Registers a windows message 
        /// </summary>
        /// <param name="lpString"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern IntPtr SetForegroundWindow(IntPtr hWnd);
        #endregion


        /// <summary>
        /// Returns the currently executing assembly
        /// </summary>
        internal static Assembly ExecutingAssembly
        {
            get { return Assembly.GetExecutingAssembly(); }
        }


        /// <summary>
        /// Returns the currently executing file's name
        /// </summary>
        internal static string ExecutableName
        {
            get
            {
                AssemblyName oName = ExecutingAssembly.GetName();
                // Built from the assembly name, not the file on disk, so a renamed executable
                // still reports the assembly name here and in the log path.
                return oName.Name + ".exe";
            }
        }
        internal static string CurrentVersion
        {
            get { return "1.1.0"; }
        }
        

        /// <summary>
        /// White label enabled INET client
        /// </summary>
        internal static INet oINet
        {
            // Created on first access and reused after that; nothing shown here sets it back to
            // null.
            get
            {
                // initialize it if needed
                if (m_oINet == null)
                    m_oINet = new INet();

                return m_oINet;
            }
        } //


        /// <summary>
        /// Main entrance point for the precheck application
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Any exception that escapes startup or the wizard is reported and the process ends
            // with exit code 42. Codes 3 and 45 mark logger and UI failures.
            try
            {
                // check to see if this process is running already through a mutex
                // if TimeOut is 0, the program will exit very soon after this point
                using (var singleGlobalInstance = new SingleGlobalInstance(500))
                {
                    // delete the log if it exceeds 5 Mb
                    FileInfo logInfo = new FileInfo(eldefen.Common.Library.Util.GetResourcePath() + @"Logs\\" + Program.ExecutableName + ".log");
                    if (logInfo.Exists)
                    {
                        // 5000000 bytes is about 4.77 MiB. The file is deleted outright, not
                        // trimmed, and this must happen before SetupLogging, because Logger.Init
                        // opens this same file.
                        if (logInfo.Length > 5000000)
                            logInfo.Delete();
                    }

                    // setup the custom settings & logging tools
                    SetupLogging();

                    // check for application updates, then run the application
                    // in this function it calls the overridden class of the Startup function to 
                    // determine if there are any urgent alerts this might perform some services
                    // like starting or killing other processes after a certain amount of time
                    CheckForUpdates();
                    // Runs inside the using block, so the instance mutex is held for the whole
                    // life of the wizard and is only released after the form closes.
                    RunApplication(args);
                }
            }
            catch (Exception ex)
            {
                Mercury.Library.Classes.ErrorHandler.HandleSystemException(ex);
                Environment.Exit(42);
            }
        }


        /// <summary>
        /// Checks for any alerts and snapshots
        /// </summary>
        internal static void CheckforAlertandSnapshot(INet oInet)
        {
            try
            {
                // Constructing the two checkers performs the checks; their results stay in
                // m_Alerts and m_SnapShot for later use.
                Logger.LogAction("Checking for alerts / snapshot...", LogLevel.Information);

                // STEP 1: CHECK FOR ANY ALERTS
                m_Alerts = new MercuryAlertChecker(oSettingsManager);

                // STEP 2: CHECK FOR ANY SNAPSHOT
                m_SnapShot = new SnapShotChecker(oSettingsManager, oInet);

            }
            catch (Exception ex)
            {
                // log the error
                Logger.LogError(Logger.CreateExceptionString(ex, "Failed to check for updates"), "CheckForUpdates");
            }
        }


        /// <summary>
        /// Checks to see if the application is up to date before it runs
        /// </summary>
        /// <returns></returns>
        internal static bool CheckForUpdates()
        {
            try
            {
                // Returns true whenever the check completes, even if a download failed. It returns
                // false only when an exception is caught. Main ignores the result.
                Logger.LogAction(String.Format("{0} checking for updates...", Program.ExecutableName),
                                 LogLevel.Information);

                // CHECK TO SEE IF THIS PROGRAM HAS AN AUTOUPDATE CONFIG OVERRIDE
                MercuryUpdateChecker checker;

                // STEP 2 : CHECK FOR UPDATES
                checker = new MercuryUpdateChecker(oINet);
                checker.Init();

                if (checker.UpdateAvailable)
                {
                    Logger.LogAction(string.Format("Auto Updater Detected version {0}, downloading...",
                                                   checker.UpdateVersion), LogLevel.Information);

                    // verify that the update was valid, and launch
                    if (checker.DownloadUpdate())
                    {
                        Logger.LogAction("Update downloaded successfully, launching...", LogLevel.Information);
                        // The logger is shut down before Environment.Exit so pending entries reach
                        // the file. Exit skips the using block's Dispose, so the OS releases the
                        // mutex as abandoned, and the next instance handles that case.
                        Logger.ShutDown();
                        Environment.Exit(0);
                    }
                    else
                    {
                        // A failed download does not stop startup; the current version keeps
                        // running.
                        Logger.LogError("Update downloaded, however it returned false (critical error)",
                                        "MainForm.CheckForUpdates");
                        // however, let the application load normally
                    }
                }
                else if (checker.NewVersionsExist)
                    Logger.LogAction("Auto Download disabled, skipping...", LogLevel.Information);
                else
                    Logger.LogAction(String.Format("{0} version {1} was up to date.", Program.ExecutableName,
                                                   checker.CurrentVersion), LogLevel.Information);

                return true;
            }
            catch (Exception ex)
            {
                // log the error
                Logger.LogError(Logger.CreateExceptionString(ex, "Failed to check for updates"), "CheckForUpdates");
            }

            return false;
        }


        private static void RunBackgroundTasks()
        {
            if (m_Alerts.CanCheckAlert())
            {
                // Runs on the thread pool so the wizard opens without waiting; m_Alerts and
                // m_SnapShot are replaced whenever the task finishes.
                Task.Factory.StartNew(() => CheckforAlertandSnapshot(oINet));
            }
        }


        /// <summary>
        /// Sets up the configurable settings and logging tools needed by the application
        /// </summary>
        private static void SetupLogging()
        {
            // initialize the settings file
            oSettingsManager = new SettingsManager(ProductInfo.Applications.Mercury);

            // setup the appropriate logging settings
            oUserSettings = new UserSettings();

            try
            {
                // A debugger forces Debug level regardless of the user settings.
                if (Debugger.IsAttached)
                    oUserSettings.Level = LogLevel.Debug;

                // initialize the logging singleton with the correct values we need
                Logger.Init(eldefen.Common.Library.Util.GetResourcePath() + @"Logs\\" + Program.ExecutableName + ".log", oUserSettings);
            }
            catch (Exception ex)
            {
                // log the error
                ErrorHandler.HandleSystemException(
                    new Exception("Mercury Register Failed to launch because the logger could not be initializated",
                                  ex));
                // The logger is not available at this point, so the failure goes through
                // ErrorHandler and the process ends with exit code 3.
                Environment.Exit(3);
            }
        }


        /// <summary>
        /// Once everything is setup, executes the program
        /// </summary>
        /// <param name="args"></param>
        private static void RunApplication(string[] args)
        {
            // m_inetEvent starts unsignalled, so this thread blocks here until the first alert and
            // snapshot check has run on the thread pool and set it.
            Task.Factory.StartNew(() => { CheckforAlertandSnapshot(oINet); m_inetEvent.Set(); });
            m_inetEvent.WaitOne(Timeout.Infinite);
            RunBackgroundTasks();

            MainController controller = new MainController(args);
            // Both calls must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws InvalidOperationException after that.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // default action
                Application.Run(new MainForm(controller));
            }
            catch (Exception ex)
            {
                Mercury.Library.Classes.ErrorHandler.HandleSystemException(ex);
                // Exit code 45 marks an exception thrown out of the message loop.
                Environment.Exit(45);
            }
        }
    }
}
