/*
 * A key paired with an XML string, carried in IntegrationResult.AdditionalXml.
 */
using System.Xml.Serialization;

namespace Mercury.DeliveryPlugin.Common
{
	public class IntegrationXmlData
	{
		private string m_strKey;
		private string m_strXml;

		public string Key
		{
			get { return m_strKey; }
			set { m_strKey = value; }
		}

		public string Xml
		{
			get { return m_strXml; }
			set { m_strXml = value; }
		}
	}
}
