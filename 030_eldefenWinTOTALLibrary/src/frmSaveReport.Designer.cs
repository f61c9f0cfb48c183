namespace eldefen.WinTOTAL.Library
{
	// The designer half of frmSaveReport: the controls its code uses.
	partial class frmSaveReport
	{
		private void InitializeComponent()
		{
			this.pnlSelectFolders = new eldefen.Common.Controls.HeaderPanel();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblHeading = new System.Windows.Forms.Label();
			this.pnlDescription = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtReportDescription = new System.Windows.Forms.TextBox();
			this.pnlFolders = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.folderTree1 = new eldefen.WinTOTAL.Controls.FolderTree();
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.SuspendLayout();
			this.ClientSize = new System.Drawing.Size(400, 360);
			// heading
			this.lblHeading.Font = new System.Drawing.Font("Segoe UI", 14.25F);
			this.lblHeading.Location = new System.Drawing.Point(8, 4);
			this.lblHeading.Size = new System.Drawing.Size(360, 30);
			this.lblHeading.Text = "Save Report";
			this.pnlHeader.Controls.Add(this.lblHeading);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Size = new System.Drawing.Size(400, 40);
			// report name
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "Report name:";
			this.txtReportDescription.Location = new System.Drawing.Point(110, 6);
			this.txtReportDescription.Name = "txtReportDescription";
			this.txtReportDescription.Size = new System.Drawing.Size(270, 20);
			this.txtReportDescription.TextChanged += new System.EventHandler(this.txtReportDescription_TextChanged);
			this.pnlDescription.Controls.Add(this.label1);
			this.pnlDescription.Controls.Add(this.txtReportDescription);
			this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDescription.Size = new System.Drawing.Size(400, 34);
			// folders
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.Size = new System.Drawing.Size(400, 20);
			this.label5.Text = "Save in folder:";
			this.folderTree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderTree1.Name = "folderTree1";
			this.folderTree1.AfterFolderSelected += new eldefen.WinTOTAL.Controls.FolderTree.FolderSelectedHandler(this.folderTree1_AfterFolderSelected);
			this.pnlFolders.Controls.Add(this.folderTree1);
			this.pnlFolders.Controls.Add(this.label5);
			this.pnlFolders.Name = "pnlFolders";
			// buttons: OK stays off until the name passes the filename check
			this.btnOK.Enabled = false;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.Text = "Save";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOK.Anchor = this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(224, 326);
			this.btnCancel.Location = new System.Drawing.Point(305, 326);
			this.pnlFolders.Dock = System.Windows.Forms.DockStyle.None;
			this.pnlFolders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlFolders.Location = new System.Drawing.Point(8, 80);
			this.pnlFolders.Size = new System.Drawing.Size(384, 236);
			// form
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pnlFolders);
			this.Controls.Add(this.pnlDescription);
			this.Controls.Add(this.pnlHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save Report";
			this.Load += new System.EventHandler(this.frmSaveReport_Load);
			this.ResumeLayout(false);
		}
	}
}
