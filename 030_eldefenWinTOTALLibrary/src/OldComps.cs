using System;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Appraisal.Report;
using TXTextControl;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.WinTOTAL.Library
{
	public class OldComps
	{
		#region Local Members
		private StatusDialog m_dlgStatus;
		private int m_nFormCount = 0;
		#endregion


		#region Public

		/// <summary>
		/// This method is called from the main TOTAL form to perform the inform transfer.
		/// </summary>
		/// <param name="oReport">This param is the currently open TOTAL report.</param>
		/// <param name="oSettingsManager">
		/// The settings of the report to import the old comps from.
		/// </param>
		public bool ImportoldComps(alaReport oReport, SettingsManager oSettingsManager)
		{
			this.m_dlgStatus = CreateStatusDialog("Import Old Subjects");

			alaReport oFromReport = new alaReport(oSettingsManager);

			oFromReport.OnOpenReportStatus += new alaReport.OnOpenReportStatusHandler(oFromReport_OnOpenReportStatus);
			// Every early return stops the status dialog first, so it is not left showing.
			if (oFromReport.Open(oSettingsManager.FilePath, false, true) == false)
			{
				m_dlgStatus.Stop();
				return false;
			}

			Cursor.Current = Cursors.WaitCursor;
			int nFormIndex = -1;

            // "xComps" is tried first and "GG_COMPS" second. If neither is found, nothing is
            // imported.
            FormCommand xForm = oFromReport.GetForm("xComps", out nFormIndex);
            if (xForm == null)
            {
                xForm = oFromReport.GetForm("GG_COMPS", out nFormIndex);
            }
			if (xForm == null)
			{
				m_dlgStatus.Stop();
				Cursor.Current = Cursors.Default;
				return false;
			}

			m_nFormCount = 0;
			// Walks backwards from the found form to the first one, so only forms at or before it
			// are considered. A form is imported when its lowercased name contains "comps" and the
			// open report has a form of that name.
			for (int n = nFormIndex; n >= 0; n--)
			{
				FormCommand oForm = oFromReport.Forms[n];
				string strFormName = oForm.Name.ToLower();

				if (strFormName.Contains("comps") == true
					&& oReport.ContainsForm(strFormName) != null)
				{	// Fix for export/import old addendum issue. The addendum & the form must have the same. #3329
					oReport.ImportFormUsingSimilarFormValues(oForm, true);	// #3329 Fix. When importing old Comps in the general comps addendum, it failed to copy the full name and thereby messed up the report.
				}
			}

			m_dlgStatus.Stop();

			m_nFormCount = oReport.FormCount;

			oReport.FileName = "";
			oReport.FileDisplayName = oSettingsManager.Instance;
			oReport.FilePath = oSettingsManager.FilePath;

			oReport.ChangedFormsCount = 0;
			// The open report must have at least one page, or Pages[0] throws.
			oReport.CurrentPageCommand = oReport.Pages[0];
			oReport.CurrentPageCommand.Selected = true;
            oReport.HtmlDocument = null;
			oReport.BringAllFormsForward();

			Cursor.Current = Cursors.Default;

			return true;
		}


		void oFromReport_OnOpenReportStatus(string strStatusText)
		{
			if (this.m_dlgStatus != null)
				this.m_dlgStatus.Show(strStatusText);
		}
		#endregion


		#region Helpers

		private static StatusDialog CreateStatusDialog(string strCaption)
		{
			StatusDialog oDlg = new StatusDialog();
			oDlg.Caption = strCaption;
			return oDlg;
		}

		#endregion
	}
}
