/*
 * clsNewLoanApp carries the ID and display name of a newly found loan file, with Phone, Email and
 * Completed left for callers to fill. frmToast is a borderless popup showing that borrower's name.
 * It raises ToastClicked when any of its labels is clicked, passing itself so the handler can read
 * NewLoanApp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;
using System.Xml;
namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	public class clsNewLoanApp
	{
		public readonly int LoanAppID;
		public readonly string Borrower;
		public string Phone;
		public string Email;
		public bool Completed;
		public clsNewLoanApp(int LoanAppID, string FirstName, string LastName)
		{
			this.LoanAppID = LoanAppID;
			this.Borrower = GetBorrowerName(FirstName, LastName);
		}

		public static clsNewLoanApp Parse(XmlElement xmlLoan)
		{
			// Needs LoanApplicationID, BOFirst and BOLast present; a missing tag makes the indexer
			// return null, and reading InnerText then throws.
			return new clsNewLoanApp(
				Convert.ToInt32(xmlLoan.GetElementsByTagName("LoanApplicationID")[0].InnerText),
				xmlLoan.GetElementsByTagName("BOFirst")[0].InnerText,
				xmlLoan.GetElementsByTagName("BOLast")[0].InnerText);
		}
		private string GetBorrowerName(string strFirstName, string strLastName)
		{
			// Example: first "Unknown" or last "EMPTY" gives an empty name, and any other pair
			// gives "First Last".
			if (strFirstName.ToLower() == "unknown" || strLastName.ToLower() == "empty")
			{
				return "";
			}
			else
			{
				return strFirstName + " " + strLastName;
			}
		}
	}

	internal class frmToast : frmToastBase
	{
		private System.ComponentModel.IContainer components = null;


		private System.Windows.Forms.Label lblTitle;


		private System.Windows.Forms.Label lblName;


		private System.Windows.Forms.Label lblPhone;


		private System.Windows.Forms.Label lblEmail;



		private clsNewLoanApp m_oLoan;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// lblTitle
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 24.0f, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(6, 6);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(287, 45);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "New Loan";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitle.Click += new System.EventHandler(this.Controls_Click);
			// lblName
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Trebuchet MS", 18.0f);
			this.lblName.ForeColor = System.Drawing.SystemColors.Window;
			this.lblName.Location = new System.Drawing.Point(151, 76);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(74, 30);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name";
			this.lblName.Click += new System.EventHandler(this.Controls_Click);
			// lblPhone
			this.lblPhone.AutoSize = true;
			this.lblPhone.Font = new System.Drawing.Font("Trebuchet MS", 18.0f);
			this.lblPhone.ForeColor = System.Drawing.SystemColors.Window;
			this.lblPhone.Location = new System.Drawing.Point(151, 106);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(72, 30);
			this.lblPhone.TabIndex = 2;
			this.lblPhone.Text = "Phone";
			this.lblPhone.Click += new System.EventHandler(this.Controls_Click);
			// lblEmail
			this.lblEmail.AutoSize = true;
			this.lblEmail.Font = new System.Drawing.Font("Trebuchet MS", 18.0f);
			this.lblEmail.ForeColor = System.Drawing.SystemColors.Window;
			this.lblEmail.Location = new System.Drawing.Point(151, 136);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(64, 30);
			this.lblEmail.TabIndex = 3;
			this.lblEmail.Text = "Email";
			this.lblEmail.Click += new System.EventHandler(this.Controls_Click);
			// frmToast
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(125, 170, 205);
			this.BackgroundImage = eldefen.XSitesDesktop.Plugins.LoanApps.Properties.Resources.toast_001;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(300, 186);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.lblPhone);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmToast";
			this.Padding = new System.Windows.Forms.Padding(6);
			this.ShowInTaskbar = false;
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.lblName, 0);
			this.Controls.SetChildIndex(this.lblPhone, 0);
			this.Controls.SetChildIndex(this.lblEmail, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		public override event ToastClickedDelegate ToastClicked;

		internal frmToast(clsNewLoanApp LoanApp)
		{
			m_oLoan = LoanApp;

			InitializeComponent();
			// Overrides the designer's 186-pixel client height with an outer size of 300 by 182.
			base.Size = new Size(300, 182);

			// set the text of the label
			lblName.Text = LoanApp.Borrower;
		}

		public clsNewLoanApp NewLoanApp
		{
			get
			{
				return m_oLoan;
			}
		}

		private void Controls_Click(object sender, System.EventArgs e)
		{
			// Only the labels are wired to this handler; clicks on the form background raise
			// nothing.
			if (ToastClicked != null)
				ToastClicked(this, new System.EventArgs());
		}
	}
}
