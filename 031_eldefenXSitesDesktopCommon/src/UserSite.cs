using System;
using System.Xml;

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// One XSite of the user's account, as the Account service lists it (a site element with
    /// id, domain, name, type and expires children).
    /// </summary>
    public class UserSite
    {
        public int SiteID;
        public string Domain;
        public string Name;
        public XSiteType XSiteType;
        public DateTime Expires;

        public UserSite() { }

        internal UserSite(XmlNode xmlSite)
        {
            SiteID = Convert.ToInt32(xmlSite.SelectSingleNode("id").InnerText);
            Domain = xmlSite.SelectSingleNode("domain").InnerText;
            Name = xmlSite.SelectSingleNode("name").InnerText;
            XSiteType = (XSiteType)Enum.Parse(typeof(XSiteType), xmlSite.SelectSingleNode("type").InnerText, true);
            Expires = XmlConvert.ToDateTime(xmlSite.SelectSingleNode("expires").InnerText, XmlDateTimeSerializationMode.Local);
        }
    }
}
