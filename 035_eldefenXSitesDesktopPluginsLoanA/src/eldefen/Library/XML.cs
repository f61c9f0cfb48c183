using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;

namespace eldefen.Library
{
	/// <summary>
	/// Static helpers that build and read XmlDocument nodes. The readers return the caller's
	/// default when the element, attribute or node is missing.
	/// </summary>
	internal class XML
	{
		public static XmlAttribute AddAttribute( XmlElement Element, string AttributeName, string AttributeValue )
		{
			// The element must belong to a document, because the attribute is created by its
			// OwnerDocument. Appending a name that already exists replaces the earlier attribute.
			XmlAttribute xmlAttribute = Element.OwnerDocument.CreateAttribute( AttributeName );
			xmlAttribute.InnerText = AttributeValue;
			Element.Attributes.Append( xmlAttribute );

			return xmlAttribute;
		}

		public static XmlAttribute AddAttribute( XmlElement Element, string AttributeName, bool AttributeValue )
		{
			XmlAttribute xmlAttribute = Element.OwnerDocument.CreateAttribute( AttributeName );
			// Boolean.ToString writes "True" or "False", which Boolean.TryParse reads back.
			xmlAttribute.InnerText = AttributeValue.ToString();
			Element.Attributes.Append( xmlAttribute );

			return xmlAttribute;
		}

		public static XmlAttribute AddAttribute( XmlElement Element, string AttributeName, System.DateTime AttributeValue )
		{
			XmlAttribute xmlAttribute = Element.OwnerDocument.CreateAttribute( AttributeName );
			// DateTime.ToString uses the current culture's format, so reading the value back
			// assumes the same culture.
			xmlAttribute.InnerText = AttributeValue.ToString();
			Element.Attributes.Append( xmlAttribute );

			return xmlAttribute;
		}
		public static XmlAttribute AddAttribute(XmlElement Element, string AttributeName, decimal AttributeValue )
		{
			XmlAttribute xmlAttribute = Element.OwnerDocument.CreateAttribute( AttributeName );
			xmlAttribute.InnerText = AttributeValue.ToString();
			Element.Attributes.Append( xmlAttribute );

			return xmlAttribute;
		}

		public static XmlAttribute AddAttribute( XmlElement Element, string AttributeName, int AttributeValue )
		{
			XmlAttribute xmlAttribute = Element.OwnerDocument.CreateAttribute( AttributeName );
			xmlAttribute.InnerText = AttributeValue.ToString();
			Element.Attributes.Append( xmlAttribute );

			return xmlAttribute;
		}

		public static XmlCDataSection AddCData( XmlElement Element, string Value )
		{
			// The CDATA section is appended after any existing children; earlier content is kept.
			XmlCDataSection xmlCData = Element.OwnerDocument.CreateCDataSection( Value );
			Element.AppendChild( xmlCData );

			return xmlCData;
		}

		public static XmlElement AddElement( XmlElement Parent, string ElementName )
		{
			XmlElement xmlElement;

			// The new element is appended last under Parent, so child order follows call order.
			xmlElement = Parent.OwnerDocument.CreateElement( ElementName );
			Parent.AppendChild( xmlElement );

			return xmlElement;
		}

		public static XmlElement AddElement( XmlElement Parent, string ElementName, string ElementValue )
		{
			XmlElement xmlElement;

			xmlElement = Parent.OwnerDocument.CreateElement( ElementName );
			xmlElement.InnerText = ElementValue;
			Parent.AppendChild( xmlElement );

			return xmlElement;
		}

		public static XmlElement AddElement( XmlElement Parent, string ElementName, System.DateTime ElementValue )
		{
			XmlElement xmlElement;

			xmlElement = Parent.OwnerDocument.CreateElement( ElementName );
			xmlElement.InnerText = ElementValue.ToString();
			Parent.AppendChild( xmlElement );

			return xmlElement;
		}

		public static XmlDocument CreateDocument()
		{
			// The root element is named "document" unless a name is given.
			return CreateDocument( "document" );
		}
		public static XmlDocument CreateDocument( string RootName )
		{
			XmlDocument Document = new XmlDocument();
			// The document holds only this root; the Add helpers hang children under it through
			// OwnerDocument.
			XmlElement xmlRootNode = Document.CreateElement( RootName );
			Document.AppendChild( xmlRootNode );

			return Document;
		}

		public static bool GetAttribute( XmlElement Element, string AttributeName, bool Default )
		{
			// A null element or an absent attribute returns the caller's default unchanged.
			if( Element == null || !Element.HasAttribute( AttributeName ) ) return Default;
			if( !System.Boolean.TryParse( Element.Attributes[ AttributeName ].InnerText, out Default ) ) return Default;

			return Default;
		}

		/// <summary>
		/// Gets the value of an attribute within an element and casts
		/// it to a DateTime value.
		/// </summary>
		/// <param name="Element">XML element to get attribute from.</param>
		/// <param name="AttributeName">Attribute name to retrieve.</param>
		/// <param name="Default">Default value in case element does not exist.</param>
		/// <returns>A DateTime containing the value of the attribute.</returns>
		public static DateTime GetAttribute( XmlElement Element, string AttributeName, DateTime Default )
		{
			if( Element == null || !Element.HasAttribute( AttributeName ) ) return Default;
			if( !DateTime.TryParse( Element.Attributes[ AttributeName ].InnerText, out Default ) ) return Default;

			return Default;
		}

		/// <summary>
		/// Gets the value of an attribute within an element and casts
		/// it to the double data type.
		/// </summary>
		/// <param name="Element">XML element to get attribute from.</param>
		/// <param name="AttributeName">Attribute name to retrieve.</param>
		/// <param name="Default">Default value in case element does not exist.</param>
		/// <returns>An double containing the value of the attribute.</returns>
		public static double GetAttribute( XmlElement Element, string AttributeName, double Default )
		{
			if( Element == null || !Element.HasAttribute( AttributeName ) ) return Default;
			if( !System.Double.TryParse( Element.Attributes[ AttributeName ].InnerText, out Default ) ) return Default;

			return Default;
		}

		/// <summary>
		/// Gets the value of an attribute within an element and casts
		/// it to the int data type.
		/// </summary>
		/// <param name="Element">XML element to get attribute from.</param>
		/// <param name="AttributeName">Attribute name to retrieve.</param>
		/// <param name="Default">Default value in case element does not exist.</param>
		/// <returns>An int containing the value of the attribute.</returns>
		public static int GetAttribute( XmlElement Element, string AttributeName, int Default )
		{
			if( Element == null || !Element.HasAttribute( AttributeName ) ) return Default;
			if( !System.Int32.TryParse( Element.Attributes[ AttributeName ].InnerText, out Default ) ) return Default;

			return Default;
		}

		public static string GetAttribute( XmlElement Element, string AttributeName, string Default )
		{
			// An attribute that is present but empty returns "", not the default.
			if( Element == null || !Element.HasAttribute( AttributeName ) ) return Default;

			return Element.Attributes[ AttributeName ].InnerText;
		}

		public static DataSet GetDataSet( string XML )
		{
			DataSet DataSet = new DataSet();

			// Without an inline schema, ReadXml infers tables and columns from the XML.
			DataSet.ReadXml( new System.IO.StringReader( XML ) );
			// AcceptChanges marks the loaded rows Unchanged, so GetChanges later reports no
			// pending edits.
			DataSet.AcceptChanges();

			return DataSet;
		}

		public static XmlDocument GetDocument( string XML )
		{
			XmlDocument Document = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities.
			Document.XmlResolver = null;

			Document.LoadXml( XML );

			return Document;
		}

		public static string GetXML( DataSet DataSet )
		{
			return GetXML( DataSet, false );
		}

		/// <summary>
		/// Gets the InnerText value from an XML node within an XML element
		/// and optionally sets the InnerText value to a default value.
		/// </summary>
		/// <param name="xmlElement">XML element to retrieve the node from.</param>
		/// <param name="Node">Name of the node to retrieve the InnerText value from.</param>
		/// <param name="Default">Bool value to return if the node does not exist, or a boolean that the inner text
		/// value will be parsed to.
		/// </param>
		/// <returns>A boolean containing the default value, or the InnerText value of the node.</returns>
		public static bool GetNodeValue( XmlElement xmlElement, string Node, bool Default )
		{
			// Node is an XPath expression evaluated relative to xmlElement, and only the first
			// match is used. xmlElement must not be null.
			XmlNode xmlNode = xmlElement.SelectSingleNode( Node );
			if( xmlNode == null || xmlNode.InnerText == null ) return Default;

			if( !System.Boolean.TryParse( xmlNode.InnerText, out Default ) ) return Default;

			return Default;
		}	// GetNodeValue()

		/// <summary>
		/// Gets the InnerText value from an XML node within an XML element
		/// and optionally sets the InnerText value to a default value.
		/// </summary>
		/// <param name="xmlElement">XML element to retrieve the node from.</param>
		/// <param name="Node">Name of the node to retrieve the InnerText value from.</param>
		/// <param name="Default">Int32 value to return if the node does not exist, or an integer that the inner text
		/// value will be parsed to.
		/// </param>
		/// <returns>An Int32 containing the default value, or the InnerText value of the node.</returns>
		public static int GetNodeValue( XmlElement xmlElement, string Node, int Default )
		{
			XmlNode xmlNode = xmlElement.SelectSingleNode( Node );
			if( xmlNode == null || xmlNode.InnerText == null ) return Default;

			if( !System.Int32.TryParse( xmlNode.InnerText, out Default ) ) return Default;

			return Default;
		}	// GetNodeValue()

		/// <summary>
		/// Gets the InnerText value from an XML node within an XML element
		/// and optionally sets the InnerText value to a default value.
		/// </summary>
		/// <param name="xmlElement">XML element to retrieve the node from.</param>
		/// <param name="Node">Name of the node to retrieve the InnerText value from.</param>
		/// <param name="Default">Default value to return if the node does not exist.</param>
		/// <returns>A string containing the InnerText value of the node, or the value of the Default string.</returns>
		public static string GetNodeValue( XmlElement xmlElement, string Node, string Default )
		{
			XmlNode xmlNode = xmlElement.SelectSingleNode( Node );
			// A node that is present but empty returns "", not the default.
			if( xmlNode == null || xmlNode.InnerText == null ) return Default;

			return xmlNode.InnerText;
		}	// GetNodeValue()

		public static string GetXML( DataSet DataSet, bool WriteShema )
		{
			string Writer = DataSet.GetXml();

			// The schema text comes first and the data XML follows directly, in one string.
			if( WriteShema ) Writer = DataSet.GetXmlSchema() + Writer;

			return Writer;
		}

		public static string GetXML( SqlCommand cmd )
		{
			return GetXML( cmd, false );
		}

		public static string GetXML( SqlCommand cmd, bool WriteShema )
		{
			SqlDataAdapter da = new SqlDataAdapter( cmd );
			DataSet ds = new DataSet();
			
			// The connection must be closed on entry, since Open on an already open connection
			// throws. It is closed again once Fill has loaded the rows.
			cmd.Connection.Open();
			
			da.Fill( ds );
			
			cmd.Connection.Close();

			return GetXML( ds, WriteShema );
		}
	}
}
