using System;
using System.Xml;

namespace eldefen.Common.Library
{
    /// <summary>XPath case handling and node creation used by the settings readers and writers.</summary>
    public partial class EldefenSettings
    {
        /// <summary>Write time (UTC) of the settings file when it was last loaded or saved.</summary>
        protected DateTime LoadedFileTime
        {
            get { return m_dtModified; }
        }

        /// <summary>
        /// For a case-insensitive lookup each plain element name of the path is matched whatever its
        /// letter case ("//settings/Color" also finds "SETTINGS/COLOR").
        /// </summary>
        protected string ForceCase(string strXPath, bool bCaseSensitive)
        {
            if (bCaseSensitive || strXPath == null)
                return strXPath;
            return System.Text.RegularExpressions.Regex.Replace(strXPath, @"(?<=^|/)([A-Za-z_][\w.\-]*)(?=/|$)",
                m => "*[translate(name(),'abcdefghijklmnopqrstuvwxyz','ABCDEFGHIJKLMNOPQRSTUVWXYZ')='" + m.Value.ToUpperInvariant() + "']");
        }

        /// <summary>Upper- or lower-cases the path to match the case of strSample (mixed case: unchanged).</summary>
        protected static string ForceCase(string strXPath, string strSample)
        {
            if (strXPath == null || string.IsNullOrEmpty(strSample))
                return strXPath;
            if (strSample == strSample.ToUpperInvariant())
                return strXPath.ToUpperInvariant();
            if (strSample == strSample.ToLowerInvariant())
                return strXPath.ToLowerInvariant();
            return strXPath;
        }

        /// <summary>True when the path is the document's root element itself.</summary>
        protected bool DocRooted(string strPath)
        {
            return m_xmlDoc.DocumentElement != null && strPath == m_xmlDoc.DocumentElement.Name;
        }

        /// <summary>Makes each missing element of a '/'-separated path under the root element.</summary>
        protected XmlNode CreateNewSetting(string strPath)
        {
            XmlNode node = m_xmlDoc.DocumentElement;
            foreach (string name in strPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                XmlNode child = node.SelectSingleNode(name);
                if (child == null)
                    child = node.AppendChild(m_xmlDoc.CreateElement(name));
                node = child;
            }
            m_bFileModified = true;
            return node;
        }
    }
}
