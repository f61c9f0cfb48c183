using System;
using System.IO;
using System.Xml.Serialization;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>
    /// Where an available plug-in lies: beside the AvailablePlugins.xml it was read from, each
    /// plug-in in a folder named by its code: {Code}\{PackageName}.xml (its PluginConfiguration) and
    /// {Code}\bin\{PackageName}.dll (its pages and controller).
    /// </summary>
    public partial class AvailablePlugin
    {
        /// <summary>The AvailablePlugins.xml this plug-in was read from (set by AvailablePluginConfiguration.Load).</summary>
        [XmlIgnore]
        public string AvailablePluginsPath { get; set; }

        public string PluginCode { get { return Code; } }

        public string CompanyProducts { get { return ProductCode ?? String.Empty; } }

        public bool SendExportEnabled { get { return Type == AvailablePluginType.Source; } }

        public bool ImportOptionSelected { get { return Type == AvailablePluginType.Destination; } }

        public bool MismoDestinationOnly { get; set; }

        public string PackageVersionMerged { get { return PackageName; } }

        /// <summary>The folder holding the packages (that of AvailablePlugins.xml).</summary>
        public string PluginPath { get { return Path.GetDirectoryName(AvailablePluginsPath); } }

        public string PackageConfig { get { return PackageName + ".xml"; } }

        /// <summary>The plug-in's assembly, relative to the folder of AvailablePlugins.xml.</summary>
        public string AssemblyPath { get { return Path.Combine(PluginCode, "bin", PackageName + ".dll"); } }
    }
}

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// A destination's own delivery settings: the Settings element of its AvailablePlugin entry
    /// (for an e-mail destination &lt;mailTo cc="" user="" encPassword=""/&gt;) and, for an external
    /// destination, its ExternalDestination's ExternalId.
    /// </summary>
    public class AvailablePluginConfig
    {
        public XmlNode Settings { get; private set; }
        public ExternalDestinationConfig ExternalDestination { get; private set; }
        /// <summary>The plug-in's summary for the destination list (its Description attribute).</summary>
        public string Description { get; private set; }
        /// <summary>The orders view's menus (041): the plug-in's Deliver entry (MenuName), Export entry (ExportLabel),
        /// whether it is the default delivery (IsDefault) and the vendor software it needs (RequirePluginSoftware, ids by commas).</summary>
        public string MenuName { get; private set; }
        public string ExportLabel { get; private set; }
        public bool IsDefault { get; private set; }
        public string RequirePluginSoftware { get; private set; }

        public static AvailablePluginConfig FromElement(XElement pluginElement)
        {
            XmlDocument document = new XmlDocument();
            XElement settings = pluginElement.Element("Settings") ?? new XElement("Settings");
            document.LoadXml(settings.ToString());
            XElement external = pluginElement.Element("ExternalDestination");
            return new AvailablePluginConfig
            {
                Settings = document.DocumentElement,
                Description = (string)pluginElement.Attribute("Description") ?? String.Empty,
                MenuName = (string)pluginElement.Attribute("MenuName"),
                ExportLabel = (string)pluginElement.Attribute("ExportLabel"),
                IsDefault = (bool?)pluginElement.Attribute("IsDefault") ?? false,
                RequirePluginSoftware = (string)pluginElement.Attribute("RequirePluginSoftware") ?? String.Empty,
                ExternalDestination = new ExternalDestinationConfig
                {
                    ExternalId = new ConfigValue { Value = external == null ? String.Empty : (string)external.Attribute("ExternalId") ?? String.Empty }
                }
            };
        }
    }

    public class ExternalDestinationConfig
    {
        public ConfigValue ExternalId { get; set; }
    }

    public class ConfigValue
    {
        public string Value { get; set; }
    }

    public partial class AvailablePlugin
    {
        [XmlIgnore]
        public AvailablePluginConfig Config { get; private set; }
    }
}
