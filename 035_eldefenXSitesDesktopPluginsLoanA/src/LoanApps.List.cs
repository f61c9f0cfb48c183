using System.ComponentModel;
using System.IO;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	/// <summary>
	/// The rest of LoanApps its code calls: the program folder, the list filter and row selection.
	/// </summary>
	public partial class LoanApps
	{
		/// <summary>
		/// The program folder, ending with a separator.
		/// </summary>
		internal string ApplicationPath
		{
			get { return m_oShell.ApplicationPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
		}

		/// <summary>
		/// Shows the rows that match the controller's find, letter, loan officer and group filters
		/// (an empty filter matches every row).
		/// </summary>
		private void FilterGridList()
		{
			string strFind = m_oController.FindFilter ?? "";
			string strAlpha = m_oController.AlphaFilter ?? "";
			string strLO = (m_oController.LOFilter ?? "").ToLower();
			clsController.FilterGroup oGroup = m_oController.GroupFilter;

			pnlApps.SuspendLayout();
			foreach (ctlLoanApp oLoanApp in pnlApps.Controls)
			{
				oLoanApp.Visible = oLoanApp.Matches(strFind) && oLoanApp.LastNameStartsWith(strAlpha)
					&& oLoanApp.LoanOfficerMatches(strLO)
					&& (oGroup == clsController.FilterGroup.None || oLoanApp.GroupMatches(oGroup));
			}
			pnlApps.ResumeLayout();
		}

		/// <summary>
		/// Checks in the background which loan applications are incomplete (CheckIncompletes) and
		/// flags their rows when the answer is in.
		/// </summary>
		private void StartIncompletesCheck()
		{
			BackgroundWorker oBW = new BackgroundWorker();
			oBW.DoWork += new DoWorkEventHandler(CheckIncompletes);
			oBW.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
			{
				if (e.Error != null)
					Logger.LogException(e.Error, ApplicationPath);
				foreach (ctlLoanApp oLoanApp in pnlApps.Controls)
					oLoanApp.UpdateCompleted();
			};
			oBW.RunWorkerAsync();
		}

		/// <summary>
		/// One row is selected at a time: the others are cleared.
		/// </summary>
		private void ctlLoanApp_SelectedChangedEvent(ctlLoanApp sender)
		{
			foreach (ctlLoanApp oLoanApp in pnlApps.Controls)
				if (oLoanApp != sender)
					oLoanApp.Selected = false;
		}
	}
}
