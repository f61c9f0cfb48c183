using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace eldefen.MapWiz
{
	/// <summary>
	/// The half of Config that MapWizData, the property classes and the display options call and
	/// Config.cs does not hold: the wizard's settings, read from and written to the wizard's INI file
	/// (WizardMain.s_strIniFile, set from the MapInfo or user INI path), and the client data folders.
	/// </summary>
	public partial class Config
	{
		/// <summary>How a fast-path (re-save without the wizard's screens) run was started.</summary>
		public enum FastPathMode { NoFP, AuroraFP, ArmstrongFP }

		private string mszClientDataPath;
		private bool mbUseScrubbing = true;

		public Config()
		{
			this.CommonConstructor();
		}

		private static string WizardIni { get { return WizardMain.s_strIniFile; } }

		public string GetValue(string szSection, string szKey, string szDefault)
		{
			return IniFile.Read(WizardIni, szSection, szKey) ?? szDefault;
		}

		public int GetInt(string szSection, string szKey)
		{
			return ReadInt(szSection, szKey, 0);
		}

		public double GetFloat(string szSection, string szKey, double dblDefault)
		{
			double dbl;
			return double.TryParse(IniFile.Read(WizardIni, szSection, szKey), NumberStyles.Float, CultureInfo.InvariantCulture, out dbl) ? dbl : dblDefault;
		}

		public void SetValue(string szSection, string szKey, string szValue)
		{
			if (!string.IsNullOrEmpty(WizardIni))
				IniFile.Write(WizardIni, szSection, szKey, szValue);
		}

		public int ReadInt(string szSection, string szKey, int nDefault)
		{
			int n;
			return int.TryParse(IniFile.Read(WizardIni, szSection, szKey), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : nDefault;
		}

		public string ReadString(string szSection, string szKey, string szDefault)
		{
			return GetValue(szSection, szKey, szDefault);
		}

		public float ReadFloat(string szSection, string szKey, float flDefault)
		{
			return (float)GetFloat(szSection, szKey, flDefault);
		}

		public void Write(string szSection, string szKey, object oValue)
		{
			SetValue(szSection, szKey, Convert.ToString(oValue, CultureInfo.InvariantCulture));
		}

		/// <summary>The job (order) number the wizard was started for.</summary>
		public string InJobNumber { get; set; }

		/// <summary>The INI file the subject, comparables and rentals are read from.</summary>
		public string SearchAndMapPath { get { return WizardIni; } }

		public bool InFastPath { get; set; }

		public FastPathMode ClientDataFastPathMode
		{
			get
			{
				FastPathMode nMode;
				return Enum.TryParse(GetValue("ReportSettings", "FastPathMode", "NoFP"), true, out nMode) ? nMode : FastPathMode.NoFP;
			}
		}

		public string ClientDataCompFolder { get; set; }

		public string ClientDataMapExportFolder { get; set; }

		public bool ForceAddBalloon { get; set; }

		/// <summary>The product the wizard runs in (the entry program's product name).</summary>
		public string ProductName
		{
			get
			{
				System.Reflection.Assembly oEntry = System.Reflection.Assembly.GetEntryAssembly();
				if (oEntry == null)
					return "";
				object[] ao = oEntry.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
				return ao.Length == 0 ? "" : ((System.Reflection.AssemblyProductAttribute)ao[0]).Product;
			}
		}

		public bool MapPointMode
		{
			get { return IniFile.ToBool(GetValue("Settings", "MapPointMode", null), false); }
		}

		/// <summary>Whether addresses are geocoded and scrubbed through the IDC service.</summary>
		public bool UseScrubbing
		{
			get { return mbUseScrubbing; }
			set { mbUseScrubbing = value; }
		}

		/// <summary>
		/// Takes the client's data folder (the report's folder): its Comps and Maps folders become the
		/// comparables' image folder and the map export folder. Fails, with the reason, when the folder
		/// does not exist. The minimum versions are not checked (no file here carries a version).
		/// </summary>
		public bool SetClientDataDirectories(string szClientPath, out string szError, string szMinAdjustmentsVersion, string szMinCompVersion, bool bReload)
		{
			szError = null;
			if (string.IsNullOrEmpty(szClientPath) || !System.IO.Directory.Exists(szClientPath))
			{
				szError = "The client data folder " + szClientPath + " does not exist.";
				return false;
			}
			mszClientDataPath = szClientPath;
			ClientDataCompFolder = Path.Combine(szClientPath, "Comps");
			ClientDataMapExportFolder = Path.Combine(szClientPath, "Maps");
			return true;
		}

		/// <summary>Reloads the client files at a fast-path save; fails when no client folder is set.</summary>
		public bool TryReLoadClientFilesAtSaveAndExit(int nExitMapWiz, out DialogResult nDialogResult, out string szErrors)
		{
			string szClient = GetValue("ReportSettings", "ClientDataFolder", mszClientDataPath);
			bool bOK = SetClientDataDirectories(szClient, out szErrors, null, null, true);
			nDialogResult = bOK ? DialogResult.OK : DialogResult.Abort;
			return bOK;
		}

		public string GetImagePath(string szImageName)
		{
			return Path.Combine(ClientDataCompFolder ?? IconDir, szImageName);
		}

		/// <summary>The folder the maps are written to (ends with a separator).</summary>
		public string Directory
		{
			get
			{
				string szDir = ClientDataMapExportFolder ?? UserSaveTempFolder ?? "";
				return szDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? szDir : szDir + Path.DirectorySeparatorChar;
			}
		}

		public bool CompsMode { get { return (m_nMapMode & eMapModes.CompsMode) != 0; } }

		public bool NetDotXMode { get { return (m_nMapMode & eMapModes.NetDotXMode) != 0; } }

		public bool HasSubject { get { return !string.IsNullOrEmpty(mszStartingAddress); } }

		/// <summary>Reads the starting location and the map's paths from the MapInfo the wizard was started with.</summary>
		private void StartAndSavePath()
		{
			if (m_htMapInfoX == null)
				return;
			if (m_htMapInfoX["TocPath"] is string)
				mszTocPath = (string)m_htMapInfoX["TocPath"];
			if (m_htMapInfoX["UserIniPath"] is string)
				mszUserIniPath = (string)m_htMapInfoX["UserIniPath"];
		}

		private void MBBValid_Update()
		{
			if (!mbbValid)
				util.Log("Config is not valid: see mapwiz_error.txt in " + mszWinDir);
		}
	}
}
