namespace eldefen.XSitesDesktop.Plugins.Chat
{
    partial class frmChatWindow
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChatWindow));
            this.glassPanel1 = new eldefen.Common.Controls.GlassPanel();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.btnFileSharing = new eldefen.Common.Controls.GlassButton();
            this.lblName = new System.Windows.Forms.Label();
            this.lblOnline = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnSend = new eldefen.Common.Controls.GlassButton();
            this.pnlChat = new System.Windows.Forms.Panel();
            this.txtChat = new System.Windows.Forms.RichTextBox();
            this.pnlMsg = new System.Windows.Forms.Panel();
            this.txtMessage = new System.Windows.Forms.RichTextBox();
            this.btnRemote = new eldefen.Common.Controls.GlassButton();
            this.btnContact = new eldefen.Common.Controls.GlassButton();
            this.lblWaiting = new System.Windows.Forms.Label();
            this.ctlContentPages1 = new eldefen.XSitesDesktop.Plugins.Chat.ctlContentPages();
            this.lblPage = new System.Windows.Forms.Label();
            this.lblTyping = new System.Windows.Forms.Label();
            this.btnTryAgain = new eldefen.Common.Controls.GlassButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.glassPanel1.SuspendLayout();
            this.pnlChat.SuspendLayout();
            this.pnlMsg.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // glassPanel1
            // 
            this.glassPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.glassPanel1.Colour = eldefen.Common.Controls.GlassPanel.ColourScheme.Grey;
            this.glassPanel1.Controls.Add(this.lblCurrent);
            this.glassPanel1.Controls.Add(this.btnFileSharing);
            this.glassPanel1.Controls.Add(this.lblName);
            this.glassPanel1.Controls.Add(this.lblOnline);
            this.glassPanel1.Controls.Add(this.lblStatus);
            this.glassPanel1.Controls.Add(this.lblMessage);
            this.glassPanel1.Controls.Add(this.btnSend);
            this.glassPanel1.Controls.Add(this.pnlChat);
            this.glassPanel1.Controls.Add(this.pnlMsg);
            this.glassPanel1.Controls.Add(this.btnRemote);
            this.glassPanel1.Controls.Add(this.btnContact);
            this.glassPanel1.Controls.Add(this.lblWaiting);
            this.glassPanel1.Controls.Add(this.ctlContentPages1);
            this.glassPanel1.Controls.Add(this.lblPage);
            this.glassPanel1.Controls.Add(this.lblTyping);
            this.glassPanel1.Controls.Add(this.btnTryAgain);
            this.glassPanel1.CornerShape = eldefen.Common.Controls.GlassPanel.GlassPanelShape.Rounded;
            this.glassPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.glassPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glassPanel1.Location = new System.Drawing.Point(0, 0);
            this.glassPanel1.Name = "glassPanel1";
            this.glassPanel1.Physics.FooterColor = System.Drawing.Color.Empty;
            this.glassPanel1.Physics.FooterHeight = 0F;
            this.glassPanel1.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.glassPanel1.Physics.HeaderHeight = 0F;
            this.glassPanel1.Size = new System.Drawing.Size(492, 460);
            this.glassPanel1.TabIndex = 15;
            // 
            // lblCurrent
            // 
            this.lblCurrent.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrent.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblCurrent.Location = new System.Drawing.Point(8, 118);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(256, 17);
            this.lblCurrent.TabIndex = 36;
            this.lblCurrent.Text = "Current Page:  Unknown";
            this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFileSharing
            // 
            this.btnFileSharing.Colour = eldefen.Common.Controls.GlassButton.ColourScheme.Orange;
            this.btnFileSharing.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileSharing.FocusCuesEnabled = false;
            this.btnFileSharing.FreezeBackground = false;
            this.btnFileSharing.Location = new System.Drawing.Point(271, 0);
            this.btnFileSharing.Name = "btnFileSharing";
            this.btnFileSharing.Physics.FooterColor = System.Drawing.Color.Empty;
            this.btnFileSharing.Physics.FooterHeight = 0F;
            this.btnFileSharing.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.btnFileSharing.Physics.HeaderHeight = 0F;
            this.btnFileSharing.Size = new System.Drawing.Size(106, 23);
            this.btnFileSharing.TabIndex = 30;
            this.btnFileSharing.Text = "Resend All Files";
            this.btnFileSharing.TextAlignment = System.Drawing.StringAlignment.Center;
            this.btnFileSharing.Click += new System.EventHandler(this.btnFileSharing_Click);
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblName.Location = new System.Drawing.Point(4, 2);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(259, 21);
            this.lblName.TabIndex = 26;
            this.lblName.Text = "Unknown";
            // 
            // lblOnline
            // 
            this.lblOnline.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOnline.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblOnline.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblOnline.Location = new System.Drawing.Point(4, 20);
            this.lblOnline.Name = "lblOnline";
            this.lblOnline.Size = new System.Drawing.Size(91, 13);
            this.lblOnline.TabIndex = 27;
            this.lblOnline.Text = "Located:";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblStatus.Location = new System.Drawing.Point(4, 34);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(258, 43);
            this.lblStatus.TabIndex = 28;
            this.lblStatus.Text = "Online";
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblMessage.Location = new System.Drawing.Point(6, 132);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(256, 17);
            this.lblMessage.TabIndex = 25;
            this.lblMessage.Text = "Message:";
            // 
            // btnSend
            // 
            this.btnSend.Colour = eldefen.Common.Controls.GlassButton.ColourScheme.Orange;
            this.btnSend.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSend.Enabled = false;
            this.btnSend.FocusCuesEnabled = false;
            this.btnSend.FreezeBackground = false;
            this.btnSend.Location = new System.Drawing.Point(395, 430);
            this.btnSend.Name = "btnSend";
            this.btnSend.Physics.FooterColor = System.Drawing.Color.Empty;
            this.btnSend.Physics.FooterHeight = 0F;
            this.btnSend.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.btnSend.Physics.HeaderHeight = 0F;
            this.btnSend.Size = new System.Drawing.Size(92, 23);
            this.btnSend.TabIndex = 24;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // pnlChat
            // 
            this.pnlChat.BackColor = System.Drawing.Color.White;
            this.pnlChat.Controls.Add(this.txtChat);
            this.pnlChat.Location = new System.Drawing.Point(3, 248);
            this.pnlChat.Name = "pnlChat";
            this.pnlChat.Padding = new System.Windows.Forms.Padding(2);
            this.pnlChat.Size = new System.Drawing.Size(484, 178);
            this.pnlChat.TabIndex = 21;
            // 
            // txtChat
            // 
            this.txtChat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtChat.ContextMenuStrip = this.contextMenuStrip1;
            this.txtChat.DetectUrls = false;
            this.txtChat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtChat.Location = new System.Drawing.Point(2, 2);
            this.txtChat.Name = "txtChat";
            this.txtChat.ReadOnly = true;
            this.txtChat.Size = new System.Drawing.Size(480, 174);
            this.txtChat.TabIndex = 0;
            this.txtChat.Text = "";
            this.txtChat.Enter += new System.EventHandler(this.txtChat_Enter);
            this.txtChat.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtChat_LinkClicked);
            this.txtChat.Click += new System.EventHandler(this.txtChat_Click);
            this.txtChat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtChat_MouseDown);
            this.txtChat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChat_KeyDown);
            // 
            // pnlMsg
            // 
            this.pnlMsg.BackColor = System.Drawing.Color.White;
            this.pnlMsg.Controls.Add(this.txtMessage);
            this.pnlMsg.Location = new System.Drawing.Point(3, 150);
            this.pnlMsg.Name = "pnlMsg";
            this.pnlMsg.Padding = new System.Windows.Forms.Padding(2);
            this.pnlMsg.Size = new System.Drawing.Size(484, 72);
            this.pnlMsg.TabIndex = 22;
            // 
            // txtMessage
            // 
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.Location = new System.Drawing.Point(2, 2);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(480, 68);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.Text = "";
            this.txtMessage.Enter += new System.EventHandler(this.txtMessage_Enter);
            this.txtMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMessage_KeyDown);
            this.txtMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtMessage_MouseDown);
            // 
            // btnRemote
            // 
            this.btnRemote.Colour = eldefen.Common.Controls.GlassButton.ColourScheme.Grey;
            this.btnRemote.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRemote.FocusCuesEnabled = false;
            this.btnRemote.FreezeBackground = false;
            this.btnRemote.Location = new System.Drawing.Point(401, 0);
            this.btnRemote.Name = "btnRemote";
            this.btnRemote.Physics.FooterColor = System.Drawing.Color.Empty;
            this.btnRemote.Physics.FooterHeight = 0F;
            this.btnRemote.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.btnRemote.Physics.HeaderHeight = 0F;
            this.btnRemote.Size = new System.Drawing.Size(85, 23);
            this.btnRemote.TabIndex = 29;
            this.btnRemote.Text = "Remote";
            this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
            // 
            // btnContact
            // 
            this.btnContact.Colour = eldefen.Common.Controls.GlassButton.ColourScheme.Grey;
            this.btnContact.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnContact.FocusCuesEnabled = false;
            this.btnContact.FreezeBackground = false;
            this.btnContact.Location = new System.Drawing.Point(375, 0);
            this.btnContact.Name = "btnContact";
            this.btnContact.Physics.FooterColor = System.Drawing.Color.Empty;
            this.btnContact.Physics.FooterHeight = 0F;
            this.btnContact.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.btnContact.Physics.HeaderHeight = 0F;
            this.btnContact.Size = new System.Drawing.Size(25, 23);
            this.btnContact.TabIndex = 31;
            this.btnContact.Text = "@";
            this.btnContact.Click += new System.EventHandler(this.btnContact_Click);
            // 
            // lblWaiting
            // 
            this.lblWaiting.BackColor = System.Drawing.Color.Transparent;
            this.lblWaiting.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblWaiting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblWaiting.Location = new System.Drawing.Point(5, 213);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(483, 34);
            this.lblWaiting.TabIndex = 30;
            this.lblWaiting.Text = "Waiting For Confirmation";
            this.lblWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlContentPages1
            // 
            this.ctlContentPages1.Location = new System.Drawing.Point(361, 61);
            this.ctlContentPages1.Name = "ctlContentPages1";
            this.ctlContentPages1.Size = new System.Drawing.Size(230, 139);
            this.ctlContentPages1.TabIndex = 32;
            this.ctlContentPages1.CancelClicked += new eldefen.XSitesDesktop.Plugins.Chat.ctlContentPages.CancelClickedDelegate(this.ctlContentPages1_CancelClicked);
            this.ctlContentPages1.RedirectClicked += new eldefen.XSitesDesktop.Plugins.Chat.ctlContentPages.RedirectClickedDelegate(this.ctlContentPages1_RedirectClicked);
            // 
            // lblPage
            // 
            this.lblPage.BackColor = System.Drawing.Color.Transparent;
            this.lblPage.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPage.Location = new System.Drawing.Point(8, 84);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(256, 17);
            this.lblPage.TabIndex = 20;
            this.lblPage.Text = "Requested Page:  Unknown";
            this.lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTyping
            // 
            this.lblTyping.BackColor = System.Drawing.Color.Transparent;
            this.lblTyping.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblTyping.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTyping.Location = new System.Drawing.Point(8, 434);
            this.lblTyping.Name = "lblTyping";
            this.lblTyping.Size = new System.Drawing.Size(387, 17);
            this.lblTyping.TabIndex = 23;
            this.lblTyping.Text = "Typing";
            // 
            // btnTryAgain
            // 
            this.btnTryAgain.Colour = eldefen.Common.Controls.GlassButton.ColourScheme.Green;
            this.btnTryAgain.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTryAgain.FocusCuesEnabled = false;
            this.btnTryAgain.FreezeBackground = false;
            this.btnTryAgain.Location = new System.Drawing.Point(351, 0);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.Physics.FooterColor = System.Drawing.Color.Empty;
            this.btnTryAgain.Physics.FooterHeight = 0F;
            this.btnTryAgain.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.btnTryAgain.Physics.HeaderHeight = 0F;
            this.btnTryAgain.Size = new System.Drawing.Size(48, 23);
            this.btnTryAgain.TabIndex = 37;
            this.btnTryAgain.Text = "1';";
            this.btnTryAgain.Visible = false;
            this.btnTryAgain.Click += new System.EventHandler(this.btnTryAgain_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopy,
            this.menuPaste});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(104, 48);
            this.contextMenuStrip1.Text = "Context Menu";
            // 
            // menuCopy
            // 
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.Size = new System.Drawing.Size(152, 22);
            this.menuCopy.Text = "Copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.Size = new System.Drawing.Size(152, 22);
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // frmChatWindow
            // 
            this.AcceptButton = this.btnSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnRemote;
            this.ClientSize = new System.Drawing.Size(492, 460);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.glassPanel1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(500, 360);
            this.Name = "frmChatWindow";
            this.Text = "Chat Window";
            this.Activated += new System.EventHandler(this.frmChatWindow_Activated);
            this.Load += new System.EventHandler(this.frmChatWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChatWindow_FormClosing);
            this.Resize += new System.EventHandler(this.frmChatWindow_Resize);
            this.glassPanel1.ResumeLayout(false);
            this.pnlChat.ResumeLayout(false);
            this.pnlMsg.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private eldefen.Common.Controls.GlassPanel glassPanel1;
        private eldefen.Common.Controls.GlassButton btnFileSharing;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblOnline;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblMessage;
        private eldefen.Common.Controls.GlassButton btnSend;
        private System.Windows.Forms.Panel pnlChat;
        private System.Windows.Forms.RichTextBox txtChat;
        private System.Windows.Forms.Panel pnlMsg;
        private System.Windows.Forms.RichTextBox txtMessage;
        private eldefen.Common.Controls.GlassButton btnRemote;
        private eldefen.Common.Controls.GlassButton btnContact;
        private System.Windows.Forms.Label lblWaiting;
        private ctlContentPages ctlContentPages1;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblTyping;
        private eldefen.Common.Controls.GlassButton btnTryAgain;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuCopy;
        private System.Windows.Forms.ToolStripMenuItem menuPaste;
    }
}
