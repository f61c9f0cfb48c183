/*
 * Form for one chat contact's shared-files folder, which is the chat files folder combined with
 * the contact ID. It lists that folder in a FileView, queues files chosen in an open dialog for
 * background sharing, and opens the folder on request. The m_bTransferUpdate flag holds the sync
 * state. ChatManager_IncomingFileTransferComplete sets it for a transfer addressed to this
 * account, and ChatManager_FileChanged clears it when the sync marker file arrives.
 * UpdateSyncStatus maps the flag and m_oState onto the status label and the Add Files button. A
 * FileSystemWatcher on the per-user Documents folder refreshes the view on changes, and
 * FileTransferComplete reports finished files to subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

using DevComponents.DotNetBar;
using eldefen.Common.Controls;
using SkySoftware.FileViewControl;
using Coversant.SoapBox;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// Summary description for frmFileSharing.
    /// </summary>
	internal class frmFileSharing : DevComponents.DotNetBar.Office2007Form
	{
        #region Member Variables	

        /// <summary>
        /// Raised by FileAdded and by ChatManager_FileChanged; the second argument is a file name
        /// or the sender's SoapBox ID, depending on the path taken.
        /// </summary>
        public event FileTransferCompleteDelegate	FileTransferComplete;
		/// <summary>
		/// Marker file name that ends a sync; a non-sync file is detected by a lowercase
		/// comparison, but ending a sync needs this exact case, so "Sync.txt" does neither.
		/// </summary>
		private const string SYNCFILE = "sync.txt";

        #endregion Member Variables 

		#region Private Components

		//========================================================================
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private eldefen.Common.Controls.GlassPanel glassPanel1;
		private eldefen.Common.Controls.GlassButton btnAddFiles;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label lblStatus;
		private SkySoftware.FileViewControl.FileView fileView1;
        private GlassButton btnView;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem menuThumbs;
        private ToolStripMenuItem menuTiles;
        private ToolStripMenuItem menuList;
        private ToolStripMenuItem menuDetails;
        /// <summary>
        /// Set up in InitializeComponent with SynchronizingObject = this, so Changed handlers run
        /// on the form's UI thread.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher1;
		#endregion

		private string						m_strID;
		/// <summary>
		/// The contact's folder, built in the constructor; both the FileView and the View button
		/// use it.
		/// </summary>
		private string						m_strDir;
		private string						m_strName;
		/// <summary>
		/// Holds either the last added file name or, during a sync, the sender's SoapBox ID.
		/// </summary>
		private string						m_strTransferFile;
		/// <summary>
		/// True from an incoming transfer until the sync marker arrives; while it is set, Add Files
		/// stays disabled.
		/// </summary>
		private bool						m_bTransferUpdate;
        private ctlState.OnlineState		m_oState;
		private clsChatManager				m_oChatManager;
		private clsSettings					m_oSettings;

		//========================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when called with disposing true.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		//========================================================================
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileSharing));
            this.glassPanel1 = new eldefen.Common.Controls.GlassPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.fileView1 = new SkySoftware.FileViewControl.FileView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuThumbs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.menuList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.btnView = new eldefen.Common.Controls.GlassButton();
            this.btnAddFiles = new eldefen.Common.Controls.GlassButton();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.glassPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // glassPanel1
            // 
            this.glassPanel1.ColorA = System.Drawing.Color.White;
            this.glassPanel1.ColorB = System.Drawing.Color.LightBlue;
            this.glassPanel1.Controls.Add(this.lblStatus);
            this.glassPanel1.Controls.Add(this.lblName);
            resources.ApplyResources(this.glassPanel1, "glassPanel1");
            this.glassPanel1.Gradient = 90;
            this.glassPanel1.Name = "glassPanel1";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "All Files(*.*)|*.*";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Choose Files";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // fileView1
            // 
            this.fileView1.AllowDragDrop = true;
            resources.ApplyResources(this.fileView1, "fileView1");
            this.fileView1.ContextMenuStrip = this.contextMenuStrip1;
            this.fileView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.fileView1.Directory = "";
            this.fileView1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.fileView1.IconAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.fileView1.IconSize = SkySoftware.FileViewControl.FileViewIconSize.Medium;
            this.fileView1.Name = "fileView1";
            this.fileView1.ViewMode = SkySoftware.FileViewControl.FileViewMode.Thumbnails;
            this.fileView1.BeforeFill += new System.EventHandler(this.fileView1_BeforeFill);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuThumbs,
            this.menuTiles,
            this.menuList,
            this.menuDetails});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // menuThumbs
            // 
            this.menuThumbs.Image = global::eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.fileViewThumbnails;
            this.menuThumbs.Name = "menuThumbs";
            resources.ApplyResources(this.menuThumbs, "menuThumbs");
            this.menuThumbs.Click += new System.EventHandler(this.menuThumbs_Click);
            // 
            // menuTiles
            // 
            this.menuTiles.Image = global::eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.fileViewTiles;
            this.menuTiles.Name = "menuTiles";
            resources.ApplyResources(this.menuTiles, "menuTiles");
            this.menuTiles.Click += new System.EventHandler(this.menuTiles_Click);
            // 
            // menuList
            // 
            this.menuList.Image = global::eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.fileViewList;
            this.menuList.Name = "menuList";
            resources.ApplyResources(this.menuList, "menuList");
            this.menuList.Click += new System.EventHandler(this.menuList_Click);
            // 
            // menuDetails
            // 
            this.menuDetails.Image = global::eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.fileViewDetails;
            this.menuDetails.Name = "menuDetails";
            resources.ApplyResources(this.menuDetails, "menuDetails");
            this.menuDetails.Click += new System.EventHandler(this.menuDetails_Click);
            // 
            // btnView
            // 
            this.btnView.Base = System.Drawing.Color.Navy;
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Base = System.Drawing.Color.Navy;
            resources.ApplyResources(this.btnAddFiles, "btnAddFiles");
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            // 
            // frmFileSharing
            // 
            this.AcceptButton = this.btnAddFiles;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.fileView1);
            this.Controls.Add(this.glassPanel1);
            this.Controls.Add(this.btnAddFiles);
            this.Name = "frmFileSharing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFileSharing_FormClosing);
            this.Load += new System.EventHandler(this.frmFileSharing_Load);
            this.glassPanel1.ResumeLayout(false);
            this.glassPanel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        private delegate void   PercentUpdateDelegate(int nPercent, Coversant.SoapBox.Core.Bytestreams.BytestreamDataDirection dir);
        /// <summary>
        /// Wraps parameterless calls passed to Invoke so they run on the UI thread.
        /// </summary>
        private delegate void   EmptyDelegate();

        /// <summary>
        /// bUpdate carries the value of m_bTransferUpdate at the moment the event is raised.
        /// </summary>
        public delegate void FileTransferCompleteDelegate(frmFileSharing sender, string strFileName, bool bUpdate);

		#region Public Methods
		//========================================================================
		// frmFileSharing
		//
		// This method handles the constructor.
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		internal frmFileSharing(string strName, string strID, string strChatFilesFolder, clsChatManager oChatManager, clsSettings oSettings)
		{
			// Controls must exist before State or Load touch lblStatus and btnAddFiles.
			InitializeComponent();
            this.TopMost = true;
			m_strID = strID;
            // For example, folder "C:\Chat" and ID "42" give "C:\Chat\42".
            m_strDir = Path.Combine( strChatFilesFolder, m_strID );
			m_strName = strName;
			m_oChatManager = oChatManager;
            m_oSettings = oSettings;
            this.KeyPreview = true;
		}

        public string ChatID
        {
            get { return m_strID; }
        }

        /// <summary>
        /// This property is set-only. Offline and Blocked disable Add Files here, Online re-enables
        /// it when no sync is running, and Away leaves it as is; UpdateSyncStatus also sets it.
        /// </summary>
        public ctlState.OnlineState State
        {
            set
            {
                m_oState = value;
                switch(m_oState)
                {
                    case ctlState.OnlineState.Online:
                        lblStatus.Text = eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.Online;
                        this.btnAddFiles.Enabled = !this.m_bTransferUpdate;
                        break;
                    case ctlState.OnlineState.Away:
                        lblStatus.Text = "Away";
                        break;
                    case ctlState.OnlineState.Offline:
                        lblStatus.Text = eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.Offline;
                        this.btnAddFiles.Enabled = false;
                        break;
                    case ctlState.OnlineState.Blocked:
                        lblStatus.Text = "Blocked";
                        this.btnAddFiles.Enabled = false;
                        break;
                }
            }
        }
        #endregion //Public Methods

        #region Events Handling

		//========================================================================
		// ChatManager_FileChanged
		//
		// This event is fired whenever a new file is added to our synchronized folder
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		private void ChatManager_FileChanged(string strFile, string strDir)
		{
            // Path of a file with the same name in this contact's folder.
            string strMyFile =  Path.Combine(m_strDir, strFile);

            // Directories are compared case-insensitively, so "C:\Chat\42" matches "c:\chat\42";
            // only then is an existing local copy deleted.
            if (m_strDir.ToLower() == strDir.ToLower() &&
				File.Exists(strMyFile))
			{
				File.Delete(strMyFile);
			}

            // A non-marker file outside a sync counts as a new file; Invoke runs FileAdded on the
            // UI thread and blocks until it returns.
            if( !m_bTransferUpdate && strFile.ToLower() != SYNCFILE )
            {
                this.m_strTransferFile = strFile;
                this.Invoke(new EmptyDelegate(delegate { FileAdded(strFile); }));
            }

            // The marker ends a sync: the event gets the sender ID stored earlier with bUpdate
            // still true, and the flag is cleared before the status refresh so the label and
            // button leave the Syncing state.
            if( strFile == SYNCFILE && this.m_bTransferUpdate )
            {
                if( this.FileTransferComplete != null && m_strTransferFile != null )
                    FileTransferComplete( this, m_strTransferFile, this.m_bTransferUpdate );

                m_bTransferUpdate = false;
                this.Invoke(new EmptyDelegate(UpdateSyncStatus));
            }
        }

		private void ChatManager_IncomingFileTransferComplete( Coversant.SoapBox.Core.Message.ChatMessagePacket p )
        {
            // A second transfer arriving during a sync is ignored, so the stored sender ID is not
            // overwritten.
            if( !m_bTransferUpdate )
            {
                // Compares the recipient with this account case-insensitively; transfers addressed
                // to anyone else start no sync.
                if(p.To.ToSoapBoxID().ToLower() == clsISession.AccountName.ToSoapBoxID().ToLower() )
                {
                	// This ID, not a file name, is what FileTransferComplete receives when the
                	// marker arrives.
                	this.m_strTransferFile = p.From.ToSoapBoxID();
                    this.m_bTransferUpdate = true;
                    UpdateSyncStatus();
                }
            }
        }
		//========================================================================
		// frmFileSharing_Load
		//
		// This event is fired when the form is loaded for the first time
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
        private void frmFileSharing_Load(object sender, System.EventArgs e)
        {
            // The per-user application data folder plus a fixed subpath, built by string
            // concatenation with backslashes.
            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\eldefen\\XSitesDesktop\\Documents";
            Common.Debug.EventLog.WriteEvent( strPath, Common.Debug.EventType.Information );
            // Setting Path re-targets a watcher that was already enabled in InitializeComponent;
            // the folder has to exist.
            Directory.CreateDirectory(strPath);
            fileSystemWatcher1.Path = strPath;
			// Sets the label and button from m_oState before the form is shown.
			UpdateSyncStatus();
			lblName.Text = m_strName;
			// Fill raises BeforeFill, which points the view at m_strDir before listing.
			fileView1.Fill();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.lblStatus.ForeColor = Color.Navy;
		}

		private void PercentUpdate(int nPercent, Coversant.SoapBox.Core.Bytestreams.BytestreamDataDirection dir)
		{
		}

		private void ChatManager_FileData(Coversant.SoapBox.Core.Bytestreams.PercentCompleteDataEventArgs e)
		{
			PercentUpdate(e.Percentage, e.Direction);
		}

		//========================================================================
		// btnAddFiles_Click
		//
		// This event is fired whenever the "Add Files" button is clicked.  In here is a call to 
		// OpenFile dialog.
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		private void btnAddFiles_Click(object sender, System.EventArgs e)
		{
			// The chosen files are handled in openFileDialog1_FileOk, not after this call.
			openFileDialog1.ShowDialog(this);
		}

		//========================================================================
		// openFileDialog1_FileOk
		//
		// This event fires whenever a user has chosen a file and hits "Ok" on the "Open File" dialog.  
		// out file type filters do not apply here, files chosen through this dialog are EVERYTHING.
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Multiselect is on, so every selected file is queued under this contact's ID.
			foreach(string s in this.openFileDialog1.FileNames)			
					Coversant.SoapBox.Core.DefaultFileSharingAdapterWrapper.QueueFileForBackground( this.m_strID,s,true );
		}

		//========================================================================
		// frmFileSharing_FormClosing
		//
		// This event is fired when the form is closing in the event that a user clicks the control Box ("x").
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		private void frmFileSharing_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		//========================================================================
		// UpdateSyncStatus
		//
		// This method handles updating the status of the file sharing parter.
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		private void UpdateSyncStatus()
		{
            try
            {
                // Offline and Blocked win over every other state. They return early so a sync in
                // progress cannot re-enable Add Files.
                if( m_oState == ctlState.OnlineState.Offline || m_oState == ctlState.OnlineState.Blocked )
                {
                    lblStatus.Text = m_oState == ctlState.OnlineState.Blocked ? "Blocked" : eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.Offline;
                    this.btnAddFiles.Enabled = false;
                    return;
                }

                // For example, Online while syncing shows "Syncing..." with the button disabled,
                // and Away with no sync shows "Away" with the button enabled.
                if( this.m_bTransferUpdate )
                {
                    lblStatus.Text = "Syncing...";
                    this.btnAddFiles.Enabled = false;
                }
                else
                {
                    lblStatus.Text = m_oState == ctlState.OnlineState.Away ? "Away" : eldefen.XSitesDesktop.Plugins.Chat.Properties.Resources.Online;
                    this.btnAddFiles.Enabled = true;
                }
            }
            catch
            {
            }
		}

		//========================================================================
		// FileAdded
		//
		// This method handles the situation where a new file has been added to our synchronized directory
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		private void FileAdded( string strFile )
		{
            // When reached from ChatManager_FileChanged, the flag is false, because that path runs
            // only outside a sync.
            if( this.FileTransferComplete != null )
                this.FileTransferComplete( this, strFile, this.m_bTransferUpdate );
		}

		private void btnView_Click(object sender, System.EventArgs e)
		{
			// Opens the contact's folder, not the watched Documents folder.
			eldefen.XSitesDesktop.Common.Applicationx.OpenFolder(m_strDir);
		}

		/// <summary>
		/// Each of the four menu handlers sets the view mode directly on the FileView control.
		/// </summary>
		private void menuThumbs_Click(object sender, System.EventArgs e)
		{
			this.fileView1.ViewMode = SkySoftware.FileViewControl.FileViewMode.Thumbnails;
		}

		private void menuTiles_Click(object sender, System.EventArgs e)
		{
			this.fileView1.ViewMode = SkySoftware.FileViewControl.FileViewMode.Tiled;
		}

		private void menuList_Click(object sender, System.EventArgs e)
		{
			this.fileView1.ViewMode = SkySoftware.FileViewControl.FileViewMode.List;
		}

		private void menuDetails_Click(object sender, System.EventArgs e)
		{
			this.fileView1.ViewMode = SkySoftware.FileViewControl.FileViewMode.Details;
		}

        /// <summary>
        /// A change in the watched Documents folder refills the view, and BeforeFill re-targets the
        /// refill to m_strDir.
        /// </summary>
        private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
        {
            this.fileView1.Fill();
        }

        private void fileView1_BeforeFill(object sender, EventArgs e)
        {
            // The view lists this contact's folder.
            fileView1.Directory = m_strDir;
        }

        private void fileView1_FileViewDragStart(object sender, FileViewDragStartEventArgs e)
        {

        }

        private void fileView1_FileViewDragOver(object sender, FileViewDragOverEventArgs e)
        {
            e.x.Effect = DragDropEffects.Copy;
        }

        private void fileView1_FileViewDragDrop(object sender, FileViewDragDropEventArgs e)
        {
        }
        #endregion Events Handling
    }
}
