/*
 * Reads stock subject entries from StockSubjectMapPath.xml beside the executable through
 * TypedXmlSerializer and exposes them as an array. Each entry holds an id, type, XPath prefix and
 * path, and value, all stored as XML attributes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Mercury.DeliveryPlugin.Common.Model;
using Mercury.Library;

namespace Mercury.DeliveryPlugin.Common
{
	[XmlRoot("StockSubjectInfoCollection")]
	public class StockSubjectInfoCollection
	{
		/// <summary>
		/// With no wrapper element, each array item is a repeated StockSubjectInfo element directly
		/// under the root.
		/// </summary>
		[XmlElement("StockSubjectInfo")]
		public StockSubjectInfo [] Items { get; set;}
	}

	public class StockSubjectInfo
	{
		[XmlAttribute]
		public int Id { get; set; }
		[XmlAttribute]
		public string Type { get; set; }
		[XmlAttribute]
		public string Prefix { get; set; }
		[XmlAttribute]
		public string Xpath { get; set; }
		[XmlAttribute]
		public string Value { get; set; }

		public override string ToString()
		{
			// Prefix and Xpath are joined with no separator, so Prefix "/a" and Xpath "/b" print
			// as "xpath: /a/b".
			return String.Format("Type: {0} xpath: {1} Value: {2}", Type, Prefix + Xpath, Value);
		}
	}

    public class StockSubjectInfoManager
    {
		private StockSubjectInfoCollection m_stockSubjectInfoCollection;

		public StockSubjectInfo[] Items
		{
			get { return m_stockSubjectInfoCollection.Items; }
		}

		public StockSubjectInfoManager(TotalXmlData xmlData)
		{
			FileInfo fileInfo = new FileInfo(FileHelper.GetExePath("StockSubjectMapPath.xml"));
			// When the map file is absent the collection stays null, and Items then has nothing to
			// read through.
			if (fileInfo.Exists)
			{
                m_stockSubjectInfoCollection = TypedXmlSerializer.Deserialize<StockSubjectInfoCollection>(xmlData.SampleXnData, fileInfo.FullName);
            }
        }
    }
}
