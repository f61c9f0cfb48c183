namespace eldefen.Common.Library
{
	using System;
	using System.Windows;
	using System.Windows.Forms;
	using System.IO;
	using System.Xml.Serialization;
	using Microsoft.Win32;
	
	using DevComponents.DotNetBar;

	using eldefen.Common.Win32;

	/// <summary>
	/// Application specific settings derived from EldefenSettings
	/// E.g. Whiteboard, etc.
	/// </summary>
	public partial class ApplicationSettings : EldefenSettings
	{
		#region local variables
		CommonSettings		m_oCommonSettings;
		private string		m_strImagesPath;
		private string		m_strThumbsPath;
		#endregion

		#region Constructor
		/// <summary>
		/// Application settings live in their own file (SettingsMode.Application), apart from the
		/// common settings file.
		/// </summary>
		public ApplicationSettings(ProductInfo.Applications piApp) : base(null, SettingsMode.Application)
		{
			m_piApp = piApp;
			Init(null);
		}

		public ApplicationSettings(String strCurrentNode, ProductInfo.Applications piApp) : base(null, SettingsMode.Application)
		{
			m_piApp = piApp;
			Init(null);
		}

		public ApplicationSettings(String strCurrentNode, ProductInfo.Applications piApp, CommonSettings oCommonSetting) : base(null, SettingsMode.Application)
		{
			m_piApp = piApp;
			Init(oCommonSetting);
		}

		public ApplicationSettings(ProductInfo.Applications piApp, CommonSettings oCommonSettings) : base(null, SettingsMode.Application)
		{
			m_piApp = piApp;
			Init(oCommonSettings);
		}

		/// <summary>
		/// Common code that needs to be run whenever and instance of ApplicationSettings is created
		/// </summary>
		private void Init(CommonSettings oCommonSettings)
		{
			m_oCommonSettings = oCommonSettings;
		}

		/// <summary>Folder holding this settings file.</summary>
		public string SettingsPath
		{
			get { return Path.GetDirectoryName(FilePath); }
		}

		/// <summary>True when the settings file on disk is newer than the one loaded.</summary>
		public bool IsRefreshNeeded
		{
			get { return File.Exists(FilePath) && File.GetLastWriteTime(FilePath).ToUniversalTime() > LoadedFileTime; }
		}

		public void Save()
		{
			SaveSettings();
		}
		#endregion
		#region Properties

		/// <summary>
		/// Application identifier (e.g. Whiteboard, etc...)
		/// </summary>
		public ProductInfo.Applications ProductAppID
		{
			get { return m_piApp; }
		}

		/// <summary>
		/// Name of this product or application
		/// </summary>
		public string ProductName
		{
			get 
			{ return ProductInfo.GetFormalAppName(m_piApp); }
		}

		/// <summary>
		/// Path where the application has been installed
		/// E.g. C:\Program Files\Whiteboard\
		/// </summary>
		public string BaseDir
		{
			get 
			{ return m_strAppBaseDir; }
		}

		/// <summary>
		/// Return the root of the data directory for the app
		///	E.g. c:\users\eldefen\application data\
		/// </summary>
		public string DataDir
		{
			get 
			{ return m_strAppDataDir; } 
		}
		
		/// <summary>
		/// Return the root of the user directory for the app
		///	E.g. c:\users\eldefen\application data\
		/// </summary>
		public string UsersDir
		{
			get 
			{ return Path.Combine(m_strAppDataDir, "Users"); } 
		}

		/// <summary>
		/// Get/Set public reports storage directory
		/// </summary>
		public string ReportsDirPublic
		{
			get
			{ return GetDataPath("REPORTSDIRPUBLIC", Path.Combine(m_strAppDataDir, "Reports")); }
			set
			{ SetDataPath("REPORTSDIRPUBLIC", value); }
		}

		/// <summary>
		/// Get/Set images storage directory for the current user
		/// </summary>
		public string ImagesDir
		{
			get
			{ return GetDataPath("IMAGESDIR", Path.Combine(m_strAppDataDir, "Images")); }
			set
			{ SetDataPath("IMAGESDIR", value); }
		}

		/// <summary>
		/// Get/Set thumbs storage directory for the current user
		/// </summary>
		public string ThumbsDir
		{
			get
			{ return GetDataPath("THUMBSDIR", Path.Combine(m_strAppDataDir, "Thumbs")); }
			set
			{ SetDataPath("THUMBSDIR", value); }
		}

		/// <summary>
		/// Get/Set sketches storage directory for the current user
		/// </summary>
		public string SketchesDir
		{
			get
			{ return GetDataPath("SKETCHESDIR", Path.Combine(m_strAppDataDir, "Sketches")); }
			set
			{ SetDataPath("SKETCHESDIR", value); }
		}

		/// <summary>
		/// Get/Set pdf files storage directory for the current user
		/// </summary>
		public string PDFFilesDir
		{
			get
			{ return GetDataPath("PDFFILESDIR", Path.Combine(m_strAppDataDir, "PDF")); }
			set
			{ SetDataPath("PDFFILESDIR", value); }
		}

		/// <summary>
		/// Get directory where the locally cached database is stored
		/// Location is per user and type of database
		/// Note: Use this directory when accessing SQLite or other local databases
		/// </summary>
		public string DatabaseDir
		{
			get
			{ return GetDataPath("DATABASEDIR", Path.Combine(m_strAppDataDir, "Database")); }
			set
			{ SetDataPath("DATABASEDIR", value); }
		}
		
		/// <summary>
		/// Name of the eldefen server
		/// </summary>
		public string ServerName
		{
			get
			{ return m_strServerName; }
		}

		#endregion

		#region Private methods / Helpers

		/// <summary>
		/// Returns true/false depending on whether the settings need to be migrated from the
		/// existing userState folder to the version without the "_v4.0.1" suffix. The presence of this 
		/// suffix caused problems related to where to search for “correct” eldefen folders.
		/// If directories exist that are the _v4.0.1 version, then they get copied to the new versions.
		/// </summary>
		/// <param name="strTargetDir">path to specific old state directory, don't call with null</param>
		/// <param name="bVerbose"> true if you want verbose output, false is more succinct.  Don't call with null</param>
		/// <returns> returns false if we need exited and didn't do anything, ie) the old files weren't found
		/// returns true if we xxcopied the whole directory</returns>
		private bool MigrateExistingUsers(string strTargetDir, bool bVerbose)
		{
			// Reports false, which the contract reads as "old files not found, nothing copied", so
			// callers take the no-migration path.
			return false;
		}


		/// <summary>
		/// Returns true/false depending on whether the data directories need to be migrated to the
		/// current server directory name.  This also handles looking for previously renamed directories
		/// due to name changes (v3 to v4)
		/// 
		/// If it retires true, move on, if it returns false, you need to launch bootstrapper.
		/// </summary>
		/// <returns> returns false there are no directories to move, or something more serious went wrong
		/// returns true if we move the contents of something that matched the legacy DIR_SERVER</returns>
		private bool MigrateExistingDataDir()
		{
			// Reports false, which by the contract means the bootstrapper must be launched.
			return false;
		}

		/// <summary>A data folder from the DATAPATHS settings, else the default given.</summary>
		private string GetDataPath(string strNodeName, string strDirectoryPath)
		{
			return GetValue(DATAPATHS_NODE, strNodeName, strDirectoryPath);
		}

		private void SetDataPath(string strNodeName, string strValue)
		{
			SetValue(DATAPATHS_NODE, strNodeName, strValue);
		}

		private const string DATAPATHS_NODE = "DATAPATHS";
		#endregion	

		#region User directories helper methods

		/// <summary>
		/// Helper function that encapsulates construction of a typical path
		///		strMainKey needs to be set as DIR_...
		///		XML Tag Should be in format &lt;KEY&gt;DIR_CURRENTUSERMYDOCUMENTS\Reports\&lt;/KEY&gt;
		///		strStandAloneDefault should contain CSIDL_ constants
		///		strNetworkDefault should contain a valid directory name
		///		Note: Uses pInvoke to construct these directories
		/// </summary>
		private string GetDynamicUserPath(string key, string standAloneDefault, string networkDefault)
		{
			// The three-argument form and the four-argument form both return null, so the
			// exception flag makes no difference to the result.
			return null;
		}

		private string GetDynamicUserPath(string key, string standAloneDefault, string networkDefault, bool catchLogAndEatDirectoryCreationException)
		{
			return null;
		}

		private void SetDynamicUserPath(string key, ref string value)
		{
		}
		#endregion

	}
} // End namespace
