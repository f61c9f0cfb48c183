using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace eldefen.Common.Library
{
    /// <summary>
    /// The settings of a delivery plug-in (037's PluginSettings): one settings file per level, values
    /// under a '/'-separated path below the settings node.
    /// </summary>
    public partial class EldefenSettings
    {
        /// <summary>The level a plug-in's settings are kept at (037's PluginSettingsLevel, same numbers).</summary>
        public enum PluginSettingsLevel
        {
            Common = 0,
            Application = 1,
            User = 2
        }

        /// <summary>The settings file of the level: CommonSettings.xml, eldefen_settings.xml or the user's Settings.xml.</summary>
        public EldefenSettings(PluginSettingsLevel level)
            : this("settings", level == PluginSettingsLevel.Common ? SettingsMode.Common
                : level == PluginSettingsLevel.Application ? SettingsMode.Application : SettingsMode.User)
        {
        }

        /// <summary>Joins path parts with one '/' between them; empty parts are left out.</summary>
        public static string CombineXPath(params string[] astrParts)
        {
            var parts = new System.Collections.Generic.List<string>();
            foreach (string strPart in astrParts)
                if (!String.IsNullOrEmpty(strPart) && strPart.Trim('/').Length > 0)
                    parts.Add(strPart.Trim('/'));
            return String.Join("/", parts);
        }

        public void Save()
        {
            SaveSettings();
        }

        /// <summary>The value at the path, converted to the type; the default when there is none.</summary>
        public TValue GetValue<TValue>(string strXPath, TValue defaultValue) where TValue : IConvertible
        {
            string strValue = GetValue(strXPath, (string)null);
            return strValue == null ? defaultValue : (TValue)Convert.ChangeType(strValue, typeof(TValue), CultureInfo.InvariantCulture);
        }

        /// <summary>This settings file, written by path.</summary>
        public XmlDRSettings XmlDRSettingsFile
        {
            get { return new XmlDRSettings(this); }
        }

        /// <summary>Sets the value at a '/'-separated path below the settings node, making the elements it lacks.</summary>
        internal void SetPathValue(string strXPath, string strValue, bool bCaseSensitive)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode node = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                foreach (string strName in strXPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    XmlNode child = null;
                    foreach (XmlNode candidate in node.ChildNodes)
                        if (candidate is XmlElement && String.Compare(candidate.Name, strName, !bCaseSensitive, CultureInfo.InvariantCulture) == 0)
                        {
                            child = candidate;
                            break;
                        }
                    node = child ?? node.AppendChild(m_xmlDoc.CreateElement(strName));
                }
                node.InnerText = strValue;
            });
            m_bFileModified = true;
        }
    }

    /// <summary>Where an XML document of the data repository comes from.</summary>
    public static class XmlDataRepository
    {
        public enum DataSourceType
        {
            File
        }
    }

    /// <summary>
    /// An XML settings document: a settings file written by path (EldefenSettings.XmlDRSettingsFile),
    /// and the loading of a settings document from its source.
    /// </summary>
    public class XmlDRSettings
    {
        private readonly EldefenSettings m_settings;

        internal XmlDRSettings(EldefenSettings settings)
        {
            m_settings = settings;
        }

        public void SetValue<TValue>(string strXPath, TValue value, bool bCaseSensitive) where TValue : IConvertible
        {
            m_settings.SetPathValue(strXPath, value == null ? "" : value.ToString(CultureInfo.InvariantCulture), bCaseSensitive);
        }

        public void RemoveValue(string strXPath, bool bCaseSensitive)
        {
            m_settings.RemoveSetting(strXPath, bCaseSensitive);
        }

        /// <summary>Loads the document from its source; false when there is none or it is no XML.</summary>
        public static bool GetXmlDoc(string strPath, XmlDataRepository.DataSourceType sourceType, ref XmlDocument doc)
        {
            if (!File.Exists(strPath))
                return false;
            try
            {
                var loaded = new XmlDocument();
                loaded.Load(strPath);
                doc = loaded;
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
