using System.Xml;
using System.Xml.Serialization;

using System.Data;

using System.Collections.Generic;
using System.Runtime.CompilerServices;

using eldefen.XSitesDesktop.Common.wsGUIDKey;

namespace eldefen.XSitesDesktop.Common
{
    public class UserData : UserPassportData
    {
        /// <summary>
        /// Kept out of XML serialization so the login name is not written with the rest of the user
        /// data.
        /// </summary>
        [XmlIgnore]
        public string UserName;
        
        /// <summary>
        /// Kept out of XML serialization so the password is never written with the rest of the user
        /// data.
        /// </summary>
        [XmlIgnore]
        public string Password;

        private int m_nPassportID;
        private int m_nParentPassportID;
        private decimal m_decCustomerNumber;
        private bool m_bHasCertMail;

        private List<UserSite> m_oUserSites;
        private UserSite m_oSelectedSite;
        private DataSet m_dsPassportData;

        /// <summary>
        /// XmlSerializer writes public fields, so this list needs XmlIgnore as well as the
        /// PublicBeta property over it.
        /// </summary>
        [XmlIgnore]
        public List<string> m_arrPublicBeta;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserData() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserData(int nPassportID, string strPassword){}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSiteInformation(){}

        /// <summary>
        /// Overrides the base CompanyName, so both base and derived callers reach this accessor.
        /// </summary>
        public override string CompanyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        public bool OnlineChatEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        public string OnlineChatWebGreeting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Get-only values like this come from the loaded account and are not restored by XML
        /// deserialization.
        /// </summary>
        [XmlIgnore]
        public decimal CustomerNumber { get { return new decimal();}}

        [XmlIgnore]
        public bool HasCertMail { get { return false;}}

        [XmlIgnore]
        public bool HasCreditCardProcessing { get { return false;}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasPermission(int nPassProdFamilyID, int nPassProductID){return false;}

        [XmlIgnore]
        public bool HasXSiteWizardPermission { get { return false;}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Load(string strUserName, string strPassword, string strWebSite){return false;}

        [XmlIgnore]
        public int ParentPassportID { get { return new int();}}
        [XmlIgnore]
        public int PassportID { get { return new int();}}

        /// <summary>
        /// A get-only List is still serialized by XmlSerializer through its getter, so XmlIgnore is
        /// what keeps it out.
        /// </summary>
        [XmlIgnore]
        public List<string> PublicBeta { get { return null;}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<UserSite> RetrieveUserSites(){return null;}

        [XmlIgnore]
        public UserSite SelectedSite { get { return null;}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSelectedDomain(string strDomain){}
        
        [XmlIgnore]
        public List<UserSite> UserSites { get { return null;}}

        /// <summary>
        /// Private overload that builds the site list from XML nodes, separate from the public call
        /// with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<UserSite> RetrieveUserSites(XmlNodeList xmlSites){return null;}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadWebGreeting(){}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSelectedWebSite(string strWebSite){}
    }
}
