/*
 * Shows and edits one company contact in a control with three tabs: address and phone fields, a
 * grid of the company's individuals with Add, Edit and Delete buttons, and notes. Load (through
 * IContactManager) stores the contact, copies it into the fields with PopulateContactInfo, lists
 * its SubContacts in the grid for a company, and then resets a FormChangeMonitor so that the
 * values just shown do not count as edits. The monitor watches every editable field and forwards
 * each change to OnCompanyContactChanged. Reading IContactManager.Contact while changes are
 * pending copies the fields back into the contact with FillContactInfo. The grid buttons change
 * the contact's SubContacts, rebuild the grid and raise the same event. The second constructor
 * chains to the first, so the monitor exists before it calls Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using eldefen.Common.Library;
using eldefen.Common.Controls;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// IContactManager is implemented explicitly, so Contact, Load and the role flags are reached
    /// only through an IContactManager reference, which is why the control casts itself when it
    /// uses them.
    /// </summary>
    public class CompanyContactCtl : UserControl, IContactManager
    {
        ContactManager m_ContactManager;
        /// <summary>
        /// The contact being edited; null until Load or the Contact setter supplies one.
        /// FillContactInfo, LoadSubContacts and the Delete button all work on it, and the last two
        /// need it to be set before they run.
        /// </summary>
        Contact m_CurrentContact   = null;
        Contact m_cntcSelectedContact = null;
        /// <summary>
        /// Position of the grid's current row, kept up to date by
        /// dgvCompanyContacts_SelectionChanged; it is -1 until the constructor gives it a starting
        /// value based on the grid's sort order.
        /// </summary>
        int m_lSelectedIndex      = -1;

        /// <summary>
        /// Built in the constructor over the editable fields that InitializeComponent creates.
        /// HasFormChanged decides whether reading IContactManager.Contact copies the fields back.
        /// Reset runs after Load shows a contact and on a cancel with bReset.
        /// </summary>
        private FormChangeMonitor m_oChangeMonitor;
        /// <summary>
        /// These settings are fetched once in the constructor. The application, common and user
        /// settings go to FormMaintenanceContacts when an individual is added; the SettingsManager
        /// itself goes to frmContacts when an individual is edited.
        /// </summary>
        private ApplicationSettings m_oAppsettings;
        private CommonSettings      m_oCommonSettings;
        private UserSettings        m_oUserSettings;
        private SettingsManager     m_oSettingsManager;
        /// <summary>
        /// When true, Load stores the manager and the contact but fills neither the fields nor the
        /// grid, and it does not reset the change monitor.
        /// </summary>
        private bool                m_bDisableSubContacts = false;

        // Holds list of contacts that have been marked as deleted when saving maintentance settings
        private List<Contact> m_lstDeletedContacts = new List<Contact>();

        /// <summary>
        /// Raised when the change monitor reports an edit and after the Individuals buttons change
        /// the company's list, so a host can react to unsaved changes.
        /// </summary>
        public delegate void CompanyContactChanged();
        public event CompanyContactChanged OnCompanyContactChanged; 

        /// <summary>
        /// Designer container that owns the three TabItems created with it; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvCompanyContacts;
        private System.Windows.Forms.TextBox txtCoNotes;
        private System.Windows.Forms.Label lblCoZip;
        private System.Windows.Forms.TextBox txtCoZip;
        private System.Windows.Forms.Label lblCoState;
        private System.Windows.Forms.ComboBox cmbCoState;
        private System.Windows.Forms.Label lbColCity;
        private System.Windows.Forms.TextBox txtCoCity;
        private System.Windows.Forms.Label lblCoFax;
        private System.Windows.Forms.TextBox txtCoFax;
        private System.Windows.Forms.TextBox txtCoAltPhoneExt;
        private System.Windows.Forms.Label lblCoAltPhone;
        private System.Windows.Forms.TextBox txtCoPhoneExt;
        private System.Windows.Forms.Label lblCoAddress2;
        private System.Windows.Forms.TextBox txtCoAddress2;
        private System.Windows.Forms.Label lblCoAddress1;
        private System.Windows.Forms.TextBox txtCoAddress1;
        private System.Windows.Forms.Label lblCoPhone;
        private System.Windows.Forms.Label lbColURL;
        private System.Windows.Forms.TextBox txtCoURL;
        private System.Windows.Forms.Label lblCoEmail;
        private System.Windows.Forms.TextBox txtCoEmail;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.Label lblBranch;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblXPhone;
        private System.Windows.Forms.TextBox txtCoPhone;
        private System.Windows.Forms.TextBox txtCoAltPhone;
        /// <summary>
        /// Hidden first grid column. AddContactToGrid writes Guid.ToString() into it, and
        /// GetCurrentSelectedContact compares that text with each individual's Guid in the same
        /// format.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactGUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DevComponents.DotNetBar.TabItem tabDetails;
        private DevComponents.DotNetBar.TabControlPanel tcpDetails;
        private DevComponents.DotNetBar.TabControlPanel tcpIndividuals;
        private DevComponents.DotNetBar.TabItem tabIndividuals;
        private DevComponents.DotNetBar.TabItem tabNotes;
        private DevComponents.DotNetBar.TabControlPanel tcpNotes;
        private System.Windows.Forms.Label lblNotes;
        private eldefen.Common.Controls.HeaderPanel pnlContactDetails;
        private DevComponents.DotNetBar.TabControl tbaMain;
        private eldefen.Common.Controls.GlassTabStrip tabMain;
        private System.Windows.Forms.Label lblXAltPhone;
        private eldefen.Common.Controls.GlassButton btnDeleteContact;
        private eldefen.Common.Controls.GlassButton btnEditContact;
        private eldefen.Common.Controls.GlassButton btnAddContact;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblX3;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picWebPage;
        private System.Windows.Forms.PictureBox picTransition;

        public CompanyContactCtl(Contact cntcSelectedContact, SettingsManager oSettingsManager, bool bDisableSubContacts)
        {
            // This must run first, because the grid, the tab controls and the buttons used below
            // are created here.
            InitializeComponent();

            m_cntcSelectedContact  = cntcSelectedContact;
            m_oSettingsManager     = oSettingsManager;

            // Each settings object is looked up by the full name of its type and cast back to that
            // type.
            m_oAppsettings         = (ApplicationSettings)oSettingsManager.GetSettings( typeof( ApplicationSettings ).FullName );
            m_oUserSettings        = (UserSettings)oSettingsManager.GetSettings(typeof(UserSettings).FullName);
            m_oCommonSettings      = (CommonSettings)oSettingsManager.GetSettings(typeof(CommonSettings).FullName);  

            // If multiple contacts can belong to a company this parameter will be an integer. We track 
            // the sort and index position of the selected contact and set it later
            // once the LOAD() method has completed in other components.
            
            m_lSelectedIndex = dgvCompanyContacts.SortOrder == SortOrder.Ascending ? 0 : dgvCompanyContacts.Rows.Count == 0 ? 0 : dgvCompanyContacts.Rows.Count - 1;
           
            FormChangeMonitor.Skip skip = new FormChangeMonitor.Skip();

            // Ignore status strip and controls we would rather 
            // not warn the user about before trying to change the tab
            // index          
            skip.Add(tabMain);
            skip.Add(tbaMain);      // Added this reference to this to prevent screen changing before user leaves  
            skip.Add(btnEditContact);
            skip.Add(btnDeleteContact);
            skip.Add(btnAddContact);                      
                     
            // The whole control tree is walked now, so the monitor covers exactly the controls
            // InitializeComponent created. Rows added to the grid later are not controls, so they
            // are not watched.
            m_oChangeMonitor = CreateFormChangeMonitor(Controls);

            // Applied after the monitor has been built from the same Controls collection. The skip
            // set holds the tab strip, the tab control and the three Individuals buttons.
            FormChangeMonitor.SetSkipForAllChildren(Controls, skip);
           
            // The second constructor's Load reads this flag, which is why that constructor chains
            // to this one before loading.
            m_bDisableSubContacts = bDisableSubContacts;

            // Subscribed last; every change the monitor reports is passed on to
            // OnCompanyContactChanged through CompanyChanged.
            m_oChangeMonitor.FormChanged += delegate { CompanyChanged(); };
        }

        /// <summary>
        /// The editor frmContacts hosts: shows the contact the manager edits.
        /// </summary>
        public CompanyContactCtl(SettingsManager oSettingsManager, ContactManager oContactManager, Contact cSelectedContact)
            : this(cSelectedContact, oSettingsManager, false)
        {
            ((IContactManager)this).Load(oContactManager, cSelectedContact);
        }

        bool m_bChildWindow;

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
            // If IContactManager.Contact was read while the form had changes, FillContactInfo has
            // already written those edits into m_CurrentContact, so the fields are refilled from
            // the contact as it now stands.
            if (m_CurrentContact != null)
                PopulateContactInfo(m_CurrentContact);
            // Without the reset, HasFormChanged stays true and the next read of
            // IContactManager.Contact copies the fields into the contact again.
            if (bReset)
                m_oChangeMonitor.Reset();
        }

        #region Events

        void CompanyChanged()
        {
            // Checked because the event may have no subscribers.
            if (OnCompanyContactChanged != null)
                OnCompanyContactChanged();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// The individual of the grid's current row (found by its Guid, whatever the grid's sort
        /// order); null when no row is current.
        /// </summary>
        public Contact GetCurrentSelectedContact()
        {
            // When no row is current, as with an empty grid, the result is null, and the Edit and
            // Delete buttons then do nothing.
            if (dgvCompanyContacts.CurrentRow == null)
                return null;
            string strGuid = (string)dgvCompanyContacts.CurrentRow.Cells[0].Value;
            // Reading Contact through the interface first copies any pending field edits into the
            // company. The lookup then compares the grid's text with Guid.ToString() of each
            // individual.
            return ((IContactManager)this).Contact.SubContacts.Find(c => c.Guid.ToString() == strGuid);
        } // GetCurrentSelectedContact



        /// <summary>
        /// Copies the contact into every field on the Company and Notes tabs and sets the company
        /// label by type. It then selects the grid's current row and returns that row's index. Load
        /// calls it before LoadSubContacts, so for a company the grid still holds the rows from
        /// before at that point.
        /// </summary>
        public int PopulateContactInfo(Contact c)
        {
            txtCompany.Text        = c.CompanyName();
            txtBranch.Text         = c.BranchName();
            txtCoCity.Text         = ((c.StreetInfo.StreetAddress.City == "") ? "" : c.StreetInfo.StreetAddress.City);
            cmbCoState.Text        = ((c.StreetInfo.StreetAddress.State == "") ? "" : c.StreetInfo.StreetAddress.State);
            txtCoZip.Text          = ((c.StreetInfo.StreetAddress.PostalCode == "") ? "" : c.StreetInfo.StreetAddress.PostalCode);
            txtCoAddress1.Text     = ((c.StreetInfo.StreetAddress.Line1 == "") ? "" : c.StreetInfo.StreetAddress.Line1);
            txtCoAddress2.Text     = ((c.StreetInfo.StreetAddress.Line2 == "") ? "" : c.StreetInfo.StreetAddress.Line2);
            txtCoPhone.Text        = ((c.Phone.PhoneNumber == "") ? "" : c.Phone.PhoneNumber);
            txtCoPhoneExt.Text     = ((c.Phone.Ext == "") ? "" : c.Phone.Ext);
            txtCoAltPhone.Text     = ((c.AltPhone.PhoneNumber == "") ? "" : c.AltPhone.PhoneNumber);
            txtCoAltPhoneExt.Text  = ((c.AltPhone.Ext == "") ? "" : c.AltPhone.Ext);
            txtCoFax.Text          = ((c.Fax.PhoneNumber == "") ? "" : c.Fax.PhoneNumber);
            txtCoEmail.Text        = ((c.Email == "") ? "" : c.Email);
            txtCoURL.Text          = ((c.URL == "") ? "" : c.URL);
            txtCoNotes.Text        = ((c.Comments == "") ? "" : c.Comments);

            // Contact.GetType here returns the contact's own ContactType, not the runtime type.
            // COMPANY, USER and USER_FULL each choose between the Company and CompanyMulti
            // resource strings; CONTACT and any other type leave the label as it was.
            switch (c.GetType())
            {
                case Contact.ContactType.COMPANY:
                    {
                        lblCompany.Text = (c.IsCompany || c.IsLawyer) ? Resources.contact_labels.GetString("Company") : Resources.contact_labels.GetString("CompanyMulti");
                        break;
                    }
                case Contact.ContactType.USER:
                    {
                        lblCompany.Text = (c.IsCompany || c.IsLawyer) ? Resources.contact_labels.GetString("Company") : Resources.contact_labels.GetString("CompanyMulti");
                        break;
                    }
                case Contact.ContactType.USER_FULL:
                    {
                        lblCompany.Text = (c.IsCompany || c.IsLawyer) ? Resources.contact_labels.GetString("Company") : Resources.contact_labels.GetString("CompanyMulti");
                        break;
                    }
                case Contact.ContactType.CONTACT:
                    break;
            }

            // With an empty grid CurrentRow is null, the access throws, and the catch returns 0. A
            // real first row also gives 0, so callers cannot tell the two cases apart by the
            // result.
            try
            {
                dgvCompanyContacts.CurrentRow.Selected = true;
                return dgvCompanyContacts.CurrentRow.Index;
            }
            catch
            {
                return 0;
            }
        } // PopulateContactInfo

        public bool InvalidName()
        {
            return true ;
        }
        #endregion

        #region IContactManager Members

        /// <summary>
        /// Holds the contact set through the interface (or loaded), with the edits of the fields
        /// copied into it; GetCurrentSelectedContact reads from this value.
        /// </summary>
        Contact IContactManager.Contact
        {
            // Every read while the monitor reports changes writes the fields into the contact
            // again, because the monitor is not reset here. Each write also marks a contact that
            // is not New as Dirty.
            get
            {
                if (m_CurrentContact != null && m_oChangeMonitor.HasFormChanged)
                    FillContactInfo(m_CurrentContact);
                return m_CurrentContact;
            }
            // Setting replaces the contact without refilling the fields or the grid and without
            // resetting the monitor; Load performs those steps.
            set {m_CurrentContact = value;}
        }

        #region IContactManager Members


        bool IContactManager.IsAppraiser
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        #region IContactManager Members


        bool IContactManager.IsClient
        {
            get
            {
                return false;
            }
            set
            {
               
            }
        }

        #endregion

        #region IContactManager Members


        bool IContactManager.IsLender
        {
            get
            {
                return false;
            }
            set
            {
               
            }
        }

        #endregion

        #region IContactManager Members


        bool IContactManager.IsOwner
        {
            get
            {
                return false;
            }
            set
            {
               
            }
        }

        #endregion

        #region IContactManager Members

        bool IContactManager.IsAgent
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        #endregion

        #region IContactManager Members

        bool IContactManager.IsOther
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        #endregion

        #region IContactManager Members


        bool IContactManager.IsCompany
        {
            get
            {
                return false;
            }
            set
            {
               
            }
        }

        #endregion

        #region IContactManager Members


        bool IContactManager.IsLawyer
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Column order follows the designer: the hidden Guid, then name, phone and email. The Guid
        /// is stored as text so that GetCurrentSelectedContact can match it.
        /// </summary>
        void AddContactToGrid(Contact c)
        {
            this.dgvCompanyContacts.Rows.Add(c.Guid.ToString(),
                                            c.UserName.ToString(),
                                            c.Phone.ToString(),
                                            c.Email);
        }

        /// <summary>
        /// Copies the edit boxes into the contact (the reverse of PopulateContactInfo).
        /// </summary>
        void FillContactInfo(Contact c)
        {
            // Company and Branch are trimmed. Every other field is stored exactly as typed,
            // including any spaces around it.
            c.Company                              = txtCompany.Text.Trim();
            c.Branch                               = txtBranch.Text.Trim();
            c.StreetInfo.StreetAddress.Line1       = txtCoAddress1.Text;
            c.StreetInfo.StreetAddress.Line2       = txtCoAddress2.Text;
            c.StreetInfo.StreetAddress.City        = txtCoCity.Text;
            c.StreetInfo.StreetAddress.State       = cmbCoState.Text;
            c.StreetInfo.StreetAddress.PostalCode  = txtCoZip.Text;
            c.Phone.PhoneNumber                    = txtCoPhone.Text;
            c.Phone.Ext                            = txtCoPhoneExt.Text;
            c.AltPhone.PhoneNumber                 = txtCoAltPhone.Text;
            c.AltPhone.Ext                         = txtCoAltPhoneExt.Text;
            c.Fax.PhoneNumber                      = txtCoFax.Text;
            c.Email                                = txtCoEmail.Text;
            c.URL                                  = txtCoURL.Text;
            c.Comments                             = txtCoNotes.Text;
            // A New contact stays New. Any other state, for example Clean, becomes Dirty, even
            // when the text equals what was loaded.
            if (c.State != eState.New)
                c.State = eState.Dirty;
        }

        #endregion

        private void ShowTransitionScreen(bool bShow)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }
        
        private static FormChangeMonitor CreateFormChangeMonitor(Control.ControlCollection controls)
        {
            // Builds one monitor for each container level: every nested container becomes a child
            // monitor added to its parent's monitor.
            FormChangeMonitor monitor = new FormChangeMonitor();

            foreach (Control control in controls)
            {
                // Skip things that can't handle events and don't 
                // have descendents that can, such as help-text fields
                // and empty panels (a panel holding fields is walked below).
                //
                if (control is Label     || (control is Panel && !control.HasChildren) ||
                    control is ImageList || control is MenuStrip)
                    continue;

                else if (control is ComboBox)
                    monitor.Add((ComboBox)control);

                else if (control is TextBox)
                {
                    TextBox text_box = (TextBox)control;

                    // Read-only boxes are not watched; only editable boxes can report a change.
                    if (!text_box.ReadOnly)
                        monitor.Add(text_box);
                }

                else if (control is CheckBox    || 
                    control is RadioButton || control is NumericUpDown ||
                    control is DateTimePicker)
                {
                    // Check boxes, radio buttons, numeric spinners and date pickers are watched as
                    // they are. Buttons and other childless controls outside these types match no
                    // branch and are not watched.
                    monitor.Add(control);
                }

                else if (control.HasChildren)
                {
                    // Recurse
                    monitor.Add(CreateFormChangeMonitor(control.Controls));
                }
            }

            return monitor;
        }

        #region Event Handlers

        // Changed row in multicompany contact
        private void dgvCompanyContacts_SelectionChanged( object sender, System.EventArgs e)
        {
            if((dgvCompanyContacts.SortOrder == SortOrder.Ascending) && (dgvCompanyContacts.Rows.Count == 1) && (m_lSelectedIndex == 1 ))
                m_lSelectedIndex--;

            if ((dgvCompanyContacts.SortOrder == SortOrder.Descending) && (dgvCompanyContacts.Rows.Count <= 1) && (m_lSelectedIndex <= dgvCompanyContacts.Rows.Count))
                m_lSelectedIndex--;

            // Nothing to track without a current row (an empty grid, or one being bound).
            if( dgvCompanyContacts.CurrentRow == null )
                return;

            // Records the current row's index. Whenever a row is current, this replaces whatever
            // the two adjustments above produced.
            m_lSelectedIndex = dgvCompanyContacts.CurrentRow.Index;
        } // dgvCompanyContacts_SelectionChanged

        /// <summary>Opens the selected individual in the contact editor (which saves it).</summary>
        private void btnEditContact_Click(object sender, EventArgs e)
        {
            Contact c = GetCurrentSelectedContact();
            if (c == null)
                return;
            // The dialog is opened modally on the individual itself, which is passed as both
            // contact arguments; the using block disposes the dialog when it closes.
            using (frmContacts frm = new frmContacts(c, c, true, false, m_oSettingsManager))
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            // Reached only on OK: the grid is rebuilt from SubContacts to show the edited values,
            // and then the host is told.
            LoadSubContacts();
            CompanyChanged();
        }

        /// <summary>Removes the selected individual from the company (saved with the company).</summary>
        private void btnDeleteContact_Click(object sender, EventArgs e)
        {
            Contact c = GetCurrentSelectedContact();
            if (c == null)
                return;
            // The individual is removed from the company's in-memory list only, and no
            // confirmation is asked.
            m_CurrentContact.SubContacts.Remove(c);
            LoadSubContacts();
            CompanyChanged();
        }

        #endregion

        private void CompanyContactCtl_VisibleChanged(object sender, EventArgs e)
        {
            
        }

        private void CompanyContactCtl_ParentChanged(object sender, EventArgs e)
        {
        }

        private void ParentForm_Shown(object sender, EventArgs e)
        {

        }

        private void CompanyContactCtl_VisibleChanged_1(object sender, EventArgs e)
        {

        }

        private void tabMain_TabClickedEvent(object sender, TabClickEventArgs e)
        {
        }

        /// <summary>
        /// Opens the maintenance form in add mode as a modal dialog; the delete button is hidden
        /// and the add button relabelled so the dialog only creates a contact, which becomes an
        /// individual of the company (saved with it).
        /// </summary>
        private void btnAddContact_Click(object sender, EventArgs e)
        {
            // Reading through the interface first copies any pending field edits into the company.
            // cCompany is the same object as m_CurrentContact, whose list LoadSubContacts shows.
            Contact cCompany = ((IContactManager)this).Contact;
            FormMaintenanceContacts frm =
                            new FormMaintenanceContacts(m_oAppsettings, m_oCommonSettings, m_oUserSettings, 
                                Contact.ContactType.COMPANY, false, cCompany, true, true);
            // Called before ShowDialog so that the form opens already in add mode.
            frm.BTNSHOWADD_Click(sender, e);
            frm.Text = "Add new contact";
            frm.BTNDELETE.Visible = false;
            frm.BTNADD.Text = "Done";

            // Cancel, or any result other than OK, leaves the company untouched.
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            // The new contacts are appended, in the order the dialog returns them, to the same
            // SubContacts list that the grid is rebuilt from.
            cCompany.SubContacts.AddRange(frm.NewContacts);
            LoadSubContacts();
            CompanyChanged();
        } // btnAddContact_Click

        private void picWebPage_Click(object sender, EventArgs e)
        {
        }

        private void Company_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.InvalidName() == false)
            {
                if (e.KeyChar == '.')
                {
                    this.txtCompany.Text = this.txtCompany.Text + "_";
                    e.Handled = false;
                }
                else if (Char.IsPunctuation(e.KeyChar))
                    e.Handled = true;
            }
        }


        /// <summary>
        /// A company needs a name: an empty one keeps the focus in the box and stops the save.
        /// </summary>
        private void txtCompany_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Trim makes a box holding only spaces count as empty; for example "   " cancels the
            // validation.
            if (txtCompany.Text.Trim().Length == 0)
                e.Cancel = true;
        }

        private void txtEmail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void txtAltPhone_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void txtPhone_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void txtFax_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }


        #region IContactManager Members


        /// <summary>
        /// Forwards with no contact: the manager is stored, m_CurrentContact becomes null, and the
        /// fields keep whatever they were showing.
        /// </summary>
        void IContactManager.Load( ContactManager cContactManager )
        {
            
            ((IContactManager)this).Load( cContactManager, null );
        }
        

        void IContactManager.Load( ContactManager cContactManager, Contact cContact )
        {          
            // Both are stored before anything is shown, because LoadSubContacts lists the
            // individuals of m_CurrentContact.
            m_ContactManager = cContactManager;
            m_CurrentContact = cContact;

            if( m_bDisableSubContacts)
                ((IContactManager)this).IsCompany = true;
            else if( cContact != null )
            {
                // Only a COMPANY gets its grid filled. BRANCH, USER and CONTACT fill the fields
                // only. Any other type, such as USER_FULL, fills nothing but still reaches the
                // reset below.
                switch( cContact.GetType() )
                {
                    case Contact.ContactType.COMPANY:
                        {
                            ((IContactManager)this).IsCompany = true;
                            PopulateContactInfo(cContact);
                            LoadSubContacts();
                            break;
                        }
                    case Contact.ContactType.BRANCH:
                        {
                            PopulateContactInfo(cContact);
                            break;
                        }
                    case Contact.ContactType.USER:
                        {
                            txtCompany.Text = cContact.Company;
                            PopulateContactInfo(cContact);
                            break;
                        }
                    case Contact.ContactType.CONTACT:
                        {
                            PopulateContactInfo(cContact);
                            break;
                        }
                }
                // What was just shown is no edit.
                m_oChangeMonitor.Reset();
            }
        }


        /// <summary>
        ///  True if form has had any data changed
        /// </summary>
        bool IContactManager.HasFormDataChanged
        {
            get
            {
                return m_oChangeMonitor.HasFormChanged;
            }
        }
        
        #endregion

        /// <summary>Lists the company's individuals in the grid.</summary>
        private void LoadSubContacts()
        {
            // Cleared first so that a reload does not duplicate rows; the rows follow the order of
            // SubContacts. m_CurrentContact must already be set.
            dgvCompanyContacts.Rows.Clear();
            foreach (Contact c in m_CurrentContact.SubContacts)
                AddContactToGrid(c);
        }

        private void cmbCoState_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the TabItems created with it; base.Dispose then disposes the child
			// controls.
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion // Dispose

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a GlassTabStrip docked at the top, and a DotNetBar TabControl filling
        /// the rest with the Company, Individuals and Notes panels. The grid has four columns, the
        /// first one hidden. The key press, validation, grid selection and button handlers are
        /// wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabMain = new eldefen.Common.Controls.GlassTabStrip();
            this.tbaMain = new DevComponents.DotNetBar.TabControl();
            this.tcpDetails = new DevComponents.DotNetBar.TabControlPanel();
            this.pnlContactDetails = new eldefen.Common.Controls.HeaderPanel();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblBranch = new System.Windows.Forms.Label();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.lblCoAddress1 = new System.Windows.Forms.Label();
            this.txtCoAddress1 = new System.Windows.Forms.TextBox();
            this.lblCoAddress2 = new System.Windows.Forms.Label();
            this.txtCoAddress2 = new System.Windows.Forms.TextBox();
            this.lbColCity = new System.Windows.Forms.Label();
            this.txtCoCity = new System.Windows.Forms.TextBox();
            this.lblCoState = new System.Windows.Forms.Label();
            this.cmbCoState = new System.Windows.Forms.ComboBox();
            this.lblCoZip = new System.Windows.Forms.Label();
            this.txtCoZip = new System.Windows.Forms.TextBox();
            this.lblCoPhone = new System.Windows.Forms.Label();
            this.txtCoPhone = new System.Windows.Forms.TextBox();
            this.lblXPhone = new System.Windows.Forms.Label();
            this.txtCoPhoneExt = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblCoAltPhone = new System.Windows.Forms.Label();
            this.txtCoAltPhone = new System.Windows.Forms.TextBox();
            this.lblXAltPhone = new System.Windows.Forms.Label();
            this.txtCoAltPhoneExt = new System.Windows.Forms.TextBox();
            this.lblMobile = new System.Windows.Forms.Label();
            this.lblCoFax = new System.Windows.Forms.Label();
            this.txtCoFax = new System.Windows.Forms.TextBox();
            this.lblX3 = new System.Windows.Forms.Label();
            this.lblCoEmail = new System.Windows.Forms.Label();
            this.txtCoEmail = new System.Windows.Forms.TextBox();
            this.lbColURL = new System.Windows.Forms.Label();
            this.txtCoURL = new System.Windows.Forms.TextBox();
            this.picWebPage = new System.Windows.Forms.PictureBox();
            this.tabDetails = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcpIndividuals = new DevComponents.DotNetBar.TabControlPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvCompanyContacts = new System.Windows.Forms.DataGridView();
            this.ContactGUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddContact = new eldefen.Common.Controls.GlassButton();
            this.btnEditContact = new eldefen.Common.Controls.GlassButton();
            this.btnDeleteContact = new eldefen.Common.Controls.GlassButton();
            this.tabIndividuals = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcpNotes = new DevComponents.DotNetBar.TabControlPanel();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtCoNotes = new System.Windows.Forms.TextBox();
            this.tabNotes = new DevComponents.DotNetBar.TabItem(this.components);
            this.picTransition = new System.Windows.Forms.PictureBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbaMain.SuspendLayout();
            this.tcpDetails.SuspendLayout();
            this.pnlContactDetails.SuspendLayout();
            this.tcpIndividuals.SuspendLayout();
            this.tcpNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanyContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWebPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTransition)).BeginInit();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new System.Drawing.Size(460, 26);
            this.tabMain.TabIndex = 0;
            this.tabMain.TabClickedEvent += this.tabMain_TabClickedEvent;
            // 
            // tbaMain
            // 
            this.tbaMain.CanReorderTabs = false;
            this.tbaMain.Controls.Add(this.tcpDetails);
            this.tbaMain.Controls.Add(this.tcpIndividuals);
            this.tbaMain.Controls.Add(this.tcpNotes);
            this.tbaMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbaMain.Location = new System.Drawing.Point(0, 26);
            this.tbaMain.Name = "tbaMain";
            this.tbaMain.SelectedTabIndex = 0;
            this.tbaMain.Size = new System.Drawing.Size(460, 334);
            this.tbaMain.TabIndex = 1;
            this.tbaMain.Tabs.Add(this.tabDetails);
            this.tbaMain.Tabs.Add(this.tabIndividuals);
            this.tbaMain.Tabs.Add(this.tabNotes);
            // 
            // tcpDetails
            // 
            this.tcpDetails.Controls.Add(this.pnlContactDetails);
            this.tcpDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpDetails.Name = "tcpDetails";
            this.tcpDetails.TabItem = this.tabDetails;
            // 
            // pnlContactDetails
            // 
            this.pnlContactDetails.Controls.Add(this.lblCompany);
            this.pnlContactDetails.Controls.Add(this.txtCompany);
            this.pnlContactDetails.Controls.Add(this.lblBranch);
            this.pnlContactDetails.Controls.Add(this.txtBranch);
            this.pnlContactDetails.Controls.Add(this.lblCoAddress1);
            this.pnlContactDetails.Controls.Add(this.txtCoAddress1);
            this.pnlContactDetails.Controls.Add(this.lblCoAddress2);
            this.pnlContactDetails.Controls.Add(this.txtCoAddress2);
            this.pnlContactDetails.Controls.Add(this.lbColCity);
            this.pnlContactDetails.Controls.Add(this.txtCoCity);
            this.pnlContactDetails.Controls.Add(this.lblCoState);
            this.pnlContactDetails.Controls.Add(this.cmbCoState);
            this.pnlContactDetails.Controls.Add(this.lblCoZip);
            this.pnlContactDetails.Controls.Add(this.txtCoZip);
            this.pnlContactDetails.Controls.Add(this.lblCoPhone);
            this.pnlContactDetails.Controls.Add(this.txtCoPhone);
            this.pnlContactDetails.Controls.Add(this.lblXPhone);
            this.pnlContactDetails.Controls.Add(this.txtCoPhoneExt);
            this.pnlContactDetails.Controls.Add(this.lblPhone);
            this.pnlContactDetails.Controls.Add(this.lblCoAltPhone);
            this.pnlContactDetails.Controls.Add(this.txtCoAltPhone);
            this.pnlContactDetails.Controls.Add(this.lblXAltPhone);
            this.pnlContactDetails.Controls.Add(this.txtCoAltPhoneExt);
            this.pnlContactDetails.Controls.Add(this.lblMobile);
            this.pnlContactDetails.Controls.Add(this.lblCoFax);
            this.pnlContactDetails.Controls.Add(this.txtCoFax);
            this.pnlContactDetails.Controls.Add(this.lblX3);
            this.pnlContactDetails.Controls.Add(this.lblCoEmail);
            this.pnlContactDetails.Controls.Add(this.txtCoEmail);
            this.pnlContactDetails.Controls.Add(this.lbColURL);
            this.pnlContactDetails.Controls.Add(this.txtCoURL);
            this.pnlContactDetails.Controls.Add(this.picWebPage);
            this.pnlContactDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContactDetails.Name = "pnlContactDetails";
            this.pnlContactDetails.TabIndex = 0;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(8, 11);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Text = "Company";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(90, 8);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(336, 20);
            this.txtCompany.TabIndex = 0;
            this.txtCompany.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Company_KeyPress);
            this.txtCompany.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompany_Validating);
            // 
            // lblBranch
            // 
            this.lblBranch.AutoSize = true;
            this.lblBranch.Location = new System.Drawing.Point(8, 37);
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.Text = "Branch";
            // 
            // txtBranch
            // 
            this.txtBranch.Location = new System.Drawing.Point(90, 34);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(336, 20);
            this.txtBranch.TabIndex = 1;
            // 
            // lblCoAddress1
            // 
            this.lblCoAddress1.AutoSize = true;
            this.lblCoAddress1.Location = new System.Drawing.Point(8, 63);
            this.lblCoAddress1.Name = "lblCoAddress1";
            this.lblCoAddress1.Text = "Address";
            // 
            // txtCoAddress1
            // 
            this.txtCoAddress1.Location = new System.Drawing.Point(90, 60);
            this.txtCoAddress1.Name = "txtCoAddress1";
            this.txtCoAddress1.Size = new System.Drawing.Size(336, 20);
            this.txtCoAddress1.TabIndex = 2;
            // 
            // lblCoAddress2
            // 
            this.lblCoAddress2.AutoSize = true;
            this.lblCoAddress2.Location = new System.Drawing.Point(8, 89);
            this.lblCoAddress2.Name = "lblCoAddress2";
            this.lblCoAddress2.Text = "Address 2";
            // 
            // txtCoAddress2
            // 
            this.txtCoAddress2.Location = new System.Drawing.Point(90, 86);
            this.txtCoAddress2.Name = "txtCoAddress2";
            this.txtCoAddress2.Size = new System.Drawing.Size(336, 20);
            this.txtCoAddress2.TabIndex = 3;
            // 
            // lbColCity
            // 
            this.lbColCity.AutoSize = true;
            this.lbColCity.Location = new System.Drawing.Point(8, 115);
            this.lbColCity.Name = "lbColCity";
            this.lbColCity.Text = "City";
            // 
            // txtCoCity
            // 
            this.txtCoCity.Location = new System.Drawing.Point(90, 112);
            this.txtCoCity.Name = "txtCoCity";
            this.txtCoCity.Size = new System.Drawing.Size(130, 20);
            this.txtCoCity.TabIndex = 4;
            // 
            // lblCoState
            // 
            this.lblCoState.AutoSize = true;
            this.lblCoState.Location = new System.Drawing.Point(228, 115);
            this.lblCoState.Name = "lblCoState";
            this.lblCoState.Text = "State";
            // 
            // cmbCoState
            // 
            this.cmbCoState.FormattingEnabled = true;
            this.cmbCoState.Location = new System.Drawing.Point(266, 112);
            this.cmbCoState.Name = "cmbCoState";
            this.cmbCoState.Size = new System.Drawing.Size(52, 21);
            this.cmbCoState.TabIndex = 5;
            this.cmbCoState.SelectedIndexChanged += new System.EventHandler(this.cmbCoState_SelectedIndexChanged);
            // 
            // lblCoZip
            // 
            this.lblCoZip.AutoSize = true;
            this.lblCoZip.Location = new System.Drawing.Point(326, 115);
            this.lblCoZip.Name = "lblCoZip";
            this.lblCoZip.Text = "Zip";
            // 
            // txtCoZip
            // 
            this.txtCoZip.Location = new System.Drawing.Point(356, 112);
            this.txtCoZip.Name = "txtCoZip";
            this.txtCoZip.Size = new System.Drawing.Size(70, 20);
            this.txtCoZip.TabIndex = 6;
            // 
            // lblCoPhone
            // 
            this.lblCoPhone.AutoSize = true;
            this.lblCoPhone.Location = new System.Drawing.Point(8, 141);
            this.lblCoPhone.Name = "lblCoPhone";
            this.lblCoPhone.Text = "Phone";
            // 
            // txtCoPhone
            // 
            this.txtCoPhone.Location = new System.Drawing.Point(90, 138);
            this.txtCoPhone.Name = "txtCoPhone";
            this.txtCoPhone.Size = new System.Drawing.Size(110, 20);
            this.txtCoPhone.TabIndex = 7;
            this.txtCoPhone.Validating += new System.ComponentModel.CancelEventHandler(this.txtPhone_Validating);
            // 
            // lblXPhone
            // 
            this.lblXPhone.AutoSize = true;
            this.lblXPhone.Location = new System.Drawing.Point(206, 141);
            this.lblXPhone.Name = "lblXPhone";
            this.lblXPhone.Text = "x";
            // 
            // txtCoPhoneExt
            // 
            this.txtCoPhoneExt.Location = new System.Drawing.Point(220, 138);
            this.txtCoPhoneExt.Name = "txtCoPhoneExt";
            this.txtCoPhoneExt.Size = new System.Drawing.Size(50, 20);
            this.txtCoPhoneExt.TabIndex = 8;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(280, 141);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Text = "Office";
            // 
            // lblCoAltPhone
            // 
            this.lblCoAltPhone.AutoSize = true;
            this.lblCoAltPhone.Location = new System.Drawing.Point(8, 167);
            this.lblCoAltPhone.Name = "lblCoAltPhone";
            this.lblCoAltPhone.Text = "Alt. Phone";
            // 
            // txtCoAltPhone
            // 
            this.txtCoAltPhone.Location = new System.Drawing.Point(90, 164);
            this.txtCoAltPhone.Name = "txtCoAltPhone";
            this.txtCoAltPhone.Size = new System.Drawing.Size(110, 20);
            this.txtCoAltPhone.TabIndex = 9;
            this.txtCoAltPhone.Validating += new System.ComponentModel.CancelEventHandler(this.txtAltPhone_Validating);
            // 
            // lblXAltPhone
            // 
            this.lblXAltPhone.AutoSize = true;
            this.lblXAltPhone.Location = new System.Drawing.Point(206, 167);
            this.lblXAltPhone.Name = "lblXAltPhone";
            this.lblXAltPhone.Text = "x";
            // 
            // txtCoAltPhoneExt
            // 
            this.txtCoAltPhoneExt.Location = new System.Drawing.Point(220, 164);
            this.txtCoAltPhoneExt.Name = "txtCoAltPhoneExt";
            this.txtCoAltPhoneExt.Size = new System.Drawing.Size(50, 20);
            this.txtCoAltPhoneExt.TabIndex = 10;
            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.Location = new System.Drawing.Point(280, 167);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Text = "Mobile";
            // 
            // lblCoFax
            // 
            this.lblCoFax.AutoSize = true;
            this.lblCoFax.Location = new System.Drawing.Point(8, 193);
            this.lblCoFax.Name = "lblCoFax";
            this.lblCoFax.Text = "Fax";
            // 
            // txtCoFax
            // 
            this.txtCoFax.Location = new System.Drawing.Point(90, 190);
            this.txtCoFax.Name = "txtCoFax";
            this.txtCoFax.Size = new System.Drawing.Size(110, 20);
            this.txtCoFax.TabIndex = 11;
            this.txtCoFax.Validating += new System.ComponentModel.CancelEventHandler(this.txtFax_Validating);
            // 
            // lblX3
            // 
            this.lblX3.AutoSize = true;
            this.lblX3.Location = new System.Drawing.Point(206, 193);
            this.lblX3.Name = "lblX3";
            this.lblX3.Text = "x";
            // 
            // lblCoEmail
            // 
            this.lblCoEmail.AutoSize = true;
            this.lblCoEmail.Location = new System.Drawing.Point(8, 219);
            this.lblCoEmail.Name = "lblCoEmail";
            this.lblCoEmail.Text = "Email";
            // 
            // txtCoEmail
            // 
            this.txtCoEmail.Location = new System.Drawing.Point(90, 216);
            this.txtCoEmail.Name = "txtCoEmail";
            this.txtCoEmail.Size = new System.Drawing.Size(336, 20);
            this.txtCoEmail.TabIndex = 12;
            this.txtCoEmail.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmail_Validating);
            // 
            // lbColURL
            // 
            this.lbColURL.AutoSize = true;
            this.lbColURL.Location = new System.Drawing.Point(8, 245);
            this.lbColURL.Name = "lbColURL";
            this.lbColURL.Text = "Web Site";
            // 
            // txtCoURL
            // 
            this.txtCoURL.Location = new System.Drawing.Point(90, 242);
            this.txtCoURL.Name = "txtCoURL";
            this.txtCoURL.Size = new System.Drawing.Size(310, 20);
            this.txtCoURL.TabIndex = 13;
            // 
            // picWebPage
            // 
            this.picWebPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWebPage.Location = new System.Drawing.Point(406, 242);
            this.picWebPage.Name = "picWebPage";
            this.picWebPage.Size = new System.Drawing.Size(20, 20);
            this.picWebPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWebPage.TabStop = false;
            this.picWebPage.Click += new System.EventHandler(this.picWebPage_Click);
            // 
            // tabDetails
            // 
            this.tabDetails.AttachedControl = this.tcpDetails;
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Text = "Company";
            // 
            // tcpIndividuals
            // 
            this.tcpIndividuals.Controls.Add(this.label1);
            this.tcpIndividuals.Controls.Add(this.dgvCompanyContacts);
            this.tcpIndividuals.Controls.Add(this.btnAddContact);
            this.tcpIndividuals.Controls.Add(this.btnEditContact);
            this.tcpIndividuals.Controls.Add(this.btnDeleteContact);
            this.tcpIndividuals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpIndividuals.Name = "tcpIndividuals";
            this.tcpIndividuals.TabItem = this.tabIndividuals;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Text = "Contacts";
            // 
            // dgvCompanyContacts
            // 
            this.dgvCompanyContacts.AllowUserToAddRows = false;
            this.dgvCompanyContacts.AllowUserToDeleteRows = false;
            this.dgvCompanyContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompanyContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ContactGUID,
            this.clmName,
            this.clmPhone,
            this.clmEmail});
            this.dgvCompanyContacts.Location = new System.Drawing.Point(8, 28);
            this.dgvCompanyContacts.MultiSelect = false;
            this.dgvCompanyContacts.Name = "dgvCompanyContacts";
            this.dgvCompanyContacts.ReadOnly = true;
            this.dgvCompanyContacts.RowHeadersVisible = false;
            this.dgvCompanyContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCompanyContacts.Size = new System.Drawing.Size(440, 220);
            this.dgvCompanyContacts.TabIndex = 0;
            this.dgvCompanyContacts.SelectionChanged += new System.EventHandler(this.dgvCompanyContacts_SelectionChanged);
            // 
            // ContactGUID
            // 
            this.ContactGUID.HeaderText = "Guid";
            this.ContactGUID.Name = "ContactGUID";
            this.ContactGUID.ReadOnly = true;
            this.ContactGUID.Visible = false;
            // 
            // clmName
            // 
            this.clmName.HeaderText = "Name";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Width = 160;
            // 
            // clmPhone
            // 
            this.clmPhone.HeaderText = "Phone";
            this.clmPhone.Name = "clmPhone";
            this.clmPhone.ReadOnly = true;
            this.clmPhone.Width = 110;
            // 
            // clmEmail
            // 
            this.clmEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmEmail.HeaderText = "Email";
            this.clmEmail.Name = "clmEmail";
            this.clmEmail.ReadOnly = true;
            // 
            // btnAddContact
            // 
            this.btnAddContact.Location = new System.Drawing.Point(8, 256);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new System.Drawing.Size(80, 24);
            this.btnAddContact.TabIndex = 1;
            this.btnAddContact.Text = "Add";
            this.btnAddContact.Click += new System.EventHandler(this.btnAddContact_Click);
            // 
            // btnEditContact
            // 
            this.btnEditContact.Location = new System.Drawing.Point(96, 256);
            this.btnEditContact.Name = "btnEditContact";
            this.btnEditContact.Size = new System.Drawing.Size(80, 24);
            this.btnEditContact.TabIndex = 2;
            this.btnEditContact.Text = "Edit";
            this.btnEditContact.Click += new System.EventHandler(this.btnEditContact_Click);
            // 
            // btnDeleteContact
            // 
            this.btnDeleteContact.Location = new System.Drawing.Point(184, 256);
            this.btnDeleteContact.Name = "btnDeleteContact";
            this.btnDeleteContact.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteContact.TabIndex = 3;
            this.btnDeleteContact.Text = "Delete";
            this.btnDeleteContact.Click += new System.EventHandler(this.btnDeleteContact_Click);
            // 
            // tabIndividuals
            // 
            this.tabIndividuals.AttachedControl = this.tcpIndividuals;
            this.tabIndividuals.Name = "tabIndividuals";
            this.tabIndividuals.Text = "Individuals";
            // 
            // tcpNotes
            // 
            this.tcpNotes.Controls.Add(this.lblNotes);
            this.tcpNotes.Controls.Add(this.txtCoNotes);
            this.tcpNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcpNotes.Name = "tcpNotes";
            this.tcpNotes.TabItem = this.tabNotes;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(8, 8);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Text = "Notes";
            // 
            // txtCoNotes
            // 
            this.txtCoNotes.Location = new System.Drawing.Point(8, 28);
            this.txtCoNotes.Multiline = true;
            this.txtCoNotes.Name = "txtCoNotes";
            this.txtCoNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCoNotes.Size = new System.Drawing.Size(440, 252);
            this.txtCoNotes.TabIndex = 0;
            // 
            // tabNotes
            // 
            this.tabNotes.AttachedControl = this.tcpNotes;
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.Text = "Notes";
            // 
            // picTransition
            // 
            this.picTransition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picTransition.Name = "picTransition";
            this.picTransition.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picTransition.TabStop = false;
            this.picTransition.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Guid";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Phone";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Email";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // CompanyContactCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picTransition);
            this.Controls.Add(this.tbaMain);
            this.Controls.Add(this.tabMain);
            this.Name = "CompanyContactCtl";
            this.Size = new System.Drawing.Size(460, 360);
            this.VisibleChanged += new System.EventHandler(this.CompanyContactCtl_VisibleChanged_1);
            this.ParentChanged += new System.EventHandler(this.CompanyContactCtl_ParentChanged);
            this.tbaMain.ResumeLayout(false);
            this.tcpDetails.ResumeLayout(false);
            this.pnlContactDetails.ResumeLayout(false);
            this.pnlContactDetails.PerformLayout();
            this.tcpIndividuals.ResumeLayout(false);
            this.tcpIndividuals.PerformLayout();
            this.tcpNotes.ResumeLayout(false);
            this.tcpNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanyContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWebPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTransition)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
	}
}
