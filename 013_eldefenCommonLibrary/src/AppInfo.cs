/*
 * Holds program-wide static settings: an executable name, a design-mode flag, a trace switch and
 * one shared AppValues table of named strings. AppValues locks its dictionary on every read and
 * write, so threads can share it.
 */
using System.Reflection.Emit;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Management;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using System.Net.Mail;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.Security.Authentication;
using Newtonsoft.Json;
using eldefen.Common.Controls;
using System.Web.Services.Description;
using eldefen.Common.Win32;

namespace eldefen.Common.Library {
	//----------------------------------------------------------------------------------------------------------------------------
	public static class AppInfo {
		public static string _ApplicationExecutableFileName = "alaMod.exe";
		public static bool _IsInDesignMode = true;
		public static bool isTraceLoggingEnabled = false;

		/// <summary>
		/// The running program's named values (for example outlookEmailAddress), shared by every
		/// part for the session.
		/// </summary>
		public static readonly AppValues Instance = new AppValues();

		public class AppValues {
			/// <summary>
			/// The default string comparer is case-sensitive, so "Name" and "name" are separate
			/// entries.
			/// </summary>
			private readonly System.Collections.Generic.Dictionary<string, string> m_values = new System.Collections.Generic.Dictionary<string, string>();

			/// <summary>
			/// A value not set reads as null.
			/// </summary>
			public string this[string strName] {
				// TryGetValue returns null for a missing name instead of throwing; a null name
				// still throws.
				get { lock (m_values) { string v; return m_values.TryGetValue(strName, out v) ? v : null; } }
				// Assigning an existing name replaces its value; storing null reads back the same
				// as unset.
				set { lock (m_values) { m_values[strName] = value; } }
			}
		}
	}
}
