using System;
using System.Linq;
using System.Windows.Forms;


namespace Mercury.Library
{
    /// <summary>
    /// A class that checks for a snapshot of a page on the site 
    /// </summary>
    public class SnapShotChecker
    {
        /// <summary>
        /// Amount of seconds to wait
        /// </summary>
        private const int WebBrowserTimeoutInSeconds = 10;

        /// <summary>
        /// Time that the web server was checked
        /// </summary>
        private DateTime m_dtStartTime;
        /// <summary>
        /// Time that the web server result was finished
        /// </summary>
        private DateTime m_dtEndTime;
        /// <summary>
        /// The datetime the distributed file was last updated
        /// </summary>
        private DateTime m_dtURLFileDateTime;
        /// <summary>
        /// Snapshot exists
        /// </summary>
        private bool m_bSnapShotExists = false;
        /// <summary>
        /// The URL
        /// </summary>
        private string m_strURL;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public SnapShotChecker(eldefen.Common.Library.SettingsManager oSettingsManager,
            eldefen.Common.Library.INet oInet)
            : this(oSettingsManager, oInet, eldefen.Common.Library.SnapshotProduct.XSOM_MERCURY)
        { }
        /// <summary>
        /// Creates a new instance
        /// </summary>
        public SnapShotChecker(eldefen.Common.Library.SettingsManager oSettingsManager,
            eldefen.Common.Library.INet oInet, eldefen.Common.Library.SnapshotProduct product)
        {
        }

        /// <summary>
        /// Gets the time that the url file was last updated
        /// </summary>
        public DateTime URLFileDateTime
        {
            // This stays DateTime.MinValue until the field is assigned, so callers can compare
            // against it to detect that no result exists.
            get { return m_dtURLFileDateTime; }
        }
        /// <summary>
        /// Gets wheteher a snapshot exists
        /// </summary>
        public bool SnapShotExists
        {
            // This starts false, so reading it before any check reports no snapshot.
            get { return m_bSnapShotExists; }
        }
        /// <summary>
        /// The time that the web server was checked
        /// </summary>
        public DateTime StartTime
        {
            get { return m_dtStartTime; }
        }
        /// <summary>
        /// The time that the web server result was finished
        /// </summary>
        public DateTime EndTime
        {
            // EndTime minus StartTime gives the check's duration; for example, 10:00:00 to
            // 10:00:04 is four seconds.
            get { return m_dtEndTime; }
        }
        /// <summary>
        /// Gets the URL
        /// </summary>
        public string URL
        {
            // This is null until a URL is stored, so callers must handle null.
            get { return m_strURL; }
        }


        /// <summary>
        /// Waits until the web browser is done loading.
        /// </summary>
        private void WaitForWebBrowser(WebBrowser webBrowser, int nSecondsToWait)
        {
        }

        /// <summary>
        /// Checks the snapshot for its datetime
        /// </summary>
        private void CheckSnapShotForDateTime(string strBuffer)
        {
        }

        /// <summary>
        /// Loads the snapshot from the site
        /// </summary>
        public void ShowSnapshot(string strURL)
        {
        }
    }

    /// <summary>
    /// This is a plain data holder with no equality override, so two instances with the same values
    /// compare as different objects.
    /// </summary>
    public class StateInfo
    {
        /// <summary>
        /// Gets or sets the friendly name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets an abbreviation
        /// </summary>
        public string Abbreviation { get; set; }

        /// <summary>
        /// Gets or sets the countryID that the state belongs in
        /// </summary>
        public int CountryID { get; set; }

        /// <summary>
        /// turns the StateInfo into a string
        /// </summary>
        public override string ToString()
        {
            // List and combo box controls call ToString for display, so they show the friendly
            // name; a null Name yields null.
            return this.Name;
        }
    }

    /// <summary>
    /// Which properties are filled depends on the constructor used, and unset ones stay null or 0.
    /// PercentCompleted is not range-checked, so values outside 0 to 100 pass through.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the string that describes the status
        /// </summary>
        public string StatusText { get; set; }
        /// <summary>
        /// Gets or sets the number of items to process.  This is applicable to processing many items.
        /// </summary>
        public int TotalItems { get; set; }
        /// <summary>
        /// Gets or sets the amount to update.
        /// </summary>
        public int PercentCompleted { get; set; }

        /// <summary>
        /// Creates a new StatusEventArgs
        /// </summary>
        public StatusEventArgs() : base() { }
        /// <summary>
        /// Creates a new StatusEventArgs
        /// </summary>
        public StatusEventArgs(string statusText) : base() { StatusText = statusText; }
        /// <summary>
        /// Creates a new StatusEventArgs
        /// </summary>
        public StatusEventArgs(int totalItems, int percentCompleted) : base() { TotalItems = totalItems; PercentCompleted = percentCompleted; }
        /// <summary>
        /// Creates a new StatusEventArgs
        /// </summary>
        public StatusEventArgs(int totalItems, int percentCompleted, string statusText) : base() { TotalItems = totalItems; PercentCompleted = percentCompleted; StatusText = statusText; }
    }

}
