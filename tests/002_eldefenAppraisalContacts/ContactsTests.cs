/*
 * Drives the contact editor dialogs under Windows Forms. Each modal form is shown for real and its
 * controls are scripted from Shown handlers and timers; results are then checked by reading
 * contacts back through a fresh ContactManager. Field initializers create a new settings folder
 * and settings manager for every test, and Dispose releases the folder afterwards, so each test
 * starts with no Contacts.xml under its Root. A click that opens a nested dialog does not return
 * until that dialog closes, so WhenOpen must be armed before the click. The identity test runs a
 * local identity server on a copied seed file and points the service settings at it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Appraisal.Contacts;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// 002 jobs under Mono WinForms (xvfb): the contact editor with the contacts file, the licence
    /// form from the individual editor, and the identity check against the identity stand-in.
    /// </summary>
    [Collection("WinForms")]
    public class ContactsTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the folder already exists
        /// when the SettingsManager is built; xUnit makes a new instance per test, so Dispose
        /// clears it after each one.
        /// </summary>
        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();
        readonly SettingsManager m_oSettings;

        public ContactsTests()
        {
            m_oSettings = new SettingsManager(ProductInfo.Applications.DaVinci);
        }

        public void Dispose() { m_folder.Dispose(); }

        /// <summary>
        /// Searches the whole control tree and takes the first match; First throws when no control
        /// has the name, and the cast throws when T is wrong, so a renamed control fails the test
        /// here.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Setting Text raises TextChanged as typing would, but no key events.
        /// </summary>
        static void Type(Control parent, string name, string text) { Find<Control>(parent, name).Text = text; }
        /// <summary>
        /// If the Click handler opens a modal dialog, PerformClick only returns once that dialog
        /// has closed.
        /// </summary>
        static void Click(Control parent, string name) { Find<Button>(parent, name).PerformClick(); }

        /// <summary>Runs action on the first visible form of the given type (other than except) once the modal loop runs.</summary>
        static void WhenOpen(string formType, Action<Form> action, Form except = null)
        {
            // A Windows Forms timer ticks only while a message loop runs, so polling starts once
            // ShowDialog is running. The timer is stopped and disposed before the action runs, so
            // the action runs once even if it opens further modal loops; if no form ever matches,
            // the timer keeps ticking.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Matching is by type name and visibility; except lets a caller find a second form
                // of the same type while the outer one stays open.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible && f != except);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        /// <summary>
        /// First presses OK with nothing entered and records the refusal, then fills the company
        /// fields and saves. The stored contact is then edited, counted, deleted and reloaded.
        /// </summary>
        [Fact]
        public void ContactIsAddedEditedFoundAndDeleted_AndAnEmptyNameIsRefused()
        {
            bool bRefusedEmptyName = false;
            // With no contact given, the dialog makes its own, read back later through
            // add.Contact.
            var add = new frmContacts(null, null, false, true, m_oSettings);
            add.Shown += (s, e) =>
            {
                Click(add, "btnOK");
                // Evaluated straight after the empty OK: the form must still be visible, have no
                // result, and have written no Contacts.xml, so a refusal that still saved would
                // fail.
                bRefusedEmptyName = add.Visible && add.DialogResult == DialogResult.None && !File.Exists(Path.Combine(m_folder.Root, "Contacts.xml"));
                Type(add, "txtCompany", "Acme Lending");
                Type(add, "txtCoPhone", "555-0100");
                Click(add, "btnOK");
            };
            Assert.Equal(DialogResult.OK, add.ShowDialog());
            Assert.True(bRefusedEmptyName);
            Guid g = add.Contact.Guid;

            // A new manager reads the stored data rather than the form's objects, so these checks
            // prove the save reached storage.
            Contact found = new ContactManager(m_oSettings).GetContact(g);
            Assert.Equal("Acme Lending", found.ContactName);
            Assert.Equal("555-0100", found.Phone.PhoneNumber);
            Assert.True(found.IsCompany);

            bool bSaveOffBeforeEdit = false;
            var edit = new frmContacts(found, found, true, false, m_oSettings);
            edit.Shown += (s, e) =>
            {
                // Read before anything changes: OK is expected to be disabled until an edit, and
                // the email typed next is that edit.
                bSaveOffBeforeEdit = !Find<Button>(edit, "btnOK").Enabled;
                Type(edit, "txtCoEmail", "loans@acme.test");
                Click(edit, "btnOK");
            };
            Assert.Equal(DialogResult.OK, edit.ShowDialog());
            Assert.True(bSaveOffBeforeEdit);

            var cm = new ContactManager(m_oSettings);
            // A single row shows the edit updated the stored contact instead of adding another;
            // the phone from the add must survive the edit.
            Assert.Single(cm.ContactDataSet.Tables[0].Rows.Cast<System.Data.DataRow>());
            Assert.Equal("loans@acme.test", cm.GetContact(g).Email);
            Assert.Equal("555-0100", cm.GetContact(g).Phone.PhoneNumber);

            // The delete only counts once Save has run, as the third manager's null result shows.
            Assert.True(cm.DeleteContact(cm.GetContact(g)));
            cm.Save();
            Assert.Null(new ContactManager(m_oSettings).GetContact(g));
        }

        /// <summary>
        /// A company is opened for editing, its email changed and Cancel pressed; any other visible
        /// form during that time is taken as a save prompt.
        /// </summary>
        [Fact]
        public void CancelAfterAnEditClosesWithoutAskingToSave()
        {
            var company = new Contact(Contact.ContactType.COMPANY) { Company = "Prairie Appraisal" };
            var form = new frmContacts(company, company, true, false, m_oSettings);
            bool bAsked = false;
            // Never stops itself, so it keeps closing any extra form until it is disposed after
            // ShowDialog returns.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (box != null) { bAsked = true; box.Close(); }
            };
            // The timer starts after the edit but before Cancel, so it can catch a prompt opened
            // inside Cancel's handler.
            form.Shown += (s, e) => { Type(form, "txtCoEmail", "office@prairie.test"); timer.Start(); Click(form, "btnCancel"); };
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            timer.Dispose();
            Assert.False(bAsked);
        }

        [Fact]
        public void LicenseEnteredInTheLicenseFormIsListedWithTheContact()
        {
            var person = new Contact();
            string[] listed = null;
            var form = new frmContacts(person, person, false, true, m_oSettings);
            form.Shown += (s, e) =>
            {
                // Armed before btnAddLicense is clicked, because that click blocks in the licence
                // form's modal loop.
                WhenOpen("frmAddEditLicense", lic =>
                {
                    Type(lic, "txtLicense", "A1380123");
                    Type(lic, "cmbState", "TX");
                    Find<RadioButton>(lic, "rbCertified").Checked = true;
                    Click(lic, "btnOK");
                });
                Click(form, "btnAddLicense");
                // Read after the licence form has closed and the click returned, while the editor
                // is still open.
                listed = Find<ListBox>(form, "lstLicenses").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Type(form, "txtFirst", "Jane");
                Type(form, "txtLast", "Morrow");
                Click(form, "btnOK");
            };
            Assert.Equal(DialogResult.OK, form.ShowDialog());

            // The licence is expected on the person object handed to the editor, not on a copy.
            CertLicense license = Assert.Single(person.Licenses);
            Assert.Equal("A1380123", license.Number);
            Assert.Equal("TX", license.State);
            Assert.Equal(CertLicense.eLicenseType.Certified, license.LicenseType);
            Assert.Equal(new[] { license.ToString() }, listed);
            // The list entry is expected to begin with the state, then the number, then the type
            // in parentheses.
            Assert.StartsWith("TX A1380123 (Certified", listed[0]);
            // Kept in Contacts.xml with the contact: read back, it has the licence.
            Assert.Equal(listed[0], Assert.Single(new ContactManager(m_oSettings).GetContact(person.Guid).Licenses).ToString());
        }

        /// <summary>
        /// Two individuals are added under a company, the second is edited in a nested editor, the
        /// first is deleted, and the company is saved.
        /// </summary>
        [Fact]
        public void CompanyIndividualsAddedEditedAndDeletedAreSavedWithTheCompany()
        {
            var company = new Contact(Contact.ContactType.COMPANY) { Company = "Prairie Appraisal" };
            var form = new frmContacts(company, company, false, false, m_oSettings);
            form.Shown += (s, e) =>
            {
                // Index 1 selects the second tab, where the company's individuals grid is.
                Find<DevComponents.DotNetBar.TabControl>(form, "tbaMain").SelectedTabIndex = 1;
                // Since C# 5 each foreach pass has its own last, so each lambda types its own
                // surname.
                foreach (string last in new[] { "Webb", "Ortiz" })
                {
                    WhenOpen("FormMaintenanceContacts", add => { Type(add, "txtFirst", "Lena"); Type(add, "txtLast", last); Click(add, "BTNADD"); });
                    Click(form, "btnAddContact");
                }
                var grid = Find<DataGridView>(form, "dgvCompanyContacts");
                // Row 1 is the second individual added, so this relies on the grid keeping the
                // order of adding.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                // Passing form as except skips the outer editor, which has the same type name.
                WhenOpen("frmContacts", edit => { Type(edit, "txtEmail", "lortiz@prairie.test"); Click(edit, "btnOK"); }, form);
                Click(form, "btnEditContact");
                // Row 0 is the first individual added, the one expected to be gone after the save.
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Click(form, "btnDeleteContact");
                Click(form, "btnOK");
            };
            Assert.Equal(DialogResult.OK, form.ShowDialog());

            var cm = new ContactManager(m_oSettings);
            Contact individual = Assert.Single(cm.GetContact(company.Guid).SubContacts);
            Assert.Equal("Lena Ortiz", individual.ContactName);
            Assert.Equal("lortiz@prairie.test", individual.Email);
            // The individual carries the parent's company name though only a first and last name
            // were typed.
            Assert.Equal("Prairie Appraisal", individual.Company);
            Assert.Equal(2, cm.ContactDataSet.Tables[0].Rows.Count);
        }

        /// <summary>
        /// Saves a company with one sub-contact and a plain contact, then checks that each lookup
        /// on a reloaded manager returns only its own group.
        /// </summary>
        [Fact]
        public void CompaniesContactsAndSubContactsAreTakenFromTheirOwnGroups()
        {
            var cm = new ContactManager(m_oSettings);
            var company = new Contact(Contact.ContactType.COMPANY) { Company = "Prairie Appraisal" };
            company.SubContacts.Add(new Contact { UserName = { FirstName = "Lena", LastName = "Webb" } });
            cm.Add(company);
            cm.Add(new Contact { UserName = { FirstName = "Jane", LastName = "Morrow" } });
            cm.Save();

            cm = new ContactManager(m_oSettings);
            // One company group is expected, holding the company first and then its sub-contact.
            var companies = Assert.Single(cm.GetCompanies().Values);
            Assert.Equal(new[] { "Prairie Appraisal", "Lena Webb" }, companies.Cast<Contact>().Select(c => c.ContactName));
            Assert.Equal("Jane Morrow", Assert.Single(Assert.Single(cm.GetContacts().Values).Cast<Contact>()).ContactName);
            // Assert.Equal compares the two groups element by element.
            Assert.Equal(companies, Assert.Single(cm.GetSubContacts(company).Values));
        }

        [Fact]
        public void IdentityCheckPassesForAKnownPersonAndIsRefusedForAnUnknownOne()
        {
            // The seed file is copied into the test folder, so the server works on a private copy
            // and writes checks.log there, as read at the end.
            string strData = Path.Combine(m_folder.Root, "identity");
            Directory.CreateDirectory(strData);
            File.Copy(Path.Combine(IdentityServer.Server.SeedDataDirectory, "identity.xml"), Path.Combine(strData, "identity.xml"));
            using (var server = new IdentityServer.Server(0, strData))
            {
                server.Start();
                // Both verify dialogs get this same settings object, changed in memory only.
                CommonSettings common = m_oSettings.Settings;
                common.SureID.CustomerSettings.UserName = "sureid.office";
                common.SureID.CustomerSettings.Password = "Ledger-42";
                // BaseUrl is read after Start and used as the service address.
                common.SureID.CustomerSettings.ServiceUrl = server.BaseUrl;

                // Refused: the stand-in knows no such person; the dialog stays open and says so.
                string strRefusal = null;
                var refused = new Contact();
                var verify = new frmVerifyIdentity { Contact = refused, CommonSettings = common, SettingsManager = m_oSettings };
                // Inside the nested form, the cancel of the outer verify form is armed only after
                // the inner one closes, because the outer form is still in its modal loop.
                WhenOpen("frmSureIdIdentityCustomer", frm =>
                {
                    FillIdentity(frm, "Jane", "Morrow", new DateTime(1971, 4, 12), "9999", "62704");
                    Click(frm, "cmdVerify");
                    // Read right after Verify, while the form is still open.
                    strRefusal = Find<Label>(frm, "lblResult").Text;
                    Click(frm, "cmdCancel");
                    WhenOpen("frmVerifyIdentity", outer => Click(outer, "cmdCancel"));
                });
                Assert.Equal(DialogResult.Cancel, verify.ShowDialog());
                Assert.Equal("The identity could not be confirmed.", strRefusal);
                // The refused contact is expected to keep an empty transaction id, not null.
                Assert.Equal("", refused.RegTxnId);

                // Passes: the contact gets the transaction id the stand-in logged.
                var passed = new Contact();
                verify = new frmVerifyIdentity { Contact = passed, CommonSettings = common, SettingsManager = m_oSettings };
                WhenOpen("frmSureIdIdentityCustomer", frm =>
                {
                    // The names are typed in mixed case; the log line checked below expects them
                    // exactly as typed.
                    FillIdentity(frm, "jane", "MORROW", new DateTime(1971, 4, 12), "4821", "62704");
                    Click(frm, "cmdVerify");
                });
                // No cancel is scripted: a passed check is expected to close both dialogs with OK.
                Assert.Equal(DialogResult.OK, verify.ShowDialog());
                Assert.StartsWith("SID-", passed.RegTxnId);
                // The contact is left marked Dirty, so its new transaction id still needs saving.
                Assert.Equal(eState.Dirty, passed.State);
                // The log line starts with the same transaction id the contact got, followed by
                // the names as typed.
                Assert.Contains(passed.RegTxnId + " jane MORROW passport 7001", File.ReadAllText(Path.Combine(strData, "checks.log")));
            }
        }

        /// <summary>
        /// Fills the five inputs the identity form reads; the birth date goes through the picker's
        /// Value rather than its text.
        /// </summary>
        static void FillIdentity(Form frm, string first, string last, DateTime born, string ssn4, string zip)
        {
            Type(frm, "txtFirstName", first);
            Type(frm, "txtLastName", last);
            Find<DateTimePicker>(frm, "dtpBirthDate").Value = born;
            Type(frm, "txtSSN", ssn4);
            Type(frm, "txtZip", zip);
        }
    }
}
