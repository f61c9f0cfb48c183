using System;
using System.Drawing;
using System.Windows.Forms;

using eldefen.Appraisal.Reviewer;
using eldefen.Mercury.DeliveryPlugin.Common;
using ReviewResults = global::Mercury.Review.ReviewResults;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The E&amp;O page's view: the review's findings (eoGrid, filled by its list controller) and the page's log.
	/// While the review runs the view waits and the wizard's Next button is off.
	/// </summary>
	public partial class ErrorsAndOmissionsView : DeliveryPluginPageViewBase
	{
		/// <summary>The wizard whose Next button the view turns off while the review runs (set by the page).</summary>
		internal IDeliveryPluginHost NavigationHost { get; set; }

		internal ErrorsAndOmissionsListViewController ErrorsAndOmissionsListViewController { get; private set; }

		public ErrorsAndOmissionsView()
		{
			InitializeComponent();
			ErrorsAndOmissionsListViewController = new ErrorsAndOmissionsListViewController(eoGrid, ucLog);
		}

		internal void StartWaiting()
		{
			UseWaitCursor = true;
		}

		internal void StopWaiting()
		{
			UseWaitCursor = false;
		}

		internal void DeactivateNext()
		{
			if (NavigationHost != null)
				NavigationHost.UpdateNextButton(false, null, null, false);
		}

		internal void ActivateNext()
		{
			if (NavigationHost != null)
				NavigationHost.UpdateNextButton(true, null, null, false);
		}

		/// <summary>Logs the step's start, and its end when the returned object is disposed.</summary>
		internal IDisposable LogProcessor(string strStep)
		{
			ucLog.Log(strStep + "...");
			return new StepLog(() => ucLog.Log(strStep + ": done."));
		}

		internal void LogError(Exception e)
		{
			ucLog.Log(e.ToString(), Color.Red);
		}

		private sealed class StepLog : IDisposable
		{
			private Action m_end;
			public StepLog(Action end) { m_end = end; }
			public void Dispose() { if (m_end != null) m_end(); m_end = null; }
		}
	}

	/// <summary>Fills the E&amp;O grid with a review's findings; a double-clicked finding is written to the log with its comments.</summary>
	internal class ErrorsAndOmissionsListViewController
	{
		private readonly DataGridView m_grid;
		private readonly LogControl m_log;

		public ErrorsAndOmissionsListViewController(DataGridView grid, LogControl log)
		{
			m_grid = grid;
			m_log = log;
		}

		public void ProcessReviewResults(ReviewResults results)
		{
			m_grid.Rows.Clear();
			if (results == null || results.ReviewErrors == null)
				return;
			foreach (ReviewError error in results.ReviewErrors)
			{
				int nRow = m_grid.Rows.Add(error.ErrorType.ToString(), error.Section, error.Result, error.RuleID);
				m_grid.Rows[nRow].Tag = error;
				if (error.ErrorType == ReviewErrorType.ERROR || error.ErrorType == ReviewErrorType.Error)
					m_grid.Rows[nRow].DefaultCellStyle.ForeColor = Color.Red;
			}
			m_log.Log(results.ErrorCount + " error(s), " + results.WarningCount + " warning(s) found by the review.",
				results.ErrorCount > 0 ? Color.Red : m_log.ForeColor);
		}

		public void WireUpEoGridForDoubleClick()
		{
			m_grid.CellDoubleClick -= OnCellDoubleClick;
			m_grid.CellDoubleClick += OnCellDoubleClick;
		}

		private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			ReviewError error = (ReviewError)m_grid.Rows[e.RowIndex].Tag;
			m_log.Log(error.RuleID + " (" + error.Section + "): " + error.Result + (String.IsNullOrEmpty(error.Comments) ? "" : " " + error.Comments));
		}
	}
}
