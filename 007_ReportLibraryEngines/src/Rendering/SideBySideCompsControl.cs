/*
 * Windows Forms control that hosts a ReportEngineControl for a side-by-side comparison form and
 * builds a header component for each page of the assigned FormCommand. Assigning FormCommand
 * rebuilds everything through SetPages; SetupPages redoes the same work after pages are reordered.
 * While headers are built, PositionPageControl fills an alt-key map from prefix plus caption to
 * page RowId, which the Navigate handlers use to move engine focus. Per-comp getters and setters
 * find pages by keys built from compBase, the comp number and a fixed suffix. Engine events for
 * page moves, drops, scrolling and titles update page sequence numbers, raise MoveProperty and
 * rebuild the pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
	public partial class SideBySideCompsControl
		: UserControl
	{
		#region private variables
		private IContainer components;
		private ReportEngineControl reportEngineControl;
		/// <summary>
		/// Backing delegate for MoveProperty; OnMoveProperty invokes it with a null sender.
		/// </summary>
		private EventHandler<MoveCompEventArgs> moveProperty;
		/// <summary>
		/// Maps each page to the header built for it. SetPages and SetupPages overwrite entries
		/// page by page; GetCompPages reads the page types of its keys.
		/// </summary>
		private Dictionary<PageCommand, UserComponent> compHeaderControls = new Dictionary<PageCommand, UserComponent>();
		private AdjusterHeader adjusterControl;
		private SubjectHeader subjectHeader;
		/// <summary>
		/// Read by PropertyHeight, OnSizeChanged and GetHeaderSubject, each of which checks it for
		/// null first.
		/// </summary>
		private List<ISideBySideHeader> compControls;
		private PropertyType propertyType = PropertyType.None;
		/// <summary>
		/// Maps "prefix-caption" (or "prefix-title" when that key is already taken) to a page
		/// RowId; the Navigate handlers look up keys here to set FocusRowId.
		/// </summary>
		private Dictionary<string, string> altKeyNav = new Dictionary<string, string>();
		private string compBase = "";
		private string firstCompPrefix = "";
		private string secondCompPrefix = "";
		private string lastCompPrefix = "";
		private string subjectPrefix = "";
		private string adjustmentSuffix = "";
		/// <summary>
		/// compWidth and subjectWidth are recomputed in OnSizeChanged from the client width.
		/// </summary>
		private int compWidth;
		private int subjectWidth;
		/// <summary>
		/// Cached maximum header height; PropertyHeight recomputes it while it is 0 or negative.
		/// </summary>
		private int propertyHeight;
		private bool autoAdjustVisible;
		private FormCommand formCommand;
		private FormDefCommand.SxSView viewMode = FormDefCommand.SxSView.None;
		private bool pagesInitialized;

		#endregion

		#region InitializeComponent
		/// <summary>
		/// Creates the hosted engine control and subscribes the five engine events this control
		/// depends on: page move, scroll size, fixed header scroll, page title and page drop.
		/// </summary>
		private void InitializeComponent()
		{
			reportEngineControl = new ReportEngineControl();
			SuspendLayout();
			reportEngineControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			reportEngineControl.Location = new Point(0, 0);
			reportEngineControl.Name = "reportEngineControl";
			reportEngineControl.Size = new Size(600, 400);
			reportEngineControl.PageMove += reportEngineControl_PageMove;
			reportEngineControl.ScrollSizeChange += reportEngineControl_ScrollSizeChange;
			reportEngineControl.FixedHeaderScroll += reportEngineControl_FixedHeaderScroll;
			reportEngineControl.SetCustomPageTitle += reportEngineControl_SetCustomPageTitle;
			reportEngineControl.PageDrop += reportEngineControl_PageDrop;
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(reportEngineControl);
			Name = "SideBySideCompsControl";
			Size = new Size(600, 400);
			ResumeLayout(false);
		}
		#endregion

		#region Event MoveProperty
		public event EventHandler<MoveCompEventArgs> MoveProperty
		{
			add { moveProperty += value; }
			remove { moveProperty -= value; }
		}
		#endregion

		#region Property ReportEngineControl
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ReportEngineControl ReportEngineControl
		{
			get { return reportEngineControl; }
		}
		#endregion

		#region Property FormCommand
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public FormCommand FormCommand
		{
			get { return formCommand; }
			// Builds a page-to-component map from the new command (empty when null) and hands it
			// to SetPages, so every assignment rebuilds the headers. Assigning null only clears
			// the engine and the header fields. Dictionary.Add throws if the same page is
			// enumerated twice.
			set
			{
				formCommand = value; var pagesAndComps = new Dictionary<PageCommand, UserComponent>();
				if (formCommand != null) foreach (var page in formCommand) pagesAndComps.Add(page, page.UserComponent);
				SetPages(pagesAndComps);
			}
		}
		#endregion

		#region Property CurrentComp
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int CurrentComp
		{
			// Returns -1 when no engine control exists.
			get { return reportEngineControl != null ? reportEngineControl.CurrentPageNumber : -1; }
		}
		#endregion

		#region Property ViewMode
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FormDefCommand.SxSView ViewMode
		{
			get { return viewMode; }
			set
			{
				// Only a change is forwarded, and only Full and Partial reach the adjuster header;
				// any other value is stored without notifying it.
				if (viewMode != value)
				{
					viewMode = value;
					AdjusterHeader ah = adjusterControl;
					if (ah != null)
					switch (viewMode)
					{
					case FormDefCommand.SxSView.Full: ah.SetViewMode(AdjusterHeader.SxSViewMode.Full); break;
					case FormDefCommand.SxSView.Partial: ah.SetViewMode(AdjusterHeader.SxSViewMode.Partial); break;
					}
				}
			}
		}
		#endregion

		#region Property PropertyType
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PropertyType PropertyType
		{
			get { return propertyType; }
			set
			{
				// The value is pushed into every Include page's SideBySideControl before it is
				// stored, so InitPropertyType can reapply it later.
				if (formCommand != null)
				{
					foreach (var page in formCommand)
					{
						switch (page.Type)
						{
						case CmdId.Include: if (page.UserComponent is SideBySideControl) ((SideBySideControl)page.UserComponent).PropertyType = value; break;
						}
					}
				}
				propertyType = value;
			}
		}
		#endregion

		#region Property CompBase
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CompBase
		{
			get { return compBase; }
		}
		#endregion

		#region Property FirstCompPrefix
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FirstCompPrefix
		{
			get { return firstCompPrefix; }
		}
		#endregion

		#region Property SecondCompPrefix
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SecondCompPrefix
		{
			get { return secondCompPrefix; }
		}
		#endregion

		#region Property LastCompPrefix
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LastCompPrefix
		{
			get { return lastCompPrefix; }
		}
		#endregion

		#region Property SubjectPrefix
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SubjectPrefix
		{
			get { return subjectPrefix; }
		}
		#endregion

		#region Property AdjustmentSuffix
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AdjustmentSuffix
		{
			get { return adjustmentSuffix; }
		}
		#endregion

		#region Property AltKeyNav
		internal Dictionary<string, string> AltKeyNav
		{
			get { return altKeyNav; }
		}
		#endregion

		#region Property CompWidth
		public int CompWidth
		{
			get { return compWidth; }
		}
		#endregion

		#region Property SubjectWidth
		public int SubjectWidth
		{
			get { return subjectWidth; }
		}
		#endregion

		#region Property PropertyHeight
		public int PropertyHeight
		{
			get
			{
				// Computed lazily as the tallest comp header, e.g. heights 40, 52 and 48 give 52.
				// With no headers it stays 0 and is recomputed on every read.
				if (propertyHeight <= 0)
				{
					propertyHeight = 0;
					if (compControls != null)
						foreach (var header in compControls)
							propertyHeight = Math.Max(propertyHeight, header.control.Height);
				}
				return propertyHeight;
			}
		}
		#endregion

		#region Property HasAutoAdjuster
		public bool HasAutoAdjuster
		{
			get
			{
				var adjuster = adjusterControl;
				// False unless an adjustment suffix is set and an adjuster header exists; the
				// setter is silently ignored under the same conditions.
				return (adjustmentSuffix != null && adjustmentSuffix != "") && adjuster != null && adjuster.HasAutoAdjuster;
			}
			set
			{
				var adjuster = adjusterControl;
				if (adjustmentSuffix != null && adjustmentSuffix != "" && adjuster != null)adjuster.HasAutoAdjuster = value;
			}
		}
		#endregion

		#region Property AutoAdjustVisible
		public bool AutoAdjustVisible
		{
			get
			{
				var adjuster = adjusterControl;
				return (adjustmentSuffix != null && adjustmentSuffix != "") && adjuster != null && adjuster.AutoAdjustVisible;
			}
			set
			{
				var adjuster = adjusterControl;
				if (adjustmentSuffix != null && adjustmentSuffix != "" && adjuster != null)adjuster.AutoAdjustVisible = value;
			}
		}
		#endregion

		#region Constructor
		public SideBySideCompsControl()
		{
			InitializeComponent();
			// In design mode the constructor returns before double buffering is enabled.
			if (DesignMode) return;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}
		#endregion

		#region SetupPages
		/// <summary>
		/// Sends the current command to the engine and rebuilds the alt-key map and headers. With
		/// no command it clears the engine instead. Both paths then show the headers and repaint.
		/// </summary>
		public void SetupPages()
		{
			if (DesignMode) return;
			reportEngineControl.FormCommand = formCommand;
			if (formCommand != null)
			{
				// Cleared here because SetControls repopulates it through PositionPageControl.
				AltKeyNav.Clear();
				subjectHeader = null;

				foreach (PageCommand page in formCommand)
				{
					UserComponent uc = page.UserComponent;
					if (uc is LocationControl)
					{
						subjectHeader = CreateSubjectHeader(page);
						compHeaderControls[page] = subjectHeader;
					}

					if (uc is FinalAdjuster)
					{
						adjusterControl = CreateAdjusterHeader(page);
						compHeaderControls[page] = adjusterControl;
					}

					UserComponent ch = CreateCompHeader(page);
					if (ch != null) compHeaderControls[page] = ch;
				}
				SetControls();
			}
			else reportEngineControl.Clear();
			ShowHeaders();
			Invalidate();
		}
		#endregion

		#region GetImage
		public Image GetImage(int compNumber)
		{
			// The page key is compBase, the comp number, a dash and a fixed suffix; e.g. compBase
			// "C" and comp 2 give "C2-1A-P4".
			string prefix = compBase + compNumber + "-";
			UserComponent uc = formCommand[prefix + "1A-P4"].UserComponent;
			return uc is DataControl ? ((DataControl)uc).GetImage() : null;
		}
		#endregion

		#region SetImage
		public void SetImage(int compNumber, Image image)
		{
			string prefix = compBase + compNumber + "-";
			UserComponent uc = formCommand[prefix + "1A-P4"].UserComponent;
			// Only Detail pages are written; other page types are left unchanged.
			switch (formCommand[prefix + "1A-P4"].Type)
			{
			case CmdId.Detail:
				((DataControl)uc).SetImage(image);
				break;
			}
		}
		#endregion

		#region SetPrice
		public void SetPrice(int compNumber, string value)
		{
			string prefix = compBase + compNumber + "-";
			UserComponent uc = formCommand[prefix + "1A-P4"].UserComponent;
			switch (formCommand[prefix + "1A-P4"].Type)
			{
			case CmdId.Detail2Price:
				((DetailWithValueControl)uc).SetDataValue(value);
				break;
			case CmdId.Detail:
				((DetailControl)uc).SetDataValue(value);
				break;
			}
		}
		#endregion

		#region SetAddress
		/// <summary>
		/// A Detail2Price page stores the address through SetValue, while a Detail page uses
		/// SetDataValue, the same call SetPrice makes for that type.
		/// </summary>
		public void SetAddress(int compNumber, string value)
		{
			string prefix = compBase + compNumber + "-";
			UserComponent uc = formCommand[prefix + "1A-P4"].UserComponent;
			switch (formCommand[prefix + "1A-P4"].Type)
			{
			case CmdId.Detail2Price:
				((DetailWithValueControl)uc).SetValue(value);
				break;
			case CmdId.Detail:
				((DetailControl)uc).SetDataValue(value);
				break;
			}
		}
		#endregion

		#region SetPriceLabel
		public void SetPriceLabel(int compNumber, string value)
		{
			string prefix = compBase + compNumber + "-";
			UserComponent uc = formCommand[prefix + "1A-P4"].UserComponent;
			// An empty value falls back to the label "Price:"; only Detail2Price pages are
			// changed.
			if (formCommand[prefix + "1A-P4"].Type == CmdId.Detail2Price) ((DetailWithValueControl)uc).LabelText = value == "" ? "Price:" : value;
		}
		#endregion

		#region EnableUseButton
		public void EnableUseButton(bool enable)
		{
			// Always targets the page for comp number 1.
			UserComponent uc = formCommand[compBase + 1 + "-" + "1A-P4"].UserComponent;
			switch (formCommand[compBase + 1 + "-" + "1A-P4"].Type)
			{
			case CmdId.Detail2Price:
				((DetailWithValueControl)uc).EnableUseButton(enable);
				break;
			case CmdId.Detail:
				((DetailControl)uc).EnableUseButton(enable);
				break;
			}
		}
		#endregion

		#region SetGrossPercent
		public void SetGrossPercent(int compNumber, string value)
		{
			string prefix = compBase + compNumber + "-";
			// The P5 page is used; when its component is not a RadioDWVControl, the call does
			// nothing.
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			if (unit != null) unit.SetDataValue("GrossFactor", value);
		}
		#endregion

		#region SetIndicatedValue
		public void SetIndicatedValue(int compNumber, string value)
		{
			string prefix = compBase + compNumber + "-";
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			if (unit != null) unit.SetDataValue("IndFMV", value);
		}
		#endregion

		#region SetMarketArea
		public void SetMarketArea(int compNumber, string value)
		{
			string prefix = compBase + compNumber + "-";
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			if (unit != null) unit.SetDataValue("MarketArea", value);
		}
		#endregion

		#region GetMarketArea
		public string GetMarketArea(int compNumber)
		{
			// Comp 1 returns "" without a page lookup; GetIndicatedValue does the same.
			if (compNumber == 1) return "";
			string prefix = compBase + compNumber + "-";
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			return unit != null ? unit.GetDataValue("MarketArea") : "";
		}
		#endregion

		#region GetIndicatedValue
		public string GetIndicatedValue(int compNumber)
		{
			if (compNumber == 1) return "";
			string prefix = compBase + compNumber + "-";
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			return unit != null ? unit.GetDataValue("IndFMV") : "";
		}
		#endregion

		#region GetWeight
		public string GetWeight(int compNumber)
		{
			string prefix = compBase + compNumber + "-";
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			return unit != null ? unit.GetDataValue("Weight") : "";
		}
		#endregion

		#region GetPrice
		public string GetPrice(int compNumber)
		{
			string prefix = compBase + compNumber + "-";
			// Unlike the other getters, price is read from the P4 page through
			// DataWithValueControl.
			var unit = formCommand[prefix + "1A-P4"].UserComponent as DataWithValueControl;
			return unit != null ? unit.GetValue("Price") : "";
		}
		#endregion

		#region GetGrossPercent
		public string GetGrossPercent(int compNumber)
		{
			string prefix = compBase + compNumber + "-";
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			return unit != null ? unit.GetDataValue("GrossFactor") : "";
		}
		#endregion

		#region SetWeight
		public void SetWeight(int compNumber, string value)
		{
			string prefix = compBase + compNumber + "-";
			var unit = formCommand[prefix + "1A-P5"].UserComponent as RadioDWVControl;
			if (unit != null) unit.SetDataValue("Weight", value);
		}
		#endregion

		#region InvokeIfRequired
		/// <summary>
		/// Runs the action synchronously on the UI thread. On the UI thread it runs only when the
		/// handle exists and the control is not disposed; otherwise the action is dropped.
		/// </summary>
		private void InvokeIfRequired(Action action)
		{
			if (InvokeRequired && !IsDisposed) Invoke(action);
			else if ((!IsDisposed) && IsHandleCreated) action();
		}
		#endregion

		#region BeginInvokeIfRequired
		/// <summary>
		/// Asynchronous counterpart: it queues the action and returns without waiting, with the
		/// same dispose and handle checks.
		/// </summary>
		private void BeginInvokeIfRequired(Action action)
		{
			if (InvokeRequired && !IsDisposed) BeginInvoke(action);
			else if (!IsDisposed && IsHandleCreated) action();
		}
		#endregion

		#region EnableSxSTool
		/// <summary>
		/// Runs on the UI thread. Use enables or disables the button on the comp's P4 page, calling
		/// both interfaces when the control implements both. Adj does nothing.
		/// </summary>
		public void EnableSxSTool(int compNumber, SxSTool tool, bool enable)
		{
			InvokeIfRequired(
				() =>
				{
					string prefix = compBase + compNumber + "-";
					switch (tool)
					{
					case SxSTool.Use:
						if (formCommand.Contains(prefix + "1A-P4"))
						{
							var control = formCommand[prefix + "1A-P4"].UserComponent;
							var iUse = control as IUseButton;
							if (iUse != null) iUse.EnableUseButton(enable);
							var dw = control as DetailWithValueControl;
							if (dw != null) dw.EnableUseButton(enable);
						}
						break;
					case SxSTool.Adj:
						return;
					}
				});
		}
		#endregion

		#region GetSuggestedPrice
		public string GetSuggestedPrice()
		{
			// Returns null when no adjuster header exists.
			return adjusterControl != null ? adjusterControl.GetPrice() : null;
		}
		#endregion

		#region SetSuggestedPrice
		public void SetSuggestedPrice(string value)
		{
			InvokeIfRequired(() => { if (adjusterControl != null) adjusterControl.SetPrice(value); });
		}
		#endregion

		#region PushMarketAreaForward
		/// <summary>
		/// Shifts market areas one comp later and clears the first one. firstComp is clamped up to
		/// 2, and values above 3 return immediately. Example with firstComp 2: comp 4 takes comp
		/// 3's value, comp 3 takes comp 2's, and comp 2 becomes "". Looping downward reads each
		/// source before it is overwritten.
		/// </summary>
		public void PushMarketAreaForward(int firstComp)
		{
			if (firstComp < 2) firstComp = 2;
			if (firstComp > 3) return;
			for (int i = 4; i > firstComp; --i)
			{
				string marketArea = GetMarketArea(i - 1);
				SetMarketArea(i, marketArea);
			}
			SetMarketArea(firstComp, "");
		}
		#endregion

		#region GetCompPages
		/// <summary>
		/// Collects the CmdId of every page that has a header, then returns the SubComp pages whose
		/// type is among them.
		/// </summary>
		public List<PageCommand> GetCompPages()
		{
			List<CmdId> types = new List<CmdId>(compHeaderControls.Keys.Count);
			foreach (PageCommand key in compHeaderControls.Keys) types.Add(key.Type);
			return formCommand.FindAllPages(delegate(PageCommand p)
			{
				return p.PageTable.Equals("SubComp") && types.Contains(p.Type);
			});
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region OnSizeChanged
		/// <summary>
		/// Narrows the engine for the scrollbar, then splits the usable width. Example: client
		/// width 800 with a 17-pixel scrollbar leaves 783, so a non-quad layout gives compWidth
		/// 783*7/16 = 342 with integer division. The subject header goes in column 0, and up to
		/// four comps start at column 2 in quad layout, or 1 otherwise.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (formCommand != null)
			{
				RepositionScrollControls();
				int sbv = reportEngineControl.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0;
				compWidth = (ClientSize.Width - sbv) * (formCommand.QuadLayout ? 6 : 7) / 16;
				subjectWidth = (ClientSize.Width - sbv) - compWidth * (formCommand.QuadLayout ? 4 : 3);
				if (subjectHeader != null) subjectHeader.SetColumn(0);
				if (compControls != null)
					for (int i = 0; i < Math.Min(4, compControls.Count); ++i) compControls[i].SetColumn(i + (formCommand.QuadLayout ? 2 : 1));
			}
		}
		#endregion

		/// <summary>
		/// The returned bitmap is new; the caller owns it and must dispose it.
		/// </summary>
		private Bitmap DrawHeaderControlToBitmap(Control control)
		{
			Bitmap bm = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bm, new Rectangle(0, 0, control.Width, control.Height));
			return bm;
		}

		#region InitPropertyType
		/// <summary>
		/// Clears the engine, then reapplies the stored propertyType to every Include page's
		/// SideBySideControl.
		/// </summary>
		private void InitPropertyType()
		{
			reportEngineControl.Clear();
			if (formCommand != null)
				foreach (var page in formCommand)
				{
					switch (page.Type)
					{
					case CmdId.Include:
						if (page.UserComponent is SideBySideControl) ((SideBySideControl)page.UserComponent).PropertyType = propertyType;
						break;
					}
				}
		}
		#endregion

		#region OnMoveProperty
		/// <summary>
		/// Callers pass -1 for "none": removal sends to = -1 and insertion sends from = -1.
		/// </summary>
		private void OnMoveProperty(int from, int to, bool updateExpandedStates)
		{
			if (moveProperty != null) moveProperty(null, new MoveCompEventArgs(from, to, updateExpandedStates));
		}
		#endregion

		#region SetPages
		/// <summary>
		/// Indexing pages[page] throws if a page of formCommand has no entry; the FormCommand
		/// setter builds the map from the same collection, so each page has one. A FinalAdjuster
		/// page receives only the adjuster header, while every other page goes through
		/// CreateCompHeader.
		/// </summary>
		private void SetPages(Dictionary<PageCommand, UserComponent> pages)
		{
			reportEngineControl.Clear();
			ClearControls();
			if (formCommand == null || pages == null) return;
			AltKeyNav.Clear();
			// The engine width is fixed before headers are created and positioned.
			RepositionScrollControls();
			foreach (var page in formCommand)
			{
				UserComponent uc = pages[page];
				if (uc is LocationControl)
				{
					subjectHeader = CreateSubjectHeader(page);
					compHeaderControls[page] = subjectHeader;
				}

				if (uc is FinalAdjuster)
				{
					adjusterControl = CreateAdjusterHeader(page);
					compHeaderControls[page] = adjusterControl;
				}
				else
				{
					UserComponent ch = CreateCompHeader(page);
					if (ch != null) compHeaderControls[page] = ch;
				}
			}
			SetControls();
			ShowHeaders();
			Invalidate();
		}
		#endregion

		#region ClearControls
		private void ClearControls()
		{
			subjectHeader = null;
			adjusterControl = null;
		}
		#endregion

		#region SetControls
		/// <summary>
		/// Positions every page, which fills the alt-key map, and then calls OnSizeChanged(null) so
		/// widths and columns match the new headers.
		/// </summary>
		private void SetControls()
		{
			if (formCommand != null)
			{
				foreach (PageCommand page in formCommand) PositionPageControl(page);
				OnSizeChanged(null);
			}
		}
		#endregion

		#region RepositionScrollControls
		/// <summary>
		/// Example: width 600 with a visible 17-pixel scrollbar makes the engine 583 wide.
		/// </summary>
		private void RepositionScrollControls()
		{
			SuspendLayout();
			if (reportEngineControl.VerticalScroll.Visible)
			{
				reportEngineControl.Width = Width - SystemInformation.VerticalScrollBarWidth;
			}
			else reportEngineControl.Width = Width;
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Chooses a navigation prefix by page table and records the page RowId under prefix plus
		/// caption. In quad layout it may also rewrite RowIds: a Subject page without a header
		/// copies the first SubComp page's RowId. An Adjust page, when a "Cover" page without a
		/// header exists, gets that page's RowId prepended, e.g. "17" and "42" give "17,42".
		/// </summary>
		private void PositionPageControl(PageCommand page)
		{
			string altPrefix = null;
			string altKey = null;
			switch (page.PageTable)
			{
			case "Subject":
				altPrefix = subjectPrefix;
				if (formCommand.QuadLayout && !compHeaderControls.ContainsKey(page))
				{
					PageCommand firstPage = formCommand.FindFirstPage(p => p.PageTable.Equals("SubComp"));
					if (firstPage != null)
					{
						string firstPageRow = firstPage.GetVar(DbKey.RowId);
						page.SetVar(DbKey.RowId, firstPageRow);
					}
				}
				break;
			case "Adjust":
				PageCommand adjustCoverPage = formCommand.FindFirstPage(p => (!string.IsNullOrEmpty(p.PageCaption)) && p.PageCaption.EndsWith("Cover"));
				if (adjustCoverPage != null)
				{
					altPrefix = subjectPrefix;
					if (formCommand.QuadLayout && !compHeaderControls.ContainsKey(adjustCoverPage))
					{
						string adjustCoverPageRow = adjustCoverPage.GetVar(DbKey.RowId);
						string rowId = page.GetVar(DbKey.RowId);
						page.SetVar(DbKey.RowId, adjustCoverPageRow + "," + rowId);
					}
				}
				else altPrefix = adjustmentSuffix;
				break;
			case "SubComp":
				if (page.Id != 0)
				{
					// Only SubComp pages with a nonzero Id and an INT custom var get a prefix.
					// int.Parse throws on non-numeric text. k 1 and 2 pick the first and second
					// prefix, and any other value picks the last. The negated SeqIndex is
					// appended, e.g. SeqIndex -3 appends "3".
					string kk = page.CustomVars[DbKey.INT];
					if (kk != null)
					{
						int k = int.Parse(kk);
						altPrefix = (k == 1 ? firstCompPrefix : k == 2 ? secondCompPrefix : lastCompPrefix) + (-page.SeqIndex);
					}
				}
				break;
			}
			// The first page to claim a caption key keeps it. A later page retries with its title,
			// and is left out of the map if that key is taken too.
			if (!string.IsNullOrEmpty(altPrefix)) altKey = altPrefix + "-" + page.PageCaption;
			if (!string.IsNullOrEmpty(altKey))
			{
				if (!altKeyNav.ContainsKey(altKey)) altKeyNav.Add(altKey, page.GetVar(DbKey.RowId));
				else
				{
					if (!string.IsNullOrEmpty(altPrefix)) altKey = altPrefix + "-" + page.PageTitle;
					if (!string.IsNullOrEmpty(altKey)) if (!altKeyNav.ContainsKey(altKey)) altKeyNav.Add(altKey, page.GetVar(DbKey.RowId));
				}
			}
		}

		#region GetHeaderSubject
		/// <summary>
		/// Finds the first comp header scrolled above the top while the vertical scrollbar shows,
		/// and returns the header stored for the page at the same index in formCommand. Returns
		/// null when that header is not a SubjectHeader.
		/// </summary>
		private SubjectHeader GetHeaderSubject()
		{
			if (reportEngineControl.VerticalScroll.Visible && compControls != null)
				for (int i = 0; i < compControls.Count; ++i)
					if (compControls[i].control.Top < 0) return compHeaderControls[formCommand[i]] as SubjectHeader;
			return null;
		}
		#endregion

		#region CreateSubjectHeader
		/// <summary>
		/// Subject and Adjust tables get their own header types; every other table gets a
		/// CompHeader bound to the engine.
		/// </summary>
		private UserComponent CreateCompHeader(PageCommand page)
		{
			switch (page.PageTable)
			{
			case "Subject": return CreateSubjectHeader(page);
			case "Adjust": return CreateAdjusterHeader(page);
			default: return new CompHeader(reportEngineControl) { Page = page };
			}
		}

		private SubjectHeader CreateSubjectHeader(PageCommand page)
		{
			return new SubjectHeader(reportEngineControl) { Page = page };
		}

		private AdjusterHeader CreateAdjusterHeader(PageCommand page)
		{
			return new AdjusterHeader(reportEngineControl) { Page = page };
		}
		#endregion
		#region Event T:...SubjectHeader.Navigate
		/// <summary>
		/// Builds a lookup key from the subject's NavSetting and the comp number. When compBase
		/// starts with "T", the rest of compBase is inserted, e.g. NavSetting "Nav", compBase "T5",
		/// value 2 gives "Nav-5-2". Text from the first underscore past index 0 is cut off, and if
		/// the key is missing, NavSetting alone is tried.
		/// </summary>
		private void headerSubject_Navigate(object sender, CompHeaderNavigationEventArgs e)
		{
			if ((e.Navigation & CompHeaderNavigation.CompNumber) == CompHeaderNavigation.CompNumber && formCommand != null)
			{
				string rowId;
				string navSetting = subjectHeader.NavSetting;
				if (!string.IsNullOrEmpty(navSetting))
				{
					string fullPath;
					string fullKey;
					if (!compBase.StartsWith("T")) fullPath = navSetting + "-" + e.Value;
					else
					{
						string tPrefix = compBase.Substring(1);
						fullPath = navSetting + "-" + tPrefix + "-" + e.Value;
					}
					fullKey = fullPath;
					int index = fullKey.IndexOf('_');
					if (index > 0) fullKey = fullKey.Substring(0, index);

					if (altKeyNav.TryGetValue(fullKey, out rowId)) reportEngineControl.FocusRowId = rowId;
					else if (altKeyNav.TryGetValue(navSetting, out rowId)) reportEngineControl.FocusRowId = rowId;
				}
			}
		}
		#endregion

		#region Event T:...CompHeader.Navigate
		/// <summary>
		/// Only comps 2 and 3 navigate, each to a fixed key chosen by the subject's comp type;
		/// other values and types leave focus unchanged.
		/// </summary>
		private void headerComp_Navigate(object sender, CompHeaderNavigationEventArgs e)
		{
			if ((e.Navigation & CompHeaderNavigation.CompNumber) == CompHeaderNavigation.CompNumber && formCommand != null)
			{
				string rowId;
				switch (subjectHeader.CompType)
				{
				case CountyDataHelper.MajType.OneFam:
				case CountyDataHelper.MajType.Condo:
				case CountyDataHelper.MajType.EHUnit:
					if (e.Value == 2 && altKeyNav.TryGetValue("Engineered-A-1", out rowId)) reportEngineControl.FocusRowId = rowId;
					else if (e.Value == 3 && altKeyNav.TryGetValue("Engineered-A-2", out rowId)) reportEngineControl.FocusRowId = rowId;
					break;
				case CountyDataHelper.MajType.MultiFmly:
					if (e.Value == 2 && altKeyNav.TryGetValue("Multi Family-A-1, Engineered", out rowId)) reportEngineControl.FocusRowId = rowId;
					else if (e.Value == 3 && altKeyNav.TryGetValue("Multi Family-A-2, Engineered", out rowId)) reportEngineControl.FocusRowId = rowId;
					break;
				case CountyDataHelper.MajType.Mobile:
					if (e.Value == 2 && altKeyNav.TryGetValue("Mobile Home-A-1", out rowId)) reportEngineControl.FocusRowId = rowId;
					else if (e.Value == 3 && altKeyNav.TryGetValue("Mobile Home-A-2", out rowId)) reportEngineControl.FocusRowId = rowId;
					break;
				case CountyDataHelper.MajType.Commercial:
					if (e.Value == 2 && altKeyNav.TryGetValue("Commercial-A-1", out rowId)) reportEngineControl.FocusRowId = rowId;
					else if (e.Value == 3 && altKeyNav.TryGetValue("Commercial-A-2", out rowId)) reportEngineControl.FocusRowId = rowId;
					break;
				default: break;
				}
			}
		}
		#endregion

		#region Event T:...ReportEngineControl.PageMove
		/// <summary>
		/// Selection events are ignored. A removal renumbers later pages down by one, removes the
		/// page and raises MoveProperty(seq, -1). An insert or add gives the page SeqIndex
		/// e.Index+1 and shifts pages at or after it up, e.g. e.Index 2 makes the page 3 and an old
		/// 3 becomes 4. Pages are then sorted by sequence and rebuilt.
		/// </summary>
		private void reportEngineControl_PageMove(object sender, PageEventArgs e)
		{
			if (e.Action == PageEventArgs.Selected) return;

			if (formCommand != null && reportEngineControl.PageCount > 0)
			{
				PageCommand page = formCommand[e.Index];
				if (e.Action == PageEventArgs.Removed)
				{
					foreach (PageCommand p in formCommand) if (p.SeqIndex > page.SeqIndex) p.SeqIndex -= 1;
					formCommand.Remove(page);
					OnMoveProperty(page.SeqIndex, -1, false);
				}
				else if (e.Action == PageEventArgs.Inserted || e.Action == PageEventArgs.Added)
				{
					page.SeqIndex = e.Index + 1;
					foreach (PageCommand p in formCommand) if (p != page && p.SeqIndex >= page.SeqIndex) p.SeqIndex += 1;
					formCommand.Insert(e.Index + 1, page);
					OnMoveProperty(-1, page.SeqIndex, false);
				}
				formCommand.Sort(PageCommand.CompareBySeq);
				reportEngineControl.FormCommand = formCommand;
				SetupPages();
			}
		}
		#endregion

		#region Event T:...ReportEngineControl.ScrollSizeChange
		private void reportEngineControl_ScrollSizeChange(object sender, EventArgs e)
		{
			RepositionScrollControls();
		}
		#endregion

		#region Event T:...ReportEngineControl.HeaderScroll
		/// <summary>
		/// Sets the engine's fixed subject caption from the scrolled-off subject header's comp
		/// type; Engineered matters only for the single-family group and MultiFmly. FixedSubject is
		/// left unchanged when no header is found.
		/// </summary>
		private void reportEngineControl_FixedHeaderScroll(object sender, EventArgs e)
		{
			SubjectHeader header = GetHeaderSubject();
			if (header != null)
			{
				switch (header.CompType)
				{
				case CountyDataHelper.MajType.OneFam:
				case CountyDataHelper.MajType.Condo:
				case CountyDataHelper.MajType.EHUnit:
					if (header.Engineered)
						reportEngineControl.FixedSubject = "Engineered-A Standalone Appraisal-A-1";
					else
						reportEngineControl.FixedSubject = "";
					break;
				case CountyDataHelper.MajType.MultiFmly:
					if (header.Engineered)
						reportEngineControl.FixedSubject = "Multi Family-A-1 Standalone Appraisal, Engineered";
					else
						reportEngineControl.FixedSubject = "";
					break;
				case CountyDataHelper.MajType.Mobile:
					reportEngineControl.FixedSubject = "Mobile Home-A-1 Standalone Appraisal";
					break;
				case CountyDataHelper.MajType.Commercial:
					reportEngineControl.FixedSubject = "Commercial-A-1 Standalone Appraisal";
					break;
				default:
					reportEngineControl.FixedSubject = "";
					break;
				}
			}
		}
		#endregion

		#region Event T:...ReportEngineControl.SetCustomPageTitle
		/// <summary>
		/// Fills a three-section title array and leaves null the sections it does not set. The
		/// IsNullOrEmpty guard keeps Substring(0, 1) from running on an empty compBase. For Adjust
		/// pages only section 1 is titled, by compBase's first character. Comp pages title the
		/// requested section from INT, e.g. 2 gives "Second Comp".
		/// </summary>
		private void reportEngineControl_SetCustomPageTitle(object sender, ReportEngineControl.PageTitleEventArgs e)
		{
			PageCommand page = formCommand != null ? formCommand[e.Index] : null;
			if (page != null)
			{
				string[] pageTitle = { null, null, null };
				if (!string.IsNullOrEmpty(compBase))
				{
					switch (page.Type)
					{
					case CmdId.Detail:
					case CmdId.Detail2Price:
					case CmdId.CompSelist:
					case CmdId.Appraisal:
						{
							string kk = page.CustomVars[DbKey.INT];
							if (kk != null)
							{
								int k = int.Parse(kk);
								pageTitle[e.Section] = (k == 1 ? "First" : k == 2 ? "Second" : "Last") + " Comp";
							}
						}
						break;
					case CmdId.Adjust:
						if (e.Section != 1) break;
						switch (compBase.Substring(0, 1))
						{
						case "1":
						case "2":
						case "3":
						case "4":
						case "5":
						case "7":
						case "8":
							pageTitle[1] = "Home Improvements";
							break;
						case "6":
							pageTitle[1] = "Comps AdjustmentList";
							break;
						}
						break;
					}
				}
				// Call Expense Typing
				switch (page.PageCaption)
				{
				case "CEBackPage_M":
					pageTitle[2] = "$$Comment for Other Expenses";
					break;
				case "CEBackPage_B":
				case "CEBackPage_B1":
				case "CEBackPage_B2":
				case "CEBackPage_B3":
					// Substring(12) keeps the text after "CEBackPage_B": "CEBackPage_B1" yields
					// "1" and "CEBackPage_B" yields "".
					pageTitle[2] = "$$Comment for Building " + page.PageCaption.Substring(12);
					break;
				case "CEBackPage_L":
					pageTitle[2] = "$$Comment for Land";
					break;
				}
				// End Call Expense Typing
				e.SetPageTitle(pageTitle);
			}
		}
		#endregion

		#region Event T:...ReportEngineControl.PageDrop
		/// <summary>
		/// e.From is offset by one against e.To, hence MovePageTo(e.From - 1, e.To). A drop onto
		/// itself is marked unhandled with no move. A SubComp page with a nonzero Id raises
		/// MoveProperty with expanded-state updating, and SubComp and Subject pages trigger a
		/// rebuild. Other tables are marked unhandled after the move has already happened.
		/// </summary>
		private void reportEngineControl_PageDrop(object sender, ReportEngineControl.PageDropEventArgs e)
		{
			if (formCommand != null && e.From > 0 && reportEngineControl.PageCount > 0)
			{
				if (e.From == e.To)
				{
					e.Unhandled = true;
					return;
				}
				formCommand.MovePageTo(e.From - 1, e.To);
				PageCommand page = formCommand[e.To];
				switch (page.PageTable)
				{
				case "SubComp":
					if (page.Id != 0) OnMoveProperty(e.From, e.To, true);
					SetupPages();
					break;
				case "Subject":
					SetupPages();
					break;
				default:
					e.Unhandled = true;
					break;
				}
			}
		}
		#endregion

		#region class MoveCompEventArgs
		/// <summary>
		/// Carries the from and to positions of a moved comp, with -1 meaning none, plus whether
		/// expanded states should update; all values are set only by the constructor.
		/// </summary>
		public class MoveCompEventArgs : EventArgs
		{
			private int fromIndex;
			private int toIndex;
			private bool updateExpandedState;

			#region Property From
			public int From
			{
				get { return fromIndex; }
				private set { fromIndex = value; }
			}
			#endregion
			#region Property To
			public int To
			{
				get { return toIndex; }
				private set { toIndex = value; }
			}
			#endregion
			#region Property UpdateExpandedState
			public bool UpdateExpandedState
			{
				get { return updateExpandedState; }
				private set { updateExpandedState = value; }
			}
			#endregion

			#region Constructor
			public MoveCompEventArgs(int from, int to, bool updateExpandedStates)
			{
				From = from;
				To = to;
				UpdateExpandedState = updateExpandedStates;
			}
			#endregion
		}
		#endregion
	}
}
