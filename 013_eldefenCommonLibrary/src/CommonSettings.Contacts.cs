using System;
using System.Collections.Generic;

namespace eldefen.Common.Library
{
    /// <summary>
    /// What the common settings keep for contacts: the per-contact login states (UserContacts),
    /// the current user's settings (UserSetting) and the SureID identity service account (SureID).
    /// </summary>
    public partial class CommonSettings
    {
        private readonly UserContactCollection m_oUserContacts = new UserContactCollection();
        private SureIDSettings m_oSureID;

        public UserContactCollection UserContacts
        {
            get { return m_oUserContacts; }
        }

        /// <summary>The settings of the user who is logged in.</summary>
        public UserSettings UserSetting { get; set; }

        /// <summary>The SureID account of the customer (section SUREID of the common settings).</summary>
        public SureIDSettings SureID
        {
            get { return m_oSureID ?? (m_oSureID = new SureIDSettings(this)); }
        }

        /// <summary>Login state kept for one contact who is a user.</summary>
        public partial class UserContactInfo
        {
            public bool SavePassword;
            public bool LoginAuto;
            public string FallBackPassword;
            public ApplicationSettings ApplicationSettings;
            public UserSettings UserSettings;

            /// <summary>Puts the kept user name and password of this contact into the given user settings.</summary>
            public void Reload(UserSettings oUserSettings)
            {
                if (UserSettings != null)
                {
                    oUserSettings.UserName = UserSettings.UserName;
                    oUserSettings.Password = UserSettings.Password;
                }
                else if (FallBackPassword != null)
                {
                    oUserSettings.Password = FallBackPassword;
                }
            }
        }

        /// <summary>The login states of the contacts, found by the contact's Guid.</summary>
        public class UserContactCollection : List<UserContactInfo>
        {
            public UserContactInfo FindUserContact(Guid gContact)
            {
                return Find(info => info.ContactGUID == gContact);
            }

            public bool Remove(Guid gContact)
            {
                return RemoveAll(info => info.ContactGUID == gContact) > 0;
            }
        }

        public class SureIDSettings
        {
            private readonly SureIDCustomerSettings m_oCustomer;

            public SureIDSettings(CommonSettings oCommon)
            {
                m_oCustomer = new SureIDCustomerSettings(oCommon);
            }

            public SureIDCustomerSettings CustomerSettings
            {
                get { return m_oCustomer; }
            }
        }

        /// <summary>The customer's SureID service account and the address of the identity service.</summary>
        public class SureIDCustomerSettings
        {
            private readonly CommonSettings m_oCommon;

            public SureIDCustomerSettings(CommonSettings oCommon)
            {
                m_oCommon = oCommon;
            }

            public string UserName
            {
                get { return m_oCommon.GetValue("SUREID", "USERNAME", ""); }
                set { m_oCommon.SetValue("SUREID", "USERNAME", value); }
            }

            public string Password
            {
                get { return m_oCommon.GetValue("SUREID", "PASSWORD", ""); }
                set { m_oCommon.SetValue("SUREID", "PASSWORD", value); }
            }

            /// <summary>Address of the SureDocs identity service (empty: the proxy's own setting).</summary>
            public string ServiceUrl
            {
                get { return m_oCommon.GetValue("SUREID", "SERVICEURL", ""); }
                set { m_oCommon.SetValue("SUREID", "SERVICEURL", value); }
            }
        }
    }
}
