using System;
using System.IO;
using System.Xml;

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// The XML-file settings base XSDSettings is written against (GetNode, CreateXMLFile, xmlDoc,
    /// the current node, FilesDir/ImagesDir). eldefen.Common.Library.UserSettings (013) is the
    /// node-based settings of the other products and has none of these members, so this one
    /// stands in this namespace, where XSDSettings finds it first.
    /// </summary>
    public class UserSettings
    {
        public const string PATH_SEPERATOR = "/";
        public const string CONFIGURATION_SECTION = "Configuration";

        protected XmlDocument xmlDoc;
        protected XmlNode xmlNodeRoot;
        protected XmlNode xmlCurrentNode;
        protected string m_strFile;

        public UserSettings(string strCurrentNode, string strFile)
        {
            m_strFile = strFile;
        }

        /// <summary>
        /// Loads strFile, or starts a document rooted at strRootNode with its Configuration/Root
        /// section when the file is missing or unreadable.
        /// </summary>
        protected void CreateXMLFile(string strRootNode, string strFile)
        {
            m_strFile = strFile;
            xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                if (File.Exists(strFile))
                    xmlDoc.Load(strFile);
            }
            catch (XmlException)
            {
                xmlDoc = new XmlDocument();
            }

            if (xmlDoc.DocumentElement == null)
                xmlDoc.AppendChild(xmlDoc.CreateElement(strRootNode));
            xmlNodeRoot = xmlDoc.DocumentElement;

            XmlNode xmlConfig = xmlNodeRoot.SelectSingleNode(CONFIGURATION_SECTION) ?? xmlNodeRoot.AppendChild(xmlDoc.CreateElement(CONFIGURATION_SECTION));
            if (xmlConfig.SelectSingleNode("Root") == null)
                xmlConfig.AppendChild(xmlDoc.CreateElement("Root"));
            xmlCurrentNode = xmlNodeRoot;
        }

        /// <summary>
        /// The node at strPath (from the document, e.g. XSITESDESKTOP/Configuration/Root), or null.
        /// </summary>
        protected XmlNode GetNode(string strPath)
        {
            return xmlDoc.SelectSingleNode(strPath);
        }

        public virtual string FilesDir { get; set; }

        public virtual string ImagesDir { get; set; }

        /// <summary>
        /// Writes the document to its file, creating the folder.
        /// </summary>
        public virtual void SaveSettings()
        {
            string strDir = Path.GetDirectoryName(Path.GetFullPath(m_strFile));
            if (!Directory.Exists(strDir))
                Directory.CreateDirectory(strDir);
            xmlDoc.Save(m_strFile);
        }
    }

    internal static class SystemSupport
    {
        /// <summary>
        /// The shared data folder of the suite (CommonApplicationData\eldefen).
        /// </summary>
        internal static string GetUniversaDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "eldefen");
        }
    }

    internal static class XMLHelper
    {
        internal static void CreateAttributeInNode(XmlDocument xmlDoc, XmlNode xmlNode, string strName, string strValue)
        {
            XmlAttribute xmlAttr = xmlDoc.CreateAttribute(strName);
            xmlAttr.Value = strValue;
            xmlNode.Attributes.Append(xmlAttr);
        }
    }

    /// <summary>
    /// Error log of the XSites desktop (the toasts report through it): a line on the trace.
    /// </summary>
    internal static class Common
    {
        internal static void LogError(string strMessage)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now + " " + strMessage);
        }
    }
}

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// Window message numbers the toasts filter on.
    /// </summary>
    internal static class Win32
    {
        internal const int WM_LBUTTONDOWN = 0x0201;
    }

    /// <summary>
    /// The glass bar of the message box (eldefen.Common.Controls holds no renderer): a vertical
    /// gradient over the top half and the end colour below.
    /// </summary>
    internal static class GlassRenderer
    {
        internal static void RenderGlassBar(System.Drawing.Graphics g, System.Drawing.Rectangle rc, System.Drawing.Color clrStart, System.Drawing.Color clrEnd)
        {
            using (System.Drawing.Drawing2D.LinearGradientBrush br = new System.Drawing.Drawing2D.LinearGradientBrush(rc, clrStart, clrEnd, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                g.FillRectangle(br, rc);
        }
    }
}
