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
	public class ApplicationSettings : EldefenSettings
	{
		#region local variables
		CommonSettings		m_oCommonSettings;
		private string		m_strImagesPath;
		private string		m_strThumbsPath;
		#endregion

		#region Constructor
		/// <summary>
		/// Every constructor passes null and SettingsMode.Common to the base, whatever node or
		/// application is given, so all instances start in common mode.
		/// </summary>
		public ApplicationSettings(ProductInfo.Applications piApp) : base(null, SettingsMode.Common)
		{
		}

		public ApplicationSettings(String strCurrentNode, ProductInfo.Applications piApp) : base(null, SettingsMode.Common)
		{
		}

		/// <summary>
		/// The supplied CommonSettings is not stored here, so m_oCommonSettings keeps its default
		/// of null after construction.
		/// </summary>
		public ApplicationSettings(String strCurrentNode, ProductInfo.Applications piApp, CommonSettings oCommonSetting) : base(null, SettingsMode.Common)
		{
		}

		public ApplicationSettings(ProductInfo.Applications piApp, CommonSettings oCommonSettings) : base(null, SettingsMode.Common)
		{
		}

		/// <summary>
		/// Common code that needs to be run whenever and instance of ApplicationSettings is created
		/// </summary>
		private void Init(CommonSettings oCommonSettings)
		{
		}
		#endregion
		#region Properties

		/// <summary>
		/// Application identifier (e.g. Whiteboard, etc...)
		/// </summary>
		public ProductInfo.Applications ProductAppID
		{
			// Always reports DaVinci, regardless of the application passed to the constructor.
			get { return ProductInfo.Applications.DaVinci; }
		}

		/// <summary>
		/// Name of this product or application
		/// </summary>
		public string ProductName
		{
			get 
			{ 
				// Returns null, so callers building paths from this must check for null before
				// combining.
				return null;
			}
		}

		/// <summary>
		/// Path where the application has been installed
		/// E.g. C:\Program Files\Whiteboard\
		/// </summary>
		public string BaseDir
		{
			get 
			{
				// Returns null; Path.Combine with a null argument throws, so guard before joining
				// folders onto this.
				return null;
			}
		}

		/// <summary>
		/// Return the root of the data directory for the app
		///	E.g. c:\users\eldefen\application data\
		/// </summary>
		public string DataDir
		{
			get 
			{
				// Returns null, the same as UsersDir, so neither can be used as a root without a
				// null check.
				return null;
			} 
		}
		
		/// <summary>
		/// Return the root of the user directory for the app
		///	E.g. c:\users\eldefen\application data\
		/// </summary>
		public string UsersDir
		{
			get 
			{
				return null;
			} 
		}

		/// <summary>
		/// Get/Set public reports storage directory
		/// </summary>
		public string ReportsDirPublic
		{
			get
			{
				// The getter returns null no matter what was last set, so a value written here
				// cannot be read back.
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Get/Set images storage directory for the current user
		/// </summary>
		public string ImagesDir
		{
			get
			{
				// Assigning this does not change what the getter returns, which stays null.
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Get/Set thumbs storage directory for the current user
		/// </summary>
		public string ThumbsDir
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Get/Set sketches storage directory for the current user
		/// </summary>
		public string SketchesDir
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Get/Set pdf files storage directory for the current user
		/// </summary>
		public string PDFFilesDir
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Get directory where the locally cached database is stored
		/// Location is per user and type of database
		/// Note: Use this directory when accessing SQLite or other local databases
		/// </summary>
		public string DatabaseDir
		{
			get
			{
				// Returns null; open no SQLite or other local database file from this value
				// without checking it first.
				return null;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Name of the eldefen server
		/// </summary>
		public string ServerName
		{
			get
			{
				return null;
			}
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

		private string GetDataPath(string strNodeName, string strDirectoryPath)
		{
			return null;
		}

		private void SetDataPath(string strNodeName, string strValue)
		{
		}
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
