using System;
using System.Xml;

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// The rest of XSDSettings that its callers use: the contact-sync keys, the XSite account the
    /// contact service is called with (Configuration/Account) and the named user settings
    /// (Configuration/Settings) read through get_Setting.
    /// </summary>
    public partial class XSDSettings
    {
        public const string CONTACTSYNCCREATEANDUPDATE = "CONTACTSYNCCREATEANDUPDATE";
        public const string CONTACTSYNCREQUIREALL = "CONTACTSYNCREQUIREALL";
        public const string CONTACTSYNCREQUIREEMAIL = "CONTACTSYNCREQUIREEMAIL";
        public const string CONTACTSYNCREQUIREPHONE = "CONTACTSYNCREQUIREPHONE";
        public const string CONTACTSYNCREQUIREADDRESS = "CONTACTSYNCREQUIREADDRESS";
        public const string CONTACTSYNCGROUPID = "CONTACTSYNCGROUPID";
        public const string CONTACTSYNCSYNCPUBLIC = "CONTACTSYNCSYNCPUBLIC";
        public const string XML_NODE_CHATSETTINGS = "ChatSettings";

        private const string ACCOUNT_SECTION = "Account";
        private const string SETTINGS_SECTION = "Settings";

        /// <summary>
        /// Member ID of the account at the contact service.
        /// </summary>
        public string MID { get { return GetText(ACCOUNT_SECTION, "MID", ""); } set { SetText(ACCOUNT_SECTION, "MID", value); } }

        /// <summary>
        /// Request fragment naming the OEM partner, sent as is (e.g. "&lt;oem&gt;1&lt;/oem&gt;").
        /// </summary>
        public string OEM { get { return GetText(ACCOUNT_SECTION, "OEM", ""); } set { SetText(ACCOUNT_SECTION, "OEM", value); } }

        public CERTMODE CertificateMode
        {
            get { return (CERTMODE)Enum.Parse(typeof(CERTMODE), GetText(ACCOUNT_SECTION, "CertificateMode", "User"), true); }
            set { SetText(ACCOUNT_SECTION, "CertificateMode", value.ToString()); }
        }

        public string UserName { get { return GetText(ACCOUNT_SECTION, "UserName", ""); } set { SetText(ACCOUNT_SECTION, "UserName", value); } }
        public string Password { get { return GetText(ACCOUNT_SECTION, "Password", ""); } set { SetText(ACCOUNT_SECTION, "Password", value); } }
        public string GroupUsername { get { return GetText(ACCOUNT_SECTION, "GroupUsername", ""); } set { SetText(ACCOUNT_SECTION, "GroupUsername", value); } }
        public string GroupPassword { get { return GetText(ACCOUNT_SECTION, "GroupPassword", ""); } set { SetText(ACCOUNT_SECTION, "GroupPassword", value); } }

        public int CertificateMultiGroupID
        {
            get { return Convert.ToInt32(GetText(ACCOUNT_SECTION, "CertificateMultiGroupID", "0")); }
            set { SetText(ACCOUNT_SECTION, "CertificateMultiGroupID", value.ToString()); }
        }

        /// <summary>
        /// Address of the XSite users request service that contacts are posted to.
        /// </summary>
        public string UsersRequestDomain { get { return GetText(ACCOUNT_SECTION, "UsersRequestDomain", ""); } set { SetText(ACCOUNT_SECTION, "UsersRequestDomain", value); } }

        /// <summary>
        /// The XSites web site the account logs in to (host of the desktop services).
        /// </summary>
        public string WebSite { get { return GetText(ACCOUNT_SECTION, "WebSite", Properties.Settings.Default.Default_WebService_URL); } set { SetText(ACCOUNT_SECTION, "WebSite", value); } }

        public string get_Setting(string strName, string strDefault)
        {
            return GetText(SETTINGS_SECTION, strName, strDefault);
        }

        public void set_Setting(string strName, string strValue)
        {
            SetText(SETTINGS_SECTION, strName, strValue);
        }

        private string GetText(string strSection, string strName, string strDefault)
        {
            XmlNode xmlValueNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + strSection + PATH_SEPERATOR + strName);
            return (xmlValueNode == null) ? strDefault : xmlValueNode.InnerText;
        }

        private void SetText(string strSection, string strName, string strValue)
        {
            XmlNode xmlConfig = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION);
            XmlNode xmlSection = xmlConfig.SelectSingleNode(strSection) ?? xmlConfig.AppendChild(xmlDoc.CreateElement(strSection));
            XmlNode xmlValueNode = xmlSection.SelectSingleNode(strName) ?? xmlSection.AppendChild(xmlDoc.CreateElement(strName));
            xmlValueNode.InnerText = strValue;
            SaveSettings();
        }
    }
}
