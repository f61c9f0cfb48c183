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
		internal static UserSettings oUserSettings;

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
			ThreadStart cd = null;
	
			try
			{
				m_Alerts = new MercuryAlertChecker(oSettingsManager.GetUserSetting("UserLogin").ToString(),
				oSettingsManager.GetUserSetting("Password").ToString(),
				"Delivery",
				MercuryFunction.DeliveryDesktop,
				oSettingsManager.GetUserSetting("MercuryServer").ToString(), "123", oInet);

				//make sure Alerts are turned on
				if (oSettingsManager.GetSetting("MercuryServer").ToString().Contains("test"))
				{
					m_Alerts.AppKey = "Alerts";
					m_SnapShot = new SnapShotChecker(oSettingsManager.GetUserSetting("UserLogin").ToString(), SnapShotAppType.Delivery, oInet);
				}
				else
				{
					m_Alerts.AppKey = "AlertsDev";

			
				}

				if (cd == null)
				{
					// The thread is not a background thread, so StartChecking can keep the process
					// alive after the main window closes.
					cd = new ThreadStart(m_Alerts.StartChecking);
				}

				new Thread(cd).Start();	

			}
			catch (Exception ex)
			{
				LogManager.LogError("exception checking for alert and snapshot");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckForUpdates()
		{

			AppStatus oAppStatus;
			SimpleStatusForm statusForm = null;
	
			oAppStatus = new AppStatus();
			oAppStatus.Name = "Mercury.Delivery";
			// Falls back to this version when the executable is missing, so any published version
			// counts as newer.
			oAppStatus.Version = "0.0.0.0";

			if (!File.Exists(Application.StartupPath + "\\" + "Mercury.Delivery.exe"))
			{
			}
			else
			{
				FileVersionInfo info = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\" + "Mercury.Delivery.exe");
				oAppStatus.Version = info.ProductVersion;
			}

			// The INet must exist before RunBackgroundTasks, which reads oINet when it builds the
			// alert checker.
			m_oINet = new INet("Delivery", oAppStatus, ProcessType.Desktop, FrameworkType.Classic);
			oINet.AddPlugin("Mercury.Delivery.exe", "UpdateManager");

			RunBackgroundTasks();

			if (oINet.CheckForNewVersion() == true)
			{
			
				statusForm = new SimpleStatusForm();
				statusForm.StartPosition = FormStartPosition.CenterScreen;
	
				statusForm.Show();
	
	
				// Pumps the message loop while waiting so the status form keeps repainting; a
				// plain WaitOne would freeze the window. The loop only ends once m_inetEvent is
				// set, and nothing shown here sets it.
				while (m_inetEvent.WaitOne(500, false) == false)
				{
					Application.DoEvents();
				}
	
				
				// Any plugin that failed to update stops the launch; Main then skips
				// RunApplication because false is returned.
				if (oINet.ErroredPlugins.Count > 0)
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
			m_Alerts = new MercuryAlertChecker(oSettingsManager.GetUserSetting("UserLogin").ToString(),
				oSettingsManager.GetUserSetting("Password").ToString(),
				"Delivery",
				MercuryFunction.DeliveryDesktop, 
				oSettingsManager.GetSetting("MercuryServer").ToString(),
				"123",
				oINet);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetupLogging()
		{

			LoggingConfiguration loggingConfig;

			// Both branches build the same configuration; only the non-debug run limits logging to
			// errors.
			if (Debugger.IsAttached)
			{
				loggingConfig = new LoggingConfiguration(Program.ExecutingAssembly, Path.GetDirectoryName(Application.ExecutablePath));
			}
			else
			{
				loggingConfig = new LoggingConfiguration(Program.ExecutingAssembly, Path.GetDirectoryName(Application.ExecutablePath));
				loggingConfig.LogLevel = LogLevel.Error;
			}

		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static void RunApplication(string[] args)
		{
			Mercury.Library.Classes.Startup startup;
			Provider oProv;
			MercuryMessage oMsg;

			// Clears the update-time INet, so oINet is null from here on and the alert checker
			// below is given null in its place.
			m_oINet = null;

			SetupLogging();


			Application.EnableVisualStyles();

			// Every copy registers the same string, so each gets the same message number and the
			// running copy can recognise the request.
			BringToFrontMessage = RegisterWindowMessage("BringToFrontMessageDelivery");
	
			//Check that this application is not already running
			Process current = Process.GetCurrentProcess();
			foreach (Process process in Process.GetProcessesByName("Mercury.Delivery"))
			{
				if (process.Id != current.Id)
				{
					// Only a copy started from the same executable path counts as a duplicate, so
					// copies installed in other folders still run side by side. Slashes are
					// normalised so the two paths compare alike.
					if (process.MainModule.FileName.Replace("/", "\\") == Assembly.GetExecutingAssembly().Location.Replace("/", "\\"))
					{
						// The running copy is asked to come to the front through the registered
						// message, and this process then exits without showing sign-in.
						PostMessage(process.MainWindowHandle, BringToFrontMessage, IntPtr.Zero, IntPtr.Zero);
						return;
					}
				}
			}

			startup = new Library.Classes.Startup("Delivery", "Desktop");
			startup.ShowDialog();

			// Closing or cancelling sign-in, or returning no parameters, ends the program before
			// any alert thread starts.
			if (startup.Cancelled)
			{
				return;
			}
			else if (startup.Parameters == null)
			{
				return;
			}

			oMsg = new MercuryMessage();
			oProv = new Provider(true);
			oProv.StreamingProvider = new Mercury.Library.Streaming.StreamingProvider(ProviderEnvironmentKey.ProductionStreaming.ToString() , oProv.Settings);
			oProv.StreamingNotificationService = new Mercury.Library.Streaming.StreamingNotification(ProviderEnvironmentKey.ProductionStreaming.ToString(), oProv.Settings);

			m_Alerts = null;

			ThreadStart cd = null;
			frmMain oMain = null;

			try
			{
				m_Alerts = new MercuryAlertChecker(oSettingsManager.GetUserSetting("UserLogin").ToString(),
				oSettingsManager.GetUserSetting("Password").ToString(),
				"Delivery",
				MercuryFunction.DeliveryDesktop,
				oSettingsManager.GetSetting("MercuryServer").ToString(),
				"123",
				null);

				//make sure Alerts are turned on
				if (oSettingsManager.GetSetting("MercuryServer").ToString().Contains("Mercury-Mirror"))
				{
					m_Alerts.AppKey = "Alerts";
					m_SnapShot = new SnapShotChecker(oSettingsManager.GetUserSetting("UserLogin").ToString(), SnapShotAppType.Delivery, null);
				}
				else
				{
					m_Alerts.AppKey = "AlertsDev";
				}

				if (cd == null)
				{
					cd = new ThreadStart(m_Alerts.StartChecking);
				}

				new Thread(cd).Start();	

			}
			catch (Exception ex)
			{
				LogManager.LogError("exception checking for alert and snapshot");
			}
			// Alert checking has already begun by this point, so a failed login returns while that
			// thread may still be running.
			if (!oMsg.GetLogin(oSettingsManager.GetUserSetting("UserLogin").ToString(),
					oSettingsManager.GetUserSetting("Password").ToString(),
					oSettingsManager))
			{
				return;
			}

			// the delivery wizard on the report the arguments give (MainController reads them)
			Application.Run(new Views.MainForm(new Controllers.MainController(args)));
		}
	}
}
