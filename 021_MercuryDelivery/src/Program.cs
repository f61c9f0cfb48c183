using System;
using System.Windows.Forms;
using System.IO;
using eldefen.Common.Library;
using System.Reflection;
using System.Diagnostics;
using Mercury.Library;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Mercury.DeliveryPlugin.Common;
using Mercury.Delivery.Classes;
using Mercury.Library.Classes;
using Logger = Mercury.Library.Logger;
using LogLevel = Mercury.Library.LogLevel;

namespace Mercury.Delivery
{
	static class Program
	{

		// Activate a window from its handle
		[DllImport("user32.dll")]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		public static extern IntPtr SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint RegisterWindowMessage(string lpString);

		[DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
		public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		public const uint HWND_BROADCAST = 0xffff;
		public const short SW_RESTORE = 9;

		private static INet m_oINet = null;
		internal static MercuryAlertChecker m_Alerts;
		internal static SnapShotChecker m_SnapShot;
		internal static SettingsManager oSettingsManager;
		internal static Mercury.Library.UserSettings oUserSettings;

		private static readonly ManualResetEvent m_inetEvent = new ManualResetEvent(false);

		public static uint BringToFrontMessage;

		/// <summary>
		/// Blocking inlining keeps GetCurrentMethod reporting this getter, so DeclaringType
		/// resolves to Program and the launcher assembly.
		/// </summary>
		internal static Assembly ExecutingAssembly
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Assembly;
			}
		}

		internal static string ExecutableName
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
			}
		}

		internal static string CurrentVersion
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public static INet oINet
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return m_oINet;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		static void Main(string[] args)
		{
			bool runApp;

			// the settings the update check, alerts and sign-in read
			oSettingsManager = SettingsManager.GetSettingsManager(ProductInfo.Applications.MercuryDesktop);

			// Updates are checked before logging is set up or the single-copy test runs, so a
			// second launch also contacts the update service.
			runApp = CheckForUpdates();

			if (runApp == true)
			{
				RunApplication(args);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CheckforAlertandSnapshot(INet oInet)
		{
	
			try
			{
				// the alert and snapshot checkers of the Mercury library, on the program's settings: made, they check
				m_Alerts = new MercuryAlertChecker(oSettingsManager);
				m_SnapShot = new SnapShotChecker(oSettingsManager, oInet);

			}
			catch (Exception ex)
			{
				Logger.LogError(Logger.CreateExceptionString(ex, "exception checking for alert and snapshot"), "CheckforAlertandSnapshot");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckForUpdates()
		{

			SimpleStatusForm statusForm = null;

			// The INet must exist before RunBackgroundTasks, which reads oINet when it builds the
			// alert checker.
			m_oINet = new INet();

			RunBackgroundTasks();

			// The update checker looks for a newer version only for a verified contract.
			MercuryUpdateChecker checker = new MercuryUpdateChecker(oINet);
			checker.Init();
			if (checker.UpdateAvailable == true)
			{
				bool bDownloaded = false;
				ThreadPool.QueueUserWorkItem(o => { try { bDownloaded = checker.DownloadUpdate(); } finally { m_inetEvent.Set(); } });
			
				statusForm = new SimpleStatusForm();
				statusForm.StartPosition = FormStartPosition.CenterScreen;
	
				statusForm.Show();
	
	
				// Pumps the message loop while waiting so the status form keeps repainting; a
				// plain WaitOne would freeze the window. The loop ends once the download worker
				// has set m_inetEvent.
				while (m_inetEvent.WaitOne(500, false) == false)
				{
					Application.DoEvents();
				}
	
				
				// Any plugin that failed to update stops the launch; Main then skips
				// RunApplication because false is returned.
				if (!bDownloaded)
				{
					statusForm.Close();
	
					MessageBox.Show("Mercury was unable to automatically update all components. Please download the latest version from the Mercury Listservs website.", "Mercury Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Application.Exit();
					return false;
				}
	
				statusForm.Close();


				return true;
			}
			else
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RunBackgroundTasks()
		{
			m_Alerts = new MercuryAlertChecker(oSettingsManager);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetupLogging()
		{

			// Both branches log to the program's log beside it; only the non-debug run limits logging to
			// errors.
			oUserSettings = new Mercury.Library.UserSettings();
			if (Debugger.IsAttached)
			{
				oUserSettings.Level = LogLevel.Debug;
			}
			else
			{
				oUserSettings.Level = LogLevel.Error;
			}
			Logger.Init(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Logs", ExecutableName + ".log"), oUserSettings);

		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static void RunApplication(string[] args)
		{
			Mercury.Library.Classes.Startup startup;
			MercuryMessage oMsg;

			// Clears the update-time INet, so oINet is null from here on and the alert checker
			// below is given null in its place.
			m_oINet = null;

			SetupLogging();


			Application.EnableVisualStyles();

			//Check that this application is not already running: one copy holds the program's lock
			// (SingleGlobalInstance); a second copy, refused it, exits without showing sign-in.
			SingleGlobalInstance instance;
			try
			{
				instance = new SingleGlobalInstance(500);
			}
			catch (TimeoutException)
			{
				NotDelivered("Mercury Delivery is already running.");
				return;
			}
			using (instance)
			{

			startup = new Library.Classes.Startup("Delivery", "Desktop", oSettingsManager);
			startup.ShowDialog();

			// Closing or cancelling sign-in, or returning no parameters, ends the program before
			// any alert thread starts.
			if (startup.Cancelled || startup.Parameters == null)
			{
				NotDelivered("the user did not sign in.");
				return;
			}

			oMsg = new MercuryMessage();

			m_Alerts = null;

			ThreadStart alertAndSnapshotCheck = null;

			try
			{
				// the alert and snapshot checks run on their own thread, on a fresh INet
				if (alertAndSnapshotCheck == null)
				{
					alertAndSnapshotCheck = new ThreadStart(() => CheckforAlertandSnapshot(new INet()));
				}

				new Thread(alertAndSnapshotCheck) { IsBackground = true }.Start();

			}
			catch (Exception ex)
			{
				Logger.LogError(Logger.CreateExceptionString(ex, "exception checking for alert and snapshot"), "CheckforAlertandSnapshot");
			}
			// Alert checking has already begun by this point, so a failed login returns while that
			// thread may still be running.
			if (!oMsg.GetLogin(oSettingsManager.GetUserSetting("UserLogin").ToString(),
					oSettingsManager.GetUserSetting("Password").ToString(),
					oSettingsManager))
			{
				NotDelivered("the user was not signed in or did not accept the licence agreement.");
				return;
			}

			// the delivery wizard on the report the arguments give (MainController reads them)
			Controllers.MainController controller = new Controllers.MainController(args);
			Application.Run(new Views.MainForm(controller));
			if (controller.WizardController.NotDeliveredReason != null)
				NotDelivered(controller.WizardController.NotDeliveredReason);
			}
		}

		/// <summary>The calling product (022's helper) reads why on the output and the exit code 1.</summary>
		private static void NotDelivered(string strReason)
		{
			Console.WriteLine("Not delivered: " + strReason);
			Environment.ExitCode = 1;
		}
	}
}
