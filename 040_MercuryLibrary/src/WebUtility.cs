using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Mercury.Library
{
    public static class WebUtility
    {
        /// <summary>
        /// True when the server certificate is issued to the designated partner domain (its common
        /// name is strDomainCn or a host under it) and its chain ends in a root issued to one of the
        /// semicolon-separated root domains.
        /// </summary>
        public static bool IsDesignatedPartnerChain(X509Certificate cert, X509Chain chain, string strDomainCn, string strRootDomains)
        {
            if (cert == null || chain == null || chain.ChainElements.Count == 0 || string.IsNullOrEmpty(strRootDomains))
                return false;
            string strCn = new X509Certificate2(cert).GetNameInfo(X509NameType.SimpleName, false) ?? string.Empty;
            if (!IsInDomain(strCn, strDomainCn))
                return false;
            X509Certificate2 root = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
            string strRootCn = root.GetNameInfo(X509NameType.SimpleName, false) ?? string.Empty;
            return strRootDomains.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()).Any(d => d.Length > 0 && IsInDomain(strRootCn, d));
        }

        private static bool IsInDomain(string strName, string strDomain)
        {
            return string.Equals(strName, strDomain, StringComparison.OrdinalIgnoreCase)
                || strName.EndsWith("." + strDomain, StringComparison.OrdinalIgnoreCase);
        }
    }
}
