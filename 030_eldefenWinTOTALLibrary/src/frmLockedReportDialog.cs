/*
 * Dialog shown when a report is locked. The caller fills the user, date and machine labels through
 * write-only properties, can reveal the same-machine message, shows the dialog and then reads
 * RetryOpen. OK and Cancel only set the DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.WinTOTAL.Library
{
	public class frmLockedReportDialog : eldefen.Common.Library.EldefenForm
	{
		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.GlassButton btnOK;
		private eldefen.Common.Controls.GlassButton btnCancel;
		private eldefen.Common.Controls.HeaderPanel headerPanel1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMachineName;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblUsername;
		private eldefen.Common.Controls.RadioButtonPanel rbpQuickListDataSource;
		private System.Windows.Forms.RadioButton rbretryOpen;
		private System.Windows.Forms.RadioButton rbOverride;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblOverRide1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblOverRide4;
		private System.Windows.Forms.Label lblOverRide3;
		private System.Windows.Forms.Label lblOverRide2;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblCurrentMachineMessage;


		public frmLockedReportDialog()
		{
			InitializeComponent();
		}



		/// <summary>
		/// The message is hidden by default and appears only when the caller sets this to true.
		/// </summary>
		public bool ShowCurrentMachineMessage
		{
			set
			{
				lblCurrentMachineMessage.Visible = value;
			}
		}



		public string UserName
		{
			set
			{
				lblUsername.Text = value;
			}
		}



		/// <summary>
		/// Takes text and shows it exactly as given; no date formatting happens here.
		/// </summary>
		public string DateTime
		{
			set
			{
				lblDate.Text = value;
			}
		}



		public string MachineName
		{
			set
			{
				lblMachineName.Text = value;
			}
		}



		/// <summary>
		/// True while the retry option is selected, which is the default; false once the override
		/// option is chosen.
		/// </summary>
		public bool RetryOpen
		{
			get
			{
				return rbretryOpen.Checked;
			}
		}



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
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.headerPanel1 = new eldefen.Common.Controls.HeaderPanel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblMachineName = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblUsername = new System.Windows.Forms.Label();
			this.rbpQuickListDataSource = new eldefen.Common.Controls.RadioButtonPanel();
			this.rbretryOpen = new System.Windows.Forms.RadioButton();
			this.rbOverride = new System.Windows.Forms.RadioButton();
			this.label11 = new System.Windows.Forms.Label();
			this.lblOverRide1 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblOverRide4 = new System.Windows.Forms.Label();
			this.lblOverRide3 = new System.Windows.Forms.Label();
			this.lblOverRide2 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblCurrentMachineMessage = new System.Windows.Forms.Label();
			this.headerPanel1.SuspendLayout();
			this.rbpQuickListDataSource.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// headerPanel1
			// 
			this.headerPanel1.Controls.Add(this.pictureBox2);
			this.headerPanel1.Controls.Add(this.label1);
			this.headerPanel1.Controls.Add(this.lblName);
			this.headerPanel1.Controls.Add(this.lblUsername);
			this.headerPanel1.Controls.Add(this.label3);
			this.headerPanel1.Controls.Add(this.lblDate);
			this.headerPanel1.Controls.Add(this.label2);
			this.headerPanel1.Controls.Add(this.lblMachineName);
			this.headerPanel1.Controls.Add(this.lblCurrentMachineMessage);
			this.headerPanel1.Controls.Add(this.rbpQuickListDataSource);
			this.headerPanel1.Controls.Add(this.lblNote);
			this.headerPanel1.Controls.Add(this.label7);
			this.headerPanel1.Controls.Add(this.lblOverRide1);
			this.headerPanel1.Controls.Add(this.label8);
			this.headerPanel1.Controls.Add(this.lblOverRide2);
			this.headerPanel1.Controls.Add(this.label11);
			this.headerPanel1.Controls.Add(this.lblOverRide3);
			this.headerPanel1.Controls.Add(this.label14);
			this.headerPanel1.Controls.Add(this.lblOverRide4);
			this.headerPanel1.Controls.Add(this.label15);
			this.headerPanel1.Controls.Add(this.btnOK);
			this.headerPanel1.Controls.Add(this.btnCancel);
			this.headerPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.headerPanel1.Location = new System.Drawing.Point(0, 0);
			this.headerPanel1.Name = "headerPanel1";
			this.headerPanel1.Size = new System.Drawing.Size(460, 360);
			this.headerPanel1.TabIndex = 0;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(12, 12);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(56, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(390, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "This report is locked because it is already open.";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(56, 52);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(100, 16);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "User:";
			// 
			// lblUsername
			// 
			this.lblUsername.Location = new System.Drawing.Point(160, 52);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(280, 16);
			this.lblUsername.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(56, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Opened on:";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(160, 72);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(280, 16);
			this.lblDate.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(56, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Machine:";
			// 
			// lblMachineName
			// 
			this.lblMachineName.Location = new System.Drawing.Point(160, 92);
			this.lblMachineName.Name = "lblMachineName";
			this.lblMachineName.Size = new System.Drawing.Size(280, 16);
			this.lblMachineName.TabIndex = 7;
			// 
			// lblCurrentMachineMessage
			// 
			this.lblCurrentMachineMessage.Location = new System.Drawing.Point(56, 112);
			this.lblCurrentMachineMessage.Name = "lblCurrentMachineMessage";
			this.lblCurrentMachineMessage.Size = new System.Drawing.Size(390, 16);
			this.lblCurrentMachineMessage.TabIndex = 8;
			this.lblCurrentMachineMessage.Text = "The report appears to be open on this machine.";
			this.lblCurrentMachineMessage.Visible = false;
			// 
			// rbpQuickListDataSource
			// 
			this.rbpQuickListDataSource.Controls.Add(this.rbretryOpen);
			this.rbpQuickListDataSource.Controls.Add(this.rbOverride);
			this.rbpQuickListDataSource.Location = new System.Drawing.Point(56, 134);
			this.rbpQuickListDataSource.Name = "rbpQuickListDataSource";
			this.rbpQuickListDataSource.Size = new System.Drawing.Size(390, 52);
			this.rbpQuickListDataSource.TabIndex = 9;
			// 
			// rbretryOpen
			// 
			this.rbretryOpen.Checked = true;
			this.rbretryOpen.Location = new System.Drawing.Point(4, 4);
			this.rbretryOpen.Name = "rbretryOpen";
			this.rbretryOpen.Size = new System.Drawing.Size(380, 20);
			this.rbretryOpen.TabIndex = 0;
			this.rbretryOpen.TabStop = true;
			this.rbretryOpen.Text = "Retry opening the report";
			// 
			// rbOverride
			// 
			this.rbOverride.Location = new System.Drawing.Point(4, 28);
			this.rbOverride.Name = "rbOverride";
			this.rbOverride.Size = new System.Drawing.Size(380, 20);
			this.rbOverride.TabIndex = 1;
			this.rbOverride.Text = "Override the lock and open the report";
			// 
			// lblNote
			// 
			this.lblNote.Location = new System.Drawing.Point(56, 194);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(390, 16);
			this.lblNote.TabIndex = 10;
			this.lblNote.Text = "Note: override the lock only if:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(56, 214);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 16);
			this.label7.TabIndex = 11;
			this.label7.Text = "1.";
			// 
			// lblOverRide1
			// 
			this.lblOverRide1.Location = new System.Drawing.Point(76, 214);
			this.lblOverRide1.Name = "lblOverRide1";
			this.lblOverRide1.Size = new System.Drawing.Size(370, 16);
			this.lblOverRide1.TabIndex = 12;
			this.lblOverRide1.Text = "the report is not open on any other machine,";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(56, 234);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 16);
			this.label8.TabIndex = 13;
			this.label8.Text = "2.";
			// 
			// lblOverRide2
			// 
			this.lblOverRide2.Location = new System.Drawing.Point(76, 234);
			this.lblOverRide2.Name = "lblOverRide2";
			this.lblOverRide2.Size = new System.Drawing.Size(370, 16);
			this.lblOverRide2.TabIndex = 14;
			this.lblOverRide2.Text = "the program closed unexpectedly while the report was open,";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(56, 254);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(16, 16);
			this.label11.TabIndex = 15;
			this.label11.Text = "3.";
			// 
			// lblOverRide3
			// 
			this.lblOverRide3.Location = new System.Drawing.Point(76, 254);
			this.lblOverRide3.Name = "lblOverRide3";
			this.lblOverRide3.Size = new System.Drawing.Size(370, 16);
			this.lblOverRide3.TabIndex = 16;
			this.lblOverRide3.Text = "or the machine holding the lock is no longer available,";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(56, 274);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(16, 16);
			this.label14.TabIndex = 17;
			this.label14.Text = "4.";
			// 
			// lblOverRide4
			// 
			this.lblOverRide4.Location = new System.Drawing.Point(76, 274);
			this.lblOverRide4.Name = "lblOverRide4";
			this.lblOverRide4.Size = new System.Drawing.Size(370, 16);
			this.lblOverRide4.TabIndex = 18;
			this.lblOverRide4.Text = "otherwise changes made elsewhere may be lost.";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(56, 294);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(390, 16);
			this.label15.TabIndex = 19;
			this.label15.Text = "Choose an option and click OK.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(270, 324);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(84, 24);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(362, 324);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 24);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			// 
			// frmLockedReportDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(460, 360);
			this.Controls.Add(this.headerPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLockedReportDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report Locked";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.rbpQuickListDataSource.ResumeLayout(false);
			this.headerPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
