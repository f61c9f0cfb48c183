/*
 * Confirms a contact's identity through SureID. On load the form either goes straight to
 * LaunchManualIdentity or offers Next and Cancel; LaunchManualIdentity opens
 * frmSureIdIdentityCustomer and, on success, stores its transaction id in the Contact and closes
 * with OK. Contact and CommonSettings must be set before the form is shown, because loading reads
 * the customer number through CommonSettings and a successful check writes to the Contact.
 * SetButtonState and SetButtonText let callers set the three buttons by flag.
 */
namespace eldefen.Appraisal.Contacts
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using eldefen.Common;
	using eldefen.Common.Library;
	using eldefen.Common.SureID;
    using eldefen.Common.Controls;

	/// <summary>
	/// Summary description for frmVerifyIdentity.
	/// </summary>
	public class frmVerifyIdentity : EldefenForm
    {
        /// <summary>
        /// Bit flags with one bit per button; All is 7, that is 1 | 2 | 4.
        /// </summary>
        public enum ButtonWizardState
        {
            Manual = 0x00000001,
            Next = 0x00000002,
            Cancel = 0x00000004,
            All = 0x00000007
        }


        private IWizardPage m_ctlActivePage;

        private Contact m_oContact;
        private System.ComponentModel.IContainer components = null;
        private GlassButton cmdCancel;
        private HeaderPanel headerPanel;
        private GlassButton cmdNext;
        private GlassButton cmdManual;
        #region PUBLIC_PROPERTIES
        public Contact Contact
        {
            get
            {
                return m_oContact;
            }
            set
            {
                this.m_oContact = value;
            }
        }

        public IWizardPage ActiveWizardPage
        {
            get
            {
                return this.m_ctlActivePage;
            }
            set
            {
                this.m_ctlActivePage = value;
            }
        }

        private CommonSettings m_oCommonSettings;

        public CommonSettings CommonSettings
        {
            get { return m_oCommonSettings; }
            set { m_oCommonSettings = value; }
        }
	    private SettingsManager m_oSettingsManager;

        public SettingsManager SettingsManager
        {
            get { return m_oSettingsManager; }
            set { m_oSettingsManager = value; }
        }

        public string CustomerNumber
        {
            get { return this.CommonSettings.UserSetting.CustomerNbr; }
        }
        #endregion
        private string m_strGetQuestionsXML;
        /// <summary>
        /// Never returns null: a null value is stored and returned as an empty string.
        /// </summary>
        public string GetQuestionsXML
        {
            get
            {
                if ( this.m_strGetQuestionsXML == null )
                {
                    this.m_strGetQuestionsXML = string.Empty;
                }
                return this.m_strGetQuestionsXML;
            }
            set
            {
                if ( value == null )
                {
                    value = string.Empty;
                }
                this.m_strGetQuestionsXML = value;
            }
        }

        private string m_strUserName;

        public string UserName
        {
            get { return m_strUserName; }
            set { m_strUserName = value; }
        }
        private string m_strPassword;
        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }
        private string m_strAnswers;

        public frmVerifyIdentity()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// Only a single flag matches a case; a combination such as All changes no text.
        /// </summary>
        public void SetButtonText(ButtonWizardState nButton, string szText)
        {
            switch (nButton)
            {
                case ButtonWizardState.Manual:
                    this.cmdManual.Text = szText;
                    break;
                case ButtonWizardState.Next:
                    this.cmdNext.Text = szText;
                    break;
                case ButtonWizardState.Cancel:
                    this.cmdCancel.Text = szText;
                    break;
            }
        }

        /// <summary>
        /// Each button is enabled when its bit is set; Next | Cancel (6) disables Manual and
        /// enables the other two.
        /// </summary>
        public void SetButtonState(ButtonWizardState nState)
        {
            this.cmdManual.Enabled = (nState & ButtonWizardState.Manual) == ButtonWizardState.Manual;
            this.cmdNext.Enabled = (nState & ButtonWizardState.Next) == ButtonWizardState.Next;
            this.cmdCancel.Enabled = (nState & ButtonWizardState.Cancel) == ButtonWizardState.Cancel;
        }

        /// <summary>
        /// Goes straight to the manual check unless a fixed cutoff time has passed or the customer
        /// number matches one fixed value. In those cases a known user name hides Manual and leaves
        /// Next and Cancel enabled, and without a user name the manual check runs.
        /// </summary>
        private void frmVerifyIdentity_Load(object sender, System.EventArgs e)
        {
            this.Text = "Contact - SureID Authentication";
            if (DateTime.Now >= new DateTime(2008, 11, 14) || this.CustomerNumber == "999")
            {
                if (string.IsNullOrEmpty(this.UserName))
                {
                    this.LaunchManualIdentity();
                }
                else
                {
                    this.cmdManual.Visible = false;
                    this.SetButtonState(frmVerifyIdentity.ButtonWizardState.Next | frmVerifyIdentity.ButtonWizardState.Cancel);
                }
            }
            else
            {
                this.LaunchManualIdentity();
            }
        }

        /// <summary>
        /// Does nothing without an active page; a page that can move leads to the manual check, and
        /// otherwise the dialog ends with OK.
        /// </summary>
        private void cmdNext_Click(object sender, System.EventArgs e)
        {
            if (this.ActiveWizardPage != null)
            {
                if (this.ActiveWizardPage.CanMove)
                {
                    this.LaunchManualIdentity();
                }
                else
                    this.DialogResult = DialogResult.OK;
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void cmdManual_Click(object sender, System.EventArgs e)
        {
            this.LaunchManualIdentity();
        }

        /// <summary>
        /// Without a stored SureID customer password the dialog closes with Cancel, unless the
        /// customer number is the same fixed value Load tests. Otherwise frmSureIdIdentityCustomer
        /// runs modally, and only its OK result changes the Contact, clears UserName and closes
        /// this dialog with OK. Any other result leaves this dialog open.
        /// </summary>
        public void LaunchManualIdentity()
        {
            string szPassword = null;
            if (this.CommonSettings.SureID != null && this.CommonSettings.SureID.CustomerSettings != null)
            {
                szPassword = this.CommonSettings.SureID.CustomerSettings.Password;
            }
            if (string.IsNullOrEmpty(szPassword) && this.CustomerNumber != "999")
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                frmSureIdIdentityCustomer frm = new frmSureIdIdentityCustomer(this.CommonSettings, this.SettingsManager);
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK )
                {
                    // The transaction id is kept on the contact, which is marked Dirty.
                    this.m_oContact.RegTxnId = frm.TxnId;
                    this.m_oContact.State = eState.Dirty;
                    this.m_oCommonSettings = this.CommonSettings;
                    this.UserName = string.Empty;//don't allow question login
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }//LaunchManualIdentity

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
            this.headerPanel = new HeaderPanel();
            this.cmdManual = new GlassButton();
            this.cmdNext = new GlassButton();
            this.cmdCancel = new GlassButton();
            this.SuspendLayout();
            //
            // headerPanel
            //
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(440, 60);
            //
            // cmdManual
            //
            this.cmdManual.Location = new Point(120, 230);
            this.cmdManual.Name = "cmdManual";
            this.cmdManual.Size = new Size(100, 28);
            this.cmdManual.Text = "&Manual";
            this.cmdManual.Click += new System.EventHandler(this.cmdManual_Click);
            //
            // cmdNext
            //
            this.cmdNext.Location = new Point(226, 230);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new Size(100, 28);
            this.cmdNext.Text = "&Next";
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            //
            // cmdCancel
            //
            this.cmdCancel.Location = new Point(332, 230);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(100, 28);
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            //
            // frmVerifyIdentity
            //
            this.ClientSize = new Size(440, 270);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdNext);
            this.Controls.Add(this.cmdManual);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVerifyIdentity";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmVerifyIdentity_Load);
            this.ResumeLayout(false);
        }
    }
}
