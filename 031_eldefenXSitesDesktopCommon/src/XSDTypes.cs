// Types of the XSites account: the kind of an
// XSite, the certificate mode of the contact service, the Passport product IDs and the account
// levels the upgrade form reports.
namespace eldefen.XSitesDesktop.Common
{
    public enum XSiteType
    {
        Unknown = 0,
        Web = 1,
        Server = 2,
        Server_x64 = 3
    }

    /// <summary>
    /// User: the contact service is called with the user's own login; Group: with the group's.
    /// </summary>
    public enum CERTMODE
    {
        User = 0,
        Group = 1
    }

    public enum XSDPassportProducts
    {
        XSitesDesktop = 1
    }

    public enum AWSAccountLevel
    {
        Unknown = 0,
        Trial = 1,
        Standard = 2
    }
}
