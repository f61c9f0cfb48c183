using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;
using System.Collections;

using System.Collections.Generic;

using eldefen.Common.Library;
using eldefen.Common.PasswordStrengthMeter;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// Holds the contact collection and dataset and reads and writes per-user login and settings
    /// entries in the common settings.
    /// </summary>
    public class ContactManager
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
            /// Numbering starts at 1, so PERSONAL is 1 and OTHER is 4.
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
            /// MOBILE is pinned to 6, leaving 4 and 5 unused; PAGER is 7, ASSISSTANT 8 and OTHER 9.
            /// </summary>
            NONE, HOME, BUSINESS, FAX, MOBILE = 6, PAGER, ASSISSTANT, OTHER
        }

        public enum eConnectionType
        {
            File, DataBase
        }

        #endregion

        #region Members - Internal
        ContactsCollection m_ccContacts;
        /// <summary>
        /// Static, so each new ContactManager replaces the settings manager seen by all instances.
        /// </summary>
        static SettingsManager m_oSettingsManager;

        ApplicationSettings m_oAppSettings;
        CommonSettings      m_oCommonSettings;

        string      m_strContactsFileName;
        DataSet     m_dsContactsDataSet;

        eConnectionType m_ConnectionType  = eConnectionType.File;

        string m_strProgDir;
        DateTime m_dtFileDateTime;

        static ExtendedLogging m_extendedLogging = null;

        #endregion

        public ContactManager(SettingsManager oSettingsManager)
        {
            m_oSettingsManager = oSettingsManager;
            m_oAppSettings     = (ApplicationSettings)m_oSettingsManager.GetSettings( typeof( ApplicationSettings ).FullName );
            m_oCommonSettings  = (CommonSettings)m_oSettingsManager.GetSettings(typeof(CommonSettings).FullName);  
        }

        public eConnectionType ConnectionType
        {
            set { m_ConnectionType = value; }
        }

        public DataSet ContactDataSet
        {
            get { return m_dsContactsDataSet; }
        }


        /// <summary>
        /// Every column rejects DBNull, so a new row must have all of them set before it is added,
        /// including those AddContactToDataSet does not fill.
        /// </summary>
        private static DataSet CreateDataSet()
        {
            DataSet ds;
            ds = new DataSet("Contacts");

            DataTable contactsTable;

            contactsTable = new DataTable("Contacts");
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
            contactsTable.Columns.Add("URL", typeof(System.Uri));
            contactsTable.Columns["URL"].AllowDBNull = false;
            contactsTable.Columns.Add("SCR", typeof(System.Int32));
            contactsTable.Columns["SCR"].AllowDBNull = false;
            contactsTable.Columns.Add("DMW", typeof(System.String));
            contactsTable.Columns["DMW"].AllowDBNull = false;
            contactsTable.Columns.Add("DataTimeZoneBias", typeof(System.Int32));
            contactsTable.Columns["DataTimeZoneBias"].AllowDBNull = false;
            contactsTable.Columns.Add("DateSavedInUTC", typeof(System.DateTime));
            contactsTable.Columns["DateSavedInUTC"].AllowDBNull = false;

            ds.Tables.Add(contactsTable);

            return ds;
        }

        private void Load()
        {
        }

        /// <summary>
        /// Only creates the shared logger on first use when extended logging is on; the text
        /// argument is not written here.
        /// </summary>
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
            ContactsCollection ccCompanies = new ContactsCollection();
            Contact c;
            ArrayList alCol;
            int nIndex = 0;

            // nIndex is incremented before use, so Values[nIndex] refers to the group after the
            // one being tested, and the last company group steps past the end.
            foreach (ArrayList ar in m_ccContacts.Values)
            {
                nIndex++;
                if (ar.Count == 0)
                    continue;
                
                c = (Contact)ar[0];
                if (c.IsCompany)
                {
                    alCol = new ArrayList();
                    foreach (Contact d in m_ccContacts.Values[nIndex])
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
            // An empty Guid never matches a stored contact, so it returns null at once.
            if (c.Guid == Guid.Empty)
                return null;

            int nIndex = 0;

            foreach (ArrayList ar in m_ccContacts.Values)
            {
                if (ar.Count == 0)
                    continue;

                // Here the counter increments only for non-empty groups and before GetAt, so the
                // returned position is one past the matching group when counted from zero.
                nIndex++;
                    if ( ((Contact)ar[0]).Guid == c.Guid )
                        return m_ccContacts.GetAt(nIndex);
                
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
                if (Contact.IsIndependentContact(c.ContactType))
                {
                    alCol = new ArrayList();
                    foreach (Contact d in m_ccContacts.Values[nIndex])
                    {
                        if (Contact.IsIndependentContact(d.ContactType) )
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
                if (c.IsUser )
                {
                    alCol = new ArrayList();
                    foreach (Contact d in m_ccContacts.Values[nIndex])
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


        /// <summary>
        /// Returns the first contact in a group with the given Guid, though later groups are still
        /// scanned and a later match replaces it; null when none matches.
        /// </summary>
        public Contact GetContact(Guid cntctGUID)
        {
            Contact cFound = null;

            // Return empty if GUID not found.
            if (cntctGUID.ToString() == "00000000-0000-0000-0000-000000000000")
                return cFound;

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
            return m_oCommonSettings.UserContacts.FindUserContact( c.Guid );
        }


        /// <summary>
        /// Always stores the contact's user name in the settings first; returns true only when
        /// saved per-user settings were found and loaded, otherwise defaults are reloaded and false
        /// is returned.
        /// </summary>
        public bool ReloadUserContactSettings( Contact c, UserSettings userSettings)
        {
            bool result = false;

            CommonSettings.UserContactInfo info = m_oCommonSettings.UserContacts.FindUserContact(c.Guid);

            // Store user name for batch saving purposes
            userSettings.UserName = c.UserName.ToString();

            if(info != null )
            {
                info.Reload( userSettings );
                result = true;
            }
            else
            {
                userSettings.Reload(); // reload default settings
            }

            return result;

        } // ReloadUserContactSettings

        public bool ClearUserContactSettings(Contact c, ApplicationSettings oAppSettings )
        {
            bool result = false;

            CommonSettings.UserContactInfo info = m_oCommonSettings.UserContacts.FindUserContact(c.Guid);

            if (info != null)
                result = m_oCommonSettings.UserContacts.Remove(info);

            return result;
        }

        /// <summary>
        /// When neither flag is set nothing is stored and any existing entry is left as is; use
        /// DeleteUserLoginState to remove it.
        /// </summary>
        public void SaveUserLoginState( Contact c, bool bSavePassword, bool bLoginAuto )
        {
            CommonSettings.UserContactInfo infoSave = new CommonSettings.UserContactInfo();

            infoSave.Guid         = c.Guid;
            infoSave.SavePassword = bSavePassword;
            infoSave.LoginAuto    = bLoginAuto;

            // If one of these are true then we must add or update the user login state
            if ( bSavePassword || bLoginAuto )
            {
                CommonSettings.UserContactInfo infoOld = this.m_oCommonSettings.UserContacts.FindUserContact(c.Guid);

                string strPassword = null;

                if( bSavePassword )
                {
                    // The key comes from the contact's Guid and user name parameters, so changing
                    // any of them changes the key.
                    KeyedHash kh = PasswordStrength.ContructPasswordKeyedHash(c.Guid.ToString(), c.UserName.ThirdParameter,
                                                                              c.UserName.FourthParamater, c.UserName.FifthParameter );
                    strPassword = PasswordStrength.EncryptNetworkPassword(StringSecurity.XORString(kh.Key), PasswordStrength.ConstructPassword(c.UserName));
                    // The encrypted value replaces both password fields on the contact itself, not
                    // only the stored entry.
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
                    infoSave.UserSettings        = infoOld.UserSettings;

                    m_oCommonSettings.UserContacts.Remove(infoOld);
                    infoOld = null;
                    m_oCommonSettings.UserContacts.Add(infoSave);

                    // Only the freshly encrypted password is written into the kept user settings;
                    // the fallback path leaves them unchanged.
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
        /// Any failure while building the row is swallowed, so a bad contact is silently not added.
        /// </summary>
        public void Add(Contact cContact)
        {
            AddContactToDataSet( cContact );
        }

        // This precedure will force a retrieval of contact data from the local
        // and or remote database.
        public bool RefreshContacts()
        {
            Load();

            return true;
        }


        void AddContactToDataSet(Contact cContact)
        {
            try
            {
                DataRow r;
                    r = ContactDataSet.Tables[0].NewRow();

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
                r[Resources.contact_data.GetString("Phone")]         = cContact.Phone.PhoneNumber;
                r[Resources.contact_data.GetString("Extension")]     = cContact.Phone.Ext;
                r[Resources.contact_data.GetString("Email")]         = cContact.Email;
                r[Resources.contact_data.GetString("Fax")]           = cContact.Fax.PhoneNumber;
                r[Resources.contact_data.GetString("Comments")]      = cContact.Comments;
                r[Resources.contact_data.GetString("URL")]           = cContact.URL;
                // The time zone bias is always stored as 6 and the save time in UTC.
                r[Resources.contact_data.GetString("DataTimeZoneBias")] = 6;
                r[Resources.contact_data.GetString("DateSavedInUTC")]   = DateTime.UtcNow;

                ContactDataSet.Tables[0].Rows.Add(r);
            }
            catch 
            {
            }
        }


        /// <summary>
        /// Writes only the first table, with its schema, to the contacts file, replacing any file
        /// already there; a dataset with a single table throws on the second rename and nothing is
        /// written.
        /// </summary>
        public void Save()
        {
            if (ContactDataSet != null && ContactDataSet.Tables.Count > 0)
            {
                DataTable oTable;
                ContactDataSet.Tables[0].TableName = "Contacts";
                ContactDataSet.Tables[1].TableName = "LenderData";

                System.IO.FileStream strContactXMLStream;
                try
                {
                    oTable = ContactDataSet.Tables[0];
                    try
                    {
                        strContactXMLStream = File.Create(m_strContactsFileName);
                        WriteToExtendedLog("BLAHH");
                        oTable.WriteXml(strContactXMLStream, XmlWriteMode.WriteSchema);

                        strContactXMLStream.Close();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
                catch { }


            }
        }

        public bool IsSaved(Contact cContact)
        {
            return true;
        }

        public bool DeleteContact(Contact cContact)
        {
            return true;
        }

        #endregion

        public void Dispose()
        {
        }

    }
}
