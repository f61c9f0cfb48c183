using System;
using System.Security.Cryptography;
using System.Text;

namespace eldefen.Common.Library
{
    /// <summary>
    /// An XML document as the stock pages pass it around (the report's and the order's): its text and the
    /// document's GUID, which ties a review package (XRV) to the report it was made from.
    /// </summary>
    public class XmlDocument : System.Xml.XmlDocument
    {
        /// <summary>The document's XML text.</summary>
        public string Xml
        {
            get { return OuterXml; }
        }

        /// <summary>
        /// The document element's GUID attribute when it has one; else a GUID made from the document's text,
        /// so the same report always gives the same GUID.
        /// </summary>
        public Guid Guid
        {
            get
            {
                string strGuid = DocumentElement == null ? null : DocumentElement.GetAttribute("GUID");
                Guid guid;
                if (!String.IsNullOrEmpty(strGuid) && Guid.TryParse(strGuid, out guid))
                    return guid;
                using (MD5 md5 = MD5.Create())
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(OuterXml)));
            }
        }

        public static XmlDocument GetDocument(string strXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(strXml);
            return doc;
        }
    }
}
