using System;
using System.IO;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Mercury.Common;
using Mercury.Review;

namespace Mercury.ReviewViewer.Views
{
	/// <summary>The menu items' handlers (Open, Print, Exit, Settings) and what the form does on a review finding.</summary>
	partial class MainForm
	{
		private bool m_bSplitFrozen = false;

		///-------------------------------------------------------------
		/// <summary>
		/// Opens a review package; a file that is no .xrv, or no package, is refused with a message. True when opened.
		/// </summary>
		///-------------------------------------------------------------
		internal bool OpenXrv(string strXrvPath)
		{
			try
			{
				if (!strXrvPath.ToUpper().EndsWith(Constants.REVIEWVIEWER_EXTENSION))
				{
					throw new InvalidDataException("'" + Path.GetFileName(strXrvPath) + "' is not a review package (" + Constants.REVIEWVIEWER_EXTENSION + ").");
				}

				this.LoadXrv(strXrvPath);
				this.DocumentText = Path.GetFileName(strXrvPath);
				return true;
			}
			catch (Exception oEx)
			{
				ApplicationUtilities.LogError(oEx);
				ApplicationUtilities.ShowErrorMessage(oEx.Message);
				return false;
			}
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Writes the review results to a PDF file. False when no results are loaded.
		/// </summary>
		///-------------------------------------------------------------
		internal bool PrintReviewResults(string strPdfPath)
		{
			if (this.m_xrvController == null || this.m_xrvController.ReviewResults == null)
			{
				return false;
			}

			ReviewUtility.PrintToPdf(this.m_xrvController.ReviewResults, strPdfPath, false);
			return true;
		}

		private void PrintReviewResultsToPdf()
		{
			if (this.m_xrvController == null || this.m_xrvController.ReviewResults == null)
			{
				ApplicationUtilities.ShowErrorMessage("There are no review results to print.");
				return;
			}

			using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PDF files (*.pdf)|*.pdf", DefaultExt = "pdf", FileName = "ReviewResults.pdf" })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.PrintReviewResults(dialog.FileName);
				}
			}
		}

		///-------------------------------------------------------------
		/// <summary>
		/// A finding was chosen: its form is shown at its field. With no finding (null), the form list keeps its
		/// form, the first one when none is shown yet, and the override code follows the selected finding.
		/// </summary>
		///-------------------------------------------------------------
		private void OnReviewError(object sender, ReviewErrorEventArgs e)
		{
			if (e != null && e.ReviewError != null && !string.IsNullOrEmpty(e.ReviewError.FormCode))
			{
				this.ShowForm(e.ReviewError.FormCode, "00", Math.Max(1, e.ReviewError.JumpToFormNumber), e.ReviewError.JumpToFieldName ?? "");
				return;
			}

			if (this.cmbForms.SelectedIndex < 0 && this.cmbForms.Items.Count > 0)
			{
				this.cmbForms.SelectedIndex = 0;
			}

			this.txtOverride.Text = (e != null && e.ReviewError != null) ? e.ReviewError.CorrectionText : "";
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Fits the form to the report pane after the split moved (the width when m_bZoomFullWidth).
		/// </summary>
		///-------------------------------------------------------------
		private void Resizing()
		{
			if (!this.m_bSplitFrozen)
			{
				this.reportControl.ZoomToFit();
			}
			this.lblZoomDisplay.Text = Math.Round(this.reportControl.Zoom * 100) + "%";
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Freezes the split between the form and the results, or frees it again.
		/// </summary>
		///-------------------------------------------------------------
		private void ToggleSplitFreeze()
		{
			this.m_bSplitFrozen = !this.m_bSplitFrozen;
			this.splitContainer.IsSplitterFixed = this.m_bSplitFrozen;
		}

		private void SetReviewResultsEnabled(bool bEnabled)
		{
			this.reviewResultsTree.Enabled = bEnabled;
			this.lblHelpText.Enabled = bEnabled;
		}

		private void itmFileLoad_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Review packages (*.xrv)|*.xrv|All files (*.*)|*.*", Title = "Open Review Package" })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.OpenXrv(dialog.FileName);
				}
			}
		}

		private void itmFilePrint_Click(object sender, EventArgs e)
		{
			this.PrintReviewResults();
		}

		private void itmFileExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Settings: the folder of the form files the packages' reports are shown with (kept in ReviewViewer.ini).
		/// </summary>
		///-------------------------------------------------------------
		private void itmSettings_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog { Description = "Folder of the form files", SelectedPath = m_controller.SettingsManager.Settings.Dir.FormFiles })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					m_controller.SettingsManager.Settings.Dir.FormFiles = dialog.SelectedPath;
					m_controller.SettingsManager.Save();
				}
			}
		}
	}
}
