using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>Where a delivery writes its log entries.</summary>
    public interface IEnterpriseLogger
    {
        void WriteEntry(string strMessage, string strLevel);
    }

    /// <summary>
    /// The delivery process's log: each entry kept (level and text) and written to the trace.
    /// </summary>
    public partial class DeliveryInitiateReturn : IEnterpriseLogger
    {
        private readonly List<string> m_entries = new List<string>();

        /// <summary>The process's GUID, as the server handed it out.</summary>
        [XmlIgnore]
        public string ProcessGUID { get { return GUID; } }

        [XmlIgnore]
        public IEnterpriseLogger Logger { get { return this; } }

        [XmlIgnore]
        public List<string> Entries { get { return m_entries; } }

        public void WriteEntry(string strMessage, string strLevel)
        {
            string strEntry = String.Format("{0} [{1}] {2}", DateTime.Now.ToString("s"), strLevel, strMessage);
            lock (m_entries)
                m_entries.Add(strEntry);
            Trace.WriteLine(strEntry);
        }
    }

    /// <summary>The delivery settings the program's configuration gives.</summary>
    public static class Properties
    {
        /// <summary>
        /// The file under %APPDATA%\Eldefen\Mercury that holds the SMTP servers (appSettings
        /// "SettingsFile"); empty means mercury.xml.
        /// </summary>
        public static string SettingsFile
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["SettingsFile"]; }
        }
    }
}
