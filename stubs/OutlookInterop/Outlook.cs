// Stand-in for Microsoft.Office.Interop.Outlook (Office automation, not to be had here): the
// members the XSites desktop contact sync uses. The profile's contacts folder is an XML file
// (Application.StorePath, by default <ApplicationData>/OutlookStandIn/contacts.xml): each
// contact with its fields, user properties and MAPI properties; Save writes it back. An Exchange
// address's SMTP address, which its address list entry answers, is the contact's EmailNSmtpAddress.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10,
        olPublicFoldersAllPublicFolders = 18
    }

    public enum OlUserPropertyType
    {
        olText = 1,
        olNumber = 3
    }

    public class Application
    {
        public static string StorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OutlookStandIn", "contacts.xml");

        public NameSpace GetNamespace(string strType)
        {
            if (strType != "MAPI")
                throw new ArgumentException("Only the MAPI namespace exists.", "strType");
            return new NameSpace();
        }
    }

    public class NameSpace
    {
        /// <summary>
        /// The contacts folder of the store file; the public folders hold the contacts the file
        /// marks public.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders nFolder)
        {
            return new MAPIFolder(Application.StorePath, nFolder == OlDefaultFolders.olPublicFoldersAllPublicFolders);
        }

        public AddressList GetGlobalAddressList()
        {
            return new AddressList(new MAPIFolder(Application.StorePath, false));
        }
    }

    public class MAPIFolder
    {
        private readonly string m_strFile;
        private readonly bool m_bPublic;
        private readonly XElement m_xStore;

        internal MAPIFolder(string strFile, bool bPublic)
        {
            m_strFile = strFile;
            m_bPublic = bPublic;
            m_xStore = File.Exists(strFile) ? XElement.Load(strFile) : new XElement("contacts");
        }

        public Items Items
        {
            get
            {
                return new Items(this, m_xStore.Elements("contact")
                    .Where(x => ((string)x.Attribute("public") == "1") == m_bPublic)
                    .Select(x => new ContactItem(this, x)).ToList());
            }
        }

        internal XElement Store { get { return m_xStore; } }
        internal bool IsPublic { get { return m_bPublic; } }

        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_strFile)));
            m_xStore.Save(m_strFile);
        }
    }

    public class Items : IEnumerable
    {
        private readonly MAPIFolder m_oFolder;
        private readonly List<ContactItem> m_oItems;

        internal Items(MAPIFolder oFolder, List<ContactItem> oItems)
        {
            m_oFolder = oFolder;
            m_oItems = oItems;
        }

        public int Count { get { return m_oItems.Count; } }

        /// <summary>
        /// A new contact in the folder; it is written with its first Save.
        /// </summary>
        public ContactItem Add()
        {
            XElement x = new XElement("contact", new XAttribute("public", m_oFolder.IsPublic ? "1" : "0"));
            ContactItem oItem = new ContactItem(m_oFolder, x);
            m_oItems.Add(oItem);
            return oItem;
        }

        public IEnumerator GetEnumerator() { return m_oItems.GetEnumerator(); }
    }

    public class ContactItem
    {
        private readonly MAPIFolder m_oFolder;
        private readonly XElement m_x;

        internal ContactItem(MAPIFolder oFolder, XElement x)
        {
            m_oFolder = oFolder;
            m_x = x;
        }

        private string Get(string strName) { return (string)m_x.Element(strName); }
        private void Set(string strName, string strValue) { m_x.SetElementValue(strName, strValue); }

        public string FirstName { get { return Get("FirstName"); } set { Set("FirstName", value); } }
        public string LastName { get { return Get("LastName"); } set { Set("LastName", value); } }
        public string MiddleName { get { return Get("MiddleName"); } set { Set("MiddleName", value); } }
        public string Suffix { get { return Get("Suffix"); } set { Set("Suffix", value); } }
        public string Title { get { return Get("Title"); } set { Set("Title", value); } }
        public string CompanyName { get { return Get("CompanyName"); } set { Set("CompanyName", value); } }
        public string JobTitle { get { return Get("JobTitle"); } set { Set("JobTitle", value); } }
        public string BusinessFaxNumber { get { return Get("BusinessFaxNumber"); } set { Set("BusinessFaxNumber", value); } }
        public string BusinessTelephoneNumber { get { return Get("BusinessTelephoneNumber"); } set { Set("BusinessTelephoneNumber", value); } }
        public string HomeTelephoneNumber { get { return Get("HomeTelephoneNumber"); } set { Set("HomeTelephoneNumber", value); } }
        public string AssistantTelephoneNumber { get { return Get("AssistantTelephoneNumber"); } set { Set("AssistantTelephoneNumber", value); } }
        public string PagerNumber { get { return Get("PagerNumber"); } set { Set("PagerNumber", value); } }
        public string MobileTelephoneNumber { get { return Get("MobileTelephoneNumber"); } set { Set("MobileTelephoneNumber", value); } }
        public string BusinessAddressCity { get { return Get("BusinessAddressCity"); } set { Set("BusinessAddressCity", value); } }
        public string BusinessAddressStreet { get { return Get("BusinessAddressStreet"); } set { Set("BusinessAddressStreet", value); } }
        public string BusinessAddressState { get { return Get("BusinessAddressState"); } set { Set("BusinessAddressState", value); } }
        public string BusinessAddressPostalCode { get { return Get("BusinessAddressPostalCode"); } set { Set("BusinessAddressPostalCode", value); } }
        public string HomeAddressCity { get { return Get("HomeAddressCity"); } set { Set("HomeAddressCity", value); } }
        public string HomeAddressStreet { get { return Get("HomeAddressStreet"); } set { Set("HomeAddressStreet", value); } }
        public string HomeAddressState { get { return Get("HomeAddressState"); } set { Set("HomeAddressState", value); } }
        public string HomeAddressPostalCode { get { return Get("HomeAddressPostalCode"); } set { Set("HomeAddressPostalCode", value); } }
        public string Categories { get { return Get("Categories"); } set { Set("Categories", value); } }
        public string Email1Address { get { return Get("Email1Address"); } set { Set("Email1Address", value); } }
        public string Email1AddressType { get { return Get("Email1AddressType") ?? "SMTP"; } set { Set("Email1AddressType", value); } }
        public string Email2Address { get { return Get("Email2Address"); } set { Set("Email2Address", value); } }
        public string Email2AddressType { get { return Get("Email2AddressType") ?? "SMTP"; } set { Set("Email2AddressType", value); } }

        /// <summary>
        /// Outlook's "no date" is 4501-01-01.
        /// </summary>
        public DateTime Birthday
        {
            get { string s = Get("Birthday"); return s == null ? new DateTime(4501, 1, 1) : DateTime.Parse(s, CultureInfo.InvariantCulture); }
            set { Set("Birthday", value.ToString("s", CultureInfo.InvariantCulture)); }
        }

        public ItemProperties ItemProperties { get { return new ItemProperties(m_x); } }

        public PropertyAccessor PropertyAccessor { get { return new PropertyAccessor(m_x); } }

        public void Save()
        {
            if (m_x.Parent == null)
                m_oFolder.Store.Add(m_x);
            m_oFolder.Save();
        }
    }

    public class ItemProperties
    {
        private readonly XElement m_x;

        internal ItemProperties(XElement x) { m_x = x; }

        private XElement Find(string strName)
        {
            return m_x.Elements("UserProperty").FirstOrDefault(p => (string)p.Attribute("name") == strName);
        }

        public bool Contains(string strName) { return Find(strName) != null; }

        public ItemProperty this[string strName]
        {
            get
            {
                XElement p = Find(strName);
                if (p == null)
                    throw new IndexOutOfRangeException("No property " + strName + ".");
                return new ItemProperty(p);
            }
        }

        public ItemProperty Add(string strName, OlUserPropertyType nType, bool bAddToFolderFields)
        {
            // The bAddToFolderFields argument is ignored in this stub. In Outlook, true also adds
            // the property to the folder's fields.
            XElement p = new XElement("UserProperty", new XAttribute("name", strName), new XAttribute("type", nType.ToString()));
            m_x.Add(p);
            return new ItemProperty(p);
        }
    }

    public class ItemProperty
    {
        private readonly XElement m_x;

        internal ItemProperty(XElement x) { m_x = x; }

        public object Value
        {
            // In this stub, Value always reads back as the element's text, a string, even for an
            // olNumber property. Outlook gives the value in the property's own type.
            get { return m_x.Value; }
            set { m_x.Value = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }
    }

    public class PropertyAccessor
    {
        private readonly XElement m_x;

        internal PropertyAccessor(XElement x) { m_x = x; }

        /// <summary>
        /// As in Outlook, a property is named by its namespace (a schema name such as
        /// "http://schemas.microsoft.com/mapi/string/{guid}/NAME"); a plain name cannot be parsed.
        /// </summary>
        public void SetProperty(string strSchemaName, object oValue)
        {
            if (!strSchemaName.StartsWith("http://schemas.microsoft.com/", StringComparison.OrdinalIgnoreCase)
                && !strSchemaName.StartsWith("urn:schemas", StringComparison.OrdinalIgnoreCase))
                throw new System.Runtime.InteropServices.COMException("The property \"" + strSchemaName + "\" cannot be parsed or has an invalid format.");
            XElement p = m_x.Elements("Property").FirstOrDefault(e => (string)e.Attribute("name") == strSchemaName);
            if (p == null)
                m_x.Add(p = new XElement("Property", new XAttribute("name", strSchemaName)));
            p.Value = oValue is DateTime ? ((DateTime)oValue).ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(oValue, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The global address list: the e-mail addresses of the contacts the store holds.
    /// </summary>
    public class AddressList
    {
        private readonly MAPIFolder m_oFolder;

        internal AddressList(MAPIFolder oFolder) { m_oFolder = oFolder; }

        public AddressEntries AddressEntries { get { return new AddressEntries(m_oFolder); } }
    }

    public class AddressEntries
    {
        private readonly MAPIFolder m_oFolder;

        internal AddressEntries(MAPIFolder oFolder) { m_oFolder = oFolder; }

        /// <summary>
        /// The entry of a contact's e-mail address, named "TYPE:address" (as "EX:/o=Org/cn=pat")
        /// or by the contact's full name; null when no contact has it.
        /// </summary>
        public object this[string strName]
        {
            get
            {
                foreach (XElement x in m_oFolder.Store.Elements("contact"))
                    foreach (string n in new[] { "1", "2" })
                    {
                        string strAddress = (string)x.Element("Email" + n + "Address");
                        if (string.IsNullOrEmpty(strAddress))
                            continue;
                        string strType = (string)x.Element("Email" + n + "AddressType") ?? "SMTP";
                        string strFullName = ((string)x.Element("FirstName") + " " + (string)x.Element("LastName")).Trim();
                        if (string.Equals(strType + ":" + strAddress, strName, StringComparison.OrdinalIgnoreCase)
                            || string.Equals(strFullName, strName, StringComparison.OrdinalIgnoreCase))
                            return new AddressEntry { Address = strAddress,
                                SmtpAddress = strType == "SMTP" ? strAddress : (string)x.Element("Email" + n + "SmtpAddress") };
                    }
                return null;
            }
        }
    }

    public class AddressEntry
    {
        public string Address { get; set; }

        /// <summary>
        /// The entry's SMTP address: an SMTP address itself, or for an Exchange one the
        /// contact's EmailNSmtpAddress in the store file.
        /// </summary>
        internal string SmtpAddress { get; set; }

        /// <summary>
        /// The entry's MAPI object: its IMAPIProp answers PR_SMTP_ADDRESS.
        /// </summary>
        public object MAPIOBJECT { get { return new MapiEntry(SmtpAddress); } }
    }

    /// <summary>
    /// The IMAPIProp methods up to GetProps, in their vtable order (mapi32's HrGetOneProp calls
    /// GetProps).
    /// </summary>
    [ComVisible(true), Guid("00020303-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMAPIProp
    {
        [PreserveSig] int GetLastError(int hResult, uint ulFlags, out IntPtr lppMAPIError);
        [PreserveSig] int SaveChanges(uint ulFlags);
        [PreserveSig] int GetProps(IntPtr lpPropTagArray, uint ulFlags, out uint lpcValues, out IntPtr lppPropArray);
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MapiEntry : IMAPIProp
    {
        private const uint PR_SMTP_ADDRESS = 0x39FE001E;
        private const int MAPI_E_NOT_FOUND = unchecked((int)0x8004010F);
        private readonly string m_strSmtp;

        internal MapiEntry(string strSmtp) { m_strSmtp = strSmtp; }

        public int GetLastError(int hResult, uint ulFlags, out IntPtr lppMAPIError) { lppMAPIError = IntPtr.Zero; return 0; }

        public int SaveChanges(uint ulFlags) { return 0; }

        /// <summary>
        /// One SPropValue (tag, pad, value) followed by its ANSI string, in one buffer that
        /// MAPIFreeBuffer frees.
        /// </summary>
        public int GetProps(IntPtr lpPropTagArray, uint ulFlags, out uint lpcValues, out IntPtr lppPropArray)
        {
            lpcValues = 0;
            lppPropArray = IntPtr.Zero;
            // Only the first tag of the SPropTagArray is read, just past its count at offset 0;
            // the count and ulFlags are ignored. IMAPIProp::GetProps in MAPI answers one
            // SPropValue for every tag the array names.
            uint ulTag = (uint)Marshal.ReadInt32(lpPropTagArray, 4);
            if (ulTag != PR_SMTP_ADDRESS || m_strSmtp == null)
                return MAPI_E_NOT_FOUND;
            byte[] ab = System.Text.Encoding.Default.GetBytes(m_strSmtp + "\0");
            IntPtr p = Marshal.AllocHGlobal(16 + ab.Length);
            Marshal.WriteInt32(p, 0, (int)ulTag);
            Marshal.WriteInt32(p, 4, 0);
            Marshal.WriteInt64(p, 8, p.ToInt64() + 16);
            Marshal.Copy(ab, 0, new IntPtr(p.ToInt64() + 16), ab.Length);
            lpcValues = 1;
            lppPropArray = p;
            return 0;
        }
    }
}
