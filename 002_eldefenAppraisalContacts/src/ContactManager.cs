/*
 * Keeps the application's contacts both in memory and in an XML file. A DataSet's first table
 * holds one row per contact, and a ContactsCollection holds groups: each group is an ArrayList
 * headed by a top-level contact and followed by its individuals. Rows link an individual to its
 * company through a Parent column that holds the company's Guid, and Load rebuilds the groups and
 * each company's SubContacts from it. Add and DeleteContact change the table and the groups
 * together, and Save writes the table back to the file. The editing constructor also keeps one
 * contact under edit, with a clone for RevertChanges. The user login state is read from and
 * written to CommonSettings.UserContacts.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;
using System.Collections;

using System.Collections.Generic;
using System.Xml.Serialization;

using eldefen.Common.Library;
using eldefen.Common.PasswordStrengthMeter;

namespace eldefen.Appraisal.Contacts
{
    public partial class ContactManager
    {
        #region Enums
        public enum CertAddressType
        {
            NONE, BUSINESS, HOME, OTHER, BILLING
        }

        public enum eCertCountryType
        {
           NONE, USA
        }

        public enum eCertEmailType
        {
            /// <summary>
            /// PERSONAL starts at 1, so BUSINESS is 2, MOBILE_DEVICE 3 and OTHER 4; no member has
            /// the value 0.
            /// </summary>
            PERSONAL = 1, BUSINESS, MOBILE_DEVICE, OTHER
        }

        public enum eCertNameSuffixType
        {
            NONE, JR, SR, I, II, III
        }

        public enum eCertNameTitleType
        {
            NONE, MR, MRS, MS, DR, MISS, PROF
        }

        public enum eCertPhoneType
        {
            /// <summary>
            /// The values run NONE 0, HOME 1, BUSINESS 2, FAX 3, then jump to MOBILE 6, PAGER 7,
            /// ASSISSTANT 8 and OTHER 9; 4 and 5 have no name.
            /// </summary>
            NONE, HOME, BUSINESS, FAX, MOBILE = 6, PAGER, ASSISSTANT, OTHER
        }

        public enum eConnectionType
        {
            /// <summary>
            /// Stored by the ConnectionType setter; Load and Save read and write the XML file
            /// whatever value it holds.
            /// </summary>
            File, DataBase
        }

        #endregion

        #region Members - Internal
        /// <summary>
        /// Groups of contacts: each ArrayList starts with a top-level contact, followed by that
        /// contact's individuals. GroupOf and the Get methods look only at element 0 to decide what
        /// a group is.
        /// </summary>
        ContactsCollection m_ccContacts;
        /// <summary>
        /// Static, so each constructor overwrites it and every instance uses the settings manager
        /// of the instance built last.
        /// </summary>
        static SettingsManager m_oSettingsManager;

        ApplicationSettings m_oAppSettings;
        CommonSettings      m_oCommonSettings;

        /// <summary>
        /// Set once in the constructor; Load reads this path and Save overwrites it.
        /// </summary>
        string      m_strContactsFileName;
        /// <summary>
        /// Replaced by every Load. Its first table mirrors m_ccContacts, with one row for each
        /// contact.
        /// </summary>
        DataSet     m_dsContactsDataSet;

        eConnectionType m_ConnectionType  = eConnectionType.File;

        string m_strProgDir;
        /// <summary>
        /// UTC last-write time of the file, set by Load only when the file exists.
        /// </summary>
        DateTime m_dtFileDateTime;

        /// <summary>
        /// Shared by all instances and created on first use by WriteToExtendedLog when extended
        /// logging is on.
        /// </summary>
        static ExtendedLogging m_extendedLogging = null;

        #endregion

        /// <summary>
        /// Set only by the editing constructor. m_cOriginalContact holds the clone taken at that
        /// point, and RevertChanges restores from it.
        /// </summary>
        Contact m_cContactBeingEdited;
        Contact m_cOriginalContact;
        /// <summary>
        /// Readonly references, so callers of Lenders, Clients and Agents share the same three
        /// lists for the manager's lifetime.
        /// </summary>
        readonly ArrayList m_alLenders = new ArrayList();
        readonly ArrayList m_alClients = new ArrayList();
        readonly ArrayList m_alAgents  = new ArrayList();

        /// <summary>
        /// The contact manager of the running application (as 013's Singletons creates it by name).
        /// </summary>
        public ContactManager()
            : this(SettingsManager.Instance)
        {
        }

        /// <summary>
        /// Reads the contacts kept in Contacts.xml of the common settings folder.
        /// </summary>
        public ContactManager(SettingsManager oSettingsManager)
        {
            m_oSettingsManager = oSettingsManager;
            m_oAppSettings     = (ApplicationSettings)m_oSettingsManager.GetSettings( typeof( ApplicationSettings ).FullName );
            m_oCommonSettings  = (CommonSettings)m_oSettingsManager.GetSettings(typeof(CommonSettings).FullName);  

            m_strContactsFileName = Path.Combine(CommonSettings.SettingsRoot, "Contacts.xml");
            // Loading here means a manager is already filled once it is constructed; with no file
            // it starts empty.
            Load();
        }

        /// <summary>
        /// A manager for frmContacts: the contact to edit is cContact (or else cSelectedContact); with
        /// neither, a new company contact.
        /// </summary>
        public ContactManager(Contact cContact, Contact cSelectedContact, SettingsManager oSettingsManager)
            : this(oSettingsManager)
        {
            // The first non-null value wins: cContact, then cSelectedContact, then a new COMPANY
            // contact. For example, (null, x) edits x.
            m_cContactBeingEdited = cContact ?? cSelectedContact ?? new Contact(Contact.ContactType.COMPANY);
            // The snapshot is taken after the choice, so RevertChanges returns to the values held
            // at construction.
            m_cOriginalContact    = m_cContactBeingEdited.Clone();
        }

        /// <summary>The contact frmContacts edits.</summary>
        public Contact ContactBeingEdited
        {
            get { return m_cContactBeingEdited; }
        }

        /// <summary>Puts back the values the edited contact had when the manager was made.</summary>
        public void RevertChanges()
        {
            // There is nothing to restore for managers built by the first two constructors, whose
            // snapshot stays null.
            if (m_cOriginalContact != null)
                m_cContactBeingEdited = m_cOriginalContact.Clone();
        }

        /// <summary>Staff (a user of the office) or customer.</summary>
        public void SetContactHierarchyLevel(bool bStaff)
        {
            if (m_cContactBeingEdited != null)
                m_cContactBeingEdited.IsUser = bStaff;
        }

        /// <summary>Files the edited contact is the lender of (as the host registers them).</summary>
        public ArrayList Lenders { get { return m_alLenders; } }
        public ArrayList Clients { get { return m_alClients; } }
        public ArrayList Agents  { get { return m_alAgents; } }

        /// <summary>Gives the edited contact the role and tells the editor it changed.</summary>
        public void AddContactType(ContactTypes eType, Action fnChanged)
        {
            if (m_cContactBeingEdited == null)
                return;
            // OR sets eType's bits and keeps the other roles. Adding a role already held changes
            // nothing, but fnChanged still runs.
            m_cContactBeingEdited.Types |= eType;
            if (fnChanged != null)
                fnChanged();
        }

        public void RemoveContactType(ContactTypes eType)
        {
            // AND with the complement clears only eType's bits. Unlike AddContactType, this takes
            // no callback.
            if (m_cContactBeingEdited != null)
                m_cContactBeingEdited.Types &= ~eType;
        }

        public eConnectionType ConnectionType
        {
            set { m_ConnectionType = value; }
        }

        public DataSet ContactDataSet
        {
            // Load replaces the DataSet, so a reference taken before RefreshContacts no longer
            // reflects the manager.
            get { return m_dsContactsDataSet; }
        }


        /// <summary>
        /// Every column rejects DBNull, so a new row must have all of them set before it is added;
        /// SCR and DMW, which a contact does not carry, default to 0 and empty. Licenses holds the
        /// contact's licences as XML, Parent the Guid of the company an individual belongs to (both
        /// empty when there are none). The second table, LenderData, is not written to the contacts file.
        /// </summary>
        private static DataSet CreateDataSet()
        {
            DataSet ds;
            ds = new DataSet("Contacts");

            DataTable contactsTable;

            contactsTable = new DataTable("Contacts");
            // A typed Guid column, which ContactFromRow and RowsOf cast directly to Guid.
            contactsTable.Columns.Add("Guid", typeof(System.Guid));
            contactsTable.Columns["Guid"].AllowDBNull = false;
            contactsTable.Columns.Add("Name", typeof(System.String));
            contactsTable.Columns["Name"].AllowDBNull = false;
            contactsTable.Columns.Add("Title", typeof(System.String));
            contactsTable.Columns["Title"].AllowDBNull = false;
            contactsTable.Columns.Add("Degree", typeof(System.String));
            contactsTable.Columns["Degree"].AllowDBNull = false;
            contactsTable.Columns.Add("First", typeof(System.String));
            contactsTable.Columns["First"].AllowDBNull = false;
            contactsTable.Columns.Add("Middle", typeof(System.String));
            contactsTable.Columns["Middle"].AllowDBNull = false;
            contactsTable.Columns.Add("Last", typeof(System.String));
            contactsTable.Columns["Last"].AllowDBNull = false;
            contactsTable.Columns.Add("AddressLine1", typeof(System.String));
            contactsTable.Columns["AddressLine1"].AllowDBNull = false;
            contactsTable.Columns.Add("AddressLine2", typeof(System.String));
            contactsTable.Columns["AddressLine2"].AllowDBNull = false;
            contactsTable.Columns.Add("City", typeof(System.String));
            contactsTable.Columns["City"].AllowDBNull = false;
            contactsTable.Columns.Add("State", typeof(System.String));
            contactsTable.Columns["State"].AllowDBNull = false;
            contactsTable.Columns.Add("Zip", typeof(System.String));
            contactsTable.Columns["Zip"].AllowDBNull = false;
            contactsTable.Columns.Add("Country", typeof(System.String));
            contactsTable.Columns["Country"].AllowDBNull = false;
            contactsTable.Columns.Add("Phone", typeof(System.String));
            contactsTable.Columns["Phone"].AllowDBNull = false;
            contactsTable.Columns.Add("Extension", typeof(System.String));
            contactsTable.Columns["Extension"].AllowDBNull = false;
            contactsTable.Columns.Add("Email", typeof(System.String));
            contactsTable.Columns["Email"].AllowDBNull = false;
            contactsTable.Columns.Add("Fax", typeof(System.String));
            contactsTable.Columns["Fax"].AllowDBNull = false;
            contactsTable.Columns.Add("Comments", typeof(System.String));
            contactsTable.Columns["Comments"].AllowDBNull = false;
            // Text, as the contact holds it: a Uri column cannot read back the empty web site
            // of a contact that has none.
            contactsTable.Columns.Add("URL", typeof(System.String));
            contactsTable.Columns["URL"].AllowDBNull = false;
            contactsTable.Columns.Add("SCR", typeof(System.Int32));
            contactsTable.Columns["SCR"].AllowDBNull = false;
            contactsTable.Columns["SCR"].DefaultValue = 0;
            contactsTable.Columns.Add("DMW", typeof(System.String));
            contactsTable.Columns["DMW"].AllowDBNull = false;
            contactsTable.Columns["DMW"].DefaultValue = "";
            contactsTable.Columns.Add("DataTimeZoneBias", typeof(System.Int32));
            contactsTable.Columns["DataTimeZoneBias"].AllowDBNull = false;
            // Filled with DateTime.UtcNow each time a contact's row is added.
            contactsTable.Columns.Add("DateSavedInUTC", typeof(System.DateTime));
            contactsTable.Columns["DateSavedInUTC"].AllowDBNull = false;
            // Licenses and Parent leave AllowDBNull at its default of true. Load reads both
            // through ToString, so a missing value reads as empty.
            contactsTable.Columns.Add("Licenses", typeof(System.String)).DefaultValue = "";
            contactsTable.Columns.Add("Parent", typeof(System.String)).DefaultValue = "";

            ds.Tables.Add(contactsTable);
            // Save sets Tables[1].TableName, so this empty second table must exist.
            ds.Tables.Add(new DataTable("LenderData"));

            return ds;
        }

        /// <summary>
        /// Reads the contacts file (when there is one) into the dataset, and makes each row a contact
        /// of its own group, or, with a Parent, an individual in its company's group and SubContacts.
        /// </summary>
        private void Load()
        {
            // Both are rebuilt from nothing, so additions not yet written by Save are dropped.
            // Contact objects handed out earlier are then no longer the ones the manager keeps.
            m_dsContactsDataSet = CreateDataSet();
            m_ccContacts        = new ContactsCollection();

            if (File.Exists(m_strContactsFileName))
            {
                // ReadXml loads straight into the table; the file carries the schema that Save
                // writes with WriteSchema.
                m_dsContactsDataSet.Tables[0].ReadXml(m_strContactsFileName);
                m_dtFileDateTime = File.GetLastWriteTimeUtc(m_strContactsFileName);
            }

            // Rows are handled in table order, so an individual joins its company only if the
            // company's row came earlier; otherwise GroupOf finds nothing and the individual
            // becomes a group of its own. AddContactToDataSet adds a company's row before its
            // individuals' rows, which keeps that order.
            foreach (DataRow r in m_dsContactsDataSet.Tables[0].Rows)
            {
                Contact c = ContactFromRow(r);
                // DBNull and an empty Parent both give "", which no Guid string equals, so each
                // top-level contact starts its own group.
                ArrayList alCompany = GroupOf(r["Parent"].ToString());
                if (alCompany == null)
                    m_ccContacts.values.Add(new ArrayList { c });
                else
                {
                    // An individual is forced to USER, even if ContactFromRow made it a COMPANY,
                    // and takes the company name from the group's head whatever its own row held.
                    c.SetType(Contact.ContactType.USER);
                    c.Company = ((Contact)alCompany[0]).Company;
                    ((Contact)alCompany[0]).SubContacts.Add(c);
                    // The individual is now in both the head's SubContacts and the group list;
                    // GroupOf, DeleteContact and the Get methods work on the group lists.
                    alCompany.Add(c);
                }
            }
        }

        /// <summary>The group headed by the contact of the Guid given (null when none).</summary>
        ArrayList GroupOf(string strGuid)
        {
            // Only element 0 of each group is compared, so an individual's Guid finds nothing.
            // Guid.ToString() gives the same hyphenated format that AddContactToDataSet writes
            // into Parent.
            return m_ccContacts.values.Find(al => al.Count > 0 && ((Contact)al[0]).Guid.ToString() == strGuid);
        }

        /// <summary>
        /// A row back as a contact: a row without personal name parts is a company named Name.
        /// </summary>
        static Contact ContactFromRow(DataRow r)
        {
            // Every string column is cast directly, which relies on those columns rejecting
            // DBNull.
            Contact c = new Contact();
            c.Guid                               = (Guid)r["Guid"];
            c.UserName.Title                     = (string)r["Title"];
            c.UserName.Degree                    = (string)r["Degree"];
            c.UserName.FirstName                 = (string)r["First"];
            c.UserName.MiddleName                = (string)r["Middle"];
            c.UserName.LastName                  = (string)r["Last"];
            if (!c.UserName.IsPersonal)
            {
                c.SetType(Contact.ContactType.COMPANY);
                c.Company = (string)r["Name"];
            }
            c.StreetInfo.StreetAddress.Line1      = (string)r["AddressLine1"];
            c.StreetInfo.StreetAddress.Line2      = (string)r["AddressLine2"];
            c.StreetInfo.StreetAddress.City       = (string)r["City"];
            c.StreetInfo.StreetAddress.State      = (string)r["State"];
            c.StreetInfo.StreetAddress.PostalCode = (string)r["Zip"];
            c.StreetInfo.StreetAddress.Country    = (string)r["Country"];
            c.Phone.PhoneNumber                  = (string)r["Phone"];
            c.Phone.Ext                          = (string)r["Extension"];
            c.Email                              = (string)r["Email"];
            c.Fax.PhoneNumber                    = (string)r["Fax"];
            c.Comments                           = (string)r["Comments"];
            // URL is read through ToString rather than a cast.
            c.URL                                = r["URL"].ToString();
            // An empty Licenses column skips deserializing; AddContactToDataSet writes empty text
            // for a contact with no licences.
            if (r["Licenses"].ToString().Length > 0)
                c.Licenses.AddRange((List<CertLicense>)new XmlSerializer(typeof(List<CertLicense>)).Deserialize(new StringReader((string)r["Licenses"])));
            // Set last, so the contact leaves here Clean whatever the assignments above did to
            // State.
            c.State                              = eState.Clean;
            return c;
        }

        public static void WriteToExtendedLog(string text)
        {
            if (AppSettings.Default.ExtLogOutput == true)
            {
                if( m_extendedLogging == null )
                    m_extendedLogging  = new ExtendedLogging(AppSettings.Default.LogFile);
            }
        }

        public ContactsCollection GetCompanies()
        {
            // Builds a new collection of new ArrayLists, but the Contact objects inside are the
            // ones the manager keeps, so editing them edits the kept contacts.
            ContactsCollection ccCompanies = new ContactsCollection();
            Contact c;
            ArrayList alCol;
            int nIndex = 0;

            // nIndex is incremented on entry, so the group being tested is Values[nIndex - 1].
            foreach (ArrayList ar in m_ccContacts.Values)
            {
                nIndex++;
                if (ar.Count == 0)
                    continue;
                
                c = (Contact)ar[0];
                // Decided by the head alone: a company group is copied whole, its individuals
                // included.
                if (c.IsCompany)
                {
                    alCol = new ArrayList();
                    foreach (Contact d in m_ccContacts.Values[nIndex - 1])
                    {
                                alCol.Add(d);
                    }

                    if (alCol.Count > 0)
                        ccCompanies.values.Add(alCol);
                    else
                        continue;

                    alCol = null;
                }
                
            }
            return ccCompanies;
        }

        public ContactsCollection GetSubContacts(Contact c)
        {
            // A contact without a Guid cannot head a group, so the method returns null at once.
            if (c.Guid == Guid.Empty)
                return null;

            int nIndex = 0;

            foreach (ArrayList ar in m_ccContacts.Values)
            {
                if (ar.Count == 0)
                    continue;

                // The counter increments before GetAt (groups are never kept empty), so the
                // matching group is at nIndex - 1.
                nIndex++;
                    // Only group heads are matched. An individual's Guid returns null; a company's
                    // Guid returns its whole group through GetAt.
                    if ( ((Contact)ar[0]).Guid == c.Guid )
                        return m_ccContacts.GetAt(nIndex - 1);
                
            }
            return null;
        }
        
        public ContactsCollection GetContacts()
        {
            ContactsCollection ccCompanies = new ContactsCollection();
            Contact c;
            ArrayList alCol;
            int nIndex = 0;

            foreach (ArrayList ar in m_ccContacts.Values)
            {
                nIndex++;
                if (ar.Count == 0)
                    continue;

                c = (Contact)ar[0];
                // The head passes this test, so the copied group always holds at least the head;
                // other members are kept only if their ContactType passes too.
                if (Contact.IsIndependentContact(c.GetType()))
                {
                    alCol = new ArrayList();
                    foreach (Contact d in m_ccContacts.Values[nIndex - 1])
                    {
                        if (Contact.IsIndependentContact(d.GetType()) )
                            alCol.Add(d);
                    }

                    if (alCol.Count > 0)
                        ccCompanies.values.Add(alCol);
                    else
                        continue;

                    alCol = null;
                }

            }
            return ccCompanies;
        }
        
        // Individuals will not have any active attached contacts.
        public ContactsCollection GetUsers()
        {
            ContactsCollection ccCompanies = new ContactsCollection();
            Contact c;
            ArrayList alCol;
            int nIndex = 0;
            
            foreach (ArrayList ar in m_ccContacts.Values)
            {
                nIndex++;
                if (ar.Count == 0)
                    continue;
                
                c = (Contact)ar[0];
                // As in GetContacts, the head always passes, so the copied group holds the head
                // and any other members marked IsUser.
                if (c.IsUser )
                {
                    alCol = new ArrayList();
                    foreach (Contact d in m_ccContacts.Values[nIndex - 1])
                    {
                        if ( d.IsUser )
                            alCol.Add(d);
                    }

                    if (alCol.Count > 0)
                        ccCompanies.values.Add(alCol);
                    else
                        continue;

                    alCol = null;
                }
                
            }
            return ccCompanies;
        }


        public Contact GetContact(Guid cntctGUID)
        {
            Contact cFound = null;

            // Return empty if GUID not found.
            if (cntctGUID.ToString() == "00000000-0000-0000-0000-000000000000")
                return cFound;

            // Searches every member of every group, so individuals stored under a company are
            // found too.
            foreach ( ArrayList alContact in m_ccContacts.Values )
            {
                foreach ( Contact contact in alContact )
                {
                    if ( contact.Guid == cntctGUID )
                    {
                        cFound = contact;
                        break;
                    }
                }
            }

            return cFound;
        }

        public CommonSettings.UserContactInfo GetUserContactInfo( Contact c )
        {
            // Looks the Guid up in CommonSettings.UserContacts; ReloadUserContactSettings below
            // treats a null result as no entry.
            return m_oCommonSettings.UserContacts.FindUserContact( c.Guid );
        }


        public bool ReloadUserContactSettings( Contact c, UserSettings userSettings)
        {
            bool result = false;

            CommonSettings.UserContactInfo info = m_oCommonSettings.UserContacts.FindUserContact(c.Guid);

            // Store user name for batch saving purposes
            userSettings.UserName = c.UserName.ToString();

            if(info != null )
            {
                // A stored entry loads its saved settings into userSettings, and the method
                // reports true.
                info.Reload( userSettings );
                result = true;
            }
            else
            {
                // With no entry, userSettings reloads its defaults and the result stays false.
                userSettings.Reload(); // reload default settings
            }

            return result;

        } // ReloadUserContactSettings

        public bool ClearUserContactSettings(Contact c, ApplicationSettings oAppSettings )
        {
            bool result = false;

            CommonSettings.UserContactInfo info = m_oCommonSettings.UserContacts.FindUserContact(c.Guid);

            // false when no entry exists; otherwise the result is whatever Remove reports.
            if (info != null)
                result = m_oCommonSettings.UserContacts.Remove(info);

            return result;
        }

        public void SaveUserLoginState( Contact c, bool bSavePassword, bool bLoginAuto )
        {
            // The new entry is built first but stored only when one of the flags is true. With
            // both flags false, nothing is added, replaced or removed.
            CommonSettings.UserContactInfo infoSave = new CommonSettings.UserContactInfo();

            infoSave.ContactGUID  = c.Guid;
            infoSave.SavePassword = bSavePassword;
            infoSave.LoginAuto    = bLoginAuto;

            // If one of these are true then we must add or update the user login state
            if ( bSavePassword || bLoginAuto )
            {
                CommonSettings.UserContactInfo infoOld = this.m_oCommonSettings.UserContacts.FindUserContact(c.Guid);

                string strPassword = null;

                if( bSavePassword )
                {
                    // With bSavePassword, a password string is derived from the contact's Guid and
                    // name parameters. It is then stored in Password, in VerifyPassword and as the
                    // fallback.
                    KeyedHash kh = PasswordStrength.ContructPasswordKeyedHash(c.Guid.ToString(), c.UserName.ThirdParameter,
                                                                              c.UserName.FourthParamater, c.UserName.FifthParameter );
                    strPassword = PasswordStrength.EncryptNetworkPassword(StringSecurity.XORString(kh.Key), PasswordStrength.ConstructPassword(c.UserName));
                    c.UserName.Password = c.UserName.VerifyPassword = strPassword;
                    infoSave.FallBackPassword = strPassword;
                }
                else
                {
                    // NOTE: we store the network users password is a fallback in case the
                    // network dies. This way the user can login off of their local data.
                    infoSave.FallBackPassword = c.UserName.Password;
                }

                // Need to replace the login password states

                if( infoOld != null )
                {
                    // Replace password fields
                    infoSave.ApplicationSettings = infoOld.ApplicationSettings;
                    // The old entry's stored settings carry over. The old entry is then removed
                    // and the new one added, so the new entry takes the old one's place.
                    infoSave.UserSettings        = infoOld.UserSettings;

                    m_oCommonSettings.UserContacts.Remove(infoOld);
                    infoOld = null;
                    m_oCommonSettings.UserContacts.Add(infoSave);

                    // Only a newly derived password is written into the carried UserSettings;
                    // without bSavePassword, those settings keep the password they had.
                    if (strPassword != null)
                        infoSave.UserSettings.Password = strPassword;
                }
                else
                    m_oCommonSettings.UserContacts.Add(infoSave);
            }
        } // void SaveUserLoginState


        public bool DeleteUserLoginState( Guid g )
        {
            return m_oCommonSettings.UserContacts.Remove(g);
        }

        public void GetUserLoginState( Contact c, out bool bSavePassword, out bool bLoginAuto )
        {
            // Both default to false, which is also the answer when no entry exists.
            bSavePassword = false;
            bLoginAuto    = false;

            CommonSettings.UserContactInfo info = m_oCommonSettings.UserContacts.FindUserContact(c.Guid);

            if (info != null)
            {
                bSavePassword = info.SavePassword;
                bLoginAuto    = info.LoginAuto;
            }
            
        } // void GetUserLoginState


        #region Methods - Public
        /// <summary>
        /// Adds the contact with its individuals, or replaces the kept one with the same Guid (an
        /// edited contact, which stays under its company). Any failure while building the row is
        /// swallowed, so a bad contact is silently not added.
        /// </summary>
        public void Add(Contact cContact)
        {
            // RowsOf also returns the rows of the contact's individuals, so the contact's own row
            // is picked out by Guid. Its Parent value is kept. A new contact has no row and gets
            // "", which makes it top-level.
            DataRow rKept = Array.Find(RowsOf(cContact), r => (Guid)r["Guid"] == cContact.Guid);
            string strParent = rKept == null ? "" : rKept["Parent"].ToString();
            // Deleting first avoids a second row with the same Guid. DeleteContact also drops the
            // individuals' rows, and AddContactToDataSet re-adds them from cContact.SubContacts,
            // so an individual removed from that list leaves the table.
            if (IsSaved(cContact))
                DeleteContact(cContact);
            AddContactToDataSet( cContact, strParent );
        }

        // This precedure will force a retrieval of contact data from the local
        // and or remote database.
        public bool RefreshContacts()
        {
            // Rereads the file, dropping any change not yet written by Save; the result is always
            // true.
            Load();

            return true;
        }


        void AddContactToDataSet(Contact cContact, string strParent)
        {
            try
            {
                DataRow r;
                    // NewRow fills SCR, DMW, Licenses and Parent from their defaults. Every other
                    // non-null column is set below, through names looked up in the contact_data
                    // resources, before the row is added.
                    r = ContactDataSet.Tables[0].NewRow();

                r[Resources.contact_data.GetString("Guid")]          = cContact.Guid;
                r[Resources.contact_data.GetString("Name")]          = cContact.UserName.ToString();
                r[Resources.contact_data.GetString("Title")]         = cContact.UserName.Title;
                r[Resources.contact_data.GetString("Degree")]        = cContact.UserName.Degree;
                r[Resources.contact_data.GetString("First")]         = cContact.UserName.FirstName;
                r[Resources.contact_data.GetString("Middle")]        = cContact.UserName.MiddleName;
                r[Resources.contact_data.GetString("Last")]          = cContact.UserName.LastName;
                r[Resources.contact_data.GetString("AddressLine1")]  = cContact.StreetInfo.StreetAddress.Line1;
                r[Resources.contact_data.GetString("AddressLine2")]  = cContact.StreetInfo.StreetAddress.Line2;
                r[Resources.contact_data.GetString("City")]          = cContact.StreetInfo.StreetAddress.City;
                r[Resources.contact_data.GetString("State")]         = cContact.StreetInfo.StreetAddress.State;
                r[Resources.contact_data.GetString("Zip")]           = cContact.StreetInfo.StreetAddress.PostalCode;
                r[Resources.contact_data.GetString("Country")]       = cContact.StreetInfo.StreetAddress.Country;
                r[Resources.contact_data.GetString("Phone")]         = cContact.Phone.PhoneNumber;
                r[Resources.contact_data.GetString("Extension")]     = cContact.Phone.Ext;
                r[Resources.contact_data.GetString("Email")]         = cContact.Email;
                r[Resources.contact_data.GetString("Fax")]           = cContact.Fax.PhoneNumber;
                r[Resources.contact_data.GetString("Comments")]      = cContact.Comments;
                r[Resources.contact_data.GetString("URL")]           = cContact.URL;
                r[Resources.contact_data.GetString("DataTimeZoneBias")] = 6;
                // Stamped with the current UTC time on every add, including re-adds of unchanged
                // individuals.
                r[Resources.contact_data.GetString("DateSavedInUTC")]   = DateTime.UtcNow;
                StringWriter swLicenses = new StringWriter();
                new XmlSerializer(typeof(List<CertLicense>)).Serialize(swLicenses, cContact.Licenses);
                // Serialized every time but stored only when there are licences, which matches the
                // empty check in ContactFromRow.
                r["Licenses"] = cContact.Licenses.Count == 0 ? "" : swLicenses.ToString();
                r["Parent"] = strParent;

                // The row is added before the individuals are recursed into, so the company's row
                // comes before theirs in table order, as Load needs.
                ContactDataSet.Tables[0].Rows.Add(r);
                // "" matches no group, so a top-level contact starts a new group. An individual is
                // appended to its company's group, which the company's own call created first.
                if (GroupOf(strParent) == null)
                    m_ccContacts.values.Add(new ArrayList { cContact });
                else
                    GroupOf(strParent).Add(cContact);
                // Marked Clean only once its row and group entry exist; an exception before this
                // point leaves the state unchanged.
                cContact.State = eState.Clean;
                // Each individual recurses with the company's Guid as its Parent. A failure inside
                // one individual's call is caught there, so the company and the other individuals
                // stay added.
                foreach (Contact cIndividual in cContact.SubContacts)
                    AddContactToDataSet(cIndividual, cContact.Guid.ToString());
            }
            catch 
            {
            }
        }


        /// <summary>
        /// Writes only the first table, with its schema, to the contacts file, replacing any file
        /// already there.
        /// </summary>
        public void Save()
        {
            if (ContactDataSet != null && ContactDataSet.Tables.Count > 0)
            {
                DataTable oTable;
                // The names are reset so that the written XML uses the Contacts element name that
                // Load's ReadXml into the Contacts table expects.
                ContactDataSet.Tables[0].TableName = "Contacts";
                ContactDataSet.Tables[1].TableName = "LenderData";

                System.IO.FileStream strContactXMLStream;
                try
                {
                    oTable = ContactDataSet.Tables[0];
                    try
                    {
                        // File.Create replaces any existing file with an empty one before writing.
                        strContactXMLStream = File.Create(m_strContactsFileName);
                        WriteToExtendedLog("BLAHH");
                        // WriteSchema keeps the column types, so Guid and DateTime values read
                        // back typed.
                        oTable.WriteXml(strContactXMLStream, XmlWriteMode.WriteSchema);

                        strContactXMLStream.Close();

                    }
                    catch (Exception ex)
                    {
                        // Write errors are shown in a message box and not passed to the caller.
                        MessageBox.Show(ex.ToString());
                    }
                }
                catch { }


            }
        }

        /// <summary>True when the contacts table holds a row with the contact's Guid (or of its individuals).</summary>
        public bool IsSaved(Contact cContact)
        {
            return RowsOf(cContact).Length > 0;
        }

        /// <summary>
        /// Removes the contact's row, its individuals' rows, its group and the contact from its
        /// company's group; false when it was not kept. Save writes the change.
        /// </summary>
        public bool DeleteContact(Contact cContact)
        {
            // The rows are collected into an array before removing, because removing from Rows
            // while enumerating it would throw.
            DataRow[] rows = RowsOf(cContact);
            foreach (DataRow r in rows)
                ContactDataSet.Tables[0].Rows.Remove(r);
            // Drops the group the contact heads, together with its individuals.
            m_ccContacts.values.Remove(GroupOf(cContact.Guid.ToString()));

            // Then removes the contact wherever it sits as a member, such as an individual inside
            // its company's group. Walking backwards keeps RemoveAt from shifting items not yet
            // visited.
            foreach (ArrayList al in m_ccContacts.Values)
                for (int i = al.Count - 1; i >= 0; i--)
                    if (((Contact)al[i]).Guid == cContact.Guid)
                        al.RemoveAt(i);
            // Groups left empty are removed, so element 0 of every remaining group is a contact.
            m_ccContacts.values.RemoveAll(al => al.Count == 0);

            // true when any row was removed, including when only individuals' rows referred to the
            // Guid.
            return rows.Length > 0;
        }

        DataRow[] RowsOf(Contact cContact)
        {
            // Matches the contact's own row and the rows whose Parent is its Guid; individuals of
            // those individuals are not followed.
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow r in ContactDataSet.Tables[0].Rows)
                if ((Guid)r["Guid"] == cContact.Guid || r["Parent"].ToString() == cContact.Guid.ToString())
                    rows.Add(r);
            return rows.ToArray();
        }

        #endregion

        public void Dispose()
        {
        }

    }
}
