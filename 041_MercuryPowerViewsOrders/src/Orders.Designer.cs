namespace Mercury.PowerViews.Orders
{
    partial class Orders
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFolders = new eldefen.Common.Controls.HeaderPanel();
            this.pnlOrders = new eldefen.Common.Controls.HeaderPanel();
            this.ftFolders = new Mercury.Library.Controls.FolderTree();
            this.tbOrders = new DevComponents.DotNetBar.Bar();
            this.biRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.biAddStatus = new DevComponents.DotNetBar.ButtonItem();
            this.biComplete = new DevComponents.DotNetBar.ButtonItem();
            this.biDelete = new DevComponents.DotNetBar.ButtonItem();
            this.dgvOrders = new Mercury.Library.Controls.alaDataGridView();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem();
            this.orderPreviewPane = new Mercury.Orders.Controls.OrderPreviewPane();
            this.biRestore = new DevComponents.DotNetBar.ButtonItem();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timerRefreshOrders = new System.Windows.Forms.Timer(this.components);
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.lblFind = new System.Windows.Forms.Label();
            this.pnlSearchOptions = new System.Windows.Forms.Panel();
            this.rbSearchContains = new System.Windows.Forms.RadioButton();
            this.rbSearchStartsWith = new System.Windows.Forms.RadioButton();
            this.cboSearchPlaced = new System.Windows.Forms.ComboBox();
            this.cboSearchInField = new System.Windows.Forms.ComboBox();
            this.lblSearchPlaced = new System.Windows.Forms.Label();
            this.lblSearchInField = new System.Windows.Forms.Label();
            this.shadowlineFolders = new eldefen.Common.Controls.ShadowLine();
            this.picSearchConfigure = new System.Windows.Forms.PictureBox();
            this.picSearch = new System.Windows.Forms.PictureBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.biDeliver = new DevComponents.DotNetBar.ButtonItem();
            this.biExport = new DevComponents.DotNetBar.ButtonItem();
            this.biPrint = new DevComponents.DotNetBar.ButtonItem();
            this.ttSearchOptions = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFirstLink = new System.Windows.Forms.Label();
            this.lblSecondLink = new System.Windows.Forms.Label();
            this.lblThirdLink = new System.Windows.Forms.Label();
            this.pbFirst = new Mercury.Library.Controls.DisablablePictureBox();
            this.pbPrevious = new Mercury.Library.Controls.DisablablePictureBox();
            this.pbNext = new Mercury.Library.Controls.DisablablePictureBox();
            this.pbLast = new Mercury.Library.Controls.DisablablePictureBox();
            this.lblPagingNumber = new DevComponents.DotNetBar.LabelItem();
            this.lblCurrentPage = new DevComponents.DotNetBar.LabelItem();
            this.lblOf = new DevComponents.DotNetBar.LabelItem();
            this.lblTotalPages = new DevComponents.DotNetBar.LabelItem();
            this.shadowLine2 = new eldefen.Common.Controls.ShadowLine();
            this.biUpdateClient = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFolders
            // 
            this.pnlFolders.Controls.Add(this.ftFolders);
            this.pnlFolders.Controls.Add(this.shadowlineFolders);
            this.pnlFolders.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFolders.Name = "pnlFolders";
            this.pnlFolders.Width = 220;
            // 
            // ftFolders
            // 
            this.ftFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ftFolders.Name = "ftFolders";
            this.ftFolders.AfterFolderSelected += this.ftFolders_AfterFolderSelected;
            // 
            // shadowlineFolders
            // 
            this.shadowlineFolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.shadowlineFolders.Name = "shadowlineFolders";
            // 
            // pnlOrders
            // 
            this.pnlOrders.Controls.Add(this.dgvOrders);
            this.pnlOrders.Controls.Add(this.orderPreviewPane);
            this.pnlOrders.Controls.Add(this.tableLayoutPanel1);
            this.pnlOrders.Controls.Add(this.shadowLine2);
            this.pnlOrders.Controls.Add(this.pnlSearch);
            this.pnlOrders.Controls.Add(this.tbOrders);
            this.pnlOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrders.Name = "pnlOrders";
            // 
            // tbOrders
            // 
            this.tbOrders.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbOrders.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biRefresh,
            this.biAddStatus,
            this.biComplete,
            this.biUpdateClient,
            this.biDelete,
            this.biRestore,
            this.biPrint,
            this.biExport,
            this.biDeliver,
            this.lblPagingNumber,
            this.lblCurrentPage,
            this.lblOf,
            this.lblTotalPages});
            this.tbOrders.Name = "tbOrders";
            this.tbOrders.Height = 26;
            // 
            // biRefresh
            // 
            this.biRefresh.Name = "biRefresh";
            this.biRefresh.Text = "Refresh";
            this.biRefresh.Click += new System.EventHandler(this.biRefresh_Click);
            // 
            // biAddStatus
            // 
            this.biAddStatus.Name = "biAddStatus";
            this.biAddStatus.Text = "Add Status";
            this.biAddStatus.Click += new System.EventHandler(this.biAddStatus_Click);
            // 
            // biComplete
            // 
            this.biComplete.Name = "biComplete";
            this.biComplete.Text = "Complete";
            this.biComplete.Click += new System.EventHandler(this.biComplete_Click);
            // 
            // biUpdateClient
            // 
            this.biUpdateClient.Name = "biUpdateClient";
            this.biUpdateClient.Text = "Update Client";
            this.biUpdateClient.Click += new System.EventHandler(this.biUpdateClient_Click);
            // 
            // biDelete
            // 
            this.biDelete.Name = "biDelete";
            this.biDelete.Text = "Delete";
            this.biDelete.Click += new System.EventHandler(this.biDelete_Click);
            // 
            // biRestore
            // 
            this.biRestore.Name = "biRestore";
            this.biRestore.Text = "Restore";
            this.biRestore.Click += new System.EventHandler(this.biRestore_Click);
            // 
            // biPrint
            // 
            this.biPrint.Name = "biPrint";
            this.biPrint.Text = "Print";
            this.biPrint.Click += new System.EventHandler(this.biPrint_Click);
            // 
            // biExport
            // 
            this.biExport.Name = "biExport";
            this.biExport.Text = "Export";
            this.biExport.Click += new System.EventHandler(this.biExport_Click);
            // 
            // biDeliver
            // 
            this.biDeliver.Name = "biDeliver";
            this.biDeliver.Text = "Deliver";
            this.biDeliver.Click += new System.EventHandler(this.biDeliver_Click);
            // 
            // lblPagingNumber
            // 
            this.lblPagingNumber.Name = "lblPagingNumber";
            // 
            // lblCurrentPage
            // 
            this.lblCurrentPage.Name = "lblCurrentPage";
            // 
            // lblOf
            // 
            this.lblOf.Name = "lblOf";
            // 
            // lblTotalPages
            // 
            this.lblTotalPages.Name = "lblTotalPages";
            // 
            // dgvOrders
            // 
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dgvOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.DataSourceChanged += new System.EventHandler(this.dgvOrders_DataSourceChanged);
            this.dgvOrders.SelectionChanged += new System.EventHandler(this.dgvOrders_SelectionChanged);
            this.dgvOrders.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDoubleClick);
            this.dgvOrders.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvOrders_CellFormatting);
            this.dgvOrders.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrders_ColumnHeaderMouseClick);
            this.dgvOrders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvOrders_KeyDown);
            // 
            // Column1
            // 
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.Name = "Column3";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // tabItem1
            // 
            this.tabItem1.Name = "tabItem1";
            // 
            // tabItem2
            // 
            this.tabItem2.Name = "tabItem2";
            // 
            // orderPreviewPane
            // 
            this.orderPreviewPane.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.orderPreviewPane.Name = "orderPreviewPane";
            // 
            // timerRefreshOrders
            // 
            this.timerRefreshOrders.Tick += new System.EventHandler(this.timerRefreshOrders_Tick);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.pnlSearch.Controls.Add(this.picSearch);
            this.pnlSearch.Controls.Add(this.picSearchConfigure);
            this.pnlSearch.Controls.Add(this.lblFind);
            this.pnlSearch.Controls.Add(this.pnlSearchOptions);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Height = 30;
            // 
            // lblFind
            // 
            this.lblFind.Name = "lblFind";
            this.lblFind.Location = new System.Drawing.Point(260, 7);
            this.lblFind.AutoSize = true;
            // 
            // txtSearch
            // 
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Location = new System.Drawing.Point(4, 4);
            this.txtSearch.Width = 200;
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.search_KeyDown);
            // 
            // picSearch
            // 
            this.picSearch.Name = "picSearch";
            this.picSearch.Location = new System.Drawing.Point(208, 4);
            this.picSearch.Size = new System.Drawing.Size(20, 20);
            this.picSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSearch.Click += new System.EventHandler(this.picSearch_Click);
            // 
            // picSearchConfigure
            // 
            this.picSearchConfigure.Name = "picSearchConfigure";
            this.picSearchConfigure.Location = new System.Drawing.Point(232, 4);
            this.picSearchConfigure.Size = new System.Drawing.Size(20, 20);
            this.picSearchConfigure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSearchConfigure.Click += new System.EventHandler(this.picSearchConfigure_Click);
            // 
            // pnlSearchOptions
            // 
            this.pnlSearchOptions.Controls.Add(this.rbSearchContains);
            this.pnlSearchOptions.Controls.Add(this.rbSearchStartsWith);
            this.pnlSearchOptions.Controls.Add(this.lblSearchPlaced);
            this.pnlSearchOptions.Controls.Add(this.cboSearchPlaced);
            this.pnlSearchOptions.Controls.Add(this.lblSearchInField);
            this.pnlSearchOptions.Controls.Add(this.cboSearchInField);
            this.pnlSearchOptions.Name = "pnlSearchOptions";
            this.pnlSearchOptions.Location = new System.Drawing.Point(420, 0);
            this.pnlSearchOptions.Size = new System.Drawing.Size(400, 30);
            // 
            // rbSearchContains
            // 
            this.rbSearchContains.Name = "rbSearchContains";
            this.rbSearchContains.Text = "Contains";
            this.rbSearchContains.Location = new System.Drawing.Point(0, 4);
            this.rbSearchContains.AutoSize = true;
            this.rbSearchContains.Checked = true;
            // 
            // rbSearchStartsWith
            // 
            this.rbSearchStartsWith.Name = "rbSearchStartsWith";
            this.rbSearchStartsWith.Text = "Starts with";
            this.rbSearchStartsWith.Location = new System.Drawing.Point(90, 4);
            this.rbSearchStartsWith.AutoSize = true;
            // 
            // lblSearchPlaced
            // 
            this.lblSearchPlaced.Name = "lblSearchPlaced";
            this.lblSearchPlaced.AutoSize = true;
            // 
            // cboSearchPlaced
            // 
            this.cboSearchPlaced.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchPlaced.Name = "cboSearchPlaced";
            this.cboSearchPlaced.Location = new System.Drawing.Point(190, 3);
            this.cboSearchPlaced.Width = 90;
            this.cboSearchPlaced.SelectedIndexChanged += new System.EventHandler(this.cboSearchPlaced_SelectedIndexChanged);
            // 
            // lblSearchInField
            // 
            this.lblSearchInField.Name = "lblSearchInField";
            this.lblSearchInField.AutoSize = true;
            // 
            // cboSearchInField
            // 
            this.cboSearchInField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchInField.Name = "cboSearchInField";
            this.cboSearchInField.Location = new System.Drawing.Point(290, 3);
            this.cboSearchInField.Width = 90;
            this.cboSearchInField.SelectedIndexChanged += new System.EventHandler(this.cboSearchInField_SelectedIndexChanged);
            // 
            // shadowLine2
            // 
            this.shadowLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.shadowLine2.Name = "shadowLine2";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.Controls.Add(this.pbFirst, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbPrevious, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFirstLink, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSecondLink, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblThirdLink, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbNext, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbLast, 6, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.Height = 26;
            // 
            // lblFirstLink
            // 
            this.lblFirstLink.Name = "lblFirstLink";
            this.lblFirstLink.Click += new System.EventHandler(this.lblLink_Click);
            // 
            // lblSecondLink
            // 
            this.lblSecondLink.Name = "lblSecondLink";
            this.lblSecondLink.Click += new System.EventHandler(this.lblLink_Click);
            // 
            // lblThirdLink
            // 
            this.lblThirdLink.Name = "lblThirdLink";
            this.lblThirdLink.Click += new System.EventHandler(this.lblLink_Click);
            // 
            // pbFirst
            // 
            this.pbFirst.Name = "pbFirst";
            this.pbFirst.Click += new System.EventHandler(this.pbFirst_Click);
            this.pbFirst.MouseHover += new System.EventHandler(this.pbFirst_MouseHover);
            // 
            // pbPrevious
            // 
            this.pbPrevious.Name = "pbPrevious";
            this.pbPrevious.Click += new System.EventHandler(this.pbPrevious_Click);
            this.pbPrevious.MouseHover += new System.EventHandler(this.pbPrevious_MouseHover);
            // 
            // pbNext
            // 
            this.pbNext.Name = "pbNext";
            this.pbNext.Click += new System.EventHandler(this.pbNext_Click);
            this.pbNext.MouseHover += new System.EventHandler(this.pbNext_MouseHover);
            // 
            // pbLast
            // 
            this.pbLast.Name = "pbLast";
            this.pbLast.Click += new System.EventHandler(this.pbLast_Click);
            this.pbLast.MouseHover += new System.EventHandler(this.pbLast_MouseHover);
            // 
            // Orders
            // 
            this.Controls.Add(this.pnlOrders);
            this.Controls.Add(this.pnlFolders);
            this.Name = "Orders";
            this.Resize += new System.EventHandler(this.Orders_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);
        }

        private eldefen.Common.Controls.HeaderPanel pnlFolders;
        private eldefen.Common.Controls.HeaderPanel pnlOrders;
        private Mercury.Library.Controls.FolderTree ftFolders;
        private DevComponents.DotNetBar.Bar tbOrders;
        private DevComponents.DotNetBar.ButtonItem biRefresh;
        private DevComponents.DotNetBar.ButtonItem biAddStatus;
        private DevComponents.DotNetBar.ButtonItem biComplete;
        private DevComponents.DotNetBar.ButtonItem biDelete;
        private Mercury.Library.Controls.alaDataGridView dgvOrders;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private Mercury.Orders.Controls.OrderPreviewPane orderPreviewPane;
        private DevComponents.DotNetBar.ButtonItem biRestore;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Timer timerRefreshOrders;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.Panel pnlSearchOptions;
        private System.Windows.Forms.RadioButton rbSearchContains;
        private System.Windows.Forms.RadioButton rbSearchStartsWith;
        private System.Windows.Forms.ComboBox cboSearchPlaced;
        private System.Windows.Forms.ComboBox cboSearchInField;
        private System.Windows.Forms.Label lblSearchPlaced;
        private System.Windows.Forms.Label lblSearchInField;
        private eldefen.Common.Controls.ShadowLine shadowlineFolders;
        private System.Windows.Forms.PictureBox picSearchConfigure;
        private System.Windows.Forms.PictureBox picSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private DevComponents.DotNetBar.ButtonItem biDeliver;
        private DevComponents.DotNetBar.ButtonItem biExport;
        private DevComponents.DotNetBar.ButtonItem biPrint;
        private System.Windows.Forms.ToolTip ttSearchOptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblFirstLink;
        private System.Windows.Forms.Label lblSecondLink;
        private System.Windows.Forms.Label lblThirdLink;
        private Mercury.Library.Controls.DisablablePictureBox pbFirst;
        private Mercury.Library.Controls.DisablablePictureBox pbPrevious;
        private Mercury.Library.Controls.DisablablePictureBox pbNext;
        private Mercury.Library.Controls.DisablablePictureBox pbLast;
        private DevComponents.DotNetBar.LabelItem lblPagingNumber;
        private DevComponents.DotNetBar.LabelItem lblCurrentPage;
        private DevComponents.DotNetBar.LabelItem lblOf;
        private DevComponents.DotNetBar.LabelItem lblTotalPages;
        private eldefen.Common.Controls.ShadowLine shadowLine2;
        private DevComponents.DotNetBar.ButtonItem biUpdateClient;
    }
}
