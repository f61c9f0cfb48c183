/*
 * Tests the Outlook contact sync of the XSites desktop client against an XSitesServerFixture. Each
 * test writes contacts through the Outlook interop types into an XML store under the fixture's
 * data folder. It then signs in, sets the account and sync settings on the user, starts
 * clsContacts.SyncContacts and waits on an event that its finished handler sets. The first test
 * checks the contact created on the server, the ID and sync time written back to Outlook, and the
 * update made by a second sync. The second test checks that a rejected account is reported for
 * each contact and that nothing is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.UI;
using Outlook = Microsoft.Office.Interop.Outlook;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class ContactSyncTests
    {
        /// <summary>
        /// Runs one sync and waits up to 20 s for it. The error handler records the message and
        /// also releases the wait, so a failure shows in the Empty assert rather than as a timeout.
        /// Returns the per-contact errors passed to ContactSyncFinished.
        /// </summary>
        private static Dictionary<string, string> Sync(UserData oUser)
        {
            Dictionary<string, string> oErrors = null;
            List<string> oFailures = new List<string>();
            using (ManualResetEvent evDone = new ManualResetEvent(false))
            {
                clsContacts oContacts = new clsContacts(oUser, oUser.Settings);
                oContacts.ContactSyncStart += delegate { };
                oContacts.ContactSyncProgress += delegate { };
                // The lock guards the list, which the error handler fills from the thread that
                // raises the event.
                oContacts.ContactSyncError += delegate(Exception ex) { lock (oFailures) oFailures.Add(ex.Message); evDone.Set(); };
                oContacts.ContactSyncFinished += delegate(Dictionary<string, string> errors) { oErrors = errors; evDone.Set(); };
                oContacts.SyncContacts();
                Assert.True(evDone.WaitOne(20000));
            }
            Assert.Empty(oFailures);
            return oErrors;
        }

        [Fact]
        public void OutlookContacts_SyncToTheXSiteAccount_CreatedThenUpdated()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                // StorePath is static and is set before any Application is made, so every Outlook
                // object in this test uses the file under the fixture's data folder.
                Outlook.Application.StorePath = Path.Combine(oServer.DataDir, "outlook", "contacts.xml");
                Outlook.ContactItem oItem = new Outlook.Application().GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Add();
                oItem.FirstName = "Pat";
                oItem.LastName = "Lender";
                // An Exchange address is looked up in the address list, and its SMTP address uploaded.
                oItem.Email1Address = "/o=Lender/ou=Exchange/cn=Recipients/cn=pat";
                oItem.Email1AddressType = "EX";
                oItem.BusinessTelephoneNumber = "555-0100";
                oItem.Save();
                // Its address list entry holds its SMTP address.
                XElement oStore = XElement.Load(Outlook.Application.StorePath);
                // After Save, the SMTP address is added straight into the store's first contact
                // element, next to the saved fields.
                oStore.Element("contact").Add(new XElement("Email1SmtpAddress", "pat@lender.example"));
                oStore.Save(Outlook.Application.StorePath);

                UserData oUser = UpgradeTests.LogIn(oServer, "demo", "demo");
                // MID names the member the server checks; with a wrong password it answers "Access
                // denied for member M77.".
                oUser.Settings.MID = "M77";
                oUser.Settings.UserName = "demo";
                oUser.Settings.Password = "demo";
                oUser.Settings.UsersRequestDomain = oServer.Server.UsersUrl;
                // A value of "1" turns on creating and updating contacts. The group ID "3" below
                // comes back as the posted contact's groupid attribute.
                oUser.Settings.set_Setting(XSDSettings.CONTACTSYNCCREATEANDUPDATE, "1");
                oUser.Settings.set_Setting(XSDSettings.CONTACTSYNCGROUPID, "3");

                Assert.Empty(Sync(oUser));
                // Single fails unless exactly one contact reached the server.
                XElement oPosted = oServer.Server.Contacts.Elements("contact").Single();
                Assert.Equal("Pat", (string)oPosted.Element("firstname"));
                Assert.Equal("555-0100", (string)oPosted.Element("phonebusiness"));
                Assert.Equal("pat@lender.example", (string)oPosted.Element("email1"));
                Assert.Equal("3", (string)oPosted.Attribute("groupid"));

                // The new contact ID is written back to Outlook, so the next sync updates it.
                Outlook.ContactItem oSynced = new Outlook.Application().GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Cast<Outlook.ContactItem>().Single();
                // The cid the server assigned is stored on the Outlook item under
                // CONTACTSYNCUPDATE; that stored ID is what turns the next sync into an update.
                Assert.Equal((string)oPosted.Attribute("cid"), oSynced.ItemProperties[clsContacts.CONTACTSYNCUPDATE].Value);
                // The sync time is stamped on the contact under its schema name.
                Assert.Single(XElement.Load(Outlook.Application.StorePath).Descendants("Property"), p => ((string)p.Attribute("name")).EndsWith("}/CONTACTSLASTSYNC"));
                oSynced.BusinessTelephoneNumber = "555-0199";
                oSynced.Save();

                // The second sync must update the same contact: Single still finds only one, now
                // with the new phone number.
                Assert.Empty(Sync(oUser));
                oPosted = oServer.Server.Contacts.Elements("contact").Single();
                Assert.Equal("555-0199", (string)oPosted.Element("phonebusiness"));
            }
        }

        [Fact]
        public void ContactSync_WithAWrongAccount_ReportsTheServiceError()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                Outlook.Application.StorePath = Path.Combine(oServer.DataDir, "outlook", "contacts.xml");
                Outlook.ContactItem oItem = new Outlook.Application().GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Add();
                oItem.FirstName = "Sam";
                oItem.LastName = "Broker";
                oItem.Save();

                UserData oUser = UpgradeTests.LogIn(oServer, "demo", "demo");
                oUser.Settings.MID = "M77";
                oUser.Settings.UserName = "demo";
                // Only the password differs from the first test, and this is what makes the server
                // refuse the member.
                oUser.Settings.Password = "not-the-password";
                oUser.Settings.UsersRequestDomain = oServer.Server.UsersUrl;
                oUser.Settings.set_Setting(XSDSettings.CONTACTSYNCCREATEANDUPDATE, "1");

                Dictionary<string, string> oErrors = null;
                using (ManualResetEvent evDone = new ManualResetEvent(false))
                {
                    clsContacts oContacts = new clsContacts(oUser, oUser.Settings);
                    oContacts.ContactSyncStart += delegate { };
                    oContacts.ContactSyncProgress += delegate { };
                    oContacts.ContactSyncError += delegate { };
                    // The error handler is left empty; the per-contact errors arrive through
                    // ContactSyncFinished alone.
                    oContacts.ContactSyncFinished += delegate(Dictionary<string, string> errors) { oErrors = errors; evDone.Set(); };
                    oContacts.SyncContacts();
                    Assert.True(evDone.WaitOne(20000));
                }
                // The error key is the contact's first and last name followed by an empty pair of
                // parentheses.
                Assert.Equal("Access denied for member M77.", oErrors["Sam Broker()"]);
                // A refused sync must leave the server with no contacts at all.
                Assert.Empty(oServer.Server.Contacts.Elements("contact"));
            }
        }
    }
}
