namespace eldefen.XSitesDesktop.Plugins.Appraiser
{
    partial class Dashboard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dashboard));
            this.lblTotalDueAmount = new System.Windows.Forms.Label();
            this.lblTotalBilledAmount = new System.Windows.Forms.Label();
            this.lstFilters = new System.Windows.Forms.ListBox();
            this.lblTotalDue = new System.Windows.Forms.Label();
            this.lblTotalBilled = new System.Windows.Forms.Label();
            this.lblSelectDateRange = new System.Windows.Forms.Label();
            this.lblInvoiceAnalysis = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.PictureBox();
            this.picHeaderLine = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlWorkload = new System.Windows.Forms.Panel();
            this.lnkOpenOrders = new System.Windows.Forms.LinkLabel();
            this.lnkNewOrders = new System.Windows.Forms.LinkLabel();
            this.lnkDueToday = new System.Windows.Forms.LinkLabel();
            this.lnkPastDue = new System.Windows.Forms.LinkLabel();
            this.lblNewOrdersAmount = new System.Windows.Forms.Label();
            this.lblOpenOrdersAmount = new System.Windows.Forms.Label();
            this.lblDueTodayAmount = new System.Windows.Forms.Label();
            this.lblPastDueAmount = new System.Windows.Forms.Label();
            this.lblOfficeWorkload = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderLine)).BeginInit();
            this.pnlWorkload.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTotalDueAmount
            // 
            this.lblTotalDueAmount.AutoSize = true;
            this.lblTotalDueAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalDueAmount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblTotalDueAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblTotalDueAmount.Location = new System.Drawing.Point(99, 173);
            this.lblTotalDueAmount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblTotalDueAmount.Name = "lblTotalDueAmount";
            this.lblTotalDueAmount.Size = new System.Drawing.Size(22, 13);
            this.lblTotalDueAmount.TabIndex = 15;
            this.lblTotalDueAmount.Text = "N/A";
            // 
            // lblTotalBilledAmount
            // 
            this.lblTotalBilledAmount.AutoSize = true;
            this.lblTotalBilledAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalBilledAmount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblTotalBilledAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblTotalBilledAmount.Location = new System.Drawing.Point(99, 151);
            this.lblTotalBilledAmount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 21);
            this.lblTotalBilledAmount.Name = "lblTotalBilledAmount";
            this.lblTotalBilledAmount.Size = new System.Drawing.Size(22, 13);
            this.lblTotalBilledAmount.TabIndex = 12;
            this.lblTotalBilledAmount.Text = "N/A";
            // 
            // lstFilters
            // 
            this.lstFilters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstFilters.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lstFilters.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lstFilters.FormattingEnabled = true;
            this.lstFilters.IntegralHeight = false;
            this.lstFilters.Location = new System.Drawing.Point(28, 62);
            this.lstFilters.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lstFilters.Name = "lstFilters";
            this.lstFilters.Size = new System.Drawing.Size(95, 70);
            this.lstFilters.TabIndex = 9;
            this.lstFilters.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstFilters_MouseClick);
            this.lstFilters.SelectedValueChanged += new System.EventHandler(this.lstFilters_SelectedValueChanged);
            // 
            // lblTotalDue
            // 
            this.lblTotalDue.AutoSize = true;
            this.lblTotalDue.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalDue.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblTotalDue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblTotalDue.Location = new System.Drawing.Point(9, 173);
            this.lblTotalDue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblTotalDue.Name = "lblTotalDue";
            this.lblTotalDue.Size = new System.Drawing.Size(62, 13);
            this.lblTotalDue.TabIndex = 14;
            this.lblTotalDue.Text = "Total Due...";
            // 
            // lblTotalBilled
            // 
            this.lblTotalBilled.AutoSize = true;
            this.lblTotalBilled.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalBilled.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblTotalBilled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblTotalBilled.Location = new System.Drawing.Point(9, 151);
            this.lblTotalBilled.Margin = new System.Windows.Forms.Padding(3, 0, 3, 21);
            this.lblTotalBilled.Name = "lblTotalBilled";
            this.lblTotalBilled.Size = new System.Drawing.Size(66, 13);
            this.lblTotalBilled.TabIndex = 13;
            this.lblTotalBilled.Text = "Total Billed...";
            // 
            // lblSelectDateRange
            // 
            this.lblSelectDateRange.AutoSize = true;
            this.lblSelectDateRange.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectDateRange.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSelectDateRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSelectDateRange.Location = new System.Drawing.Point(9, 44);
            this.lblSelectDateRange.Margin = new System.Windows.Forms.Padding(3, 15, 3, 5);
            this.lblSelectDateRange.Name = "lblSelectDateRange";
            this.lblSelectDateRange.Size = new System.Drawing.Size(97, 13);
            this.lblSelectDateRange.TabIndex = 8;
            this.lblSelectDateRange.Text = "Select Date Range Of...";
            // 
            // lblInvoiceAnalysis
            // 
            this.lblInvoiceAnalysis.AutoSize = true;
            this.lblInvoiceAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.lblInvoiceAnalysis.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblInvoiceAnalysis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblInvoiceAnalysis.Location = new System.Drawing.Point(9, 23);
            this.lblInvoiceAnalysis.Margin = new System.Windows.Forms.Padding(3, 15, 3, 5);
            this.lblInvoiceAnalysis.Name = "lblInvoiceAnalysis";
            this.lblInvoiceAnalysis.Size = new System.Drawing.Size(80, 13);
            this.lblInvoiceAnalysis.TabIndex = 7;
            this.lblInvoiceAnalysis.Text = "Invoice Analysis";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Image = global::eldefen.XSitesDesktop.Plugins.Appraiser.Properties.Resources.Refresh;
            this.btnRefresh.Location = new System.Drawing.Point(230, 144);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(39, 39);
            this.btnRefresh.TabIndex = 17;
            this.btnRefresh.TabStop = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnRefresh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRefresh_MouseDown);
            this.btnRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRefresh_MouseUp);
            // 
            // picHeaderLine
            // 
            this.picHeaderLine.BackColor = System.Drawing.Color.Transparent;
            this.picHeaderLine.Image = ((System.Drawing.Image)(resources.GetObject("picHeaderLine.Image")));
            this.picHeaderLine.Location = new System.Drawing.Point(28, 3);
            this.picHeaderLine.Name = "picHeaderLine";
            this.picHeaderLine.Size = new System.Drawing.Size(241, 35);
            this.picHeaderLine.TabIndex = 11;
            this.picHeaderLine.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblStatus.Location = new System.Drawing.Point(6, 137);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(213, 13);
            this.lblStatus.TabIndex = 16;
            // 
            // pnlWorkload
            // 
            this.pnlWorkload.BackColor = System.Drawing.Color.Transparent;
            this.pnlWorkload.Controls.Add(this.lnkOpenOrders);
            this.pnlWorkload.Controls.Add(this.lnkNewOrders);
            this.pnlWorkload.Controls.Add(this.lnkDueToday);
            this.pnlWorkload.Controls.Add(this.lnkPastDue);
            this.pnlWorkload.Controls.Add(this.lblNewOrdersAmount);
            this.pnlWorkload.Controls.Add(this.lblOpenOrdersAmount);
            this.pnlWorkload.Controls.Add(this.lblDueTodayAmount);
            this.pnlWorkload.Controls.Add(this.lblPastDueAmount);
            this.pnlWorkload.Controls.Add(this.lblOfficeWorkload);
            this.pnlWorkload.Location = new System.Drawing.Point(97, 3);
            this.pnlWorkload.Name = "pnlWorkload";
            this.pnlWorkload.Size = new System.Drawing.Size(172, 134);
            this.pnlWorkload.TabIndex = 18;
            // 
            // lnkOpenOrders
            // 
            this.lnkOpenOrders.AutoSize = true;
            this.lnkOpenOrders.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lnkOpenOrders.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkOpenOrders.Location = new System.Drawing.Point(11, 32);
            this.lnkOpenOrders.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lnkOpenOrders.Name = "lnkOpenOrders";
            this.lnkOpenOrders.Size = new System.Drawing.Size(114, 13);
            this.lnkOpenOrders.TabIndex = 3;
            this.lnkOpenOrders.TabStop = true;
            this.lnkOpenOrders.Text = "Open / In Progress";
            this.lnkOpenOrders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpenOrders_LinkClicked);
            // 
            // lnkNewOrders
            // 
            this.lnkNewOrders.AutoSize = true;
            this.lnkNewOrders.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lnkNewOrders.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNewOrders.Location = new System.Drawing.Point(11, 50);
            this.lnkNewOrders.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lnkNewOrders.Name = "lnkNewOrders";
            this.lnkNewOrders.Size = new System.Drawing.Size(32, 13);
            this.lnkNewOrders.TabIndex = 2;
            this.lnkNewOrders.TabStop = true;
            this.lnkNewOrders.Text = "New";
            this.lnkNewOrders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewOrders_LinkClicked);
            // 
            // lnkDueToday
            // 
            this.lnkDueToday.AutoSize = true;
            this.lnkDueToday.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lnkDueToday.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDueToday.Location = new System.Drawing.Point(11, 68);
            this.lnkDueToday.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lnkDueToday.Name = "lnkDueToday";
            this.lnkDueToday.Size = new System.Drawing.Size(59, 13);
            this.lnkDueToday.TabIndex = 1;
            this.lnkDueToday.TabStop = true;
            this.lnkDueToday.Text = "Due Today";
            this.lnkDueToday.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDueToday_LinkClicked);
            // 
            // lnkPastDue
            // 
            this.lnkPastDue.AutoSize = true;
            this.lnkPastDue.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lnkPastDue.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkPastDue.Location = new System.Drawing.Point(11, 86);
            this.lnkPastDue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lnkPastDue.Name = "lnkPastDue";
            this.lnkPastDue.Size = new System.Drawing.Size(57, 13);
            this.lnkPastDue.TabIndex = 0;
            this.lnkPastDue.TabStop = true;
            this.lnkPastDue.Text = "Past Due";
            this.lnkPastDue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPastDue_LinkClicked);
            // 
            // lblNewOrdersAmount
            // 
            this.lblNewOrdersAmount.AutoSize = true;
            this.lblNewOrdersAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblNewOrdersAmount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblNewOrdersAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblNewOrdersAmount.Location = new System.Drawing.Point(154, 50);
            this.lblNewOrdersAmount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblNewOrdersAmount.Name = "lblNewOrdersAmount";
            this.lblNewOrdersAmount.Size = new System.Drawing.Size(13, 13);
            this.lblNewOrdersAmount.TabIndex = 4;
            this.lblNewOrdersAmount.Text = "0";
            this.lblNewOrdersAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOpenOrdersAmount
            // 
            this.lblOpenOrdersAmount.AutoSize = true;
            this.lblOpenOrdersAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblOpenOrdersAmount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblOpenOrdersAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblOpenOrdersAmount.Location = new System.Drawing.Point(154, 32);
            this.lblOpenOrdersAmount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblOpenOrdersAmount.Name = "lblOpenOrdersAmount";
            this.lblOpenOrdersAmount.Size = new System.Drawing.Size(13, 13);
            this.lblOpenOrdersAmount.TabIndex = 5;
            this.lblOpenOrdersAmount.Text = "0";
            this.lblOpenOrdersAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDueTodayAmount
            // 
            this.lblDueTodayAmount.AutoSize = true;
            this.lblDueTodayAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblDueTodayAmount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblDueTodayAmount.ForeColor = System.Drawing.Color.Red;
            this.lblDueTodayAmount.Location = new System.Drawing.Point(154, 68);
            this.lblDueTodayAmount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblDueTodayAmount.Name = "lblDueTodayAmount";
            this.lblDueTodayAmount.Size = new System.Drawing.Size(13, 13);
            this.lblDueTodayAmount.TabIndex = 6;
            this.lblDueTodayAmount.Text = "0";
            this.lblDueTodayAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPastDueAmount
            // 
            this.lblPastDueAmount.AutoSize = true;
            this.lblPastDueAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblPastDueAmount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblPastDueAmount.ForeColor = System.Drawing.Color.Red;
            this.lblPastDueAmount.Location = new System.Drawing.Point(154, 86);
            this.lblPastDueAmount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblPastDueAmount.Name = "lblPastDueAmount";
            this.lblPastDueAmount.Size = new System.Drawing.Size(13, 13);
            this.lblPastDueAmount.TabIndex = 3;
            this.lblPastDueAmount.Text = "0";
            this.lblPastDueAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOfficeWorkload
            // 
            this.lblOfficeWorkload.AutoSize = true;
            this.lblOfficeWorkload.BackColor = System.Drawing.Color.Transparent;
            this.lblOfficeWorkload.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblOfficeWorkload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblOfficeWorkload.Location = new System.Drawing.Point(1, 8);
            this.lblOfficeWorkload.Margin = new System.Windows.Forms.Padding(3, 15, 3, 5);
            this.lblOfficeWorkload.Name = "lblOfficeWorkload";
            this.lblOfficeWorkload.Size = new System.Drawing.Size(109, 13);
            this.lblOfficeWorkload.TabIndex = 2;
            this.lblOfficeWorkload.Text = "Current Office Workload";
            // 
            // Dashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlWorkload);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblTotalDueAmount);
            this.Controls.Add(this.lblTotalBilledAmount);
            this.Controls.Add(this.lstFilters);
            this.Controls.Add(this.lblTotalDue);
            this.Controls.Add(this.lblTotalBilled);
            this.Controls.Add(this.lblSelectDateRange);
            this.Controls.Add(this.lblInvoiceAnalysis);
            this.Controls.Add(this.picHeaderLine);
            this.DoubleBuffered = true;
            this.Name = "Dashboard";
            this.Size = new System.Drawing.Size(280, 187);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderLine)).EndInit();
            this.pnlWorkload.ResumeLayout(false);
            this.pnlWorkload.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTotalDueAmount;
        private System.Windows.Forms.Label lblTotalBilledAmount;
        private System.Windows.Forms.ListBox lstFilters;
        private System.Windows.Forms.Label lblTotalDue;
        private System.Windows.Forms.Label lblTotalBilled;
        private System.Windows.Forms.Label lblSelectDateRange;
        private System.Windows.Forms.Label lblInvoiceAnalysis;
        private System.Windows.Forms.PictureBox btnRefresh;
        private System.Windows.Forms.PictureBox picHeaderLine;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel pnlWorkload;
        private System.Windows.Forms.Label lblPastDueAmount;
        private System.Windows.Forms.Label lblDueTodayAmount;
        private System.Windows.Forms.LinkLabel lnkPastDue;
        private System.Windows.Forms.LinkLabel lnkDueToday;
        private System.Windows.Forms.Label lblNewOrdersAmount;
        private System.Windows.Forms.Label lblOpenOrdersAmount;
        private System.Windows.Forms.LinkLabel lnkNewOrders;
        private System.Windows.Forms.LinkLabel lnkOpenOrders;
        private System.Windows.Forms.Label lblOfficeWorkload;

    }
}
