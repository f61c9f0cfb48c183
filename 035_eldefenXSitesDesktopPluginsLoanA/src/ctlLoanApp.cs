/*
 * Displays one loan application as a clickable row: borrower name, property address, amount,
 * creation date, a complete/incomplete icon, and a status line with progress images. Selection is
 * kept as the status panel's background colour, so reading Selected compares colours. Clicking any
 * part of the row selects it and raises SelectedChangedEvent; the row never deselects itself, so
 * the host must clear the other rows. Matches, LastNameStartsWith, LoanOfficerMatches and
 * GroupMatches answer the host's filters against the wrapped clsLoanApp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	public class ctlLoanApp : UserControl
	{
		public delegate void SelectedChanged(ctlLoanApp sender);
		public event SelectedChanged SelectedChangedEvent;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox picComplete;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.PictureBox picIncomplete;
		private System.Windows.Forms.PictureBox pb1;
		private System.Windows.Forms.Panel pnlStatus;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.PictureBox pb8;
		private System.Windows.Forms.PictureBox pb7;
		private System.Windows.Forms.PictureBox pb6;
		private System.Windows.Forms.PictureBox pb5;
		private System.Windows.Forms.PictureBox pb4;
		private System.Windows.Forms.PictureBox pb3;
		private System.Windows.Forms.PictureBox pb2;

		private clsLoanApp m_oLoanApp;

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
			this.picComplete = new System.Windows.Forms.PictureBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblAmount = new System.Windows.Forms.Label();
			this.picIncomplete = new System.Windows.Forms.PictureBox();
			this.pb1 = new System.Windows.Forms.PictureBox();
			this.pnlStatus = new System.Windows.Forms.Panel();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pb8 = new System.Windows.Forms.PictureBox();
			this.pb7 = new System.Windows.Forms.PictureBox();
			this.pb6 = new System.Windows.Forms.PictureBox();
			this.pb5 = new System.Windows.Forms.PictureBox();
			this.pb4 = new System.Windows.Forms.PictureBox();
			this.pb3 = new System.Windows.Forms.PictureBox();
			this.pb2 = new System.Windows.Forms.PictureBox();
			this.pnlStatus.SuspendLayout();
			this.SuspendLayout();
			// picComplete
			this.picComplete.Location = new System.Drawing.Point(4, 4);
			this.picComplete.Name = "picComplete";
			this.picComplete.Size = new System.Drawing.Size(16, 16);
			this.picComplete.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// picIncomplete
			this.picIncomplete.Location = new System.Drawing.Point(4, 4);
			this.picIncomplete.Name = "picIncomplete";
			this.picIncomplete.Size = new System.Drawing.Size(16, 16);
			this.picIncomplete.Visible = false;
			this.picIncomplete.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// lblName
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(24, 4);
			this.lblName.Name = "lblName";
			this.lblName.Text = "Name";
			this.lblName.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// lblAddress
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(24, 22);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Text = "Address";
			this.lblAddress.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// lblAmount
			this.lblAmount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblAmount.Location = new System.Drawing.Point(300, 4);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(96, 16);
			this.lblAmount.Text = "Amount";
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblAmount.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// lblDate
			this.lblDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblDate.Location = new System.Drawing.Point(300, 22);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(96, 16);
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDate.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// pb1
			this.pb1.Location = new System.Drawing.Point(24, 42);
			this.pb1.Name = "pb1";
			this.pb1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pb1.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// pb2
			this.pb2.Location = new System.Drawing.Point(150, 42);
			this.pb2.Name = "pb2";
			this.pb2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pb2.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// pb3
			this.pb3.Location = new System.Drawing.Point(260, 42);
			this.pb3.Name = "pb3";
			this.pb3.Size = new System.Drawing.Size(16, 16);
			// pb4
			this.pb4.Location = new System.Drawing.Point(280, 42);
			this.pb4.Name = "pb4";
			this.pb4.Size = new System.Drawing.Size(16, 16);
			// pb5
			this.pb5.Location = new System.Drawing.Point(300, 42);
			this.pb5.Name = "pb5";
			this.pb5.Size = new System.Drawing.Size(16, 16);
			// pb6
			this.pb6.Location = new System.Drawing.Point(320, 42);
			this.pb6.Name = "pb6";
			this.pb6.Size = new System.Drawing.Size(16, 16);
			// pb7
			this.pb7.Location = new System.Drawing.Point(340, 42);
			this.pb7.Name = "pb7";
			this.pb7.Size = new System.Drawing.Size(16, 16);
			// pb8
			this.pb8.Location = new System.Drawing.Point(360, 42);
			this.pb8.Name = "pb8";
			this.pb8.Size = new System.Drawing.Size(16, 16);
			// lblStatus
			this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Text = "Pending";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblStatus.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// pnlStatus
			this.pnlStatus.BackColor = System.Drawing.Color.FromArgb(233, 243, 245);
			this.pnlStatus.Controls.Add(this.lblStatus);
			this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new System.Drawing.Size(400, 20);
			this.pnlStatus.Click += new System.EventHandler(this.ctlLoanApp_Click);
			// ctlLoanApp
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlStatus);
			this.Controls.Add(this.pb8);
			this.Controls.Add(this.pb7);
			this.Controls.Add(this.pb6);
			this.Controls.Add(this.pb5);
			this.Controls.Add(this.pb4);
			this.Controls.Add(this.pb3);
			this.Controls.Add(this.pb2);
			this.Controls.Add(this.pb1);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.picIncomplete);
			this.Controls.Add(this.picComplete);
			this.Name = "ctlLoanApp";
			this.Size = new System.Drawing.Size(400, 84);
			this.Load += new System.EventHandler(this.ctlLoanApp_Load);
			this.Click += new System.EventHandler(this.ctlLoanApp_Click);
			this.pnlStatus.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Example: street "12 Main", city "" and state "TX" give the address "12 Main TX", and an
		/// amount of 1234567 shows as "1,234,567".
		/// </summary>
		public ctlLoanApp(clsLoanApp oLoanApp)
		{
			InitializeComponent();

			m_oLoanApp = oLoanApp;

			lblName.Text = m_oLoanApp.BOFirst + " " + m_oLoanApp.BOLast;

			string strAddress;
			strAddress = m_oLoanApp.SubPropStreet;
			if (m_oLoanApp.SubPropCity.Trim() != "")
				strAddress += ", " + m_oLoanApp.SubPropCity;
			if (m_oLoanApp.SubPropState.Trim() != "")
				strAddress += " " + m_oLoanApp.SubPropState;

			lblAddress.Text = strAddress;

			lblAmount.Text = m_oLoanApp.Amount.ToString("#,##0");
			lblDate.Text = m_oLoanApp.DateCreated.ToShortDateString();

			RefreshStatus();
			UpdateCompleted();
		}

		public bool Selected
		{
			get
			{
				// True exactly when the panel holds the colour the setter assigns for true.
				return pnlStatus.BackColor == Color.FromArgb(11, 86, 192);
			}
			set
			{
				if (value)
				{
					pnlStatus.BackColor = Color.FromArgb(11, 86, 192);
					lblStatus.ForeColor = Color.White;
				}
				else
				{
					pnlStatus.BackColor = Color.FromArgb(233, 243, 245);
					lblStatus.ForeColor = Color.Black;
				}
			}
		}

		public int LoanAppID
		{
			get { return m_oLoanApp.LoanAppID; }
		}
		public string LoanOfficer
		{
			get { return m_oLoanApp.LoanOfficer; }
		}
		public bool Completed
		{
			get { return !m_oLoanApp.Incomplete; }
		}
		public bool Deleted
		{
			get { return m_oLoanApp.Deleted; }
		}

		public List<clsStatus> Status
		{
			get
			{
				return m_oLoanApp.Status;
			}
			set
			{
				// An empty list is ignored, so the row keeps its previous status and images.
				if (value.Count > 0)
				{
					m_oLoanApp.Status = value;
					RefreshStatus();
				}
			}

		}

		private void RefreshStatus()
		{
			try
			{
				// Only the first status entry is shown. Its description is lowercased and matched
				// exactly, so an unlisted text leaves both images at "no progress".
				if (m_oLoanApp.Status.Count > 0)
				{
					lblStatus.Text = m_oLoanApp.Status[0].Description;
					pb1.Image = Properties.Resources.express_no_progress;
					pb2.Image = Properties.Resources.express_no_point;
					// Any description containing "unknown" is displayed as "Pending", but it still
					// reaches the switch unchanged.
					if (lblStatus.Text.ToLower().Contains("unknown"))
						lblStatus.Text = "Pending";
					// The cases fall into three image pairs: app progress for rate locked, active
					// and in process; submitted for pending and the approval states; closed for
					// completed.
					switch (m_oLoanApp.Status[0].Description.ToLower())
					{
						case "rate locked":
							pb1.Image = Properties.Resources.express_loan_app_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "active":
							pb1.Image = Properties.Resources.express_loan_app_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "in process":
							pb1.Image = Properties.Resources.express_loan_app_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "application submitted":
							pb1.Image = Properties.Resources.express_loan_submitted_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "pending":
							pb1.Image = Properties.Resources.express_loan_submitted_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "conditions approved":
							pb1.Image = Properties.Resources.express_loan_submitted_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "loan approved":
							pb1.Image = Properties.Resources.express_loan_submitted_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "conditional approval":
							pb1.Image = Properties.Resources.express_loan_submitted_progress;
							pb2.Image = Properties.Resources.express_loan_4_point_done;
							break;
						case "completed":
							pb1.Image = Properties.Resources.express_loan_closed_progress;
							pb2.Image = Properties.Resources.express_loan_2_closed_done;
							break;
					}
				}
			}
			catch { }
		}

		public bool Matches(string strFind)
		{
			// Case-insensitive substring test on first name, last name, street and city. An empty
			// search string matches every row.
			string strLower = strFind.ToLower();
			if (m_oLoanApp.BOFirst.ToLower().Contains(strLower))
				return true;
			else if (m_oLoanApp.BOLast.ToLower().Contains(strLower))
				return true;
			else if (m_oLoanApp.SubPropStreet.ToLower().Contains(strLower))
				return true;
			else if (m_oLoanApp.SubPropCity.ToLower().Contains(strLower))
				return true;
			else
				return false;
		}
		public bool LastNameStartsWith(string strLetter)
		{
			// Case-insensitive prefix test on the borrower's last name.
			return m_oLoanApp.BOLast.ToUpper().StartsWith(strLetter.ToUpper());
		}

		private void ctlLoanApp_Click(object sender, EventArgs e)
		{
			Selected = true;
			if (SelectedChangedEvent != null)
				SelectedChangedEvent(this);
		}
		public bool LoanOfficerMatches(string strLO)
		{
			// Only the officer name is lowercased, so strLO must already be lower case for names
			// containing capitals to match.
			return m_oLoanApp.LoanOfficer.ToLower().Contains(strLO);
		}

		internal bool GroupMatches(clsController.FilterGroup oGroup)
		{
			bool bMatch;

			// True if any status entry belongs to the group; an empty status list gives false.
			foreach (var oStatus in Status)
			{
				bMatch = oStatus.FilterGroup == oGroup;
				if (bMatch) return true;
			}

			return false;
		}

		private void ctlLoanApp_Load(object sender, EventArgs e)
		{
			ToolTip oB3ToolTip = new ToolTip();
			ToolTip oB4ToolTip = new ToolTip();
			ToolTip oB5ToolTip = new ToolTip();
			ToolTip oB6ToolTip = new ToolTip();
			// Only pb3 to pb6 get tooltips; pb7 and pb8 have none.
			oB3ToolTip.SetToolTip(this.pb3, "Billing");
			oB4ToolTip.SetToolTip(this.pb4, "Closing");
			oB5ToolTip.SetToolTip(this.pb5, "Easy Closing");
			oB6ToolTip.SetToolTip(this.pb6, "Seller Doc");
		}

		public void UpdateCompleted()
		{
			// Exactly one of the two icons is visible, chosen by the Incomplete flag.
			if (m_oLoanApp.Incomplete)
			{
				picComplete.Visible = false;
				picIncomplete.Visible = true;
			}
			else
			{
				picComplete.Visible = true;
				picIncomplete.Visible = false;
			}
		}
	}
}
