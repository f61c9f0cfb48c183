/*
 * Edits one person in fields laid out by AddRow and keeps those edits out of the Contact until it
 * is asked for. Load fills the fields from the contact and then resets a FormChangeMonitor. The
 * IContactManager Contact getter copies the fields back only when the monitor has seen a change.
 * Typing and licence changes both raise OnIndividualContactChanged. ExecuteCancelClick fills the
 * fields from the contact again, dropping edits not yet copied back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.Controls;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// Editor of an individual (a person) for frmContacts, the counterpart of CompanyContactCtl:
    /// name, company, address, phones, e-mail and notes of the contact being edited, and the
    /// contact's licences, added and changed with frmAddEditLicense.
    /// </summary>
    public class IndividualContactCtl : UserControl, IContactManager
    {
        ContactManager m_ContactManager;
        Contact m_CurrentContact;
        readonly SettingsManager m_oSettingsManager;
        readonly FormChangeMonitor m_oChangeMonitor;
        bool m_bChildWindow;

        public delegate void IndividualContactChanged();
        public event IndividualContactChanged OnIndividualContactChanged;

        private HeaderPanel pnlName;
        private ComboBox cmbTitle;
        private TextBox txtFirst;
        private TextBox txtMiddle;
        private TextBox txtLast;
        private TextBox txtDegree;
        private TextBox txtCompany;
        private TextBox txtAddress1;
        private TextBox txtAddress2;
        private TextBox txtCity;
        private ComboBox cmbState;
        private TextBox txtZip;
        private TextBox txtPhone;
        private TextBox txtPhoneExt;
        private TextBox txtFax;
        private TextBox txtEmail;
        private TextBox txtNotes;
        private HeaderPanel pnlLicenses;
        private ListBox lstLicenses;
        private GlassButton btnAddLicense;
        private GlassButton btnEditLicense;

        public IndividualContactCtl(SettingsManager oSettingsManager, ContactManager oContactManager)
        {
            InitializeComponent();
            m_oSettingsManager = oSettingsManager;

            // The licence controls are skipped so that using them does not count as a field edit;
            // licence changes report themselves through IndividualChanged instead.
            FormChangeMonitor.Skip skip = new FormChangeMonitor.Skip();
            skip.Add(btnAddLicense);
            skip.Add(btnEditLicense);
            skip.Add(lstLicenses);
            m_oChangeMonitor = new FormChangeMonitor();
            // Only direct children are watched, and that covers every field, because AddRow adds
            // each one straight to this control's Controls. InitializeComponent therefore has to
            // run first.
            foreach (Control c in Controls)
            {
                if (c is TextBox) m_oChangeMonitor.Add((TextBox)c);
                else if (c is ComboBox) m_oChangeMonitor.Add((ComboBox)c);
            }
            FormChangeMonitor.SetSkipForAllChildren(Controls, skip);
            // Typing is forwarded to OnIndividualContactChanged. The Load call below then fills
            // the fields and resets the monitor, so the filling itself does not count as an edit.
            m_oChangeMonitor.FormChanged += delegate { IndividualChanged(); };

            ((IContactManager)this).Load(oContactManager, oContactManager.ContactBeingEdited);
        }

        public bool ChildWindow
        {
            get { return m_bChildWindow; }
            set { m_bChildWindow = value; }
        }

        /// <summary>True while there are edits that Cancel of the main form has to undo.</summary>
        public bool ExecuteCancelFromMainForm
        {
            get { return m_oChangeMonitor.HasFormChanged; }
        }

        /// <summary>Puts the contact's values back into the fields (bReset: also forget the edits).</summary>
        public void ExecuteCancelClick(bool bReset)
        {
            // With no contact loaded the fields keep their text, and only the reset still applies.
            if (m_CurrentContact != null)
                PopulateContactInfo(m_CurrentContact);
            if (bReset)
                m_oChangeMonitor.Reset();
        }

        void IndividualChanged()
        {
            if (OnIndividualContactChanged != null)
                OnIndividualContactChanged();
        }

        public Contact GetCurrentSelectedContact()
        {
            return m_CurrentContact;
        }

        /// <summary>
        /// This method and FillContactInfo mirror each other. A field added to only one of them is
        /// either shown but never saved, or saved but never shown.
        /// </summary>
        void PopulateContactInfo(Contact c)
        {
            cmbTitle.Text = c.UserName.Title;
            txtFirst.Text = c.UserName.FirstName;
            txtMiddle.Text = c.UserName.MiddleName;
            txtLast.Text = c.UserName.LastName;
            txtDegree.Text = c.UserName.Degree;
            txtCompany.Text = c.Company;
            txtAddress1.Text = c.StreetInfo.StreetAddress.Line1;
            txtAddress2.Text = c.StreetInfo.StreetAddress.Line2;
            txtCity.Text = c.StreetInfo.StreetAddress.City;
            cmbState.Text = c.StreetInfo.StreetAddress.State;
            txtZip.Text = c.StreetInfo.StreetAddress.PostalCode;
            txtPhone.Text = c.Phone.PhoneNumber;
            txtPhoneExt.Text = c.Phone.Ext;
            txtFax.Text = c.Fax.PhoneNumber;
            txtEmail.Text = c.Email;
            txtNotes.Text = c.Comments;
            ListLicenses(c);
        }

        void FillContactInfo(Contact c)
        {
            c.UserName.Title = cmbTitle.Text;
            // Name parts and the company are trimmed; the other fields are copied exactly as
            // typed.
            c.UserName.FirstName = txtFirst.Text.Trim();
            c.UserName.MiddleName = txtMiddle.Text.Trim();
            c.UserName.LastName = txtLast.Text.Trim();
            c.UserName.Degree = txtDegree.Text.Trim();
            c.Company = txtCompany.Text.Trim();
            c.StreetInfo.StreetAddress.Line1 = txtAddress1.Text;
            c.StreetInfo.StreetAddress.Line2 = txtAddress2.Text;
            c.StreetInfo.StreetAddress.City = txtCity.Text;
            c.StreetInfo.StreetAddress.State = cmbState.Text;
            c.StreetInfo.StreetAddress.PostalCode = txtZip.Text;
            c.Phone.PhoneNumber = txtPhone.Text;
            c.Phone.Ext = txtPhoneExt.Text;
            c.Fax.PhoneNumber = txtFax.Text;
            c.Email = txtEmail.Text;
            c.Comments = txtNotes.Text;
            // A new contact stays New so it is still treated as new; any other contact, including
            // a Clean one, becomes Dirty.
            c.State = c.State == eState.New ? eState.New : eState.Dirty;
        }

        void ListLicenses(Contact c)
        {
            lstLicenses.Items.Clear();
            foreach (CertLicense oLicense in c.Licenses)
                lstLicenses.Items.Add(oLicense);
        }

        /// <summary>A person needs a first or a last name.</summary>
        private void txtLast_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps the focus in txtLast while both names are empty or only spaces.
            if (txtFirst.Text.Trim().Length == 0 && txtLast.Text.Trim().Length == 0)
                e.Cancel = true;
        }

        private void btnAddLicense_Click(object sender, EventArgs e)
        {
            // The dialog works on a fresh CertLicense, which is added to the contact only after
            // OK, so Cancel leaves the licences as they were.
            using (frmAddEditLicense frm = new frmAddEditLicense(new CertLicense(), m_oSettingsManager, false))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                m_CurrentContact.Licenses.Add(frm.CertLicense);
            }
            ListLicenses(m_CurrentContact);
            IndividualChanged();
        }

        private void btnEditLicense_Click(object sender, EventArgs e)
        {
            CertLicense oLicense = lstLicenses.SelectedItem as CertLicense;
            if (oLicense == null)
                return;
            // The selected licence object itself is passed to the dialog, not a copy.
            using (frmAddEditLicense frm = new frmAddEditLicense(oLicense, m_oSettingsManager, false))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            // Rebuilding the list reads each item's text again, so the shown text follows the
            // licence as it stands after the dialog.
            ListLicenses(m_CurrentContact);
            IndividualChanged();
        }

        #region IContactManager Members

        /// <summary>The contact being edited, with the edits of the fields in it.</summary>
        Contact IContactManager.Contact
        {
            get
            {
                // The fields are copied back only after an edit, so a contact that was just loaded
                // comes back untouched and is not marked Dirty.
                if (m_CurrentContact != null && m_oChangeMonitor.HasFormChanged)
                    FillContactInfo(m_CurrentContact);
                return m_CurrentContact;
            }
            set { m_CurrentContact = value; }
        }

        /// <summary>
        /// Each role reads and writes one bit of Types; with no contact loaded they read false and
        /// writes are ignored.
        /// </summary>
        bool IContactManager.IsAppraiser { get { return Has(ContactTypes.APPRAISER); } set { Set(ContactTypes.APPRAISER, value); } }
        bool IContactManager.IsClient { get { return Has(ContactTypes.CLIENT); } set { Set(ContactTypes.CLIENT, value); } }
        bool IContactManager.IsLender { get { return Has(ContactTypes.LENDER); } set { Set(ContactTypes.LENDER, value); } }
        bool IContactManager.IsOwner { get { return Has(ContactTypes.OWNER); } set { Set(ContactTypes.OWNER, value); } }
        bool IContactManager.IsAgent { get { return Has(ContactTypes.AGENT); } set { Set(ContactTypes.AGENT, value); } }
        bool IContactManager.IsOther { get { return Has(ContactTypes.OTHER); } set { Set(ContactTypes.OTHER, value); } }
        bool IContactManager.IsLawyer { get { return Has(ContactTypes.LAWYER); } set { Set(ContactTypes.LAWYER, value); } }

        /// <summary>An individual is never a company.</summary>
        bool IContactManager.IsCompany { get { return false; } set { } }

        bool Has(ContactTypes eType)
        {
            return m_CurrentContact != null && (m_CurrentContact.Types & eType) != 0;
        }

        void Set(ContactTypes eType, bool bOn)
        {
            if (m_CurrentContact != null)
                m_CurrentContact.Types = bOn ? m_CurrentContact.Types | eType : m_CurrentContact.Types & ~eType;
        }

        bool IContactManager.HasFormDataChanged
        {
            get { return m_oChangeMonitor.HasFormChanged; }
        }

        void IContactManager.Load(ContactManager cContactManager)
        {
            ((IContactManager)this).Load(cContactManager, null);
        }

        void IContactManager.Load(ContactManager cContactManager, Contact cContact)
        {
            m_ContactManager = cContactManager;
            m_CurrentContact = cContact;
            // A null contact clears the current one but leaves the fields and the monitor as they
            // were.
            if (cContact != null)
            {
                PopulateContactInfo(cContact);
                // Resetting after filling makes the loaded values the baseline, so
                // HasFormDataChanged stays false until the user types.
                m_oChangeMonitor.Reset();
            }
        }

        #endregion

        /// <summary>
        /// The eleven rows start at y 34 and leave y at 320. The licence header therefore sits at
        /// 324, and the list and the Add License button at 352.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlName = new HeaderPanel();
            this.cmbTitle = new ComboBox();
            this.txtFirst = new TextBox();
            this.txtMiddle = new TextBox();
            this.txtLast = new TextBox();
            this.txtDegree = new TextBox();
            this.txtCompany = new TextBox();
            this.txtAddress1 = new TextBox();
            this.txtAddress2 = new TextBox();
            this.txtCity = new TextBox();
            this.cmbState = new ComboBox();
            this.txtZip = new TextBox();
            this.txtPhone = new TextBox();
            this.txtPhoneExt = new TextBox();
            this.txtFax = new TextBox();
            this.txtEmail = new TextBox();
            this.txtNotes = new TextBox();
            this.pnlLicenses = new HeaderPanel();
            this.lstLicenses = new ListBox();
            this.btnAddLicense = new GlassButton();
            this.btnEditLicense = new GlassButton();
            this.SuspendLayout();

            this.pnlName.Location = new Point(8, 4);
            this.pnlName.Size = new Size(400, 24);
            this.pnlName.Text = "Individual";
            this.pnlName.HeaderHeight = 24;
            this.cmbTitle.Items.AddRange(new object[] { "Mr.", "Mrs.", "Ms.", "Dr.", "Miss", "Prof." });

            // One row a line: label, then fields with their widths.
            int y = 34;
            AddRow("Title / First:", ref y, new Control[] { this.cmbTitle, this.txtFirst }, new[] { 70, 220 }, new[] { "cmbTitle", "txtFirst" });
            AddRow("Middle / Last:", ref y, new Control[] { this.txtMiddle, this.txtLast }, new[] { 70, 220 }, new[] { "txtMiddle", "txtLast" });
            AddRow("Degree:", ref y, new Control[] { this.txtDegree }, new[] { 100 }, new[] { "txtDegree" });
            AddRow("Company:", ref y, new Control[] { this.txtCompany }, new[] { 296 }, new[] { "txtCompany" });
            AddRow("Address:", ref y, new Control[] { this.txtAddress1 }, new[] { 296 }, new[] { "txtAddress1" });
            AddRow("", ref y, new Control[] { this.txtAddress2 }, new[] { 296 }, new[] { "txtAddress2" });
            AddRow("City / State / Zip:", ref y, new Control[] { this.txtCity, this.cmbState, this.txtZip }, new[] { 150, 56, 82 }, new[] { "txtCity", "cmbState", "txtZip" });
            AddRow("Phone / Ext.:", ref y, new Control[] { this.txtPhone, this.txtPhoneExt }, new[] { 150, 60 }, new[] { "txtPhone", "txtPhoneExt" });
            AddRow("Fax:", ref y, new Control[] { this.txtFax }, new[] { 150 }, new[] { "txtFax" });
            AddRow("E-mail:", ref y, new Control[] { this.txtEmail }, new[] { 296 }, new[] { "txtEmail" });
            AddRow("Notes:", ref y, new Control[] { this.txtNotes }, new[] { 296 }, new[] { "txtNotes" });
            this.txtLast.Validating += new System.ComponentModel.CancelEventHandler(this.txtLast_Validating);

            this.pnlLicenses.Location = new Point(8, y + 4);
            this.pnlLicenses.Size = new Size(400, 24);
            this.pnlLicenses.Text = "Licenses";
            this.pnlLicenses.HeaderHeight = 24;
            this.lstLicenses.Location = new Point(8, y + 32);
            this.lstLicenses.Name = "lstLicenses";
            this.lstLicenses.Size = new Size(300, 70);
            this.btnAddLicense.Location = new Point(316, y + 32);
            this.btnAddLicense.Name = "btnAddLicense";
            this.btnAddLicense.Size = new Size(92, 24);
            this.btnAddLicense.Text = "&Add License";
            this.btnAddLicense.Click += new EventHandler(this.btnAddLicense_Click);
            this.btnEditLicense.Location = new Point(316, y + 60);
            this.btnEditLicense.Name = "btnEditLicense";
            this.btnEditLicense.Size = new Size(92, 24);
            this.btnEditLicense.Text = "&Edit License";
            this.btnEditLicense.Click += new EventHandler(this.btnEditLicense_Click);

            this.Controls.AddRange(new Control[] { this.pnlName, this.pnlLicenses, this.lstLicenses, this.btnAddLicense, this.btnEditLicense });
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "IndividualContactCtl";
            this.Size = new Size(416, 520);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places one row at y: a label at x 8, then the fields from x 112, each followed by a
        /// 4-pixel gap, and moves y down 26 for the next row. For City / State / Zip this puts
        /// txtCity at 112, cmbState at 266 and txtZip at 326. aWidths and aNames need at least as
        /// many entries as aFields.
        /// </summary>
        void AddRow(string strLabel, ref int y, Control[] aFields, int[] aWidths, string[] aNames)
        {
            Label lbl = new Label { Text = strLabel, Location = new Point(8, y + 3), Size = new Size(104, 18) };
            this.Controls.Add(lbl);
            int x = 112;
            for (int i = 0; i < aFields.Length; i++)
            {
                aFields[i].Location = new Point(x, y);
                aFields[i].Size = new Size(aWidths[i], 20);
                aFields[i].Name = aNames[i];
                this.Controls.Add(aFields[i]);
                x += aWidths[i] + 4;
            }
            y += 26;
        }
    }
}
