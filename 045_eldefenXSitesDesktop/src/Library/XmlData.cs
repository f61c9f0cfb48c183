using System.Data;
using System.IO;
using System.Xml;

namespace eldefen.XSitesDesktop.Library
{
    /// <summary>
    /// Reads the answers of the users request service.
    /// </summary>
    public class XmlData
    {
        /// <summary>
        /// The rows of a &lt;response&gt; as a table (one column per child element); an
        /// &lt;error&gt; answer throws AppException with the service's message.
        /// </summary>
        public DataTable getDataTableFromXml(string strXml)
        {
            XmlDocument oDoc = new XmlDocument();
            oDoc.XmlResolver = null;
            oDoc.LoadXml(strXml);

            XmlNode oError = oDoc.DocumentElement.SelectSingleNode("error");
            if (oError != null)
                throw new AppException(oError.InnerText);

            DataSet ds = new DataSet();
            ds.ReadXml(new XmlNodeReader(oDoc.DocumentElement));
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
    }

    /// <summary>
    /// An error the program reports with its own message.
    /// </summary>
    public class AppException : System.Exception
    {
        public AppException(string strMessage) : base(strMessage) { }
    }
}
