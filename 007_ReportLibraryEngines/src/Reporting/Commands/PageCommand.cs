/*
 * Models one page of a report form: its area and size, page flags stamped with modification times,
 * its field commands, its database-linked child commands, and the selection and keyboard
 * navigation over them. Sub-commands reach the page through AddSubCommandPostHelper, which
 * ManuallyAddCommandToPage also uses. That helper indexes child commands by control name and hands
 * fields to AddFieldNodeForTracking. That method threads each field into two linked orders, tab
 * (Edit) and enter, whose records live in FieldNavigation and whose ends are kept as field names.
 * PostRemoveSubCommand unhooks a field again, and UnloadCommandHelper empties the tracking
 * collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Xml;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.PDFLib;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
	public partial class PageCommand : BaseCommand, IDisposable
	{
		/// <summary>
		/// The page's field commands keyed by field name. It is created once in the constructor and
		/// only emptied, never replaced, on unload, so references to it stay valid.
		/// </summary>
		private FieldCollection				m_Fields;

		// the page's area: left/top corner and right/bottom edges (points)
		private double						m_dblX1;
		private double						m_dblY1;
		/// <summary>
		/// The right edge is recomputed by the Width setter as m_dblX1 plus the width at that
		/// moment, and exposed as X2.
		/// </summary>
		private double						m_dblRight;
		/// <summary>
		/// The bottom edge is recomputed by the Height setter as m_dblY1 plus the height, and
		/// exposed as Y2.
		/// </summary>
		private double						m_dblBottom;

		/// <summary>
		/// Chooses which branch of AddFieldNodeForTracking links new fields. The two branches
		/// differ in that left-to-right also records EditInsertedBefore/EnterInsertedBefore on the
		/// old last field.
		/// </summary>
		private TrackTabDirections			m_TrackTabDirection = TrackTabDirections.TrackTabDirectionLeftToRight;
		// the level of the page's children in the report's command tree
		private int							m_nTreeLevel = 1;

		/// <summary>
		/// A cached union of the sub-commands' bounds, built lazily by GetOuterCommandBounds. It is
		/// reset to null in UnloadCommandHelper so that it is rebuilt after a reload.
		/// </summary>
		private PageRectangle				m_OuterBounds = null;

		// page-specific attributes
		private PrintEngine.PrinterTypes	m_LastPrinterType = PrintEngine.PrinterTypes.Main;

		// track our database-linked child commands
		private List<ChildCommand>				m_ChildCommands = new List<ChildCommand>();

		// track our database-linked child commands by Child Name
		private Dictionary<string, ChildCommand>		m_ChildCommandsByChildName = new Dictionary<string, ChildCommand>();

		private bool						m_bSubCommandHasSubCommands = false;
		/// <summary>
		/// Starts from the watermark command's standard transparency, as converted by
		/// Handy.RequiredPercentToProperFloat.
		/// </summary>
		private float						m_fWatermarkTransparency = Handy.RequiredPercentToProperFloat(WatermarkCommand.WatermarkTransparency.CStandard);

		// hold our quick notes
		private List<QuickNoteData>				m_QuickNotes = null;
		/// <summary>
		/// These events are raised only through the TriggerQuickNote methods. AddQuickNote and
		/// AbandonQuickNote change the list without raising them.
		/// </summary>
		public event EventHandler				QuickNoteAdded;
		public event EventHandler				QuickNoteAbandoned;
		public event EventHandler				QuickNoteChanged;

		private bool						m_bExpandedAsDisplayPage = false;
		private bool						m_bShowInTOC = false;
		private bool						m_bSigned = false;
		/// <summary>
		/// Free text used as the page's label, for example in ToString; it is not tied to Number or
		/// PageIndex.
		/// </summary>
		private string						m_strPageNumber = null;
		private int							m_nPrintedCopies = 0;
		private bool						m_bPrinted = false;
		private bool						m_bFormSplit = false;
		private string						m_strIconKey = null;
		private string						m_strTitle = null;

		/// <summary>
		/// Starts true and is set back to true whenever a sub-command is checked, added below the
		/// page or untracked. Only an outside caller clears it, through CacheDirty.
		/// </summary>
		private bool						m_bCacheDirty = true;

		/// <summary>
		/// Null until the XML attribute or the setter supplies a value. Reading Width or Height
		/// before then throws InvalidOperationException from Nullable.Value.
		/// </summary>
		private double?						m_dblWidth;
		private double?						m_dblHeight;

		/// <summary>
		/// Null until it is set. HasNumber tells callers whether reading Number is allowed.
		/// </summary>
		private int?						m_iNumber;

		private string						m_strPageInfoFileNumberText;

		private string						m_strSummaryPhraseText;

		private bool						m_bShowSummaryPhrase;
		private double						m_dSummaryPhraseOffsetX;
		private double						m_dSummaryPhraseOffsetY;
		private Font						m_SummaryPhraseFont;
		private Color						m_SummaryPhraseColor;

		// track field tabbing and entering
		private OrderedFieldNavigationDictionary fieldNavigation = null;
		/// <summary>
		/// Names of the first and last fields of the tab and enter chains. All four are null until
		/// the first field is tracked, and a null FirstTabField together with a null
		/// FirstEnterField marks an empty chain.
		/// </summary>
		private string						m_strFirstTabField = null;
		private string						m_strLastTabField = null;
		private string						m_strFirstEnterField = null;
		private string						m_strLastEnterField = null;

		/// <summary>
		/// Created on first access through UpDownFirstFields/UpDownLastFields.
		/// AddFieldNodeForTracking adds to the first-field list only.
		/// </summary>
		private List<string>					m_UpDownFirstFields = null;
		private List<string>					m_UpDownLastFields = null;

		/// <summary>
		/// ModifiedTime moves on every stamped change, while ModifiedVisibleTime moves only for
		/// changes flagged as visible.
		/// </summary>
		private DateTime						m_ModifiedTime;
		private DateTime						m_ModifiedVisibleTime;

		/// <summary>
		/// Static, so one lock object is shared by every page instance rather than held per page.
		/// </summary>
		private static object				m_RenderLock = new object();

		// We have to maintain a list of hyperlinks so we can override the MouseDown event, which is changed when in Presentation Mode.
		private List<TextCommand>			m_lstHyperlinks = null;

		/// <summary>
		/// Set by PostValidateSubCommands from the presence of a Gridlet child element in the
		/// page's XML.
		/// </summary>
		private bool						m_bIsGridlet;

		/// <summary>
		/// The gridlet margins read from Margin1X/Margin2X. They stay at their previous values when
		/// a page without a Gridlet element is validated.
		/// </summary>
		private int							m_nGridletMarginX1;
		private int							m_nGridletMarginX2;

		// We can't use the generic list because I get errors deserializing it.  But, we do need a thread-safe list, so ...
		private ThreadSafeList<PopupCommand>	visiblePopups = new ThreadSafeList<PopupCommand>();

		/// <summary>
		/// The field collection has to exist before any sub-command is added, because
		/// AddFieldNodeForTracking writes into it.
		/// </summary>
		public PageCommand()
		{
			m_FormControlClassification = ReportFormControlClassifications.PageCommand;
			Fields = CreateFieldCollection();
		}

		/// <summary>
		/// Like the summary-phrase properties below it, this is a plain stored value. Unlike the
		/// page metadata setters further down, it does not stamp the modified time.
		/// </summary>
		public string PageInfoFileNumberText
		{
			[DebuggerHidden]
			get
			{
				return m_strPageInfoFileNumberText;
			}
			[DebuggerHidden]
			set
			{
				m_strPageInfoFileNumberText = value;
			}
		}

		public string SummaryPhraseText
		{
			[DebuggerHidden]
			get
			{
				return m_strSummaryPhraseText;
			}
			[DebuggerHidden]
			set
			{
				m_strSummaryPhraseText = value;
			}
		}

		public bool ShowSummaryPhrase
		{
			[DebuggerHidden]
			get
			{
				return m_bShowSummaryPhrase;
			}
			[DebuggerHidden]
			set
			{
				m_bShowSummaryPhrase = value;
			}
		}

		public double SummaryPhraseOffsetX
		{
			[DebuggerHidden]
			get
			{
				return m_dSummaryPhraseOffsetX;
			}
			[DebuggerHidden]
			set
			{
				m_dSummaryPhraseOffsetX = value;
			}
		}

		public double SummaryPhraseOffsetY
		{
			[DebuggerHidden]
			get
			{
				return m_dSummaryPhraseOffsetY;
			}
			[DebuggerHidden]
			set
			{
				m_dSummaryPhraseOffsetY = value;
			}
		}

		public Font SummaryPhraseFont
		{
			[DebuggerHidden]
			get
			{
				return m_SummaryPhraseFont;
			}
			[DebuggerHidden]
			set
			{
				m_SummaryPhraseFont = value;
			}
		}

		public Color SummaryPhraseColor
		{
			[DebuggerHidden]
			get
			{
				return m_SummaryPhraseColor;
			}
			[DebuggerHidden]
			set
			{
				m_SummaryPhraseColor = value;
			}
		}

		/// <summary>
		/// Returns the live list itself, so callers add and remove popups directly on it.
		/// </summary>
		public ThreadSafeList<PopupCommand> VisiblePopups
		{
			[DebuggerHidden]
			get
			{
				return visiblePopups;
			}
		}

		public OrderedFieldNavigationDictionary FieldNavigation
		{
			[DebuggerHidden]
			get
			{
				// Created on first read. If the setter assigns null, the next read creates a
				// fresh, empty dictionary and drops all navigation records.
				return fieldNavigation ?? (fieldNavigation = new OrderedFieldNavigationDictionary());
			}
			[DebuggerHidden]
			set
			{
				fieldNavigation = value;
			}
		}

		/// <summary>
		/// Created on first access so that callers can add hyperlinks to it. Hit testing is done by
		/// FindHyperlinkOnPage.
		/// </summary>
		public List<TextCommand> Hyperlinks
		{
			[DebuggerHidden, DebuggerStepThrough]
			get
			{
				if (this.m_lstHyperlinks == null)
					this.m_lstHyperlinks = new List<TextCommand>();
				return this.m_lstHyperlinks;
			}
		}

		public bool IsGridlet
		{
			[DebuggerHidden]
			get
			{
				return m_bIsGridlet;
			}
		}

		internal int GridletMarginX1
		{
			[DebuggerHidden]
			get
			{
				return m_nGridletMarginX1;
			}
		}

		internal int GridletMarginX2
		{
			[DebuggerHidden]
			get
			{
				return m_nGridletMarginX2;
			}
		}

		public DateTime ModifiedTime
		{
			[DebuggerHidden]
			get
			{
				return m_ModifiedTime;
			}
			[DebuggerHidden]
			set
			{
				m_ModifiedTime = value;
			}
		}

		public DateTime ModifiedVisibleTime
		{
			[DebuggerHidden]
			get
			{
				return m_ModifiedVisibleTime;
			}
			[DebuggerHidden]
			set
			{
				m_ModifiedVisibleTime = value;
			}
		}

		/// <summary>
		/// The visible stamp copies the modified stamp exactly, so after a visible change the two
		/// times are equal.
		/// </summary>
		[DebuggerHidden]
		public void UpdateModifiedTime(DateTime dtModified, bool bVisibleChange)
		{
			ModifiedTime = dtModified;
			if (bVisibleChange)
				ModifiedVisibleTime = ModifiedTime;
		}

		/// <summary>
		/// Stamps with DateTime.Now, the local clock time.
		/// </summary>
		[DebuggerHidden]
		public void UpdateModifiedTime(bool bVisibleChange)
		{
			ModifiedTime = DateTime.Now;
			if (bVisibleChange)
				ModifiedVisibleTime = ModifiedTime;
		}

		/// <summary>
		/// Merges a command's stamps into the page's stamps. Each page stamp only moves forward: it
		/// is replaced when it is null per DateHelp.IsNull or older than the command's stamp. An
		/// older command stamp leaves the page stamp unchanged.
		/// </summary>
		[DebuggerHidden]
		public void UpdateModifiedTime(BaseCommand baseCommand)
		{
			if (baseCommand != null)
			{
				if (!DateHelp.IsNull(baseCommand.ControlDataModified))
				{
					if (DateHelp.IsNull(this.m_ModifiedTime) || this.m_ModifiedTime < baseCommand.ControlDataModified)
						this.m_ModifiedTime = baseCommand.ControlDataModified;
				}

				if (!DateHelp.IsNull(baseCommand.ControlDataModifiedVisible))
				{
					if (DateHelp.IsNull(this.m_ModifiedVisibleTime) || this.m_ModifiedVisibleTime < baseCommand.ControlDataModifiedVisible)
						this.m_ModifiedVisibleTime = baseCommand.ControlDataModifiedVisible;
				}
			}
		}

		/// <summary>
		/// Lazily created; see m_UpDownFirstFields.
		/// </summary>
		internal List<string> UpDownLastFields
		{
			[DebuggerHidden, DebuggerStepThrough]
			get
			{
				if (this.m_UpDownLastFields == null)
					this.m_UpDownLastFields = new List<string>();
				return this.m_UpDownLastFields;
			}
		}

		internal List<string> UpDownFirstFields
		{
			[DebuggerHidden, DebuggerStepThrough]
			get
			{
				if (this.m_UpDownFirstFields == null)
					this.m_UpDownFirstFields = new List<string>();
				return this.m_UpDownFirstFields;
			}
		}

		internal string LastTabField
		{
			[DebuggerHidden, DebuggerStepThrough]
			get
			{
				return m_strLastTabField;
			}
		}

		internal string FirstTabField
		{
			[DebuggerHidden, DebuggerStepThrough]
			get
			{
				return m_strFirstTabField;
			}
		}

		internal string LastEnterField
		{
			[DebuggerHidden, DebuggerStepThrough]
			get
			{
				return m_strLastEnterField;
			}
		}

		internal string FirstEnterField
		{
			[DebuggerHidden, DebuggerStepThrough]
			get
			{
				return m_strFirstEnterField;
			}
		}

		public bool CacheDirty
		{
			[DebuggerHidden]
			get
			{
				return m_bCacheDirty;
			}
			[DebuggerHidden]
			set
			{
				m_bCacheDirty = value;
			}
		}

		/// <summary>
		/// The indexer result is cast to BaseFieldCommand, so the name has to belong to a field
		/// command on this page.
		/// </summary>
		[DebuggerHidden]
		public string GetFieldText(string a_strFieldName)
		{
			return (((BaseFieldCommand)Fields[a_strFieldName]).SummaryViewFieldValueLocal);
		}

		/// <summary>
		/// With PageNumber "5", X1 10, Y1 20, width 100 and height 200, this gives "5 @ (10.00,
		/// 20.00, 110.00, 220.00)". X2 and Y2 are edges, not sizes.
		/// </summary>
		public override string ToString()
		{
			return String.Format("{0} @ ({1:0.00}, {2:0.00}, {3:0.00}, {4:0.00})", this.PageNumber, this.X1, this.Y1, this.X2, this.Y2);
		}

		/// <summary>
		/// Hyperlink bounds are relative to the page origin, so they are shifted by m_dblX1/m_dblY1
		/// before the test. For example, with X1 = 100 and link X bounds 10..50, mouse X from 110
		/// to 150 hits, both edges included.
		/// </summary>
		[DebuggerHidden]
		public TextCommand FindHyperlinkOnPage(double MousePageX, double MousePageY)
		{
			// Reads the backing field directly; with no hyperlink added there is nothing to hit.
			if (this.m_lstHyperlinks == null)
				return null;

			// The walk goes from the last added to the first added, so when hyperlinks overlap,
			// the most recently added one wins.
			for (int iPos = this.m_lstHyperlinks.Count - 1; iPos >= 0; iPos--)
			{
				TextCommand tcHyperlink = this.m_lstHyperlinks[iPos];

				// Note:  We could use X1, X2, Y1, Y2 if the page is the only one containing fields.
				if ((MousePageX >= this.m_dblX1 + tcHyperlink.Bounds.X1) && (MousePageX <= this.m_dblX1 + tcHyperlink.Bounds.X2) && (MousePageY >= this.m_dblY1 + tcHyperlink.Bounds.Y1) && (MousePageY <= this.m_dblY1 + tcHyperlink.Bounds.Y2))
					return tcHyperlink;
			}

			return null;
		}

		/// <summary>
		/// Appends matching selected sub-commands to a_List without clearing it. The method returns
		/// false only when the list or the sub-command collection is missing.
		/// </summary>
		[DebuggerHidden]
		public bool GetSelectedCommands(Guid a_gOwnerID, ref List<BaseCommand> a_List, ReportEngine.SelectionFilterModes a_FilterMode)
		{
			if (a_List == null || m_SubCommands == null)
				return false;

			foreach (BaseCommand scSubCommand in m_SubCommands)
			{
				if (scSubCommand.IsSelected)
				{
					switch (a_FilterMode)
					{
						case ReportEngine.SelectionFilterModes.All:
							// A command that is not provider-linked is judged by its provider
							// sub-command's child command, looked up by control name. A Dictionary
							// indexer throws KeyNotFoundException when no child of that name is
							// tracked, so the provider must be tracked first. Provider-linked
							// commands skip the lookup because || short-circuits.
							if (scSubCommand.IsProviderLinked || (!scSubCommand.IsProviderLinked && m_ChildCommandsByChildName[m_SubCommands[scSubCommand.ProviderID].ControlName].IsLinked))
								a_List.Add(scSubCommand);
							break;
						case ReportEngine.SelectionFilterModes.LocalChildOnly:
							if (!scSubCommand.IsProviderLinked && m_ChildCommandsByChildName[m_SubCommands[scSubCommand.ProviderID].ControlName].IsLinked)
								a_List.Add(scSubCommand);
							break;
						case ReportEngine.SelectionFilterModes.NonProviderLinkedOnly:
							if (!scSubCommand.IsProviderLinked)
								a_List.Add(scSubCommand);
							break;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Selects or deselects the sub-commands whose offset lies inside a_Area, and applies the
		/// selection mode to those outside it. a_SelectionList is kept in step with each command's
		/// IsSelected flag.
		/// </summary>
		[DebuggerHidden]
		public void SetSelectedCommands(Guid a_gOwnerID, SelectionArea a_Area, bool a_bSelected, bool a_bSetOutOfBoundFieldsToInvert, Dictionary<Guid, BaseCommand> a_SelectionList, ReportEngine.SelectModes a_SelectionMode, ReportEngine.SelectionFilterModes a_FilterMode)
		{
			if (a_Area == null || m_SubCommands == null)
				return;

			// Select the fields in the selection area.
			foreach (BaseCommand scSubCommand in m_SubCommands)
			{
				switch (a_FilterMode)
				{
					case ReportEngine.SelectionFilterModes.All:
						// In this method each case lists the commands to skip. All skips commands
						// that are neither provider-linked nor backed by a linked child.
						// LocalChildOnly skips non-provider-linked commands whose child is linked.
						// NonProviderLinkedOnly skips every non-provider-linked command.
						if (!scSubCommand.IsProviderLinked && !m_ChildCommandsByChildName[m_SubCommands[scSubCommand.ProviderID].ControlName].IsLinked)
							continue;
						break;
					case ReportEngine.SelectionFilterModes.LocalChildOnly:
						if (!scSubCommand.IsProviderLinked && m_ChildCommandsByChildName[m_SubCommands[scSubCommand.ProviderID].ControlName].IsLinked)
							continue;
						break;
					case ReportEngine.SelectionFilterModes.NonProviderLinkedOnly:
						if (!scSubCommand.IsProviderLinked)
							continue;
						break;
				}

				// Positions are made relative to the page origin so they can be compared with the
				// area, which is expressed in page coordinates.
				double dOffsetX = scSubCommand.PageLeft - this.m_dblX1; 
				double dOffsetY = scSubCommand.PageTop - this.m_dblY1;
				// The test is half-open: the left and top edges are inside, the right and bottom
				// edges are not. With an area X from 0 to 100, an offset of 100 falls outside.
				if (a_Area.X1 <= dOffsetX && dOffsetX < a_Area.X2 &&
					a_Area.Y1 <= dOffsetY && dOffsetY < a_Area.Y2)
				{
					// The dictionary is touched only when the state actually changes.
					// Dictionary.Add throws on a duplicate key, so this relies on the list
					// matching each command's IsSelected flag.
					if (scSubCommand.IsSelected != a_bSelected)
					{
						scSubCommand.IsSelected = a_bSelected;

						if (a_bSelected)
							a_SelectionList.Add(scSubCommand.ControlDataGuid, scSubCommand);
						else
							a_SelectionList.Remove(scSubCommand.ControlDataGuid);
					}
				}
				else
				{
					// Outside the area, Normal and RemoveSelection clear the selection of other
					// commands. InvertSelection toggles them, and includes the owner only when
					// a_bSetOutOfBoundFieldsToInvert is set. Secondary fields and AutoMath
					// commands are left alone in every mode.
					if ((a_SelectionMode == ReportEngine.SelectModes.Normal || a_SelectionMode == ReportEngine.SelectModes.RemoveSelection) && scSubCommand.IsSelected && scSubCommand.ControlDataGuid != a_gOwnerID && !(scSubCommand is SecondaryFieldCommand) && !(scSubCommand is AutoMathCommand))
					{
						scSubCommand.IsSelected = false;
						a_SelectionList.Remove(scSubCommand.ControlDataGuid);
					}
					else if (a_SelectionMode == ReportEngine.SelectModes.InvertSelection && (scSubCommand.ControlDataGuid != a_gOwnerID || a_bSetOutOfBoundFieldsToInvert) && !(scSubCommand is SecondaryFieldCommand) && !(scSubCommand is AutoMathCommand))
					{
						scSubCommand.IsSelected = !scSubCommand.IsSelected;

						if (scSubCommand.IsSelected)
							a_SelectionList.Add(scSubCommand.ControlDataGuid, scSubCommand);
						else
							a_SelectionList.Remove(scSubCommand.ControlDataGuid);
					}
				}
			}
		}

		/// <summary>
		/// A page cannot be hidden on screen or on the printer: both getters return false and the
		/// setters discard the value.
		/// </summary>
		public override bool HideOnScreen
		{
			[DebuggerHidden]
			get
			{
				return false;
			}
			[DebuggerHidden]
			set
			{ }
		}

		public override bool HideOnPrinter
		{
			[DebuggerHidden]
			get
			{
				return false;
			}
			[DebuggerHidden]
			set
			{ }
		}

		/// <summary>
		/// Loads a command built in code against this page's engine, then adds it and tracks it the
		/// way XML loading does. The result is false for null input or when either helper refuses.
		/// </summary>
		[DebuggerHidden]
		public bool ManuallyAddCommandToPage(BaseCommand a_Command)
		{
			if (a_Command == null)
				return false;

			try
			{
				a_Command.LoadCommand(this.ReportEngine, this);

				if (!AddSubCommandHelper(a_Command))
					return false;
				else if (!AddSubCommandPostHelper(a_Command))
					return false;
			}
			catch (Exception e)
			{
				// An exception is logged rather than rethrown, and execution continues to the
				// final return true.
				ReportEngine.LogException(e, "Unable to manually load command in PageCommand.ManuallyAddCommandToPage");
			}

			return true;
		}

		/// <summary>
		/// Applies a select, deselect or invert to every sub-command that passes the filter. In
		/// Normal/Add mode with a_bSelected, a command already in the list keeps a single entry.
		/// </summary>
		[DebuggerHidden]
		public void SetAllCommandsSelected(Guid a_gOwnerID, bool a_bSelected, Dictionary<Guid, BaseCommand> a_SelectionList, ReportEngine.SelectModes a_SelectionMode, ReportEngine.SelectionFilterModes a_FilterMode)
		{
			if (m_SubCommands == null)
				return;

			// Select all sub-commands.
			foreach (BaseCommand scSubCommand in m_SubCommands)
			{
				switch (a_FilterMode)
				{
					case ReportEngine.SelectionFilterModes.All:
						if (!scSubCommand.IsProviderLinked && !m_ChildCommandsByChildName[m_SubCommands[scSubCommand.ProviderID].ControlName].IsLinked)
							continue;
						break;
					case ReportEngine.SelectionFilterModes.LocalChildOnly:
						if (!scSubCommand.IsProviderLinked && m_ChildCommandsByChildName[m_SubCommands[scSubCommand.ProviderID].ControlName].IsLinked)
							continue;
						break;
					case ReportEngine.SelectionFilterModes.NonProviderLinkedOnly:
						if (!scSubCommand.IsProviderLinked)
							continue;
						break;
				}

				// The indexer assignment is used here, so a command already in the list is
				// overwritten instead of making Add throw. Normal mode with a_bSelected false
				// falls through to the removal branch.
				if ((a_SelectionMode == ReportEngine.SelectModes.Normal || a_SelectionMode == ReportEngine.SelectModes.AddSelection) && a_bSelected)
				{
					scSubCommand.IsSelected = true;
					a_SelectionList[scSubCommand.ControlDataGuid] = scSubCommand;
				}
				else if (a_SelectionMode == ReportEngine.SelectModes.Normal || a_SelectionMode == ReportEngine.SelectModes.RemoveSelection)
				{
					scSubCommand.IsSelected = false;
					a_SelectionList.Remove(scSubCommand.ControlDataGuid);
				}
				else if (a_SelectionMode == ReportEngine.SelectModes.InvertSelection)
				{
					// Invert uses Add and Remove, so it depends on the list matching the current
					// IsSelected flags, as in SetSelectedCommands.
					scSubCommand.IsSelected = !scSubCommand.IsSelected;

					if (scSubCommand.IsSelected)
						a_SelectionList.Add(scSubCommand.ControlDataGuid, scSubCommand);
					else
						a_SelectionList.Remove(scSubCommand.ControlDataGuid);
				}
			}
		}

		/// <summary>
		/// Handles the page-level attributes itself and passes every other attribute to the base
		/// class. The setters used here stamp the modified time, so reading a page from XML also
		/// moves ModifiedTime.
		/// </summary>
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			if (a_XmlAttribute.Name == XmlCommand.AttributeShowInTOC)
			{
				this.ShowInTOC = Convert.ToBoolean(a_XmlAttribute.Value);
				return true;
			}
			else if (a_XmlAttribute.Name == XmlCommand.AttributeTitle)
			{
				this.Title = a_XmlAttribute.Value;
				return true;
			}
			else if (a_XmlAttribute.Name == XmlCommand.AttributeIconKey)
			{
				this.IconKey = a_XmlAttribute.Value;
				return true;
			}
			else if (a_XmlAttribute.Name == XmlCommand.AttributeFormSplit)
			{
				this.FormSplit = Convert.ToBoolean(a_XmlAttribute.Value);
				return true;
			}
			// The page size (inches) and its number in the form.
			double dValue;
			// Values are parsed with the invariant culture, so "8.5" means eight and a half on
			// every machine. A value that does not parse falls through to the base class rather
			// than failing.
			if ((a_XmlAttribute.Name == "width" || a_XmlAttribute.Name == "height" || a_XmlAttribute.Name == "number")
				&& double.TryParse(a_XmlAttribute.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dValue))
			{
				// Number is truncated by the cast, so "2.9" sets the number to 2.
				if (a_XmlAttribute.Name == "width") this.Width = dValue;
				else if (a_XmlAttribute.Name == "height") this.Height = dValue;
				else this.Number = (int)dValue;
				return true;
			}

			return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
		}

		public int PrintedCopies
		{
			[DebuggerHidden]
			get
			{
				return m_nPrintedCopies;
			}
			[DebuggerHidden]
			set
			{
				// Each of these persisted page properties stamps a visible modification before
				// storing its new value.
				this.UpdateModifiedTime(true);
				m_nPrintedCopies = value;
			}
		}

		public bool Printed
		{
			[DebuggerHidden]
			get
			{
				return m_bPrinted;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_bPrinted = value;
			}
		}

		public double Width
		{
			[DebuggerHidden]
			get
			{
				// Throws InvalidOperationException until a width has been set; the same holds for
				// Height and Number below.
				return m_dblWidth.Value;
			}
			[DebuggerHidden]
			set
			{
				// Setting the width also moves the right edge relative to the current m_dblX1,
				// keeping X2 equal to X1 plus Width.
				this.UpdateModifiedTime(true);
				m_dblWidth = value;
				m_dblRight = m_dblX1 + m_dblWidth.Value;
			}
		}

		public double Height
		{
			[DebuggerHidden]
			get
			{
				return m_dblHeight.Value;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_dblHeight = value;
				m_dblBottom = m_dblY1 + m_dblHeight.Value;
			}
		}

		public int Number
		{
			[DebuggerHidden]
			get
			{
				return m_iNumber.Value;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_iNumber = value;
			}
		}

		/// <summary>
		/// Registers a field in m_Fields and links it into the tab (Edit) chain and the enter
		/// chain. Each chain is stored as FieldNavigation records with previous/next fields and
		/// InsertedBefore names, ordered by EditTabPosition and EnterTabPosition. The method
		/// returns false only for a null field.
		/// </summary>
		[DebuggerHidden]
		public bool AddFieldNodeForTracking(BaseFieldCommand a_FieldNode)
		{
			if (a_FieldNode != null)
			{
				switch (m_TrackTabDirection)
				{
				case TrackTabDirections.TrackTabDirectionLeftToRight:
					{
						// The first field becomes both ends of both chains. Its own navigation
						// record is not created yet; that happens when the second field arrives.
						m_Fields.FieldNames.Add(a_FieldNode.FieldName, a_FieldNode);
						if (FirstTabField == null && FirstEnterField == null)
						{
							m_strFirstTabField = a_FieldNode.FieldName;
							m_strLastTabField = m_strLastEnterField = a_FieldNode.FieldName;
							this.FieldNavigation.FirstField = a_FieldNode.FieldName;
							m_strFirstEnterField = a_FieldNode.FieldName;
							this.FieldNavigation.FirstField = a_FieldNode.FieldName;

							if (a_FieldNode.UpArrowControlName != "")
								UpDownFirstFields.Add(a_FieldNode.FieldName);
						}
						else
						{
							// The first field's record is created here, from its own positions and
							// sort values and with no neighbours, the first time a second field is
							// tracked.
							if (!this.FieldNavigation.ContainsKey(m_strFirstTabField))
								this.FieldNavigation.Add(m_strFirstTabField, new FieldNavigationRecord(((BaseFieldCommand) m_Fields[m_strFirstTabField]).EditTabPosition, ((BaseFieldCommand) m_Fields[m_strFirstTabField]).EnterTabPosition, ((BaseFieldCommand) m_Fields[m_strFirstTabField]).EditSort, ((BaseFieldCommand) m_Fields[m_strFirstTabField]).EnterSort, null, null, null));

							// The new record is given the current last tab and last enter fields
							// as its starting neighbours.
							FieldNavigationRecord fieldLink = new FieldNavigationRecord(a_FieldNode.EditTabPosition, a_FieldNode.EnterTabPosition, a_FieldNode.EditSort, a_FieldNode.EnterSort, ((BaseFieldCommand) m_Fields[m_strLastTabField]), ((BaseFieldCommand) m_Fields[m_strLastEnterField]), null);
							// A field with EditSort text is compared only with the first field. It
							// takes the first field as its previous field in each chain where it
							// sorts after it, without walking the chain.
							if (a_FieldNode.EditSort.Length > 0)
							{
								if (fieldLink.EditPosition > this.FieldNavigation[m_strFirstTabField].EditPosition)
									fieldLink.PreviousTabField = (BaseFieldCommand) m_Fields[m_strFirstTabField];
								if (fieldLink.EnterPosition > this.FieldNavigation[m_strFirstEnterField].EnterPosition)
									fieldLink.PreviousEnterField = (BaseFieldCommand) m_Fields[m_strFirstEnterField];
							}
							else
							{
								string strEndFieldName;
								string strBeginFieldName;
								BaseFieldCommand currentField;
								bool bTabFound;
								bool bEnterFound;

								// Without EditSort text, a field positioned after the first tab
								// field triggers a chain walk. The walk searches for a pair of
								// fields around which the chain is re-spliced.
								if (fieldLink.EditPosition > this.FieldNavigation[m_strFirstTabField].EditPosition)
								{
									strEndFieldName = m_strFirstTabField;
									// This follows EditInsertedBefore names from the first tab
									// field to the farthest field reachable that way, which gives
									// the chain's end.
									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec) && rec.EditInsertedBefore.Length > 0)
										strEndFieldName = this.FieldNavigation[strEndFieldName].EditInsertedBefore;

									// From that end, the walk moves backward through
									// EditPreviousField while the end field's tab position is not
									// below the new field's position.
									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec2) && ((BaseFieldCommand) m_Fields[strEndFieldName]).EditTabPosition >= fieldLink.EditPosition)
									{
										strBeginFieldName = m_strFirstTabField;
										currentField = null;
										bTabFound = false;
										// This scans forward from the first tab field for a record
										// that has a previous field, sits below the new position
										// and whose previous field is not the current end field.
										while (strBeginFieldName.Length > 0 && bTabFound == false)
										{
											if (this.FieldNavigation.TryGetValue(strBeginFieldName, out FieldNavigationRecord rec3) && rec3.EditPreviousField != null && ((BaseFieldCommand) m_Fields[strEndFieldName]).EditTabPosition >= fieldLink.EditPosition && ((BaseFieldCommand) m_Fields[strBeginFieldName]).EditTabPosition < fieldLink.EditPosition && rec3.EditPreviousField.ControlDataGuid != ((BaseFieldCommand) m_Fields[strEndFieldName]).ControlDataGuid)
											{
												bTabFound = true;
												break;
											}
											else
											{
												if (this.FieldNavigation.TryGetValue(strBeginFieldName, out FieldNavigationRecord rec4) && rec4.EditInsertedBefore.Length > 0)
													strBeginFieldName = this.FieldNavigation[strBeginFieldName].EditInsertedBefore;
												else
													strBeginFieldName = "";
											}
										}

										// The splice does the following: the begin field's
										// previous becomes the end field, the end field takes over
										// the begin field's next, and the begin field takes the
										// new record's next. The field after begin points back
										// accordingly, and the end field then points to the begin
										// field. Only one splice is made per added field.
										if (bTabFound && (BaseFieldCommand) m_Fields[strBeginFieldName] != null && (((BaseFieldCommand) m_Fields[strBeginFieldName]).EditTabPosition < fieldLink.EditPosition))
										{
											FieldNavigation[strBeginFieldName].EditPreviousField = (BaseFieldCommand) m_Fields[strEndFieldName];
											this.FieldNavigation[strEndFieldName].EditNextField = this.FieldNavigation[strBeginFieldName].EditNextField;
											this.FieldNavigation[strBeginFieldName].EditNextField = fieldLink.EditNextField;

											if (this.FieldNavigation[strBeginFieldName].EditNextField != null)
												this.FieldNavigation[this.FieldNavigation[strBeginFieldName].EditNextField.FieldName].EditPreviousField = FieldNavigation[strEndFieldName].EditNextField;

											this.FieldNavigation[strEndFieldName].EditNextField = (BaseFieldCommand) m_Fields[strBeginFieldName];
											break;
										}

										// If no splice was possible, the end steps one field back;
										// the walk stops when there is no previous field.
										if (this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec5) && rec5.EditPreviousField != null)
											strEndFieldName = this.FieldNavigation[strEndFieldName].EditPreviousField.FieldName;
										else
											break;
									}
								}

								// The enter chain repeats the same walk and splice using
								// EnterTabPosition, EnterInsertedBefore and the Enter links.
								if (fieldLink.EnterPosition > this.FieldNavigation[m_strFirstEnterField].EnterPosition)
								{
									strEndFieldName = m_strFirstEnterField;
									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec) && rec.EnterInsertedBefore.Length > 0)
										strEndFieldName = this.FieldNavigation[strEndFieldName].EnterInsertedBefore;

									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec2) && ((BaseFieldCommand) m_Fields[strEndFieldName]).EnterTabPosition >= fieldLink.EnterPosition)
									{
										strBeginFieldName = m_strFirstEnterField;
										currentField = null;
										bEnterFound = false;

										while (strBeginFieldName.Length > 0 && bEnterFound == false)
										{
											if (this.FieldNavigation.TryGetValue(strBeginFieldName, out FieldNavigationRecord rec3) && rec3.EnterPreviousField != null && ((BaseFieldCommand) m_Fields[strEndFieldName]).EnterTabPosition >= fieldLink.EnterPosition && ((BaseFieldCommand) m_Fields[strBeginFieldName]).EnterTabPosition < fieldLink.EnterPosition && rec3.EnterPreviousField.ControlDataGuid != ((BaseFieldCommand) m_Fields[strEndFieldName]).ControlDataGuid)
											{
												bEnterFound = true;
												break;
											}
											else
											{
												if (this.FieldNavigation.TryGetValue(strBeginFieldName, out FieldNavigationRecord rec4) && rec4.EnterInsertedBefore.Length > 0)
													strBeginFieldName = this.FieldNavigation[strBeginFieldName].EnterInsertedBefore;
												else
													strBeginFieldName = "";
											}
										}

										if (bEnterFound && (BaseFieldCommand) m_Fields[strBeginFieldName] != null && (((BaseFieldCommand) m_Fields[strBeginFieldName]).EnterTabPosition < fieldLink.EnterPosition))
										{
											FieldNavigation[strBeginFieldName].EnterPreviousField = (BaseFieldCommand) m_Fields[strEndFieldName];
											this.FieldNavigation[strEndFieldName].EnterNextField = this.FieldNavigation[strBeginFieldName].EnterNextField;
											this.FieldNavigation[strBeginFieldName].EnterNextField = fieldLink.EnterNextField;

											if (this.FieldNavigation[strBeginFieldName].EnterNextField != null)
												this.FieldNavigation[this.FieldNavigation[strBeginFieldName].EnterNextField.FieldName].EnterPreviousField = FieldNavigation[strEndFieldName].EnterNextField;

											this.FieldNavigation[strEndFieldName].EnterNextField = (BaseFieldCommand) m_Fields[strBeginFieldName];
											break;
										}

										if (this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec5) && rec5.EnterPreviousField != null)
											strEndFieldName = this.FieldNavigation[strEndFieldName].EnterPreviousField.FieldName;

										else
											break;
									}
								}
							}
							// The new field's record is stored only after the walks, so none of
							// the walks above can land on it.
							this.FieldNavigation.Add(a_FieldNode.FieldName, fieldLink);
							// The field is appended when its position is at least the last
							// field's, so ties go after the existing field. For example, if the
							// last field is at 3 and the new one is at 3, the new field becomes
							// last. The InsertedBefore name lets later forward walks reach it.
							if (fieldLink.EditPosition >= this.FieldNavigation[m_strLastTabField].EditPosition)
							{
								this.FieldNavigation[m_strLastTabField].EditNextField = a_FieldNode;
								this.FieldNavigation[m_strLastTabField].EditInsertedBefore = a_FieldNode.FieldName;
								m_strLastTabField = a_FieldNode.FieldName;
							}
							if (fieldLink.EnterPosition >= this.FieldNavigation[m_strLastEnterField].EnterPosition)
							{
								this.FieldNavigation[m_strLastEnterField].EnterNextField = a_FieldNode;
								this.FieldNavigation[m_strLastEnterField].EnterInsertedBefore = a_FieldNode.FieldName;
								m_strLastEnterField = a_FieldNode.FieldName;
							}
						}
						break;
					}
				// The top-to-bottom branch repeats the left-to-right steps, with one difference at
				// the append step below.
				case TrackTabDirections.TrackTabDirectionTopToBottom:
					{
						m_Fields.FieldNames.Add(a_FieldNode.FieldName, a_FieldNode);
						if (FirstTabField == null && FirstEnterField == null)
						{
							m_strFirstTabField = a_FieldNode.FieldName;
							m_strLastTabField = m_strLastEnterField = a_FieldNode.FieldName;
							this.FieldNavigation.FirstField = a_FieldNode.FieldName;
							m_strFirstEnterField = a_FieldNode.FieldName;
							this.FieldNavigation.FirstField = a_FieldNode.FieldName;

							if (a_FieldNode.UpArrowControlName != "")
								UpDownFirstFields.Add(a_FieldNode.FieldName);
						}
						else
						{
							if (!this.FieldNavigation.ContainsKey(this.m_strFirstTabField))
								this.FieldNavigation.Add(this.m_strFirstTabField, new FieldNavigationRecord(((BaseFieldCommand) m_Fields[m_strFirstTabField]).EditTabPosition, ((BaseFieldCommand) m_Fields[m_strFirstTabField]).EnterTabPosition, ((BaseFieldCommand) m_Fields[m_strFirstTabField]).EditSort, ((BaseFieldCommand) m_Fields[m_strFirstTabField]).EnterSort, null, null, null));

							FieldNavigationRecord fieldLink = new FieldNavigationRecord(a_FieldNode.EditTabPosition, a_FieldNode.EnterTabPosition, a_FieldNode.EditSort, a_FieldNode.EnterSort, ((BaseFieldCommand) m_Fields[m_strLastTabField]), ((BaseFieldCommand) m_Fields[m_strLastEnterField]), null);
							// The EditSort and chain-walk logic is the same as in the
							// left-to-right branch.
							if (a_FieldNode.EditSort.Length > 0)
							{
								if (fieldLink.EditPosition > FieldNavigation[m_strFirstTabField].EditPosition)
									fieldLink.PreviousTabField = (BaseFieldCommand) m_Fields[m_strFirstTabField];

								if (fieldLink.EnterPosition > FieldNavigation[m_strFirstEnterField].EnterPosition)
									fieldLink.PreviousEnterField = (BaseFieldCommand) m_Fields[m_strFirstEnterField];
							}
							else
							{
								string strEndFieldName;
								string strBeginFieldName;
								BaseFieldCommand currentField;
								bool bTabFound;
								bool bEnterFound;

								if (fieldLink.EditPosition > FieldNavigation[m_strFirstTabField].EditPosition)
								{
									strEndFieldName = m_strFirstTabField;
									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec) && rec.EditInsertedBefore.Length > 0)
										strEndFieldName = this.FieldNavigation[strEndFieldName].EditInsertedBefore;

									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec2) && ((BaseFieldCommand) m_Fields[strEndFieldName]).EditTabPosition >= fieldLink.EditPosition)
									{
										strBeginFieldName = m_strFirstTabField;
										currentField = null;
										bTabFound = false;

										while (strBeginFieldName.Length > 0 && bTabFound == false)
										{
											if (this.FieldNavigation.TryGetValue(strBeginFieldName, out FieldNavigationRecord rec3) && rec3.EditPreviousField != null && ((BaseFieldCommand) m_Fields[strEndFieldName]).EditTabPosition >= fieldLink.EditPosition && ((BaseFieldCommand) m_Fields[strBeginFieldName]).EditTabPosition < fieldLink.EditPosition && rec3.EditPreviousField.ControlDataGuid != ((BaseFieldCommand) m_Fields[strEndFieldName]).ControlDataGuid)
											{
												bTabFound = true;
												break;
											}
											else if (this.FieldNavigation.TryGetValue(strBeginFieldName, out rec3) && rec3.EditInsertedBefore.Length > 0)
												strBeginFieldName = this.FieldNavigation[strBeginFieldName].EditInsertedBefore;
											else
												strBeginFieldName = "";
										}

										if (bTabFound && (BaseFieldCommand) m_Fields[strBeginFieldName] != null && (((BaseFieldCommand) m_Fields[strBeginFieldName]).EditTabPosition < fieldLink.EditPosition))
										{
											FieldNavigation[strBeginFieldName].EditPreviousField = (BaseFieldCommand) m_Fields[strEndFieldName];
											FieldNavigation[strEndFieldName].EditNextField = FieldNavigation[strBeginFieldName].EditNextField;
											FieldNavigation[strBeginFieldName].EditNextField = fieldLink.EditNextField;

											if (FieldNavigation[strBeginFieldName].EditNextField != null)
												FieldNavigation[FieldNavigation[strBeginFieldName].EditNextField.FieldName].EditPreviousField = FieldNavigation[strEndFieldName].EditNextField;

											FieldNavigation[strEndFieldName].EditNextField = (BaseFieldCommand) m_Fields[strBeginFieldName];
											break;
										}

										if (FieldNavigation[strEndFieldName].EditPreviousField != null)
											strEndFieldName = FieldNavigation[strEndFieldName].EditPreviousField.FieldName;
										else
											break;
									}
								}

								if (fieldLink.EnterPosition > FieldNavigation[m_strFirstEnterField].EnterPosition)
								{
									strEndFieldName = m_strFirstEnterField;
									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec) && rec.EnterInsertedBefore.Length > 0)
										strEndFieldName = this.FieldNavigation[strEndFieldName].EnterInsertedBefore;

									while (strEndFieldName.Length > 0 && this.FieldNavigation.TryGetValue(strEndFieldName, out FieldNavigationRecord rec2) && ((BaseFieldCommand) m_Fields[strEndFieldName]).EnterTabPosition >= fieldLink.EnterPosition)
									{
										strBeginFieldName = m_strFirstEnterField;
										currentField = null;
										bEnterFound = false;

										while (strBeginFieldName.Length > 0 && bEnterFound == false)
										{
											if (this.FieldNavigation.TryGetValue(strBeginFieldName, out FieldNavigationRecord rec3) && rec3.EnterPreviousField != null && ((BaseFieldCommand) m_Fields[strEndFieldName]).EnterTabPosition >= fieldLink.EnterPosition && ((BaseFieldCommand) m_Fields[strBeginFieldName]).EnterTabPosition < fieldLink.EnterPosition && rec3.EnterPreviousField.ControlDataGuid != ((BaseFieldCommand) m_Fields[strEndFieldName]).ControlDataGuid)
											{
												bEnterFound = true;
												break;
											}
											else
											{
												if (this.FieldNavigation.TryGetValue(strBeginFieldName, out FieldNavigationRecord rec4) && rec4.EnterInsertedBefore.Length > 0)
													strBeginFieldName = this.FieldNavigation[strBeginFieldName].EnterInsertedBefore;
												else
													strBeginFieldName = "";
											}
										}

										if (bEnterFound && (BaseFieldCommand) m_Fields[strBeginFieldName] != null && (((BaseFieldCommand) m_Fields[strBeginFieldName]).EnterTabPosition < fieldLink.EnterPosition))
										{
											FieldNavigation[strBeginFieldName].EnterPreviousField = (BaseFieldCommand) m_Fields[strEndFieldName];
											FieldNavigation[strEndFieldName].EnterNextField = FieldNavigation[strBeginFieldName].EnterNextField;
											FieldNavigation[strBeginFieldName].EnterNextField = fieldLink.EnterNextField;

											if (FieldNavigation[strBeginFieldName].EnterNextField != null)
												FieldNavigation[FieldNavigation[strBeginFieldName].EnterNextField.FieldName].EnterPreviousField = FieldNavigation[strEndFieldName].EnterNextField;

											FieldNavigation[strEndFieldName].EnterNextField = (BaseFieldCommand) m_Fields[strBeginFieldName];
											break;
										}

										if (FieldNavigation[strEndFieldName].EnterPreviousField != null)
											strEndFieldName = FieldNavigation[strEndFieldName].EnterPreviousField.FieldName;
										else
											break;
									}
								}
							}
							this.FieldNavigation.Add(a_FieldNode.FieldName, fieldLink);
							// Appending here sets only the old last field's next field and not its
							// InsertedBefore name. As a result, forward walks that follow
							// InsertedBefore names stop at the first field in this mode.
							if (fieldLink.EditPosition >= this.FieldNavigation[m_strLastTabField].EditPosition)
							{
								this.FieldNavigation[m_strLastTabField].EditNextField = a_FieldNode;
								m_strLastTabField = a_FieldNode.FieldName;
							}
							if (fieldLink.EnterPosition >= this.FieldNavigation[m_strLastEnterField].EnterPosition)
							{
								this.FieldNavigation[m_strLastEnterField].EnterNextField = a_FieldNode;
								m_strLastEnterField = a_FieldNode.FieldName;
							}
						}
						break;
					}
				}

				return true;
			}

			return false;
		}

		[DebuggerHidden]
		public int FieldCount()
		{
			return m_Fields.Count;
		}

		[DebuggerHidden]
		private static FieldCollection CreateFieldCollection()
		{
			return new FieldCollection();
		}

		public FieldCollection Fields
		{
			[DebuggerHidden]
			get
			{
				return m_Fields;
			}
			[DebuggerHidden]
			private set
			{
				m_Fields = value;
			}
		}

		private PageRectangle OuterBounds
		{
			[DebuggerHidden]
			get
			{
				return m_OuterBounds;
			}
			[DebuggerHidden]
			set
			{
				m_OuterBounds = value;
			}
		}

		public PrintEngine.PrinterTypes LastPrinterType
		{
			[DebuggerHidden]
			get
			{
				return m_LastPrinterType;
			}
			[DebuggerHidden]
			set
			{
				m_LastPrinterType = value;
			}
		}

		protected List<ChildCommand> ChildCommands
		{
			[DebuggerHidden]
			get
			{
				return m_ChildCommands;
			}
			[DebuggerHidden]
			set
			{
				m_ChildCommands = value;
			}
		}

		public bool SubCommandHasSubCommands
		{
			[DebuggerHidden]
			get
			{
				return m_bSubCommandHasSubCommands;
			}
			[DebuggerHidden]
			private set
			{
				m_bSubCommandHasSubCommands = value;
			}
		}

		public float WatermarkTransparency
		{
			[DebuggerHidden]
			get
			{
				return m_fWatermarkTransparency;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_fWatermarkTransparency = value;
			}
		}

		/// <summary>
		/// QuickNotes starts null and is not created on demand, so a list has to be assigned before
		/// the first note is added. No event is raised here.
		/// </summary>
		[DebuggerHidden]
		public void AddQuickNote(QuickNoteData a_QuickNote)
		{
			if (a_QuickNote != null)
				QuickNotes.Add(a_QuickNote);
		}

		[DebuggerHidden]
		public void AbandonQuickNote(QuickNoteData a_QuickNote)
		{
			// Remove drops only the first occurrence if the same note was added twice.
			if (a_QuickNote != null && QuickNotes.Contains(a_QuickNote))
				QuickNotes.Remove(a_QuickNote);
		}

		public List<QuickNoteData> QuickNotes
		{
			[DebuggerHidden]
			get
			{
				return m_QuickNotes;
			}
			[DebuggerHidden]
			set
			{
				m_QuickNotes = value;
			}
		}

		public string PageNumber
		{
			[DebuggerHidden]
			get
			{
				return m_strPageNumber;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_strPageNumber = value;
			}
		}

		public bool Signed
		{
			[DebuggerHidden]
			get
			{
				return m_bSigned;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_bSigned = value;
			}
		}

		public string Title
		{
			[DebuggerHidden]
			get
			{
				return m_strTitle;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_strTitle = value;
			}
		}

		public string IconKey
		{
			[DebuggerHidden]
			get
			{
				return m_strIconKey;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_strIconKey = value;
			}
		}

		public bool FormSplit
		{
			[DebuggerHidden]
			get
			{
				return m_bFormSplit;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_bFormSplit = value;
			}
		}

		public bool ShowInTOC
		{
			[DebuggerHidden]
			get
			{
				return m_bShowInTOC;
			}
			[DebuggerHidden]
			set
			{
				this.UpdateModifiedTime(true);
				m_bShowInTOC = value;
			}
		}

		public bool ExpandedAsDisplayPage
		{
			[DebuggerHidden]
			get
			{
				return m_bExpandedAsDisplayPage;
			}
			[DebuggerHidden]
			internal set
			{
				// No change to page modified flag: this is a transient flag set when page
				// command node is expaneded with preference:
				// visibleExpandPageCommands=false
				m_bExpandedAsDisplayPage = value;
			}
		}

		protected Dictionary<string, ChildCommand> ChildCommandsByChildName
		{
			[DebuggerHidden]
			get
			{
				return m_ChildCommandsByChildName;
			}
			[DebuggerHidden]
			set
			{
				m_ChildCommandsByChildName = value;
			}
		}

		[DebuggerHidden]
		public List<ChildCommand> GetChildCommands()
		{
			return m_ChildCommands;
		}

		/// <summary>
		/// The list keeps every tracked child, while the dictionary keeps one child per control
		/// name. A later child with the same name replaces the earlier one for lookups.
		/// </summary>
		[DebuggerHidden]
		public void TrackChildCommand(ChildCommand a_ChildCommand)
		{
			if (a_ChildCommand != null)
			{
				m_ChildCommands.Add(a_ChildCommand);
				m_ChildCommandsByChildName[a_ChildCommand.ControlName] = a_ChildCommand;
			}
		}


		[DebuggerHidden]
		public List<ChildCommand> GetChildCommands(string[] a_strChildNames)
		{
			List<ChildCommand> ccCommands = new List<ChildCommand>();

			if (m_ChildCommands != null && a_strChildNames != null)
			{
				for (int iPos = 0; iPos < a_strChildNames.Length; iPos++)
				{
					ChildCommand ccChild;
					// Names that are not tracked are skipped, so the result is a new list that may
					// be empty but is not null.
					m_ChildCommandsByChildName.TryGetValue(a_strChildNames[iPos], out ccChild);

					if (ccChild != null)
						ccCommands.Add(ccChild);
				}
			}

			return ccCommands;
		}

		[DebuggerHidden]
		public List<ChildCommand> GetChildCommands(string a_strCommaDelimetedChildNames)
		{
			string[] strChildNames = null;
			List<ChildCommand> ccCommands = null;

			if (a_strCommaDelimetedChildNames != null)
			{
				// The string is split on commas without trimming, so "a, b" looks up "a" and " b".
				// A null string returns the live m_ChildCommands list rather than a copy.
				strChildNames = a_strCommaDelimetedChildNames.Split(',');
				ccCommands = GetChildCommands(strChildNames);
			}
			else
				ccCommands = m_ChildCommands;

			return ccCommands;
		}

		[DebuggerHidden]
		public List<ImageCommand> GetImageCommands()
		{
			List<ImageCommand> imgcmdCommands = new List<ImageCommand>();

			if (m_SubCommands != null)
			{
				for (int iPos = 0; iPos < m_SubCommands.Count; iPos++)
				{
					if (m_SubCommands[iPos] is ImageCommand)
						imgcmdCommands.Add(((ImageCommand) m_SubCommands[iPos]));
				}
			}

			return imgcmdCommands;
		}

		[DebuggerHidden]
		public void UnTrackChildCommand(ChildCommand a_ChildCommand)
		{
			if (a_ChildCommand != null)
			{
				m_ChildCommandsByChildName.Remove(a_ChildCommand.ControlName);
				m_ChildCommands.Remove(a_ChildCommand);
			}
		}

		/// <summary>
		/// A Dictionary indexer throws KeyNotFoundException when the name is not tracked;
		/// GetChildCommands(string[]) skips unknown names instead.
		/// </summary>
		[DebuggerHidden]
		public ChildCommand GetChildCommand(string a_strChildName)
		{
			return (((ChildCommand) m_ChildCommandsByChildName[a_strChildName]));
		}

		[DebuggerHidden]
		public BaseFieldCommand GetField(string a_strFieldName)
		{
			return (((BaseFieldCommand) m_Fields[a_strFieldName]));
		}


		[DebuggerHidden]
		public ArrayList GetFields()
		{
			return (m_Fields.FieldNames.Values);
		}

		[DebuggerHidden]
		public ArrayList GetFields(string a_strCommaSeparatedFieldNames)
		{
			return (GetFields(a_strCommaSeparatedFieldNames, false));
		}

		/// <summary>
		/// A null or empty string gives null, matching the array overload's result when nothing is
		/// found.
		/// </summary>
		[DebuggerHidden]
		public ArrayList GetFields(string a_strCommaSeparatedFieldNames, bool a_bIgnoreDuplicates)
		{
			if (a_strCommaSeparatedFieldNames == null || a_strCommaSeparatedFieldNames.Length == 0)
				return null;

			char[] chrSeps = { ',' };
			string[] strFieldNames = a_strCommaSeparatedFieldNames.Split(chrSeps);
			return GetFields(strFieldNames);

		}

		[DebuggerHidden]
		public ArrayList GetFields(string[] a_strFieldNames)
		{
			if (a_strFieldNames == null || a_strFieldNames.Length == 0)
				return null;

			Dictionary<string, BaseFieldCommand> fcBuiltFields = new Dictionary<string, BaseFieldCommand>();
			int iNumUserEnteredFieldNames = a_strFieldNames.Length;
			int iNumFound = 0;

			foreach (string strFieldName in a_strFieldNames)
			{
				BaseFieldCommand fcFoundNode;
				if (Fields.TryGetValue(strFieldName, out fcFoundNode))
				{
					// Results are keyed by field name, so a name listed twice yields one entry.
					// For example, ["a","x","a"] with only "a" present returns one field, although
					// iNumFound reaches 2.
					fcBuiltFields[fcFoundNode.FieldName] = fcFoundNode;
					++iNumFound;
				}
			}

			// The result is null, not an empty list, when no name matched. The order of the result
			// follows the dictionary's enumeration.
			if (iNumFound == 0)
				return null;

			return new ArrayList(fcBuiltFields.Values.ToArray());
		}

		/// <summary>
		/// Builds the union of the sub-commands' bounds on the first call and returns the cached
		/// rectangle afterwards. In this class only UnloadCommandHelper clears the cache.
		/// </summary>
		[DebuggerHidden]
		public PageRectangle GetOuterCommandBounds()
		{
			if (OuterBounds == null)
			{
				// The extremes start inverted, so the first command sets all four edges. With no
				// sub-commands, the rectangle keeps MaxValue/MinValue.
				OuterBounds = new PageRectangle(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);

				if (SubCommands != null)
				{
					for (int iPos = 0; iPos < SubCommands.Count; iPos++)
					{
						if (SubCommands[iPos].Bounds.X1 < OuterBounds.X1)
							OuterBounds.X1 = SubCommands[iPos].Bounds.X1;
						if (SubCommands[iPos].Bounds.X2 > OuterBounds.X2)
							OuterBounds.X2 = SubCommands[iPos].Bounds.X2;
						if (SubCommands[iPos].Bounds.Y1 < OuterBounds.Y1)
							OuterBounds.Y1 = SubCommands[iPos].Bounds.Y1;
						if (SubCommands[iPos].Bounds.Y2 > OuterBounds.Y2)
							OuterBounds.Y2 = SubCommands[iPos].Bounds.Y2;
					}
				}
			}

			return OuterBounds;
		}

		[DebuggerHidden]
		public BaseFieldCommand GetFirstPageField()
		{
			return GetFirstField();
		}

		[DebuggerHidden]
		public BaseFieldCommand GetLastPageField()
		{
			return GetLastField();
		}

		/// <summary>
		/// The first and last fields come from the tab chain ends, not from the enter chain.
		/// </summary>
		[DebuggerHidden]
		public BaseFieldCommand GetFirstField()
		{
			return (((BaseFieldCommand) m_Fields[FirstTabField]));
		}

		[DebuggerHidden]
		public BaseFieldCommand GetLastField()
		{
			return (((BaseFieldCommand) m_Fields[LastTabField]));
		}

		[DebuggerHidden]
		public BaseFieldCommand GetFirstFieldAfterField(BaseFieldCommand a_AfterField, List<PopupCommand> a_SkipAssociatedPopupList)
		{
			return GetFirstFieldAfterField(a_AfterField, a_SkipAssociatedPopupList, null);
		}

		/// <summary>
		/// Follows NextEditField from a_AfterField and returns the first field that can take focus.
		/// It returns null at the chain end or for a null start field.
		/// </summary>
		[DebuggerHidden]
		public BaseFieldCommand GetFirstFieldAfterField(BaseFieldCommand a_AfterField, List<PopupCommand> a_SkipAssociatedPopupList, List<string> a_FieldNameExceptions)
		{
			if (a_AfterField != null)
			{
				BaseFieldCommand fieldCommandNext = a_AfterField;

				// A field is passed over if any of these holds: its popup is in the skip list; it
				// cannot be popped and is not a text field; it is a secondary field reached from a
				// non-secondary field; it is marked SkipWhenTabbingEntering; it is read-only and
				// not headless; or its name is in the exceptions.
				while (((fieldCommandNext = fieldCommandNext.NextEditField) != null) && ((a_SkipAssociatedPopupList != null && a_SkipAssociatedPopupList.Contains(fieldCommandNext.PopupCommand)) || (!fieldCommandNext.CanBePoped && fieldCommandNext.FieldType != BaseFieldCommand.FieldTypes.TextField) || (!(a_AfterField is SecondaryFieldCommand) && fieldCommandNext is SecondaryFieldCommand) || (fieldCommandNext.SkipWhenTabbingEntering) || (fieldCommandNext.IsReadOnly && fieldCommandNext.FieldType != BaseFieldCommand.FieldTypes.HeadlessField) || (a_FieldNameExceptions != null && a_FieldNameExceptions.Contains(fieldCommandNext.FieldName))))
				{
				}

				// The found field is re-tested against the same rules before it is returned.
				if (fieldCommandNext != null)
				{
					if (a_SkipAssociatedPopupList != null && a_SkipAssociatedPopupList.Contains(fieldCommandNext.PopupCommand))
						return null;

					if (!fieldCommandNext.CanBePoped && fieldCommandNext.FieldType != BaseFieldCommand.FieldTypes.TextField)
						return null;

					if (!(a_AfterField is SecondaryFieldCommand) && fieldCommandNext is SecondaryFieldCommand)
						return null;

					if (fieldCommandNext.SkipWhenTabbingEntering)
						return null;

					if (fieldCommandNext.IsReadOnly && fieldCommandNext.FieldType != BaseFieldCommand.FieldTypes.HeadlessField)
						return null;

					if (a_FieldNameExceptions != null && a_FieldNameExceptions.Contains(fieldCommandNext.FieldName))
						return null;
				}

				return fieldCommandNext;
			}

			return null;
		}

		/// <summary>
		/// Returns the first field, in Fields.Values enumeration order, whose rectangle contains
		/// the point. Both edges count as inside.
		/// </summary>
		[DebuggerHidden]
		public BaseFieldCommand FindField(double a_dX, double a_dY, bool a_bSelectionBeginEndMode)
		{
			bool bSelectionBeginEndMode = a_bSelectionBeginEndMode;
			// Field coordinates are relative to the page origin, so the point is shifted by X1/Y1
			// before testing.
			double dX = a_dX - m_dblX1;
			double dY = a_dY - m_dblY1;

			foreach (BaseFieldCommand fc in Fields.Values)
			{
				if (fc != null)
				{
					// The same provider-link rule as the All selection filter applies, including
					// the lookup of the provider's child command by control name.
					if (!fc.IsProviderLinked && !m_ChildCommandsByChildName[m_SubCommands[fc.ProviderID].ControlName].IsLinked)
						continue;

					// In begin/end selection mode only fields with SelectionSortOrder 0 are
					// candidates, and visibility is not checked. Otherwise, invisible fields are
					// skipped.
					if (bSelectionBeginEndMode && fc.SelectionSortOrder != 0)
						continue;

					if (!bSelectionBeginEndMode && !fc.IsVisible)
						continue;

					if (fc.X2 >= dX && dX >= fc.X1 && fc.Y2 >= dY && dY >= fc.Y1)
						return fc;
				}
			}

			return null;
		}

		[DebuggerHidden]
		protected override bool PreAddSubCommands(XmlNode a_Node)
		{
			return true;
		}

		[DebuggerHidden]
		protected override bool PostAddSubCommands(XmlNode a_Node)
		{
			return true;
		}

		[DebuggerHidden]
		internal bool HasNumber { get { return m_iNumber.HasValue; } }

		public double X1 { get { return m_dblX1; } }
		public double Y1 { get { return m_dblY1; } }
		/// <summary>
		/// These return the stored right and bottom edges, so X2 minus X1 gives the width.
		/// </summary>
		public double X2 { get { return m_dblRight; } }
		public double Y2 { get { return m_dblBottom; } }

		/// <summary>A copy of the page with its own settings; it shares the page's commands.</summary>
		public object Clone()
		{
			// MemberwiseClone copies the fields one level deep. The field collection, child lists,
			// popup list, navigation dictionary and event subscribers are therefore the same
			// objects in the copy and the original.
			return MemberwiseClone();
		}

		/// <summary>The page's top and left margins (points), added to its commands' positions.</summary>
		public double PageMarginTop { get; set; }

		public double PageMarginLeft { get; set; }

		/// <summary>The page's number within its form, set when the page is read from the form.</summary>
		public int Page { get; set; }

		/// <summary>The position the page takes in its form's page list (the pages read before it).</summary>
		public int PageIndex
		{
			get
			{
				if (FormCommand == null)
					return 0;
				// A page not yet in the form's list gets the list's count, which is the index it
				// would take if appended. With three pages listed, that is 3.
				int iIndex = FormCommand.GetPages().IndexOf(this);
				return (iIndex >= 0) ? iIndex : FormCommand.GetPages().Count;
			}
		}

		/// <summary>
		/// Before a command of type T is added to the page: tells whether the page takes that
		/// type, and marks the page's cache for rebuilding.
		/// </summary>
		internal bool CheckCorrectSubCommand<T>() where T : BaseCommand
		{
			// The cache is marked dirty even when the type is then refused.
			m_bCacheDirty = true;
			ThreadSafeList<Type> tslAllowed = AllowedSubCommandTypes;
			// A null or empty allowed-type list accepts any command type.
			if (tslAllowed == null || tslAllowed.Count == 0)
				return true;
			// IsAssignableFrom lets a listed base type accept its subclasses too.
			foreach (Type t in tslAllowed)
				if (t != null && t.IsAssignableFrom(typeof(T)))
					return true;
			return false;
		}

		/// <summary>
		/// A command was added somewhere below this page: fields below groups and popups are
		/// tracked for navigation like the page's own fields, and the page is marked changed.
		/// </summary>
		internal void PerformOnSubCommandChanged(BaseCommand a_SubCommand, BaseCommand a_ParentCommand)
		{
			// Only fields added under another parent, such as a group or a popup, are tracked
			// here; fields added directly to the page are tracked by AddSubCommandPostHelper. A
			// null name or a name already in Fields is skipped, which prevents double tracking.
			if (a_ParentCommand != this && a_SubCommand is BaseFieldCommand && ((BaseFieldCommand)a_SubCommand).FieldName != null
				&& !Fields.ContainsKey(((BaseFieldCommand)a_SubCommand).FieldName))
				AddFieldNodeForTracking((BaseFieldCommand)a_SubCommand);
			m_bCacheDirty = true;
			UpdateModifiedTime(true);
		}

		/// <summary>A command below this page is unloaded: a field leaves the navigation chains.</summary>
		internal void UntrackCommand(BaseCommand a_Command)
		{
			// Field removal reuses PostRemoveSubCommand so that the navigation chains are unhooked
			// the same way as for direct sub-commands.
			if (a_Command is BaseFieldCommand)
				PostRemoveSubCommand(a_Command);
			m_bCacheDirty = true;
		}

		/// <summary>
		/// Puts a command made outside of the form file among the page's sub commands (after the
		/// page's checks); the caller then runs the post helper that tracks it.
		/// </summary>
		private bool AddSubCommandHelper(BaseCommand a_Command)
		{
			// Refuses null, a command already present, or one the pre helper rejects. Once added,
			// the result is the command's own pre helper result, and a false result leaves it in
			// SubCommands.
			if (a_Command == null || SubCommands.Contains(a_Command) || !AddSubCommandPreHelper(a_Command))
				return false;
			SubCommands.Add(a_Command);
			return a_Command.AddedToParentCommandPreHelper(this);
		}

		internal override bool AddSubCommandPostHelper(BaseCommand a_SubCommand)
		{
			// Child commands are indexed first, so the provider lookups in the selection methods
			// can find them.
			if (a_SubCommand is ChildCommand)
				TrackChildCommand(((ChildCommand) a_SubCommand));

			// An unlinked child populates the parent report's tree at the page's tree level.
			if (!a_SubCommand.IsLinked && a_SubCommand is ChildCommand)
				((ChildCommand) a_SubCommand).PopulateReportTree(a_SubCommand.ReportEngine.ParentReport, m_nTreeLevel, false);

			if (a_SubCommand is BaseFieldCommand)
				AddFieldNodeForTracking(((BaseFieldCommand) a_SubCommand));

			// Fields end here after tracking; only non-field commands continue to the base post
			// helper.
			if (!(a_SubCommand is BaseFieldCommand))
				return base.AddSubCommandPostHelper(a_SubCommand);

			return true;
		}

		[DebuggerHidden]
		protected override bool PostRemoveSubCommand(BaseCommand a_SubCommand)
		{
			// Child commands are removed from both indexes. Commands that are neither fields nor
			// children need no more work.
			if (a_SubCommand is ChildCommand)
				UnTrackChildCommand(((ChildCommand) a_SubCommand));

			if (!(a_SubCommand is BaseFieldCommand))
				return true;

			BaseFieldCommand fieldCommand = (BaseFieldCommand) a_SubCommand;
			if (this.FieldNavigation != null)
			{
				// The first tab field's record drives the updates below. A first record with no
				// next field in either chain means the chains are emptied, so all end names are
				// cleared.
				FieldNavigationRecord rec = FieldNavigation[this.FirstTabField];
				if (rec != null && rec.EditNextField == null && rec.EnterNextField == null)
				{
					this.FieldNavigation.FirstField = "";
					this.m_strFirstTabField = null;
					this.m_strFirstEnterField = null;
					this.m_strLastTabField = null;
					this.m_strLastEnterField = null;
				}
				else if (rec != null &&
					(
						rec.EnterNextField != null && rec.EnterNextField.FieldName == fieldCommand.FieldName ||
						rec.EditNextField != null && rec.EditNextField.FieldName == fieldCommand.FieldName 
					)
				) {
					if (rec.EnterNextField != null && rec.EnterNextField.FieldName == fieldCommand.FieldName)
					{
						m_strFirstEnterField = rec.EnterNextField.FieldName;
						FieldNavigation[m_strFirstEnterField].EnterPosition = Convert.ToInt32("0");
					}
					if (rec.EditNextField != null && rec.EditNextField.FieldName == fieldCommand.FieldName)
					{
						m_strFirstTabField = rec.EditNextField.FieldName;
						FieldNavigation[m_strFirstTabField].EditPosition = Convert.ToInt32("0");
					}
				}

				// When the removed field ends a chain, the end name moves to the first record's
				// next field in that chain, and that field's forward links are cleared.
				if (string.Equals(m_strLastEnterField, fieldCommand.FieldName))
				{
					m_strLastEnterField = rec.EnterNextField.FieldName;
					this.FieldNavigation[m_strLastEnterField].EnterNextField = null;
					this.FieldNavigation[m_strLastEnterField].EnterInsertedBefore = "";
				}
				if (string.Equals(m_strLastTabField, fieldCommand.FieldName))
				{
					m_strLastTabField = rec.EditNextField.FieldName;
					this.FieldNavigation[m_strLastTabField].EditNextField = null;
					this.FieldNavigation[m_strLastTabField].EditInsertedBefore = "";
				}

				// If the removed field points forward through an InsertedBefore name, the field
				// two steps ahead gets the first record's next field as its previous field. The
				// chain end then moves as above.
				if (this.FieldNavigation.ContainsKey(fieldCommand.FieldName))
				{
					if (this.FieldNavigation[fieldCommand.FieldName].EditInsertedBefore.Length > 0)
					{
						if (this.FieldNavigation.TryGetValue(this.FieldNavigation[fieldCommand.FieldName].EditInsertedBefore, out FieldNavigationRecord rec2) && rec2.EditInsertedBefore.Length > 0)
							this.FieldNavigation[rec2.EditInsertedBefore].EditPreviousField = rec.EditNextField;
						m_strLastTabField = rec.EditNextField.FieldName;
						this.FieldNavigation[m_strLastTabField].EditNextField = null;
						this.FieldNavigation[m_strLastTabField].EditInsertedBefore = "";
					}

					if (this.FieldNavigation[fieldCommand.FieldName].EnterInsertedBefore.Length > 0)
					{
						if (this.FieldNavigation.TryGetValue(this.FieldNavigation[fieldCommand.FieldName].EnterInsertedBefore, out FieldNavigationRecord rec3) && rec3.EnterInsertedBefore.Length > 0)
							this.FieldNavigation[rec3.EnterInsertedBefore].EnterPreviousField = rec.EnterNextField;
						m_strLastEnterField = rec.EnterNextField.FieldName;
						this.FieldNavigation[m_strLastEnterField].EnterNextField = null;
						this.FieldNavigation[m_strLastEnterField].EnterInsertedBefore = "";
					}
				}

				// A field with neighbours on both sides is detached: the previous neighbour loses
				// its InsertedBefore name and the next neighbour loses its previous link.
				if (this.FieldNavigation.ContainsKey(fieldCommand.FieldName))
				{
					if (this.FieldNavigation[fieldCommand.FieldName].EditPreviousField != null && this.FieldNavigation[fieldCommand.FieldName].EditNextField != null)
					{
						this.FieldNavigation[this.FieldNavigation[fieldCommand.FieldName].EditPreviousField.FieldName].EditInsertedBefore = "";
						this.FieldNavigation[this.FieldNavigation[fieldCommand.FieldName].EditNextField.FieldName].EditPreviousField = null;
					}

					if (this.FieldNavigation[fieldCommand.FieldName].EnterPreviousField != null && this.FieldNavigation[fieldCommand.FieldName].EnterNextField != null)
					{
						this.FieldNavigation[this.FieldNavigation[fieldCommand.FieldName].EnterPreviousField.FieldName].EnterInsertedBefore = "";
						this.FieldNavigation[this.FieldNavigation[fieldCommand.FieldName].EnterNextField.FieldName].EnterPreviousField = null;
					}

				}

				// Once the record is removed, the links around the first record's next fields are
				// cleared and those fields reset their own navigation.
				if (rec != null && this.FieldNavigation.Remove(fieldCommand.FieldName))
				{
					if (rec.EditNextField != null && this.FieldNavigation.ContainsKey(rec.EditNextField.FieldName))
						if (this.FieldNavigation[rec.EditNextField.FieldName].EditInsertedBefore.Length > 0)
						{
							this.FieldNavigation[this.FieldNavigation[rec.EditNextField.FieldName].EditInsertedBefore].EditPreviousField = null;
						}

					if (rec.EnterNextField != null && this.FieldNavigation.ContainsKey(rec.EnterNextField.FieldName))
						if (this.FieldNavigation[rec.EnterNextField.FieldName].EnterInsertedBefore.Length > 0)
						{
							this.FieldNavigation[this.FieldNavigation[rec.EnterNextField.FieldName].EnterInsertedBefore].EnterPreviousField = null;
						}
					if (rec.EditNextField != null && this.FieldNavigation.ContainsKey(rec.EditNextField.FieldName))
					{
						rec.EditNextField.ResetNavigation();
						this.FieldNavigation[rec.EditNextField.FieldName].EditInsertedBefore = "";
					}
					if (rec.EnterNextField != null && this.FieldNavigation.ContainsKey(rec.EnterNextField.FieldName))
					{
						rec.EnterNextField.ResetNavigation();
						this.FieldNavigation[rec.EnterNextField.FieldName].EnterInsertedBefore = "";
					}
				}

				// The first names are re-read through m_Fields, which requires those fields to
				// still be present in the collection.
				if (m_strFirstTabField != null && m_strFirstEnterField != null)
				{
					m_strFirstTabField = ((BaseFieldCommand) m_Fields[FirstTabField]).FieldName;
					this.FieldNavigation.FirstField = m_strFirstTabField;
					m_strFirstEnterField = ((BaseFieldCommand) m_Fields[FirstEnterField]).FieldName;
					this.FieldNavigation.FirstField = m_strFirstEnterField;
				}

				if (this.FieldNavigation.ContainsKey(fieldCommand.FieldName))
				{
					this.FieldNavigation[fieldCommand.FieldName].EditInsertedBefore = "";
					this.FieldNavigation[fieldCommand.FieldName].EnterInsertedBefore = "";
				}
			}

			// The field leaves the name collection last, after every step above that looks fields
			// up by name.
			if (m_Fields != null)
				m_Fields.FieldNames.Remove(fieldCommand.FieldName);

			return true;
		}

		[DebuggerHidden]
		protected override bool PostValidateSubCommands(XmlNode a_Node)
		{
			// The gridlet flag is reset on each validation and set again only when a Gridlet child
			// element exists.
			bool bGridlet = false;
			if (a_Node != null)
			{
				XmlNode gridletNode = a_Node["Gridlet"];
				if (gridletNode != null)
				{
					bGridlet = true;
					// The margins default to 10 when their elements are absent.
					int x = 10;
					int y = 10;
					XmlNode margin1XNode = gridletNode["Margin1X"];
					// A failed int.TryParse sets its out value to 0, so text such as "abc" gives a
					// margin of 0, not 10. An absent Margin2X leaves the second margin at 10
					// rather than copying the first.
					if (margin1XNode != null && margin1XNode.InnerText != null)
						int.TryParse(margin1XNode.InnerText, out x);
					XmlNode margin2XNode = gridletNode["Margin2X"];
					if (margin2XNode != null)
					{
						if (margin2XNode.InnerText == null)
							y = x;
						else
							int.TryParse(margin2XNode.InnerText, out y);
					}
					m_nGridletMarginX1 = x;
					m_nGridletMarginX2 = y;
				}
			}

			m_bIsGridlet = bGridlet;

			return base.PostValidateSubCommands(a_Node);
		}

		[DebuggerHidden]
		protected override void UnloadCommandHelper()
		{
			// Dropping the cached bounds forces GetOuterCommandBounds to rebuild them after a
			// reload.
			m_OuterBounds = null;

			// Might want to not clear this list and allow the user to rejoin if the connection goes
			// down, but for now, history shows us we should clear the list.
			if (m_ChildCommands != null)
				m_ChildCommands.Clear();

			if (m_ChildCommandsByChildName != null)
				m_ChildCommandsByChildName.Clear();

			// The collections are emptied in place, so any references held elsewhere see them
			// empty rather than stale.
			if (m_Fields != null)
				m_Fields.FieldNames.Clear();
		}

		[DebuggerHidden]
		protected virtual void OnQuickNoteAdded(object sender)
		{
			// The handler is checked for null before invoking, so raising the event with no
			// subscribers does nothing. The public Trigger methods are the only callers here.
			if (QuickNoteAdded != null)
				QuickNoteAdded(sender, EventArgs.Empty);
		}

		[DebuggerHidden, DebuggerStepThrough]
		public void TriggerQuickNoteAdded(object sender)
		{
			// The public entry point forwards the sender unchanged, so handlers receive the
			// caller's object, not necessarily the page.
			this.OnQuickNoteAdded(sender);
		}

		[DebuggerHidden]
		protected virtual void OnQuickNoteAbandoned(object sender)
		{
			if (QuickNoteAbandoned != null)
				QuickNoteAbandoned(sender, EventArgs.Empty);
		}

		[DebuggerHidden, DebuggerStepThrough]
		public void TriggerQuickNoteAbandoned(object sender)
		{
			this.OnQuickNoteAbandoned(sender);
		}

		[DebuggerHidden]
		protected virtual void OnQuickNoteChanged(object sender)
		{
			if (QuickNoteChanged != null)
				QuickNoteChanged(sender, EventArgs.Empty);
		}

		[DebuggerHidden, DebuggerStepThrough]
		public void TriggerQuickNoteChanged(object sender)
		{
			this.OnQuickNoteChanged(sender);
		}

		public void Dispose()
		{
			// Disposing delegates to UnloadCommand, so a disposed page goes through the same
			// unload path as any other command.
			this.UnloadCommand();
		}
	}
}
