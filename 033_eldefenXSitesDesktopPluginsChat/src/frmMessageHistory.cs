/*
 * Shows one contact's message history as a scrolling white panel of read-only text boxes. The
 * constructor keeps the history and titles the form after its contact. The boxes are built in the
 * Load handler, so the log is read when the form loads, not when it is created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    public class frmMessageHistory : DevComponents.DotNetBar.Office2007Form
    {
        #region Private Objects
        private System.ComponentModel.IContainer components;
        private Panel pnl;

        private clsMessageHistory m_oHistory;
        #endregion

        #region Internal Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnl = new Panel();
            this.SuspendLayout();
            this.pnl.AutoScroll = true;
            this.pnl.BackColor = System.Drawing.Color.White;
            this.pnl.Dock = DockStyle.Fill;
            this.pnl.Name = "pnl";
            this.ClientSize = new System.Drawing.Size(460, 420);
            this.Controls.Add(this.pnl);
            this.Name = "frmMessageHistory";
            this.Text = "Message History";
            this.Load += new EventHandler(this.frmMessageHistory_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Methods
        public frmMessageHistory(clsMessageHistory oHistory)
        {
            m_oHistory = oHistory;
            InitializeComponent();
            // Set after InitializeComponent, which writes the plain title, so the contact's name
            // is kept.
            Text = "Message History: " + oHistory.Contact;
        }

        /// <summary>One read-only text box a message, the oldest at the top, each as tall as its text.</summary>
        private void BuildHistory()
        {
            // Layout is held while the boxes are added and done once by ResumeLayout(true). The
            // panel is cleared first so that a rebuild does not stack a second copy.
            pnl.SuspendLayout();
            pnl.Controls.Clear();
            foreach (clsMessageHistory.MessageEntry oMsg in m_oHistory.ReadMessageLog())
            {
                RichTextBox txt = new RichTextBox();
                txt.BorderStyle = BorderStyle.None;
                txt.ReadOnly = true;
                txt.BackColor = System.Drawing.Color.White;
                txt.ScrollBars = RichTextBoxScrollBars.None;
                txt.Dock = DockStyle.Top;
                // Own messages are navy, received ones dark red, and any other MessageFrom value
                // gray.
                txt.ForeColor = oMsg.From == clsMessageHistory.MessageFrom.Self ? System.Drawing.Color.Navy
                    : oMsg.From == clsMessageHistory.MessageFrom.Received ? System.Drawing.Color.DarkRed : System.Drawing.Color.Gray;
                txt.ContentsResized += new ContentsResizedEventHandler(txt_ContentsResized);
                txt.Text = oMsg.Time.ToString("g") + "  " + oMsg.Name + ": " + oMsg.Message;
                // Docked to the top, the control at the back is placed first: each new one goes
                // in front, so the oldest stays at the top.
                pnl.Controls.Add(txt);
                txt.BringToFront();
            }
            pnl.ResumeLayout(true);
        }

        /// <summary>
        /// Fits the box to its text plus 6 pixels: text 45 pixels tall gives a 51-pixel box. Scroll
        /// bars are off, so the height is what shows all of the text.
        /// </summary>
        private void txt_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            ((RichTextBox)sender).Height = e.NewRectangle.Height + 6;
        }

        private void frmMessageHistory_Load(object sender, EventArgs e)
        {
            BuildHistory();
        }
        #endregion
    }
}
