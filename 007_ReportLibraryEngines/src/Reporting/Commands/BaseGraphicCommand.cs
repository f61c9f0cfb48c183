/*
 * Holds the position, size, line end, thickness and colour state shared by graphic commands, and
 * converts it between XML attributes and an element string. XML attributes are read by
 * ProcessGraphicXmlAttribute, which fills the value fields and their matching Has flags.
 * SetGraphicCommandType then compares each value with its Simple baseline and chooses Simple or
 * Complex. ToString uses that choice to write either a "graphic" element or a "complex" element
 * with child value elements. ToString throws while the type is still Null, so
 * SetGraphicCommandType has to run before it. The page-position members add parent group offsets
 * and page margins, which hit testing and bounds growth depend on.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using eldefen.Common.PDFLib;

namespace ReportLibrary.Engines.Reporting.Commands
{
	//==================================================================================================
	public abstract partial class BaseGraphicCommand : BaseCommand
	{
		#region GraphicCommandTypes enum

		//----------------------------------------------------------------------------------------------------
		public enum GraphicCommandTypes
		{
			Null,//m_GraphicCommandType hasn't been set yet
			Simple,
			Complex,
		}

		#endregion//GraphicCommandTypes enum

		/// <summary>
		/// Each value has its own Has flag because 0 is a valid coordinate. The flag, not the
		/// value, decides whether ToString writes the attribute.
		/// </summary>
		private double				m_dX						= 0;
		private bool				m_bHasX						= false;
		private double				m_dY						= 0;
		private bool				m_bHasY						= false;

		private double				m_dWidth					= 0;
		private bool				m_bHasWidth					= false;
		private double				m_dHeight					= 0;
		private bool				m_bHasHeight				= false;

		//should only be used by lines
		private double				m_dX2						= 0;
		private bool				m_bHasX2					= false;
		private double				m_dY2						= 0;
		private bool				m_bHasY2					= false;

		/// <summary>
		/// Null means no thickness was given. ToString writes the thickness attribute only when
		/// this is non-null, even when the value is 0.
		/// </summary>
		private double?				m_dLineThickness			= null;
		private double?				m_dPreciseLineThickness		= null;
		/// <summary>
		/// A true flag with a null key is still written, as linecolor="NULL". The flag records that
		/// the attribute appeared, and the key records what it named.
		/// </summary>
		private bool				m_bHasLineColor				= false;
		private bool				m_bHasFillColor				= false;
		private string				m_strLineColorKey			= null;
		private string				m_strFillColorKey			= null;

		private string				m_strGroupName				= null;

		/// <summary>
		/// Stays Null until SetGraphicCommandType runs. ToString throws for any value other than
		/// Simple or Complex.
		/// </summary>
		private GraphicCommandTypes	m_GraphicCommandType		= GraphicCommandTypes.Null;
		/// <summary>
		/// These are baseline values. When a set dimension differs from its baseline, the command
		/// becomes Complex and ToString writes a $name$ placeholder instead of the plain name.
		/// </summary>
		private double				m_dSimpleX					= 0;
		private double				m_dSimpleY					= 0;
		private double				m_dSimpleWidth				= 0;
		private double				m_dSimpleHeight				= 0;

		//----------------------------------------------------------------------------------------------------
		public BaseGraphicCommand()
			: base()
		{}

		/// <summary>The drawing engine the command's colour keys belong to.</summary>
		public string EngineName { get; set; } = "Report";

		/// <summary>The comment written with the command in the form file.</summary>
		public string Comment { get; set; }

		/// <summary>Id and comment text written before the command's element.</summary>
		private string m_strIdAndOptionalCommentBeforeEachCloseTag = null;

		/// <summary>The command the storage text of this command is written inside.</summary>
		protected BaseCommand ParentSuperSection
		{
			// The parent that serialization is done under. ToString throws when this is null.
			get { return ParentCommand; }
		}

		/// <summary>
		/// The borders of the command's page: its margins (top and bottom take the top margin,
		/// left and right the left margin); 0 when the command is on no page.
		/// </summary>
		protected void GetPageCommandOffset(out double ar_dTop, out double ar_dBottom, out double ar_dLeft, out double ar_dRight, PageCommand a_Page)
		{
			// A page passed in takes priority over the command's own PageCommand. With neither,
			// all four offsets come out as 0.
			PageCommand pg = a_Page ?? PageCommand;
			ar_dTop = ar_dBottom = (pg != null) ? pg.PageMarginTop : 0.0;
			ar_dLeft = ar_dRight = (pg != null) ? pg.PageMarginLeft : 0.0;
		}
		//----------------------------------------------------------------------------------------------------
		// This function will override how a command "prints" itself to a string
		//	It will be called by various functions in the StorageEngine interface
		//	- StorageEngine::Command_ToString
		//	- StorageEngine::Command_ToStringOnlyChangingValues
		//	- etc (it will probably be called by all the "string" versions of functions)
		public override string ToString()
		{
			string	strReturn = null;

			// Used only to give the thrown StorageEngineException its context. The current command
			// is filled in further down, just before the first throw.
			EngineNavigation	CurrentMessageLocation				= new EngineNavigation();

			string	strHasXWithSpaceSet	= null;
			// Only Complex commands produce a token. For X=10 with SimpleX=5 the token is "$x$".
			// For X=10 with SimpleX=10 it is "x", and in that case the value itself goes into the
			// block data below.
			if (GraphicCommandType == GraphicCommandTypes.Complex) {
				if		(SimpleX != X)				strHasXWithSpaceSet = "$x$";
				else if (X != double.MaxValue)	strHasXWithSpaceSet = "x";
			}
			// The token is dropped unless HasX is set, so a Simple command, or one with no x,
			// writes no x attribute.
			if (HasX == true && strHasXWithSpaceSet != null)
			{
				strHasXWithSpaceSet = " " + strHasXWithSpaceSet;
			}
			else
			{
				strHasXWithSpaceSet = null;
			}

			string	strHasYWithSpaceSet	= null;
			if (GraphicCommandType == GraphicCommandTypes.Complex) {
				if		(SimpleY != Y)				strHasYWithSpaceSet = "$y$";
				else if (Y != double.MaxValue)	strHasYWithSpaceSet = "y";
			}
			if (HasY == true && strHasYWithSpaceSet != null)
			{
				strHasYWithSpaceSet = " " + strHasYWithSpaceSet;
			}
			else
				strHasYWithSpaceSet = null;

			string	strHasWidthWithSpaceSet	= null;
			if (GraphicCommandType == GraphicCommandTypes.Complex) {
				if		(SimpleWidth != Width)			strHasWidthWithSpaceSet = "$width$";
				else if (Width != double.MaxValue)		strHasWidthWithSpaceSet = "width";
			}
			if (HasWidth == true && strHasWidthWithSpaceSet != null)
			{
				strHasWidthWithSpaceSet = " " + strHasWidthWithSpaceSet;
			}
			else
				strHasWidthWithSpaceSet = null;

			string	strHasHeightWithSpaceSet	= null;
			if (GraphicCommandType == GraphicCommandTypes.Complex) {
				if		(SimpleHeight != Height)		 strHasHeightWithSpaceSet = "$height$";
				else if (Height != double.MaxValue)	 strHasHeightWithSpaceSet = "height";
			}
			if (HasHeight == true && strHasHeightWithSpaceSet != null)
			{
				strHasHeightWithSpaceSet = " " + strHasHeightWithSpaceSet;
			}
			else
				strHasHeightWithSpaceSet = null;
				
			string	strHasX2WithSpaceSet	= null;
			if (GraphicCommandType == GraphicCommandTypes.Complex) {
				// X2 has no Simple baseline, so no placeholder form exists. A Complex command
				// writes "x2" whenever X2 is not double.MaxValue and HasX2 is set.
				if (X2 != double.MaxValue) strHasX2WithSpaceSet = "x2";
			}
			if (HasX2 == true && strHasX2WithSpaceSet != null)
			{
				strHasX2WithSpaceSet = " " + strHasX2WithSpaceSet;
			}
			else
				strHasX2WithSpaceSet = null;

			string	strHasY2WithSpaceSet	= null;
			if (GraphicCommandType == GraphicCommandTypes.Complex) {
				if (Y2 != double.MaxValue) strHasY2WithSpaceSet = "y2";
			}
			if (HasY2 == true && strHasY2WithSpaceSet != null)
			{
				strHasY2WithSpaceSet = " " + strHasY2WithSpaceSet;
			}
			else
				strHasY2WithSpaceSet = null;

			CurrentMessageLocation.CurrentCommand	= this;

			// Checked after the tokens are built but before anything is written, so a command with
			// no parent never produces output.
			if (ParentSuperSection == null)
			{
				throw(new StorageEngineException(CurrentMessageLocation, "ParentSuperSection==null, don't know how to handle this error condition, most likely a command wasn't assigned a Parent"));
			}

			string	strNodeName			= null;
			string	strGMSEngineName		= null;
			string	strBlockData			= null;

			// The engine attribute is written whenever EngineName is set, whatever the command
			// type. The default "Report" gives engine="Report".
			if (EngineName != null)
			{
				strGMSEngineName		= string.Format(" engine=\"{0}\"", EngineName);
			}

			if (GraphicCommandType == GraphicCommandTypes.Simple)
			{
				strNodeName	= "graphic";
			}
			else if (GraphicCommandType == GraphicCommandTypes.Complex)
			{
				strNodeName		= "complex";

				// Child value elements are added only where the value matches its baseline. A
				// differing value already appears as a $name$ placeholder on the open tag.
				// Example: X=10 and SimpleX=10 add <x value="10" unit="pt" />.
				if (SimpleX == X)					XmlToReportLibrary.BlockTypeData.AddBlockFullEx(ref strBlockData, string.Format("			<x value=\"{0}\" unit=\"pt\" />\r\n", X));
				if (SimpleY == Y)					XmlToReportLibrary.BlockTypeData.AddBlockFullEx(ref strBlockData, string.Format("			<y value=\"{0}\" unit=\"pt\" />\r\n", Y));
				if (SimpleWidth == Width)			XmlToReportLibrary.BlockTypeData.AddBlockFullEx(ref strBlockData, string.Format("			<width value=\"{0}\" unit=\"pt\" />\r\n", Width));
				if (SimpleHeight == Height)		XmlToReportLibrary.BlockTypeData.AddBlockFullEx(ref strBlockData, string.Format("			<height value=\"{0}\" unit=\"pt\" />\r\n", Height));
				
				if (X2 != double.MaxValue)	XmlToReportLibrary.BlockTypeData.AddBlockFullEx(ref strBlockData, string.Format("			<x2 value=\"{0}\" unit=\"pt\" />\r\n", X2));
				if (Y2 != double.MaxValue)		XmlToReportLibrary.BlockTypeData.AddBlockFullEx(ref strBlockData, string.Format("			<y2 value=\"{0}\" unit=\"pt\" />\r\n", Y2));
			}
			else
			{
				throw(new StorageEngineException(CurrentMessageLocation, "GraphicCommandType is set to the wrong value"));
			}

			string	strLineThickness			= null;
			string	strImportantLineThickness	= null;
			// Tests the nullable field, not LineThickness, whose getter turns null into 0.
			if (m_dLineThickness != null)
			{
				strLineThickness = string.Format(" thickness=\"{0}\" unit=\"pt\"", LineThickness);
			}

			if (m_dPreciseLineThickness != null)
			{
				//intentially positioned after the regular line thinkess will make this the important one to the engine when it draws
				strImportantLineThickness = string.Format(" precisethickness=\"{0}\" unit=\"pt\"", PreciseLineThickness);
			}

			//----------------------------------------
			string	strHasLineColor	= null;
			if (m_bHasLineColor == true)
			{
				// Only the line colour path checks EngineName before the colour lookup. If it is
				// missing, an exception is thrown instead of a colour being written.
				if (EngineName == null)
					throw new Exception("Error, engine name is not set.");

				if		(m_strLineColorKey == null)
				{
					strHasLineColor = " linecolor=\"NULL\"";
				}
				else {
					Color c = ReportLibraryCommonAppearance.GetColorValue(new EngineNavigation(), m_strLineColorKey, EngineName);
					// "X8" always gives 8 hex digits; Substring(2) drops the alpha byte. For
					// opaque red 0xFFFF0000 this gives "FF0000".
					strHasLineColor = string.Concat(" linecolor=\"",
						c.ToArgb().ToString("X8").Substring(2) , "\"");
				}
			}

			string	strHasFillColor	= null;
			if (m_bHasFillColor == true)
			{
				// Same rule as the line colour: a present attribute with no key is written as
				// "NULL".
				if		(m_strFillColorKey == null)
				{
					strHasFillColor = " fillcolor=\"NULL\"";
				}
				else
				{
					strHasFillColor = string.Format(" fillcolor=\"{0}\"", ReportLibraryCommonAppearance.GetColor(new EngineNavigation(),
						m_strFillColorKey, EngineName).ToArgb().ToString("X8").Substring(2));
				}
			}

			// The id and comment text come first, then the open tag with engine, x, y, width,
			// height, x2, y2, thickness, precisethickness, linecolor and fillcolor in that order,
			// then the block data and the close tag. A Simple command with only the default engine
			// gives <graphic engine="Report">, a line break, and </graphic>, because null
			// arguments format as empty.
			strReturn	= string.Format("{5}<{0}{1}{2}{3}{4}{6}{7}{8}>\r\n{9}</{0}>\r\n",
				strNodeName,
				strGMSEngineName + strHasXWithSpaceSet + strHasYWithSpaceSet,
				strHasWidthWithSpaceSet,
				strHasHeightWithSpaceSet,
				strHasX2WithSpaceSet + strHasY2WithSpaceSet,
				m_strIdAndOptionalCommentBeforeEachCloseTag,
				strLineThickness,
				strImportantLineThickness,
				strHasLineColor + strHasFillColor,
				strBlockData);
			return(strReturn);
		}

		//----------------------------------------------------------------------------------------------------
		public virtual bool RequiresSizeDimensions
		{
			// False in this class. Subclasses override it to say they need width and height.
			get { return(false); }
		}

		//----------------------------------------------------------------------------------------------------
		public double XOnPage
		{
			get
			{
				EngineNavigation	Navigation			= new EngineNavigation();
				// The nearest enclosing group's child X offset is added. With a group offset of 50
				// and X=10 the result is 60. With no group, X is returned as is.
				if (ParentGroup == null)
					return X;
				else
					return ParentGroup.Nav_GetChildOffsetX(Navigation) + X;
			}
		}
		//----------------------------------------------------------------------------------------------------
		public double YOnPage
		{
			get
			{
				EngineNavigation	Navigation			= new EngineNavigation();
				if (ParentGroup == null)
					return Y;
				else
					return ParentGroup.Nav_GetChildOffsetY(Navigation) + Y;
			}
		}
		//----------------------------------------------------------------------------------------------------
		public double X2OnPage
		{
			get
			{
				EngineNavigation	Navigation			= new EngineNavigation();
				if (ParentGroup == null)
					return X2;
				else
					return ParentGroup.Nav_GetChildOffsetX(Navigation) + X2;
			}
		}
		//----------------------------------------------------------------------------------------------------
		public double Y2OnPage
		{
			get
			{
				EngineNavigation	Navigation			= new EngineNavigation();
				if (ParentGroup == null)
					return Y2;
				else
					return ParentGroup.Nav_GetChildOffsetY(Navigation) + Y2;
			}
		}

		//----------------------------------------------------------------------------------------------------
		//this attempts to return the rectangle that the command occupies on the page
		// It calculates the rectangle from the X/Y/Width/Height values
		public PageRectangle GetRectangle(bool a_bForceToPageCoordinatesEvenIfPopup)
		{
			PageRectangle	PageCoordinate = new PageRectangle();
			// XOnPage and YOnPage each walk the parent chain again on every access. The right and
			// bottom edges include the line thickness through WidthAll and HeightAll. Example:
			// X=10, Width=100 and thickness 2 with no group give Left 10 and Right 112.
			PageCoordinate.Left		= XOnPage;
			PageCoordinate.Right	= XOnPage + WidthAll;
			PageCoordinate.Top		= YOnPage;
			PageCoordinate.Bottom	= YOnPage + HeightAll;
			return(PageCoordinate);
		}

		//----------------------------------------------------------------------------------------------------
		public override bool IsCommandInRectangle(PageRectangle a_Rectangle)
		{
			// only return commands that actually have graphics!
			if (
				(HasX == true) &&
				(HasY == true) &&
				(HasWidth == true) &&
				(HasHeight == true) &&
				(GraphicCommandType == GraphicCommandTypes.Simple)
			)
			{
				//offset is the absolute x-position of the command (from page left)
				double	dTopBorderOffset;
				double	dBottomBorderOffset;
				double	dLeftBorderOffset;
				double	dRightBorderOffset;

				// Passing null makes the command's own PageCommand supply the margins.
				GetPageCommandOffset(out dTopBorderOffset, out dBottomBorderOffset, out dLeftBorderOffset, out dRightBorderOffset, null);

				//add the ofset to the coordinates in this command
				//bring in the command data
				PageRectangle CommandCoordinate = new PageRectangle();

				// Example: top margin 36, left margin 18, X=10, Y=20, Width=100 and Height=50 give
				// Left 28, Right 128, Top 56 and Bottom 106.
				CommandCoordinate.Right		= dRightBorderOffset + X + Width;
				CommandCoordinate.Left		= dLeftBorderOffset + X;
				CommandCoordinate.Top		= dTopBorderOffset + Y;
				CommandCoordinate.Bottom	= dBottomBorderOffset + Y + Height;

				// An inclusive overlap test, so a rectangle that only touches an edge still counts
				// as a hit.
				if (	(CommandCoordinate.Right >= a_Rectangle.Left)
					&&	(CommandCoordinate.Left <= a_Rectangle.Right)
					&&	(CommandCoordinate.Bottom >= a_Rectangle.Top)
					&&	(CommandCoordinate.Top <= a_Rectangle.Bottom)
				)
				{
					return(true);
				}
			}
			return(false);
		}

		//----------------------------------------------------------------------------------------------------
		internal override void ExpandOuterBoundsAsNeeded(ref PageRectangle ar_PageCoordinate, PageCommand a_Page)
		{
			//---------------
			//First move up
			//the page extends to where the current command is
			// (as in the printable area)
			if (ar_PageCoordinate.Top > YOnPage + a_Page.PageMarginTop)
			{
				ar_PageCoordinate.Top = YOnPage + a_Page.PageMarginTop;
			}

			//---------------
			// Move down
			if (ar_PageCoordinate.Bottom < YOnPage + HeightAll + a_Page.PageMarginTop)
			{
				ar_PageCoordinate.Bottom = YOnPage + HeightAll + a_Page.PageMarginTop;
			}

			//---------------
			//First move left
			//the RectangleOnPage.X is where the line starts
			if (ar_PageCoordinate.Left > XOnPage + a_Page.PageMarginLeft)
			{
				ar_PageCoordinate.Left = XOnPage + a_Page.PageMarginLeft;
			}

			//---------------
			// Move right
			if (ar_PageCoordinate.Right < XOnPage + WidthAll + a_Page.PageMarginLeft)
			{
				ar_PageCoordinate.Right = XOnPage + WidthAll + a_Page.PageMarginLeft;
			}
		}

		//----------------------------------------------------------------------------------------------------
		protected override bool CommandToXmlNodeSaveParametersHelper(
			XmlDocument		a_ParentDocument,
			XmlNode			a_FutureParentXmlNode,
			XmlNode			a_NewXmlNode,
			Hashtable a_htSkipValueNameList)
		{
			//make sure the command has something to save
			if (	(Comment == null)
				&&	(m_dX == 0) &&
				(m_dY == 0) &&
				(m_dWidth == 0) &&
				(m_dHeight == 0) &&
				(m_dLineThickness == null) &&
				(m_dPreciseLineThickness == null) &&
				(m_strFillColorKey == null) &&
				(m_strLineColorKey == null))
			{
				// Each graphic value name is marked in the skip list, so the caller can leave
				// those values out, before false reports that nothing needs saving.
				if (a_htSkipValueNameList != null)
				{
					a_htSkipValueNameList["X"] = 0;
					a_htSkipValueNameList["Y"] = 0;
					a_htSkipValueNameList["Width"] = 0;
					a_htSkipValueNameList["Height"] = 0;
					a_htSkipValueNameList["LineThickness"] = 0;
					a_htSkipValueNameList["PreciseLineThickness"] = 0;
					a_htSkipValueNameList["FillColorKey"] = 0;
					a_htSkipValueNameList["LineColorKey"] = 0;
				}
				return false;
			}
			return true;
		}

		//----------------------------------------------------------------------------------------------------
		protected override bool CommandToXmlNodeSaveParametersHelper(
			XmlDocument		a_ParentDocument,
			XmlNode			a_FutureParentXmlNode,
			XmlNode			a_NewXmlNode)
		{
			// The same test with no skip list, so only the true or false result matters.
			return CommandToXmlNodeSaveParametersHelper(a_ParentDocument, a_FutureParentXmlNode, a_NewXmlNode, null);
		}

		//----------------------------------------------------------------------------------------------------
		//this function is private because its called only by either the engine or subclasses and not by clients
		internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
		{
			//-------------
			//check the reqirements that all commands adhere to
			if (base.ValidateAttributes(a_ReportEngine, a_FutureParentCommand) == false)
				return(false);

			return(true);
		}

		//----------------------------------------------------------------------------------------------------
		//needed to know how to map the X,Y,Width.Height,X2,Y2 commands to/from XML
		//this function is private because it is only going to be called 
		// by XmlToCommands functions and subclasses and not by clients
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			// Both the normal attribute path and the unreflected path end in the same handler. Any
			// name the handler doesn't know goes on to base.ProcessXmlAttribute.
			return ProcessGraphicXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
		}

		// Subclasses that read their own attributes by reflection still take position and colours here.
		protected override bool ProcessUnreflectedXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			return ProcessGraphicXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
		}

		private bool ProcessGraphicXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			//------
			if (a_XmlAttribute.Name == "x")
			{
				// The parsed number goes straight into the field through the out argument. The Has
				// flag is set only on success, and a failure reports an error and returns false.
				// The same pattern repeats for y, width, height, x2 and y2.
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out m_dX) == true)
				{
					HasX = true;
				}
				else
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "X coordinate was not set", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "y")
			{
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out m_dY) == true)
				{
					HasY = true;
				}
				else
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "Y coordinate was not set", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "width")
			{
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out m_dWidth) == true)
				{
					HasWidth = true;
				}
				else
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "The Width coordinate was not set", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "height")
			{
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out m_dHeight) == true)
				{
					HasHeight = true;
				}
				else
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "The Height coordinate was not set", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				return(true);
			}

			//These two are used to create lines, rectangles and a variety of graphical elements:
			//for rectangles graphical elements X1 and Y1 are always zero and therefore not used
			//------
			if (a_XmlAttribute.Name == "x2")
			{
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out m_dX2) == true)
				{
					HasX2 = true;
				}
				else
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "The X2 coordinate was not set", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "y2")
			{
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out m_dY2) == true)
				{
					HasY2 = true;
				}
				else { 

					a_ReportEngine.Error(true, false, new EngineNavigation(), "The Y2 coordinate was not set", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "thickness")
			{
				double dVal;
				// Parsed into a local first, so on failure the thickness field keeps its earlier
				// value, null if none was given.
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out dVal) == false)
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "Cannot process the value of LineThickness", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				LineThickness = dVal;
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "precisethickness")
			{
				double dVal;
				if (base.ProcessAttributeAsDouble(a_ReportEngine, a_XmlAttribute.Value, 0, out dVal) == false)
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "Cannot process the value of PreciseLineThickness", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}

				PreciseLineThickness = dVal;
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "linecolor")
			{
				// The flag is set before parsing, so the line colour counts as present even if
				// reading the value fails.
				m_bHasLineColor		= true;
				// Allow this to be omitted. Processed in XmlToControls.cs
				if (ProcessAttributeAsString(a_XmlAttribute.Value, null, out m_strLineColorKey) == false)
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "Cannot process the value of LineColor", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}
				return(true);
			}

			//------
			if (a_XmlAttribute.Name == "fillcolor")
			{
				m_bHasFillColor		= true;
				
				// If the attribute value can't be read, an empty string is tried in its place. An
				// error is reported only when both attempts fail.
				if (	(ProcessAttributeAsString(a_XmlAttribute.Value, null, out m_strFillColorKey) == false) &&
						(ProcessAttributeAsString("", null, out m_strFillColorKey) == false)
					)
				{
					a_ReportEngine.Error(true, false, new EngineNavigation(), "Cannot process the value of FillColor", "BaseGraphicCommand", "ProcessXmlAttribute", null);
					return(false);
				}

				return(true);
			}

			//------
			return(base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute));
		}

		//----------------------------------------------------------------------------------------------------
		internal override ThreadSafeList<Type>	AllowedSubCommandTypes
		{
			get {
				// A new list is built on each access. It holds only BaseCommand, the root command
				// type.
				ThreadSafeList<Type> HaltListLet = new ThreadSafeList<Type>(new Type[] {
					typeof(BaseCommand) }
				);
				return(HaltListLet);
			}
		}

		//----------------------------------------------------------------------------------------------------
		// Used by the editor and GPL code.
		internal override void ClearMemberVariableOfMemberValue(string a_strMemberValueName) {
			// Throws on every call, so any subclass that reaches this through the editor must
			// override it.
			throw new Exception("Need overload");
		}

		//----------------------------------------------------------------------------------------------------
		protected void SetFillColorKey(string key) {
			// The flag is set whatever the key is. The result of reading the key is not checked.
			m_bHasFillColor = true;
			ProcessAttributeAsString(key, null, out m_strFillColorKey);
		}

		//----------------------------------------------------------------------------------------------------
		public GroupCommand GetParentGroupCommand() {
			// Walks up the parent chain and returns the nearest GroupCommand, or null at the root.
			// Example: a command inside a section inside a group returns that group.
			for (
				// Note that it starts at BaseCommand.Parent, not GroupCommand.Parent.
				BaseCommand c=Parent;
				c != null;
				c=c.Parent)
			{
				if (c is GroupCommand)
					return (GroupCommand)c;
			}
			return null;
		}
		//----------------------------------------------------------------------------------------------------
		public GroupCommand ParentGroup
		{
			// Not cached. Each read walks the parent chain again.
			get { return GetParentGroupCommand(); }
		}
		//----------------------------------------------------------------------------------------------------
		public string GroupName
		{
			get
			{
				return m_strGroupName;
			} 
			set
			{
				m_strGroupName = value;
			}
		}

		//----------------------------------------------------------------------------------------------------
		public bool HasX
		{
			// The Has flags can be cleared on their own. Setting HasX to false hides X from
			// ToString without resetting the stored value.
			get { return(m_bHasX); }
			set { m_bHasX = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasY
		{
			get { return(m_bHasY); }
			set { m_bHasY = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasWidth
		{
			get { return(m_bHasWidth); }
			set { m_bHasWidth = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasHeight
		{
			get { return(m_bHasHeight); }
			set { m_bHasHeight = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasX2
		{
			get { return(m_bHasX2); }
			set { m_bHasX2 = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasY2
		{
			get { return(m_bHasY2); }
			set { m_bHasY2 = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasLineThickness
		{
			// Derived from the nullable field. Setting LineThickness to any value, including 0,
			// makes this true.
			get { return(m_dLineThickness != null); }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasPreciseLineThickness
		{
			get { return(m_dPreciseLineThickness != null); }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasLineColor
		{
			get { return(m_bHasLineColor); }
			set { m_bHasLineColor = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public bool HasFillColor
		{
			get { return(m_bHasFillColor); }
			set { m_bHasFillColor = value; }
		}

		//----------------------------------------------------------------------------------------------------
		public GraphicCommandTypes GraphicCommandType
		{
			get { return(m_GraphicCommandType); }
			// Only subclasses can set the type directly. Others go through SetGraphicCommandType.
			protected set { m_GraphicCommandType = value; }
		}

		//----------------------------------------------------------------------------------------------------
		public double SimpleX
		{
			get { return(m_dSimpleX); }
			set { m_dSimpleX = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public double SimpleY
		{
			get { return(m_dSimpleY); }
			set { m_dSimpleY = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public double SimpleWidth
		{
			get { return(m_dSimpleWidth); }
			set { m_dSimpleWidth = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public double SimpleHeight
		{
			get { return(m_dSimpleHeight); }
			set { m_dSimpleHeight = value; }
		}

		//----------------------------------------------------------------------------------------------------
		protected virtual void SetGraphicCommandTypeHelper()
		{
			// Runs only for Simple commands and only moves them to Complex. A command already
			// marked Complex is never moved back here.
			if (m_GraphicCommandType == GraphicCommandTypes.Simple)
			{
				if (
					(HasX == true &&
					SimpleX != X)
					||
					(HasY == true &&
					SimpleY != Y)
					||
					(HasWidth == true &&
					SimpleWidth != Width)
					||
					(HasHeight == true &&
					SimpleHeight != Height)
				)
				{
					// if the graphics are not empty and the value's don't match then switch to complex
					m_GraphicCommandType = GraphicCommandTypes.Complex;
				}
			}
		}

		//----------------------------------------------------------------------------------------------------
		public void SetGraphicCommandType(bool a_bForceReset)
		{
			// Does nothing once a type is chosen, unless a_bForceReset is true.
			if ( (m_GraphicCommandType == GraphicCommandTypes.Null) ||
				(a_bForceReset == true) )
			{
				//forces/ovverride the command type if it isn't set
				if (	(HasX == true &&
					X != SimpleX)
					&&
					(HasY == true &&
					Y != SimpleY)
					&&
					(HasWidth == true &&
					Width != SimpleWidth)
					&&
					(HasHeight == true &&
					Height != SimpleHeight)
					)
				{
					m_GraphicCommandType = GraphicCommandTypes.Complex;
				}
				else
				{
					m_GraphicCommandType = GraphicCommandTypes.Simple;
				}

				SetGraphicCommandTypeHelper();
			}
		}

		//----------------------------------------------------------------------------------------------------
		//root access
		public double LineThickness
		{
			// An unset thickness reads as 0, which is what HeightAll and WidthAll add.
			get { return(m_dLineThickness ?? 0.0); }
			set { m_dLineThickness = value; }
		}
		//----------------------------------------------------------------------------------------------------
		public double PreciseLineThickness
		{
			get { return(m_dPreciseLineThickness ?? 0.0); }
			set { m_dPreciseLineThickness = value; }
		}

		//----------------------------------------------------------------------------------------------------
		public Color GetLineColor(EngineNavigation a_Navigation, bool a_bAsPrinter)
		{
			// If there's no color set, return Color.Empty and let the 
			// controls decide which default they prefer.
			if (m_strLineColorKey==null)
				return Color.Empty;

			if (a_bAsPrinter)
				return(ReportLibraryCommonAppearance.GetColorAsPrinter(a_Navigation, m_strLineColorKey, EngineName));
			else
				return(ReportLibraryCommonAppearance.GetColor(a_Navigation, m_strLineColorKey, EngineName));
		}
		//----------------------------------------------------------------------------------------------------
		public void SetLineColor(EngineNavigation a_Navigation, Color a_Color)
		{
		}
		//----------------------------------------------------------------------------------------------------
		public Color GetFillColor(EngineNavigation a_Navigation, bool a_bAsPrinter)
		{
			// If there's no color set, return Color.Empty and let the 
			// controls decide which default they prefer.
			if (m_strFillColorKey==null)
				return Color.Empty;

			if (a_bAsPrinter)
				return(ReportLibraryCommonAppearance.GetColorAsPrinter(a_Navigation, m_strFillColorKey, EngineName));
			else
				return(ReportLibraryCommonAppearance.GetColor(a_Navigation, m_strFillColorKey, EngineName));
		}
		//----------------------------------------------------------------------------------------------------
		public void SetFillColor(EngineNavigation a_Navigation, Color a_Color)
		{
		}

		//----------------------------------------------------------------------------------------------------
		//leading x of the graphic command
		public double X
		{
			get { return(m_dX); }
			// Setting X also marks it present. The other coordinate and size setters below do the
			// same.
			set { m_dX = value; m_bHasX = true; }
		}

		//----------------------------------------------------------------------------------------------------
		//leading y of the graphic command
		public double Y
		{
			get { return(m_dY); }
			set { m_dY = value; m_bHasY = true; }
		}
		//----------------------------------------------------------------------------------------------------
		//root access
		//overridden by Ellipse commands
		public virtual double HeightAll
		{
			// Height plus the full line thickness. Height is virtual too, so a subclass override
			// of it changes this result as well.
			get { return(Height + LineThickness); }
		}

		//----------------------------------------------------------------------------------------------------
		//root access
		//overridden by Ellipse commands
		public virtual double WidthAll
		{
			get { return(Width + LineThickness); }
		}

		//----------------------------------------------------------------------------------------------------
		//width of the graphic command
		public double Width
		{
			get { return(m_dWidth); }
			set { m_dWidth = value; m_bHasWidth = true; }
		}

		//----------------------------------------------------------------------------------------------------
		//height of the graphic command
		public virtual double Height
		{
			get { return(m_dHeight); }
			set { m_dHeight = value; m_bHasHeight = true; }
		}

		//----------------------------------------------------------------------------------------------------
		//trailing x of the graphic command
		public double X2
		{
			get { return(m_dX2); }
			set { m_dX2 = value; m_bHasX2 = true; }
		}
		//----------------------------------------------------------------------------------------------------
		//trailing y of the graphic command
		public double Y2
		{
			get { return(m_dY2); }
			set { m_dY2 = value; m_bHasY2 = true; }
		}
	}
}
