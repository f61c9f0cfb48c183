using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	internal partial class clsSettings
	{
		/// <summary>
		/// The chat options (the names in ctlSettingsOptionsPage), read from the ChatSettings
		/// section; a missing option reads as null.
		/// </summary>
		public OptionValues Options
		{
			get { return new OptionValues(m_oXSDSettings); }
		}

		public class OptionValues
		{
			private readonly XSDSettings m_oSettings;

			internal OptionValues(XSDSettings oSettings)
			{
				m_oSettings = oSettings;
			}

			public string this[string strName]
			{
				get { return m_oSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, strName); }
				set { m_oSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, strName, value); }
			}
		}
	}
}
