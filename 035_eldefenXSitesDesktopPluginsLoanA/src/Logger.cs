using System;
using System.IO;
using System.Security;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	/// <summary>
	/// The plug-in's log: each message or exception is appended to the file at ApplicationPath
	/// (log.xml of the program) as a &lt;Log&gt; element.
	/// </summary>
	internal static class Logger
	{
		public static string ApplicationPath;

		public static void LogMessage(string strMessage)
		{
			Write("Message", strMessage, null);
		}

		/// <summary>
		/// strApplicationPath: the program folder, where the log goes when no log file is set.
		/// </summary>
		public static void LogException(Exception ex, string strApplicationPath)
		{
			Write("Exception", ex.ToString(), strApplicationPath);
		}

		private static void Write(string strType, string strText, string strApplicationPath)
		{
			string strFile = ApplicationPath ?? Path.Combine(strApplicationPath ?? ".", "log.xml");
			File.AppendAllText(strFile, "<Log Type=\"" + strType + "\" Date=\"" + DateTime.Now.ToString("s") + "\">" + SecurityElement.Escape(strText) + "</Log>" + Environment.NewLine);
		}
	}

	/// <summary>
	/// Timing reports of the plug-in, written to the debug output with the time of day.
	/// </summary>
	internal static class DebugClock
	{
		public static void Report(string strText)
		{
			System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + strText);
		}
	}
}
