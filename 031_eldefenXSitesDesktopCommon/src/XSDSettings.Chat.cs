/*
 * Reads and writes text values under the configuration section of the settings XML, addressed by a
 * parent node, an optional sub-parent and a value name. GetValue finds the node through the path
 * ChatValuePath builds and returns null if it is missing. SetValue walks the same path from the
 * root, creating any missing elements, then sets the text and saves.
 */
using System.Xml;

namespace eldefen.XSitesDesktop.Common
{
    public partial class XSDSettings
    {
        /// <summary>
        /// The text of Configuration/{strParentNode}[/{strSubParentNode}]/{strValueName}, or null
        /// when it is missing (the Chat plug-in's settings read this way).
        /// </summary>
        public string GetValue(string strParentNode, string strSubParentNode, string strValueName)
        {
            XmlNode xmlValueNode = GetNode(ChatValuePath(strParentNode, strSubParentNode) + PATH_SEPERATOR + strValueName);
            return xmlValueNode == null ? null : xmlValueNode.InnerText;
        }

        /// <summary>
        /// Writes strValue to Configuration/{strParentNode}[/{strSubParentNode}]/{strValueName},
        /// creating the sections, and saves the file.
        /// </summary>
        public void SetValue(string strParentNode, string strSubParentNode, string strValueName, string strValue)
        {
            XmlNode xmlNode = GetNode(PARENT_NODE);
            // Each '/'-separated segment is looked up under the current node and appended if
            // absent, so a first write creates the whole branch.
            foreach (string strName in (CONFIGURATION_SECTION + PATH_SEPERATOR + strParentNode + (string.IsNullOrEmpty(strSubParentNode) ? "" : PATH_SEPERATOR + strSubParentNode) + PATH_SEPERATOR + strValueName).Split('/'))
                xmlNode = xmlNode.SelectSingleNode(strName) ?? xmlNode.AppendChild(xmlDoc.CreateElement(strName));
            xmlNode.InnerText = strValue;
            // Every SetValue saves at once, so several calls mean several saves.
            SaveSettings();
        }

        private static string ChatValuePath(string strParentNode, string strSubParentNode)
        {
            string strPath = PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + strParentNode;
            // A null or empty sub-parent drops that level, so the value sits directly under the
            // parent section.
            return string.IsNullOrEmpty(strSubParentNode) ? strPath : strPath + PATH_SEPERATOR + strSubParentNode;
        }
    }
}
