/*
 * Find-and-replace dialog over the fields of an open report, walking the forms, pages and fields
 * of the report's live or print-preview engine. Each search turns the typed text into an escaped
 * regular expression, wrapped in \b when whole word is on, with case handled by m_Options. The
 * Find overloads descend from form to page to field and stop at the first field with a match.
 * m_CurField and m_CurPage are left there and define the current field, page and form for the next
 * Find, Replace and Replace All. The Load handler or DoFindNext must run first to set m_Engine and
 * fill the look-in list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace eldefen.WinTOTAL.Library
{
	public partial class frmSearchReplace : eldefen.Common.Library.EldefenForm
	{
		#region Local Members
		private ReportLibrary.Engines.Rendering.ReportControl m_ReportControl;
		/// <summary>
		/// Engine whose Forms are walked in Entire report scope; set by Load or DoFindNext
		/// according to IsPrintPreview.
		/// </summary>
		private ReportLibrary.Engines.Reporting.ReportEngine m_Engine;

		private eldefen.Common.Library.UserSettings m_UserSettings = null; 

		/// <summary>
		/// Holds Find's last result: NO_MORE_MATHCES or 0, set to -1 just before a widened search,
		/// and reset to 0 when the scope or match options change.
		/// </summary>
		private int m_nCurPos = 0;
		/// <summary>
		/// Editor position recorded by the timer tick; it starts at 0.
		/// </summary>
		private int m_nOldPos = 0;
		/// <summary>
		/// Copied from txtFind at the start of every Find, CountMatches and ReplaceAll, so the
		/// field-level overloads use the text as it was at that call.
		/// </summary>
		private string m_strFind = "";
		private string m_strFindIn;
		/// <summary>
		/// Value Find returns when there is nothing to search; it is distinct from 0 and from the
		/// positive counts returned by the inner overloads.
		/// </summary>
		private const int NO_MORE_MATHCES = -2;
		/// <summary>
		/// Field of the last match, or the last field examined when nothing matched; Replace
		/// rewrites it, and the scoped searches use it to reach the current page and form.
		/// </summary>
		private ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand m_CurField = null;
		private ReportLibrary.Engines.Reporting.Commands.PageCommand m_CurPage = null;
		private List<ReportLibrary.Engines.Reporting.Commands.PageCommand> m_Pages=null;
		private bool m_CanReplace = false;
		private Timer m_Timer;
		private eldefen.Appraisal.Report.alaReport m_Report = null;
		/// <summary>
		/// Compared with cboLookin.SelectedIndex, so the combo's items must be listed in this
		/// order.
		/// </summary>
		private enum Lookin { CurrentField, CurrentPage, CurrentForm, EntireReport }

		private Regex m_Regex;
		private MatchCollection m_Matches;
		/// <summary>
		/// First match in m_CurField from the last non-counting Find.
		/// </summary>
		private Match m_Match;
		/// <summary>
		/// Case option shared by Find, CountMatches and ReplaceAll: CultureInvariant is always
		/// present, and IgnoreCase is toggled by the Match case box.
		/// </summary>
		RegexOptions m_Options;
		string m_strPattern;

		private eldefen.Common.Library.StatusDialog m_StatusDialog;
		/// <summary>
		/// Names are compared with field.Name exactly, so a listed name must match in case.
		/// </summary>
		private List<string> m_strVisibleExceptionFields;	// These are fields could be too long. For eg. Full The 'Neighborhood Boundaries' comment from Sketch addendum.

		#endregion


		#region Controls
		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.HeaderPanel pnlReportOption;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.Label label2;
		private eldefen.Common.Controls.GlassButton btnFindNext;
		private eldefen.Common.Controls.GlassButton btnReplace;
		private System.Windows.Forms.ComboBox cboLookin;
		private eldefen.Common.Controls.GlassButton btnReplaceAll;
		private eldefen.Common.Controls.GlassButton btnCancel;
		private eldefen.Common.Controls.alaCheckBox chkMatchWholeWord;
		private eldefen.Common.Controls.alaCheckBox chkMatchCase;
		private System.Windows.Forms.RichTextBox txtRichText;
		#endregion


		/// <summary>
		/// Only this constructor sets the report, user settings and hidden-field exception list;
		/// the parameterless one leaves all three unset.
		/// </summary>
		public frmSearchReplace(eldefen.Appraisal.Report.alaReport a_Report, eldefen.Common.Library.UserSettings a_UserSettings)
		{
			InitializeComponent();
			this.m_Report = a_Report;
			this.m_UserSettings	= a_UserSettings; 
			m_Pages = new List<ReportLibrary.Engines.Reporting.Commands.PageCommand>();

			m_strVisibleExceptionFields = new List<string>();
			m_strVisibleExceptionFields.Add("neighborhood_boundaries");
		}


		public frmSearchReplace()
		{
			InitializeComponent();
			m_Pages = new List<ReportLibrary.Engines.Reporting.Commands.PageCommand>();
		}


		/// <summary>
		/// Prepares the same state as the Load handler, with three differences: it returns early
		/// when no report is set, it starts with Match case on and case-sensitive options, and it
		/// disables Replace directly instead of calling EnableButtons.
		/// </summary>
		public void DoFindNext()
		{
			//initialize m_ReportControl
			m_ReportControl = new ReportLibrary.Engines.Rendering.ReportControl(m_UserSettings);

            if (m_Report == null)
            {
                //the report is null so exit
                return;
            }

            // This choice decides which engine Entire report scope walks, until the next call.
            if (m_Report.IsPrintPreview)
            {
                //get the print preview report
                m_Engine = m_Report.GetPrintReport();
            }
            else
            {
                //get the standard report
                m_Engine = m_Report.GetLiveReport();
            }
			FillLookInCombo();
			lblHeading.Text = String.Format("    Find and Replace   {0}", m_Report.FileDisplayName);

			m_nCurPos = 0;
			btnReplace.Enabled = false;
			txtFind.Focus();

			// A one-shot timer: the Tick handler disables it after its first run, 1.5 seconds
			// later.
			m_Timer = new Timer();
			m_Timer.Interval = 1500;
			m_Timer.Tick += new EventHandler(m_Timer_Tick);
			m_Timer.Enabled = true;
			// Setting Checked may raise chkMatchCase_CheckedChanged and change m_Options; the next
			// assignment then sets the options outright either way.
			this.chkMatchCase.Checked = true;
			m_Options = RegexOptions.None | RegexOptions.CultureInvariant;
		}


		/// <summary>
		/// Runs when the form first loads: defaults to case-insensitive search with Match case off,
		/// and sets the buttons from the contents of the text boxes.
		/// </summary>
		private void frmSearchReplace_Load(object sender, EventArgs e)
		{
			//initialize m_ReportControl
			m_ReportControl = new ReportLibrary.Engines.Rendering.ReportControl(m_UserSettings);

			if (m_Report.IsPrintPreview)
			{	//get the print preview report
				m_Engine = m_Report.GetPrintReport();
			}
			else
			{	//get the standard report
				m_Engine = m_Report.GetLiveReport();
			}
			FillLookInCombo();
			lblHeading.Text = String.Format("    Find and Replace   {0}", m_Report.FileDisplayName);

			m_nCurPos = 0;
			EnableButtons();
			txtFind.Focus();

			m_Timer = new Timer();
			m_Timer.Interval = 1500;
			m_Timer.Tick += new EventHandler(m_Timer_Tick);
			m_Timer.Enabled = true;
			this.chkMatchCase.Checked = false;
			m_Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
		}


		/// <summary>
		/// Find Next needs find text, while Replace and Replace All need both find and replace
		/// text, so an empty replace box keeps replacing disabled.
		/// </summary>
		private void EnableButtons()
		{
			if (txtFind.Text.Length > 0 && txtReplace.Text.Length > 0)
			{	btnFindNext.Enabled = true;
				btnReplace.Enabled = true;
				btnReplaceAll.Enabled = true;
			}
			else if (txtFind.Text.Length > 0)
			{	btnFindNext.Enabled = true;
				btnReplace.Enabled = false;
				btnReplaceAll.Enabled = false;
			}
			else
			{	btnFindNext.Enabled = false;
				btnReplace.Enabled = false;
				btnReplaceAll.Enabled = false;
			}
		}

		#region Event Handlers

		/// <summary>
		/// Replace All is cleared first; EnableButtons then turns it back on only when both boxes
		/// hold text.
		/// </summary>
		private void txtFind_TextChanged(object sender, EventArgs e)
		{
			this.btnReplaceAll.Enabled = false;
			EnableButtons();
		}


		private void txtReplace_TextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}


		/// <summary>
		/// Acts according to the button caption: Find Next searches the chosen scope, and Find
		/// Again only restores the Find Next caption.
		/// </summary>
		private void btnFindNext_Click(object sender, EventArgs e)
		{
			if (btnFindNext.Text == "Find Next")
			{	m_nCurPos = Find();
				// Below Entire report, a NO_MORE_MATHCES result offers to widen the scope one
				// step: field to page, page to form, form to report. For example, with Current
				// Page chosen and no current field or page, the prompt offers "the rest of the
				// report", and Yes moves the combo to Current Form and searches again.
				if (m_nCurPos == NO_MORE_MATHCES && (Lookin)this.cboLookin.SelectedIndex != Lookin.EntireReport)
				{	string strMessage;
					strMessage = String.Format("Finished searching the selected {0}.Would you like to search {1}?",
						cboLookin.Text.Replace("Current ", ""),
						((Lookin)cboLookin.SelectedIndex).ToString().Contains("Page") ? "the rest of the report" : "the next " + cboLookin.Text.Replace("Current ", ""));
					m_nCurPos = -1;
					string strTitle = String.Format("Search {0}?", ((Lookin)cboLookin.SelectedIndex).ToString().Contains("Page") ? "the rest of the report" : "the next " + cboLookin.Text.Replace("Current ", ""));
					DialogResult res = MessageBox.Show(this, strMessage, strTitle, MessageBoxButtons.YesNo);
					// Changing SelectedIndex raises cboLookin_SelectedIndexChanged, which resets
					// m_nCurPos and disables Replace before the new search.
					if (res == DialogResult.Yes)
					{	if (cboLookin.SelectedIndex == (int)Lookin.CurrentField)
						{	cboLookin.SelectedIndex = (int)Lookin.CurrentPage;
						}
						else if (cboLookin.SelectedIndex == (int)Lookin.CurrentPage)
						{	cboLookin.SelectedIndex = (int)Lookin.CurrentForm;
						}
						else if (cboLookin.SelectedIndex == (int)Lookin.CurrentForm)
						{	cboLookin.SelectedIndex = (int)Lookin.EntireReport;
						}
						m_nCurPos = Find();
					}
					else
					{	btnFindNext.Enabled = false;
						btnReplace.Enabled = false;
						this.btnReplaceAll.Enabled = false;
						return;
					}
				}
				// Any result other than NO_MORE_MATHCES enables Replace and Replace All.
				if (m_nCurPos == NO_MORE_MATHCES)
				{	btnFindNext.Enabled = false;
					btnReplace.Enabled = false;
					this.btnReplaceAll.Enabled = false;
				}
				else
				{	btnReplace.Enabled = true;
					this.btnReplaceAll.Enabled = true;
				}
			}
			else if (btnFindNext.Text == "Find Again")
			{	btnFindNext.Text = "Find Next";
			}
		}


		/// <summary>
		/// Reads the editor's text-frame position and reactivates the dialog when it differs from a
		/// non-zero value saved earlier; since m_nOldPos starts at 0, a first tick only records the
		/// position.
		/// </summary>
		void m_Timer_Tick(object sender, EventArgs e)
		{
			if (m_Report.EditorControl != null)
			{	int nLineFound = m_Report.EditorControl.ConvertPixelToPoint(m_Report.EditorControl.TextFrame).Y;
				int nLineCurPos = m_Report.EditorControl.ConvertPixelToPoint(m_Report.EditorControl.TextFrame).Y;

				if (m_nOldPos != nLineFound && m_nOldPos != 0)
					this.Activate();

				m_nOldPos = nLineCurPos;
			}
			m_Timer.Enabled = false;
		}


		/// <summary>
		/// Replace rewrites every match in m_CurField, because ReplaceSelected calls ReplaceAll on
		/// that field. The caption then changes to Find Again, and the next click runs Find Next
		/// and changes it back.
		/// </summary>
		private void btnReplace_Click(object sender, EventArgs e)
		{
			if (btnReplace.Text == "Replace")
			{	ReplaceSelected(m_CurField);
				lblHeading.Text = "Fiind and Replace   " + m_Report.FileDisplayName + " - Occurance Replaced.";
				btnReplace.Text = "Find Again";
			}
			else if (btnReplace.Text == "Find Again")
			{	btnFindNext_Click(null, null);
				btnReplace.Text = "Replace";
			}
		}


		/// <summary>
		/// With zero matches only an OK notice is shown, and OK still returns true.
		/// </summary>
		private bool ConfirmReplacement(int a_nCount)
		{	DialogResult res = DialogResult.OK;
			if (a_nCount > 0)
			{	res = MessageBox.Show(this, 
					String.Format("Replace all {0} occurances?", a_nCount),
					"Replace All",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question);
			}
			else
			{	res = MessageBox.Show(this, 
					String.Format("No fields matching the criteria could be found.", a_nCount),
					"No Fields to Change",
					MessageBoxButtons.OK,
					MessageBoxIcon.Question);
			}
			return res == DialogResult.OK;
		}


		/// <summary>
		/// The Text Addendum features reference, Search and Replace has to handle them differently. 
		/// </summary>
		/// <param name="l_Field"></param>
		/// <returns></returns>
		private bool FieldIsTextAddendum(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand l_Field)
		{
			string lowerCase = l_Field.Name.ToLower();
			return (lowerCase.StartsWith("addendum"));	// Name for all the special fields have their names starting with 'addendum.' Eg.: 'addendum_far_point', etc.
		}


		/// <summary>
		/// Counts first so the confirmation and the heading can show the number; the count is taken
		/// before anything is replaced.
		/// </summary>
		private void btnReplaceAll_Click(object sender, EventArgs e)
		{	
			int nMatches = CountMatches();	// Counted with a walk of its own: Find() moves the search cursor and gives no count.
			if(!ConfirmReplacement(nMatches))
				return;	// Operation cancelled

			try
			{
				Cursor = Cursors.WaitCursor;

				ReplaceAll();	// This method will do the find + replace on all 4 look in options.
				lblHeading.Text = String.Format("    Find and Replace   {0} - All {1} occurances replaced.", m_Report.FileDisplayName, nMatches);
			}
			finally
			{
				// Restores the cursor even when ReplaceAll throws something it does not catch
				// itself.
				Cursor = Cursors.Default;
			}
		}


		private int Find()
		{
			return Find(false);
		}


		/// <param name="a_bCount">Set to TRUE only when the Find() call is for counting the no. of matches already</param>
		private int Find(bool a_bCount)
		{
			// Returns NO_MORE_MATHCES when the find text is empty, when field or form scope has no
			// current field, when page scope has no current field or page (after a Replace All), or
			// when the index is unknown. Otherwise it returns 0, whether or not anything matched.
			m_strFind = this.txtFind.Text;
			if (m_strFind == "")
				return NO_MORE_MATHCES;

			// The Find command may be for field, page, form, or entire report. Depending on the combo box selection. 
			switch ((Lookin)this.cboLookin.SelectedIndex)
			{
				case Lookin.CurrentForm:
					// Form scope derives both m_CurPage and the form from m_CurField, so it needs
					// a current field even when m_CurPage is set.
					ReportLibrary.Engines.Reporting.Commands.FormCommand fr=null;
					if (m_CurField != null)
					{	m_CurPage = (ReportLibrary.Engines.Reporting.Commands.PageCommand)m_CurField.Parent;
						fr = (ReportLibrary.Engines.Reporting.Commands.FormCommand)m_CurPage.Parent;
					}
					if (fr == null)
						return NO_MORE_MATHCES;
					else
						Find(fr, a_bCount);
					break;

				case Lookin.CurrentPage:
					// Uses the current field's parent page and falls back to m_CurPage only when
					// that parent is null.
					if (m_CurField != null)
					{
						ReportLibrary.Engines.Reporting.Commands.PageCommand pr = (ReportLibrary.Engines.Reporting.Commands.PageCommand)m_CurField.Parent;
						if (pr == null)
							Find(m_CurPage, a_bCount);
						else
							Find(pr, a_bCount);
					}
					else if (m_CurPage == null)
						return NO_MORE_MATHCES;
					else
						Find(m_CurPage, a_bCount);
					break;

				case Lookin.CurrentField:
					if (m_CurField == null)	// Field = null means that no matches were found previously, so return with -2;
						return NO_MORE_MATHCES;
					// Searching the current field again picks its first match again, so repeated
					// Find Next in field scope stays on the same occurrence.
					Find(m_CurField, a_bCount);
					break;

				case Lookin.EntireReport:
					// Each search starts from form 0 and stops at the first form with a match,
					// whose first matching field becomes m_CurField.
					for (int n = 0; n < m_Engine.Forms.Count; n++)
					{
						if (Find((ReportLibrary.Engines.Reporting.Commands.FormCommand)m_Engine.Forms[n], a_bCount) > 0)
							break;
					}
					break;

				default:
					return NO_MORE_MATHCES;
			}
			return 0;
		}

		#endregion


		#region Find then Replace

		private int Find(ReportLibrary.Engines.Reporting.Commands.FormCommand a_Form)
		{
			return Find(a_Form, false);
		}


		/// <summary>
		/// Every page of the form is searched in order, up to the first page with a match, whose
		/// count is returned (0 when none matched).
		/// </summary>
		private int Find(ReportLibrary.Engines.Reporting.Commands.FormCommand a_Form, bool a_bCount)
		{
			int nFound = 0;
			foreach (ReportLibrary.Engines.Reporting.Commands.PageCommand page in a_Form.Pages)
			{
				if ((nFound = Find(page, a_bCount)) > 0)
					break;
			}
			return nFound;
		}


		private int Find(ReportLibrary.Engines.Reporting.Commands.PageCommand a_Page)
		{
			return Find(a_Page, false);
		}


		private int Find(ReportLibrary.Engines.Reporting.Commands.PageCommand a_Page, bool a_bCount)
		{
			// Same rule one level down: every field in order, up to the first with a match.
			int nFound = 0;
			foreach (ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand field in a_Page.Fields)
			{
				// A skipped hidden field never becomes m_CurField.
				if (field.Visible==false && (m_strVisibleExceptionFields.Contains(field.Name)==false))
					continue;	// This check has been added for 'recon_cost_' field. When the cost approach is turned off, that field remains hidden in the form but actually it doesn't have any form fields. So this condition check helps here. It also now skips handling any disabled fields.

				if ((nFound = Find(field, a_bCount)) > 0)
					break;
			}
			return nFound;
		}


		private int Find(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field)
		{
			return Find(a_Field, false);
		}


		/// <summary>
		/// Moves m_CurField and m_CurPage to this field before testing it, so they follow the last
		/// field examined even without a match. Form fields are matched on their formatted value
		/// and other fields on Data. With a_bCount false, a match also sets m_Match, enables
		/// Replace, writes the form and page into the heading and returns the match count; with
		/// a_bCount true the method returns 0 even when the field matches.
		/// </summary>
		private int Find(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, bool a_bCount)
		{
			m_CurField = a_Field;
			m_CurPage = (ReportLibrary.Engines.Reporting.Commands.PageCommand)m_CurField.Parent;

			eldefen.Appraisal.Report.FormFieldCommand field = a_Field as eldefen.Appraisal.Report.FormFieldCommand;
			String strValue = (field == null ? a_Field.Data : field.GetFormattedValue());

			try
			{	if (strValue != null && strValue.Length > 0)
				{	if (this.chkMatchWholeWord.Checked)
						m_strPattern = @"\b" + Regex.Escape(this.m_strFind) + @"\b";
					else
						m_strPattern = Regex.Escape(this.m_strFind);

					m_Regex = new Regex(m_strPattern, m_Options);
					m_Matches = m_Regex.Matches(strValue);
					if (m_Matches.Count > 0)
					{	m_CanReplace = true;
						if (a_bCount == false)
						{	m_Match = m_Matches[0];
							this.btnReplace.Enabled = true;
							ReportLibrary.Engines.Reporting.Commands.FormCommand form = m_CurField.Page.Parent as ReportLibrary.Engines.Reporting.Commands.FormCommand;
							// When the page's parent is not a FormCommand, the heading names the
							// form through Page.Form; otherwise it uses the parent's Name.
							if (form == null)
								lblHeading.Text = "Find and Replace   " + m_Report.FileDisplayName + " - found on form " + m_CurField.Page.Form.Name + ", page " + m_CurField.Page.Number.ToString() + ".";
							else
								lblHeading.Text = "Find and Replace   " + m_Report.FileDisplayName + " - found on form " + m_CurField.Page.Parent.Name + ", page " + m_CurField.Page.Number.ToString() + ".";
							
							#region force update the textbox value to held fields
							if (a_Field is ReportLibrary.Engines.Reporting.Commands.TextFieldCommand)
								if (a_Field.Data != null && a_Field.Data.Length > 0)
									if (txtRichText != null)
									{
										// The hidden txtRichText receives the text field's data
										// converted to RTF.
										txtRichText.Text = eldefen.Appraisal.Report.alaTxReportControl.ConvertFieldToRtf(a_Field.Data);
										eldefen.Appraisal.Report.TextEditorForm.FormatText(txtRichText.Font);
									}
							#endregion
							return m_Matches.Count;
						}
					}
				}
			}
			catch (ArgumentException)
			{
			}
			// Reached when nothing matched, when the value is null or empty, in count mode, or
			// after the regex threw an ArgumentException that was caught.
			return 0;
		}


		#region Replace All

		/// <summary>
		/// Counts the matches Replace All will change, over the same scope and fields as
		/// ReplaceAll(), without moving m_CurField or m_CurPage.
		/// </summary>
		private int CountMatches()
		{
			m_strFind = this.txtFind.Text;
			if (m_strFind == "")
				return 0;

			// Built the same way as in Find and ReplaceAll, so the count uses the same pattern and
			// options.
			Regex regex = new Regex(this.chkMatchWholeWord.Checked ? @"\b" + Regex.Escape(m_strFind) + @"\b" : Regex.Escape(m_strFind), m_Options);
			System.Collections.Generic.List<ReportLibrary.Engines.Reporting.Commands.PageCommand> pages = new System.Collections.Generic.List<ReportLibrary.Engines.Reporting.Commands.PageCommand>();
			switch ((Lookin)this.cboLookin.SelectedIndex)
			{
				// Unlike Find, form scope here starts from m_CurPage, and a page whose parent is
				// not a FormCommand is counted alone, as ReplaceAll handles it.
				case Lookin.CurrentForm:
					if (m_CurPage == null)
						return 0;
					ReportLibrary.Engines.Reporting.Commands.FormCommand fr = m_CurPage.Parent as ReportLibrary.Engines.Reporting.Commands.FormCommand;
					if (fr == null)
						pages.Add(m_CurPage);
					else
						foreach (ReportLibrary.Engines.Reporting.Commands.PageCommand page in fr.Pages)
							pages.Add(page);
					break;

				case Lookin.CurrentPage:
					if (m_CurField == null)
						return 0;
					// A null parent falls back to m_CurPage, as ReplaceAll does.
					pages.Add((ReportLibrary.Engines.Reporting.Commands.PageCommand)m_CurField.Parent ?? m_CurPage);
					break;

				case Lookin.CurrentField:
					return m_CurField == null ? 0 : CountMatches(m_CurField, regex);

				case Lookin.EntireReport:
					for (int n = 0; n < m_Engine.Forms.Count; n++)
						foreach (ReportLibrary.Engines.Reporting.Commands.PageCommand page in ((ReportLibrary.Engines.Reporting.Commands.FormCommand)m_Engine.Forms[n]).Pages)
							pages.Add(page);
					break;
			}

			// Hidden fields are counted too, because ReplaceAll rewrites them. Matches do not
			// overlap, so "aa" in "aaaa" counts 2.
			int nCount = 0;
			foreach (ReportLibrary.Engines.Reporting.Commands.PageCommand page in pages)
				if (page != null)
					foreach (ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand field in page.Fields)
						nCount += CountMatches(field, regex);
			return nCount;
		}


		/// <summary>
		/// Reads the formatted value of form fields, the same value ReplaceAll rewrites; a null or
		/// empty value counts 0.
		/// </summary>
		private int CountMatches(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, Regex a_Regex)
		{
			eldefen.Appraisal.Report.FormFieldCommand ffield = a_Field as eldefen.Appraisal.Report.FormFieldCommand;
			String strValue = (ffield == null ? a_Field.Data : ffield.GetFormattedValue());
			return String.IsNullOrEmpty(strValue) ? 0 : a_Regex.Matches(strValue).Count;
		}

		/// <summary>
		/// Form scope needs m_CurPage set, and page scope needs m_CurField set: without them (after
		/// an earlier Replace All) nothing is replaced. Only ArgumentException is caught here. Form,
		/// page and field scopes clear m_CurField afterwards, so a later field-scope Find returns
		/// NO_MORE_MATHCES.
		/// </summary>
		private void ReplaceAll()
		{
			m_strFind = this.txtFind.Text;
			if (m_strFind == "")
				return;

			try
			{	switch ((Lookin)this.cboLookin.SelectedIndex)
				{	case Lookin.CurrentForm:
						if (m_CurPage == null)
							break;
						ReportLibrary.Engines.Reporting.Commands.FormCommand fr = m_CurPage.Parent as ReportLibrary.Engines.Reporting.Commands.FormCommand;
						if (fr == null)
							ReplaceAll(m_CurPage);
						else
							ReplaceAll(fr);			// Selectively change the contents of the current 'form' only
						m_CurField = null;
						break;

					case Lookin.CurrentPage:
						if (m_CurField == null)
							break;
						ReportLibrary.Engines.Reporting.Commands.PageCommand pr = (ReportLibrary.Engines.Reporting.Commands.PageCommand)m_CurField.Parent;
						if (pr == null)
							ReplaceAll(m_CurPage);
						else
							ReplaceAll(pr);			// Selectively change the contents of the current 'page' only
						m_CurField = null;
						break;

					case Lookin.CurrentField:
						if (m_CurField == null)
						{	MessageBox.Show(this, "Could not find matches.", "Search");
							m_CurPage = null;
						}
						else
						{	ReplaceAll(m_CurField);
							m_CurPage = (ReportLibrary.Engines.Reporting.Commands.PageCommand)m_CurField.Parent;
							m_CurField = null;
						}
						break;

					case Lookin.EntireReport:
						for (int n = 0; n < m_Engine.Forms.Count; n++)
							ReplaceAll((ReportLibrary.Engines.Reporting.Commands.FormCommand)m_Engine.Forms[n]);
						break;
				}
				m_CurPage = null;
			}

			catch (ArgumentException ex)
			{	MessageBox.Show("ReplaceAll() = catch():" + ex.ToString());
			}


			#region force update the textbox value to held fields
			// The refresh runs only while m_CurField is still set. After the scopes above that
			// holds only for Entire report, where m_CurField is the report's last field.
			if (txtRichText != null)
				if (txtRichText.Text != null)
					if (m_CurField!=null)
						if (m_CurField is ReportLibrary.Engines.Reporting.Commands.TextFieldCommand)
							if (m_CurField.Data != null && m_CurField.Data.Length > 0)
							{
								txtRichText.Text = eldefen.Appraisal.Report.alaTxReportControl.ConvertFieldToRtf(m_CurField.Data);
								eldefen.Appraisal.Report.TextEditorForm.FormatText(txtRichText.Font);
							}
			#endregion
		}


		/// <summary>
		/// Rewrites every field on every page, visible or not, with m_CurPage following the page
		/// being processed.
		/// </summary>
		private void ReplaceAll(ReportLibrary.Engines.Reporting.Commands.FormCommand a_Form)
		{
			foreach (ReportLibrary.Engines.Reporting.Commands.PageCommand page in a_Form.Pages)
			{
				m_CurPage = page;

				foreach (ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand field in page.Fields)
				{
					ReplaceAll(field);
				}
			}		
		}


		
		private void ReplaceAll(ReportLibrary.Engines.Reporting.Commands.PageCommand a_Page)
		{
			foreach (ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand field in a_Page.Fields)
			{
				ReplaceAll(field);
			}
		}


		/// <summary>
		/// Leaves m_CurField and m_CurPage on this field. Form fields are read and written through
		/// their formatted value, with EditMode set first, and other fields through Data.
		/// Afterwards the field and its page's parent are marked modified.
		/// </summary>
		private void ReplaceAll(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field)
		{
			m_CurField = a_Field;
			m_CurPage = a_Field.Page;
			eldefen.Appraisal.Report.FormFieldCommand ffield = a_Field as eldefen.Appraisal.Report.FormFieldCommand;
			String strValue = (ffield == null ? a_Field.Data : ffield.GetFormattedValue());
		try
			{	if (strValue != null)	// If one or more of the selected characters have been deleted, the string will have a length of zero.
				{	if (strValue.Length>0)
					{	Regex regex;
						string strReplace = this.txtReplace.Text;
						string strPattern;

						if (this.chkMatchWholeWord.Checked)
							strPattern = @"\b" + Regex.Escape(this.m_strFind) + @"\b";
						else
							strPattern = Regex.Escape(this.m_strFind);
						regex = new Regex(strPattern, m_Options);

						// The replace text is passed to Regex.Replace as it is, so $ sequences in
						// it are substitutions: replacing "cat" with "[$0]" turns "cat" into
						// "[cat]".
						strValue = regex.Replace(strValue, strReplace);

						#region FormFieldCommand
						if (ffield != null)
						{	ffield.EditMode = true;
							ffield.SetFormattedValue(strValue);
						}
						else
						#endregion
						{	a_Field.Data = strValue;
						}
						a_Field.Page.Parent.IsModified = true;
						a_Field.IsModified = true;
					}
				}
			}
			catch (Exception ex)
			{	MessageBox.Show("ReplaceAll() = catch():" + ex.ToString());
			}
		}

		#endregion


		private void ReplaceSelected(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field)
		{	//':::Caution: Handling saving of contents in the main loop so that it has to be done only once for each field only.
			ReplaceAll(a_Field);
		}
		#endregion


		#region Control Button Actions
		private void btnCancel_Click(object sender, EventArgs e)
		{	this.Close();
		}


		/// <summary>
		/// Changing scope resets the position and disables Replace until the next Find; this also
		/// fires when btnFindNext_Click widens the scope.
		/// </summary>
		private void cboLookin_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_nCurPos = 0;
			btnReplace.Enabled = false;
		}


		private void chkMatchWholeWord_CheckedChanged(object sender, EventArgs e)
		{	m_nCurPos = 0;
		}


		/// <summary>
		/// Only the IgnoreCase bit is toggled; CultureInvariant and any other bits are kept.
		/// </summary>
		private void chkMatchCase_CheckedChanged(object sender, EventArgs e)
		{	if (this.chkMatchCase.Checked == true)
				m_Options = m_Options & ~RegexOptions.IgnoreCase;
			else
				m_Options = m_Options | RegexOptions.IgnoreCase;
			m_nCurPos = 0;
		}
		#endregion


		#region Designer

		/// <summary>
		/// Also disposes the report control and timer created by Load or DoFindNext; the form holds
		/// only the most recent of each.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing && m_ReportControl != null)
				m_ReportControl.Dispose();
			if (disposing && m_Timer != null)
				m_Timer.Dispose();
			base.Dispose(disposing);
		}


		/// <summary>
		/// Lays out the dialog: cboLookin is filled by FillLookInCombo rather than here, and
		/// txtRichText is hidden and only holds converted field text.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlReportOption = new eldefen.Common.Controls.HeaderPanel();
			this.lblHeading = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.cboLookin = new System.Windows.Forms.ComboBox();
			this.chkMatchWholeWord = new eldefen.Common.Controls.alaCheckBox();
			this.chkMatchCase = new eldefen.Common.Controls.alaCheckBox();
			this.btnFindNext = new eldefen.Common.Controls.GlassButton();
			this.btnReplace = new eldefen.Common.Controls.GlassButton();
			this.btnReplaceAll = new eldefen.Common.Controls.GlassButton();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.txtRichText = new System.Windows.Forms.RichTextBox();
			this.pnlReportOption.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlReportOption
			// 
			this.pnlReportOption.Controls.Add(this.lblHeading);
			this.pnlReportOption.Controls.Add(this.label1);
			this.pnlReportOption.Controls.Add(this.txtFind);
			this.pnlReportOption.Controls.Add(this.label2);
			this.pnlReportOption.Controls.Add(this.txtReplace);
			this.pnlReportOption.Controls.Add(this.cboLookin);
			this.pnlReportOption.Controls.Add(this.chkMatchWholeWord);
			this.pnlReportOption.Controls.Add(this.chkMatchCase);
			this.pnlReportOption.Controls.Add(this.btnFindNext);
			this.pnlReportOption.Controls.Add(this.btnReplace);
			this.pnlReportOption.Controls.Add(this.btnReplaceAll);
			this.pnlReportOption.Controls.Add(this.btnCancel);
			this.pnlReportOption.Controls.Add(this.txtRichText);
			this.pnlReportOption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlReportOption.Location = new System.Drawing.Point(0, 0);
			this.pnlReportOption.Name = "pnlReportOption";
			this.pnlReportOption.Size = new System.Drawing.Size(434, 216);
			this.pnlReportOption.TabIndex = 0;
			// 
			// lblHeading
			// 
			this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeading.Location = new System.Drawing.Point(0, 0);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(434, 24);
			this.lblHeading.TabIndex = 0;
			this.lblHeading.Text = "    Find and Replace";
			this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Find what:";
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(96, 37);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(220, 20);
			this.txtFind.TabIndex = 2;
			this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Replace with:";
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(96, 67);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(220, 20);
			this.txtReplace.TabIndex = 4;
			this.txtReplace.TextChanged += new System.EventHandler(this.txtReplace_TextChanged);
			// 
			// cboLookin
			// 
			this.cboLookin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLookin.FormattingEnabled = true;
			this.cboLookin.Location = new System.Drawing.Point(96, 97);
			this.cboLookin.Name = "cboLookin";
			this.cboLookin.Size = new System.Drawing.Size(220, 21);
			this.cboLookin.TabIndex = 5;
			this.cboLookin.SelectedIndexChanged += new System.EventHandler(this.cboLookin_SelectedIndexChanged);
			// 
			// chkMatchWholeWord
			// 
			this.chkMatchWholeWord.Location = new System.Drawing.Point(96, 128);
			this.chkMatchWholeWord.Name = "chkMatchWholeWord";
			this.chkMatchWholeWord.Size = new System.Drawing.Size(160, 20);
			this.chkMatchWholeWord.TabIndex = 6;
			this.chkMatchWholeWord.Text = "Match whole word only";
			this.chkMatchWholeWord.CheckedChanged += new System.EventHandler(this.chkMatchWholeWord_CheckedChanged);
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.Location = new System.Drawing.Point(96, 152);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(160, 20);
			this.chkMatchCase.TabIndex = 7;
			this.chkMatchCase.Text = "Match case";
			this.chkMatchCase.CheckedChanged += new System.EventHandler(this.chkMatchCase_CheckedChanged);
			// 
			// btnFindNext
			// 
			this.btnFindNext.Location = new System.Drawing.Point(330, 35);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Size = new System.Drawing.Size(92, 24);
			this.btnFindNext.TabIndex = 8;
			this.btnFindNext.Text = "Find Next";
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
			// 
			// btnReplace
			// 
			this.btnReplace.Location = new System.Drawing.Point(330, 65);
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.Size = new System.Drawing.Size(92, 24);
			this.btnReplace.TabIndex = 9;
			this.btnReplace.Text = "Replace";
			this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
			// 
			// btnReplaceAll
			// 
			this.btnReplaceAll.Location = new System.Drawing.Point(330, 95);
			this.btnReplaceAll.Name = "btnReplaceAll";
			this.btnReplaceAll.Size = new System.Drawing.Size(92, 24);
			this.btnReplaceAll.TabIndex = 10;
			this.btnReplaceAll.Text = "Replace All";
			this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(330, 180);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtRichText
			// 
			this.txtRichText.Location = new System.Drawing.Point(12, 180);
			this.txtRichText.Name = "txtRichText";
			this.txtRichText.Size = new System.Drawing.Size(100, 24);
			this.txtRichText.TabIndex = 12;
			this.txtRichText.Text = "";
			this.txtRichText.Visible = false;
			// 
			// frmSearchReplace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 216);
			this.Controls.Add(this.pnlReportOption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSearchReplace";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find and Replace";
			this.Load += new System.EventHandler(this.frmSearchReplace_Load);
			this.pnlReportOption.ResumeLayout(false);
			this.pnlReportOption.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
