/*
 * Dialog that adds or edits one contact by hosting a single editor control, CompanyContactCtl or
 * IndividualContactCtl, inside pnlContact, and swapping it when the record-type radio buttons
 * change. Load picks the editor from the contact being edited, and the editor's change event
 * enables Save and Cancel and marks the contact as changed. Save validates, hands the editor's
 * Contact to the ContactManager and saves it. Cancel lets the editor reset itself and reverts the
 * manager, and closing with unsaved changes asks whether to save. RenameUserSettings moves a
 * contact's settings file and its backups to the contact's new name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


using eldefen.Common.Library;
using eldefen.Common.Controls;


namespace eldefen.Appraisal.Contacts {
    public class frmContacts : EldefenForm {
        #region class-level declarations

        SettingsManager m_oSettingsManager = null;
        CommonSettings m_oCommonSettings = null; 
        ContactManager m_ContactManager = null;
        ApplicationSettings m_oAppSettings = null;
        /// <summary>
        /// The editor now hosted in pnlContact, seen through its IContactManager side; null before
        /// Load and after RemoveCurrentControl.
        /// </summary>
        IContactManager m_iCurrentManager = null;
        Contact m_cSelectedContact;
        /// <summary>
        /// Copied into each editor as it is created, so it must be set before the form loads to
        /// reach the first one.
        /// </summary>
        bool m_bChildWindow = false;
        string m_strOriginalContactName;
        bool m_bAddContact = false;
        /// <summary>
        /// Set by either editor's change event and cleared when Save completes.
        /// </summary>
        bool m_bCurrentContactChanged = false;
        /// <summary>
        /// Set first in btnCancel_Click so the closing prompt is skipped when the form is left
        /// through Cancel.
        /// </summary>
        bool m_bCancelClicked;

        #endregion

        #region Windows Form Designer generated code
        private DevComponents.Editors.ComboItem ciNone;
        private DevComponents.Editors.ComboItem ciInternalOrderNumber;
        private DevComponents.Editors.ComboItem ciLenderCaseNumber;
        private DevComponents.Editors.ComboItem ciClientFileNumber;
        private DevComponents.Editors.ComboItem ciFHAVACaseNumber;
        private DevComponents.Editors.ComboItem ciJr;
        private DevComponents.Editors.ComboItem ciSr;
        private DevComponents.Editors.ComboItem ciI;
        private DevComponents.Editors.ComboItem ciII;
        private DevComponents.Editors.ComboItem ciIII;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private System.Windows.Forms.Panel pnlContact;
        private eldefen.Common.Controls.HeaderPanel pnlTypeofCompanyHeader;
        private DevComponents.DotNetBar.PanelEx pnlTypeofCompany;
        private System.Windows.Forms.RadioButton rbCustomer;
        private System.Windows.Forms.RadioButton rbStaff;
        private System.Windows.Forms.Label lblContactType;
        private System.Windows.Forms.CheckBox chkOtherContact;
        private System.Windows.Forms.CheckBox chkOwnerContact;
        private System.Windows.Forms.CheckBox chkAgentContact;
        private System.Windows.Forms.CheckBox chkLenderContact;
        private System.Windows.Forms.CheckBox chkClientContact;
        private System.Windows.Forms.CheckBox chkLawyerContact;
        private eldefen.Common.Controls.ShadowLine shadowLine1;
        private System.Windows.Forms.Label lblRecordType;
        private System.Windows.Forms.RadioButton rbCompany;
        private System.Windows.Forms.RadioButton rbIndividual;
        private eldefen.Common.Controls.ShadowLine shadowLine3;
        private System.Windows.Forms.Panel panel1;
        private eldefen.Common.Controls.HeaderPanel pnlIndividualEntityHeader;
        private System.Windows.Forms.Label lblHeading;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// bEditMode true starts Save and Cancel disabled until the editor reports a change; false
        /// enables them at once. InitializeComponent runs before CommonConstruct, so events raised
        /// while the designer code runs find m_ContactManager still null, which
        /// rbStaff_CheckedChanged checks for.
        /// </summary>
        public frmContacts( Contact cContact, Contact cSelectedContact,  bool bEditMode,
                            bool bAddContact, SettingsManager oSettingsManager ) {
            InitializeComponent();

            // Common construction
            this.CommonConstruct( cContact, cSelectedContact, oSettingsManager );
            this.btnOK.Enabled = bEditMode ? false : true;
            this.btnCancel.Enabled = bEditMode ? false : true;
            this.m_bAddContact = bAddContact;
        }

        /// <summary>
        /// oSettingsManager must not be null; its Settings and ApplicationSettings are read once
        /// here and kept. The ContactManager built from both contacts is shared with every editor
        /// the form creates later.
        /// </summary>
        void CommonConstruct( Contact cContact, Contact cSelectedContact, SettingsManager oSettingsManager ) {
            this.m_oSettingsManager = oSettingsManager;
            this.m_oCommonSettings = oSettingsManager.Settings;
            this.m_oAppSettings = this.m_oSettingsManager.ApplicationSettings;

            this.m_ContactManager = new ContactManager( cContact, cSelectedContact, this.m_oSettingsManager );

            this.m_cSelectedContact = cSelectedContact as Contact;
        }

        /// <summary>
        /// Refreshes the cached contact from the hosted editor when one exists. With no editor it
        /// returns the contact from the constructor or from the last save.
        /// </summary>
        public Contact GetCurrentSelectedContact() {
            if( this.m_iCurrentManager != null )
                this.m_cSelectedContact = this.m_iCurrentManager.GetCurrentSelectedContact();

            return this.m_cSelectedContact;
        }

        /// <summary>
        /// Replacing it later does not reach the ContactManager or any editor already built from
        /// the old one.
        /// </summary>
        public SettingsManager SettingsManager {
            get { return this.m_oSettingsManager; }
            set { this.m_oSettingsManager = value; }
        }

        public ApplicationSettings ApplicationSettings {
            get { return this.m_oAppSettings; }
            set { this.m_oAppSettings = value; }
        }

        public CommonSettings CommonSettings {
            get { return this.m_oCommonSettings; }
            set { this.m_oCommonSettings = value; }
        }

        public ContactManager ContactManager {
            get { return this.m_ContactManager; }
        }

        /// <summary>
        /// Returns only the cached contact, which lags behind the editor until
        /// GetCurrentSelectedContact or a save refreshes it.
        /// </summary>
        public Contact Contact {
            get { return this.m_cSelectedContact; }
        }

        public bool ChildWindow {
            set { this.m_bChildWindow = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every call replaces the previously hosted control in pnlContact, removing it and its
        /// subscription before the new control is added.
        /// </summary>
        CompanyContactCtl CreateCompanyControl( Contact cSelectedContact ) {
            this.RemoveCurrentControl();
            CompanyContactCtl ctlCompany = new CompanyContactCtl( this.m_oSettingsManager, this.m_ContactManager, cSelectedContact );
            this.pnlContact.Controls.Add( ctlCompany );
            // Read only here, so a later change to this form's ChildWindow is not passed on to
            // this control.
            ctlCompany.ChildWindow = this.m_bChildWindow;
            ctlCompany.Dock = DockStyle.Fill;
            // In front of the record-type choices, which stay behind it in pnlContact.
            ctlCompany.BringToFront();
            // Recorded so the next RemoveCurrentControl can find, unhook and dispose it.
            this.m_iCurrentManager = ctlCompany;

            ctlCompany.OnCompanyContactChanged += this.ctlCompany_OnCompanyContactChanged;

            return ctlCompany;
        }

        void ctlCompany_OnCompanyContactChanged() {
            // Any edit in the editor re-enables both buttons, even when the constructor disabled
            // them for edit mode.
            this.btnOK.Enabled = this.btnCancel.Enabled = true;
            this.m_bCurrentContactChanged = true;
        }

        /// <summary>
        /// With nothing hosted, both casts give null and only the field is reset, so the first
        /// Create call passes straight through. Unhooking comes before Dispose so the released
        /// control keeps no reference to this form through its event.
        /// </summary>
        void RemoveCurrentControl() {
            CompanyContactCtl ctlCompany = this.m_iCurrentManager as CompanyContactCtl;
            if( ctlCompany != null )
                ctlCompany.OnCompanyContactChanged -= this.ctlCompany_OnCompanyContactChanged;
            IndividualContactCtl ctlIndividual = this.m_iCurrentManager as IndividualContactCtl;
            if( ctlIndividual != null )
                ctlIndividual.OnIndividualContactChanged -= this.ctlIndividual_OnIndividualContactChanged;
            Control ctlOld = this.m_iCurrentManager as Control;
            if( ctlOld != null ) {
                this.pnlContact.Controls.Remove( ctlOld );
                ctlOld.Dispose();
            }
            this.m_iCurrentManager = null;
        }

        IndividualContactCtl CreateIndividualControl() {
            this.RemoveCurrentControl();
            // The individual editor is built from the ContactManager alone, not from a particular
            // contact.
            IndividualContactCtl ctlIndividual = new IndividualContactCtl( this.m_oSettingsManager, this.m_ContactManager );
            this.pnlContact.Controls.Add( ctlIndividual );
            ctlIndividual.ChildWindow = this.m_bChildWindow;
            ctlIndividual.Dock = DockStyle.Fill;
            ctlIndividual.BringToFront();
            this.m_iCurrentManager = ctlIndividual;

            ctlIndividual.OnIndividualContactChanged += this.ctlIndividual_OnIndividualContactChanged;

            return ctlIndividual;
        }

        /// <summary>
        /// Renames the main settings file from the original name to the contact's current name,
        /// then renames every backup file named the original name (any extension). Returns false
        /// if any move throws.
        /// </summary>
        bool RenameUserSettings( string strUsersDir, string strOriginalName, Contact cCurContact ) {
            Cursor.Current  = Cursors.WaitCursor;
            
            this.dumpErr( string.Format( "Original Contact Name: {0}", strOriginalName ) );
            this.dumpErr( "Moving non-user Contacts file...." );
            
            // strUsersDir is joined by plain concatenation, so it must end in a separator:
            // "D:\\Data\\" with "Smith" gives "D:\\Data\\Smith.settings". If this move fails,
            // nothing else is moved.
            try {
                // Move root Contact's settings to 'new name'.settings
                File.Move( string.Format( "{0}{1}.settings", strUsersDir, strOriginalName ), 
                           string.Format( "{0}{1}.settings", strUsersDir, cCurContact.ContactName ) );          
            }
            
            catch( Exception e ) {
                // logException records the failure, and every backup keeps the original name.
                this.m_oAppSettings.logException( e );
                return false;
            } 
            
            try {
                // A missing SettingsBackup folder makes GetFiles throw, which is reported as false
                // after the main file has already moved.
                DirectoryInfo oRootContactBackup = new DirectoryInfo( string.Format( "{0}SettingsBackup", strUsersDir ) );
                FileInfo [] oRootContactFiles = oRootContactBackup.GetFiles();

                this.dumpErr( oRootContactBackup.FullName );

                foreach( FileInfo cFile in oRootContactFiles ) {
                    // Only files whose name without extension equals the original name match;
                    // for example, "Smith" does not match "Smithson.settings".
                    if( Path.GetFileNameWithoutExtension( cFile.Name ) == strOriginalName ) {
                        this.dumpErr( "Moving backup file: " + cFile.Name );
                        // The file was just listed from this folder, so this test is normally true
                        // and the file keeps its own extension.
                        if( File.Exists( string.Format( "{0}SettingsBackup\\{1}", strUsersDir, cFile.Name ) ) ) {
                            // File.Move throws if the target name already exists. Backups moved
                            // before such a throw stay moved.
                            File.Move( string.Format( "{0}SettingsBackup\\{1}", strUsersDir, cFile.Name ),
                                       string.Format( "{0}SettingsBackup\\{1}{2}", strUsersDir, cCurContact.ContactName, cFile.Extension ) );
                        }
                        else {
                            File.Move( string.Format( "{0}SettingsBackup\\{1}", strUsersDir, cFile.Name ),
                                       string.Format( "{0}SettingsBackup\\{1}.settings", strUsersDir, cCurContact.ContactName ) );                            
                        }
                    }
                }

                Cursor.Current = Cursors.Default;

                return true;
            }
            
            catch( Exception e ) {
                this.m_oAppSettings.logException( e );
                
                return false;
            }

        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Shows the editor for the contact being edited: the company control for a company, else
        /// the individual control (through the record-type radio buttons).
        /// </summary>
        private void frmContacts_Load( object sender, System.EventArgs e ) {
            Contact cContact = this.m_ContactManager.ContactBeingEdited;
            // ContactBeingEdited is read in both modes (IsCompany below), so it must be non-null
            // even when adding.
            this.lblHeading.Text = this.m_bAddContact ? "Enter the new contact and save it."
                                                      : string.Format( "Edit the contact {0} and save it.", cContact.ContactName );
            // rbCompany starts checked in the designer, so no CheckedChanged would fire and a
            // company gets its editor directly. Checking rbIndividual unchecks rbCompany, whose
            // wired handler then calls CreateIndividualControl.
            if( cContact.IsCompany )
                this.CreateCompanyControl( cContact );
            else
                this.rbIndividual.Checked = true;
        }

        /// <summary>
        /// Saves the contact of the hosted editor into the contacts file. A field that refuses its
        /// value (an empty name) keeps the form open.
        /// </summary>
        private void btnOK_Click( object sender, EventArgs e ) {
            // With nothing hosted, returns without saving or closing.
            if( this.m_iCurrentManager == null )
                return;

            // ValidateChildren raises Validating on the child controls and returns false when any
            // of them cancels it.
            if( !this.ValidateChildren() ) {
                this.DialogResult = DialogResult.None;
                return;
            }

            Contact cContact = this.m_iCurrentManager.Contact;
            // Add comes before Save so the file written includes this contact.
            this.m_ContactManager.Add( cContact );
            this.m_ContactManager.Save();
            this.m_cSelectedContact = cContact;
            // Cleared so the Closing prompt does not ask again about what was just saved.
            this.m_bCurrentContactChanged = false;
            // Closes only once saved (a DialogResult on the button would close the form first).
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>Debug trace of the settings file moves.</summary>
        void dumpErr( string strText ) {
            System.Diagnostics.Debug.WriteLine( strText );
        }

        /// <summary>
        /// Wired only to rbCompany, it runs both when rbCompany becomes checked and when
        /// rbIndividual unchecks it. Each run replaces the hosted editor and disposes the old one.
        /// </summary>
        void rbIndividualOrCompany_CheckedChanged( object sender, EventArgs e ) {
            if( this.rbCompany.Checked )
                this.CreateCompanyControl( this.m_ContactManager.ContactBeingEdited );
            else
                this.CreateIndividualControl();
        }

        private void frmContacts_Closing( object sender, System.ComponentModel.CancelEventArgs e ) {
            // Prompts only when a hosted control reported a change, Save is still enabled and
            // Cancel was not clicked. Answering No closes the form without saving.
            if( !this.m_bCancelClicked && this.m_bCurrentContactChanged && this.btnOK.Enabled ) {
                // Yes saves through the same path as the Save button.
                DialogResult oResponse = 
                    MessageBox.Show( "Save your changes/additions before closing the window?",
                                       this.m_oAppSettings.DialogCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
                
                if( oResponse == DialogResult.Yes )
                    this.btnOK.PerformClick();
                                
            }
            
        }

        void rbStaff_CheckedChanged( object sender, EventArgs e ) {
            // The null check covers a change raised before CommonConstruct creates the manager.
            // The handler fires on both check and uncheck and passes rbStaff's current state, so
            // choosing rbCustomer passes false.
            if( this.m_ContactManager != null )
                this.m_ContactManager.SetContactHierarchyLevel( this.rbStaff.Checked );
        }

        void ctlIndividual_OnIndividualContactChanged() {
            // Same effect as the company editor's change handler.
            this.btnOK.Enabled = this.btnCancel.Enabled = true;
            this.m_bCurrentContactChanged = true;
        }


        private void btnCancel_Click( object sender, EventArgs e ) {
            // Records whether the hosted editor ran its own cancel; only then is an editor rebuilt
            // at the end.
            bool bContactCtl = false;

            // Set before anything else so the Closing handler, which runs once this handler
            // returns, skips its save prompt.
            this.m_bCancelClicked = true;

            this.DialogResult = DialogResult.Cancel;

            if( this.m_iCurrentManager is IndividualContactCtl &&
                 ((IndividualContactCtl)this.m_iCurrentManager).ExecuteCancelFromMainForm ) {
                       ((IndividualContactCtl)this.m_iCurrentManager).ExecuteCancelClick( true ); // reset contact object
                       bContactCtl = true;
            }
            else if( this.m_iCurrentManager is CompanyContactCtl &&
                      ((CompanyContactCtl)this.m_iCurrentManager).ExecuteCancelFromMainForm ) {
                           ((CompanyContactCtl)this.m_iCurrentManager).ExecuteCancelClick( true ); // reset contact object                
                           bContactCtl = true;
            }

            // Reverts in every case, after the editor's own reset.
            this.m_ContactManager.RevertChanges();

            // Builds a new company editor from the reverted ContactBeingEdited.
            if( bContactCtl ) this.CreateCompanyControl( this.m_ContactManager.ContactBeingEdited );
        }

        #region Depreciated

        private void chkLenderContact_CheckedChanged( object sender, EventArgs e ) {
            // Unchecking while Lenders is non-empty asks first. Answering No re-checks the box,
            // which re-enters this handler as checked: the prompt is skipped, AddContactType runs
            // for LENDER and Save is enabled before the outer call returns.
            if( this.m_ContactManager.Lenders.Count > 0 && ( !this.chkLenderContact.Checked ) ) {
                DialogResult oResult = 
                    MessageBox.Show( "One or more files are associated with this Lender. Are you sure you want to remove the Lender profile?", this.m_oAppSettings.DialogCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );

                if( oResult != DialogResult.Yes ) {
                    this.chkLenderContact.Checked = !this.chkLenderContact.Checked;
                    return;
                }
            }

            // Every contact-type handler here passes the company change handler to AddContactType
            // as its second argument.
            if( this.chkLenderContact.Checked ) this.m_ContactManager.AddContactType( ContactTypes.LENDER, this.ctlCompany_OnCompanyContactChanged );
            else this.m_ContactManager.RemoveContactType( ContactTypes.LENDER );

            this.btnOK.Enabled = true;

        }

        private void chkClientContact_CheckedChanged( object sender, EventArgs e ) {
            // Same confirm-and-restore flow as the lender box, but it uses this form's title as
            // the caption.
            if( this.m_ContactManager.Clients.Count > 0 && ( !this.chkClientContact.Checked ) ) {
                DialogResult oResult = 
                    MessageBox.Show( "One or more files are associated with this Client. Are you sure you want to remove the Client profile?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );

                if( oResult != DialogResult.Yes ) {
                    this.chkClientContact.Checked = !this.chkClientContact.Checked;
                    return;
                }
            }

            if( this.chkClientContact.Checked ) this.m_ContactManager.AddContactType( ContactTypes.CLIENT, this.ctlCompany_OnCompanyContactChanged );
            else this.m_ContactManager.RemoveContactType( ContactTypes.CLIENT );

            this.btnOK.Enabled = true;
        }

        private void chkLawyerContact_CheckedChanged( object sender, EventArgs e ) {
            // Lawyer, owner and other have no confirmation; the change is applied straight away.
            if( this.chkLawyerContact.Checked ) this.m_ContactManager.AddContactType( ContactTypes.LAWYER, this.ctlCompany_OnCompanyContactChanged );
            else this.m_ContactManager.RemoveContactType( ContactTypes.LAWYER );

            this.btnOK.Enabled = true;
        }

        private void chkOwnerContact_CheckedChanged( object sender, EventArgs e ) {
            if( this.chkOwnerContact.Checked ) this.m_ContactManager.AddContactType( ContactTypes.OWNER, this.ctlCompany_OnCompanyContactChanged );
            else this.m_ContactManager.RemoveContactType( ContactTypes.OWNER );

            this.btnOK.Enabled = true;
        }

        private void chkAgentContact_CheckedChanged( object sender, EventArgs e ) {
            // Same confirm-and-restore flow, keyed on Agents.
            if( this.m_ContactManager.Agents.Count > 0 && ( !this.chkAgentContact.Checked ) ) {
                DialogResult oResult = 
                    MessageBox.Show( "Files are associated with this agent contact. Are you sure you want to remove the agent profile?", this.m_oAppSettings.DialogCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );

                if( oResult != DialogResult.Yes ) {
                    this.chkAgentContact.Checked = !this.chkAgentContact.Checked;
                    return;
                }
            }
            if( this.chkAgentContact.Checked ) this.m_ContactManager.AddContactType( ContactTypes.AGENT, this.ctlCompany_OnCompanyContactChanged );
            else this.m_ContactManager.RemoveContactType( ContactTypes.AGENT );

            this.btnOK.Enabled = true;
        }

        private void chkOtherContact_CheckedChanged( object sender, EventArgs e ) {
            if( this.chkOtherContact.Checked ) this.m_ContactManager.AddContactType( ContactTypes.OTHER, this.ctlCompany_OnCompanyContactChanged );
            else this.m_ContactManager.RemoveContactType( ContactTypes.OTHER );

            this.btnOK.Enabled = true;
        }
            
        #endregion
        #endregion

        #region Dispose

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContacts));
            this.components = new System.ComponentModel.Container();
            this.pnlContact = new System.Windows.Forms.Panel();
            this.pnlIndividualEntityHeader = new eldefen.Common.Controls.HeaderPanel();
            this.lblRecordType = new System.Windows.Forms.Label();
            this.shadowLine1 = new eldefen.Common.Controls.ShadowLine();
            this.rbIndividual = new System.Windows.Forms.RadioButton();
            this.rbCompany = new System.Windows.Forms.RadioButton();
            this.lblContactType = new System.Windows.Forms.Label();
            this.chkOtherContact = new System.Windows.Forms.CheckBox();
            this.chkOwnerContact = new System.Windows.Forms.CheckBox();
            this.chkAgentContact = new System.Windows.Forms.CheckBox();
            this.chkLenderContact = new System.Windows.Forms.CheckBox();
            this.chkClientContact = new System.Windows.Forms.CheckBox();
            this.chkLawyerContact = new System.Windows.Forms.CheckBox();
            this.btnOK = new eldefen.Common.Controls.GlassButton();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.shadowLine3 = new eldefen.Common.Controls.ShadowLine();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlTypeofCompanyHeader = new eldefen.Common.Controls.HeaderPanel();
            this.rbCustomer = new System.Windows.Forms.RadioButton();
            this.rbStaff = new System.Windows.Forms.RadioButton();
            this.pnlTypeofCompany = new DevComponents.DotNetBar.PanelEx();
            this.lblHeading = new System.Windows.Forms.Label();
            this.pnlContact.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContact
            // 
            this.pnlContact.Controls.Add(this.pnlIndividualEntityHeader);
            this.pnlContact.Controls.Add(this.lblRecordType);
            this.pnlContact.Controls.Add(this.shadowLine1);
            this.pnlContact.Controls.Add(this.rbIndividual);
            this.pnlContact.Controls.Add(this.rbCompany);
            this.pnlContact.Controls.Add(this.lblContactType);
            this.pnlContact.Controls.Add(this.chkOtherContact);
            this.pnlContact.Controls.Add(this.chkOwnerContact);
            this.pnlContact.Controls.Add(this.chkAgentContact);
            this.pnlContact.Controls.Add(this.chkLenderContact);
            this.pnlContact.Controls.Add(this.chkClientContact);
            this.pnlContact.Controls.Add(this.chkLawyerContact);
            this.pnlContact.Location = new System.Drawing.Point(8, 88);
            this.pnlContact.Name = "pnlContact";
            this.pnlContact.Size = new System.Drawing.Size(416, 520);
            this.pnlContact.TabIndex = 4;
            // 
            // pnlIndividualEntityHeader
            // 
            this.pnlIndividualEntityHeader.BottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(125)))), ((int)(((byte)(149)))));
            this.pnlIndividualEntityHeader.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlIndividualEntityHeader.HeaderText = "Individual Or Entity: ";
            this.pnlIndividualEntityHeader.HeaderTextIndent = 2;
            this.pnlIndividualEntityHeader.Location = new System.Drawing.Point(16, 72);
            this.pnlIndividualEntityHeader.Name = "pnlIndividualEntityHeader";
            this.pnlIndividualEntityHeader.RightLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(125)))), ((int)(((byte)(149)))));
            this.pnlIndividualEntityHeader.Size = new System.Drawing.Size(384, 23);
            this.pnlIndividualEntityHeader.TabIndex = 0;
            // 
            // lblRecordType
            // 
            this.lblRecordType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecordType.Location = new System.Drawing.Point(16, 16);
            this.lblRecordType.Name = "lblRecordType";
            this.lblRecordType.Size = new System.Drawing.Size(368, 32);
            this.lblRecordType.TabIndex = 98;
            this.lblRecordType.Text = "Select whether to create an individual or company contact record, the contact typ" +
                "e, and whether the staff type for this client contact.";
            // 
            // shadowLine1
            // 
            this.shadowLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shadowLine1.BackColor = System.Drawing.Color.Transparent;
            this.shadowLine1.FadeColor = System.Drawing.Color.Silver;
            this.shadowLine1.FadeWidth = 5;
            this.shadowLine1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.shadowLine1.Horizontal = true;
            this.shadowLine1.LineWidth = 1;
            this.shadowLine1.Location = new System.Drawing.Point(16, 56);
            this.shadowLine1.Name = "shadowLine1";
            this.shadowLine1.ShadowWidth = 8;
            this.shadowLine1.Size = new System.Drawing.Size(384, 8);
            this.shadowLine1.TabIndex = 99;
            // 
            // rbIndividual
            // 
            this.rbIndividual.Location = new System.Drawing.Point(104, 48);
            this.rbIndividual.Name = "rbIndividual";
            this.rbIndividual.Size = new System.Drawing.Size(112, 16);
            this.rbIndividual.TabIndex = 3;
            // 
            // rbCompany
            // 
            this.rbCompany.Checked = true;
            this.rbCompany.Location = new System.Drawing.Point(24, 48);
            this.rbCompany.Name = "rbCompany";
            this.rbCompany.Size = new System.Drawing.Size(80, 16);
            this.rbCompany.TabIndex = 2;
            this.rbCompany.TabStop = true;
            this.rbCompany.CheckedChanged += new System.EventHandler(this.rbIndividualOrCompany_CheckedChanged);
            // 
            // lblContactType
            // 
            this.lblContactType.Location = new System.Drawing.Point(16, 100);
            this.lblContactType.Name = "lblContactType";
            this.lblContactType.Size = new System.Drawing.Size(384, 16);
            this.lblContactType.TabIndex = 9;
            // 
            // chkOtherContact
            // 
            this.chkOtherContact.Location = new System.Drawing.Point(104, 116);
            this.chkOtherContact.Name = "chkOtherContact";
            this.chkOtherContact.Size = new System.Drawing.Size(88, 16);
            this.chkOtherContact.TabIndex = 5;
            // 
            // chkOwnerContact
            // 
            this.chkOwnerContact.Location = new System.Drawing.Point(16, 132);
            this.chkOwnerContact.Name = "chkOwnerContact";
            this.chkOwnerContact.Size = new System.Drawing.Size(64, 16);
            this.chkOwnerContact.TabIndex = 6;
            // 
            // chkAgentContact
            // 
            this.chkAgentContact.Location = new System.Drawing.Point(88, 132);
            this.chkAgentContact.Name = "chkAgentContact";
            this.chkAgentContact.Size = new System.Drawing.Size(96, 16);
            this.chkAgentContact.TabIndex = 7;
            // 
            // chkLenderContact
            // 
            this.chkLenderContact.Location = new System.Drawing.Point(16, 116);
            this.chkLenderContact.Name = "chkLenderContact";
            this.chkLenderContact.Size = new System.Drawing.Size(64, 16);
            this.chkLenderContact.TabIndex = 2;
            // 
            // chkClientContact
            // 
            this.chkClientContact.Location = new System.Drawing.Point(16, 148);
            this.chkClientContact.Name = "chkClientContact";
            this.chkClientContact.Size = new System.Drawing.Size(64, 16);
            this.chkClientContact.TabIndex = 8;
            // 
            // chkLawyerContact
            // 
            this.chkLawyerContact.Location = new System.Drawing.Point(88, 148);
            this.chkLawyerContact.Name = "chkLawyerContact";
            this.chkLawyerContact.Size = new System.Drawing.Size(112, 16);
            this.chkLawyerContact.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ButtonText = "&Save";
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(122)))), ((int)(((byte)(87)))));
            this.btnOK.Location = new System.Drawing.Point(276, 614);
            this.btnOK.Name = "btnOK";
            this.btnOK.OverlayImage = null;
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonText = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(122)))), ((int)(((byte)(87)))));
            this.btnCancel.Location = new System.Drawing.Point(356, 614);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OverlayImage = null;
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // shadowLine3
            // 
            this.shadowLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shadowLine3.BackColor = System.Drawing.Color.Transparent;
            this.shadowLine3.FadeColor = System.Drawing.Color.Silver;
            this.shadowLine3.FadeWidth = 5;
            this.shadowLine3.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.shadowLine3.Horizontal = true;
            this.shadowLine3.LineWidth = 1;
            this.shadowLine3.Location = new System.Drawing.Point(8, 640);
            this.shadowLine3.Name = "shadowLine3";
            this.shadowLine3.ShadowWidth = 8;
            this.shadowLine3.Size = new System.Drawing.Size(416, 8);
            this.shadowLine3.TabIndex = 101;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Location = new System.Drawing.Point(8, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 4);
            this.panel1.TabIndex = 100;
            // 
            // pnlTypeofCompanyHeader
            // 
            this.pnlTypeofCompanyHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTypeofCompanyHeader.BottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(125)))), ((int)(((byte)(149)))));
            this.pnlTypeofCompanyHeader.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTypeofCompanyHeader.HeaderText = "Type: ";
            this.pnlTypeofCompanyHeader.HeaderTextIndent = 5;
            this.pnlTypeofCompanyHeader.Location = new System.Drawing.Point(8, 532);
            this.pnlTypeofCompanyHeader.Name = "pnlTypeofCompanyHeader";
            this.pnlTypeofCompanyHeader.RightLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(125)))), ((int)(((byte)(149)))));
            this.pnlTypeofCompanyHeader.Size = new System.Drawing.Size(416, 24);
            this.pnlTypeofCompanyHeader.TabIndex = 102;
            // 
            // rbCustomer
            // 
            this.rbCustomer.Checked = true;
            this.rbCustomer.Location = new System.Drawing.Point(24, 56);
            this.rbCustomer.Name = "rbCustomer";
            this.rbCustomer.Size = new System.Drawing.Size(80, 16);
            this.rbCustomer.TabIndex = 2;
            this.rbCustomer.TabStop = true;
            // 
            // rbStaff
            // 
            this.rbStaff.Location = new System.Drawing.Point(104, 56);
            this.rbStaff.Name = "rbStaff";
            this.rbStaff.Size = new System.Drawing.Size(112, 16);
            this.rbStaff.TabIndex = 3;
            this.rbStaff.CheckedChanged += new System.EventHandler(this.rbStaff_CheckedChanged);
            // 
            // pnlTypeofCompany
            // 
            this.pnlTypeofCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTypeofCompany.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTypeofCompany.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnlTypeofCompany.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(206)))), ((int)(((byte)(199)))));
            this.pnlTypeofCompany.ColorScheme.BarCaptionInactive = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
            this.pnlTypeofCompany.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(206)))), ((int)(((byte)(199)))));
            this.pnlTypeofCompany.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnlTypeofCompany.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(152)))));
            this.pnlTypeofCompany.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.Empty;
            this.pnlTypeofCompany.ColorScheme.TitleGradient = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(206)))), ((int)(((byte)(199)))));
            this.pnlTypeofCompany.ColorScheme.TitleGradient2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnlTypeofCompany.ColorScheme.TitleText = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(108)))), ((int)(((byte)(67)))));
            this.pnlTypeofCompany.ColorScheme.TitleTextInactive = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
            this.pnlTypeofCompany.Location = new System.Drawing.Point(8, 552);
            this.pnlTypeofCompany.Name = "pnlTypeofCompany";
            this.pnlTypeofCompany.Size = new System.Drawing.Size(416, 48);
            this.pnlTypeofCompany.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTypeofCompany.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(206)))), ((int)(((byte)(199)))));
            this.pnlTypeofCompany.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnlTypeofCompany.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTypeofCompany.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlTypeofCompany.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
            this.pnlTypeofCompany.Style.GradientAngle = 90;
            this.pnlTypeofCompany.Style.WordWrap = true;
            this.pnlTypeofCompany.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTypeofCompany.StyleMouseDown.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(152)))));
            this.pnlTypeofCompany.StyleMouseDown.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTypeofCompany.StyleMouseDown.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlTypeofCompany.StyleMouseDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTypeofCompany.StyleMouseDown.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(122)))), ((int)(((byte)(87)))));
            this.pnlTypeofCompany.StyleMouseDown.GradientAngle = 90;
            this.pnlTypeofCompany.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTypeofCompany.StyleMouseOver.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(152)))));
            this.pnlTypeofCompany.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTypeofCompany.StyleMouseOver.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(194)))), ((int)(((byte)(106)))));
            this.pnlTypeofCompany.StyleMouseOver.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTypeofCompany.StyleMouseOver.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(122)))), ((int)(((byte)(87)))));
            this.pnlTypeofCompany.StyleMouseOver.GradientAngle = 90;
            this.pnlTypeofCompany.TabIndex = 103;
            this.pnlTypeofCompany.Text = "panelEx1";
            // 
            // lblHeading
            // 
            this.lblHeading.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(108)))), ((int)(((byte)(67)))));
            this.lblHeading.Location = new System.Drawing.Point(12, 20);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblHeading.Size = new System.Drawing.Size(408, 24);
            this.lblHeading.TabIndex = 104;
            this.lblHeading.Text = "label1";
            // 
            // frmContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(220)))));
            this.CancelButton = this.btnCancel;
            // Cancel closes in btnCancel_Click, once its flag is set; a DialogResult on the button would close the form first.
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ClientSize = new System.Drawing.Size(432, 658);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.pnlTypeofCompany);
            this.Controls.Add(this.pnlContact);
            this.Controls.Add(this.pnlTypeofCompanyHeader);
            this.Controls.Add(this.shadowLine3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContacts";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Contact";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmContacts_Closing);
            this.Load += new System.EventHandler(this.frmContacts_Load);
            this.pnlContact.ResumeLayout(false);
            this.ResumeLayout(false);

}
        #endregion

    }
}
