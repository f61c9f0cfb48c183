/*
 * Declares a dialog, derived from EldefenForm, for how text that overflows a report field's text
 * area is handled. Its fields and public TA properties carry the choices: move, copy or leave the
 * text, an optional note with its text, prompt suppression, font reduction and its limit, overflow
 * into added comments, and overflow in field order. The two ShowTextOverFlow overloads take the
 * EditCommand of the current field and answer with a DialogResult. The section-title and
 * field-description boxes sit beside an edit button for the section title.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using eldefen.Common.Controls;
using eldefen.Common.Library;
using eldefen.Appraisal.Report;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.WinTOTAL.Library
	{
	#region Text Area Overflow
	/// <summary>
	/// Summary description for frmTextOverflow.
	/// </summary>
	public class frmTextOverflow : EldefenForm
		{
		#region Class Members
		/// <summary>
		/// MOVE_ALL, COPY_ALL and LEAVE get the values 0, 1 and 2 from their declaration order. So
		/// a TAMoveOptions that has never been assigned, such as m_nTAAutoMove when the form is
		/// first built, reads as MOVE_ALL.
		/// </summary>
		public enum TAMoveOptions { MOVE_ALL, COPY_ALL, LEAVE };

		/// <summary>
		/// The report whose field overflowed, passed in as the constructor's third argument.
		/// </summary>
		private alaReport m_oReport;

		private UserSettings m_oUserSettings;
		private CommonSettings m_oCommonSettings;
		private string m_strTAHeaderText;
		private string m_strFormName;
		private TAMoveOptions m_nTAAutoMove;
		private string m_strTAAutoNote;
		private bool m_bTAAutoAddNote;
		private bool m_bTADontPrompt;
		private string m_strFieldDesc;
		private string m_strSecTitle;
		private bool m_bTAAutoReduceFont;
		private int m_nTAFontReduceMax;
		private bool m_bTAOverflowToAddComments;
		private bool m_bTAOverflowInFieldOrder;
		#endregion

		#region UI Members
		private eldefen.Common.Controls.HeaderPanel pnlOverflowOptions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.ListBox lstUsers;
		private eldefen.Common.Controls.GlassButton btnCancel;
		private eldefen.Common.Controls.GlassButton btnOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtSecTitle;
		private System.Windows.Forms.TextBox txtFldDesc;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private eldefen.Common.Controls.alaRadioButton optMove1;
		private eldefen.Common.Controls.alaCheckBox chkNote;
		private eldefen.Common.Controls.alaRadioButton optMove0;
		private eldefen.Common.Controls.ShadowLine shadowLine1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtFieldNote;
		private eldefen.Common.Controls.alaCheckBox chkOverflowToAddComments;
		private System.Windows.Forms.Label label11;
		private eldefen.Common.Controls.alaCheckBox chkAutoReduceFont;
		private System.Windows.Forms.TextBox txtFontReduceTimes;
		private eldefen.Common.Controls.GlassButton btnEditSecTitle;
		private eldefen.Common.Controls.alaRadioButton optMove2;
		private eldefen.Common.Controls.alaCheckBox chkDontPrompt;
		private eldefen.Common.Controls.alaCheckBox chkOverflowInFieldOrder;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor
		/// <summary>
		/// The settings objects and the report arrive as separate arguments, matching the
		/// m_oCommonSettings, m_oUserSettings and m_oReport fields rather than a single settings
		/// manager.
		/// </summary>
		public frmTextOverflow(CommonSettings oCommonSettings, UserSettings oUserSettings, alaReport oReport)
			{
			}
		#endregion

		#region OverFlow Result
		#region Public Functions
		#region TAHeader

		public string TAHeader
			{
			get { return null; }
			}
		#endregion

		#region TADontPrompt
		public bool TADontPrompt
			{
			get { return false; }
			set
				{
				}
			}
		#endregion

		#region TAAutoMove
		public TAMoveOptions TAAutoMove
			{
			get { return TAMoveOptions.MOVE_ALL; }
			}
		#endregion

		#region TAAutoNote
		public string TAAutoNote
			{
			get { return null; }
			}

		#endregion

		#region TAAutoAddNote
		public bool TAAutoAddNote
			{
			get { return false; }
			}
		#endregion

		#region TAAutoReduceFont
		public bool TAAutoReduceFont
			{
			get { return false; }
			set
				{
				}
			}
		#endregion

		#region TAOverflowInFieldOrder
		public bool TAOverflowInFieldOrder
			{
			get { return false; }
			set
				{
				}
			}
		#endregion

		#region TAFontReduceMax
		public int TAFontReduceMax
			{
			get { return 0; }
			set
				{
				}
			}
		#endregion

		#region TAOverflowToAddComments
		public bool TAOverflowToAddComments
			{
			get { return false; }
			set
				{
				}
			}
		#endregion
		#endregion
		#endregion

		#region Show TextOverflow
		public DialogResult ShowTextOverFlow(EditCommand CurrentField)
			{
			return DialogResult.None;
			}

		/// <summary>
		/// Differs from the single-argument overload only by bForceShow, which lets the caller ask
		/// for the dialog separately from the field alone.
		/// </summary>
		public DialogResult ShowTextOverFlow(EditCommand CurrentField, bool bForceShow)
			{
			return DialogResult.None;
			}
		#endregion
		#region Events Handlers

		private void optMove_CheckedChanged(object sender, System.EventArgs e)
			{
			}

		private void btnOK_Click(object sender, System.EventArgs e)
			{
			}

		private void btnCancel_Click(object sender, System.EventArgs e)
			{
			}

		private void txtFldDesc_TextChanged(object sender, System.EventArgs e)
			{
			}
		#endregion

		#region TA Section Title
		private void BuildTASecTitle()
			{
			}

		private void btnEditSecTitle_Click(object sender, System.EventArgs e)
			{
			}
		#endregion

		#region Cleanup after use
		protected override void Dispose(bool disposing)
			{
			}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
			{
			}
		#endregion
		}
	#endregion
	}
