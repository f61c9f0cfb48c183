using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;

using eldefen.Common.Library;

namespace eldefen.Common.Updates
{
	/// <summary>
	///	A self-contained class that checks for, and if necessary downloads,
	///	application updates from the update web site. This class also
	///	extracts those downloaded update packages and copies the update files
	///	to the application directory. If the update calls for application files
	///	to be replaced, this class will close and reopen the running application prior
	///	to installing the update.
	/// 
	///	Includes support for updating multiple application (see UpdateApps enum)
	/// </summary>
	public class ICU
	{
		private const string DEFAPPNAME = "WinTOTAL";
		private const string DEFFORMALAPPNAME = "TOTAL for Windows";
		// the local record of downloads and installs, in the user data folder
		private const string XUPDATES = "xUpdates.xml";
		// lists shipped inside an update: files to remove after installing, programs that must be closed
		private const string ICUCLEAN = "ICUClean.txt";
		private const string ICUEXEC = "ICUExec.txt";

		/// <summary>
		///	Keys read from the settings Hashtable (folders and the update site) and from the data
		///	Hashtable (the customer and the contract state the host application verified).
		/// </summary>
		public const string HT_PROGDIR = "ProgramDir";
		public const string HT_USERDATADIR = "UserDataDir";
		public const string HT_UPDATEDIR = "UpdateDir";
		public const string HT_EXTRACTDIR = "ExtractDir";
		public const string HT_UPDATEURL = "UpdateURL";
		public const string HT_CUSTOMERNUMBER = "CustomerNumber";
		public const string HT_BETA = "Beta";

		/// <summary>
		/// Same signature as UpdateEventHandler, but delegate types are not interchangeable. A
		/// delegate stored as one type cannot be assigned to the other event without wrapping it.
		/// </summary>
		public delegate void CheckEventHandler(object sender, UpdateEventArgs e);

		/// <summary>
		///	Possible enumerations of the application being updates
		/// </summary>
		public enum UpdateApps
		{
			/// <summary>
			/// Values are explicit so that reordering members cannot renumber them. Invalid is -1,
			/// outside the 0-based run of real apps.
			/// </summary>
			Invalid = -1,
			DaVinci = 0,
			XSitesDesktop = 1,
			Armstrong = 2
		}

		/// <summary>
		///	enumeration of the values stored for each update
		/// </summary>
		public enum UpdateValues
		{
			/// <summary>
			/// Selects which stored field GetUpdateValue returns. The values are explicit, so
			/// inserting a member cannot shift the existing numbers.
			/// </summary>
			File = 0,
			Type = 1,
			Description = 2,
			InstallDate = 3
		}

		/// <summary>
		///	Possible enumerations for Update Error codes
		/// </summary>
		public enum UpdateErrors
		{
			/// <summary>
			/// None is 0, which makes it default(UpdateErrors). Every other code is negative.
			/// </summary>
			None = 0,
			NoSettingsCommon = -1,
			NoSettingsUser = -2,
			NoDirectories = -3,
			InvalidApp = -4,
			NoServices = -5,
			DownloadFailed = -6,
			ArchiveExtract = -7,
			InvalidFileParam = -8,
			ApplicationRunning = -9,
			ZipError = -10,
			UpdateFailed = -11,
			XMLUpdate = -12,
			InvalidFolderParam = -13,
			ExtractionFailed = -14,
			UserCanceled = -15,
			/// <summary>
			/// NoUpdatesNeeded and UpdatesAreAvailable report outcomes rather than failures, yet
			/// they are negative like the failures. A caller testing "&lt; 0" or "!= None" for
			/// failure will treat -16 and -17 as errors.
			/// </summary>
			NoUpdatesNeeded = -16,
			UpdatesAreAvailable = -17,
			NoInternet = -18,
			ContractInvalid = -19,
			ContractExpired = -20,
			/// <summary>
			/// Kept apart from the sequential run of -1 to -20, so new codes can continue at -21,
			/// -22 and on without colliding with it.
			/// </summary>
			Unknown = -9999
		}

		/// <summary>
		///	Possible enumerations for the three (3) update statuses
		/// </summary>
		public enum UpdateStatus
		{
			/// <summary>
			/// Values rise with progress, and Missing is 0, so an unset UpdateStatus reads as
			/// Missing.
			/// </summary>
			Missing = 0,
			Downloaded = 1,
			Installed = 2
		}

		public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);

		/// <summary>
		/// This is null while nobody is subscribed. Copy it to a local and test that for null
		/// before invoking; otherwise a race with the last unsubscribe can throw.
		/// </summary>
		public event UpdateEventHandler UpdateProgress;

		protected virtual void OnUpdate(UpdateEventArgs e)
		{
			UpdateEventHandler handler = UpdateProgress;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Kept apart from UpdateProgress: subscribing to one event delivers nothing raised on the
		/// other, even though both carry UpdateEventArgs.
		/// </summary>
		public event CheckEventHandler UpdateCheckProgress;

		protected virtual void OnCheck(UpdateEventArgs e)
		{
			CheckEventHandler handler = UpdateCheckProgress;
			if (handler != null)
				handler(this, e);
		}

		// the various objects we'll need throughout
		private Hashtable					m_htSettings;
		private ApplicationSettings			m_oAppSettings;
		private CommonSettings				m_oCommonSettings;
		private UserSettings				m_oUserSettings;
		private Registration				m_cRegistration;
		private Service						m_cService;
		private INet						m_cInet;
		// these are the private members
		private UpdateApps					m_nUpdateApp;
		private string						m_strAppName;
		private string						m_strFormalAppName;
		private string						m_strProgDir;
		private string						m_strUserDataDir;
		private string						m_strUpdateDir;
		private string						m_strExtactDir;
		private string						m_strUpdateName;
		/// <summary>
		/// Byte counts are held as int, so a total above 2,147,483,647 bytes (just under 2 GiB)
		/// does not fit here. FileSize returns long, so its result has to be narrowed before it is
		/// stored.
		/// </summary>
		private int							m_nTotalFileSize;
		private int							m_nBytesSent;
		private bool						m_bSendProgress;
		private int							m_nCurrentUpdate;
		private int							m_nFirstUpdate;
		private int							m_nLastUpdate;
		private int							m_nExtractTotal;
		private int							m_nExtractSoFar;
		private bool						m_bCancelUpdate;
		internal bool						m_bAccountIsValid;
		internal bool						m_bAccountIsExpired;
		private bool						m_bAccountIsBeta;
		private bool						m_bInstallerMode;
		private string						m_strCustomerNumber;
		// these strings are used for cleanup after installation
		private string[] m_astrICUClean;
		// these strings are used to flag executables
		// that should be flushed if the application is running
		private string[] m_astrICUExec;

			#region ICU Constructors
		/// <summary>
		///	Default constructor for the Internet Check Update class
		/// </summary>
		/// <since>
		///	5.3.0.15
		/// </since>
		public ICU()
		{
			Init(DEFAPPNAME, DEFFORMALAPPNAME, null, null, null, null);
		}

		/// <summary>
		///	Constructor where you can specify the application that
		///	will be checked for updates
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <since>
		///	5.3.0.15
		/// </since>
		public ICU(UpdateApps nApp)
		{
			Init(GetAppName(nApp), GetFormalAppName(nApp), null, null, null, null);
		}

		/// <summary>
		/// This is the only overload that accepts a customer number and the installer-mode flag. It
		/// takes UserSettings but no CommonSettings.
		/// </summary>
		public ICU(UpdateApps nApp, UserSettings oSettings, string strProgramDir, string strCustomerNumber, bool bInstallerMode)
		{
			m_strProgDir = strProgramDir;
			m_strCustomerNumber = strCustomerNumber;
			m_bInstallerMode = bInstallerMode;
			Init(GetAppName(nApp), GetFormalAppName(nApp), oSettings, null, null, null);
		}

		/// <summary>
		///	Constructor where you can specify the application
		///	that will be checked for updates, and their respective
		///	application settings
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <param name="oCommonSettings">
		///	Common Settings object from the app
		/// </param>
		/// <since>
		///	5.3.0.15
		/// </since>
		public ICU(UpdateApps nApp, CommonSettings oCommonSettings)
		{
			Init(GetAppName(nApp), GetFormalAppName(nApp), null, oCommonSettings, null, null);
		}

		/// <summary>
		///	Constructor where you can specify the application
		///	that will be checked for updates, and their respective
		///	application settings
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <param name="oCommonSettings">
		///	Common Settings object from the app
		/// </param>
		/// <param name="oUserSettings">
		///	User Settings object from the app
		/// </param>
		/// <since>
		///	5.3.0.15
		/// </since>
		public ICU(UpdateApps nApp, CommonSettings oCommonSettings, UserSettings oUserSettings)
		{
			Init(GetAppName(nApp), GetFormalAppName(nApp), oUserSettings, oCommonSettings, null, null);
		}

		/// <summary>
		///	Constructor where you can specify the application
		///	that will be checked for updates
		/// </summary>
		/// <param name="strAppName">
		///	Value of the application name corresponding to
		///	the application to check for updates
		/// </param>
		/// <param name="strFormalAppName">
		///	Value of the application's formal name corresponding to
		///	the application to check for updates
		/// </param>
		/// <since>
		///	5.3.0.19
		/// </since>
		public ICU(string strAppName, string strFormalAppName)
		{
			Init(strAppName, strFormalAppName, null, null, null, null);
		}

		/// <summary>
		///	Constructor where you can specify the application
		///	that will be checked for updates, a private UserSettings,
		///	and a private CommonSettings object
		/// </summary>
		/// <param name="oUserSettings">
		///	Current UserSettings objct
		/// </param>
		/// <param name="oCommonSettings">
		///	Current CommonSettings objct
		/// </param>
		public ICU(UserSettings oUserSettings, CommonSettings oCommonSettings)
		{
			Init(DEFAPPNAME, DEFFORMALAPPNAME, oUserSettings, oCommonSettings, null, null);
		}

		public ICU(string strAppName, string strFormalAppName, UserSettings oUserSettings, CommonSettings oCommonSettings)
		{
			Init(strAppName, strFormalAppName, oUserSettings, oCommonSettings, null, null);
		}

		/// <summary>
		/// Both tables are untyped: htSettings holds the HT_*DIR folders and HT_UPDATEURL, htData
		/// the HT_CUSTOMERNUMBER and HT_BETA. The contract is verified through the services.
		/// </summary>
		public ICU(Hashtable htSettings, Hashtable htData)
		{
			Init(DEFAPPNAME, DEFFORMALAPPNAME, null, null, htSettings, htData);
		}

		/// <summary>
		///	Default constructor for the Internet Check Update class
		/// </summary>
		public ICU(string strAppName,
					string strFormalAppName,
					Hashtable htSettings,
					Hashtable htData)
		{
			Init(strAppName, strFormalAppName, null, null, htSettings, htData);
		}
		#endregion

		#region ICU Methods
		/// <summary>
		///	Protected method that actually initializes the class
		///	based on the constructor overload used
		/// </summary>
		private void Init(string strAppName,
							string strFormalAppName,
							UserSettings oUserSettings,
							CommonSettings oCommonSettings,
							Hashtable htSettings,
							Hashtable htData)
		{
			m_strAppName = strAppName;
			m_strFormalAppName = strFormalAppName;
			m_nUpdateApp = UpdateAppFromName(strAppName);
			m_oUserSettings = oUserSettings;
			m_oCommonSettings = oCommonSettings;
			m_htSettings = htSettings;
			m_cInet = new INet();
			m_cInet.TransferProgress += new INet.DataTransferHandler(InetProgress);

			if (htSettings != null)
			{
				m_strProgDir = (htSettings[HT_PROGDIR] as string) ?? m_strProgDir;
				m_strUserDataDir = htSettings[HT_USERDATADIR] as string;
				m_strUpdateDir = htSettings[HT_UPDATEDIR] as string;
				m_strExtactDir = htSettings[HT_EXTRACTDIR] as string;
			}
			if (htData != null)
			{
				m_strCustomerNumber = (htData[HT_CUSTOMERNUMBER] as string) ?? m_strCustomerNumber;
				m_bAccountIsBeta = htData[HT_BETA] is bool && (bool)htData[HT_BETA];
			}

			{
				// verify the contract of this application through the services
				ProductInfo.Applications piApp;
				if (Enum.TryParse(m_strAppName, out piApp) == false)
					piApp = ProductInfo.Applications.WinTOTAL;
				try
				{
					if (m_oCommonSettings == null)
						m_oCommonSettings = SettingsManager.GetSettingsManager(piApp).CommonSettings;
					m_oAppSettings = new ApplicationSettings(piApp, m_oCommonSettings);
					m_cService = new Service(piApp, m_oCommonSettings, m_cRegistration);
					m_bAccountIsValid = (m_strCustomerNumber != null) ? m_cService.VerifyContract(m_strCustomerNumber, piApp.ToString())
																	 : m_cService.ContractVerified;
					m_bAccountIsExpired = m_cService.ContractExpired;
					m_bAccountIsBeta = m_cService.Beta;
					m_strProgDir = m_strProgDir ?? m_oCommonSettings.ProgramDir;
					m_strUserDataDir = m_strUserDataDir ?? m_oAppSettings.DataDir;
				}
				catch (Exception)
				{
					m_bAccountIsValid = false;
				}
			}
			if (m_strUserDataDir != null)
			{
				m_strUpdateDir = m_strUpdateDir ?? Path.Combine(m_strUserDataDir, "Updates");
				m_strExtactDir = m_strExtactDir ?? Path.Combine(m_strUpdateDir, "Extract");
			}
		}

		/// <summary>
		///	Maps an application name to its UpdateApps value (Invalid when it has none).
		/// </summary>
		private static UpdateApps UpdateAppFromName(string strAppName)
		{
			UpdateApps nApp;
			if (strAppName == null || Enum.TryParse(strAppName, out nApp) == false || nApp == UpdateApps.Invalid)
				return UpdateApps.Invalid;
			return nApp;
		}

		/// <summary>
		///	Returns a string explaning the supplied error code
		/// </summary>
		public string ErrorDescription(UpdateErrors iCode)
		{
			switch (iCode)
			{
				case UpdateErrors.None:					return "The operation completed successfully.";
				case UpdateErrors.NoSettingsCommon:		return "The common settings could not be read.";
				case UpdateErrors.NoSettingsUser:		return "The user settings could not be read.";
				case UpdateErrors.NoDirectories:		return "The update folders are not set.";
				case UpdateErrors.InvalidApp:			return "The application to update is not valid.";
				case UpdateErrors.NoServices:			return "The update site is not known.";
				case UpdateErrors.DownloadFailed:		return "The update could not be downloaded.";
				case UpdateErrors.ArchiveExtract:		return "The update archive could not be extracted.";
				case UpdateErrors.InvalidFileParam:		return "The update file does not exist.";
				case UpdateErrors.ApplicationRunning:	return "The application must be closed before the update is installed.";
				case UpdateErrors.ZipError:				return "The update archive is damaged.";
				case UpdateErrors.UpdateFailed:			return "The update files could not be copied.";
				case UpdateErrors.XMLUpdate:			return "The update record could not be written.";
				case UpdateErrors.InvalidFolderParam:	return "The update folder is not valid.";
				case UpdateErrors.ExtractionFailed:		return "The update archive holds no files.";
				case UpdateErrors.UserCanceled:			return "The update was canceled.";
				case UpdateErrors.NoUpdatesNeeded:		return "No updates are needed.";
				case UpdateErrors.UpdatesAreAvailable:	return "Updates are available.";
				case UpdateErrors.NoInternet:			return "The update site could not be reached.";
				case UpdateErrors.ContractInvalid:		return "Your contract is not valid for updates.";
				case UpdateErrors.ContractExpired:		return "Your contract has expired.";
				default:								return "An unknown error occurred.";
			}
		}

		/// <summary>
		///	Begins the process of retrieving an update based on the application specified
		///	in the Hashtable passed in the constructor and all other specified variables
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <param name="strProgDir">
		///	Value of the app calling this function's program directory
		/// </param>
		/// <param name="bExtract">
		///	bool for whether or not to replace the installed files.
		/// </param>
		/// <param name="bForce">
		///	bool for whether or not to force an install
		///	of the most recent update
		/// </param>
		/// <param name="bLaunched">
		///	bool evaluating whether the copyover is
		///	the second pass of an update run
		/// </param>
		/// <param name="bDownload">
		///	bool evaluating whether the download process should begin
		///	in the constructor
		/// </param>
		/// <param name="nReInstall">
		///	Int indicating whether the user is attempting
		///	to re-install a build. 1 == still in staging.
		///	-1 == still in staging, but install
		///	the next build on success
		/// </param>
		/// <returns>
		///	Enum value indicating the initial results of trying
		///	to get the specified update.
		/// </returns>
		public UpdateErrors GetUpdates(	UpdateApps nApp, 
										string strProgDir, 
										bool bExtract,
										bool bForce,
										bool bDownload,
										bool bLaunched,
										int nReInstall)
		{
			if (string.IsNullOrEmpty(strProgDir) == false)
				m_strProgDir = strProgDir;
			if (bExtract && (string.IsNullOrEmpty(m_strProgDir) || Directory.Exists(m_strProgDir) == false))
				return UpdateErrors.InvalidFolderParam;

			UpdateErrors nResult = UpdatesAreAvailable(nApp, nReInstall);
			if (nResult == UpdateErrors.NoUpdatesNeeded && bForce && m_nLastUpdate > 0)
			{
				// install the most recent update once more
				m_nFirstUpdate = m_nLastUpdate;
				nResult = UpdateErrors.UpdatesAreAvailable;
			}
			if (nResult != UpdateErrors.UpdatesAreAvailable || bDownload == false)
				return nResult;

			m_bCancelUpdate = false;
			foreach (XmlElement xUpdate in AvailableUpdates())
			{
				int nUpdateNo = CInt(xUpdate.GetAttribute("No"));
				if (nUpdateNo < m_nFirstUpdate || nUpdateNo > m_nLastUpdate)
					continue;
				if (m_bCancelUpdate)
					return UpdateErrors.UserCanceled;

				m_nCurrentUpdate = nUpdateNo;
				m_strUpdateName = xUpdate.GetAttribute("File");
				string strType = xUpdate.GetAttribute("Type");
				string strDesc = xUpdate.GetAttribute("Description");
				int nBetaIndex = CInt(xUpdate.GetAttribute("Beta"));
				string strZipFile = Path.Combine(m_strUpdateDir, m_strUpdateName);

				// an update downloaded in an earlier pass is not fetched again
				if (GetUpdateStatus(nApp, nUpdateNo) == UpdateStatus.Missing || File.Exists(strZipFile) == false || bForce)
				{
					m_bSendProgress = true;
					m_nBytesSent = 0;
					m_nTotalFileSize = 0;
					bool bDownloaded = m_cInet.GetURLAsFile(GetUrlRoot(m_strAppName) + m_strUpdateName, strZipFile);
					m_bSendProgress = false;
					if (m_bCancelUpdate)
						return UpdateErrors.UserCanceled;
					if (bDownloaded == false || File.Exists(strZipFile) == false)
						return UpdateErrors.DownloadFailed;
					if (SetUpdateRecord(m_strAppName, nUpdateNo, UpdateStatus.Downloaded, m_strUpdateName, strType, strDesc) == false)
						return UpdateErrors.XMLUpdate;
					OnUpdate(new UpdateEventArgs(nUpdateNo, (int)FileSize(strZipFile), (int)FileSize(strZipFile), 100, true));
				}

				if (bExtract == false)
					continue;

				nResult = ExtractUpdateFile(nApp, strZipFile, m_strExtactDir);
				if (nResult != UpdateErrors.None)
					return nResult;

				// programs the update replaces must be closed, unless this is the second pass
				m_astrICUExec = new string[0];
				GetUniqueLineItemsFromFile(Path.Combine(m_strExtactDir, ICUEXEC), ref m_astrICUExec);
				if (bLaunched == false && m_bInstallerMode == false
					&& m_astrICUExec.Any(strExe => Process.GetProcessesByName(Path.GetFileNameWithoutExtension(strExe)).Length > 0))
					return UpdateErrors.ApplicationRunning;

				if (UpdateFolder(m_strExtactDir, m_strProgDir) == false)
					return UpdateErrors.UpdateFailed;

				// remove the files the update retires
				m_astrICUClean = new string[0];
				GetUniqueLineItemsFromFile(Path.Combine(m_strExtactDir, ICUCLEAN), ref m_astrICUClean);
				foreach (string strClean in m_astrICUClean.Concat(new[] { ICUCLEAN, ICUEXEC }))
				{
					string strTarget = Path.Combine(m_strProgDir, strClean);
					if (File.Exists(strTarget))
						File.Delete(strTarget);
				}

				if (UpdateXML(m_strAppName, nUpdateNo, nBetaIndex, m_strUpdateName, strType, strDesc) == false)
					return UpdateErrors.XMLUpdate;
			}
			return UpdateErrors.None;
		}

		/// <summary>
		///	Begins the process of retrieving an update based on the application specified
		///	in the Hashtable passed in the constructor and all other specified variables
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <param name="bExtract">
		///	bool for whether or not to replace the installed files.
		/// </param>
		/// <param name="bForce">
		///	bool for whether or not to force an install
		///	of the most recent update
		/// </param>
		/// <param name="bLaunched">
		///	bool evaluating whether the copyover is
		///	the second pass of an update run
		/// </param>
		/// <param name="nReInstall">
		///	Int indicating whether the user is attempting
		///	to re-install a build. 1 == still in staging.
		///	-1 == still in staging, but install
		///	the next build on success
		/// </param>
		/// <returns>
		///	Enum value indicating the initial results of trying
		///	to get the specified update.
		/// </returns>
		public UpdateErrors GetUpdates(	UpdateApps nApp,
										bool bExtract,
										bool bForce,
										bool bLaunched,
										int nReInstall)
		{
			return GetUpdates(nApp, m_strProgDir, bExtract, bForce, true, bLaunched, nReInstall);
		}

		/// <summary>
		///	Checks to see if any updates are available for the given update Id
		/// </summary>
		/// <returns>
		///	Enum value indicating the initial results of trying
		///	to get the specified update.
		/// </returns>
		public UpdateErrors UpdatesAreAvailable(UpdateApps nApp)
		{
			return UpdatesAreAvailable(nApp, 0);
		}

        /// <summary>
		///	Checks to see if any updates are available for the given update Id, including reinstall builds
        /// </summary>
        /// <param name="nApp">
        ///	Value of he UpdateApps enum identifying
        ///	the app to check for updates
        /// </param>
        /// <param name="nReInstall">
        ///	Int indicating whether the user is attempting
        ///	to re-install a build. 1 == still in staging.
        ///	-1 == still in staging, but install
        ///	the next build on success
        /// </param>
        /// <returns>
        ///	Enum value indicating the initial results of trying
        ///	to get the specified update.
        /// </returns>
		public UpdateErrors UpdatesAreAvailable(UpdateApps nApp, int nReInstall)
		{
			if (nApp == UpdateApps.Invalid)
				return UpdateErrors.InvalidApp;
			UpdateApp = nApp;

			// updates are only for customers under a valid contract
			if (m_bAccountIsValid == false)
				return UpdateErrors.ContractInvalid;
			if (m_bAccountIsExpired)
				return UpdateErrors.ContractExpired;

			if (string.IsNullOrEmpty(m_strUserDataDir) || string.IsNullOrEmpty(m_strUpdateDir))
				return UpdateErrors.NoDirectories;
			string strUrl = GetUrlRoot(m_strAppName);
			if (strUrl == null)
				return UpdateErrors.NoServices;

			Directory.CreateDirectory(m_strUpdateDir);
			string strList = AvailableUpdatesFile();
			if (File.Exists(strList))
				File.Delete(strList);
			if (m_cInet.GetURLAsFile(strUrl + XUPDATES, strList) == false || File.Exists(strList) == false)
				return UpdateErrors.NoInternet;

			int nFirst, nLast;
			bool bAny = GetUpdateRange(out nFirst, out nLast);
			OnCheck(new UpdateEventArgs(nLast, (int)FileSize(strList), (int)FileSize(strList), 100, true));
			m_nLastUpdate = nLast;
			if (bAny == false)
				return UpdateErrors.NoUpdatesNeeded;

			// 1 offers the installed build again, -1 that build and the ones after it
			int nInstalled = GetLastInstall(nApp);
			m_nFirstUpdate = Math.Max(nFirst, nInstalled + 1);
			if (nReInstall != 0 && nInstalled > 0)
			{
				m_nFirstUpdate = nInstalled;
				if (nReInstall == 1)
					m_nLastUpdate = nInstalled;
			}
			return (m_nFirstUpdate <= m_nLastUpdate) ? UpdateErrors.UpdatesAreAvailable : UpdateErrors.NoUpdatesNeeded;
		}

		/// <summary>
		///	Returns the last known download update from the xUpdates.xml file for the
		///	specified application. Returns zero (0) on any error or if the installed
		///	update is zero (0).
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		public int GetLastDownload(UpdateApps nApp)
		{
			XmlElement xApp = GetAppRecord(GetAppName(nApp), false);
			return (xApp == null) ? 0 : CInt(xApp.GetAttribute("LastDownload"));
		}

		/// <summary>
		///	Returns the last known install update from the xUpdates.xml file for the
		///	specified application. Returns zero (0) on any error or if the installed
		///	update is zero (0).
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		public int GetLastInstall(UpdateApps nApp)
		{
			XmlElement xApp = GetAppRecord(GetAppName(nApp), false);
			return (xApp == null) ? 0 : CInt(xApp.GetAttribute("LastInstall"));
		}

		/// <summary>
		///	Sets the last known install update in the xUpdates.xml file for the
		///	specified application.
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <param name="nUpdateNo">
		///	Int indicating the Update Build Number to set as the
		///	last known install build
		/// </param>
		public int SetLastInstall(UpdateApps nApp, int nUpdateNo)
		{
			try
			{
				XmlElement xApp = GetAppRecord(GetAppName(nApp), true);
				xApp.SetAttribute("LastInstall", nUpdateNo.ToString());
				xApp.OwnerDocument.Save(Path.Combine(m_strUserDataDir, XUPDATES));
				return nUpdateNo;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		///	Returns the last known install update (for the current beta cycle
		///	if applicable) from the xUpdates.xml file for the specified application.
		///	Returns zero (0) on any error or if the installed update is zero (0)
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <since>
		///	5.3.0.22
		///	Created specifically for the 4.x Updater
		/// </since>
		public int GetLastBetaInstall(UpdateApps nApp)
		{
			XmlElement xApp = GetAppRecord(GetAppName(nApp), false);
			return (xApp == null) ? 0 : CInt(xApp.GetAttribute("LastBetaInstall"));
		}

		/// <summary>
		///	Returns the last known install beta index from the xUpdates.xml file for the
		///	specified application. Returns zero (0) on any error or if the installed
		///	update is zero (0).
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <since>
		///	5.3.0.22
		///	Created specifically for the 4.x Updater
		/// </since>
		public int GetLastBetaIndex(UpdateApps nApp)
		{
			XmlElement xApp = GetAppRecord(GetAppName(nApp), false);
			return (xApp == null) ? 0 : CInt(xApp.GetAttribute("LastBetaIndex"));
		}

		/// <summary>
		///	Simple method for determining if a given update has been
		///	Downloaded, Installed or not processed yet
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <param name="nUpdateNo">
		///	Int value of teh build number being looked at
		///	to determine its status
		/// </param>
		public UpdateStatus GetUpdateStatus(UpdateApps nApp, int nUpdateNo)
		{
			XmlElement xUpdate = GetUpdateRecord(GetAppName(nApp), nUpdateNo, false);
			UpdateStatus nStatus;
			if (xUpdate == null || Enum.TryParse(xUpdate.GetAttribute("Status"), out nStatus) == false)
				return UpdateStatus.Missing;
			return nStatus;
		}

		/// <summary>
		///	Returns the requested value for on update in the xUpdates.xml file
		///	for the specified application.
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <param name="uv">
		///	Value of the UpdateValues enum used
		///	to determine which value is returned
		/// </param>
		/// <param name="nUpdateNo">
		///	Int value of the specified update from which
		///	to retrieve szValue
		/// </param>
		/// <since>
		///	5.3.0.22
		///	This function was created for the 4.x Updater
		/// </since>
		public string GetUpdateValue(UpdateApps nApp, UpdateValues uv, int nUpdateNo)
		{
			XmlElement xUpdate = GetUpdateRecord(GetAppName(nApp), nUpdateNo, false);
			return (xUpdate == null) ? null : xUpdate.GetAttribute(uv.ToString());
		}

		/// <summary>
		/// Returns the Db app name
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <since>
		///	5.3.0.22
		///	This function was created for the 4.x Updater
		/// </since>
		public string GetAppName(UpdateApps nApp)
		{
			return (nApp == UpdateApps.Invalid) ? null : nApp.ToString();
		}

		/// <summary>
		/// Returns the app formal name (title case)
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		/// <since>
		///	5.3.0.22
		///	This function was created for the 4.x Updater
		/// </since>
		public string GetFormalAppName(UpdateApps nApp)
		{
			switch (nApp)
			{
				case UpdateApps.DaVinci:		return "DaVinci";
				case UpdateApps.XSitesDesktop:	return "XSites Desktop";
				case UpdateApps.Armstrong:		return "Armstrong";
				default:						return null;
			}
		}

		/// <summary>
		///	Returns the lowest and highest version numbers from
		///	the xUpdates.xml corresponding to the app passed in,
		///	accounting for beta as well.
		/// </summary>
		/// <param name="nFirst">
		///	Integer being supplied to the function whereby it
		///	will set the value to the lowest update number in
		///	the xUpdates.xml for the app supplied.
		/// </param>
		/// <param name="nLast">
		///	Integer being supplied to the function whereby it
		///	will set the value to the highest update number in
		///	the xUpdates.xml for the app supplied.
		/// </param>
		/// <since>
		///	5.3.0.22
		///	This function was created for the 4.x Updater
		/// </since>
		public bool GetUpdateRange(out int nFirst, out int nLast)
		{
			int[] anUpdates = AvailableUpdates().Select(x => CInt(x.GetAttribute("No"))).Where(n => n > 0).ToArray();
			nFirst = anUpdates.Length > 0 ? anUpdates.Min() : 0;
			nLast = anUpdates.Length > 0 ? anUpdates.Max() : 0;
			return anUpdates.Length > 0;
		}

		/// <summary>
		///	The update site's list for the current app, as last downloaded.
		/// </summary>
		private string AvailableUpdatesFile()
		{
			return Path.Combine(m_strUpdateDir, m_strAppName + "." + XUPDATES);
		}

		/// <summary>
		///	The updates in the update site's list, in build order; beta builds only for beta customers.
		/// </summary>
		private XmlElement[] AvailableUpdates()
		{
			string strList = AvailableUpdatesFile();
			if (File.Exists(strList) == false)
				return new XmlElement[0];
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(strList);
			return xDoc.SelectNodes("/xUpdates/Update").Cast<XmlElement>()
					   .Where(x => m_bAccountIsBeta || CInt(x.GetAttribute("Beta")) == 0)
					   .OrderBy(x => CInt(x.GetAttribute("No"))).ToArray();
		}

		/// <summary>
		///	The app's element in the local xUpdates.xml, created on request.
		/// </summary>
		private XmlElement GetAppRecord(string strAppName, bool bCreate)
		{
			if (strAppName == null || string.IsNullOrEmpty(m_strUserDataDir))
				return null;
			string strFile = Path.Combine(m_strUserDataDir, XUPDATES);
			XmlDocument xDoc = new XmlDocument();
			if (File.Exists(strFile))
			{
				try { xDoc.Load(strFile); }
				catch (XmlException) { return null; }
			}
			else if (bCreate)
				xDoc.AppendChild(xDoc.CreateElement("xUpdates"));
			else
				return null;
			XmlElement xApp = xDoc.DocumentElement.SelectNodes("App").Cast<XmlElement>().FirstOrDefault(x => x.GetAttribute("Name") == strAppName);
			if (xApp == null && bCreate)
			{
				xApp = (XmlElement)xDoc.DocumentElement.AppendChild(xDoc.CreateElement("App"));
				xApp.SetAttribute("Name", strAppName);
			}
			return xApp;
		}

		/// <summary>
		///	An update's element under the app's element in the local xUpdates.xml.
		/// </summary>
		private XmlElement GetUpdateRecord(string strAppName, int nUpdateNo, bool bCreate)
		{
			XmlElement xApp = GetAppRecord(strAppName, bCreate);
			if (xApp == null)
				return null;
			XmlElement xUpdate = xApp.SelectNodes("Update").Cast<XmlElement>().FirstOrDefault(x => CInt(x.GetAttribute("No")) == nUpdateNo);
			if (xUpdate == null && bCreate)
			{
				xUpdate = (XmlElement)xApp.AppendChild(xApp.OwnerDocument.CreateElement("Update"));
				xUpdate.SetAttribute("No", nUpdateNo.ToString());
			}
			return xUpdate;
		}

		/// <summary>
		///	Records an update's state and values in the local xUpdates.xml.
		/// </summary>
		private bool SetUpdateRecord(string strAppName, int nUpdateNo, UpdateStatus nStatus, string strZipFile, string strType, string strDesc)
		{
			try
			{
				XmlElement xUpdate = GetUpdateRecord(strAppName, nUpdateNo, true);
				XmlElement xApp = (XmlElement)xUpdate.ParentNode;
				xUpdate.SetAttribute("Status", nStatus.ToString());
				xUpdate.SetAttribute(UpdateValues.File.ToString(), strZipFile ?? "");
				xUpdate.SetAttribute(UpdateValues.Type.ToString(), strType ?? "");
				xUpdate.SetAttribute(UpdateValues.Description.ToString(), strDesc ?? "");
				if (nStatus == UpdateStatus.Installed)
					xUpdate.SetAttribute(UpdateValues.InstallDate.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				else if (nUpdateNo > CInt(xApp.GetAttribute("LastDownload")))
					xApp.SetAttribute("LastDownload", nUpdateNo.ToString());
				xUpdate.OwnerDocument.Save(Path.Combine(m_strUserDataDir, XUPDATES));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		///	Extracts the supplied update Zip file to the update extraction folder
		/// </summary>
		/// <param name="nApp">
		///	UpdateApp value identifying which app to update
		/// </param>
		/// <param name="strFile">
		///	Zip file to be extracted
		/// </param>
		/// <param name="strCopyDir">
		///	Folder where the files should be placed
		/// </param>
		private UpdateErrors ExtractUpdateFile(UpdateApps nApp, string strFile, string strCopyDir)
		{
			if (nApp == UpdateApps.Invalid)
				return UpdateErrors.InvalidApp;
			if (string.IsNullOrEmpty(strFile) || File.Exists(strFile) == false)
				return UpdateErrors.InvalidFileParam;
			if (string.IsNullOrEmpty(strCopyDir))
				return UpdateErrors.InvalidFolderParam;
			try
			{
				// start from an empty extraction folder so no earlier update's files are copied
				if (Directory.Exists(strCopyDir))
					Directory.Delete(strCopyDir, true);
				Directory.CreateDirectory(strCopyDir);
				if (new Zip().UnZIPFiles(strFile, strCopyDir, "*.*", true, true, null) != Zip.UNZIPRESPONSE.UE_OK)
					return UpdateErrors.ZipError;
			}
			catch (Exception)
			{
				return UpdateErrors.ArchiveExtract;
			}
			m_nExtractTotal = FilesInDirectory(strCopyDir);
			m_nExtractSoFar = 0;
			return (m_nExtractTotal > 0) ? UpdateErrors.None : UpdateErrors.ExtractionFailed;
		}

		/// <summary>
		///	Protected member to set or retrieve the update app
		/// </summary>
		public UpdateApps UpdateApp
		{
			// DaVinci is 0, the same value as default(UpdateApps), and distinct from Invalid (-1).
			get { return m_nUpdateApp; }
			set
			{
				m_nUpdateApp = value;
				m_strAppName = GetAppName(value) ?? m_strAppName;
				m_strFormalAppName = GetFormalAppName(value) ?? m_strFormalAppName;
			}
		}

		/// <summary>
		///	Protected member to set or retrieve the directory
		///	to use for updates
		/// </summary>
		public string ExtractionFolder
		{
			get { return m_strExtactDir; }
			set { m_strExtactDir = value; }
		}

		public bool CancelUpdate
		{
			get { return m_bCancelUpdate; }
			set { m_bCancelUpdate = value; }
		}

		public string UpdateName
		{
			get { return m_strUpdateName; }
			set { m_strUpdateName = value; }
		}

		/// <summary>
		///	Retuns the base URL used to check and download files
		/// </summary>
		/// <since>
		///	5.3.0.15
		/// </since>
		private string GetUrlRoot(string strAppName)
		{
			string strRoot = (m_htSettings != null) ? m_htSettings[HT_UPDATEURL] as string : null;
			try
			{
				if (string.IsNullOrEmpty(strRoot))
					strRoot = Service.GetRedunEntry("UPDATES", "URL", null, false);
			}
			catch (Exception)
			{
				strRoot = null;
			}
			if (string.IsNullOrEmpty(strRoot) || string.IsNullOrEmpty(strAppName))
				return null;
			return strRoot.TrimEnd('/') + "/" + strAppName + "/";
		}

		/// <summary>
		///	Updates files from the source folder to the destination folder for App
		/// </summary>
		/// <param name="strSource">
		///	Directory that contains the files to update
		/// </param>
		/// <param name="strTarget">
		///	Directory to receive the updated files
		/// </param>
		private bool UpdateFolder(string strSource, string strTarget)
		{
			try
			{
				foreach (string strFile in Directory.GetFiles(strSource, "*", SearchOption.AllDirectories))
				{
					string strDest = Path.Combine(strTarget, strFile.Substring(strSource.Length).TrimStart(Path.DirectorySeparatorChar));
					Directory.CreateDirectory(Path.GetDirectoryName(strDest));
					File.Copy(strFile, strDest, true);
					m_nExtractSoFar++;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		///	Updates the xUpdates.xml file to display the update
		///	is installed
		/// </summary>
		/// <param name="strAppName">
		///	Name of the app being updated
		/// </param>
		/// <param name="nUpdateNo">
		///	Integer value of the update number to mark as installed
		/// </param>
		/// <param name="nBetaIndex">
		///	Integer value of the beta index to mark as installed
		/// </param>
		private bool UpdateXML(string strAppName, int nUpdateNo, int nBetaIndex, string strZipFile, string strType, string strDesc)
		{
			if (SetUpdateRecord(strAppName, nUpdateNo, UpdateStatus.Installed, strZipFile, strType, strDesc) == false)
				return false;
			try
			{
				XmlElement xApp = GetAppRecord(strAppName, true);
				xApp.SetAttribute("LastInstall", nUpdateNo.ToString());
				if (nBetaIndex > 0)
				{
					xApp.SetAttribute("LastBetaInstall", nUpdateNo.ToString());
					xApp.SetAttribute("LastBetaIndex", nBetaIndex.ToString());
				}
				xApp.OwnerDocument.Save(Path.Combine(m_strUserDataDir, XUPDATES));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		///	Returns an integer value representing the supplied string value.
		///	String should be of form '0x'???, where x is 1, 2 or 4,
		///	representing the number of bytes the value occupies.
		/// </summary>
		/// <param name="str">
		///	value to convert into an integer
		/// </param>
		/// <param name="nDefault">
		///	default value to return if the conversion cannot be made
		/// </param>
		/// <since>
		///	5.3.0.05
		/// </since>
		private int CInt(string str, int nDefault)
		{
			int nValue;
			str = (str ?? "").Trim();
			if (str.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				return int.TryParse(str.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out nValue) ? nValue : nDefault;
			return int.TryParse(str, out nValue) ? nValue : nDefault;
		}

		/// <summary>
		///	Returns an integer value representing the supplied string value.
		///	String should be of form '0x'???, where x is 1, 2 or 4,
		///	representing the number of bytes the value occupies.
		/// </summary>
		/// <param name="str">
		///	value to convert into an integer
		/// </param>
		/// <since>
		///	5.3.0.05
		/// </since>
		private int CInt(string str) { return CInt(str, 0); }

		/// <summary>
		///	Returns teh size of the supplied file in Bytes.
		/// </summary>
		/// <param name="strFile">
		///	File whose size is needed
		/// </param>
		/// <since>
		///	5.3.0.15
		/// </since>
		private long FileSize(string strFile)
		{
			return File.Exists(strFile) ? new FileInfo(strFile).Length : 0L;
		}

		/// <summary>
		///	Returns the number of files in the supplied folder
		/// </summary>
		/// <param name="strDir">
		///	Directory from which to get a file count
		/// </param>
		/// <since>
		///	5.3.0.22
		/// </since>
		private int FilesInDirectory(string strDir)
		{
			return Directory.Exists(strDir) ? Directory.GetFiles(strDir, "*", SearchOption.AllDirectories).Length : 0;
		}

		/// <summary>
		///	Migrates the files from the previous update version
		///	to the new one supplied in the CIFS 
		/// </summary>
		private bool MigrateExistingUpdates(string strAppName,
											string strSource,
											string strTarget)
		{
			try
			{
				if (Directory.Exists(strSource) == false)
					return false;
				Directory.CreateDirectory(strTarget);
				foreach (string strFile in Directory.GetFiles(strSource, strAppName + "*"))
				{
					string strDest = Path.Combine(strTarget, Path.GetFileName(strFile));
					if (File.Exists(strDest) == false)
						File.Move(strFile, strDest);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		///	Parses the supplied file where each file is on
		///	a separate line and creates an array of the unique
		///	items.
		/// </summary>
		/// <param name="strFileName">
		///	Complete file name to use for the operation
		/// </param>
		/// <param name="astrList">
		/// The string array that will contain the files
		/// </param>
		private bool GetUniqueLineItemsFromFile(string strFileName, ref string[] astrList)
		{
			if (File.Exists(strFileName) == false)
				return false;
			astrList = File.ReadAllLines(strFileName).Select(str => str.Trim()).Where(str => str.Length > 0)
						   .Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
			return true;
		}

		/// <summary>
		///	Writes the array passed into the supplied file.
		/// </summary>
		/// <param name="strFileName">
		///	Complete file name to use for the operation
		/// </param>
		/// <param name="astrList">
		///	Array of strings to write to the file
		/// </param>
		private bool WriteArrayItemsToFile(string strFileName, string[] astrList)
		{
			try
			{
				File.WriteAllLines(strFileName, astrList);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		///	This function copies any HTML files to the default orientation folders
		///	so the Guided Dictation UI will be the same as built-in Forms.
		/// </summary>
		public int InjectFormFiles(string strDirectory, bool bCleanup)
		{
			int nCopied = 0;
			if (Directory.Exists(strDirectory) == false)
				return 0;
			foreach (string strFile in Directory.GetFiles(strDirectory, "*.htm*"))
			{
				foreach (string strOrientation in new[] { "Portrait", "Landscape" })
				{
					string strDir = Path.Combine(strDirectory, strOrientation);
					if (Directory.Exists(strDir) == false)
						continue;
					File.Copy(strFile, Path.Combine(strDir, Path.GetFileName(strFile)), true);
					nCopied++;
				}
				if (bCleanup)
					File.Delete(strFile);
			}
			return nCopied;
		}

		#endregion

		/// <summary>
		/// Passes INet's transfer progress on: as update progress while an update downloads, as
		/// check progress while the update list downloads.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InetProgress(object sender, eldefen.Common.Library.TransferEventArgs e)
		{
			m_nBytesSent = e.BytesTransfered;
			m_nTotalFileSize = e.TotalBytesToTransfer;
			UpdateEventArgs args = new UpdateEventArgs(m_nCurrentUpdate, m_nBytesSent, m_nTotalFileSize, e.PercentDownloaded, e.Finished);
			if (m_bSendProgress)
				OnUpdate(args);
			else
				OnCheck(args);
		}
	}
}
