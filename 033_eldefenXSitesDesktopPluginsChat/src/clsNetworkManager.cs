using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// Posts form parameters to a page of the suite's servers and returns what it answers.
    /// </summary>
    internal class clsNetworkManager
    {
        private readonly string m_strURL;

        public clsNetworkManager(string strURL)
        {
            m_strURL = strURL;
            TimeOut = 30000;
            Parameters = new NameValueCollection();
        }

        /// <summary>Milliseconds the request may take.</summary>
        public int TimeOut { get; set; }

        public NameValueCollection Parameters { get; set; }

        /// <summary>This machine's name.</summary>
        public static string ComputerName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>This machine's first IPv4 address ("127.0.0.1" when it has none).</summary>
        public static string IP
        {
            get
            {
                foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        return ip.ToString();
                return IPAddress.Loopback.ToString();
            }
        }

        /// <summary>Posts the parameters and returns the page's text; throws WebException on failure.</summary>
        public string RequestPage()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string strKey in Parameters.AllKeys)
            {
                if (sb.Length > 0)
                    sb.Append('&');
                sb.Append(Uri.EscapeDataString(strKey)).Append('=').Append(Uri.EscapeDataString(Parameters[strKey] ?? ""));
            }
            byte[] data = Encoding.UTF8.GetBytes(sb.ToString());

            Uri uri;
            if (!Uri.TryCreate(m_strURL, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                throw new WebException("Not a web address: " + m_strURL);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.Timeout = TimeOut;
            req.ReadWriteTimeout = TimeOut;
            req.ContentLength = data.Length;
            using (Stream s = req.GetRequestStream())
                s.Write(data, 0, data.Length);
            using (WebResponse resp = req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream()))
                return r.ReadToEnd();
        }

        /// <summary>
        /// The page's answer as an XML document, or null when the page cannot be reached or does
        /// not answer XML.
        /// </summary>
        public XmlDocWrapper RequestPageErrorCorrected()
        {
            try
            {
                return new XmlDocWrapper(RequestPage());
            }
            catch (Exception ex) when (ex is WebException || ex is XmlException || ex is UriFormatException || ex is NotSupportedException || ex is IOException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// An XML answer read by paths: GetElementValue* read the child element strName of the node at
    /// strPath, GetAttributeValue* its attribute.
    /// </summary>
    internal class XmlDocWrapper
    {
        protected readonly XmlDocument m_oDoc = new XmlDocument();
        private readonly object m_oSync = new object();

        public XmlDocWrapper(string strXml)
        {
            m_oDoc.XmlResolver = null;
            m_oDoc.LoadXml(strXml);
        }

        /// <summary>Held while several values are read together.</summary>
        public object ReaderSyncRoot
        {
            get { return m_oSync; }
        }

        public XmlNode GetFirstNodeValueByNode(string strPath)
        {
            return m_oDoc.SelectSingleNode(strPath);
        }

        /// <summary>The text of the first node at the path, "" when there is none.</summary>
        public string GetFirstNodeValue(string strPath)
        {
            XmlNode node = m_oDoc.SelectSingleNode(strPath);
            return node == null ? "" : node.InnerText;
        }

        private string Element(string strPath, string strName)
        {
            XmlNode node = m_oDoc.SelectSingleNode(strPath + "/" + strName);
            return node == null ? null : node.InnerText.Trim();
        }

        /// <summary>True for "true", "1" or "yes" in any case.</summary>
        public bool GetElementValueBoolEx(string strPath, string strName)
        {
            string strValue = Element(strPath, strName);
            return strValue != null && (strValue.Equals("true", StringComparison.OrdinalIgnoreCase) || strValue == "1" || strValue.Equals("yes", StringComparison.OrdinalIgnoreCase));
        }

        public bool GetElementValueBool(string strPath, string strName, bool bDefault)
        {
            bool bValue;
            return bool.TryParse(Element(strPath, strName), out bValue) ? bValue : bDefault;
        }

        public int GetElementValueInt(string strPath, string strName)
        {
            int nValue;
            return int.TryParse(Element(strPath, strName), out nValue) ? nValue : 0;
        }

        public DateTime GetElementValueDateTime(string strPath, string strName)
        {
            DateTime dtValue;
            return DateTime.TryParse(Element(strPath, strName), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtValue) ? dtValue : DateTime.MinValue;
        }

        public decimal GetElementValueDecimal(string strPath, string strName, decimal decDefault)
        {
            decimal decValue;
            return decimal.TryParse(Element(strPath, strName), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decValue) ? decValue : decDefault;
        }

        /// <summary>True when the attribute at the path reads "true" or "1".</summary>
        public bool GetAttributeValueBool(string strPath, string strAttribute)
        {
            XmlElement el = m_oDoc.SelectSingleNode(strPath) as XmlElement;
            if (el == null || !el.HasAttribute(strAttribute))
                return false;
            string strValue = el.GetAttribute(strAttribute);
            return strValue.Equals("true", StringComparison.OrdinalIgnoreCase) || strValue == "1";
        }
    }

    /// <summary>An XML answer given as text.</summary>
    internal class clsXMLDoc : XmlDocWrapper
    {
        public clsXMLDoc(string strXml) : base(strXml) { }
    }

    internal static class NetUtilities
    {
        /// <summary>True when a network other than loopback is up.</summary>
        public static bool InternetIsConnected()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }
    }

    internal static class clsConvert
    {
        /// <summary>
        /// A version "major.minor.build.revision" as one number, major * 1000000 + minor * 10000 +
        /// build * 100 + revision: "1.0.0.55" gives 1000055.
        /// </summary>
        public static double VersionToDouble(string strVersion)
        {
            double[] factors = { 1000000, 10000, 100, 1 };
            double dValue = 0;
            string[] parts = (strVersion ?? "").Split('.');
            for (int i = 0; i < factors.Length && i < parts.Length; i++)
            {
                int n;
                if (int.TryParse(parts[i], out n))
                    dValue += n * factors[i];
            }
            return dValue;
        }
    }

    internal static class clsUtilities
    {
        /// <summary>"Name, Title" gives "Name".</summary>
        public static string GetFullNameFromFullName(string strFullName)
        {
            int i = (strFullName ?? "").IndexOf(',');
            return i < 0 ? (strFullName ?? "") : strFullName.Substring(0, i).Trim();
        }

        /// <summary>"Name, Title" gives "Title" ("" when there is no title).</summary>
        public static string GetFullTitleFromFullName(string strFullName)
        {
            int i = (strFullName ?? "").IndexOf(',');
            return i < 0 ? "" : strFullName.Substring(i + 1).Trim();
        }
    }
}
