/*
 * A borderless chat window for one conversation, keyed by ChatID, that reports typed messages,
 * commands and file-share requests to its owner through events. Sent, received and system messages
 * are recorded in a per-chat message history. When a message arrives while the window is
 * unfocused, a background worker flashes the window and the title gains a "* " marker until the
 * window is activated. A second worker raises TypingMessage every 15 seconds while the message box
 * holds text. SetAccepted keeps a wait count that disables input until the other side confirms,
 * and it re-sends the redirect from the second wait onward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SkySoftware.FileView;
using System.Threading;
using System.IO;


namespace eldefen.XSitesDesktop.Plugins.Chat
{
    internal partial class frmChatWindow : Office2007Form
    {
        public event MessageSentDelegate MessageSent;
        public event CommandSentDelegate CommandSent;
        public event TypingMessageDelegate TypingMessage;
        public event FileShareWindowRequestDelegate FileShareWindowRequest;
        public event MessageReminderDelegate MessageReminder;
        /// <summary>
        /// True only while this form is the application's active form, so a minimized or background
        /// window counts as unfocused.
        /// </summary>
        public bool InFocus { get { return Form.ActiveForm == this; } }

        /// <summary>
        /// Has the same shape as the FlashWindow import, which lets the call be marshalled onto the
        /// UI thread through Invoke.
        /// </summary>
        private delegate bool FlashWindowDelegate(IntPtr i, bool b);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern bool FlashWindow(IntPtr hwnd, bool bInvert);

        private string m_strID;
        private string m_strStatusMessage;
        private string m_strName;
        private string m_strMyName;
        private string m_strChatFilesFolder;
        /// <summary>
        /// SetAccepted re-sends a redirect to this page only when it is non-null. SetPageChanged
        /// chooses its notice by whether it is null.
        /// </summary>
        private string m_strPage;
        private ctlState.OnlineState m_oState;

        public string ChatID { get { return m_strID; } }
        public ctlState.OnlineState Status { get { return m_oState; } set { m_oState = value; } }
        public string StatusMessage { get { return m_strStatusMessage; } set { m_strStatusMessage = value; } }
        public string FullName { get { return m_strName; } set { m_strName = value; } }
        public delegate void MessageSentDelegate(frmChatWindow sender, string strText);
        public delegate void CommandSentDelegate(frmChatWindow sender, string strCmd);
        public delegate void TypingMessageDelegate(frmChatWindow sender);
        public delegate void FileShareWindowRequestDelegate(frmChatWindow sender);
        public delegate void MessageReminderDelegate();
        private delegate void EmptyDelegate();
        /// <summary>
        /// Setting the property to true counts one more wait and setting it to false clears the
        /// count, both through SetAccepted. Reading it therefore reflects the count, and on a
        /// frozen window the setter changes nothing.
        /// </summary>
        public bool Waiting { get { return m_nWaitCount > 0; } set { SetAccepted(!value); } }
        private DateTime m_dtLastMessage;
        /// <summary>
        /// The typing worker raises TypingMessage only after this moment has passed. SetTyping
        /// pushes it 19 seconds ahead, and each incoming message resets it to now.
        /// </summary>
        private DateTime m_dtLastTyping;
        private clsChatManager m_oChatManager;
        private System.ComponentModel.BackgroundWorker m_oBWTyping;
        private System.ComponentModel.BackgroundWorker m_oBWFlash;
        private clsMessageHistory m_oHistory;
        /// <summary>
        /// Set by WebChatWindowClosed and never cleared here. Once set, redirects, transfer
        /// refreshes and SetAccepted all do nothing.
        /// </summary>
        private bool m_bFroze = false;
        private bool m_bTyping = false;
        private bool m_bFlash = false;
        /// <summary>
        /// 0 means accepted, and each unaccepted call adds one. SetTimeout forces the count to 2.
        /// </summary>
        private int m_nWaitCount = 0;

        /// <summary>
        /// The chat manager's status event is subscribed to here, so the manager keeps a reference
        /// to this form. InitializeComponent comes first because the page list is handed to
        /// ctlContentPages1.
        /// </summary>
        internal frmChatWindow(string strID, string strName, string strMyName, ctlState.OnlineState oState, string strStatusMessage, List<clsSettings.AWSPage> oPages, clsChatManager oMgr, string strChatFilesFolder, string strHistoryFolder)
        {
            InitializeComponent();
            m_strID = strID;
            m_strName = strName;
            m_strMyName = strMyName;
            m_oState = oState;
            m_strStatusMessage = strStatusMessage;
            m_oChatManager = oMgr;
            m_oChatManager.ControlMessageStatus += ChatManager_StatusChanged;
            m_strChatFilesFolder = strChatFilesFolder;
            ctlContentPages1.Pages = oPages;
            m_oHistory = new clsMessageHistory(strHistoryFolder, m_strID);

            m_oBWTyping = new System.ComponentModel.BackgroundWorker();
            m_oBWTyping.DoWork += new System.ComponentModel.DoWorkEventHandler(oBWTyping_DoWork);
            m_oBWFlash = new System.ComponentModel.BackgroundWorker();
            m_oBWFlash.DoWork += new System.ComponentModel.DoWorkEventHandler(oBWFlash_DoWork);

            SetupText();
        }

        /// <summary>
        /// Only the field changes. lblOnline keeps the state text written by SetupText.
        /// </summary>
        private void ChatManager_StatusChanged(ctlState.OnlineState state)
        {
            m_oState = state;
        }

        /// <summary>
        /// Runs on a pool thread and wakes every 15 seconds until m_bTyping is cleared or the
        /// manager is gone. A cleared flag can therefore take up to 15 seconds to end the loop.
        /// TypingMessage is raised from this worker thread, and only while the form is visible and
        /// the m_dtLastTyping hold has passed.
        /// </summary>
        private void oBWTyping_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            while (m_bTyping && m_oChatManager != null)
            {
                if (this.Visible)
                {
                    if (m_dtLastTyping < DateTime.Now)
                        TypingMessage(this);
                }

                Thread.Sleep(15000);
            }
        }

        /// <summary>
        /// The flag check keeps repeated keystrokes from restarting the worker. If the flag was
        /// cleared while the old loop is still sleeping, IsBusy stops a second run, and setting the
        /// flag again simply lets that loop carry on.
        /// </summary>
        private void DoTyping()
        {
            if (!m_bTyping)
            {
                m_bTyping = true;
                if (!m_oBWTyping.IsBusy)
                    m_oBWTyping.RunWorkerAsync();
            }
        }

        private void ctlContentPages1_RedirectClicked(string strPage)
        {
            // On a frozen window the panel still hides, but no redirect is sent.
            if (m_oChatManager != null && !m_bFroze)
                m_oChatManager.RedirectClient(m_strID, strPage);

            ctlContentPages1.Visible = false;
        }

        private void ctlContentPages1_CancelClicked()
        {
            ctlContentPages1.Visible = false;
        }

        private void SetupText() { lblName.Text = m_strName; lblPage.Text = "Requested Page: Unknown"; lblOnline.Text = "Located: " + m_oState.ToString(); }

        private void frmChatWindow_Load(object sender, EventArgs e)
        {
        
            lblTyping.Text = "";
            btnTryAgain.Visible = false;
            // The redirect pages show when "@" (btnContact) is clicked.
            ctlContentPages1.Visible = false;
        }

        /// <summary>
        /// Flashes the window every 700 ms while it is unfocused and m_bFlash stays set. Activation
        /// and closing clear the flag. The flag is also cleared on exit, so the next unfocused
        /// message can start a fresh run.
        /// </summary>
        private void oBWFlash_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            while (!this.InFocus && m_oChatManager != null && m_bFlash)
            {
                FlashWindow();
                Thread.Sleep(700);
            }

            m_bFlash = false;
        }

        /// <summary>
        /// Widths come from fixed margins off the form width, while btnSend itself never moves. For
        /// example, at the designed width of 492 the chat panel becomes 480 wide, btnRemote moves
        /// to x = 382 and btnContact to 358.
        /// </summary>
        private void frmChatWindow_Resize(object sender, EventArgs e)
        {
            lblMessage.Width = this.Width - 16;
            lblName.Width = this.Width - 16 - 5 - 20;
            lblOnline.Width = this.Width - 16 - 5;
            lblStatus.Width = this.Width - 16 - 5;
            lblTyping.Top = btnSend.Top;
            lblTyping.Width = this.Width - 275;
            pnlChat.Width = this.Width - 12;
            pnlChat.Height = btnSend.Top - 120;
            btnRemote.Left = this.Width - 110;
            btnContact.Left = this.Width - 134;
            ctlContentPages1.Left = this.Width - 131;
        }

        /// <summary>
        /// Whitespace-only text is dropped. Nothing is sent, logged or cleared unless a MessageSent
        /// handler is attached.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtMessage.Text.Trim() == "")
                return;

            if (MessageSent != null)
            {
                // Sending while the window is unfocused stops any pending flash.
                if (!this.InFocus)
                    m_bFlash = false;

                m_dtLastMessage = DateTime.Now;
                MessageSent(this, txtMessage.Text);
                // The sent text is logged as Self under this user's name, with the same timestamp
                // kept in m_dtLastMessage.
                m_oHistory.WriteMessageLog(m_dtLastMessage, m_strMyName, clsMessageHistory.MessageFrom.Self, txtMessage.Text);
                txtMessage.Text = "";
                txtMessage.Focus();

                if (MessageReminder != null)
                    MessageReminder();
            }
        }

        public void AddIncomingText(string strText)
        {
            // The focus state is captured before the text is added, and it decides whether the
            // window gets the unread marker and the flash.
            bool isNew = !this.InFocus;
            AddMessageText(strText, clsMessageHistory.MessageFrom.Received);
            // Resetting the time to now ends any 19-second hold set by SetTyping, so the typing
            // worker may report again on its next pass.
            m_dtLastTyping = DateTime.Now;
            
            // Every "* " in the title is removed, including one inside a name, so re-adding the
            // marker below never stacks two of them.
            this.Text = this.Text.Replace("* ", "");
            
            if (this.InFocus)
            {
                m_oChatManager.ControlFocused(m_strID);
            }
            else if (isNew)
            {
                // Starts the flash worker only if it is not already running. A running loop sees
                // the flag and keeps going.
                m_bFlash = true;
                if (!m_oBWFlash.IsBusy)
                    m_oBWFlash.RunWorkerAsync();
                this.Text = "* " + this.Text;

                if (MessageReminder != null)
                    MessageReminder();
            }
        }

        /// <summary>
        /// Wraps the text in "** " and " **" and logs it as coming from "System". When the window
        /// is unfocused it sets the marker and flashes like incoming text, but it does not raise
        /// MessageReminder.
        /// </summary>
        public void AddSystemMessage(string strText)
        {
            bool isNew = !this.InFocus;
            AddMessageText("** " + strText + " **", clsMessageHistory.MessageFrom.System);
            
            if (this.InFocus)
            {
                if (m_oChatManager != null)
                    m_oChatManager.ControlFocused(m_strID);
            }
            else if (isNew)
            {
                m_bFlash = true;
                if (!m_oBWFlash.IsBusy)
                    m_oBWFlash.RunWorkerAsync();
                this.Text = "* " + this.Text;
            }
        }

        /// <summary>
        /// The title here carries no unread marker, even if one was shown before.
        /// </summary>
        public void SetName(string strName)
        {
            m_strName = strName;
            lblName.Text = strName;
            this.Text = "Chat: " + strName;
            this.Refresh();
        }

        /// <summary>
        /// Turns the literal two-character sequences \r and \n into real line breaks before
        /// logging, so "a\nb" is shown on two lines. The sender name follows oFrom: this user for
        /// Self, the contact for Received, and "System" for anything else. Empty text returns false
        /// without logging, and the history index returned by the write is handed on to AddText.
        /// </summary>
        private bool AddMessageText(string strText, clsMessageHistory.MessageFrom oFrom)
        {
            if (strText == "")
                return false;

            strText = strText.Replace(@"\r", "\r");
            strText = strText.Replace(@"\n", "\n");
            int nIndex;
            // Writes are serialised on the history object itself.
            lock (m_oHistory)
            {
                nIndex = m_oHistory.WriteMessageLog(DateTime.Now, (oFrom == clsMessageHistory.MessageFrom.Self ? m_strMyName : (oFrom == clsMessageHistory.MessageFrom.Received ? m_strName : "System")), oFrom, strText);
            }

            return AddText(strText, oFrom, nIndex);
        }

        /// <summary>
        /// Called from the flash worker. When off the UI thread it re-enters itself through Invoke,
        /// which then calls the user32 FlashWindow with true to invert the caption once.
        /// </summary>
        private void FlashWindow()
        {
            if (this.InvokeRequired)
                this.Invoke(new FlashWindowDelegate(FlashWindow), new object[] { this.Handle, true });
            else
                FlashWindow(this.Handle, true);
        }

        private void FlashMe()
        {
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
            else
            {
                this.Hide();
                this.Show();
            }
            this.BringToFront();
            this.Focus();
        }

        /// <summary>
        /// Tells the manager this chat has focus, stops the flash loop and strips the unread marker
        /// from the title.
        /// </summary>
        private void frmChatWindow_Activated(object sender, EventArgs e)
        {
            if (m_oChatManager != null)
                m_oChatManager.ControlFocused(m_strID);
            m_bFlash = false;
            this.Text = this.Text.Replace("* ", "");
        }

        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before the key's character is inserted, so the empty-box check sees
            // the text as it was before the keystroke. The first character typed into an empty box
            // therefore stops notices, and only the next key starts them.
            if (e.KeyCode == Keys.Enter && e.Control == true)
                btnSend_Click(this, null);
            else if (txtMessage.Text.Trim().Length > 0 && m_strMyName != null)
                DoTyping();
            else
                m_bTyping = false;
        }

        /// <summary>
        /// With bAccepted true the count resets and input is re-enabled. With it false the count
        /// rises and the message box, Send, file sharing, Remote and "@" are disabled. Trace: the
        /// first wait (count 1) shows "Waiting for Confirmation"; the second (count 2) shows
        /// "(Retry #1)", re-sends the redirect to m_strPage if that page is known, and posts a
        /// system notice.
        /// </summary>
        public void SetAccepted(bool bAccepted)
        {
            if (m_bFroze || m_nWaitCount < 0)
                return;

            if (bAccepted)
                m_nWaitCount = 0;
            else
                m_nWaitCount++;

            lblWaiting.Visible = !bAccepted || m_nWaitCount > 0;
            lblWaiting.Text = "Waiting for Confirmation" + (m_nWaitCount > 1 ? " (Retry #" + (m_nWaitCount - 1).ToString() + ")" : "");
            txtMessage.Enabled = bAccepted;
            btnSend.Enabled = bAccepted;
            pnlMsg.Enabled = bAccepted;
            btnFileSharing.Enabled = bAccepted;
            btnRemote.Enabled = bAccepted;
            btnContact.Enabled = bAccepted;

            // Every wait from the second onward repeats the resend and the notice, and hides
            // btnTryAgain.
            if (m_nWaitCount > 1)
            {
                if (m_strPage != null && m_oChatManager != null)
                {
                    ClearPictureHints();
                    m_oChatManager.RedirectClient(m_strID, m_strPage);
                }

                AddSystemMessage("Confirmation is taking longer than usual, attempting to resend previous commands...");
                btnTryAgain.Visible = false;
            }
        
            // The title is rebuilt from the current name and keeps a leading unread marker if one
            // was there.
            if (this.Text.StartsWith("* "))
                this.Text = "* Chat: " + m_strName;
            else
                this.Text = "Chat: " + m_strName;
        }

        /// <summary>Sends the request to the visitor's page through the web chat server.</summary>
        public void SendRequest()
        {
            // Each call builds a new request with fresh handlers. Messages and commands go to the
            // chat manager, while page-change and timeout callbacks come back here. Both of those
            // callbacks call SendRequest again, so each timeout or page change produces a new
            // request.
            WebChatRequest oRequest = new WebChatRequest(GetRequestXML());
            oRequest.UserMsg += new WebChatRequest.OnUserMsg(m_oChatManager.UserControlMessage);
            oRequest.Command += new WebChatRequest.OnCommand(m_oChatManager.UserControlCommand);
            oRequest.PageChanged += new WebChatRequest.OnPageChanged(this.SetPageChanged);
            oRequest.Timeout += new WebChatRequest.OnTimeout(this.SetTimeout);
            oRequest.Send();
        }

        /// <summary>
        /// Marshals to the UI thread, shows btnTryAgain, posts a notice and re-sends the request.
        /// </summary>
        public void SetTimeout()
        {
            if (InvokeRequired)
                this.Invoke(new EmptyDelegate(SetTimeout));
            else
            {
                btnTryAgain.Visible = true;
                AddSystemMessage("Confirmation has not been received from the client, attempting to update client...");
        
                SendRequest();
        
                // The count is set directly rather than through SetAccepted, so Waiting reads true
                // while the input controls keep their current enabled state.
                m_nWaitCount = 2;
            }
        }

        /// <summary>
        /// Marshals to the UI thread, posts a notice whose wording depends on m_strPage, re-sends
        /// the request and then marks the chat accepted, which re-enables input.
        /// </summary>
        public void SetPageChanged()
        {
            if (InvokeRequired)
                this.Invoke(new EmptyDelegate(SetPageChanged));
            else
            {
                if (m_strPage == null)
                    AddSystemMessage("Client has performed an update prior to connection acceptance.");
                else
                    AddSystemMessage("Client has changed to a new page before connection acceptance.");

                SendRequest();

                SetAccepted(true);
            }                
        }

        public void WebChatWindowClosed()
        {
            if (InvokeRequired)
                this.Invoke(new EmptyDelegate(WebChatWindowClosed));
            else
            {
                // Once frozen, this window sends no further redirects, transfer refreshes or
                // SetAccepted changes.
                m_bFroze = true;

                ctlContentPages1.Visible = false;
            }
        }

        /// <summary>
        /// Asks the owner to send the "GetRemote" command for this chat.
        /// </summary>
        private void btnRemote_Click(object sender, EventArgs e)
        {
            if (CommandSent != null)
                CommandSent(this, "GetRemote");
        }

        private void btnContact_Click(object sender, EventArgs e)
        {
            // Right-aligns the panel (the size of its pages and buttons) with the "@" button:
            // 375 + 25 - 230 puts its left edge at 170.
            ctlContentPages1.Left = btnContact.Left + btnContact.Width - ctlContentPages1.Width;
            ctlContentPages1.BringToFront();
            ctlContentPages1.Visible = true;
        }

        private void btnFileSharing_Click(object sender, EventArgs e)
        {
            if (FileShareWindowRequest != null)
                FileShareWindowRequest(this);
        }

        /// <summary>
        /// Blocks the calling thread for two seconds before telling the manager that the transfer
        /// finished. bUpdate is passed through unchanged.
        /// </summary>
        public void FileTransferComplete(string strFileName, bool bUpdate)
        {
            Thread.Sleep(2000);
            
            if (m_oChatManager != null)
                m_oChatManager.FileTransferComplete(m_strID, strFileName, bUpdate);
        }

        /// <summary>
        /// Marshals to the UI thread, holds off this window's own typing notices for 19 seconds,
        /// and shows the contact's name as typing.
        /// </summary>
        public void SetTyping()
        {
            if (InvokeRequired)
                this.Invoke(new EmptyDelegate(SetTyping));
            else
            {
                m_dtLastTyping = DateTime.Now.AddSeconds(19);

                lblTyping.Text = m_strName + " is typing...";
            }
        }

        /// <summary>
        /// Asks the manager to refresh transfer status for this chat, and does nothing once the
        /// window is frozen.
        /// </summary>
        private void btnTryAgain_Click(object sender, EventArgs e)
        {
            if (m_oChatManager != null && !m_bFroze)
                m_oChatManager.RefreshTransferStatus(m_strID);
        }

        /// <summary>
        /// Rebuilt from the manager's current settings and this chat's ID on every send.
        /// </summary>
        private string GetRequestXML() { return clsWebChatRequestXML.Item(m_oChatManager.HiddenName, m_oChatManager.CompanyName, m_strID, m_oChatManager.XMLClientFolder); }

        private void txtChat_KeyDown(object sender, KeyEventArgs e)
        {
            // Copies only the selected text, as a plain string.
            if (e.Control == true && e.KeyCode == Keys.C)
                Clipboard.SetDataObject(txtChat.SelectedText);
        }

        private void txtChat_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Only link text ending in a backslash is handed to FindFile. Other links do nothing.
            if (e.LinkText.EndsWith(@"\"))
            {
                FindFile oFind = new FindFile(e.LinkText);
                oFind.FindAndClose();
            }
        }

        private void txtMessage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The menu opens only when the clipboard holds text. Paste is offered only while
                // the message box is enabled, and Tag records which box Copy and Paste act on.
                if (Clipboard.ContainsText())
                {
                    menuPaste.Visible = txtMessage.Enabled;
                    menuPaste.Enabled = txtMessage.Enabled;
                    contextMenuStrip1.Tag = txtMessage;
                    contextMenuStrip1.Show(txtMessage, e.Location);
                }
            }
        }

        private void txtChat_MouseDown(object sender, MouseEventArgs e)
        {

            // For the chat log the menu opens on every right-click, and Tag points Copy and Paste
            // at the log.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                menuPaste.Visible = txtChat.Enabled;
                menuPaste.Enabled = txtChat.Enabled;
                contextMenuStrip1.Tag = txtChat;
                contextMenuStrip1.Show(txtChat, e.Location);
            }
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            // Acts on the box that the last right-click stored in Tag.
            if (contextMenuStrip1.Tag != null)
            {
                RichTextBox rError = (RichTextBox)contextMenuStrip1.Tag;
                rError.Copy();
            }
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            if (contextMenuStrip1.Tag != null)
            {
                RichTextBox rError = (RichTextBox)contextMenuStrip1.Tag;
                rError.Paste();
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            menuCopy.Visible = (contextMenuStrip1.Tag != null);
            menuCopy.Enabled = (contextMenuStrip1.Tag != null);
            
            if (contextMenuStrip1.Tag != null)
            {
                RichTextBox rError = (RichTextBox)contextMenuStrip1.Tag;
                
                if (rError.SelectedText == "")
                    menuCopy.Enabled = false;
            }
            
            menuPaste.Visible = false;
            menuPaste.Enabled = false;
        }

        /// <summary>
        /// Focus is sent straight back to the message box, so keyboard input keeps going to the
        /// message being written.
        /// </summary>
        private void txtChat_Enter(object sender, EventArgs e)
        {
            txtMessage.Focus();
        }

        private void txtMessage_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes for any other reason, such as Windows shutting down or the owner closing, are not
        /// cancelled.
        /// </summary>
        private void frmChatWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user or programmatic close only hides the form, keeping its history and state for
            // reuse; clearing the flags ends both worker loops at their next check.
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
            {
                Hide();

                e.Cancel = true;
            }

            m_bFlash = false;
            m_bTyping = false;
        }

        private void LoadHistory()
        {
            List<clsMessageHistory.MessageEntry> oLog = m_oHistory.ReadMessageLog();

            foreach (clsMessageHistory.MessageEntry oMsg in oLog)
                AddText(oMsg.Message + "\r\n\r\n", oMsg.From, -1);
        }

        /// <summary>
        /// Each click toggles the log background between white and gainsboro. Any other colour
        /// flips to white.
        /// </summary>
        private void txtChat_Click(object sender, EventArgs e)
        {
            if (txtChat.BackColor == Color.White)
                txtChat.BackColor = Color.Gainsboro;
            else
                txtChat.BackColor = Color.White;
        }

        private void DisposeObjects()
        {
            if (m_oChatManager != null && !m_bFroze)
            {
                m_oChatManager.RemoveTransfers(m_strID + ":" + m_strStatusMessage);
                m_oChatManager.CommandSent(m_strID, "Disconnect");
                m_oChatManager.Kill();
                m_oChatManager = null;
            }

            if (Directory.Exists(m_strChatFilesFolder))
                Directory.Delete(m_strChatFilesFolder, true);
        }
    }
}
