/*
 * Synchronizes Outlook contacts with the XSites online contact list on a background worker. The
 * worker initializes MAPI, reads every item of the contacts folder, or of the public folders when
 * PublicContacts is set, and stamps each with a last-sync time. It then posts contacts carrying an
 * online ID to update-contact and, when CreateAndUpdate is set, the others to create-contact,
 * writing the returned ID back so the next run updates them. Events report progress, start,
 * per-contact errors and completion on the worker thread, and Dispose uninitializes MAPI.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using eldefen.XSitesDesktop.Common;
using Microsoft.Office.Interop.Outlook;
using System.Xml;
using eldefen.Common.Library;
using System.Data;
using eldefen.XSitesDesktop.Library;
using System.ComponentModel;

namespace eldefen.XSitesDesktop.UI
{
    public class clsContacts : IDisposable
    {
        private const int S_OK = 0;
        private const string IID_IMAPIProp = "00020303-0000-0000-C000-000000000046";
        private const uint PR_SMTP_ADDRESS = 972947486;

        /// <summary>
        /// CONTACTSYNCUPDATE is the user property on each Outlook item that holds the online
        /// contact ID. CONTACTSLASTSYNC is written through PropertyAccessor with the time of the
        /// last sync, so it is the schema name of that user property (PS_PUBLIC_STRINGS).
        /// </summary>
        public const string CONTACTSYNC = "CONTACTSYNC";
        public const string CONTACTSYNCINTERVAL = "CONACTSYNCINTERVAL";
        public const string CONTACTSYNCTIME = "CONTACTSYNCTIME";
        public const string CONTACTSYNCUPDATE = "CONTACTSYNCUPDATE";
        public const string CONTACTSYNCREQUIREALL = "CONTACTSYNCREQUIREALL";
        public const string CONTACTSYNCREQUIREEMAIL = "CONTACTSYNCREQUIREEMAIL";
        public const string CONTACTSYNCREQUIREPHONE = "CONTACTSYNCREQUIREPHONE";
        public const string CONTACTSYNCREQUIREADDR = "CONTACTSYNCREQUIREADDR";
        public const string CONTACTSYNCGROUPID = "CONTACTSYNCGROUPID";
        public const string CONTACTSLASTSYNC = "http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/CONTACTSLASTSYNC";
        public const string CONTACTSYNCPUBLIC = "CONTACTSYNCPUBLIC";

        #region DLLs
        /// <summary>
        /// Decorated stdcall export names of MAPI32.DLL. HrGetOneProp returns a MAPI-allocated
        /// property that has to be released with MAPIFreeBuffer.
        /// </summary>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "HrGetOneProp@12")]
        private static extern void HrGetOneProp(IntPtr pmp, uint ulPropTag, out IntPtr ppProp);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "HrSetOneProp@8")]
        private static extern void HrSetOneProp(IntPtr pmp, IntPtr pprop);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "MAPIFreeBuffer@4")]
        private static extern void MAPIFreeBuffer(IntPtr lpBuffer);

        /// <summary>
        /// MAPIInitialize is called at the start of each worker run, and MAPIUninitialize is called
        /// from Dispose.
        /// </summary>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "MAPIInitialize")]
        private static extern int MAPIInitialize(IntPtr lpMapiInit);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "MAPIUninitialize")]
        private static extern void MAPIUninitialize();
        #endregion

        #region Delegates
        /// <summary>
        /// Start receives the number of Outlook items read; Progress receives a display name with
        /// its 1-based position and the total; Finished receives failures keyed by contact; Error
        /// receives each caught exception.
        /// </summary>
        public delegate void ContactSyncStartDelegate(int Count);
        public event ContactSyncStartDelegate ContactSyncStart;

        public delegate void ContactSyncProgressDelegate(string Name, int Num, int Total);
        public event ContactSyncProgressDelegate ContactSyncProgress;

        public delegate void ContactSyncFinishedDelegate(Dictionary<string, string> errors);
        public event ContactSyncFinishedDelegate ContactSyncFinished;

        public delegate void ContactSyncErrorDelegate(System.Exception ex);
        public event ContactSyncErrorDelegate ContactSyncError;
        #endregion

        private NameSpace m_oNS = null;
        private Application m_oApp = null;
        private XSDSettings m_oSettings = null;

        /// <summary>
        /// Copies of the events taken at the start of each worker run; handlers attached after that
        /// point are not called during that run.
        /// </summary>
        private ContactSyncStartDelegate m_dSyncStart;
        private ContactSyncProgressDelegate m_dSyncProgress;
        private ContactSyncFinishedDelegate m_dSyncFinished;
        private ContactSyncErrorDelegate m_dSyncError;

        /// <summary>
        /// Created by the first SyncContacts call and cleared only by Dispose, so while it is set,
        /// further SyncContacts calls do nothing.
        /// </summary>
        private BackgroundWorker m_oBW = null;
        private bool m_bSync = true;
        private bool m_bCreateAndUpdate = false;
        /// <summary>
        /// Master switch for the three Require flags: when it is false, no contact is filtered by
        /// e-mail, phone or address.
        /// </summary>
        private bool m_bRequireAnyOf = false;

        private bool m_bRequireEmail = false;
        private bool m_bRequirePhone = false;
        private bool m_bRequireAddress = false;

        /// <summary>
        /// Fallback group for created contacts, used only when the settings'
        /// CertificateMultiGroupID is 0 and this value is positive.
        /// </summary>
        private int m_nCertGroupID = 0;
        private bool m_bPublicContacts = false;

        #region Solid Properties
        public bool CreateAndUpdate
        {
            get { return (m_bCreateAndUpdate); }
            set { m_bCreateAndUpdate = value; }
        }
        public bool RequireAnyOf
        {
            get { return (m_bRequireAnyOf); }
            set { m_bRequireAnyOf = value; }
        }
        public bool RequireEmail
        {
            get { return (m_bRequireEmail); }
            set { m_bRequireEmail = value; }
        }
        public bool RequirePhone
        {
            get { return (m_bRequirePhone); }
            set { m_bRequirePhone = value; }
        }
        public bool RequireAddress
        {
            get { return (m_bRequireAddress); }
            set { m_bRequireAddress = value; }
        }
        public int CertGroupID
        {
            get { return (m_nCertGroupID); }
            set { m_nCertGroupID = value; }
        }
        public bool PublicContacts
        {
            get { return (m_bPublicContacts); }
            set { m_bPublicContacts = value; }
        }
        #endregion

        /// <summary>
        /// The flags are read from oUserData.Settings, while requests later use the settings
        /// argument. Each flag becomes true only for the exact string 1. Any exception is swallowed
        /// and the remaining fields keep their defaults; a non-numeric group ID, for example, makes
        /// Convert.ToInt32 throw, so PublicContacts stays false even when its setting is 1.
        /// </summary>
        public clsContacts(UserData oUserData, XSDSettings settings)
        {
            try
            {
                m_oApp = new Application();
                m_oSettings = settings;

                if (oUserData.Settings.get_Setting(XSDSettings.CONTACTSYNCCREATEANDUPDATE, "0") == "1")
                    m_bCreateAndUpdate = true;

                if (oUserData.Settings.get_Setting(XSDSettings.CONTACTSYNCREQUIREALL, "0") == "1")
                    m_bRequireAnyOf = true;

                if (oUserData.Settings.get_Setting(XSDSettings.CONTACTSYNCREQUIREEMAIL, "0") == "1")
                    m_bRequireEmail = true;

                if (oUserData.Settings.get_Setting(XSDSettings.CONTACTSYNCREQUIREPHONE, "0") == "1")
                    m_bRequirePhone = true;

                if (oUserData.Settings.get_Setting(XSDSettings.CONTACTSYNCREQUIREADDRESS, "0") == "1")
                    m_bRequireAddress = true;

                m_nCertGroupID = Convert.ToInt32(oUserData.Settings.get_Setting(XSDSettings.CONTACTSYNCGROUPID, "0"));

                if (oUserData.Settings.get_Setting(XSDSettings.CONTACTSYNCSYNCPUBLIC, "0") == "1")
                    m_bPublicContacts = true;
            }
            catch
            {
            }
        }

        #region SyncContacts - Private - Worker
        /// <summary>
        /// Returns at once if a worker already exists. The worker supports cancellation, which
        /// SyncContactsAsync checks at the top of each loop.
        /// </summary>
        public void SyncContacts()
        {
            if (m_oBW != null)
            {
                return;
            }
            else
            {
                m_oBW = new BackgroundWorker();
            }

            m_oBW.WorkerSupportsCancellation = true;

            m_oBW.DoWork += new DoWorkEventHandler(SyncContactsAsync);

            m_oBW.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread in three passes: classify and stamp every Outlook contact,
        /// send updates, then create new contacts. Cancellation returns without raising
        /// ContactSyncFinished. A failure for one contact goes into the errors map and
        /// ContactSyncError, and the loop goes on; a failure outside the per-contact blocks, such
        /// as reading Outlook, ends the run through the outer catch with only ContactSyncError.
        /// </summary>
        private void SyncContactsAsync(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, string> errors = new Dictionary<string, string>();
            int i = 0;

            try
            {
                this.m_dSyncStart = new ContactSyncStartDelegate(this.ContactSyncStart);
                this.m_dSyncProgress = new ContactSyncProgressDelegate(this.ContactSyncProgress);
                this.m_dSyncFinished = new ContactSyncFinishedDelegate(this.ContactSyncFinished);
                this.m_dSyncError = new ContactSyncErrorDelegate(this.ContactSyncError);

                // Initialized before the namespace is opened and contacts are read, because
                // reading Exchange addresses makes native MAPI property calls.
                MAPIInitialize(IntPtr.Zero);

                m_oNS = m_oApp.GetNamespace("MAPI");

                List<Contact> aContacts = GetContactsFromOutlook();

                List<Contact> aToUpload = new List<Contact>();
                List<Contact> aToCreate = new List<Contact>();

                ItemProperties oProps;
                PropertyAccessor oPropAccess;

                ContactItem oContactItem;
                foreach (Contact contact in aContacts)
                {
                    if (m_oBW.CancellationPending == true)
                        return;

                    i++;

                    oContactItem = contact.ContactItem;
                    oProps = oContactItem.ItemProperties;

                    // An item that already carries the online ID property goes to the update list;
                    // one without it is queued for creation only when CreateAndUpdate is set, and
                    // is otherwise left out.
                    if (oProps.Contains(CONTACTSYNCUPDATE))
                    {
                        aToUpload.Add(contact);
                    }
                    else
                    {
                        if (m_bCreateAndUpdate)
                        {
                            aToCreate.Add(contact);
                        }
                    }

                    // Every item is stamped and saved in this pass, including items that the
                    // requirement filters later skip or that are never sent.
                    oPropAccess = oContactItem.PropertyAccessor;
                    oPropAccess.SetProperty(CONTACTSLASTSYNC, DateTime.Now);
                    oContactItem.Save();

                    // Progress uses the 1-based position, so the third of 40 items reports 3 and
                    // 40; a null name part adds nothing to the displayed text.
                    if (this.m_dSyncProgress != null)
                        this.m_dSyncProgress(Convert.ToString(contact.FirstName) + " " + Convert.ToString(contact.LastName), i, aContacts.Count);

                    System.Threading.Thread.Sleep(10);
                }

                // ContactSyncStart fires only after the classification pass and carries the total
                // item count, not the number of contacts that will be sent.
                if (m_oBW.CancellationPending == true)
                    return;
                else if (this.m_dSyncStart != null)
                    this.m_dSyncStart(aContacts.Count);

                string strResult = string.Empty;
                // One request client and one XML helper serve every update and create call in this
                // run.
                WebRequest oWR = new WebRequest(m_oSettings.UsersRequestDomain);
                XmlData oXD = new XmlData();
                foreach (Contact c in aToUpload)
                {
                    if (m_oBW.CancellationPending == true)
                        return;

                    // With RequireAnyOf set, every enabled requirement must hold: RequireEmail
                    // skips a contact whose two e-mails are both null, RequireAddress one with
                    // neither street, and RequirePhone one with all six numbers null. Only null
                    // counts as missing, so an empty string passes.
                    if (m_bRequireAnyOf)
                    {
                        if (m_bRequireEmail && c.Email1 == null && c.Email2 == null)
                            continue;

                        if (m_bRequireAddress && c.BusinessAddressStreet == null && c.HomeAddressStreet == null)
                            continue;

                        if (m_bRequirePhone && c.AssistantPhone == null && c.BusinessFax == null
                            && c.BusinessPhone == null && c.HomePhone == null && c.MobilePhone == null
                            && c.PagerNumber == null)
                            continue;
                    }

                    try
                    {
                        XmlDocument oDoc = GetContactXML(c);
                        if (oDoc == null)
                            continue;

                        // A stored ID of 0 cannot be updated, so such contacts are skipped; they
                        // are not moved to the create list either.
                        if (c.ContactID == 0)
                            continue;

                        // Generate the request string
                        string strRequest = "<mid>" + m_oSettings.MID + "</mid>" 
                            + "<cid>" + c.ContactID.ToString() + "</cid>" 
                            + "<username>" + (m_oSettings.CertificateMode == CERTMODE.User ? m_oSettings.UserName : m_oSettings.GroupUsername) + "</username>" // username
                            + "<password>" + (m_oSettings.CertificateMode == CERTMODE.User ? m_oSettings.Password : m_oSettings.GroupPassword) + "</password>" // password
                            + m_oSettings.OEM
                            + "<groupcert>" + (m_oSettings.CertificateMode == CERTMODE.User ? "0" : "1") + "</groupcert>" // group cert/user cert
                            + "<xml>" + oDoc.OuterXml + "</xml>";

                        // Call web service method
                        strResult = "";
                        // The request is built by plain concatenation: user credentials with
                        // groupcert 0 in user certificate mode, group credentials with groupcert 1
                        // otherwise, the OEM fragment inserted as it is, and the contact document
                        // inside the xml element.
                        strResult = oWR.postRequest("update-contact", strRequest);

                        DataTable oData = oXD.getDataTableFromXml(strResult);
                    }
                    catch (System.Exception ex)
                    {
                        // The key is the name and the first e-mail on two lines; a second failure
                        // with the same key replaces the earlier message instead of adding one.
                        errors[c.FirstName + " " + c.LastName + "\r\n" + c.Email1] = ex.Message;
                        if (m_dSyncError != null)
                            m_dSyncError(ex);
                    }
                }

                foreach (Contact c in aToCreate)
                {
                    if (m_oBW.CancellationPending == true)
                        return;

                    // Same requirement filter as in the update pass.
                    if (m_bRequireAnyOf)
                    {
                        if (m_bRequireEmail && c.Email1 == null && c.Email2 == null)
                            continue;

                        if (m_bRequireAddress && c.BusinessAddressStreet == null && c.HomeAddressStreet == null)
                            continue;

                        if (m_bRequirePhone && c.AssistantPhone == null && c.BusinessFax == null
                            && c.BusinessPhone == null && c.HomePhone == null && c.MobilePhone == null
                            && c.PagerNumber == null)
                            continue;
                    }

                    try
                    {
                        XmlDocument oDoc = GetContactXML(c);
                        if (oDoc == null)
                            continue;

                        // CertificateMultiGroupID is used unless it is 0, in which case a positive
                        // m_nCertGroupID is used instead. For example, multi 0 with group 7 sends
                        // 7, multi 3 sends 3 whatever the group, and both 0 send 0.
                        string strGroupID = m_oSettings.CertificateMultiGroupID.ToString();
                        if (strGroupID == "0"
                            && m_nCertGroupID > 0)
                            strGroupID = m_nCertGroupID.ToString();

                        // Generate the request string
                        string strRequest = "<mid>" + m_oSettings.MID + "</mid>" // mid
                            + "<username>" + (m_oSettings.CertificateMode == CERTMODE.User ? m_oSettings.UserName : m_oSettings.GroupUsername) + "</username>" // username
                            + "<password>" + (m_oSettings.CertificateMode == CERTMODE.User ? m_oSettings.Password : m_oSettings.GroupPassword) + "</password>" // password
                            + m_oSettings.OEM
                            + "<groupcert>" + (m_oSettings.CertificateMode == CERTMODE.User ? "0" : "1") + "</groupcert>" // group cert/user cert
                            + "<xml>" + oDoc.OuterXml + "</xml>"
                            + "<groupid>" + strGroupID + "</groupid>";
                        // The public flag is sent only with created contacts, never with updates.
                        if (m_bPublicContacts)
                            strRequest += "<public>1</public>";

                        // Call web service method
                        strResult = "";
                        strResult = oWR.postRequest("create-contact", strRequest);

                        // Get the new contact ID
                        DataTable oData = oXD.getDataTableFromXml(strResult);

                        // Update contact item with new ID and write back
                        oContactItem = c.ContactItem;
                        oProps = oContactItem.ItemProperties;
                        // The cid from the first row of the reply is stored in the online ID
                        // property, which is added as a number property when missing, so the next
                        // sync puts this item in the update list. A reply with no rows makes
                        // Rows[0] throw, and the contact lands in errors without an ID.
                        if (oProps.Contains(CONTACTSYNCUPDATE))
                            oProps[CONTACTSYNCUPDATE].Value = oData.Rows[0]["cid"].ToString();
                        else
                            oProps.Add(CONTACTSYNCUPDATE, OlUserPropertyType.olNumber, true).Value = oData.Rows[0]["cid"].ToString();

                        // The item is stamped again because it is saved a second time here.
                        oPropAccess = oContactItem.PropertyAccessor;
                        oPropAccess.SetProperty(CONTACTSLASTSYNC, DateTime.Now);

                        oContactItem.Save();
                    }
                    catch (System.Exception ex)
                    {
                        // Create errors use the name followed by the e-mail in parentheses, a key
                        // shape different from the one used for update errors.
                        errors[c.FirstName + " " + c.LastName + "(" + c.Email1 + ")"] = ex.Message;
                        if (m_dSyncError != null)
                            m_dSyncError(ex);
                    }
                }

                // Reached only when no cancellation occurred; the map is empty when every contact
                // succeeded.
                if (this.m_dSyncFinished != null)
                    this.m_dSyncFinished(errors);
            }
            catch (System.Exception ex)
            {
                if (m_dSyncError != null)
                    m_dSyncError(ex);
            }
        }
        #endregion

        #region Request Data
        /// <summary>
        /// Asks get-contact-groups for published groups, with the same credential rules as the sync
        /// requests. Returns null when creating the client, posting or parsing throws.
        /// </summary>
        public DataTable GetXSiteGroups()
        {
            DataTable oData = null;
            XmlData oXD = new XmlData();

            try
            {
                WebRequest oWR = new WebRequest(m_oSettings.UsersRequestDomain);

                // Generate the request string
                string strRequest = "<mid>" + m_oSettings.MID + "</mid>"
                    + "<username>" + (m_oSettings.CertificateMode == CERTMODE.User ? m_oSettings.UserName : m_oSettings.GroupUsername) + "</username>"
                    + "<password>" + (m_oSettings.CertificateMode == CERTMODE.User ? m_oSettings.Password : m_oSettings.GroupPassword) + "</password>"
                    + m_oSettings.OEM
                    + "<groupcert>" + (m_oSettings.CertificateMode == CERTMODE.User ? "0" : "1") + "</groupcert>"
                    + "<published>1</published>";

                // Call web service method
                string strResult = "";
                strResult = oWR.postRequest("get-contact-groups", strRequest);

                oData = oXD.getDataTableFromXml(strResult);
            }
            catch
            {
            }

            return(oData);
        }
        #endregion

        /// <summary>
        /// Requests cancellation, then disposes at once, which clears the worker field and
        /// uninitializes MAPI.
        /// </summary>
        public void CancelSync()
        {
            if (m_oBW != null)
                m_oBW.CancelAsync();

            this.Dispose();
        }

        #region GetContactsFromOutlook
        /// <summary>
        /// Reads every item of the chosen folder in collection order. Any failure, including an
        /// item that GetContact cannot cast to ContactItem, discards the whole list and throws
        /// AppException with code 1083 and the original message; SyncContactsAsync reports it
        /// through its outer catch.
        /// </summary>
        private List<Contact> GetContactsFromOutlook()
        {
            List<Contact> items = new List<Contact>();

            Microsoft.Office.Interop.Outlook.MAPIFolder oFolder;
            Microsoft.Office.Interop.Outlook.Items oContactsCol;

            try
            {
                if (m_bPublicContacts)
                    oFolder = m_oNS.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olPublicFoldersAllPublicFolders);
                else
                    oFolder = m_oNS.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);

                oContactsCol = oFolder.Items;

                foreach (object o in oContactsCol)
                {
                    items.Add(GetContact(o));
                }

                oFolder = null;
                oContactsCol = null;
            }
            catch (System.Exception ex)
            {
                throw (new AppException("1083 Error Getting Contacts from Outlook. " + ex.Message));
            }

            return (items);
        }

        /// <summary>
        /// Copies the Outlook fields into a Contact and keeps the live ContactItem for later
        /// property writes. Exchange addresses (type EX) are resolved to SMTP through the Global
        /// Address List with the key EX:address, and other types are copied as stored.
        /// </summary>
        private Contact GetContact(object oCT)
        {
            Contact c = new Contact();
            c.ContactItem = (ContactItem)oCT;

            c.FirstName = c.ContactItem.FirstName;
            c.LastName = c.ContactItem.LastName;
            c.MiddleName = c.ContactItem.MiddleName;
            c.Suffix = c.ContactItem.Suffix;
            c.Title = c.ContactItem.Title;
            c.Birthday = c.ContactItem.Birthday;
            c.CompanyName = c.ContactItem.CompanyName;
            c.JobTitle = c.ContactItem.JobTitle;

            c.BusinessFax = c.ContactItem.BusinessFaxNumber;
            c.BusinessPhone = c.ContactItem.BusinessTelephoneNumber;
            c.HomePhone = c.ContactItem.HomeTelephoneNumber;
            c.AssistantPhone = c.ContactItem.AssistantTelephoneNumber;
            c.PagerNumber = c.ContactItem.PagerNumber;
            c.MobilePhone = c.ContactItem.MobileTelephoneNumber;

            c.BusinessAddressCity = c.ContactItem.BusinessAddressCity;
            c.BusinessAddressStreet = c.ContactItem.BusinessAddressStreet;
            c.BusinessAddressState = c.ContactItem.BusinessAddressState;
            c.BusinessAddressZip = c.ContactItem.BusinessAddressPostalCode;

            c.HomeAddressCity = c.ContactItem.HomeAddressCity;
            c.HomeAddressStreet = c.ContactItem.HomeAddressStreet;
            c.HomeAddressState = c.ContactItem.HomeAddressState;
            c.HomeAddressZip = c.ContactItem.HomeAddressPostalCode;

            c.Categories = c.ContactItem.Categories;

            if (c.ContactItem.Email1AddressType == "EX")
                c.Email1 = this.GetEmailAddress(c.ContactItem.Email1AddressType == "EX" 
                    ? c.ContactItem.Email1AddressType + ":" + c.ContactItem.Email1Address 
                    : c.ContactItem.Email1Address);
            else
                c.Email1 = c.ContactItem.Email1Address;

            if (c.ContactItem.Email2AddressType == "EX")
                c.Email2 = this.GetEmailAddress(c.ContactItem.Email2AddressType == "EX"
                    ? c.ContactItem.Email2AddressType + ":" + c.ContactItem.Email2Address 
                    : c.ContactItem.Email2Address);
            else
                c.Email2 = c.ContactItem.Email2Address;

            ItemProperties oProps = c.ContactItem.ItemProperties;

            // ContactID stays 0 unless the online ID property exists; a value that Convert.ToInt32
            // cannot parse throws out of GetContact.
            if (oProps.Contains(CONTACTSYNCUPDATE))
                c.ContactID = Convert.ToInt32(oProps[CONTACTSYNCUPDATE].Value);

            return (c);
        }

        /// <summary>
        /// Looks the key up in the Global Address List and returns the entry's SMTP address.
        /// Returns empty when no entry is found.
        /// </summary>
        private string GetEmailAddress(string strEmail)
        {
            object oRecipient = m_oNS.GetGlobalAddressList().AddressEntries[strEmail];
            if (oRecipient == null)
            {
                return (string.Empty);
            }
            else
            {
                // The entry's MAPIOBJECT is passed to GetMAPIProperty together with the SMTP
                // address tag.
                return (this.GetMAPIProperty(((AddressEntry)oRecipient).MAPIOBJECT, PR_SMTP_ADDRESS));
            }
        }
        #endregion

        #region GetContactXML
        /// <summary>
        /// Builds one contact element with one child per field, in a fixed order. Each text is
        /// wrapped in CDATA through InnerXml, so a null field becomes an empty CDATA section, while
        /// a value containing the CDATA end marker makes InnerXml throw. Any exception returns
        /// null, and the caller skips that contact.
        /// </summary>
        private XmlDocument GetContactXML(Contact c)
        {
            XmlDocument oXML = null;
            XmlElement oE;
            XmlElement oContact;

            try
            {
                oXML = new XmlDocument();
                oXML.LoadXml("<?xml version=\"1.0\"?><contact></contact>");

                oContact = oXML.SelectSingleNode("/contact") as XmlElement;
                // contactid is written only for a positive ID, so documents for new contacts omit
                // it.
                if (c.ContactID > 0)
                {
                    oE = oXML.CreateElement("contactid");
                    oE.InnerText = c.ContactID.ToString();
                    oContact.AppendChild(oE);
                }

                oE = oXML.CreateElement("firstname");
                oE.InnerXml = "<![CDATA[" + c.FirstName + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("lastname");
                oE.InnerXml = "<![CDATA[" + c.LastName + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("middlename");
                oE.InnerXml = "<![CDATA[" + c.MiddleName + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("title");
                oE.InnerXml = "<![CDATA[" + c.Title + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("suffix");
                oE.InnerXml = "<![CDATA[" + c.Suffix + "]]>";
                oContact.AppendChild(oE);

                // Birthday is a DateTime written in its default string form, so the text follows
                // the current culture.
                oE = oXML.CreateElement("birthday");
                oE.InnerXml = "<![CDATA[" + c.Birthday + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("jobtitle");
                oE.InnerXml = "<![CDATA[" + c.JobTitle + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("company");
                oE.InnerXml = "<![CDATA[" + c.CompanyName + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("phonebusiness");
                oE.InnerXml = "<![CDATA[" + c.BusinessPhone + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("phonehome");
                oE.InnerXml = "<![CDATA[" + c.HomePhone + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("phonemobile");
                oE.InnerXml = "<![CDATA[" + c.MobilePhone + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("phonefax");
                oE.InnerXml = "<![CDATA[" + c.BusinessFax + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("phonepager");
                oE.InnerXml = "<![CDATA[" + c.PagerNumber + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("phoneassistant");
                oE.InnerXml = "<![CDATA[" + c.AssistantPhone + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("bstreet");
                oE.InnerXml = "<![CDATA[" + c.BusinessAddressStreet + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("bcity");
                oE.InnerXml = "<![CDATA[" + c.BusinessAddressCity + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("bstate");
                oE.InnerXml = "<![CDATA[" + c.BusinessAddressState + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("bzip");
                oE.InnerXml = "<![CDATA[" + c.BusinessAddressZip + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("hstreet");
                oE.InnerXml = "<![CDATA[" + c.HomeAddressStreet + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("hcity");
                oE.InnerXml = "<![CDATA[" + c.HomeAddressCity + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("hstate");
                oE.InnerXml = "<![CDATA[" + c.HomeAddressState + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("hzip");
                oE.InnerXml = "<![CDATA[" + c.HomeAddressZip + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("email1");
                oE.InnerXml = "<![CDATA[" + c.Email1 + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("email2");
                oE.InnerXml = "<![CDATA[" + c.Email2 + "]]>";
                oContact.AppendChild(oE);

                oE = oXML.CreateElement("categories");
                oE.InnerXml = "<![CDATA[" + c.Categories + "]]>";
                oContact.AppendChild(oE);
            }
            catch
            {
                return (null);
            }

            return (oXML);
        }

        /// <summary>
        /// The object's IUnknown is passed to HrGetOneProp, and the Value field of the returned
        /// SPropValue is read as a pointer to an ANSI string, which is copied before the buffer is
        /// freed. A new buffer holding the tag at offset 0 and that value at offset 8 is then
        /// passed to HrSetOneProp. The finally block releases both buffers even when a call throws:
        /// the MAPI one with MAPIFreeBuffer and the HGlobal one with FreeHGlobal.
        /// </summary>
        private string GetMAPIProperty(object oMAPIObject, uint uiPropertyTag)
        {
            IntPtr pmp = IntPtr.Zero;
            IntPtr pSetValue = IntPtr.Zero;
            string str = string.Empty;

            try
            {
                HrGetOneProp(Marshal.GetIUnknownForObject(oMAPIObject), uiPropertyTag, out pmp);
                SPropValue sPropValue = (SPropValue)Marshal.PtrToStructure(pmp, typeof(SPropValue));
                str = Marshal.PtrToStringAnsi(new IntPtr(sPropValue.Value));
                pSetValue = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SPropValue)));
                Marshal.WriteInt32(pSetValue, 0, (int)sPropValue.ulPropTag);
                Marshal.WriteInt32(pSetValue, 8, (int)sPropValue.Value);
                HrSetOneProp(Marshal.GetIUnknownForObject(oMAPIObject), pSetValue);
            }
            finally
            {
                if (pSetValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pSetValue);
                }
                if (pmp != IntPtr.Zero)
                {
                    MAPIFreeBuffer(pmp);
                }
            }

            return (str);
        }
        #endregion

        /// <summary>
        /// Drops the Outlook, settings and worker references and uninitializes MAPI; with m_oBW
        /// cleared, the next SyncContacts call can start a new worker.
        /// </summary>
        public void Dispose()
        {
            m_oNS = null;
            m_oApp = null;
            m_oSettings = null;

            m_oBW = null;

            MAPIUninitialize();
        }
        /// <summary>
        /// Layout read by Marshal.PtrToStructure: the tag, a padding word, then an 8-byte value at
        /// offset 8, the offset GetMAPIProperty writes to.
        /// </summary>
        private struct SPropValue
        {
            public uint ulPropTag;
            public uint dwAlignedPad;
            public long Value;
        }

        /// <summary>
        /// Snapshot of one Outlook contact plus its live ContactItem; ContactID 0 means no online
        /// ID was stored on the item.
        /// </summary>
        public class Contact
        {
            public string FirstName;
            public string LastName;
            public string MiddleName;
            public string Title;
            public string JobTitle;
            public string CompanyName;
            public string Suffix;
            public DateTime Birthday;
            public string BusinessPhone;
            public string HomePhone;
            public string MobilePhone;
            public string BusinessFax;
            public string PagerNumber;
            public string AssistantPhone;
            public string BusinessAddressStreet;
            public string BusinessAddressCity;
            public string BusinessAddressState;
            public string BusinessAddressZip;
            public string HomeAddressStreet;
            public string HomeAddressCity;
            public string HomeAddressState;
            public string HomeAddressZip;
            public string Email1;
            public string Email2;
            public string Categories;
            public ContactItem ContactItem;
            public int ContactID = 0;
        }
    }
}
