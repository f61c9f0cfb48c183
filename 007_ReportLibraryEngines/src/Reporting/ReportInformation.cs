/*
 * Holds report-level project information in three places: typed fields behind plain properties, a
 * hashtable of attribute values keyed by element name (such as AttributeTitle), and a hashtable of
 * loaded child nodes keyed by their LongName attribute. LoadAttributes empties both tables and
 * refills them from the project-info children that a ParentNodeWalker yields; most values go into
 * the attribute table and a few counts go into typed fields. SaveAttributes works the other way,
 * writing each attribute table entry into a matching existing child or into a new element. The
 * tables exist only after a load or save, so the indexer and the table-backed properties need one
 * of those to run first.
 */
using System;
using System.Collections;

using System.Windows.Forms;
using System.Xml;
using ReportLibrary.Engines.LegacyTools.Utilities;


namespace ReportLibrary.Engines.Reporting
{
	/// <summary>
	/// Summary description for ReportInformation.
	/// </summary>
	public partial class ReportInformation
	{
		/// <summary>
		/// LoadAttributes sets this from the software release text: US when the text starts with
		/// "2K" in any case, Canadian otherwise. It is not written back by SaveAttributes.
		/// </summary>
		public enum eCountryCode
		{
			/// <summary>
			/// The values are fixed at 0 and 1, and loading only ever chooses between these two.
			/// </summary>
			US = 0	// United States
			,Canadian = 1	// Canada
			
		};

		/// <summary>
		/// Attribute values keyed by element name. The table is created by
		/// VerifyAttibutesHashTable, so it stays null until the first load or save, and reading it
		/// through the indexer before then throws.
		/// </summary>
		private System.Collections.Hashtable m_htAttributes = null;
		/// <summary>
		/// These typed fields back their properties only. Of them, LoadAttributes fills just the
		/// three counts and the last save product, and SaveAttributes writes none of them, because
		/// it reads only the attribute table.
		/// </summary>
		private string m_strMajorFormKey = String.Empty;
		private string m_strOrderFormKey = String.Empty;
		private string m_strFieldDataFormKey = String.Empty;
		private string m_strDescription = String.Empty;
		private string m_strProj2000ID = String.Empty;
		private string m_strSketchFile = String.Empty;
		private int m_nComps = 0;
		private int m_nRentals = 0;
		private int m_nListings = 0;
		private string m_strReportDLLBuild = String.Empty;
		private int m_nLastSaveProduct = 0;
		private bool m_bCommercial = false;
		private bool m_bCopyright = false;
		/// <summary>
		/// Child nodes from the last load, keyed by the value of their LongName attribute.
		/// GetChildByName therefore finds them by long name, not by element name.
		/// </summary>
		private System.Collections.Hashtable m_htChildren = null;

		/// <summary>
		/// Starts as US and changes only when a loaded software release text does not begin with
		/// "2K".
		/// </summary>
		eCountryCode m_eCountryCode = eCountryCode.US;
		private bool m_bAthenaUpgrade = false;
		
		#region "Default Form Data"

		//This is to keep track of any repeatable field's that will need an empty string value written to it.
		private string[,] m_DefaultValues = new string[,]
			{{"BALLOON"			,""}				,{"DESIGN"				,"   "}				,
			{"CONTRIBUTING_INDICATOR"	,"False"}	,{"OVERALL_MARKET_INDICATOR"	,"True"}		};
		#endregion

		#region "Constructors"

		/// <summary>
		/// ReportInformation constructor
		/// </summary>
		public ReportInformation()
		{
		}

		/// <summary>
		/// ReportInformation constructor
		/// </summary>
		/// <param name="a_ParentNode">Node holding the report attributes</param>
		public ReportInformation( XmlNode a_ParentNode )
		{
			// Fills both tables from the node. A null node still leaves both tables created and
			// empty.
			this.LoadAttributes( a_ParentNode );
		}

		#endregion

		#region "Properties"

		public ReportInformation.eCountryCode CountryCode
		{
			get{ return this.m_eCountryCode; }
			set{ this.m_eCountryCode = value; }
		}
		

		/// <summary>
		/// Access to all attributes in queue.
		/// </summary>
		public Hashtable Attributes
		{
			// Returns the live table, which is null before the first load or save. Entries changed
			// through it are exactly what SaveAttributes writes, and a value whose type does not
			// match its case's cast makes saving throw.
			get{ return m_htAttributes; }
		}

		/// <summary>
		/// Sketch file name
		/// </summary>
		public string SketchFile
		{
			// Kept apart from the AttributeSketchFilename table entry. Loading and saving use only
			// that entry, so this value is never read from or written to the XML here.
			get{ return m_strSketchFile; }
			set{ m_strSketchFile = value; }
		}

		/// <summary>
		/// Current report file page re-sizing FormKey
		/// </summary>
		public string MajorFormKey
		{
			// Held separately from the AttributeMajorForm table entry that LoadAttributes fills
			// and SaveAttributes writes, so setting this does not change what is saved.
			get{ return m_strMajorFormKey; }
			set{ m_strMajorFormKey = value; }
		}

		/// <summary>
		/// Current report file page re-sizing FormKey
		/// </summary>
		public string OrderFormKey
		{
			// Likewise kept apart from the AttributeOrderForm entry that is loaded and saved.
			get{ return m_strOrderFormKey; }
			set{ m_strOrderFormKey = value; }
		}

		public string FieldDataFormKey
		{
			// Likewise kept apart from the AttributeFieldDataForm entry that is loaded and saved.
			get{ return m_strFieldDataFormKey; }
			set{ m_strFieldDataFormKey = value; }
		}

		public string Description
		{
			get{ return m_strDescription; }
			set{ m_strDescription = value; }
		}

		public string Proj2000ID
		{
			get{ return m_strProj2000ID; }
			set{ m_strProj2000ID = value; }
		}

		public int Comps
		{
			// Loaded from the AttributeCompCount element text. A value that is not a whole number
			// sets this to 0. Setting this property does not put a value in the table, so
			// SaveAttributes will not write it.
			get{ return m_nComps; }
			set{ m_nComps = value; }
		}

		public int Rentals
		{
			// Loaded from AttributeRentalCount, with the same parse rule and the same save
			// behaviour as Comps.
			get{ return m_nRentals; }
			set{ m_nRentals = value; }
		}

		public int Listings
		{
			// Loaded from AttributeListingCount, with the same parse rule and the same save
			// behaviour as Comps.
			get{ return m_nListings; }
			set{ m_nListings = value; }

		}

		public string ReportDLLBuild
		{
			// Separate from the AttributeReportDLLBuild table entry, which is the one loaded into
			// the table and saved from it.
			get{ return m_strReportDLLBuild; }
			set{ m_strReportDLLBuild = value; }
		}

		/// <summary>
		/// These accessors read and write the attribute table under the "Attribute"-prefixed
		/// keys that LoadAttributes and SaveAttributes use.
		/// </summary>
		public string Latititude
		{
			// A missing key reads as null. A non-string value makes the cast throw, unlike DemoID,
			// which uses as. Setting null stores a null entry.
			get{ return (string)m_htAttributes[ "AttributeLatitude" ]; }
			set{ m_htAttributes[ "AttributeLatitude" ]= value; }
		}

		public string Longitude
		{
			get{ return (string)m_htAttributes[ "AttributeLongitude" ]; }
			set{ m_htAttributes[ "AttributeLongitude" ]= value; }
		}

		public string WinTOTALVer
		{
			get{ return (string)m_htAttributes[ "AttributeWinTOTALVer" ]; }
			set{ m_htAttributes[ "AttributeWinTOTALVer" ]= value; }
		}
		public string DaVinciVer
		{
			get{ return (string)m_htAttributes[ "AttributeDaVinciVer" ]; }
			set{ m_htAttributes[ "AttributeDaVinciVer" ]= value; }
		}
		
		public string DemoID
		{
			// Uses as, so a value that is not a string reads as null instead of throwing.
			get{ return ( m_htAttributes[ "AttributeDemoID" ] ) as string; }
			set{ m_htAttributes[ "AttributeDemoID" ]= value; }
		}

		public int LastSaveProduct
		{
			// Loaded from AttributeLastSaveProduct. Text that does not parse as an integer sets
			// this to 0.
			get{ return m_nLastSaveProduct; }
			set{ m_nLastSaveProduct = value; }
		}

		public bool Commercial
		{
			get{ return m_bCommercial; }
			set{ m_bCommercial = value; }
		}

		public bool Copyright
		{
			get{ return m_bCopyright; }
			set{ m_bCopyright = value; }
		}

		public bool AthenaUpgrade
		{
			get{ return m_bAthenaUpgrade; }
			set{ m_bAthenaUpgrade = value; }
		}
		
		#endregion
		
		#region "Methods"

		/// <summary>
		/// Get all attrbutes
		/// </summary>
		public int LoadAttributes( XmlNode a_ParentNode )
		{
			// Creates the tables if needed and empties them before the null check, so even a null
			// node wipes values loaded earlier. The method returns 0 on every path.
			VerifyAttibutesHashTable();
			m_htAttributes.Clear();
			m_htChildren.Clear();

			if( a_ParentNode == null )
				return 0;

			// The walker yields project-info children one at a time until it returns null, and the
			// using block disposes it when the loop ends.
			using( ParentNodeWalker nodeWalker = new ParentNodeWalker(a_ParentNode, ParentNodeWalker.parentNodeEnum.ProjectInfo))
			{
				XmlNode node;
				while ((node = nodeWalker.GetNextChild()) != null)
				{
					// Every child, recognised or not, is indexed by its LongName attribute, and a
					// later child with the same long name replaces the earlier one. The cast
					// throws for a node that is not an element.
					m_htChildren[((XmlElement)node).GetAttribute("LongName")] = node;

					// Known element names copy their text into the attribute table under the
					// element name. The three counts and the last save product go to typed fields
					// instead. Unknown names are kept only in the child table.
					switch (node.Name)
					{
						// Each value is read from the element text, where SaveAttributes writes
						// it; the node's attribute is its LongName key.
						case "AttributeOrderForm":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeFieldDataForm":
							this[node.Name] = node.InnerText;
							break;
						// This goes into the table only, so MajorFormKey keeps whatever value it
						// had.
						case "AttributeMajorForm":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeWinTOTALVer":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeDaVinciVer":
							this[node.Name] = node.InnerText;
							break;
						// The table key is AttributeSketchFilename, and the SketchFile property is
						// not updated.
						case "AttributeSketchFilename":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeLatitude":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeLongitude":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeDemoID":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeAppraiserID":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeClientID":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeInspectorID":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeLenderID":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeBorrowerID":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeSoftwareRelease":
							// Compares the first two characters with "2K", ignoring case, so "2k…"
							// gives US and any other start gives Canadian. Text shorter than two
							// characters makes Substring throw.
							m_eCountryCode = (String.Compare(node.InnerText.Substring(0, 2), "2K", 
								true) == 0 ? ReportInformation.eCountryCode.US : 
								ReportInformation.eCountryCode.Canadian);
							this[node.Name] = node.InnerText;
							break;
						case "AttributeTitle":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeCompCount":
							// TryParse writes 0 into the field when the text is not a whole
							// number, so "abc" sets Comps to 0 rather than keeping the old value.
							Int32.TryParse(node.InnerText, out m_nComps);
							break;
						case "AttributeRentalCount":
							Int32.TryParse(node.InnerText, out m_nRentals);
							break;
						case "AttributeListingCount":
							Int32.TryParse(node.InnerText, out m_nListings);
							break;
						// Stored in the table; the ReportDLLBuild property's field is left as it
						// was.
						case "AttributeReportDLLBuild":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeLastSaveProduct":
							Int32.TryParse(node.InnerText, out m_nLastSaveProduct);
							break;
						case "AttributePersonalQualifier":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeProjectTypeQualifier":
							this[node.Name] = node.InnerText;
							break;
						case "AttributePUDIndicator":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeFinancialAssistance":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeReportType":
							this[node.Name] = node.InnerText;
							break;
						case "AttributePhotoVersion":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeFieldDataVersion":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeAthenaVersion":
							this[node.Name] = node.InnerText;
							break;
						case "AttributePhotoHandlerVersion":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeImageHandlerVersion":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeBadCheckDigit":
							this[node.Name] = node.InnerText;
							break;
						case "AttributeBadCheckDigitReason":
							this[node.Name] = node.InnerText;
							break;
						default:
							break;
					}
				}
			}
			
			// Always 0, whether or not any children were read.
			return 0;
		}

		/// <summary>
		/// Store all attributes as child nodes of the parent node
		/// </summary>
		/// <returns>true if stored, false if there is no parent node</returns>
		public bool SaveAttributes( ref XmlNode a_ParentNode )
		{
			// A null node returns false before the tables are created or read.
			if( a_ParentNode == null )
				return false;

			XmlDocument xmlDocument = a_ParentNode.OwnerDocument;

			// Only entries already in the attribute table are written. Existing child nodes whose
			// keys are not in the table are left unchanged.
			VerifyAttibutesHashTable();
			// Hashtable enumeration has no fixed order, so new elements can be appended in any
			// order.
			foreach( DictionaryEntry dicEntry in m_htAttributes)
			{
				// Every case follows one pattern. It looks for a s_ProjectNode child whose
				// s_KeyWord attribute equals that field's long name constant. If found, it sets
				// that child's text; if not, it appends a new element named after the table key,
				// with its LongName set to the same constant.
				switch( dicEntry.Key.ToString() )
				{
					case "AttributeOrderForm":
						// Order form, field data form, major form and title set the matched node's
						// whole InnerText, replacing all of its children. Every other case writes
						// into the matched node's FirstChild instead.
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
							, ReportJobRecord.s_KeyWord, ReportJobRecord.s_OrderForm) ) != null)
                            a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_OrderForm)).InnerText = (string)dicEntry.Value;
						
						else	
						{
							// The new element's name is the table key, so LoadAttributes
							// recognises it by that name on the next load.
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeOrderForm");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_OrderForm);
							xmlElement.InnerText = (string) dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Matched on s_FieldDataForm and replaces the whole text, the same as the
					// order form.
					case "AttributeFieldDataForm":
                        if (a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_FieldDataForm)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_FieldDataForm)).InnerText = 
                            (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeFieldDataForm");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_FieldDataForm);
							xmlElement.InnerText = (string) dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Only the table entry is written here, so a value set through MajorFormKey
					// alone is not saved.
					case "AttributeMajorForm":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_MajorForm)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_MajorForm)).InnerText = (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeMajorForm");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_MajorForm);
							xmlElement.InnerText = (string) dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// From here on, an existing match gets the value in its FirstChild's text. The
					// matched node must therefore have a child, or the assignment throws.
					case "AttributeWinTOTALVer":
                        if (a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_WinTOTALVer)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_WinTOTALVer)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeWinTOTALVer");
							xmlElement.SetAttribute("LongName", ReportJobRecord.s_WinTOTALVer);
							xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// A value set through the DaVinciVer property is stored under this key and
					// saved here.
					case "AttributeDaVinciVer":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_DaVinciVer) ) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_DaVinciVer)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeDaVinciVer");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_DaVinciVer);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// This writes the AttributeSketchFilename entry, not the SketchFile property.
					case "AttributeSketchFilename":
                        if (a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_SketchFileName)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_SketchFileName)).FirstChild.InnerText = (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeSketchFilename");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_SketchFileName);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// A value set through the Latititude property, with the name as declared, is
					// stored under this key.
					case "AttributeLatitude":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_Latitude)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_Latitude)).FirstChild.InnerText = (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeLatitude");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_Latitude);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeLongitude":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_Longitude)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_Longitude)).FirstChild.InnerText = (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeLongitude");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_Longitude);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// DemoID entries are cast to string here, so a non-string value stored through
					// Attributes throws at this point even though the DemoID getter would read it
					// as null.
					case "AttributeDemoID":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_DemoID)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_DemoID)).FirstChild.InnerText = (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeDemoID");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_DemoID);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// The appraiser, client, inspector, lender and borrower IDs share this layout,
					// each matched by its own long name constant.
					case "AttributeAppraiserID":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_AppraiserID)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_AppraiserID)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeAppraiserID");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_AppraiserID);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeClientID":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ClientID)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ClientID)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeClientID");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_ClientID);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeInspectorID":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_InspectorID)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_InspectorID)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeInspectorID");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_InspectorID);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeLenderID":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_LenderID)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_LenderID)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeLenderID");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_LenderID);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeBorrowerID":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_BorrowerID)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_BorrowerID)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeBorrowerID");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_BorrowerID);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Only the stored text is written. The country code is recomputed from this
					// text on the next load.
					case "AttributeSoftwareRelease":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_SoftwareRelease)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_SoftwareRelease)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeSoftwareRelease");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_SoftwareRelease);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Title is the last case that replaces the matched node's whole InnerText
					// rather than its first child's.
					case "AttributeTitle":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_Title)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_Title)).InnerText = (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeTitle");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_Title);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Count entries are cast to int, so they must be stored in the table as boxed
					// ints; a string stored through the indexer makes the cast throw. After a
					// plain load the counts are only in typed fields, so these cases write
					// nothing.
					case "AttributeCompCount":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_CompCount)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_CompCount)).FirstChild.InnerText = ((int)dicEntry.Value).ToString();
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeCompCount");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_CompCount);
                            // Written with int.ToString, so 12 becomes "12", which LoadAttributes
                            // parses back with TryParse.
                            xmlElement.InnerText = ((int)dicEntry.Value).ToString();
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Same int handling as the comp count; only the braces differ.
					case "AttributeRentalCount":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_RentalCount)) != null)
						{
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_RentalCount)).FirstChild.InnerText = ((int)dicEntry.Value).ToString();
						}
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeRentalCount");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_RentalCount);
                            xmlElement.InnerText = ((int)dicEntry.Value).ToString();
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeListingCount":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ListingCount)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ListingCount)).FirstChild.InnerText =
                                ((int)dicEntry.Value).ToString();
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeListingCount");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_ListingCount);
                            xmlElement.InnerText = ((int)dicEntry.Value).ToString();
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Writes the table entry; the ReportDLLBuild property's own field is not
					// consulted.
					case "AttributeReportDLLBuild":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ReportDLLBuild)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ReportDLLBuild)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeReportDLLBuild");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_ReportDLLBuild);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Same int handling as the counts. LoadAttributes fills LastSaveProduct rather
					// than the table, so this key is written only if the value was added as an int
					// through Attributes.
					case "AttributeLastSaveProduct":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_LastSaveProduct)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_LastSaveProduct)).FirstChild.InnerText =
                                ((int)dicEntry.Value).ToString();
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeLastSaveProduct");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_LastSaveProduct);
                            xmlElement.InnerText = ((int)dicEntry.Value).ToString();
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// The qualifier and indicator entries below are cast to string, so any other
					// stored type throws here.
					case "AttributePersonalQualifier":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PersonalQualifier)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PersonalQualifier)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributePersonalQualifier");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_PersonalQualifier);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeProjectTypeQualifier":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ProjectTypeQualifier)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ProjectTypeQualifier)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeProjectTypeQualifier");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_ProjectTypeQualifier);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributePUDIndicator":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PUDIndicator)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PUDIndicator)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributePUDIndicator");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_PUDIndicator);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeFinancialAssistance":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_FinancialAssistance)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_FinancialAssistance)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeFinancialAssistance");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_FinancialAssistance);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeReportType":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ReportType)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ReportType)).FirstChild.InnerText = (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeReportType");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_ReportType);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// PhotoVersion and PhotoHandlerVersion are separate keys with separate long
					// names.
					case "AttributePhotoVersion":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PhotoVersion)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PhotoVersion)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributePhotoVersion");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_PhotoVersion);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// The table key is AttributeFieldDataVersion, while the lookup and the new
					// LongName use the field data handler version constant.
					case "AttributeFieldDataVersion":
                        if (a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_FieldDataHandlerVersion)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_FieldDataHandlerVersion)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeFieldDataVersion");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_FieldDataHandlerVersion);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Likewise, the Athena version is matched on the Athena handler version long
					// name.
					case "AttributeAthenaVersion":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_AthenaHandlerVersion)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_AthenaHandlerVersion)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeAthenaVersion");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_AthenaHandlerVersion);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Kept apart from PhotoVersion above, with its own long name constant.
					case "AttributePhotoHandlerVersion":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PhotoHandlerVersion)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_PhotoHandlerVersion)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributePhotoHandlerVersion");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_PhotoHandlerVersion);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeImageHandlerVersion":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ImageHandlerVersion)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_ImageHandlerVersion)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeImageHandlerVersion");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_ImageHandlerVersion);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// The bad check digit and its reason are saved as two independent entries.
					case "AttributeBadCheckDigit":
						if(a_ParentNode.SelectSingleNode( string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_BadCheckDigit)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_BadCheckDigit)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeBadCheckDigit");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_BadCheckDigit);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					case "AttributeBadCheckDigitReason":
                        if (a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                            , ReportJobRecord.s_KeyWord, ReportJobRecord.s_BadCheckDigitReason)) != null)
                            a_ParentNode.SelectSingleNode(string.Format("{0}[@{1}='{2}']", ReportJobRecord.s_ProjectNode
                                , ReportJobRecord.s_KeyWord, ReportJobRecord.s_BadCheckDigitReason)).FirstChild.InnerText =
                                (string)dicEntry.Value;
						else	
						{
							XmlElement xmlElement = xmlDocument.CreateElement("AttributeBadCheckDigitReason");
                            xmlElement.SetAttribute("LongName", ReportJobRecord.s_BadCheckDigitReason);
                            xmlElement.InnerText = (string)dicEntry.Value;
							a_ParentNode.AppendChild( xmlElement );
						}
						break;
					// Keys with no case, such as arbitrary names added through Attributes or the
					// indexer, are not written.
					default:
						break;
				}
			}
			// True once the loop finishes, including when the table is empty.
			return true;
		}
		
		/// <summary>
		/// Access individual attributes in queue.
		/// </summary>
		/// <param name="a_strName">Long Child Attribute Name</param>
		/// <returns>Value</returns>
		public string this[ string a_strName ]
		{
			// Returns null for a missing key or a non-string value, and throws if the table has
			// not been created yet.
			get{
				return(m_htAttributes[a_strName] as string );
			}
			set{
				// Adds or replaces the entry. The name must be an element name, such as
				// AttributeTitle, for SaveAttributes to write it.
				m_htAttributes[ a_strName ] = value; 
			}
		}

		public XmlNode GetChildByName( string strName )
		{
			// Looks up by LongName value from the last load or from a SetChildByName call, and
			// returns null when the name is absent.
			return m_htChildren[ strName ] as XmlNode;
		}

		public bool SetChildByName( string strName, XmlNode a_ChildNode )
		{
			// The assignment adds or replaces the entry. The catch turns any exception, such as a
			// null name or a table not yet created, into false.
			try
			{
				m_htChildren[ strName ] = a_ChildNode;
			}
			catch
			{
				return false;
			}
			return true;
		}

		#endregion
		
		#region "Private Methods"

		/// <summary>
		/// Creates each table only when it is null, so repeated calls keep the existing entries.
		/// </summary>
		private void VerifyAttibutesHashTable()
		{
			if( m_htAttributes == null )
				this.m_htAttributes = new System.Collections.Hashtable();
			if( m_htChildren == null )
				m_htChildren = new System.Collections.Hashtable();
		}

		#endregion
		
	}
}
