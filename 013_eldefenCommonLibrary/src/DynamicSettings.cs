/*
 * Keeps an XML document and its file path in static fields, which every caller of GetValue in the
 * process shares.
 */
using System.Xml;

namespace eldefen.Common.Library
{
    public static class DynamicSettings
    {
        private static XmlDocument m_xmlDoc;
        private static string m_xmlFile;

        public static string GetValue (ProductInfo.Applications appId, string groupName, string settingName, string defaultValue)
        {
            return null;
        }
    }
}
