using System;
using System.Xml;

namespace eldefen.MapWiz
{
	/// <summary>The members of PostalInfoItem that the property classes call and PostalInfoItem.cs lacks.</summary>
	public partial class PostalInfoItem
	{
		/// <summary>An item whose Insert flag is set goes into the report ("primary").</summary>
		public bool m_Primary { get { return Insert; } }

		/// <summary>The item's value as saved: the scrubbed value, else the one entered.</summary>
		public string m_Addr { get { return string.IsNullOrEmpty(ScrubbedInfo) ? EnteredInfo : ScrubbedInfo; } }

		/// <summary>Set when the USPS answer is split into a street line and a ZIP+4 line; null otherwise.</summary>
		public string m_PrimaryAddr;
		public string m_SecondAddr;

		public PostalInfoItem(bool bInsert, string strName, string strEntered, string strScrubbed, string strPropertyCaption)
			: this(bInsert, strName, strEntered, strScrubbed, strPropertyCaption, 0)
		{
		}

		/// <summary>Writes the item as a postal-item element (name, entered, scrubbed, insert).</summary>
		public void SaveXml(XmlNode nodeParent)
		{
			XmlElement oItem = (XmlElement)nodeParent.AppendChild(nodeParent.OwnerDocument.CreateElement("postal-item"));
			oItem.SetAttribute("name", Name ?? "");
			oItem.SetAttribute("entered", EnteredInfo ?? "");
			oItem.SetAttribute("scrubbed", ScrubbedInfo ?? "");
			oItem.SetAttribute("insert", Insert ? "true" : "false");
		}
	}

	/// <summary>The members of PropDispOptions that MapWizData and PropAddrBase call and PropDispoptions.cs lacks.</summary>
	public partial class PropDispOptions
	{
		/// <summary>Display options with the styles of the wizard's own settings.</summary>
		public PropDispOptions()
			: this(new Config())
		{
		}

		/// <summary>Drops the styles' fonts.</summary>
		public void ReleaseImages()
		{
			foreach (PropStyle oStyle in m_PropStyles.Values)
				oStyle.Font = null;
		}
	}
}
