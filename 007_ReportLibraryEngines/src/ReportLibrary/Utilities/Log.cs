#region	Namespaces.
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
#endregion

namespace ReportLibrary.Utilities
{
	/// <summary>
	/// Provides a mechanism to log items
	/// </summary>
	public class Log
	{
		#region Enums.
		/// <summary>
		/// The types of log items
		/// </summary>
		public enum LogItemTypes
		{
			/// <summary>
			/// For errors
			/// </summary>
			Error,

			/// <summary>
			/// For warnings
			/// </summary>
			Warning,

			/// <summary>
			/// For debug
			/// </summary>
			Debug,
		}
		#endregion		

		#region members
		#region Constants
		#endregion	//	Constants.		

		#region Fields.
		static object LogLocker = new Object();
		/// <summary>
		/// Logging is off by default. Nothing is written until Enabled is set and Filename names a
		/// writable file.
		/// </summary>
		static bool sm_bEnabled = false;
		static string sm_strFilename = null;
		static bool m_bIgnoreThreadAbortExceptions = true;
		#endregion	//	Fields.		

		#region	Private Class Properties.		
		#endregion	//	Private Class Properties.		
		#endregion	//	members.

		#region	Properties.
		#region	Public Class Properties.

		static public bool Enabled
		{
			get
			{
				return Log.sm_bEnabled;
			}
			set
			{
				Log.sm_bEnabled = value;
			}
		}

		static public string Filename
		{
			get
			{
				return Log.sm_strFilename;
			}
			set
			{
				Log.sm_strFilename = value;
			}
		}

		static public bool IgnoreThreadAbortExceptions
		{
			get
			{
				return Log.m_bIgnoreThreadAbortExceptions;
			}
			set
			{
				Log.m_bIgnoreThreadAbortExceptions = value;
			}
		}
		#endregion	//	Public Class Properties.		
		#endregion	//	Properties.
		
		#region	Methods.
		#region	Constructors.
		public Log() {}
		#endregion	//	Constructors.

		#region	Public Class Methods.

		/// <summary>
		/// Issues error with Exception
		/// </summary>
		/// <param name="a_strSource"></param>
		/// <param name="ex"></param>
		static public void LogErrorItem(string a_strSource, Exception ex)
		{
			if (ex != null)
			{
				//	trap and ignore thread abort exceptions.
				if (m_bIgnoreThreadAbortExceptions && ex.GetType() == typeof(ThreadAbortException))
				{
					return;
				}
				else
					//	log the error
					LogErrorItem(a_strSource, ex.ToString());
			}
		}

		/// <summary>
		/// Issues an error message
		/// </summary>
		/// <param name="a_strSource"></param>
		/// <param name="a_strMessage"></param>
		static public void LogErrorItem(string a_strSource, string a_strMessage)
		{
			Log.LogItem(a_strSource, a_strMessage, Log.LogItemTypes.Error);
		}

		/// <summary>
		/// Issues warning
		/// </summary>
		/// <param name="a_strSource"></param>
		/// <param name="a_strMessage"></param>
		static public void LogWarningItem(string a_strSource, string a_strMessage)
		{
			Log.LogItem(a_strSource, a_strMessage, Log.LogItemTypes.Warning);
		}

		/// <summary>
		/// Issues debug
		/// </summary>
		/// <param name="a_strSource"></param>
		/// <param name="a_strMessage"></param>
		static public void LogDebugItem(string a_strSource, string a_strMessage)
		{
			Log.LogItem(a_strSource, a_strMessage, Log.LogItemTypes.Debug);
		}

		/// <summary>
		/// Issues a log item
		/// </summary>
		/// <param name="a_strSource"></param>
		/// <param name="a_strMessage"></param>
		static public void LogItem(string a_strSource, string a_strMessage)
		{
			// Items logged without a type are recorded as Error.
			Log.LogItem(a_strSource, a_strMessage, Log.LogItemTypes.Error);
		}

		/// <summary>
		/// Issues a log item
		/// </summary>
		/// <param name="a_strSource"></param>
		/// <param name="a_strMessage"></param>
		static public void LogItem(string a_strSource, string a_strMessage, Log.LogItemTypes a_LogItemType)
		{
			// The item type is not written to the line, so every type produces the same format.
			if (Log.Enabled)
			{
				//this ensures atomicity in this log item.
				lock(LogLocker)
				{
					// Each line of a multi-line message becomes its own prefixed entry.
					string[] messages = a_strMessage.Split(
						new char[]{'\n'}
						);

					// The file is opened in append mode and closed on every call. The lock
					// serialises writers only within this process.
					StreamWriter logStream = new StreamWriter(Filename, true);
					foreach(string message in messages)
					{
						StringBuilder logItem = new StringBuilder();
						logItem.AppendFormat(
							"{0} - [{1}] [{2}] {3}",
							DateTime.Now,
							a_strSource,
							Thread.CurrentThread.GetHashCode(),
							message
							);

						logStream.WriteLine(logItem.ToString());
					}

					logStream.Close();
				}
			}
		}
		
		#endregion	//	Public Class Methods.
		
		#region	Internal Class Methods.
		#endregion	//	Internal Class Methods.
		
		#region	Private Class Methods.
		#endregion	//	Private Class Methods.
		#endregion	//	Methods.
	}
}
