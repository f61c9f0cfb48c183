using System.IO;
using System.Net;
using System.Text;

namespace eldefen.XSitesDesktop.Library
{
    /// <summary>
    /// Client of the XSite users request service (clsContacts posts
    /// contacts through it): postRequest sends the request fragment as
    /// &lt;request action="..."&gt;...&lt;/request&gt; to the service address and returns its answer.
    /// </summary>
    public class WebRequest
    {
        private readonly string m_strDomain;

        public WebRequest(string strDomain)
        {
            m_strDomain = strDomain;
        }

        public string postRequest(string strAction, string strRequest)
        {
            using (WebClient oClient = new WebClient())
            {
                oClient.Encoding = Encoding.UTF8;
                oClient.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                return oClient.UploadString(m_strDomain, "POST", "<request action=\"" + System.Security.SecurityElement.Escape(strAction) + "\">" + strRequest + "</request>");
            }
        }
    }
}
