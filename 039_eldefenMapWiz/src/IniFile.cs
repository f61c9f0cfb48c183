using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace eldefen.MapWiz
{
	/// <summary>
	/// A Windows-style INI file (sections of key=value lines), read and written by MapWizData, Config
	/// and the property classes. Section and key names compare without case; a write keeps the other
	/// lines of the file as they were.
	/// </summary>
	public class IniFile
	{
		private readonly string mszPath;
		private string mszSection;

		public IniFile(string szPath)
		{
			mszPath = szPath;
		}

		public string Path { get { return mszPath; } }

		/// <summary>The section the section-less reads use.</summary>
		public void SetSection(string szSection)
		{
			mszSection = szSection;
		}

		public string GetValue(string szSection, string szKey, string szDefault)
		{
			string szValue = Read(mszPath, szSection, szKey);
			return szValue ?? szDefault;
		}

		public string GetValue(string szKey, string szDefault)
		{
			return GetValue(mszSection, szKey, szDefault);
		}

		public bool GetBool(string szSection, string szKey, bool bDefault)
		{
			return ToBool(Read(mszPath, szSection, szKey), bDefault);
		}

		public void SetValue(string szSection, string szKey, string szValue)
		{
			Write(mszPath, szSection, szKey, szValue);
		}

		internal static bool ToBool(string szValue, bool bDefault)
		{
			if (string.IsNullOrEmpty(szValue))
				return bDefault;
			szValue = szValue.Trim();
			int n;
			if (int.TryParse(szValue, out n))
				return n != 0;
			return string.Equals(szValue, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(szValue, "yes", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The value of a key, or null when the file, section or key is missing.</summary>
		public static string Read(string szPath, string szSection, string szKey)
		{
			if (string.IsNullOrEmpty(szPath) || !File.Exists(szPath) || szSection == null || szKey == null)
				return null;
			bool bInSection = false;
			foreach (string szRaw in File.ReadAllLines(szPath))
			{
				string szLine = szRaw.Trim();
				if (szLine.StartsWith("[") && szLine.EndsWith("]"))
				{
					bInSection = string.Equals(szLine.Substring(1, szLine.Length - 2).Trim(), szSection, StringComparison.OrdinalIgnoreCase);
					continue;
				}
				if (!bInSection)
					continue;
				int nEq = szLine.IndexOf('=');
				if (nEq > 0 && string.Equals(szLine.Substring(0, nEq).Trim(), szKey, StringComparison.OrdinalIgnoreCase))
					return szLine.Substring(nEq + 1).Trim();
			}
			return null;
		}

		/// <summary>Sets a key (adding the section or key where missing); a null value removes the key.</summary>
		public static bool Write(string szPath, string szSection, string szKey, string szValue)
		{
			List<string> lines = File.Exists(szPath) ? new List<string>(File.ReadAllLines(szPath)) : new List<string>();
			int nSection = -1, nEnd = lines.Count;
			for (int n = 0; n < lines.Count; n++)
			{
				string szLine = lines[n].Trim();
				if (szLine.StartsWith("[") && szLine.EndsWith("]"))
				{
					if (nSection >= 0) { nEnd = n; break; }
					if (string.Equals(szLine.Substring(1, szLine.Length - 2).Trim(), szSection, StringComparison.OrdinalIgnoreCase))
						nSection = n;
				}
			}
			bool bFound = false;
			if (nSection >= 0)
			{
				for (int n = nSection + 1; n < nEnd; n++)
				{
					int nEq = lines[n].IndexOf('=');
					if (nEq > 0 && string.Equals(lines[n].Substring(0, nEq).Trim(), szKey, StringComparison.OrdinalIgnoreCase))
					{
						if (szValue == null) lines.RemoveAt(n);
						else lines[n] = szKey + "=" + szValue;
						bFound = true;
						break;
					}
				}
				if (!bFound && szValue != null)
					lines.Insert(nEnd, szKey + "=" + szValue);
			}
			else if (szValue != null)
			{
				lines.Add("[" + szSection + "]");
				lines.Add(szKey + "=" + szValue);
			}
			string szDir = System.IO.Path.GetDirectoryName(szPath);
			if (!string.IsNullOrEmpty(szDir))
				Directory.CreateDirectory(szDir);
			File.WriteAllLines(szPath, lines.ToArray());
			return true;
		}
	}

	/// <summary>
	/// The INI reads and writes the property classes make on the wizard's INI file
	/// (WizardMain.s_strIniFile unless a path is given). ReadBool answers 1 or 0.
	/// </summary>
	public static class JRO
	{
		public static string ReadString(string szSection, string szKey, string szDefault, string szPath)
		{
			return IniFile.Read(szPath, szSection, szKey) ?? szDefault;
		}

		public static string ReadString(string szSection, string szKey, string szDefault)
		{
			return ReadString(szSection, szKey, szDefault, WizardMain.s_strIniFile);
		}

		public static int ReadBool(string szSection, string szKey, bool bDefault, string szPath)
		{
			return IniFile.ToBool(IniFile.Read(szPath, szSection, szKey), bDefault) ? 1 : 0;
		}

		public static int ReadBool(string szSection, string szKey, bool bDefault)
		{
			return ReadBool(szSection, szKey, bDefault, WizardMain.s_strIniFile);
		}

		public static void WriteString(string szSection, string szKey, string szValue, string szPath)
		{
			IniFile.Write(szPath, szSection, szKey, szValue ?? "");
		}
	}

	/// <summary>
	/// The wizard's own INI section ("MapWiz"), where the subject's values are kept, and its clearing.
	/// </summary>
	public static class process
	{
		public const string Name = "MapWiz";

		/// <summary>
		/// Removes a key from the wizard's INI file; true when it was there. The removed line is added
		/// to oLines.
		/// </summary>
		public static bool ClearValue(string szSection, string szKey, System.Collections.ArrayList oLines)
		{
			string szValue = IniFile.Read(WizardMain.s_strIniFile, szSection, szKey);
			if (szValue == null)
				return false;
			oLines.Add(szKey + "=" + szValue);
			IniFile.Write(WizardMain.s_strIniFile, szSection, szKey, null);
			return true;
		}
	}

	/// <summary>Trace output of the wizard (the trace listeners, and the log file when one is set).</summary>
	public class LogWriter
	{
		private readonly string mszPath;

		public LogWriter(string szPath)
		{
			mszPath = szPath;
		}

		public static void TraceWriteLine(string szText)
		{
			System.Diagnostics.Trace.WriteLine(szText);
		}

		public void WriteLine(string szText)
		{
			TraceWriteLine(szText);
			if (!string.IsNullOrEmpty(mszPath))
				File.AppendAllText(mszPath, DateTime.Now.ToString("s") + " " + szText + Environment.NewLine);
		}
	}

	public static class StringFunctor
	{
		/// <summary>The text as it reads after a round trip through UTF-8 (characters UTF-8 cannot hold become '?').</summary>
		public static string ToUTF8(string szText)
		{
			if (szText == null)
				return "";
			return Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(szText));
		}
	}
}
