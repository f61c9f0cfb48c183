/*
 * One saved version of a field's value. It holds an id, who changed the value and when, the value
 * text, an optional sorted list of edit lines, and two override flags. ToXmlNode writes these into
 * a FieldValue element as attributes, plus optional FieldDataValue and EditLines children.
 * FromXmlNode builds a new instance by reading that same layout back. CreateCopyHelper copies each
 * member onto another instance so that derived types can build on it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.DataValues
{
	/// <summary>
	/// Summary description for FieldDataHistory.
	/// </summary>
	public class FieldDataHistory
	{
		//from XML
		//use xml names:
		//cuz its easier than changing it all later
		//OverrideLocked="False" OverrideTouched="False" -- xml refers to this as locked -- fieldpros don't want to see it as locked if it was touched
		
		public FieldDataHistory()
		{
		}
		
		#region from xml
		private Guid m_NodeId;
		private DateTime m_ChangedOn;
		private string m_ChangedBy;
		private string m_VersionDataValue;
		/// <summary>
		/// Keyed by edit line ID with FieldDataEditLine values, so the XML output lists the lines
		/// in key order.
		/// </summary>
		private System.Collections.SortedList m_DataValueEditLines;
		private bool m_OverrideLocked = false;
		private bool m_OverrideTouched = false;
		#endregion
		
		/// <summary>
		/// Empty value text is copied as null rather than as an empty string. The edit line list is
		/// shallow-cloned, so both copies share the same line objects. The strings and the date are
		/// rebuilt from their parts. Always returns true.
		/// </summary>
		protected virtual bool CreateCopyHelper( FieldDataHistory a_FieldDataValue )
		{
			a_FieldDataValue.NodeId = new Guid( m_NodeId.ToString() );
			a_FieldDataValue.FieldValueHistory = (m_VersionDataValue != null && m_VersionDataValue != "") ? new string(m_VersionDataValue.ToCharArray()) : null;
			a_FieldDataValue.EditLinesValueHistory = (m_DataValueEditLines != null) ? ( SortedList )( m_DataValueEditLines.Clone() ) : null;
			a_FieldDataValue.ChangedBy = ( m_ChangedBy == null ) ? null : new string( m_ChangedBy.ToCharArray() );
			a_FieldDataValue.ChangedOn = new DateTime( m_ChangedOn.Ticks );
			a_FieldDataValue.OverrideLocked = m_OverrideLocked;
			a_FieldDataValue.OverrideTouched = m_OverrideTouched;
			return true;
		}
		
		
		public FieldDataHistory CreateCopy()
		{
			return null;
		}


		/// <summary>
		/// Writes ID, OverrideLocked, OverrideTouched, ChangedOn and ChangedBy as attributes in
		/// that order. It then adds a FieldDataValue child holding the text in a CDATA section when
		/// the text is not null, and an EditLines child only when there is at least one edit line.
		/// The node passed in is filled in place, and the method always returns true.
		/// </summary>
		protected bool ToXmlNodeHelper( ref XmlNode ar_XmlNode, BaseFieldCommand a_FieldCommand )
		{
			// Version History XML Node Value -- "JobNumberVersion"
			XmlAttribute attrib = ar_XmlNode.OwnerDocument.CreateAttribute( "ID" );
			attrib.InnerText = m_NodeId.ToString();
			ar_XmlNode.Attributes.Append( attrib );
			attrib = ar_XmlNode.OwnerDocument.CreateAttribute( "OverrideLocked" );
			attrib.InnerText = m_OverrideLocked ? "True" : "False";
			ar_XmlNode.Attributes.Append( attrib );
			attrib = ar_XmlNode.OwnerDocument.CreateAttribute( "OverrideTouched" );
			attrib.InnerText = m_OverrideTouched ? "True" : "False";
			ar_XmlNode.Attributes.Append( attrib );
			attrib = ar_XmlNode.OwnerDocument.CreateAttribute( "ChangedOn" );
			// The timestamp uses the invariant round-trip format and is cut at any 'Z'.
			// FromXmlNodeHelper parses it back in that format, falling back to Convert.ToDateTime
			// for timestamps written in a culture format.
			string changedOn = m_ChangedOn.ToString( "o", CultureInfo.InvariantCulture );
			// The "o" format ends UTC values with Z, gives local values an offset and gives
			// unspecified values neither. Cutting at Z means a UTC time reads back with no kind
			// set.
			int zIndex = changedOn.IndexOf( 'Z' );
			attrib.InnerText = zIndex >= 0 ? changedOn.Substring( 0, zIndex ) : changedOn;
			ar_XmlNode.Attributes.Append( attrib );
			attrib = ar_XmlNode.OwnerDocument.CreateAttribute( "ChangedBy" );
			attrib.InnerText = m_ChangedBy;
			ar_XmlNode.Attributes.Append( attrib );
			if ( m_VersionDataValue != null )
			{
				XmlNode vdvNode = ar_XmlNode.OwnerDocument.CreateElement( "FieldDataValue" );
				vdvNode.AppendChild( ar_XmlNode.OwnerDocument.CreateCDataSection( m_VersionDataValue ) );
				ar_XmlNode.AppendChild( vdvNode );
			}
			if ( m_DataValueEditLines != null && m_DataValueEditLines.Count > 0 )
			{
				XmlNode editLinesNode = ar_XmlNode.OwnerDocument.CreateElement("EditLines");
				// Each line becomes an EditLine element with ID, Locked, OverrideLocked,
				// EditLineValue and IsTitle attributes. Locked and OverrideLocked come out as
				// True/False from ToString, while IsTitle is written in lowercase.
				foreach (DictionaryEntry item in m_DataValueEditLines)
				{
					FieldDataEditLine cdEditLine = (FieldDataEditLine)item.Value;
					XmlNode dataEditLineNode = ar_XmlNode.OwnerDocument.CreateElement("EditLine");
					attrib = ar_XmlNode.OwnerDocument.CreateAttribute("ID");
					attrib.InnerText = cdEditLine.ID;
					dataEditLineNode.Attributes.Append( attrib );
					attrib = ar_XmlNode.OwnerDocument.CreateAttribute("Locked");
					attrib.InnerText = cdEditLine.Locked.ToString();
					dataEditLineNode.Attributes.Append( attrib );
					attrib = ar_XmlNode.OwnerDocument.CreateAttribute("OverrideLocked");
					attrib.InnerText = cdEditLine.OverrideLocked.ToString();
					dataEditLineNode.Attributes.Append( attrib );
					attrib = ar_XmlNode.OwnerDocument.CreateAttribute("EditLineValue");
					attrib.InnerText = cdEditLine.EditLineValue;
					dataEditLineNode.Attributes.Append( attrib );
                    attrib = ar_XmlNode.OwnerDocument.CreateAttribute("IsTitle");
                    attrib.InnerText = cdEditLine.IsTitle ? "true" : "false";
                    dataEditLineNode.Attributes.Append( attrib );

					editLinesNode.AppendChild( dataEditLineNode );
				}
				ar_XmlNode.AppendChild( editLinesNode );
			}
			
			return true;
		}
		
		//Delegation 1:  our own version
		public XmlNode ToXmlNode( XmlDocument a_XmlDocument, BaseFieldCommand a_FieldCommand )
		{
			// Puts the helper's output into a new FieldValue element. The null branch is reached
			// only if the helper returns false, and the helper shown here always returns true.
			XmlNode node = a_XmlDocument.CreateElement( "FieldValue" );
			if( this.ToXmlNodeHelper( ref node, a_FieldCommand ) )
				return node;  //need to return a new node.
			return null;
		}


		//Delegation 1:  reading rdvs.
		protected bool FromXmlNodeHelper( XmlNode a_XmlNode )
		{
			// Version History XML Node Value -- "JobNumberVersion"
			m_NodeId = new Guid( a_XmlNode.Attributes["ID"].Value );
			// A missing ID attribute throws at the read above. Every other attribute is optional,
			// and a missing one leaves its field at its current value.
			if( a_XmlNode.Attributes[ "ChangedOn" ] != null )
			{
				DateTime changedOn;
				// Tries the round-trip format first, which accepts the text ToXmlNodeHelper writes
				// with or without Z. Otherwise Convert.ToDateTime parses the text in the current
				// culture and throws if that also fails.
				if( DateTime.TryParseExact( a_XmlNode.Attributes[ "ChangedOn" ].Value, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out changedOn ) )
					m_ChangedOn = changedOn;
				else
					m_ChangedOn = Convert.ToDateTime( a_XmlNode.Attributes[ "ChangedOn" ].Value );
			}
			if( a_XmlNode.Attributes[ "ChangedBy" ] != null )
				m_ChangedBy = a_XmlNode.Attributes[ "ChangedBy" ].Value;
			if( a_XmlNode.Attributes[ "OverrideLocked" ] != null )
				m_OverrideLocked = Convert.ToBoolean( a_XmlNode.Attributes[ "OverrideLocked" ].Value );
			if( a_XmlNode.Attributes[ "OverrideTouched" ] != null )
				m_OverrideTouched = Convert.ToBoolean( a_XmlNode.Attributes[ "OverrideTouched" ].Value );
			XmlNode recdValueNode = a_XmlNode.SelectSingleNode( "FieldDataValue" );
			if( recdValueNode != null
				&& recdValueNode.HasChildNodes )
			{
				// Only the first child is read, which is the CDATA text written on save.
				m_VersionDataValue = recdValueNode.FirstChild.Value;
			}			
			XmlNode attrListNode = a_XmlNode.SelectSingleNode("./EditLines");
			if (attrListNode != null)
			{			
				// An EditLines element that is present but empty gives an empty list rather than
				// null. A repeated edit line ID throws from SortedList.Add.
				m_DataValueEditLines = new SortedList(); // <key>uid, <value>FieldDataEditLine
				if (attrListNode.HasChildNodes)
				{
					foreach (XmlNode cdEditLineNode in attrListNode.ChildNodes )
					{
						FieldDataEditLine cdEditLine = new FieldDataEditLine( cdEditLineNode );
						m_DataValueEditLines.Add(cdEditLine.ID, cdEditLine);
					}
				}
			}						
			return true;
		}
		
		//Delegation 2:  our own version
		public FieldDataHistory FromXmlNode( XmlNode a_XmlNode )
		{
			// Reads into a fresh instance and leaves this one unchanged.
			FieldDataHistory rdv = new FieldDataHistory();
			if( rdv.FromXmlNodeHelper( a_XmlNode ) )
				return rdv;
			return null;
		}
		
		//originally, each rdv was created before this was called--the rdvs were generalized
		//(rdvs of different types -- i.e. HTML, etc. -- but this is no longer an issue)
		public FieldDataHistory CreateFieldDataHistoryValue( XmlNode a_XmlNode )
		{
			// Returns a new empty instance without reading the node.
			return new FieldDataHistory();
		}

		#region Properties

/* Properties */
		public System.Guid NodeId
		{
			get{ return m_NodeId; }
			set{ m_NodeId = value; }
		}
		public System.DateTime ChangedOn
		{
			get{ return m_ChangedOn; }
			set{ m_ChangedOn = value; }
		}
		public string ChangedBy
		{
			get{ return m_ChangedBy; }
			set{ m_ChangedBy = value; }
		}
		public string FieldValueHistory
		{
			get{ return m_VersionDataValue; }
			set{ m_VersionDataValue = value; }
		}
		public System.Collections.SortedList EditLinesValueHistory
		{
			get{ return m_DataValueEditLines; }
			set{ m_DataValueEditLines = value; }
		}
		public bool OverrideLocked
		{
			get{ return m_OverrideLocked; }
			set{ m_OverrideLocked = value; }
		}
		public bool OverrideTouched
		{
			get{ return m_OverrideTouched; }
			set{ m_OverrideTouched = value; }
		}
		#endregion

	}
}
