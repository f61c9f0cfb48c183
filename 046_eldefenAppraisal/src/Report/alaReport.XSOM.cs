using System.IO;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// What 044's XSOM interfaces read from the report they deliver.
    /// </summary>
    public partial class alaReport
    {
        private string m_strPluginXml;

        /// <summary>
        /// The delivery plug-in the report is tied to: the XML of the plug-in element (Code, Name, ...) the report XML
        /// holds under REPORT/XSOMPLUGIN; null when it holds none.
        /// </summary>
        public string PluginXml
        {
            get
            {
                if (m_strPluginXml == null && TemporaryFilePath != null && File.Exists(TemporaryFilePath))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(TemporaryFilePath);
                    XmlNode xPlugin = xDoc.SelectSingleNode("REPORT/XSOMPLUGIN/*");
                    m_strPluginXml = xPlugin == null ? null : xPlugin.OuterXml;
                }
                return m_strPluginXml;
            }
            set { m_strPluginXml = value; }
        }

        /// <summary>The result file the last UAD plug-in run left (deleted after the run).</summary>
        public string UADLastResultFile { get; set; }

        /// <summary>The report file a delivery plug-in is given: the report package.</summary>
        public string getXSOMWorkFileName()
        {
            return FilePath;
        }

        /// <summary>Saves the report and writes a copy of it to the file given.</summary>
        public void saveReport(string strFilePath)
        {
            Save(SaveOptions.None);
            File.Copy(FilePath, strFilePath, true);
        }
    }
}
