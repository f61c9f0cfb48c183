using System;
using System.Windows.Forms;

using eldefen.Common.Library;

namespace eldefen.Common.Library
{
	/// <summary>
	/// Summary description for SnapShotChecker.
	/// </summary>
    public class SnapShotChecker
    {
        private DateTime m_dtStartTime;

        private DateTime m_dtEndTime;

        private DateTime m_dtURLFileDateTime;

        private bool m_bSnapShotExists;

        private string m_strURL;

        /// <summary>
        /// Declared but not used; WaitForWebBrowser takes its own seconds argument.
        /// </summary>
        private const int WebBrowserTimeoutInSeconds = 10;

        /// <summary>
        /// The ctor
        /// </summary>
        public SnapShotChecker(SettingsManager oSettingsManager, INet oInet)
        {
        }

        /// <summary>
        /// The ctor
        /// </summary>
        public SnapShotChecker(SettingsManager oSettingsManager, INet oInet, SnapshotProduct product)
        {
        }

        #region Public Instance Properties ----------------------------

        /// <summary>
        /// The date of the URL file as read from the URL file
        /// </summary>
        public DateTime URLFileDateTime { get { return m_dtURLFileDateTime; } }

        /// <summary>
        /// Does a snapshot exist?
        /// </summary>
        public bool SnapShotExists { get { return m_bSnapShotExists; } }

        /// <summary>
        /// Gets the start time of the splash.
        /// </summary>
        public DateTime StartTime { get { return m_dtStartTime; } }

        /// <summary>
        /// Gets the end time of the splash.
        /// </summary>
        public DateTime EndTime { get { return m_dtEndTime; } }

        /// <summary>
        /// Gets the URL of the splash.
        /// </summary>
        public string URL { get { return m_strURL; } }

        #endregion

        /// <summary>
        /// Empty, so it returns right away without waiting for the given number of seconds.
        /// </summary>
        private void WaitForWebBrowser(System.Windows.Forms.WebBrowser webBrowser, int nSecondsToWait)
        {
        }

        /// <summary>
        /// Checks the buffer read from URL for start/end dates
        /// </summary>
        /// <param name="strBuffer"></param>
        private void CheckSnapShotForDateTime(string strBuffer)
        {
        }

        /// <summary>
        /// The URL is ignored and nothing is shown.
        /// </summary>
        public void ShowSnapshot(string strURL)
        {
        }
    }
}
