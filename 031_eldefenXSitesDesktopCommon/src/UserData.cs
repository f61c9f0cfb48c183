using System;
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
            get { return base.CompanyName; }
            set { base.CompanyName = value; }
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
        public decimal CustomerNumber { get { return m_decCustomerNumber;}}

        [XmlIgnore]
        public bool HasCertMail { get { return m_bHasCertMail;}}

        [XmlIgnore]
        public bool HasCreditCardProcessing { get { return false;}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasPermission(int nPassProdFamilyID, int nPassProductID){return false;}

        [XmlIgnore]
        public bool HasXSiteWizardPermission { get { return false;}}

        /// <summary>
        /// Logs in at the Account service of strWebSite and takes the user, account and sites it
        /// returns; false when the service refuses the login.
        /// </summary>
        public bool Load(string strUserName, string strPassword, string strWebSite)
        {
            WebServices.wsXSDAccount.XMLResults oResult = WebServicesManager.XSDAccount(strWebSite).Login(strUserName, strPassword, "");
            if (oResult == null || !oResult.Success)
                return false;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(oResult.Data);
            XmlNode xmlUser = xmlDoc.DocumentElement;

            UserName = strUserName;
            Password = strPassword;
            m_nPassportID = XmlConvert.ToInt32(xmlUser.SelectSingleNode("passportid").InnerText);
            m_nParentPassportID = XmlConvert.ToInt32(xmlUser.SelectSingleNode("parentpassportid").InnerText);
            m_decCustomerNumber = XmlConvert.ToDecimal(xmlUser.SelectSingleNode("customernumber").InnerText);
            m_bHasCertMail = xmlUser.SelectSingleNode("hascertmail").InnerText == "1";
            FirstName = xmlUser.SelectSingleNode("firstname").InnerText;
            LastName = xmlUser.SelectSingleNode("lastname").InnerText;
            EmailAddress = xmlUser.SelectSingleNode("email").InnerText;
            CompanyName = xmlUser.SelectSingleNode("company").InnerText;

            XSDAccount = new XSDAccount();
            XSDAccount.AccountID = XmlConvert.ToInt32(xmlUser.SelectSingleNode("account/id").InnerText);
            XSDAccount.Level = (AWSAccountLevel)Enum.Parse(typeof(AWSAccountLevel), xmlUser.SelectSingleNode("account/level").InnerText, true);

            m_oUserSites = RetrieveUserSites(xmlUser.SelectNodes("sites/site"));
            UpdateSelectedWebSite(strWebSite);
            return true;
        }

        /// <summary>
        /// The account of the last login (null before one).
        /// </summary>
        [XmlIgnore]
        public XSDAccount XSDAccount;

        /// <summary>
        /// The settings of the desktop the user works in (contact sync keys and the like).
        /// </summary>
        [XmlIgnore]
        public XSDSettings Settings;

        /// <summary>
        /// Browser to open links in ("" for the system default) and its program path.
        /// </summary>
        public string WebBrowser = "";
        public string WebBrowserPath = "";

        /// <summary>
        /// The chat (XMPP) server the Chat plug-in logs in at, host[:port] ("" until set).
        /// </summary>
        public string ChatServer = "";

        /// <summary>
        /// The password as the chat server's pages take it: the hex MD5 of Password.
        /// </summary>
        [XmlIgnore]
        public string PasswordHash
        {
            get
            {
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Password ?? ""))).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Writes the user data (its public fields) to UserData.xml in strFolder.
        /// </summary>
        public void SaveUserInfo(string strFolder)
        {
            System.IO.Directory.CreateDirectory(strFolder);
            using (System.IO.StreamWriter w = new System.IO.StreamWriter(System.IO.Path.Combine(strFolder, "UserData.xml")))
                new XmlSerializer(typeof(UserData)).Serialize(w, this);
        }

        /// <summary>
        /// Date of the last update offered to the user ("" when none); the LoanApps plug-in offers
        /// the upgrade when the installed files are older.
        /// </summary>
        public string LastUpdateAvailable = "";

        [XmlIgnore]
        public string FullName { get { return FirstName + " " + LastName; } }

        [XmlIgnore]
        public int ParentPassportID { get { return m_nParentPassportID;}}
        [XmlIgnore]
        public int PassportID { get { return m_nPassportID;}}

        /// <summary>
        /// A get-only List is still serialized by XmlSerializer through its getter, so XmlIgnore is
        /// what keeps it out.
        /// </summary>
        [XmlIgnore]
        public List<string> PublicBeta { get { return null;}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<UserSite> RetrieveUserSites(){return null;}

        [XmlIgnore]
        public UserSite SelectedSite { get { return m_oSelectedSite;}}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSelectedDomain(string strDomain){}
        
        [XmlIgnore]
        public List<UserSite> UserSites { get { return m_oUserSites;}}

        /// <summary>
        /// Private overload that builds the site list from XML nodes, separate from the public call
        /// with no arguments.
        /// </summary>
        private List<UserSite> RetrieveUserSites(XmlNodeList xmlSites)
        {
            List<UserSite> oSites = new List<UserSite>();
            foreach (XmlNode xmlSite in xmlSites)
                oSites.Add(new UserSite(xmlSite));
            return oSites;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadWebGreeting(){}

        /// <summary>
        /// Selects the site whose domain is strWebSite, else the first site.
        /// </summary>
        private void UpdateSelectedWebSite(string strWebSite)
        {
            m_oSelectedSite = m_oUserSites.Find(o => string.Equals(o.Domain, strWebSite, StringComparison.OrdinalIgnoreCase));
            if (m_oSelectedSite == null && m_oUserSites.Count > 0)
                m_oSelectedSite = m_oUserSites[0];
        }
    }
}
