/*
 * Modal form that hosts a report engine control under a toolbar and a help label. The constructor
 * takes the toolbar mode, read-only flag and photos path, then configures the toolbar and the
 * report control from those fields. Save closes the form with OK and Cancel closes it with Cancel,
 * which ShowDialog returns to the caller. The help label's height follows its wrapped text up to a
 * fixed cap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Appraisal.Report;
using Mercury.Library;
using Mercury.Library.VendorManagement;

namespace Mercury.DeliveryPlugin.Common.Views
{
	public partial class ReportView : MercuryForm
	{
		public enum ToolbarMode
		{
			SaveAndCancel,
			StartReportAndCancel
		}

		/// <summary>
		/// Cap in pixels on the help label's height; longer text is clipped.
		/// </summary>
		private const int MaxLabelHeight = 100;

		private SettingsManager m_settingsManager;
		private ContentsInfo m_contentsInfo;
		private string m_strFormsPath;
		private string m_strPhotosPath;
		private string m_strWorkingPath;
		private string m_strFormName;
		private ToolbarMode m_toolbarMode;
		private bool m_bReadOnly;
		private string m_strFormTitle;

		public string HelpText
		{
			get { return lblHelpText.Text; }
			// Resizing right after setting the text keeps the label's height in step with the new
			// content.
			set
			{
				lblHelpText.Text = value;
				SetLabelSize();
			}
		}

		public string FormTitle
		{
			get { return m_strFormTitle; }
			// The title goes to both the panel header and the window caption.
			set
			{
				m_strFormTitle = value;
				OnFormTitleChanged();
			}
		}

		public VendorSoftware VendorSoftware { get; set; }

		public ReportView(string strSettingsNodeName, ToolbarMode toolbarMode, bool bReadOnly = false, string photosPath = null)
		{
			InitializeComponent();

			// These fields must be set before the two calls below, since both read them.
			m_toolbarMode = toolbarMode;
			m_bReadOnly = bReadOnly;
			m_strPhotosPath = photosPath;

			InitializeToolbar();
			InitializeReportControl();
		}

		private void InitializeReportControl()
		{
			reportControl.ReadOnly = m_bReadOnly;
			reportControl.PhotosPath = m_strPhotosPath;
			reportControl.FormPath = m_strFormsPath;
		}

		private void InitializeToolbar()
		{
			// Exactly one of Save and Start Report is visible for either mode; Cancel is always
			// shown.
			btnSave.Visible = m_toolbarMode == ToolbarMode.SaveAndCancel;
			btnStartReport.Visible = m_toolbarMode == ToolbarMode.StartReportAndCancel;
		}

		/// <summary>
		/// Measures the text word-wrapped at the label's current width, so a narrower label needs
		/// more height. Text measuring 130 pixels high is clamped to 100.
		/// </summary>
		private void SetLabelSize()
		{
			Size textSize = TextRenderer.MeasureText(lblHelpText.Text, lblHelpText.Font, new Size(lblHelpText.Width, MaxLabelHeight), TextFormatFlags.WordBreak);
			lblHelpText.Height = Math.Min(textSize.Height, MaxLabelHeight);
		}

		private void OnFormTitleChanged()
		{
			pnlReport.HeaderText = m_strFormTitle;
			Text = m_strFormTitle;
		}

		public void LoadForm(string strFormCode, string strSectionCode = "1")
		{
		}

		public List<string> GetFieldNames()
		{
			return null;
		}

		public Dictionary<string, string> GetFieldValues()
		{
			return null;
		}

		public void SetFieldValues(Dictionary<string, string> fieldValues)
		{
		}

		public void PrintToPdf(string strPdfPath)
		{
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnStartReport_Click(object sender, EventArgs e)
		{
		}

		private void ReportView_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The label is anchored to the panel, so its width can change on resize and the height
		/// must be measured again.
		/// </summary>
		private void pnlReport_Resize(object sender, EventArgs e)
		{
			SetLabelSize();
		}

		private void LoadExportList()
		{
		}

		private void StartTo(object sender, EventArgs e)
		{
		}
	}
}
