namespace eldefen.WinTOTAL.Library
{
    partial class frmReportAttachments
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new eldefen.Common.Controls.HeaderPanel();
            this.lblHeading = new System.Windows.Forms.Label();
            this.dgReportAttachments = new System.Windows.Forms.DataGridView();
            this.Type = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Extract = new System.Windows.Forms.DataGridViewImageColumn();
            this.Image = new System.Windows.Forms.DataGridViewImageColumn();
            this.lblSigned = new System.Windows.Forms.Label();
            this.txText = new TXTextControl.TextControl();
            this.btnAdd = new eldefen.Common.Controls.GlassButton();
            this.btnClose = new eldefen.Common.Controls.GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgReportAttachments)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            //
            // lblHeading
            //
            this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(560, 28);
            this.lblHeading.Text = "Files attached to the report";
            this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // Type
            //
            this.Type.HeaderText = "";
            this.Type.Name = "Type";
            this.Type.ValuesAreIcons = true;
            this.Type.Width = 24;
            //
            // ColName
            //
            this.ColName.HeaderText = "Name";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            //
            // ColSize
            //
            this.ColSize.HeaderText = "Size";
            this.ColSize.Name = "ColSize";
            this.ColSize.ReadOnly = true;
            this.ColSize.Width = 80;
            //
            // FileDateTime
            //
            this.FileDateTime.HeaderText = "Modified";
            this.FileDateTime.Name = "FileDateTime";
            this.FileDateTime.ReadOnly = true;
            //
            // Extract
            //
            this.Extract.HeaderText = "";
            this.Extract.Name = "Extract";
            this.Extract.Width = 24;
            //
            // Image
            //
            this.Image.HeaderText = "";
            this.Image.Name = "Image";
            this.Image.Width = 24;
            //
            // dgReportAttachments
            //
            this.dgReportAttachments.AllowUserToAddRows = false;
            this.dgReportAttachments.AllowUserToDeleteRows = false;
            this.dgReportAttachments.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgReportAttachments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.Type, this.ColName, this.ColSize, this.FileDateTime, this.Extract, this.Image });
            this.dgReportAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgReportAttachments.MultiSelect = false;
            this.dgReportAttachments.Name = "dgReportAttachments";
            this.dgReportAttachments.RowHeadersVisible = false;
            this.dgReportAttachments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgReportAttachments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgReportAttachments_CellContentClick);
            this.dgReportAttachments.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgReportAttachments_CellContentDoubleClick);
            this.dgReportAttachments.SelectionChanged += new System.EventHandler(this.dgReportAttachments_SelectionChanged);
            this.dgReportAttachments.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgReportAttachments_CellFormatting);
            //
            // lblSigned
            //
            this.lblSigned.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSigned.Name = "lblSigned";
            this.lblSigned.Size = new System.Drawing.Size(560, 22);
            this.lblSigned.Text = "Attached files are saved in the report.";
            //
            // txText
            //
            this.txText.Name = "txText";
            this.txText.Visible = false;
            this.txText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txText_KeyPress);
            //
            // pnlMain
            //
            this.pnlMain.Controls.Add(this.dgReportAttachments);
            this.pnlMain.Controls.Add(this.lblSigned);
            this.pnlMain.Controls.Add(this.lblHeading);
            this.pnlMain.Controls.Add(this.txText);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(560, 260);
            this.pnlMain.Text = "Report Attachments";
            //
            // btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(8, 268);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 28);
            this.btnAdd.Text = "Add...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(452, 268);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmReportAttachments
            //
            this.ClientSize = new System.Drawing.Size(560, 304);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "frmReportAttachments";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Attachments";
            ((System.ComponentModel.ISupportInitialize)(this.dgReportAttachments)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The type column's values are the files' icons: they are shown as their bitmaps (Mono's image cell draws
        /// images only).
        /// </summary>
        private void dgReportAttachments_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            System.Drawing.Icon icon = e.Value as System.Drawing.Icon;
            if (icon != null)
            {
                e.Value = icon.ToBitmap();
                e.FormattingApplied = true;
            }
        }
    }

    /// <summary>The shell's description of a file (SHGetFileInfo): its icon handle, icon index, attributes, name and type.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public struct SHFILEINFO
    {
        public System.IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
