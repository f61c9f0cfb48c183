using System;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// What a side-by-side column header is to its control: its column, its comp number (shown in
	/// the comp value box, the page's place in the comp sequence), the navigation settings of the
	/// subject, and the erase/select/suggested-value notices it raises.
	/// </summary>
	public partial class CompHeaderBase
	{
		private CompValueComponent m_CompValue;
		private int m_nColumn = -1;

		public event EventHandler EraseComp;
		public event EventHandler SuggestedButtonClicked;
		public event EventHandler<CompHeaderNavigationEventArgs> Navigate;

		/// <summary>Navigation key prefix of the subject's pages.</summary>
		public string NavSetting { get; set; }

		public CountyDataHelper.MajType CompType { get; set; }

		public bool Engineered { get; set; }

		/// <summary>The column the header sits over (0 the subject).</summary>
		public int Column
		{
			get { return m_nColumn; }
		}

		/// <summary>The comp number box (the page's SeqIndex until something else is typed).</summary>
		public CompValueComponent CompValue
		{
			get
			{
				if (m_CompValue == null)
					m_CompValue = new CompValueComponent();
				if (m_CompValue.WinFormsComp.TextBox.Text.Length == 0 && Page != null)
					m_CompValue.WinFormsComp.TextBox.Text = Page.SeqIndex.ToString();
				return m_CompValue;
			}
		}

		public int Comp
		{
			get { return CompNumber; }
		}

		/// <summary>The component the header's parts are added to: the header itself.</summary>
		protected UserComponent userComponent
		{
			get { return this; }
		}

		/// <summary>A control that scrolls the header's parts; none, so the header takes focus itself.</summary>
		protected Control scrollableControl;

		/// <summary>The Windows Forms control whose selection the header follows (the comp value box).</summary>
		protected Control SelectionAwareControl { get; private set; }

		protected void SetSelectionAwareControl(Control a_Control)
		{
			SelectionAwareControl = a_Control;
		}

		/// <summary>Places the header over its column of the side-by-side control (widths from SideBySideCompsControl).</summary>
		public void SetColumn(int a_nColumn)
		{
			m_nColumn = a_nColumn;
			SideBySideCompsControl sxs = ReportEngineControl != null ? ReportEngineControl.Parent as SideBySideCompsControl : null;
			if (sxs == null) return;
			int quadOffset = sxs.FormCommand != null && sxs.FormCommand.QuadLayout ? 2 : 1;
			Left = a_nColumn == 0 ? 0 : sxs.SubjectWidth + (a_nColumn - quadOffset) * sxs.CompWidth;
			Width = a_nColumn == 0 ? sxs.SubjectWidth : sxs.CompWidth;
		}

		/// <summary>Shows the header's page in the engine control.</summary>
		public void SelectFormElement()
		{
			if (ReportEngineControl == null || Page == null) return;
			for (int i = 1; i <= ReportEngineControl.PageCount; i++)
				if (ReportEngineControl.GetPageCommand(i) == Page)
					ReportEngineControl.NavigatePageNumber(i);
		}

		protected void OnEraseComp()
		{
			if (EraseComp != null)
				EraseComp(this, EventArgs.Empty);
		}

		protected void OnSuggestedButtonClicked(object sender, EventArgs e)
		{
			if (SuggestedButtonClicked != null)
				SuggestedButtonClicked(this, e);
		}

		protected void OnNavigate(CompHeaderNavigationEventArgs e)
		{
			if (Navigate != null)
				Navigate(this, e);
		}

		/// <summary>The comp number box of a header.</summary>
		public class CompValueComponent
		{
			public WinFormsCompHolder WinFormsComp { get; } = new WinFormsCompHolder();
		}

		public class WinFormsCompHolder
		{
			public TextBox TextBox { get; } = new TextBox();
		}
	}
}
