namespace eldefen.WinTOTAL.Library
{
	public partial class frmSearchReplace
	{
		/// <summary>
		/// Fills the Look In list in the order of Lookin (Find casts the selected index to it) and keeps the scope
		/// chosen before, else the entire report. A search starts at the field being edited, else at the first
		/// field of the report's first page.
		/// </summary>
		private void FillLookInCombo()
		{
			int nSelected = cboLookin.SelectedIndex;
			cboLookin.Items.Clear();
			cboLookin.Items.AddRange(new object[] { "Current Field", "Current Page", "Current Form", "Entire Report" });
			cboLookin.SelectedIndex = nSelected >= 0 ? nSelected : (int)Lookin.EntireReport;

			m_CurField = m_Report.EditorControl.CurrentFieldState.FieldCommand;
			if (m_CurField == null && m_Engine.DisplayPages.Count > 0 && m_Engine.DisplayPages[0].Fields.Count > 0)
				m_CurField = m_Engine.DisplayPages[0].Fields[0];
			m_CurPage = m_CurField != null ? m_CurField.Page : null;
		}
	}
}
