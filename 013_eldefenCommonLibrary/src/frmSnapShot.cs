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
        /// Sizes the window to RatioToScreen of the working area, but not below the minimums.
        /// </summary>
        private void SetWindowToFallbackSize()
        {
            System.Drawing.Rectangle area = Screen.FromControl(this).WorkingArea;
            this.Size = new System.Drawing.Size(
                Math.Max(MinimumFormWidth, (int)(area.Width * RatioToScreen)),
                Math.Max(MinimumFormHeight, (int)(area.Height * RatioToScreen)));
            this.CenterToScreen();
        }

        public frmSnapShot(string strURL)
        {
            InitializeComponent();
            this.snapShotUrl = strURL;
            SetWindowToFallbackSize();
            if (!string.IsNullOrEmpty(strURL))
            {
                try
                {
                    this.webBrowser.Navigate(strURL);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // The browser could not load the page; the fallback size stays.
                }
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Links that would open a new window open in the snapshot window instead.
        /// </summary>
        private void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Once the snapshot page has loaded, fits the window to the page (within the screen).
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            if (this.pageLoaded || this.webBrowser.Document == null || this.webBrowser.Document.Body == null)
                return;
            this.pageLoaded = true;
            System.Drawing.Rectangle page = this.webBrowser.Document.Body.ScrollRectangle;
            System.Drawing.Rectangle area = Screen.FromControl(this).WorkingArea;
            if (page.Width <= 0 || page.Height <= 0)
                return;
            this.ClientSize = new System.Drawing.Size(
                Math.Min((int)(area.Width * RatioToScreen), Math.Max(MinimumFormWidth, page.Width + SystemInformation.VerticalScrollBarWidth)),
                Math.Min((int)(area.Height * RatioToScreen), Math.Max(MinimumFormHeight, page.Height)));
            this.CenterToScreen();
        }

        /// <summary>
        /// Once the snapshot has loaded, links leave it for the user's own browser.
        /// </summary>
        private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            if (!this.pageLoaded || e.Url.ToString() == this.snapShotUrl)
                return;
            e.Cancel = true;
            System.Diagnostics.Process.Start(e.Url.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.NewWindow += new CancelEventHandler(this.webBrowser_NewWindow);
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            this.Controls.Add(this.webBrowser);
            this.KeyPreview = true;
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) btnOK_Click(s, e); };
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmSnapShot";
            this.Text = "Snapshot";
            this.ResumeLayout(false);
        }
    }
}
