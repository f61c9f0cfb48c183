/*
 * Describes each plug-in page for XML storage and design-time editing, and the two page lists.
 * DeliveryPluginController reads these entries to build the pages: it finds the assembly and type,
 * creates the page, and copies the name, button settings and custom properties onto it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Drawing.Imaging;

using Mercury.DeliveryPlugin.Common.Design;


namespace Mercury.DeliveryPlugin.Common.Configuration
{
	[XmlType("Page")]
	public class PluginPageConfiguration
	{
		private int m_index;
		private string m_name;
		private bool m_enabledByDefault;
		private string m_dllPath;
		private string m_dllTypeName;
		private bool m_sendAfterPage;
		private bool m_forceSendAfterPage;
		private ButtonSettings m_buttonSettings;
		private CustomPropertyCollection m_properties;
		private bool m_isOrderPage;

		/// <summary>
		/// Index is written as the Num attribute, and the controller keys its lookups by it. If two
		/// pages share a number, the lookups keep only the last entry's settings, and PageCount
		/// counts the number once.
		/// </summary>
		[Category("Plugin Page")]
		[XmlAttribute("Num")]
		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}

		[Category("Plugin Page")]
		[XmlAttribute]
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		[XmlAttribute]
		[Category("Plugin Page")]
		public bool IsEnabledByDefault
		{
			get { return m_enabledByDefault; }
			set { m_enabledByDefault = value; }
		}

		/// <summary>
		/// Stored as the DllPath element. The controller keeps only the file name and looks for it
		/// next to the plug-in's own assembly; an empty value means that assembly itself.
		/// </summary>
		[XmlElement("DllPath")]
		[Category("Plugin Page")]
		public string AssemblyPath
		{
			get { return m_dllPath; }
			set { m_dllPath = value; }
		}

		/// <summary>
		/// Resolved with GetType(name, true) in the assembly named by AssemblyPath, so an unknown
		/// name throws while the controller is being built.
		/// </summary>
		[Category("Plugin Page")]
		[XmlElement("DllTypeName")]
		public string TypeName
		{
			get { return m_dllTypeName; }
			set { m_dllTypeName = value; }
		}

		[Category("Plugin Page")]
		public bool SendAfterPage
		{
			get { return m_sendAfterPage; }
			set { m_sendAfterPage = value; }
		}

		[Category("Plugin Page")]
		public bool ForceSendAfterPage
		{
			get { return m_forceSendAfterPage; }
			set { m_forceSendAfterPage = value; }
		}

		[Category("Plugin Page")]
		public ButtonSettings ButtonSettings
		{
			get { return m_buttonSettings; }
			set { m_buttonSettings = value; }
		}

		/// <summary>
		/// Each property is applied by name, through reflection, to a page property of primitive or
		/// string type; names that match nothing, and properties of other types, are ignored.
		/// </summary>
		[XmlArrayItem("Properties")]
		[Category("Plugin Page")]
		public CustomPropertyCollection Properties
		{
			get { return m_properties; }
			set { m_properties = value; }
		}

		[Category("Plugin Page")]
		public bool IsOrderPage
		{
			get { return m_isOrderPage; }
			set { m_isOrderPage = value; }
		}
	}

	/// <summary>
	/// Both collections hold the same page type and differ only in their XML type name; each is
	/// edited in the property grid with SizableCollectionEditor.
	/// </summary>
	[XmlType("Pages")]
	[Editor(typeof(SizableCollectionEditor), typeof(UITypeEditor))]
    public class PluginPageConfigurationCollection : List<PluginPageConfiguration> { }

    [XmlType("PrecheckPages")]
    [Editor(typeof(SizableCollectionEditor), typeof(UITypeEditor))]
    public class PluginPrecheckPageConfigurationCollection : List<PluginPageConfiguration> { }
}
