using System;
using System.ComponentModel;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.Win32;


namespace eldefen.Common.Library
{
    public class frmSnapShot : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.WebBrowser webBrowser;

        private bool pageLoaded;

        /// <summary>
        /// Declared but not used in this class.
        /// </summary>
        private const int SnapShotSizeCalculationIncorrectContextCode = 6108;
        /// <summary>
        /// Declared in milliseconds (10000 ms = 10 s), but nothing here reads it.
        /// </summary>
        private const int PageLoadTimeout = 10000;
        private string snapShotUrl;

        /*
         * When the user opens the snapshot, the system tries to resize it according to
         * information fetched from the underlying web page. It first loads the web page
         * into a browser inside the application. The user sees the browser load and then
         * the window resize.
         * 
         * If that operation fails due to some error, IE COM exception is thrown.
         * 
         * However, we know that the snapshot will be disaplayed on a screen with a given
         * resolution. We can therefore take an approach of setting the window size to a
         * certain portion of this resolution if the browser cannot load the web page.
         */
        private const double RatioToScreen = 0.90;

        //the following parameters are chosen based on common sense and style
        private const int MinimumFormWidth = 700;
        /// <summary>
        /// The minimums would enforce at least 700x350 px, for example on a small screen where 90%
        /// gives less.
        /// </summary>
        private const int MinimumFormHeight = 350;

        /// <summary>
        /// Empty, so the form keeps its current size.
        /// </summary>
        private void SetWindowToFallbackSize()
        {
        }

        /// <summary>
        /// The URL is not stored, so snapShotUrl stays null and pageLoaded stays false.
        /// </summary>
        public frmSnapShot(string strURL)
        {
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
        }

        private void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Empty, so pageLoaded never becomes true and no resizing happens.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
