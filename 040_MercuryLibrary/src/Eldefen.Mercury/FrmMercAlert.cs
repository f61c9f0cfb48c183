/*
 * Downloads a piece of alert text from a web address and shows it read-only under a bold subject
 * line, with one Close button. The caller sets URL and Subject, and may set View, before calling
 * Run. Run fetches the text first and only then opens the modal window. If the download throws,
 * the exception leaves Run before anything is shown. Subject reads and writes the label text
 * directly, and AlertText reads the text box, so both hold no state of their own.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Eldefen.Mercury
{
    /// <summary>
    /// Shows a maintenance alert: the text the alert URL serves, under the alert's subject.
    /// </summary>
    public class FrmMercAlert : global::Mercury.Library.MercuryForm
    {
        private readonly Label lblSubject = new Label();
        private readonly RichTextBox rtbAlert = new RichTextBox();
        private readonly Button btnClose = new Button();

        public FrmMercAlert()
        {
            Text = "Mercury Alert";
            ClientSize = new System.Drawing.Size(480, 320);
            StartPosition = FormStartPosition.CenterScreen;
            lblSubject.Name = "lblSubject";
            lblSubject.Dock = DockStyle.Top;
            lblSubject.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
            rtbAlert.Name = "rtbAlert";
            rtbAlert.Dock = DockStyle.Fill;
            rtbAlert.ReadOnly = true;
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Dock = DockStyle.Bottom;
            btnClose.DialogResult = DialogResult.OK;
            // The Fill control is added first so that it is docked last and takes only the space
            // the Top label and Bottom button leave over. Adding it last would let it lie under
            // them.
            Controls.Add(rtbAlert);
            Controls.Add(btnClose);
            Controls.Add(lblSubject);
            // Enter and Esc both click Close. Its DialogResult is OK, so ShowDialog returns OK
            // either way; closing from the title bar returns Cancel.
            AcceptButton = btnClose;
            CancelButton = btnClose;
        }

        public FormViews View { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// Backed by the label itself, so setting Subject before or after Run shows the same text.
        /// </summary>
        public string Subject { get { return lblSubject.Text; } set { lblSubject.Text = value; } }

        /// <summary>The alert text as loaded from URL.</summary>
        public string AlertText { get { return rtbAlert.Text; } }

        /// <summary>
        /// Loads the alert from URL and shows it until the user closes it.
        /// </summary>
        public DialogResult Run()
        {
            // The download blocks the UI thread until it finishes. A null URL makes WebClient
            // throw ArgumentNullException, and a failed request throws WebException.
            using (var client = new WebClient())
            {
                // Uses the system's default proxy settings, so the request follows the machine's
                // configured proxy.
                client.Proxy = WebRequest.DefaultWebProxy;
                client.Encoding = System.Text.Encoding.UTF8;
                rtbAlert.Text = client.DownloadString(URL);
            }
            btnClose.Visible = View == FormViews.Edit || View == FormViews.View;
            return ShowDialog();
        }
    }
}
