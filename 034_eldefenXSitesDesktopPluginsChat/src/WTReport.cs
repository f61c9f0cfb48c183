/*
 * Defines an immutable report record for COM clients with a file name, a description and a numeric
 * ID, all set once in the constructor. ChatManager creates one for each report in a folder
 * response.
 */
namespace eldefen.XSitesDesktop.Plugins.Chat
{
    [System.Runtime.InteropServices.GuidAttribute("D0859FEE-FC3D-4d7c-BEB9-DFFBA43118D8")]
    public interface IWTReport
    {
        string Filename
        {
            get;
        }

        string Descrip
        {
            get;
        }

        int ReportID
        {
            get;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("31DF43EC-348A-4231-B62C-5D7427041FDC")]
    [System.Runtime.InteropServices.ProgId("eldefen.XSitesDesktop.Plugins.Chat.WTReport")]
    public class WTReport : IWTReport
    {
        private string m_strFilename;
        private string m_strDescrip;
        private int m_nReportID;

        /// <summary>
        /// Takes the file name first and the ID last, the order ChatManager passes them; the two
        /// string parameters could be swapped without any error.
        /// </summary>
        public WTReport(string strFilename, string strDescrip, int nReportID)
        {
            this.m_strFilename = strFilename;
            this.m_strDescrip = strDescrip;
            this.m_nReportID = nReportID;
        }

        public string Filename
        {
            get { return m_strFilename; }
        }

        public string Descrip
        {
            get { return m_strDescrip; }
        }

        public int ReportID
        {
            get { return m_nReportID; }
        }
    }
}
