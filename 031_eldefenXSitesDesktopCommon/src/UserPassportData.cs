/*
 * Holds a user's name, contact details, mailing address, time zone and SMS settings as plain
 * public fields. None of them carry XmlIgnore, so XmlSerializer writes them out along with the
 * derived UserData's own fields when that class is saved.
 */
using System.Xml.Serialization;


using System.Runtime.CompilerServices;

using eldefen.XSitesDesktop.Common.wsGUIDKey;

namespace eldefen.XSitesDesktop.Common
{
    public class UserPassportData
    {
        public string EmailAddress;
        public string FirstName;
        public string LastName;
        public string SMSEmail;

        // Mailing Address

        public string Address1;
        public string Address2;
        public string City;
        public string State;
        public string Zip;

        public string Phone;
        public string Fax;

        public int CertTimeZoneID;
        public bool AdjustDayLightSavings;
        public bool SMSNotify;
        public bool IsBeta;

        public string SMSNumber;
        public string Pager;
        public string JobTitle;
        public int WirelessProviderID;

        private string m_strCompany;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserPassportData Clone() { return null; }

        /// <summary>
        /// Virtual so UserData can override it. The value lives in m_strCompany, and because this
        /// is a public read/write property it is serialized too.
        /// </summary>
        public virtual string CompanyName
        {
            get { return m_strCompany; }
            set { m_strCompany = value; }
        }
    }
}
