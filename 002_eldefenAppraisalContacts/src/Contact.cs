using System;
using System.Collections;
using System.Collections.Generic;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// Whether a contact is unchanged since it was read or saved, changed, or new.
    /// </summary>
    public enum eState
    {
        Clean, Dirty, New
    }

    /// <summary>
    /// The roles a contact holds in files (a contact may hold several at once).
    /// </summary>
    [Flags]
    public enum ContactTypes
    {
        NONE = 0, APPRAISER = 1, CLIENT = 2, LENDER = 4, OWNER = 8, AGENT = 16, OTHER = 32, LAWYER = 64
    }

    /// <summary>
    /// A person's or a company's name. A company has no personal name parts; its name is Entity.
    /// ThirdParameter to FifthParameter are the extra account values the password key is built from.
    /// </summary>
    public class ContactName
    {
        public string Title = "";
        public string Degree = "";
        public string FirstName = "";
        public string MiddleName = "";
        public string LastName = "";
        public string Entity = "";
        public string Password = "";
        public string VerifyPassword = "";
        public string ThirdParameter = "";
        public string FourthParamater = "";
        public string FifthParameter = "";

        public ContactName Copy() { return (ContactName)MemberwiseClone(); }

        public bool IsPersonal
        {
            get { return FirstName.Length + MiddleName.Length + LastName.Length > 0; }
        }

        /// <summary>"Title First Middle Last, Degree" for a person; the entity name otherwise.</summary>
        public override string ToString()
        {
            if (!IsPersonal)
                return Entity;
            string strName = string.Join(" ", new[] { Title, FirstName, MiddleName, LastName }).Trim();
            while (strName.Contains("  "))
                strName = strName.Replace("  ", " ");
            return Degree.Length > 0 ? strName + ", " + Degree : strName;
        }
    }

    public class ContactAddress
    {
        public string Line1 = "";
        public string Line2 = "";
        public string City = "";
        public string State = "";
        public string PostalCode = "";
        public string Country = "";

        public ContactAddress Copy() { return (ContactAddress)MemberwiseClone(); }
    }

    public class ContactStreetInfo
    {
        public ContactAddress StreetAddress = new ContactAddress();
    }

    public class ContactPhone
    {
        public string PhoneNumber = "";
        public string Ext = "";

        public ContactPhone Copy() { return (ContactPhone)MemberwiseClone(); }

        public override string ToString()
        {
            return Ext.Length > 0 ? PhoneNumber + " x" + Ext : PhoneNumber;
        }
    }

    /// <summary>
    /// One contact of the contact manager: a company (with its individuals as sub-contacts) or a
    /// person, with address, phones, e-mail, web site, notes, the roles it holds and its licences.
    /// </summary>
    public partial class Contact
    {
        public enum ContactType
        {
            COMPANY, BRANCH, USER, USER_FULL, CONTACT
        }

        private ContactType m_eType = ContactType.CONTACT;
        private readonly List<Contact> m_lstSubContacts = new List<Contact>();
        private List<CertLicense> m_lstLicenses = new List<CertLicense>();

        public Guid Guid = Guid.NewGuid();
        public ContactName UserName = new ContactName();
        public ContactStreetInfo StreetInfo = new ContactStreetInfo();
        public ContactPhone Phone = new ContactPhone();
        public ContactPhone AltPhone = new ContactPhone();
        public ContactPhone Fax = new ContactPhone();
        public string Email = "";
        public string URL = "";
        public string Comments = "";
        public string Branch = "";
        public ContactTypes Types = ContactTypes.NONE;
        public bool IsUser;
        public eState State = eState.New;
        /// <summary>Transaction id of the identity check the contact passed.</summary>
        public string RegTxnId = "";

        public Contact()
        {
        }

        public Contact(ContactType eType)
        {
            m_eType = eType;
        }

        /// <summary>The kind of record: company, branch, user or plain contact.</summary>
        public new ContactType GetType()
        {
            return m_eType;
        }

        public void SetType(ContactType eType)
        {
            m_eType = eType;
        }

        /// <summary>A contact that stands on its own (a person not held by a company).</summary>
        public static bool IsIndependentContact(ContactType eType)
        {
            return eType == ContactType.CONTACT;
        }

        public bool IsCompany
        {
            get { return m_eType == ContactType.COMPANY; }
        }

        public bool IsLawyer
        {
            get { return (Types & ContactTypes.LAWYER) != 0; }
        }

        /// <summary>The company's name (for a company, its own name).</summary>
        public string Company
        {
            get { return UserName.Entity; }
            set { UserName.Entity = value ?? ""; }
        }

        public string CompanyName()
        {
            return Company;
        }

        public string BranchName()
        {
            return Branch;
        }

        /// <summary>The name the contact is filed under: the company name or the person's full name.</summary>
        public string ContactName
        {
            get { return IsCompany ? Company : UserName.ToString(); }
        }

        /// <summary>The individuals of a company.</summary>
        public List<Contact> SubContacts
        {
            get { return m_lstSubContacts; }
        }

        public Contact GetAt(int nIndex)
        {
            return nIndex >= 0 && nIndex < m_lstSubContacts.Count ? m_lstSubContacts[nIndex] : null;
        }

        /// <summary>The state licences and certifications of the contact (an appraiser).</summary>
        public List<CertLicense> Licenses
        {
            get { return m_lstLicenses; }
        }

        /// <summary>A copy whose name, address and phone parts can be changed without touching this one.</summary>
        public Contact Clone()
        {
            Contact c = (Contact)MemberwiseClone();
            c.UserName = UserName.Copy();
            c.StreetInfo = new ContactStreetInfo { StreetAddress = StreetInfo.StreetAddress.Copy() };
            c.Phone = Phone.Copy();
            c.AltPhone = AltPhone.Copy();
            c.Fax = Fax.Copy();
            c.m_lstLicenses = new List<CertLicense>(m_lstLicenses);
            return c;
        }

        public override string ToString()
        {
            return ContactName;
        }
    }

    /// <summary>
    /// Contacts in groups: each group is a list whose first contact heads it (a company, or a person
    /// standing alone) followed by the contacts it holds.
    /// </summary>
    public partial class ContactsCollection : IEnumerable
    {
        public List<ArrayList> values = new List<ArrayList>();

        public List<ArrayList> Values
        {
            get { return values; }
        }

        public int Count
        {
            get { return values.Count; }
        }

        /// <summary>The group at the position, as a collection of its own (null past the end).</summary>
        public ContactsCollection GetAt(int nIndex)
        {
            if (nIndex < 0 || nIndex >= values.Count)
                return null;
            ContactsCollection cc = new ContactsCollection();
            cc.values.Add(values[nIndex]);
            return cc;
        }

        /// <summary>Every contact of every group.</summary>
        public IEnumerator GetEnumerator()
        {
            foreach (ArrayList al in values)
                foreach (Contact c in al)
                    yield return c;
        }
    }
}
