namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	partial class FindOrderView
	{
		private void InitializeComponent()
		{
			this.pnlOrders = new eldefen.Common.Controls.HeaderPanel();
			this.eoGrid = new global::Mercury.Library.Controls.alaDataGridView();
			this.lstSearchColumns = new System.Windows.Forms.CheckedListBox();
			this.ucLog = new eldefen.Mercury.DeliveryPlugin.StockPages.Views.LogControl();
			this.pnlOrders.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eoGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlOrders
			// 
			this.pnlOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlOrders.Controls.Add(this.eoGrid);
			this.pnlOrders.HeaderText = "Orders";
			this.pnlOrders.Location = new System.Drawing.Point(0, 50);
			this.pnlOrders.Name = "pnlOrders";
			this.pnlOrders.Size = new System.Drawing.Size(700, 240);
			this.pnlOrders.TabIndex = 2;
			// 
			// eoGrid: the columns the controller freezes
			// 
			this.eoGrid.AllowUserToAddRows = false;
			this.eoGrid.AllowUserToDeleteRows = false;
			this.eoGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Grid_Messages", Width = 20 },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Has_Errors", Width = 40 },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Does_Not_Meet_AHM_Guidelines", Width = 40 },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Has_Protected_Respondents", Width = 40 },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Requires_Additional_Messages", Width = 40 },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Property_File_No" } });
			this.eoGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.eoGrid.Location = new System.Drawing.Point(5, 28);
			this.eoGrid.Size = new System.Drawing.Size(690, 207);
			this.eoGrid.MultiSelect = false;
			this.eoGrid.Name = "eoGrid";
			this.eoGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.eoGrid.TabIndex = 0;
			// 
			// lstSearchColumns
			// 
			this.lstSearchColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lstSearchColumns.CheckOnClick = true;
			this.lstSearchColumns.Location = new System.Drawing.Point(706, 50);
			this.lstSearchColumns.Name = "lstSearchColumns";
			this.lstSearchColumns.Size = new System.Drawing.Size(180, 240);
			this.lstSearchColumns.TabIndex = 3;
			// 
			// ucLog
			// 
			this.ucLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ucLog.Location = new System.Drawing.Point(0, 296);
			this.ucLog.Name = "ucLog";
			this.ucLog.Size = new System.Drawing.Size(886, 80);
			this.ucLog.TabIndex = 4;
			// 
			// FindOrderView
			// 
			this.AutoSize = false;
			this.Controls.Add(this.pnlOrders);
			this.Controls.Add(this.lstSearchColumns);
			this.Controls.Add(this.ucLog);
			this.Name = "FindOrderView";
			this.Size = new System.Drawing.Size(890, 384);
			this.Text = "Identification:  Load Order From MERC";
			this.pnlOrders.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eoGrid)).EndInit();
			this.ResumeLayout(false);
		}

		private eldefen.Common.Controls.HeaderPanel pnlOrders;
		internal global::Mercury.Library.Controls.alaDataGridView eoGrid;
		internal System.Windows.Forms.CheckedListBox lstSearchColumns;
		internal eldefen.Mercury.DeliveryPlugin.StockPages.Views.LogControl ucLog;
	}
}
