using System.Windows.Forms;
using System.Xml;
using eldefen.Common.Controls;
using eldefen.Common.PluginLib;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Appraiser
{
    /// <summary>
    /// Shows the dashboard page the Dashboard service sends (HTML in an XML document) in place of
    /// the dashboard's own labels.
    /// </summary>
    public class ShowHtml : UserControl
    {
        private readonly alaHtmlLabel m_lblHtml;

        public ShowHtml()
        {
            m_lblHtml = new alaHtmlLabel();
            m_lblHtml.Dock = DockStyle.Fill;
            Controls.Add(m_lblHtml);
        }

        public IShell Shell { get; set; }
        public UserData UserData { get; set; }

        /// <summary>The page shown, as plain text.</summary>
        public string PlainText { get { return m_lblHtml.PlainText; } }

        public void ShowXML(XmlDocument xmlDoc)
        {
            m_lblHtml.Text = xmlDoc.DocumentElement.OuterXml;
        }
    }
}
