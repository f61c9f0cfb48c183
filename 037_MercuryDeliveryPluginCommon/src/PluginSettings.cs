/*
 * Reads and writes one delivery plug-in's values in the shared Eldefen settings store. Every
 * sub-node name is combined into an XPath under MERCURY/DELIVERYPLUGINS/ and the plug-in code, so
 * plug-ins with different codes keep separate values. Reads go through the EldefenSettings object,
 * and writes and removals go through its XmlDRSettingsFile. Save writes the store.
 */
using System;
using eldefen.Common.Library;

namespace Mercury.DeliveryPlugin.Common
{
    public class PluginSettings
    {
        #region Fields

        private const string PluginXPathBase = "MERCURY/DELIVERYPLUGINS/";

        private string m_strPluginCode;
        private string m_strPluginXPath;

        private EldefenSettings m_settings;

        #endregion Fields

        #region Constructors

        public PluginSettings(string strPluginCode, PluginSettingsLevel pluginSettingsLevel)
        {
            m_strPluginCode = strPluginCode;
            // The plug-in's node path is built once here, and every accessor appends its sub-node
            // to it.
            m_strPluginXPath = EldefenSettings.CombineXPath(PluginXPathBase, m_strPluginCode);

            // The local settings level is cast to the EldefenSettings enum, so the two enums must
            // have matching underlying values.
            m_settings = new EldefenSettings(
                (EldefenSettings.PluginSettingsLevel)pluginSettingsLevel);
        }

        #endregion Constructors

        #region Functions

        public void Save()
        {
            m_settings.Save();
        }

        public void SetValue<TValue>(string strSubNode, TValue value, bool bCaseSensitive = true) where TValue : IConvertible
        {
            string strXPath = EldefenSettings.CombineXPath(
                m_strPluginXPath,
                strSubNode
                );

            m_settings.XmlDRSettingsFile.SetValue<TValue>(strXPath, value, bCaseSensitive);
        }

        public string GetValue(string strSubNode, string strDefaultValue = null, bool bCaseSensitive = true)
        {
            string strXPath = EldefenSettings.CombineXPath(
                m_strPluginXPath,
                strSubNode
                );

            return m_settings.GetValue(strXPath, strDefaultValue);
        }

        /// <summary>
        /// The typed read passes defaultValue as the fallback for a missing node. For bool, the
        /// default is false.
        /// </summary>
        public TValue GetValue<TValue>(string strSubNode, TValue defaultValue = default(TValue), bool bCaseSensitive = true) where TValue : IConvertible
        {
            string strXPath = EldefenSettings.CombineXPath(
                m_strPluginXPath,
                strSubNode
                );
            
            return m_settings.GetValue<TValue>(strXPath, defaultValue);
        }

        public void RemoveValue(string strSubNode, bool bCaseSensitive = true)
        {
            string strXPath = EldefenSettings.CombineXPath(
                m_strPluginXPath,
                strSubNode
                );

            m_settings.XmlDRSettingsFile.RemoveValue(strXPath, bCaseSensitive);
        }

        #endregion Functions
    }
}
