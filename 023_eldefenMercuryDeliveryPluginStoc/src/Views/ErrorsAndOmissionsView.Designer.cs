namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	partial class ErrorsAndOmissionsView
	{
		private void InitializeComponent()
		{
			this.pnlResults = new eldefen.Common.Controls.HeaderPanel();
			this.eoGrid = new System.Windows.Forms.DataGridView();
			this.ucLog = new eldefen.Mercury.DeliveryPlugin.StockPages.Views.LogControl();
			this.pnlResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eoGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlResults
			// 
			this.pnlResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlResults.Controls.Add(this.eoGrid);
			this.pnlResults.HeaderText = "Errors and omissions";
			this.pnlResults.Location = new System.Drawing.Point(0, 50);
			this.pnlResults.Name = "pnlResults";
			this.pnlResults.Size = new System.Drawing.Size(886, 240);
			this.pnlResults.TabIndex = 2;
			// 
			// eoGrid
			// 
			this.eoGrid.AllowUserToAddRows = false;
			this.eoGrid.AllowUserToDeleteRows = false;
			this.eoGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Type", HeaderText = "Type", Width = 80 },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Section", HeaderText = "Section", Width = 140 },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Finding", HeaderText = "Finding", AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill },
				new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Rule", HeaderText = "Rule", Width = 70 } });
			this.eoGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.eoGrid.Location = new System.Drawing.Point(5, 28);
			this.eoGrid.Size = new System.Drawing.Size(876, 207);
			this.eoGrid.Name = "eoGrid";
			this.eoGrid.ReadOnly = true;
			this.eoGrid.RowHeadersVisible = false;
			this.eoGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.eoGrid.TabIndex = 0;
			// 
			// ucLog
			// 
			this.ucLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ucLog.Location = new System.Drawing.Point(0, 296);
			this.ucLog.Name = "ucLog";
			this.ucLog.Size = new System.Drawing.Size(886, 80);
			this.ucLog.TabIndex = 3;
			// 
			// ErrorsAndOmissionsView
			// 
			this.AutoSize = false;
			this.Controls.Add(this.pnlResults);
			this.Controls.Add(this.ucLog);
			this.Name = "ErrorsAndOmissionsView";
			this.Size = new System.Drawing.Size(890, 384);
			this.Text = "Errors and omissions";
			this.pnlResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eoGrid)).EndInit();
			this.ResumeLayout(false);
		}

		private eldefen.Common.Controls.HeaderPanel pnlResults;
		internal System.Windows.Forms.DataGridView eoGrid;
		internal eldefen.Mercury.DeliveryPlugin.StockPages.Views.LogControl ucLog;
	}
}
