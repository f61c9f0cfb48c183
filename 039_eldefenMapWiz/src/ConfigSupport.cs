using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace eldefen.MapWiz
{
	/// <summary>The wizard's log (trace output and mapwiz.log in the temp folder) and its error display.</summary>
	public static class MAIN
	{
		public static void Log(string szText)
		{
			util.Log(szText);
		}

		public static void Log(string szText, Exception ex)
		{
			util.Log(szText + ": " + ex);
		}

		public static void ShowAndLogError(string szText, Exception ex)
		{
			Log(szText, ex);
			ErrorMessageManager.Show(WizardMain.kMapWizardApplicationName, szText + Environment.NewLine + ex.Message);
		}
	}

	public static class ModuleInit
	{
		/// <summary>The folder the wizard runs from, with a trailing separator.</summary>
		public static string GetInstallRoot()
		{
			string szRoot = AppDomain.CurrentDomain.BaseDirectory;
			return szRoot.EndsWith(Path.DirectorySeparatorChar.ToString()) ? szRoot : szRoot + Path.DirectorySeparatorChar;
		}
	}

	/// <summary>Config's helpers: the log, INI reads and writes, file checks and unit conversion.</summary>
	public static class util
	{
		public static void Log(string szText)
		{
			System.Diagnostics.Trace.WriteLine("MapWiz: " + szText);
		}

		public static void Log(string szFile, string szWhere, string szText)
		{
			Log(szFile + " " + szWhere + ": " + szText);
		}

		/// <summary>The value, or null when the file, section or key is missing.</summary>
		public static object GetIni(string szFile, string szSection, string szKey)
		{
			return IniFile.Read(szFile, szSection, szKey);
		}

		public static void WriteIni(string szFile, string szSection, string szKey, string szValue)
		{
			if (!string.IsNullOrEmpty(szFile))
				IniFile.Write(szFile, szSection, szKey, szValue);
		}

		public static bool FileExists(string szPath)
		{
			return File.Exists(szPath);
		}

		/// <summary>Centimetres to twips (1440 a inch).</summary>
		public static int CM_toTWIPS(decimal dcCentimetres)
		{
			return (int)Math.Round(dcCentimetres / 2.54M * 1440M);
		}
	}

	/// <summary>
	/// Settings values read from an INI file. Both argument orders the callers use are taken:
	/// (file, section, key, default) and (section, key, default, file); the file is the argument
	/// that names an existing file or ends in ".ini".
	/// </summary>
	public static class attributes
	{
		public static string GetValue(string a, string b, string c, string d)
		{
			if (IsFile(a) && !IsFile(d))
				return IniFile.Read(a, b, c) ?? d;
			return IniFile.Read(d, a, b) ?? c;
		}

		private static bool IsFile(string sz)
		{
			return !string.IsNullOrEmpty(sz) && (File.Exists(sz) || sz.EndsWith(".ini", StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>A password kept in the user INI: base64 of its UTF-8 text.</summary>
	public static class HashHelper
	{
		public static string EncryptString(string szText, string szKey)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(szText ?? ""));
		}

		public static string DecryptString(string szText, string szKey)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(szText ?? ""));
		}
	}

	/// <summary>The version of an assembly, for the log.</summary>
	public class AssemblyInfo
	{
		private readonly System.Reflection.Assembly moAssembly;

		public AssemblyInfo(System.Reflection.Assembly oAssembly)
		{
			moAssembly = oAssembly ?? typeof(AssemblyInfo).Assembly;
		}

		public string Version { get { return moAssembly.GetName().Version.ToString(); } }
	}
}

namespace ScriptControl.Common
{
	/// <summary>
	/// The suite's folders as the wizard sees them: the public (all users) folder, the user's folder,
	/// WinTOTAL's INI and the web locations INI. Under the common settings root (eldefen.Common.Library).
	/// </summary>
	internal static class Config
	{
		public static string PublicDir
		{
			get { return Dir(Path.Combine(eldefen.Common.Library.CommonSettings.SettingsRoot, "Public")); }
		}

		public static string UserDir
		{
			get { return Dir(Path.Combine(eldefen.Common.Library.CommonSettings.SettingsRoot, "User")) + Path.DirectorySeparatorChar; }
		}

		public static string WinTOTALConfigFile
		{
			get { return Path.Combine(PublicDir, "wintotal.ini"); }
		}

		public static string WebLocationsFile
		{
			get { return Path.Combine(PublicDir, "weblocations.ini"); }
		}

		/// <summary>The names of the optional web service sections ("WebServices.&lt;name&gt;") in the web locations INI.</summary>
		public static List<string> OptionalWebServiceUrls()
		{
			List<string> lst = new List<string>();
			string sz = eldefen.MapWiz.IniFile.Read(WebLocationsFile, "WebServices", "Optional");
			if (!string.IsNullOrEmpty(sz))
				foreach (string szName in sz.Split(','))
					lst.Add(szName.Trim());
			return lst;
		}

		private static string Dir(string sz)
		{
			System.IO.Directory.CreateDirectory(sz);
			return sz;
		}
	}
}

namespace eldefen.Common
{
	/// <summary>The INI files the suite's programs share.</summary>
	internal static class Config
	{
		public const string DefaultSection = "Settings";

		public static string PublicLACSINI
		{
			get { return System.IO.Path.Combine(ScriptControl.Common.Config.PublicDir, "publicLACS.ini"); }
		}
	}
}

namespace eldefen.Common.Library
{
	/// <summary>WinTOTAL's web service choice (wintotal.ini, [WebServices] Index; 0 is the hosted services).</summary>
	internal class WintotalSettings
	{
		public int WebServiceIndex
		{
			get
			{
				int n;
				return int.TryParse(eldefen.MapWiz.IniFile.Read(ScriptControl.Common.Config.WinTOTALConfigFile, "WebServices", "Index"), out n) ? n : 0;
			}
		}
	}

	/// <summary>The update check frequency in days (wintotal.ini [Updates] Frequency, 7 when unset).</summary>
	internal class Settings
	{
		public int UpdatesFrequency
		{
			get
			{
				int n;
				return int.TryParse(eldefen.MapWiz.IniFile.Read(ScriptControl.Common.Config.WinTOTALConfigFile, "Updates", "Frequency"), out n) ? n : 7;
			}
		}
	}
}
