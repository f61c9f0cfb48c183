/*
 * The Verify button drives the whole check. It validates the fields, signs the stored SureID
 * account in to the passport service, and passes the returned passport id with the trimmed field
 * values to the identity service. A non-empty transaction id is kept and closes the form with OK.
 * Each refusal or unreachable-service message goes to lblResult and leaves the form open for
 * another try. Both service proxies are pointed at the same configured base address through
 * ServiceUrl.
 */
namespace eldefen.Common.SureID
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using eldefen.Common.Library;
	using eldefen.Common.Controls;
	using eldefen.Appraisal.Contacts.WTPassportPublic;
	using eldefen.Appraisal.Contacts.SureDocsIdentity;

	/// <summary>
	/// Manual SureID identity check: the customer's SureID account (CommonSettings.SureID) signs in
	/// to the passport service, then the person's name, date of birth, last four digits of the
	/// social security number and ZIP code go to the SureDocs identity service. A confirmed identity
	/// closes the form with OK and its transaction id in TxnId; a refusal is shown and the form stays.
	/// </summary>
	public class frmSureIdIdentityCustomer : EldefenForm
	{
		private readonly CommonSettings m_oCommonSettings;
		private string m_strTxnId = string.Empty;

		private HeaderPanel headerPanel;
		private Label lblFirstName;
		private TextBox txtFirstName;
		private Label lblLastName;
		private TextBox txtLastName;
		private Label lblBirthDate;
		private DateTimePicker dtpBirthDate;
		private Label lblSSN;
		private TextBox txtSSN;
		private Label lblZip;
		private TextBox txtZip;
		private Label lblResult;
		private GlassButton cmdVerify;
		private GlassButton cmdCancel;

		/// <summary>
		/// The settings manager is stored in the base form's SettingsManager property, while the
		/// common settings supply the SureID account and base address used on every verification.
		/// </summary>
		public frmSureIdIdentityCustomer(CommonSettings oCommonSettings, SettingsManager oSettingsManager)
		{
			InitializeComponent();
			this.m_oCommonSettings = oCommonSettings;
			this.SettingsManager = oSettingsManager;
		}

		/// <summary>Transaction id of the confirmed identity (empty until then).</summary>
		public string TxnId
		{
			get { return this.m_strTxnId; }
		}

		/// <summary>The service address: the SureID setting's base address when one is set, else the proxy's own.</summary>
		private string ServiceUrl(string strDefaultUrl)
		{
			string strBase = this.m_oCommonSettings.SureID.CustomerSettings.ServiceUrl;
			if (string.IsNullOrEmpty(strBase))
				return strDefaultUrl;
			// Trailing slashes are trimmed and one is added, then the last path segment of the
			// proxy's default address is appended. For example, a base ending "/api/" and a
			// default ending "/Identity.asmx" give the base followed by "Identity.asmx".
			return strBase.TrimEnd('/') + "/" + new Uri(strDefaultUrl).Segments[new Uri(strDefaultUrl).Segments.Length - 1];
		}

		private void cmdVerify_Click(object sender, EventArgs e)
		{
			this.lblResult.Text = string.Empty;
			// Only lengths are checked: the SSN field must hold exactly four characters after
			// trimming, which its MaxLength of 4 also caps.
			if (this.txtFirstName.Text.Trim().Length == 0 || this.txtLastName.Text.Trim().Length == 0 ||
				this.txtSSN.Text.Trim().Length != 4 || this.txtZip.Text.Trim().Length == 0)
			{
				this.lblResult.Text = "Enter the first and last name, the last four digits of the social security number and the ZIP code.";
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				PassportReturn oPassport;
				using (PassportPublic oPassportService = new PassportPublic())
				{
					oPassportService.Url = ServiceUrl(oPassportService.Url);
					CommonSettings.SureIDCustomerSettings oAccount = this.m_oCommonSettings.SureID.CustomerSettings;
					// The sign-in uses the account from CommonSettings, not anything typed into
					// the form.
					oPassport = oPassportService.Authenticate(oAccount.UserName, oAccount.Password, 0, 0, 0, "127.0.0.1");
				}
				if (oPassport == null || !oPassport.Success)
				{
					this.lblResult.Text = "The SureID account could not sign in: " + (oPassport == null ? "no answer" : oPassport.ErrorMessage);
					return;
				}

				string strTxnId;
				using (SureDocsIdentity oIdentityService = new SureDocsIdentity())
				{
					oIdentityService.Url = ServiceUrl(oIdentityService.Url);
					// The passport id links this call to the sign-in above; .Date drops the
					// picker's time of day.
					strTxnId = oIdentityService.IdentityExists(oPassport.PassportID, this.txtFirstName.Text.Trim(), this.txtLastName.Text.Trim(),
						this.dtpBirthDate.Value.Date, this.txtSSN.Text.Trim(), this.txtZip.Text.Trim());
				}
				if (string.IsNullOrEmpty(strTxnId))
				{
					this.lblResult.Text = "The identity could not be confirmed.";
					return;
				}

				// TxnId is set before the dialog closes, so a caller reading it after OK sees the
				// confirmed id.
				this.m_strTxnId = strTxnId;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (System.Net.WebException ex)
			{
				// Only WebException is caught here; other exceptions leave the handler.
				this.lblResult.Text = "The identity service cannot be reached: " + ex.Message;
			}
			finally
			{
				// This runs on every path, including the early returns, so the wait cursor never
				// stays.
				Cursor.Current = Cursors.Default;
			}
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.headerPanel = new HeaderPanel();
			this.lblFirstName = new Label();
			this.txtFirstName = new TextBox();
			this.lblLastName = new Label();
			this.txtLastName = new TextBox();
			this.lblBirthDate = new Label();
			this.dtpBirthDate = new DateTimePicker();
			this.lblSSN = new Label();
			this.txtSSN = new TextBox();
			this.lblZip = new Label();
			this.txtZip = new TextBox();
			this.lblResult = new Label();
			this.cmdVerify = new GlassButton();
			this.cmdCancel = new GlassButton();
			this.SuspendLayout();
			//
			// headerPanel
			//
			this.headerPanel.Dock = DockStyle.Top;
			this.headerPanel.Text = "Identity of the signer";
			this.headerPanel.HeaderHeight = 30;
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Size = new Size(400, 30);
			//
			// labels and fields
			//
			Label[] aLabels = { this.lblFirstName, this.lblLastName, this.lblBirthDate, this.lblSSN, this.lblZip };
			Control[] aFields = { this.txtFirstName, this.txtLastName, this.dtpBirthDate, this.txtSSN, this.txtZip };
			string[] aTexts = { "First name:", "Last name:", "Date of birth:", "SSN (last 4):", "ZIP code:" };
			string[] aNames = { "txtFirstName", "txtLastName", "dtpBirthDate", "txtSSN", "txtZip" };
			for (int i = 0; i < aLabels.Length; i++)
			{
				aLabels[i].Location = new Point(12, 44 + i * 30);
				aLabels[i].Size = new Size(110, 20);
				aLabels[i].Text = aTexts[i];
				aFields[i].Location = new Point(128, 42 + i * 30);
				aFields[i].Size = new Size(250, 20);
				aFields[i].Name = aNames[i];
				aFields[i].TabIndex = i;
			}
			this.dtpBirthDate.Format = DateTimePickerFormat.Short;
			this.txtSSN.MaxLength = 4;
			//
			// lblResult
			//
			this.lblResult.ForeColor = Color.DarkRed;
			this.lblResult.Location = new Point(12, 196);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new Size(376, 34);
			//
			// cmdVerify
			//
			this.cmdVerify.Location = new Point(176, 236);
			this.cmdVerify.Name = "cmdVerify";
			this.cmdVerify.Size = new Size(100, 28);
			this.cmdVerify.Text = "&Verify";
			this.cmdVerify.TabIndex = 5;
			this.cmdVerify.Click += new EventHandler(this.cmdVerify_Click);
			//
			// cmdCancel
			//
			this.cmdCancel.Location = new Point(282, 236);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(100, 28);
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			//
			// frmSureIdIdentityCustomer
			//
			this.ClientSize = new Size(400, 276);
			this.Controls.AddRange(new Control[] { this.cmdCancel, this.cmdVerify, this.lblResult });
			this.Controls.AddRange(aFields);
			this.Controls.AddRange(aLabels);
			this.Controls.Add(this.headerPanel);
			this.AcceptButton = this.cmdVerify;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSureIdIdentityCustomer";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SureID - Verify Identity";
			this.ResumeLayout(false);
		}
	}
}
