/*
 * Assembles a side-by-side form document from three XML templates and saves it to OutputFile. The
 * constructor only stores settings. BuildSxSForm loads the major form, subject grid and comp grid,
 * strips and renumbers fields in the major form, and copies its form overrides into the empty
 * output. It then adds a cover page and one grid page per top-level subject-grid child with up to
 * three comp copies, appends the major form, optionally renumbers gridlet navigation, saves, and
 * hands the file to the comps control. RefactorGridlet renumbers an existing gridlet file with the
 * same navigation document, which is parsed once and shared. The row and script helpers read
 * FormOverridesNode, which SetupKeyboardNavigation sets during BuildSxSForm.
 */
using System;
using System.Linq;
using System.Xml;
using eldefen.Common.Library;
using ReportLibrary;
using ReportLibrary.Fields;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// This class builds a SxS form using form templates as its mechanism.
	/// </summary>
	public class SideBySideFormBuilder
	{
		/// <summary>
		/// BuildSxSForm compares the stored side and RefactorGridlet compares its parameter; in
		/// both, only Left leads to RenumberNav.
		/// </summary>
		public enum QuickListArrowSide
		{
			Left, Right
		}

		private string[] allScriptEvents =
		{
			Schema.Attribute.ChangedSubject,
			Schema.Attribute.ChangedComp1,
			Schema.Attribute.ChangedComp2,
			Schema.Attribute.ChangedComp3,
			Schema.Attribute.ChangedComp4
		};


		// these are the scripts to consider for Up and Down Arrows.
		private string[] upDnScriptEvents =
		{
			Schema.Attribute.EnteredSubject,
			Schema.Attribute.EnteredComp1,
			Schema.Attribute.EnteredComp2,
			Schema.Attribute.EnteredComp3,
			Schema.Attribute.EnteredComp4,
			Schema.Attribute.ChangedSubject,
			Schema.Attribute.ChangedComp1,
			Schema.Attribute.ChangedComp2,
			Schema.Attribute.ChangedComp3,
			Schema.Attribute.ChangedComp4
		};

		private string targetField;

		private int lastKnownValidSubjectFieldIdx;

		private bool firstTabKey;

		/// <summary>
		/// Parsed from GridletNavigationXml the first time BuildSxSForm or RefactorGridlet needs
		/// it, and kept for later calls. While it is null and the XML string is empty, no
		/// navigation renumbering happens. It is passed by ref to SetupRenumberFields, so that call
		/// may replace it.
		/// </summary>
		private XmlDocument gridletNavigation;

		private string m_MajorForm;
		private string m_SubjectGrid;
		private string m_CompGrid;
		private string m_OutputFile;
		private string m_FormCode;
		private int m_CompCount;
		private PropertyType m_PropertyType;
		private QuickListArrowSide m_ArrowSide;
		private string m_GridletNavigationXml;
		private bool m_bDetailView;
		/// <summary>
		/// Set by SetupKeyboardNavigation from the major template's xfdf/formOverrides.
		/// BuildPseudoSourceNode and BuildSetFocusToScriptPart look up override entries under it.
		/// </summary>
		private XmlNode m_FormOverridesNode;
		private SideBySideCompsControl m_CompsControl;
		private XmlNode m_SourceNode;
		
		private string MajorForm
		{
			get { return m_MajorForm; }
			set { m_MajorForm = value; }
		}

		private string SubjectGrid
		{
			get { return m_SubjectGrid; }
			set { m_SubjectGrid = value; }
		}

		private string CompGrid
		{
			get { return m_CompGrid; }
			set { m_CompGrid = value; }
		}

		public string OutputFile
		{
			get { return m_OutputFile; }
			set { m_OutputFile = value; }
		}

		private string FormCode
		{
			get { return m_FormCode; }
			set { m_FormCode = value; }
		}

		private int CompCount
		{
			get { return m_CompCount; }
			set { m_CompCount = value; }
		}

		private PropertyType PropertyType
		{
			get { return m_PropertyType; }
			set { m_PropertyType = value; }
		}

		private QuickListArrowSide ArrowSide
		{
			get { return m_ArrowSide; }
			set { m_ArrowSide = value; }
		}

		private string GridletNavigationXml
		{
			get { return m_GridletNavigationXml; }
			set { m_GridletNavigationXml = value; }
		}

		private bool DetailView
		{
			get { return m_bDetailView; }
			set { m_bDetailView = value; }
		}

		private XmlNode FormOverridesNode
		{
			get { return m_FormOverridesNode; }
			set { m_FormOverridesNode = value; }
		}

		private SideBySideCompsControl CompsControl
		{
			get { return m_CompsControl; }
			set { m_CompsControl = value; }
		}

		public XmlNode sourceNode
		{
			get { return m_SourceNode; }
			set { m_SourceNode = value; }
		}

		/// <summary>
		/// Only stores the arguments; no file is read or written until BuildSxSForm or
		/// RefactorGridlet is called.
		/// </summary>
		public SideBySideFormBuilder(string majorForm, string subjectGrid, string compGrid, string outputFile, string formCode, int compCount, PropertyType propertyType, QuickListArrowSide arrowSide, string gridletNavigationXml, SideBySideCompsControl compsControl)
		{
			this.MajorForm = majorForm;
			this.SubjectGrid = subjectGrid;
			this.CompGrid = compGrid;
			this.OutputFile = outputFile;
			this.FormCode = formCode;
			this.CompCount = compCount;
			this.PropertyType = propertyType;
			this.ArrowSide = arrowSide;
			this.GridletNavigationXml = gridletNavigationXml;
			this.CompsControl = compsControl;
		}


		/// <summary>
		/// Returns false if any of the three templates fails to load or the gridlet navigation XML
		/// is malformed; otherwise the result of saving OutputFile (and of the comps control, when
		/// there is one, loading it).
		/// </summary>
		public bool BuildSxSForm()
		{
			// xmlOut starts empty and becomes the saved output; the other three hold the templates
			// read from disk.
			eldefen.Common.Library.XmlDoc xmlOut = new eldefen.Common.Library.XmlDoc();
			eldefen.Common.Library.XmlDoc xmlMajor = new eldefen.Common.Library.XmlDoc();
			eldefen.Common.Library.XmlDoc xmlS = new eldefen.Common.Library.XmlDoc();
			eldefen.Common.Library.XmlDoc xmlC = new eldefen.Common.Library.XmlDoc();

			// Each template must load before anything is built; a failure returns false with
			// nothing saved.
			if (!xmlMajor.LoadFromFile(this.MajorForm)) return false;
			if (!xmlS.LoadFromFile(this.SubjectGrid)) return false;
			if (!xmlC.LoadFromFile(this.CompGrid)) return false;

			XmlDocument docOut = xmlOut.Doc;
			XmlDocument docS = xmlS.Doc;
			XmlDocument docC = xmlC.Doc;

			// because DBA was allowed to modify FRM_408, fixing up the command numbers needs to be done now.
			FixLegacyCommandNumbers(xmlMajor.Doc);

			// At most three comp copies go on each grid page: CompCount 5 gives 3, CompCount 2
			// stays 2, and 0 or less gives none.
			int compCount = this.CompCount > 3 ? 3 : this.CompCount;
			// Runs before any page is added; it copies the major form's overrides into the output
			// and sets FormOverridesNode for the helpers that read it.
			SetupKeyboardNavigation(docOut, xmlMajor.Doc, compCount);

			// Page size falls back to 8500 by 11000 when the major form has no pageWidth or
			// pageHeight. BuildPageNode passes these along as fallbacks for its source template's
			// own page size.
			int width = xmlMajor.GetAttributeValue<int>("pageWidth", 8500);
			int height = xmlMajor.GetAttributeValue<int>("pageHeight", 11000);

			// build cover page
			XmlNode pageNode = BuildPageNode(ref docOut, ref docS, 1, width, height);
			// Page 1 takes its size from the subject grid and its content from the subject grid's
			// root; if this copy fails, the build stops before saving.
			if (!xmlOut.CopyChildren(pageNode, xmlS.RootNode, false)) return false;

			// build grid pages
			int numSubjectPages = xmlS.RootNode.ChildNodes.Count;

			// Each top-level child of the subject grid becomes one page, numbered from 2, so four
			// children give pages 2 to 5. Page size comes from the comp grid, which must have at
			// least as many top-level children as the subject grid, because its child at the same
			// index is read for each page.
			for (int i = 0; i < numSubjectPages; i++)
			{
				XmlNode pageNodeS = BuildPageNode(ref docOut, ref docC, i + 2, width, height);
				// Subject content goes onto the page first, so the comp copies that follow land
				// after it.
				xmlOut.CopyChildren(pageNodeS, xmlS.RootNode.ChildNodes[i]);

				for (int j = 0; j < compCount; j++)
				{
					// The comp grid's matching child is copied once per comp, with an index
					// running from 2 upward; with compCount 3 the indexes are 2, 3 and 4.
					xmlOut.CopyChildren(pageNodeS, xmlC.RootNode.ChildNodes[i], j + 2);
				}
			}

			// build form pages

			xmlOut.CopyChildren(xmlOut.RootNode, xmlMajor.RootNode, false);

			// renumber command numbers to new values to avoid conflicts with other forms. 
			XmlDoc xmlGridlet = new XmlDoc();
			// GridletNavigationXml is parsed only once per builder and later calls reuse the
			// stored document. Malformed XML returns false here, after the pages are built but
			// before anything is saved.
			if (this.gridletNavigation == null && !string.IsNullOrEmpty(this.GridletNavigationXml))
			{
				try
				{
					XmlDocument navigation = new XmlDocument();
					// With no resolver, loading doesn't fetch any external DTD or entity the
					// navigation XML refers to.
					navigation.XmlResolver = null;
					navigation.LoadXml(this.GridletNavigationXml);
					this.gridletNavigation = navigation;
				}
				catch (XmlException)
				{
					return false;
				}
			}
			// Navigation renumbering happens only when there is a navigation document and the
			// quick list arrows sit on the left.
			if ((this.gridletNavigation != null) && (this.ArrowSide == QuickListArrowSide.Left))
			{
				// The major form's annotations and form properties are deep-copied into a separate
				// document, so GridletRenumber works on those copies rather than on xmlMajor
				// itself.
				xmlGridlet.RootNode.AppendChild(xmlGridlet.Doc.ImportNode(xmlMajor.SelectSingleNode("xfdf:annots"), true));
				xmlGridlet.RootNode.AppendChild(xmlGridlet.Doc.ImportNode(xmlMajor.SelectSingleNode("formProperties"), true));
				// SetupRenumberFields is called before RenumberNav, the same order RefactorGridlet
				// uses, and it receives the shared navigation document by reference.
				GridletRenumber renumber = new GridletRenumber(xmlGridlet);
				renumber.SetupRenumberFields(ref this.gridletNavigation);
				renumber.RenumberNav(ref xmlGridlet);
			}

			// save the mess to a file.
			if (!xmlOut.Save(OutputFile)) return false;
			// the comps control the form is built for shows it
			return CompsControl == null || CompsControl.LoadSxSForm(OutputFile);
		}

		/// <summary>
		/// This method replaces %01%, %02%, tokens with their proper values per foreknown application gridlet needs.
		/// </summary>
		private void ReplaceAttributeValues(XmlNode xmlNode, ref string[] replacements)
		{
			// Walks the node and its children. replacements[0] replaces %1%, replacements[1]
			// replaces %2%, and so on. A token such as %10% is not touched by the %1% pass,
			// because the closing percent sign is part of the match.
			foreach (XmlAttribute attrib in xmlNode.Attributes)
			{
				for (int i = 0; i < replacements.Length; i++)
				{
					attrib.Value = attrib.Value.Replace(string.Format("%{0}%", i + 1), replacements[i]);
					// Line breaks are first folded to LF and then expanded to CRLF, so every break
					// ends up as exactly one CRLF: a CRLF b LF c becomes a CRLF b CRLF c.
					// Repeating this for each replacement gives the same result.
					attrib.Value = attrib.Value.Replace("\r\n", "\n");
					attrib.Value = attrib.Value.Replace("\n", "\r\n");
				}
			}

			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				ReplaceAttributeValues(childNode, ref replacements);
			}
		}

		// fixes legacy issue of command number values not being unique inside of FRM_408_ju.pdf".
		private void FixLegacyCommandNumbers(XmlDocument xml)
		{
			// Works one page at a time over the major form's text fields in document order. It
			// merges duplicated check-shaded fields and reads the comp count from the label field
			// whose targetExpressionId is 223. For comp id/name fields, it removes whole field
			// ranges or rows, chosen by the field's exact x position.
			string[] sCompNums = new string[] { "12", "16", "20", "24", "28" };
			XmlNodeList pages = xml.SelectNodes("xfdf/pages/page");
			foreach (XmlNode page in pages)
			{
				XmlNodeList fields = page.SelectNodes("text[@type='Field']");
				double x, y;
				// Both are reset for every page. Because compCount is read in the comps block
				// below, the 223 label field has to come before the comp fields on the same page,
				// or compCount is still 0 there.
				int compCount = 0;
				XmlNode firstCompNode = XmlDoc.NullNode;

				foreach (XmlNode field in fields)
				{
					int targetExpressionId = field.Attributes.GetOptionalAttributeValue<int>("targetExpressionId", FieldLibrary.None.TargetExpressionId);

					// collapse multiple checkshaded fields into single ones.
					if (FieldLibrary.IsExpressionId(targetExpressionId, new string[] { FieldLibrary.CheckShaded.Grp09, FieldLibrary.CheckShaded.Grp10 }))
					{
						var x2 = field.GetAttributeValue("x", -1);
						var y2 = field.GetAttributeValue("y", -1);
						var w2 = field.GetAttributeValue("width", -1);
						// Copies count as duplicates only when targetExpressionId, x, y and width
						// all match the attribute text; a field lacking x, y or width is looked up
						// with -1 in that place.
						XmlNodeList dups = page.SelectNodes(string.Format("text[@type='Field' and @targetExpressionId='{0}' and @x='{1}' and @y='{2}' and @width='{3}']",
							targetExpressionId, x2, y2, w2));
						if (1 < dups.Count)
						{
							// With more than one match, the second is removed and the first gets a
							// new id and commandNumber: listMember padded to two digits, a dash,
							// then targetExpressionId minus one. For example, listMember 3 with id
							// 500 gives 03-499. The first match must carry a numeric listMember
							// plus id and commandNumber attributes.
							string listMember = int.Parse(dups[0].Attributes["listMember"].Value).ToString("00");
							string sId = string.Concat(listMember, "-", (targetExpressionId - 1).ToString());
							page.RemoveChild(dups[1]);
							dups[0].Attributes["id"].Value = dups[0].Attributes["commandNumber"].Value = sId;
						}
						// Check-shaded fields stop here whether or not a duplicate was found.
						continue;
					}

					if (FieldLibrary.IsExpressionId(targetExpressionId, "Gen:CompAdvLbl."))
					{
						// Only the label with targetExpressionId 223 sets compCount, from its
						// commandNumber; if that value isn't an integer, TryParse leaves compCount
						// at 0. All other labels are just skipped.
						if (targetExpressionId == 223)
						{
							Int32.TryParse(field.Attributes["commandNumber"].Value, out compCount);
							firstCompNode = field;
						}
						continue;
					}

					// Past this point only comp id/name fields are handled; every other field is
					// left as it is.
					if (!FieldLibrary.IsExpressionId(targetExpressionId, FieldLibrary.Comps.IdName))
						continue;

					// remember, x decreases toward application gridlets.
					x = double.Parse(field.Attributes["x"].Value);

					// x has to equal one of these values exactly after parsing; positions not
					// listed fall through to the comps block, which acts on six more.
					if (x == 6481.4400)
					{
						// do nothing - these guys are 4021, 4002 and proper (if there are comps).
						continue;
					}
					else if (x == 6289.4400)
					{
						// these guys should be set to nFirstElemNum
						XmlNodeList pageFields = field.ParentNode.SelectNodes("text[@type='Field' and @targetExpressionId >= '4021' and @targetExpressionId <= '4038']");
						// If any field whose targetExpressionId is between 4021 and 4038 is
						// check-shaded, every field in that range is removed, including the
						// current field when it falls in the range; otherwise nothing changes.
						// XPath compares the range bounds as numbers. The ParentNode checks let
						// the inner loop run again for each check-shaded match without removing a
						// node twice.
						var remElems = from f in pageFields.Cast<XmlNode>() where FieldLibrary.IsExpressionId(f.Attributes.GetOptionalAttributeValue<int>("targetExpressionId", FieldLibrary.None.TargetExpressionId), new string[] { FieldLibrary.CheckShaded.Grp09, FieldLibrary.CheckShaded.Grp10 }) select f;
						if (remElems.Any())
							foreach (var area in remElems.ToList())
							{
								if (area.ParentNode != null)
									area.ParentNode.RemoveChild(area);
								foreach (XmlNode annot in pageFields)
								{
									if (annot.ParentNode != null)
										annot.ParentNode.RemoveChild(annot);
								}
							}
					}
					else if (x == 6145.4400)
					{
						// these guys need to be moved to nFirstElemNum after setting aside comp strings
						continue;
					}
					else if (x == 5593.4400)
					{
						// these guys should be set to nFirstElemNum
						XmlNodeList pageFields = field.ParentNode.SelectNodes("text[@type='Field' and @targetExpressionId >= '4039' and @targetExpressionId <= '4056']");
						// Same range removal as above, for targetExpressionId 4039 to 4056.
						var remElems = from f in pageFields.Cast<XmlNode>() where FieldLibrary.IsExpressionId(f.Attributes.GetOptionalAttributeValue<int>("targetExpressionId", FieldLibrary.None.TargetExpressionId), new string[] { FieldLibrary.CheckShaded.Grp09, FieldLibrary.CheckShaded.Grp10 }) select f;
						if (remElems.Any())
							foreach (var area in remElems.ToList())
							{
								if (area.ParentNode != null)
									area.ParentNode.RemoveChild(area);
								foreach (XmlNode annot in pageFields)
								{
									if (annot.ParentNode != null)
										annot.ParentNode.RemoveChild(annot);
								}
							}
					}
					else if (x == 5401.3200)
					{
						// these guys need to be moved to nFirstElemNum after setting aside comp strings
						continue;
					}
					else if (x == 5049.4400)
					{
						// these guys should be set to nFirstElemNum
						XmlNodeList pageFields = field.ParentNode.SelectNodes("text[@type='Field' and @targetExpressionId >= '4057' and @targetExpressionId <= '4074']");
						// Same range removal as above, for targetExpressionId 4057 to 4074.
						var remElems = from f in pageFields.Cast<XmlNode>() where FieldLibrary.IsExpressionId(f.Attributes.GetOptionalAttributeValue<int>("targetExpressionId", FieldLibrary.None.TargetExpressionId), new string[] { FieldLibrary.CheckShaded.Grp09, FieldLibrary.CheckShaded.Grp10 }) select f;
						if (remElems.Any())
							foreach (var area in remElems.ToList())
							{
								if (area.ParentNode != null)
									area.ParentNode.RemoveChild(area);
								foreach (XmlNode annot in pageFields)
								{
									if (annot.ParentNode != null)
										annot.ParentNode.RemoveChild(annot);
								}
							}
					}
					else if (x == 5257.4400)
					{
						// these guys need to be moved to nFirstElemNum after setting aside comp strings
						continue;
					}
					else if (x == 4105.4400)
					{
						// these guys should be set to nFirstElemNum
						XmlNodeList pageFields = field.ParentNode.SelectNodes("text[@type='Field' and @targetExpressionId >= '4075' and @targetExpressionId <= '4092']");
						// Same range removal as above, for targetExpressionId 4075 to 4092.
						var remElems = from f in pageFields.Cast<XmlNode>() where FieldLibrary.IsExpressionId(f.Attributes.GetOptionalAttributeValue<int>("targetExpressionId", FieldLibrary.None.TargetExpressionId), new string[] { FieldLibrary.CheckShaded.Grp09, FieldLibrary.CheckShaded.Grp10 }) select f;
						if (remElems.Any())
							foreach (var area in remElems.ToList())
							{
								if (area.ParentNode != null)
									area.ParentNode.RemoveChild(area);
								foreach (XmlNode annot in pageFields)
								{
									if (annot.ParentNode != null)
										annot.ParentNode.RemoveChild(annot);
								}
							}
					}
					else if (x == 3961.4400)
					{
						// these guys need to be moved to nFirstElemNum after setting aside comp strings
						continue;
					}
					else if (x == 3817.4400)
					{
						// these guys should be set to nFirstElemNum
						XmlNodeList pageFields = field.ParentNode.SelectNodes("text[@type='Field' and @targetExpressionId >= '4093' and @targetExpressionId <= '4110']");
						// Same range removal as above, for targetExpressionId 4093 to 4110.
						var remElems = from f in pageFields.Cast<XmlNode>() where FieldLibrary.IsExpressionId(f.Attributes.GetOptionalAttributeValue<int>("targetExpressionId", FieldLibrary.None.TargetExpressionId), new string[] { FieldLibrary.CheckShaded.Grp09, FieldLibrary.CheckShaded.Grp10 }) select f;
						if (remElems.Any())
							foreach (var area in remElems.ToList())
							{
								if (area.ParentNode != null)
									area.ParentNode.RemoveChild(area);
								foreach (XmlNode annot in pageFields)
								{
									if (annot.ParentNode != null)
										annot.ParentNode.RemoveChild(annot);
								}
							}
					}
					else if (x == 3673.4400)
					{
						// these guys need to be moved to nFirstElemNum after setting aside comp strings
						continue;
					}
					else if (x == 2473.3200)
					{
						// these guys need to be moved to nFirstElemNum after setting aside comp strings
						continue;
					}
					else if (x == 1753.4400)
					{
						// these guys need to be moved to nFirstElemNum after setting aside comp strings
						continue;
					}
					else if (x == 4388.3200)
					{
						// these may no longer exist.  But we want to leave them at 4111-4136
						continue;
					}
					else if (x == 340.3200)
					{
						// this is form property group desc.
						continue;
					}
					else if (x == 4112.3200)
					{
						// this is form property group desc.
						continue;
					}
					else if (x == 2257.3200)
					{
						// this is form property group desc.
						continue;
					}

					// these are comps.  y for comp 1 is 756, + 240 for each successive group.
					if (x == 5032.4400 || x == 4889.4400 || x == 3889.4400 || x == 3745.4400 || x == 1889.4400 || x == 1745.4400)
					{
						// Holds 108 strings, 18 per comp for six comps; the steps below overwrite
						// leading slots with commandNumber values read from nearby nodes.
						var compAreas = new string[] { // comp1
							"4003", "4004", "4005", "4006",
							"4007", "4008", "4009", "4010",
							"4011", "4012", "4013", "4014",
							"4015", "4016", "4017", "4018",
							"4019", "4020",
							// comp2
							"4021", "4022", "4023", "4024",
							"4025", "4026", "4027", "4028",
							"4029", "4030", "4031", "4032",
							"4033", "4034", "4035", "4036",
							"4037", "4038",
							// comp3
							"4039", "4040", "4041", "4042",
							"4043", "4044", "4045", "4046",
							"4047", "4048", "4049", "4050",
							"4051", "4052", "4053", "4054",
							"4055", "4056",
							// comp4
							"4057", "4058", "4059", "4060",
							"4061", "4062", "4063", "4064",
							"4065", "4066", "4067", "4068",
							"4069", "4070", "4071", "4072",
							"4073", "4074",
							// comp5
							"4075", "4076", "4077", "4078",
							"4079", "4080", "4081", "4082",
							"4083", "4084", "4085", "4086",
							"4087", "4088", "4089", "4090",
							"4091", "4092",
							// comp6
							"4093", "4094", "4095", "4096",
							"4097", "4098", "4099", "4100",
							"4101", "4102", "4103", "4104",
							"4105", "4106", "4107", "4108",
							"4109", "4110"
						};
						// the next several lines depend on xfdf/pages/page/text order.
						XmlNode node = field;

						// For the first two x positions, the field's next two siblings supply
						// slots 0 and 1.
						if (x == 5032.4400 || x == 4889.4400)
						{
							node = node.NextSibling;  // edit
							compAreas[0] = node.Attributes["commandNumber"].Value;
							node = node.NextSibling;
							compAreas[1] = node.Attributes["commandNumber"].Value;
						}

						// From here the walk continues from the field's parent. For each i from 2
						// to compCount + 1, it moves two siblings on and then one more, filling
						// slots 2i-2 and 2i-1. compCount 2 fills slots 2 and 3, compCount 3 also
						// fills 4 and 5, and with compCount 0 the loop doesn't run.
						node = node.ParentNode;
						for (int i = 2; i <= compCount + 1; i++)
						{
							node = node.NextSibling.NextSibling;  // edit
							compAreas[(i * 2) - 2] = node.Attributes["commandNumber"].Value;
							node = node.NextSibling;
							compAreas[(i * 2) - 1] = node.Attributes["commandNumber"].Value;
						}

						// Maps the six comp x positions, in the order they are tested above, to 0
						// through 5.
						int compIdx = (x == 5032.4400 || x == 5401.3200) ? 0 : (x == 4889.4400 || x == 5257.4400) ? 1 : (x == 3889.4400 || x == 3961.4400) ? 2 : (x == 3745.4400 || x == 3673.4400) ? 3 : (x == 1889.4400 || x == 2473.3200) ? 4 : (x == 1745.4400 || x == 1753.4400) ? 5 : 0;
						// Removes every field on another group's row, where a row's y is 756 + 240
						// × index for each index from 0 to 107 except compIdx. For compIdx 1, the
						// row at y 996 stays while rows 756, 1236, 1476 and so on are cleared.
						for (int yy = 0; yy < compAreas.Length; yy++)
						{
							if (yy != compIdx)
							{
								y = 756 + (yy * 240);
								// number(@y) compares numerically, so a y written as 756.00 still
								// matches 756.
								var dupField = field.ParentNode.SelectNodes(string.Format("text[@type='Field' and number(@y)='{0}']", y));
								foreach (XmlNode dup in dupField)
								{
									dup.ParentNode.RemoveChild(dup);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a detached deep copy of targetNode with override content appended. It returns
		/// null when there are no form overrides, or when the target is absent or not an element.
		/// </summary>
		private XmlNode BuildPseudoSourceNode(XmlNode targetNode, int sourceCol, XmlNode nodePrevRow, XmlNode nodeNextRow)
		{
			if (this.FormOverridesNode == XmlDoc.NullNode) return null;
			if (targetNode == XmlDoc.NullNode) return null;
			if (targetNode.NodeType != XmlNodeType.Element) return null;

			// Only the copy is extended, so the target node in its own document stays unchanged.
			var ret = targetNode.CloneNode(true);

			// Every override entry whose targetExpressionId parses as an integer adds content;
			// each entry must carry that attribute, or reading its Value throws.
			foreach (XmlNode formOverride in this.FormOverridesNode.ChildNodes)
			{
				XmlNode subjectOverride = XmlDoc.NullNode;
				XmlNode compOverride = XmlDoc.NullNode;

				string attribName = "targetExpressionId";
				int targetExpressionId;
				if (int.TryParse(formOverride.Attributes[attribName].Value, out targetExpressionId))
				{
					// Subject overrides take precedence. When they are missing, comp overrides at
					// XPath position sourceCol (counted from 1) are used instead.
					subjectOverride = formOverride.SelectSingleNode("subject/eldefen/fieldOverrides");
					if (subjectOverride != XmlDoc.NullNode)       // if there are overrides, set up comp to match
					{
						compOverride = formOverride.SelectSingleNode(string.Format("overCompOverride[position() = {0}]/eldefen/fieldOverrides", sourceCol));
						// looking for nodeName = "overCompOverrides" - 
					}
					else
					{
						compOverride = formOverride.SelectSingleNode(string.Format("overCompOverride[position() = {0}]/eldefen/fieldOverrides", sourceCol));
						if (compOverride != XmlDoc.NullNode)      // if there are no overrides for subject, but there are for comp, set up a subject node.
						{
							subjectOverride = formOverride.SelectSingleNode("subject/eldefen/fieldOverrides");
						}
					}

					if (subjectOverride != XmlDoc.NullNode)
					{
						// Subject override children are appended in rotated order, starting at
						// sourceCol clamped to the last child. With three children, sourceCol 1
						// gives 1, 2, 0 and sourceCol 5 gives 2, 0, 1; sourceCol 0 keeps the
						// original order.
						int nSrcCol = sourceCol;

						if (nSrcCol >= subjectOverride.ChildNodes.Count)
							nSrcCol = subjectOverride.ChildNodes.Count - 1;

						for (int i = 0; i < subjectOverride.ChildNodes.Count; i++)
						{
							XmlNode childNode = subjectOverride.ChildNodes[(i + nSrcCol) % subjectOverride.ChildNodes.Count];
							ret.AppendChild(ret.OwnerDocument.ImportNode(childNode, true));
						}
					}
					else if (compOverride != XmlDoc.NullNode)
					{
						// Comp override children are appended in their original order.
						for (int i = 0; i < compOverride.ChildNodes.Count; i++)
						{
							XmlNode compNode = compOverride.ChildNodes[i];
							ret.AppendChild(ret.OwnerDocument.ImportNode(compNode, true));
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns the index of the first major node with a comp or subject override marked
		/// mustHaveValue='false' for targetNode's targetExpressionId, or -1. majorNodeList must
		/// hold at least one node, because Item(0) is queried directly.
		/// </summary>
		private int GetMatchingMajorNodeIndex(XmlNodeList majorNodeList, XmlNode targetNode, int sourceCol)
		{
			// A missing or non-element target gives -1 before majorNodeList is touched.
			if (targetNode == null) return -1;
			if (targetNode.NodeType != XmlNodeType.Element) return -1;

			string attribName = "targetExpressionId";

			int targetExpressionId;
			// The target must carry a targetExpressionId attribute; a non-integer value gives -1.
			if (int.TryParse(targetNode.Attributes[attribName].Value, out targetExpressionId))
			{
				var cnt = majorNodeList.Count;
				string xpathQuery;

				xpathQuery = string.Format("eldefen/fieldOverrides//overCompOverride[position() = 0]/eldefen[../../@targetExpressionId={0}]/fieldOverrides[@mustHaveValue='false']", targetExpressionId);
				// When the first major node matches this query, the method returns -1 straight
				// away.
				if (majorNodeList.Item(0).SelectSingleNode(xpathQuery) != XmlDoc.NullNode) return -1;

				// Checks each major node in turn, first for a comp override at position sourceCol,
				// then for a subject override; a match on the third node returns 2.
				for (int ii = 0; ii < cnt; ii++)
				{
					xpathQuery = string.Format("eldefen/fieldOverrides//overCompOverride[position() = {0}]/eldefen[../../@targetExpressionId={1}]/fieldOverrides[@mustHaveValue='false']", sourceCol, targetExpressionId);
					if (majorNodeList.Item(ii).SelectSingleNode(xpathQuery) != XmlDoc.NullNode) return ii;

					xpathQuery = string.Format("eldefen/fieldOverrides//subject[@targetExpressionId={0}]/eldefen/fieldOverrides[@mustHaveValue='false']", targetExpressionId);
					if (majorNodeList.Item(ii).SelectSingleNode(xpathQuery) != XmlDoc.NullNode) return ii;
				}
			}
			return -1; // no matching attribute found on original form template, or the current quicklist entry is being overridden
		}

		private XmlNode GetNextRow(XmlNodeList[] nodelist, int y, int sourceCol, bool wrap)
		{
			// Candidate rows are those whose name attribute is a suffix of the script text
			// GetFocusToField returns.
			string fullName = GetFocusToField("xfdf/pages/page/text[@y='" + (y + 1) + "']");
			// nodelist[0] holds the major form's nodes; the later entries are column node lists
			// searched in order.
			XmlNodeList majorNodeList = nodelist[0];
			XmlNode nextRow = null;

			for (int i = 1; i < nodelist.Length; i++)
			{
				XmlNode tmpNode = null;
				XmlNodeList childNodes = nodelist[i];
				foreach (XmlNode childNode in childNodes)
				{
					// Picks the closest row below: among nodes whose name matches, the smallest y
					// still greater than the given y. For y 500 with matches at 740, 980 and 260,
					// it picks 740.
					if (y < int.Parse(childNode.Attributes["y"].Value) && fullName.EndsWith(childNode.Attributes["name"].Value))
					{
						if (tmpNode == null || int.Parse(tmpNode.Attributes["y"].Value) >
							int.Parse(childNode.Attributes["y"].Value))
						{
							tmpNode = childNode;
						}
					}
				}

				// majorIndex can be -1, and XmlNodeList.Item then gives null for the neighbouring
				// rows.
				int majorIndex = GetMatchingMajorNodeIndex(majorNodeList, tmpNode, sourceCol);
				// no next comp row on page for this item.  Create one.
				nextRow = BuildPseudoSourceNode(tmpNode, sourceCol, nodelist[i - 1].Item(majorIndex), i + 1 < nodelist.Length ? nodelist[i + 1].Item(majorIndex) : null);
				// The first column list that gives both a candidate and a built row ends the
				// search and turns wrapping off.
				if (tmpNode != null && nextRow != null)
				{
					wrap = false;
					break; // found result
				}
			}
			// Wrapping looks only in the last list, for the nearest row above y (the largest y
			// still below it), without the name check; nodelist needs at least two entries here.
			if (wrap) // enter when we believe we are on the last row and are trying to find next row.
			{
				XmlNode tmpNode = null;
				XmlNodeList childNodes = nodelist[nodelist.Length - 1];
				foreach (XmlNode childNode in childNodes)
				{
					if (y > int.Parse(childNode.Attributes["y"].Value))
					{
						if (tmpNode == null || int.Parse(tmpNode.Attributes["y"].Value) <
							int.Parse(childNode.Attributes["y"].Value))
						{
							tmpNode = childNode;
						}
					}
				}
				int majorIndex = GetMatchingMajorNodeIndex(majorNodeList, tmpNode, sourceCol);
				nextRow = BuildPseudoSourceNode(tmpNode, sourceCol, nodelist[0].Item(majorIndex), nodelist[1].Item(majorIndex));
			}
			return nextRow;
		}

		/// <summary>
		/// This code looks for js objects that are being used for keyboard navigation on the grid forms and replaces them
		/// pertinent calls for this gridlet.
		/// </summary>
		/// <param name="targetXml"></param>
		/// <param name="majorXml"></param>
		/// <param name="nCompCount"></param>
		/// <returns></returns>
		private bool SetupKeyboardNavigation(XmlDocument targetXml, XmlDocument majorXml, int nCompCount)
		{
			// Copies the major form's xfdf/formOverrides, deep, into the target root and records
			// it in FormOverridesNode. A template without overrides still returns true; any
			// exception, including a target with no document element, returns false.
			try
			{
				this.FormOverridesNode = majorXml.SelectSingleNode("xfdf/formOverrides");
				if (this.FormOverridesNode != null)
				{
					// make a copy and be done with it.
					targetXml.DocumentElement.AppendChild(targetXml.ImportNode(this.FormOverridesNode, true));
				}
			}
			catch (System.Exception)
			{
				return false;
			}

			return true;
		}

		private XmlNode GetPrevRow(XmlNodeList[] nodelist, int y, int sourceCol)
		{
			// Mirrors GetNextRow without wrapping. In each column list it looks for the nearest
			// matching row above y (the largest y below it) and stops at the first list that
			// yields both a candidate and a built row. Otherwise the result from the last list is
			// returned.
			XmlNode prevRow = null;
			string fullName = GetFocusToField("xfdf/pages/page/text[@y='" + (y + 1) + "']");
			XmlNodeList majorNodeList = nodelist[0];

			for (int i = 1; i < nodelist.Length; i++)
			{
				XmlNode tmpNode = null;
				XmlNodeList childNodes = nodelist[i];

				foreach (XmlNode childNode in childNodes)
				{
					if (y > int.Parse(childNode.Attributes["y"].Value) && fullName.EndsWith(childNode.Attributes["name"].Value))
					{
						if (tmpNode == null || int.Parse(tmpNode.Attributes["y"].Value) <
							int.Parse(childNode.Attributes["y"].Value))
						{
							tmpNode = childNode;
						}
					}
				}

				int majorIndex = GetMatchingMajorNodeIndex(majorNodeList, tmpNode, sourceCol);
				// no next comp row on page for this item.  Create one.
				prevRow = BuildPseudoSourceNode(tmpNode, sourceCol, nodelist[i - 1].Item(majorIndex), i + 1 < nodelist.Length ? nodelist[i + 1].Item(majorIndex) : null);
				if (tmpNode != null && prevRow != null) break;
			}
			return prevRow;
		}

		private XmlNode BuildPageNode(ref XmlDocument targetXml, ref XmlDocument sourceXml, int number, int width, int height)
		{
			XmlNode page = targetXml.CreateElement("page");
			XmlAttribute pageAttrib;

			// set number attribute
			pageAttrib = targetXml.CreateAttribute("number");
			pageAttrib.Value = number.ToString();
			page.Attributes.Append(pageAttrib);

			// set width attribute
			pageAttrib = targetXml.CreateAttribute("width");
			// The first page width found anywhere in the source document is used, with width
			// passed as the fallback string; the height lookup below works the same way.
			pageAttrib.Value = XmlDoc.SelectSingleNode(sourceXml.DocumentElement, "//page/@width", width.ToString());
			page.Attributes.Append(pageAttrib);

			// set height attribute
			pageAttrib = targetXml.CreateAttribute("height");
			pageAttrib.Value = XmlDoc.SelectSingleNode(sourceXml.DocumentElement, "//page/@height", height.ToString());
			page.Attributes.Append(pageAttrib);

			// The page goes into the target's xfdf/pages, made on first use.
			XmlNode pages = targetXml.DocumentElement.SelectSingleNode("pages") ?? targetXml.DocumentElement.AppendChild(targetXml.CreateElement("pages"));
			pages.AppendChild(page);

			return page;
		}

		private string GetFocusToField(string value)
		{
			// The script comes from CurrScriptInfo for the current property type, arrow side and
			// comp count.
			CurrScriptInfo currScript = CurrScriptInfo.RetrieveCurrScriptInfo(PropertyType, ArrowSide, CompCount);
			string script = currScript.Script;
			// Without a getField call on an xfdf text path, the script is returned unchanged.
			int scriptIndex = script.IndexOf("getField(\"xfdf/pages/page/text[");
			if (scriptIndex > -1)
			{
				// prefix keeps only what sits between the last semicolon before getField and
				// getField itself, such as an object reference.
				string prefix = script.Substring(0, scriptIndex);
				int postfixIndex = prefix.LastIndexOf(';');
				prefix = prefix.Substring(postfixIndex + 1);
				int suffixIndex;

				suffixIndex = script.IndexOf("text[", scriptIndex);
				int k = suffixIndex;

				string text = "";

				// Each pass picks a start offset k and cuts from k up to the next closing
				// quote-and-parenthesis at least five characters on; passes whose seven-character
				// probe contains a 0 are skipped. For
				// x=1;foo.getField("xfdf/pages/page/text[@y='10']"), the result is
				// foo.SetFocusToField("text[@y='10']");.
				for (int i = 0; i < 5; i++)
				{
					value = "xfdf/pages/page/text[";
					if (i == 1) value = script.Substring(suffixIndex - 7, 7);
					if (i == 2) value = script.Substring(scriptIndex + 6, 7);
					// Griglets start with "text["
					// Other pages start with "text_xref["
					// Grab the right one to evaluate
					if (value == "text_xref")
					{
						k = suffixIndex - 7;
						i++;
					}
					if (value == "text[@f_" || value == "text[@y=")
					{
						k = scriptIndex + 6;
					}
					if (value.IndexOf("0") > -1)
						continue;

					suffixIndex = script.IndexOf("\")", k + 5);
					text = script.Substring(k, suffixIndex - k);
				}
				script = prefix + "SetFocusToField(\"" + text + "\");";
			}
			return script;
		}

		private string SetFocusToField(string fieldName)
		{
			// Returns script text that passes the field name, in double quotes, to the engine's
			// SetFocusToField; BuildSetFocusToScriptPart splices it into scripts.
			return "eldefen.Engine.Pdf.SetFocusToField(\"" + fieldName + "\");";
		}

		private string BuildSetFocusToScriptPart(XmlNode targetFieldNode, int sourceCol, int targetCol, int compCount, string value, string scriptEvent, XmlNodeList subjectNodes, XmlNodeList lastCompNodes)
		{
			// valueClone keeps the input, so the fallbacks below can tell whether an insertion
			// took place.
			string valueClone = value;

			string attribName = "targetExpressionId";

			int targetExpressionId;
			// Needs FormOverridesNode to be set, since every lookup below goes through it. A
			// target without an integer targetExpressionId returns value unchanged.
			if (int.TryParse(targetFieldNode.Attributes[attribName].Value, out targetExpressionId))
			{
				XmlNode subjectOverride = FormOverridesNode.SelectSingleNode(string.Format("subject[@targetExpressionId={0}]/eldefen/fieldOverrides", targetExpressionId));
				XmlNode compOverride = FormOverridesNode.SelectSingleNode(string.Format("subject[@targetExpressionId={0}]/overCompOverride[position() = {1}]/eldefen/fieldOverrides", targetExpressionId, sourceCol));
				// Focus is allowed only when an override entry for targetCol is marked
				// mayHaveFocus='true'; which lookup is used depends on whether subject or comp
				// overrides exist for this id.
				XmlNode targetColCanHaveFocus = subjectOverride;
				if (subjectOverride != XmlDoc.NullNode)       // if there are overrides, set up comp to match
				{
					targetColCanHaveFocus = FormOverridesNode.SelectSingleNode(string.Format("subject[@targetExpressionId={0}]/overCompOverride[position() = {1}]/eldefen/fieldOverrides[@mayHaveFocus='true']", targetExpressionId, targetCol));
					// looking for nodeName = "overCompOverrides" - 
				}
				else
				{
					targetColCanHaveFocus = FormOverridesNode.SelectSingleNode(string.Format("subject[@targetExpressionId={0}]/fieldOverrides", targetExpressionId));
					if (compOverride != XmlDoc.NullNode)      // if there are no overrides for subject, but there are for comp, set up a subject node.
						targetColCanHaveFocus = FormOverridesNode.SelectSingleNode(string.Format("subject[@targetExpressionId={0}]/overCompOverride[position() = {1}]/eldefen/fieldOverrides[@mayHaveFocus='true']", targetExpressionId, targetCol));
				}

				if (targetColCanHaveFocus != XmlDoc.NullNode)
				{
					int targetY = int.Parse(targetFieldNode.Attributes["y"].Value);

					// For changed events, the focus call goes into a new else branch before each
					// closing " }}". For other events it goes before every ";}", so f();} with y
					// 506 becomes f(); followed by the call for text[@y='506'] and then }.
					switch (scriptEvent)
					{
						case Schema.Attribute.ChangedSubject:
						case Schema.Attribute.ChangedComp1:
						case Schema.Attribute.ChangedComp2:
						case Schema.Attribute.ChangedComp3:
						case Schema.Attribute.ChangedComp4:
						case Schema.Attribute.ChangedComp5:
						case Schema.Attribute.ChangedComp6:
							value = value.Replace(" }}", " } else {" + SetFocusToField("xfdf/pages/page/text[@y='" + targetY + "']") + "}}");
							break;
						default:
							value = value.Replace(";}", ";" + SetFocusToField("xfdf/pages/page/text[@y='" + targetY + "']") + "}");
							break;
					}
					// If neither pattern was found, the call goes after every semicolon, so a
					// script with two statements gains two calls.
					if (value == valueClone)
						// formScript isn't closed with a "}", e.g. onload for /FormEntry/Neighborhood1 doesn't contain function()
						value = value.Replace(";", ";" + SetFocusToField("xfdf/pages/page/text[@y='" + targetY + "']") + ";");
					// A script with no semicolon at all gets the call appended.
					if (value == valueClone)
						// If the formScript has no ";", this should never happen
						value += SetFocusToField("xfdf/pages/page/text[@y='" + targetY + "']") + ";";
				}
			}
			return value;
		}

		private void CopyKeyScriptEvents(XmlNode sourceNode, int sourceColumn, XmlNode targetNode, int targetCol, int compCount, XmlNodeList subjectNodes, XmlNodeList lastCompNodes)
		{
			// Nothing happens unless the source node has at least one script child.
			XmlNodeList formNodes = sourceNode.SelectNodes("script");
			if (formNodes.Count < 1)
				return;

			// <script name="Comp1LotDims" targetExpressionId="2032" sourceExpressionId="4016" event="onblur" xml:space="preserve">DBQuickList.Lookup(this);SetFocusToField("xfdf/pages/page/text[@y='506']");</script>
			CurrScriptInfo currScript = CurrScriptInfo.RetrieveCurrScriptInfo(PropertyType, ArrowSide, CompCount);
			// Each entered and changed event for the subject and four comps is handled in turn,
			// entered events first.
			foreach (string scriptEvent in upDnScriptEvents)
			{
				// The event's script text comes from the current script info, with line breaks and
				// tabs removed.
				string scriptEventValue = currScript.GetScriptEvent(scriptEvent);
				scriptEventValue = scriptEventValue.Replace("\n", "").Replace("\r", "").Replace("\t", "");
				// Collects each distinct targetExpressionId among Field text elements reached
				// through pages numbered 3 or lower, so each id is processed once per event. Every
				// such element needs an integer targetExpressionId and every page a numeric
				// number, or the parse throws.
				var subjectTargetExpressionValues = from smallNode in targetNode.SelectNodes("//page").Cast<XmlNode>().Where((p) => int.Parse(p.Attributes["number"].Value) <= 3).SelectMany((p) => p.SelectNodes("//text[@type='Field']").Cast<XmlNode>()) group smallNode by int.Parse(smallNode.Attributes["targetExpressionId"].Value) into uniqueNodes select uniqueNodes.Key;
				foreach (int tExpVal in subjectTargetExpressionValues)
				{
					// Spaces are stripped as well from here on, so the text handed to
					// ProcessScriptData has no whitespace.
					scriptEventValue = scriptEventValue.Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("\t", "");
					var tNodeList = targetNode.SelectNodes(string.Format("//text[@targetExpressionId={0}]", tExpVal));
					var sNodeList = sourceNode.SelectNodes(string.Format("//text[@targetExpressionId={0}]", tExpVal));
					// Ids found on only one side are skipped, and only the first match on each
					// side is used.
					if (tNodeList.Count < 1 || sNodeList.Count < 1) continue;

					XmlNode tNode = tNodeList[0];
					XmlNode sNode = sNodeList[0];
					// A missing standardOffset counts as 0.
					int soff = sNode.Attributes["standardOffset"] != XmlDoc.NullNode ? int.Parse(sNode.Attributes["standardOffset"].Value) : 0;
					string value = NewBaseCommand.ProcessScriptData(soff, scriptEventValue, true);
					// The focus call is added only for target fields that carry the AutoTool
					// attribute.
					if (tNode.Attributes[Schema.Attribute.AutoTool] != XmlDoc.NullNode)
					{
						value = BuildSetFocusToScriptPart(tNode, sourceColumn, targetCol, compCount, value, scriptEvent, subjectNodes, lastCompNodes);
					}
					// An empty result leaves the target's scripts as they are.
					if (value != "")
					{
						// An existing script for this event is swapped for a copy that carries the
						// new text and keeps its attributes.
						XmlNode tNodeReplace = tNode.SelectSingleNode(string.Concat("script[@event='", scriptEvent, "']"));
						if (tNodeReplace != XmlDoc.NullNode)
						{
							var otn = tNodeReplace.CloneNode(true);
							otn.InnerText = value;
							tNode.ReplaceChild(otn, tNodeReplace);
						}
						else
						{
							// With no script for the event yet, a new one is built, named Comp
							// followed by targetCol and XXX, with both expression ids set to
							// tExpVal.
							var otn = tNode.OwnerDocument.CreateElement("script");
							var oscriptName = tNode.OwnerDocument.CreateAttribute("name");
							oscriptName.Value = "Comp" + targetCol + "XXX";
							otn.Attributes.Append(oscriptName);
							var otargetExpVal = tNode.OwnerDocument.CreateAttribute("targetExpressionId");
							otargetExpVal.Value = tExpVal.ToString();
							otn.Attributes.Append(otargetExpVal);
							var osourceExpVal = tNode.OwnerDocument.CreateAttribute("sourceExpressionId");
							osourceExpVal.Value = tExpVal.ToString();
							otn.Attributes.Append(osourceExpVal);
							var oeventVal = tNode.OwnerDocument.CreateAttribute("event");
							oeventVal.Value = scriptEvent;
							otn.Attributes.Append(oeventVal);
							var ospace = tNode.OwnerDocument.CreateAttribute("space");
							ospace.Value = "preserve";
							otn.Attributes.Append(ospace);
							otn.InnerText = value;
							tNode.AppendChild(otn);
						}
					}
				}
			}
		}

		internal bool RefactorGridlet(string gridletFile, QuickListArrowSide quickListArrowSide)
		{
			// Same one-time parse as in BuildSxSForm; malformed XML returns false.
			if (this.gridletNavigation == null && !string.IsNullOrEmpty(this.GridletNavigationXml))
			{
				try
				{
					XmlDocument navigation = new XmlDocument();
					navigation.XmlResolver = null;
					navigation.LoadXml(this.GridletNavigationXml);
					this.gridletNavigation = navigation;
				}
				catch (XmlException)
				{
					return false;
				}
			}
			// With no navigation XML there is nothing to renumber, so the gridlet file is left
			// untouched and true is returned.
			if (this.gridletNavigation == null) return true;
			bool retval = false;
			try
			{
				eldefen.Common.Library.XmlDoc gridlet = new eldefen.Common.Library.XmlDoc();

				// A file that fails to load returns false, and any exception during renumbering or
				// saving also ends in false.
				if (gridlet.LoadFromFile(gridletFile))
				{
					GridletRenumber renumber = new GridletRenumber(gridlet);
					renumber.SetupRenumberFields(ref this.gridletNavigation);
					// Renumber fields are always set up, but the navigation itself is renumbered
					// only for a left arrow side; the gridlet is saved back to the same path in
					// both cases.
					if (quickListArrowSide == QuickListArrowSide.Left) renumber.RenumberNav(ref gridlet);
					retval = gridlet.Save(gridletFile);
				}
			}
			catch (Exception)
			{
				retval = false;
			}
			return retval;
		}
	}
}
