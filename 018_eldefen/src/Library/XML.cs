/*
 * Static helpers that build request XML and move DataSets to and from XML text. Messages calls
 * CreateDocument for a Data root, then AddElement to nest and fill child elements before sending
 * OuterXml.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;

namespace eldefen.Library
{
	internal class XML
	{

		/// <summary>
		/// The document holds only an empty Data root and no XML declaration, so OuterXml begins at
		/// the root tag.
		/// </summary>
		static internal XmlDocument CreateDocument()
		{

			XmlDocument oDoc = new XmlDocument();
			oDoc.AppendChild(oDoc.CreateNode(System.Xml.XmlNodeType.Element, "Data", null));
			return oDoc;

		}

		static internal XmlDocument CreateDocument(String szRootName)
		{

			XmlDocument oDoc = new XmlDocument();
			oDoc.AppendChild(oDoc.CreateNode(System.Xml.XmlNodeType.Element, szRootName, null));
			return oDoc;

		}

		static internal XmlDocument GetDocument(String XML)
		{

			XmlDocument oDoc = new XmlDocument();
			// With a null resolver, LoadXml does not fetch any external DTD or entity that the
			// input refers to.
			oDoc.XmlResolver = null;
			oDoc.LoadXml(XML);
			return oDoc;

		}

		/// <summary>
		/// WriteSchema puts an inline schema before the rows, so column types survive a round trip
		/// through GetDataSet. IgnoreSchema writes the data only.
		/// </summary>
		static internal String GetDataXML(DataSet ds, Boolean bWriteShema)
		{

			StringWriter xml = new StringWriter();

			ds.WriteXml(xml, (bWriteShema ? System.Data.XmlWriteMode.WriteSchema : System.Data.XmlWriteMode.IgnoreSchema));

			return xml.ToString();
		}

		static internal DataSet GetDataSet(String XML)
		{

			DataSet ds = new DataSet();
			StringReader sr = new StringReader(XML);
			// A leading byte-order-mark character left in the string is read past, so the reader
			// starts at the markup.
			if (sr.Peek() == 0xFEFF)
				sr.Read();
			ds.ReadXml(sr);
			return ds;

		}

		/// <summary>
		/// The element is created by the parent's owner document, because nodes from another
		/// document cannot be appended. It is returned so callers can nest further elements, as
		/// GetMessages does.
		/// </summary>
		static internal XmlElement AddElement(XmlElement oParent, String szElementName)
		{

			XmlElement oElement = oParent.OwnerDocument.CreateElement(szElementName);
			oParent.AppendChild(oElement);
			return oElement;
		}

		static internal XmlElement AddElement(XmlElement oParent, String szElementName, String szElementValue)
		{

			XmlElement oElement = oParent.OwnerDocument.CreateElement(szElementName);
			// InnerText escapes markup, so "a<b" appears as "a&lt;b" in OuterXml.
			oElement.InnerText = szElementValue;
			oParent.AppendChild(oElement);
			return oElement;
		}

		static internal XmlElement AddElement(XmlElement oParent, String szElementName, DateTime dtElementValue)
		{

			XmlElement oElement = oParent.OwnerDocument.CreateElement(szElementName);
			// The value is written to whole seconds with no fraction or time zone, so milliseconds
			// and the offset are lost.
			oElement.InnerText = dtElementValue.ToString("yyyy-MM-ddTHH:mm:ss");
			oParent.AppendChild(oElement);
			return oElement;
		}

		static internal XmlAttribute AddAttribute(XmlElement oElement, String szAttributeName, String szAttributeValue)
		{

			XmlAttribute oAttribute = oElement.OwnerDocument.CreateAttribute(szAttributeName);
			oAttribute.InnerText = szAttributeValue;
			oElement.Attributes.Append(oAttribute);
			return oAttribute;
		}

		static internal XmlAttribute AddAttribute(XmlElement oElement, String szAttributeName, bool bAttributeValue)
		{

			XmlAttribute oAttribute = oElement.OwnerDocument.CreateAttribute(szAttributeName);
			// bool.ToString writes "True" or "False" with a capital first letter.
			oAttribute.InnerText = bAttributeValue.ToString();
			oElement.Attributes.Append(oAttribute);
			return oAttribute;

		}

		static internal XmlAttribute AddAttribute(XmlElement oElement, String szAttributeName, DateTime dtAttributeValue)
		{

			XmlAttribute oAttribute = oElement.OwnerDocument.CreateAttribute(szAttributeName);
			oAttribute.InnerText = dtAttributeValue.ToString("yyyy-MM-ddTHH:mm:ss");
			oElement.Attributes.Append(oAttribute);
			return oAttribute;

		}

		static internal XmlAttribute AddAttribute(XmlElement oElement, String szAttributeName, Int32 nAttributeValue)
		{

			XmlAttribute oAttribute = oElement.OwnerDocument.CreateAttribute(szAttributeName);
			oAttribute.InnerText = nAttributeValue.ToString();
			oElement.Attributes.Append(oAttribute);
			return oAttribute;

		}

		static internal void AddCData(XmlElement oElement, String szValue)
		{
			// The value stays as raw text inside a CDATA section instead of having each < and &
			// escaped.
			oElement.AppendChild(oElement.OwnerDocument.CreateCDataSection(szValue));

		}
	}
}
