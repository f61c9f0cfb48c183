/*
 * Lets the user add and remove contacts of one kind in a small dialog and only records the
 * changes: the caller reads NewContacts and DeletedContacts after it closes. The list starts with
 * the parent's SubContacts. BTNSHOWADD reveals the hidden entry panel, BTNADD builds a Contact
 * from it, and BTNDELETE takes the selected item off the list. Read-only mode, or a false allow
 * flag, disables the matching buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.Controls;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// Keeps a list of contacts of one kind (the individuals of a company, when a parent is given):
    /// BTNSHOWADD opens the entry fields, BTNADD adds the contact typed there, BTNDELETE removes
    /// the selected one. What was added is in NewContacts, what was removed in DeletedContacts.
    /// </summary>
    public class FormMaintenanceContacts : EldefenForm
    {
        readonly Contact.ContactType m_eType;
        readonly Contact m_cParent;
        readonly List<Contact> m_lstNew = new List<Contact>();
        readonly List<Contact> m_lstDeleted = new List<Contact>();

        private ListBox lstContacts;
        private Panel pnlAdd;
        private TextBox txtFirst;
        private TextBox txtLast;
        private TextBox txtPhone;
        private TextBox txtEmail;
        public Button BTNSHOWADD;
        public Button BTNADD;
        public Button BTNDELETE;

        public FormMaintenanceContacts(ApplicationSettings oAppSettings, CommonSettings oCommonSettings, UserSettings oUserSettings,
                                       Contact.ContactType eType, bool bReadOnly, Contact cParent, bool bAllowAdd, bool bAllowDelete)
        {
            InitializeComponent();
            m_eType = eType;
            m_cParent = cParent;
            // Read-only overrides both allow flags.
            BTNSHOWADD.Enabled = BTNADD.Enabled = bAllowAdd && !bReadOnly;
            BTNDELETE.Enabled = bAllowDelete && !bReadOnly;
            // Without a parent the list starts empty.
            if (cParent != null)
                foreach (Contact c in cParent.SubContacts)
                    lstContacts.Items.Add(c);
        }

        public List<Contact> NewContacts { get { return m_lstNew; } }
        public List<Contact> DeletedContacts { get { return m_lstDeleted; } }

        public void BTNSHOWADD_Click(object sender, EventArgs e)
        {
            pnlAdd.Visible = true;
            txtFirst.Focus();
        }

        /// <summary>
        /// Adds the person typed in the entry fields (a first or last name is needed). A button
        /// relabelled "Done" closes the dialog with OK after adding.
        /// </summary>
        private void BTNADD_Click(object sender, EventArgs e)
        {
            if (txtFirst.Text.Trim().Length == 0 && txtLast.Text.Trim().Length == 0)
            {
                txtFirst.Focus();
                return;
            }
            // A contact made for a company list is created as a USER, one of its people; any other
            // kind is kept as given, so CONTACT stays CONTACT.
            Contact c = new Contact(m_eType == Contact.ContactType.COMPANY ? Contact.ContactType.USER : m_eType);
            c.UserName.FirstName = txtFirst.Text.Trim();
            c.UserName.LastName = txtLast.Text.Trim();
            c.Phone.PhoneNumber = txtPhone.Text.Trim();
            c.Email = txtEmail.Text.Trim();
            // People of a company carry the company's name in their Entity.
            if (m_cParent != null)
                c.Company = m_cParent.Company;
            m_lstNew.Add(c);
            lstContacts.Items.Add(c);
            // The fields are cleared and the panel stays open, so the next person can be typed
            // straight away.
            txtFirst.Text = txtLast.Text = txtPhone.Text = txtEmail.Text = "";

            if (BTNADD.Text == "Done")
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void BTNDELETE_Click(object sender, EventArgs e)
        {
            Contact c = lstContacts.SelectedItem as Contact;
            if (c == null)
                return;
            lstContacts.Items.Remove(c);
            // A contact added in this same dialog and removed again only leaves NewContacts; only
            // contacts that came from the parent are reported in DeletedContacts.
            if (!m_lstNew.Remove(c))
                m_lstDeleted.Add(c);
        }

        /// <summary>
        /// The entry fields sit 28 pixels apart inside pnlAdd, which starts hidden. BTNADD is not
        /// inside the panel; it sits beside it at the same height.
        /// </summary>
        private void InitializeComponent()
        {
            lstContacts = new ListBox { Name = "lstContacts", Location = new Point(8, 8), Size = new Size(300, 96) };
            pnlAdd = new Panel { Name = "pnlAdd", Location = new Point(8, 110), Size = new Size(300, 116), Visible = false };
            txtFirst = new TextBox { Name = "txtFirst" };
            txtLast = new TextBox { Name = "txtLast" };
            txtPhone = new TextBox { Name = "txtPhone" };
            txtEmail = new TextBox { Name = "txtEmail" };
            string[] aLabels = { "First name:", "Last name:", "Phone:", "E-mail:" };
            TextBox[] aFields = { txtFirst, txtLast, txtPhone, txtEmail };
            for (int i = 0; i < aFields.Length; i++)
            {
                pnlAdd.Controls.Add(new Label { Text = aLabels[i], Location = new Point(0, 4 + i * 28), Size = new Size(80, 18) });
                aFields[i].Location = new Point(84, i * 28);
                aFields[i].Size = new Size(210, 20);
                pnlAdd.Controls.Add(aFields[i]);
            }
            BTNSHOWADD = new GlassButton { Name = "BTNSHOWADD", Text = "&New", Location = new Point(316, 8), Size = new Size(80, 24) };
            BTNADD = new GlassButton { Name = "BTNADD", Text = "&Add", Location = new Point(316, 110), Size = new Size(80, 24) };
            BTNDELETE = new GlassButton { Name = "BTNDELETE", Text = "&Delete", Location = new Point(316, 38), Size = new Size(80, 24) };
            BTNSHOWADD.Click += new EventHandler(BTNSHOWADD_Click);
            BTNADD.Click += new EventHandler(BTNADD_Click);
            BTNDELETE.Click += new EventHandler(BTNDELETE_Click);

            ClientSize = new Size(404, 234);
            Controls.AddRange(new Control[] { lstContacts, pnlAdd, BTNSHOWADD, BTNADD, BTNDELETE });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "FormMaintenanceContacts";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Contacts";
        }
    }
}
