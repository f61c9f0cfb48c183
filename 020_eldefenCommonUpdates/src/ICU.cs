using System;
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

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
		}

		/// <summary>
		/// Kept apart from UpdateProgress: subscribing to one event delivers nothing raised on the
		/// other, even though both carry UpdateEventArgs.
		/// </summary>
		public event CheckEventHandler UpdateCheckProgress;

		protected virtual void OnCheck(UpdateEventArgs e)
		{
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
		private bool						m_bAccountIsValid;
		private bool						m_bAccountIsExpired;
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
		{ }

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
		{ }

		/// <summary>
		/// This is the only overload that accepts a customer number and the installer-mode flag. It
		/// takes UserSettings but no CommonSettings.
		/// </summary>
		public ICU(UpdateApps nApp, UserSettings oSettings, string strProgramDir, string strCustomerNumber, bool bInstallerMode)
		{ }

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
		{ }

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
		{ }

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
		{ }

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
		{ }

		public ICU(string strAppName, string strFormalAppName, UserSettings oUserSettings, CommonSettings oCommonSettings)
		{ }

		/// <summary>
		/// Both tables are untyped, so the keys they must hold and the types of their values are
		/// not checked at compile time.
		/// </summary>
		public ICU(Hashtable htSettings, Hashtable htData)
		{ }

		/// <summary>
		///	Default constructor for the Internet Check Update class
		/// </summary>
		public ICU(string strAppName,
					string strFormalAppName,
					Hashtable htSettings,
					Hashtable htData)
		{ }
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
		}

		/// <summary>
		///	Returns a string explaning the supplied error code
		/// </summary>
		public string ErrorDescription(UpdateErrors iCode)
		{
			// Every code yields null here, so callers need a fallback before displaying the
			// result.
			return null;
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
										int nReInstall) { return UpdateErrors.None; }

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
										int nReInstall) { return UpdateErrors.None; }

		/// <summary>
		///	Checks to see if any updates are available for the given update Id
		/// </summary>
		/// <returns>
		///	Enum value indicating the initial results of trying
		///	to get the specified update.
		/// </returns>
		public UpdateErrors UpdatesAreAvailable(UpdateApps nApp) { return UpdateErrors.None; }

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
		public UpdateErrors UpdatesAreAvailable(UpdateApps nApp, int nReInstall) { return UpdateErrors.None; }

		/// <summary>
		///	Returns the last known download update from the xUpdates.xml file for the
		///	specified application. Returns zero (0) on any error or if the installed
		///	update is zero (0).
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		public int GetLastDownload(UpdateApps nApp) { return 0; }

		/// <summary>
		///	Returns the last known install update from the xUpdates.xml file for the
		///	specified application. Returns zero (0) on any error or if the installed
		///	update is zero (0).
		/// </summary>
		/// <param name="nApp">
		///	Value of he UpdateApps enum identifying
		///	the app to check for updates
		/// </param>
		public int GetLastInstall(UpdateApps nApp) { return 0; }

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
		public int SetLastInstall(UpdateApps nApp, int nUpdateNo) { return 0; }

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
		public int GetLastBetaInstall(UpdateApps nApp) { return 0; }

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
		public int GetLastBetaIndex(UpdateApps nApp) { return 0; }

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
		public UpdateStatus GetUpdateStatus(UpdateApps nApp, int nUpdateNo) { return UpdateStatus.Missing; }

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
		public string GetUpdateValue(UpdateApps nApp, UpdateValues uv, int nUpdateNo) { return null; }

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
		public string GetAppName(UpdateApps nApp) { return null; }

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
		public string GetFormalAppName(UpdateApps nApp) { return null; }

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
		public bool GetUpdateRange(out int nFirst, out int nLast) { nFirst = 0; nLast = 0; return false; }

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
		private UpdateErrors ExtractUpdateFile(UpdateApps nApp, string strFile, string strCopyDir) { return UpdateErrors.None; }

		/// <summary>
		///	Protected member to set or retrieve the update app
		/// </summary>
		public UpdateApps UpdateApp
		{
			// DaVinci is 0, the same value as default(UpdateApps), and distinct from Invalid (-1).
			get { return UpdateApps.DaVinci; }
			set { }
		}

		/// <summary>
		///	Protected member to set or retrieve the directory
		///	to use for updates
		/// </summary>
		public string ExtractionFolder
		{
			get { return null; }
			set { }
		}

		public bool CancelUpdate
		{
			get { return false; }
			set { }
		}

		public string UpdateName
		{
			get { return null; }
			set { }
		}

		/// <summary>
		///	Retuns the base URL used to check and download files
		/// </summary>
		/// <since>
		///	5.3.0.15
		/// </since>
		private string GetUrlRoot(string strAppName) { return null; }

		/// <summary>
		///	Updates files from the source folder to the destination folder for App
		/// </summary>
		/// <param name="strSource">
		///	Directory that contains the files to update
		/// </param>
		/// <param name="strTarget">
		///	Directory to receive the updated files
		/// </param>
		private bool UpdateFolder(string strSource, string strTarget) { return false; }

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
		private bool UpdateXML(string strAppName, int nUpdateNo, int nBetaIndex, string strZipFile, string strType, string strDesc) { return false; }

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
		private int CInt(string str, int nDefault) { return 0; }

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
		private long FileSize(string strFile)  { return 0L; }

		/// <summary>
		///	Returns the number of files in the supplied folder
		/// </summary>
		/// <param name="strDir">
		///	Directory from which to get a file count
		/// </param>
		/// <since>
		///	5.3.0.22
		/// </since>
		private int FilesInDirectory(string strDir) { return 0; }

		/// <summary>
		///	Migrates the files from the previous update version
		///	to the new one supplied in the CIFS 
		/// </summary>
		private bool MigrateExistingUpdates(string strAppName,
											string strSource,
											string strTarget) { return false; }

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
		private bool GetUniqueLineItemsFromFile(string strFileName, ref string[] astrList) { return false; }

		/// <summary>
		///	Writes the array passed into the supplied file.
		/// </summary>
		/// <param name="strFileName">
		///	Complete file name to use for the operation
		/// </param>
		/// <param name="astrList">
		///	Array of strings to write to the file
		/// </param>
		private bool WriteArrayItemsToFile(string strFileName, string[] astrList) { return false; }

		/// <summary>
		///	This function copies any HTML files to the default orientation folders
		///	so the Guided Dictation UI will be the same as built-in Forms.
		/// </summary>
		public int InjectFormFiles(string strDirectory, bool bCleanup) { return 0; }

		#endregion

		/// <summary>
		/// NoInlining keeps this as its own frame, so it shows in stack traces and profilers even
		/// though the body is small. Its (object, TransferEventArgs) signature matches a handler
		/// for events that carry TransferEventArgs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InetProgress(object sender, eldefen.Common.Library.TransferEventArgs e)
		{
		}
	}
}
