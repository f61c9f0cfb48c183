using System;
using System.Windows.Forms;

using eldefen.Common.Library;

namespace eldefen.Common.Library
{
	public class AlertChecker
	{
		private DateTime m_dtStartTime;

		private DateTime m_dtEndTime;

		private DateTime m_dtURLFileDateTime;

		private bool m_bAlertExists;

		private string m_strURL;

		private string m_strSubject;

		private SettingsManager m_oSettingsManager;

		/// <summary>
		/// The ctor
		/// </summary>
		public AlertChecker()
		{
		}

		/// <summary>
		/// The ctor
		/// </summary>
		public AlertChecker(SettingsManager oSettingsManager)
		{
		}

		/// <summary>
		/// Common intitialization
		/// </summary>
		private void Init(SettingsManager oSettingsManager)
		{
		}

		/// <summary>
		/// The date of the URL file as read from the URL file
		/// </summary>
		public DateTime URLFileDateTime { get { return new DateTime(); } }

		/// <summary>
		/// Does an alert exist?
		/// </summary>
		public bool AlertExists { get { return false; } }

		/// <summary>
		/// Gets the start time of the alert.
		/// </summary>
		public DateTime StartTime { get { return new DateTime(); } }

		/// <summary>
		/// Gets the end time of the alert.
		/// </summary>
		public DateTime EndTime { get { return new DateTime(); } }

		/// <summary>
		/// Gets the URL of the alert.
		/// </summary>
		public string URL { get { return null; } }

		/// <summary>
		/// Gets the subject of the alert.
		/// </summary>
		public string Subject { get { return null; } }

		/// <summary>
		/// Checks the buffer read from URL for start/end dates
		/// </summary>
		/// <param name="strBuffer"></param>
		private void CheckAlertForDateTime(string strBuffer)
		{
		}

		/// <summary>
		/// Displays a dialog containing the alert URL
		/// </summary>
		/// <param name="strURL"></param>
		public void ShowAlert(string strURL, string strSubject)
		{
		}
	}
}
