namespace Mercury.DeliveryPlugin.Common.Views
{
	partial class ReportView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportView));
            this.reportControl = new ReportLibrary.Engines.Rendering.ReportEngineControl();
            this.pnlReport = new eldefen.Common.Controls.HeaderPanel();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.tbReport = new DevComponents.DotNetBar.Bar();
            this.btnSave = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnStartReport = new DevComponents.DotNetBar.ButtonItem();
            this.pnlReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbReport)).BeginInit();
            this.SuspendLayout();
            // 
            // reportControl
            // 
            this.reportControl.AllowFitControl = true;
            this.reportControl.AllowPanControl = true;
            this.reportControl.AllowZoomControl = true;
            this.reportControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportControl.AutoScroll = true;
            this.reportControl.AutoScrollMinSize = new System.Drawing.Size(776, 878);
            this.reportControl.FormPath = null;
            this.reportControl.Location = new System.Drawing.Point(5, 66);
            this.reportControl.Name = "reportControl";
            this.reportControl.PhotosPath = null;
            this.reportControl.ReadOnly = false;
            this.reportControl.Size = new System.Drawing.Size(750, 540);
            this.reportControl.TabIndex = 1;
            // 
            // pnlReport
            // 
            this.pnlReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReport.Controls.Add(this.reportControl);
            this.pnlReport.Controls.Add(this.lblHelpText);
            this.pnlReport.Controls.Add(this.tbReport);
            this.pnlReport.HeaderText = "Report";
            this.pnlReport.Location = new System.Drawing.Point(0, 0);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(760, 612);
            this.pnlReport.TabIndex = 2;
            this.pnlReport.Text = "headerPanel1";
            this.pnlReport.Resize += new System.EventHandler(this.pnlReport_Resize);
            // 
            // lblHelpText
            // 
            this.lblHelpText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHelpText.Location = new System.Drawing.Point(14, 30);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(713, 33);
            this.lblHelpText.TabIndex = 1;
            this.lblHelpText.Text = resources.GetString("lblHelpText.Text");
            this.lblHelpText.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tbReport
            // 
            this.tbReport.AntiAlias = true;
            this.tbReport.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.tbReport.Dock = System.Windows.Forms.DockStyle.None;
            this.tbReport.FadeEffect = false;
            this.tbReport.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.tbReport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSave,
            this.btnCancel,
            this.btnStartReport});
            this.tbReport.Location = new System.Drawing.Point(5, 29);
            this.tbReport.Name = "tbReport";
            this.tbReport.PaddingLeft = 0;
            this.tbReport.Size = new System.Drawing.Size(496, 30);
            this.tbReport.Stretch = true;
            this.tbReport.TabIndex = 0;
            this.tbReport.TabStop = false;
            this.tbReport.Text = "toolbar";
            // 
            // btnSave
            // 
            this.btnSave.GlobalItem = false;
            this.btnSave.Image = global::Mercury.DeliveryPlugin.Common.Resources.floppy_disk;
            this.btnSave.ImagePaddingHorizontal = 6;
            this.btnSave.ImagePaddingVertical = 4;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.GlobalItem = false;
            this.btnCancel.Image = global::Mercury.DeliveryPlugin.Common.Resources.cross_script;
            this.btnCancel.ImagePaddingHorizontal = 6;
            this.btnCancel.ImagePaddingVertical = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStartReport
            // 
            this.btnStartReport.GlobalItem = false;
            this.btnStartReport.Image = global::Mercury.DeliveryPlugin.Common.Resources.pencil;
            this.btnStartReport.ImagePaddingHorizontal = 6;
            this.btnStartReport.ImagePaddingVertical = 2;
            this.btnStartReport.Text = "Start Report";
            this.btnStartReport.Click += new System.EventHandler(this.btnStartReport_Click);
            // 
            // ReportView
            // 
            this.ClientSize = new System.Drawing.Size(756, 608);
            this.Controls.Add(this.pnlReport);
            this.Name = "ReportView";
            this.Text = "Report";
            this.Shown += new System.EventHandler(this.ReportView_Shown);
            this.pnlReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ReportLibrary.Engines.Rendering.ReportEngineControl reportControl;
        private eldefen.Common.Controls.HeaderPanel pnlReport;
        private DevComponents.DotNetBar.Bar tbReport;
        private DevComponents.DotNetBar.ButtonItem btnStartReport;
        private DevComponents.DotNetBar.ButtonItem btnSave;
        private DevComponents.DotNetBar.ButtonItem btnCancel;
        private System.Windows.Forms.Label lblHelpText;
	}
}
