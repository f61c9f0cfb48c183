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
        /// The snapshot page is read from the URL in the user settings (SNAPSHOT/URL), else from
        /// this address, with the product added as the query.
        /// </summary>
        internal const string DefaultSnapShotURL = "http://www.vendor-updates.example/snapshot/snapshot.htm";
        private const string SnapShotNode = "SNAPSHOT";

        /// <summary>
        /// The ctor
        /// </summary>
        public SnapShotChecker(SettingsManager oSettingsManager, INet oInet)
            : this(oSettingsManager, oInet, SnapshotProduct.COMMON_LIBRARY)
        {
        }

        /// <summary>
        /// The ctor
        /// </summary>
        public SnapShotChecker(SettingsManager oSettingsManager, INet oInet, SnapshotProduct product)
        {
            if (oSettingsManager == null || oSettingsManager.UserSettings == null)
                return;

            oInet = oInet ?? INet.Get();
            string strURL = oSettingsManager.UserSettings.GetValue(SnapShotNode, "URL", DefaultSnapShotURL);
            m_strURL = strURL + (strURL.Contains("?") ? "&" : "?") + "product=" + product;
            string strBuffer = string.Empty;
            oInet.GetURLAsBuffer(m_strURL, ref strBuffer);
            if (string.IsNullOrEmpty(strBuffer))
                return;

            m_dtURLFileDateTime = oInet.GetURLFileInfo(m_strURL).URLFileDateTime;
            CheckSnapShotForDateTime(strBuffer);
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
        /// Pumps messages until the browser has loaded its page or nSecondsToWait have passed.
        /// </summary>
        private void WaitForWebBrowser(System.Windows.Forms.WebBrowser webBrowser, int nSecondsToWait)
        {
            DateTime dtGiveUp = DateTime.Now.AddSeconds(nSecondsToWait);
            while (webBrowser.ReadyState != WebBrowserReadyState.Complete && DateTime.Now < dtGiveUp)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Checks the buffer read from URL for start/end dates
        /// </summary>
        /// <param name="strBuffer"></param>
        private void CheckSnapShotForDateTime(string strBuffer)
        {
            DateTime dtStart, dtEnd;
            if (!AlertChecker.ReadTimeWindow(strBuffer, out dtStart, out dtEnd))
            {
                m_bSnapShotExists = false;
                return;
            }

            m_dtStartTime = dtStart;
            m_dtEndTime = dtEnd;
            m_bSnapShotExists = DateTime.Now >= dtStart && DateTime.Now <= dtEnd;
        }

        /// <summary>
        /// Shows the snapshot page in its own window.
        /// </summary>
        public void ShowSnapshot(string strURL)
        {
            using (frmSnapShot frmSnap = new frmSnapShot(strURL))
                frmSnap.ShowDialog();
        }
    }
}
