/*
 * Holds the list of plug-ins read from an XML file in the parent folder of the delivery process
 * path, and offers lookups and filters over that list. Load reads the whole file as text, turns it
 * into an object through XmlLoader, then gives each plug-in the file's absolute path. Save writes
 * the object back through XmlSaver. The static helpers load from the default path and return null
 * instead of throwing when the file is absent. Setting MismoDestinationOnly pushes the value onto
 * every plug-in already in the list.
 */
namespace Mercury.DeliveryPlugin.Common.Configuration
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Xml.Serialization;


	using RenraNor.Xml;

	using Mercury.DeliveryPlugin.Common.Design;

	public class AvailablePluginConfiguration : ISavable
	{
		public const string FileName   = "AvailablePlugins.xml";
		/// <summary>
		/// Backing field for MismoDestinationOnly; the setter copies it onto the plug-ins only at
		/// the moment it is set.
		/// </summary>
		private bool        mismoDstOnly;

		[Category("Available Plugin Configuration"), XmlArray("AvailablePlugins")]
		public AvailablePluginCollection Plugins { get; set; }

		[Category("Available Plugin Configuration")]
		public DateTime? LastUpdated { get; set; }

		
		[Category("Available Plugin Configuration")]
		public int CoreLibraryUpdate { get; set; }

		[Category("Available Plugin Configuration")]
		public int CoreLibraryRequiredMercuryDesktopUpdate { get; set; }

		/// <summary>
		/// Hidden from the property grid and from designer code generation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]  
		[Browsable(false)]  
		public int EntityID
		{
			get;
			set;
		}

		public static string AvailablePluginsXmlPath
		{
			get
			{
				// Takes the folder above DeliveryProcessPath, so a path of C:\A\B\run gives
				// C:\A\B, and creates that folder if it is missing.
				string folderLocalPath = Directory.GetParent( PluginConfiguration.DeliveryProcessPath ).FullName;

				if (!Directory.Exists( folderLocalPath ))
				{
					Directory.CreateDirectory( folderLocalPath );
				}

				// Joins the folder and the name with a backslash, giving a Windows-style path.
				return folderLocalPath + @"\AvailablePlugins.xml";
			}
		}

		public bool MismoDestinationOnly
		{
			get
			{
				return this.mismoDstOnly;
			}

			set
			{
				this.mismoDstOnly = value;

				// Plug-ins added after this setter runs keep their own value.
				foreach (AvailablePlugin availablePlugin in this.Plugins)
				{
					availablePlugin.MismoDestinationOnly = value;
				}
			}
		}

		public AvailablePlugin FindPluginByPackageName
			(
				string strPackageName
			)
		{
			// Ordinal string equality; the first match wins, and null comes back when nothing
			// matches.
			return this.Plugins.FirstOrDefault(p => p.PackageVersionMerged == strPackageName);
		}

		public AvailablePlugin FindPluginByCode
		(
			string strPluginCode
		)
		{
			return this.Plugins.FirstOrDefault(p => p.PluginCode == strPluginCode);
		}

		public AvailablePlugin FindPluginByProductCode
		(
			string strProductCode
		)
		{
			// Splits CompanyProducts on commas and needs an exact entry match, so "A,B" matches
			// "B" but "A, B" does not, because the entry is " B".
			return this.Plugins.FirstOrDefault(p => p.CompanyProducts.Split(',').Contains(strProductCode));
		}

		public AvailablePlugin FindPluginById
		(
			int nPluginId
		)
		{
			return this.Plugins.FirstOrDefault(p => p.PluginId == nPluginId);
		}

		/// <summary>The default delivery (IsDefault) among the plug-ins of AvailablePluginsXmlPath; null when none.</summary>
		public static AvailablePlugin GetDefaultAvailablePlugin()
		{
			AvailablePluginConfiguration apc = Load(false);
			return apc == null ? null : apc.Plugins.FirstOrDefault(p => p.IsDefaultDeliveryPlugin);
		}

		/// <summary>The plug-ins of AvailablePluginsXmlPath, which the orders view lists to deliver or export through; null without the file.</summary>
		public static List<AvailablePlugin> GetAvailableExportPlugins()
		{
			AvailablePluginConfiguration apc = Load(false);
			return apc == null ? null : apc.Plugins.ToList();
		}

		public List<AvailablePlugin> GetSourcePlugins()
		{
			return this.Plugins.Where(p => p.SendExportEnabled).ToList();
		}

		public List<AvailablePlugin> GetDestinationPlugins()
		{
			return this.Plugins.Where(p => p.ImportOptionSelected).ToList();
		}

		public AvailablePluginConfiguration()
		{
			this.Plugins = new AvailablePluginCollection();
		}

		public static AvailablePluginConfiguration Load(bool throwIfNotFound = true)
		{
			return Load(AvailablePluginsXmlPath, throwIfNotFound);
		}

		public static AvailablePluginConfiguration Load(string strFilePath, bool throwIfNotFound = true)
		{
			// When the file is missing and throwIfNotFound is true, execution goes on and
			// File.OpenText throws FileNotFoundException.
			if (!File.Exists(strFilePath) && !throwIfNotFound)
				return null;

			string xml;
			using (StreamReader srReader = File.OpenText(strFilePath))
			{
				xml = srReader.ReadToEnd();
			}

			AvailablePluginConfiguration apc = LoadXml(xml);
			// Each plug-in records the absolute path of the file it came from, so a relative
			// strFilePath is resolved against the current directory.
			apc.Plugins.ForEach(p => p.AvailablePluginsPath = Path.GetFullPath(strFilePath));
			return apc;
		}

		public static AvailablePluginConfiguration LoadXml(string strXml)
		{
			return XmlLoader.Deserialize<AvailablePluginConfiguration>(strXml);
		}

		public void Save(string strFilePath)
		{
			XmlSaver.Serialize(this, strFilePath);
		}
	}
}
