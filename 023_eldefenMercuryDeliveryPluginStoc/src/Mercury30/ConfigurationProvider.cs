using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace eldefen.Mercury.Library.Mercury30
{
    /// <summary>
    /// The stock pages' grid and search configuration, from the Configuration.xml the plug-in's assembly holds:
    /// a named, versioned table of columns (column, header, modifier, visible).
    /// </summary>
    public class ConfigurationProvider
    {
        public static ConfigurationProvider Instance { get; } = new ConfigurationProvider();

        private readonly XDocument m_config;

        private ConfigurationProvider()
        {
            using (var stream = typeof(ConfigurationProvider).Assembly.GetManifestResourceStream("eldefen.Mercury.DeliveryPlugin.StockPages.Configuration.xml"))
                m_config = XDocument.Load(stream);
        }

        /// <summary>The table of that name and version; throws when there is none.</summary>
        public DataTable GetDataTable(string strName, string strVersion)
        {
            XElement table = m_config.Root.Elements("Table").FirstOrDefault(t => (string)t.Attribute("Name") == strName && (string)t.Attribute("Version") == strVersion);
            if (table == null)
                throw new ArgumentException("No configuration table " + strName + " " + strVersion + ".");
            DataTable data = new DataTable(strName);
            foreach (string strColumn in new[] { "column", "header", "modifier", "visible" })
                data.Columns.Add(strColumn);
            foreach (XElement row in table.Elements("Row"))
                data.Rows.Add((string)row.Attribute("column"), (string)row.Attribute("header") ?? "", (string)row.Attribute("modifier") ?? "no", (string)row.Attribute("visible") ?? "yes");
            return data;
        }

        public ResourceInfo GetResourceInfo(string strName, string strVersion)
        {
            return new ResourceInfo(GetDataTable(strName, strVersion));
        }
    }

    /// <summary>A configuration resource: its table of columns.</summary>
    public class ResourceInfo
    {
        public DataTable DataTable { get; private set; }

        public ResourceInfo(DataTable table)
        {
            DataTable = table;
        }
    }
}
