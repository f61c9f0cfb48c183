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
		/// The alert page is read from the URL in the user settings (ALERTS/URL), else from this
		/// address.
		/// </summary>
		internal const string DefaultAlertURL = "http://www.vendor-updates.example/alerts/alert.htm";
		private const string AlertsNode = "ALERTS";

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
			Init(oSettingsManager);
		}

		/// <summary>
		/// Common intitialization: reads the alert page and its date, and works out whether the
		/// alert is current. An unreachable page means no alert.
		/// </summary>
		private void Init(SettingsManager oSettingsManager)
		{
			m_oSettingsManager = oSettingsManager;
			if (oSettingsManager == null || oSettingsManager.UserSettings == null)
				return;

			m_strURL = oSettingsManager.UserSettings.GetValue(AlertsNode, "URL", DefaultAlertURL);
			INet oInet = INet.Get();
			string strBuffer = string.Empty;
			oInet.GetURLAsBuffer(m_strURL, ref strBuffer);
			if (string.IsNullOrEmpty(strBuffer))
				return;

			m_dtURLFileDateTime = oInet.GetURLFileInfo(m_strURL).URLFileDateTime;
			m_strSubject = ReadTitle(strBuffer);
			CheckAlertForDateTime(strBuffer);
		}

		/// <summary>
		/// The text of the page's title element, or an empty string.
		/// </summary>
		internal static string ReadTitle(string strBuffer)
		{
			int nStart = strBuffer.IndexOf("<title>", StringComparison.OrdinalIgnoreCase);
			int nEnd = nStart < 0 ? -1 : strBuffer.IndexOf("</title>", nStart, StringComparison.OrdinalIgnoreCase);
			return nEnd < 0 ? string.Empty : strBuffer.Substring(nStart + 7, nEnd - nStart - 7).Trim();
		}

		/// <summary>
		/// Alert and snapshot pages start with their time window: the start time before the first
		/// tag and the end time after it, e.g. "2026-12-13T08:00:00-05:00&lt;br&gt;2026-12-14T08:00:00-05:00&lt;br&gt;...".
		/// False when the page does not start that way.
		/// </summary>
		internal static bool ReadTimeWindow(string strBuffer, out DateTime dtStart, out DateTime dtEnd)
		{
			dtStart = dtEnd = DateTime.MinValue;
			int nFirst = strBuffer.IndexOf('<');
			int nClose = nFirst <= 0 ? -1 : strBuffer.IndexOf('>', nFirst);
			int nNext = nClose < 0 ? -1 : strBuffer.IndexOf('<', nClose);
			if (nNext < 0)
				return false;

			System.Globalization.CultureInfo oCulture = System.Globalization.CultureInfo.InvariantCulture;
			return DateTime.TryParse(strBuffer.Substring(0, nFirst).Trim(), oCulture, System.Globalization.DateTimeStyles.None, out dtStart)
				&& DateTime.TryParse(strBuffer.Substring(nClose + 1, nNext - nClose - 1).Trim(), oCulture, System.Globalization.DateTimeStyles.None, out dtEnd);
		}

		/// <summary>
		/// The date of the URL file as read from the URL file
		/// </summary>
		public DateTime URLFileDateTime { get { return m_dtURLFileDateTime; } }

		/// <summary>
		/// Does an alert exist?
		/// </summary>
		public bool AlertExists { get { return m_bAlertExists; } }

		/// <summary>
		/// Gets the start time of the alert.
		/// </summary>
		public DateTime StartTime { get { return m_dtStartTime; } }

		/// <summary>
		/// Gets the end time of the alert.
		/// </summary>
		public DateTime EndTime { get { return m_dtEndTime; } }

		/// <summary>
		/// Gets the URL of the alert.
		/// </summary>
		public string URL { get { return m_strURL; } }

		/// <summary>
		/// Gets the subject of the alert.
		/// </summary>
		public string Subject { get { return m_strSubject; } }

		/// <summary>
		/// Checks the buffer read from URL for start/end dates
		/// </summary>
		/// <param name="strBuffer"></param>
		private void CheckAlertForDateTime(string strBuffer)
		{
			DateTime dtStart, dtEnd;
			if (!ReadTimeWindow(strBuffer, out dtStart, out dtEnd))
			{
				m_bAlertExists = false;
				return;
			}

			m_dtStartTime = dtStart;
			m_dtEndTime = dtEnd;
			m_bAlertExists = DateTime.Now >= dtStart && DateTime.Now <= dtEnd;
		}

		/// <summary>
		/// Displays a dialog containing the alert URL
		/// </summary>
		/// <param name="strURL"></param>
		public void ShowAlert(string strURL, string strSubject)
		{
			using (frmAlerts frmAlert = new frmAlerts(strURL, "Alert", strSubject))
				frmAlert.ShowDialog();
		}
	}
}
