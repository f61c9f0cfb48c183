/*
 * Dialog that shows one review finding (result, rule number, section and description) and takes a
 * comment of up to 255 characters about it. Each constructor stores the finding before building
 * the controls, and the Load handler copies its fields into them, so the finding must be supplied
 * before the form is shown. The caller reads the entered text through Comments once the dialog
 * closes. The two-argument constructor can hide both buttons and lock the text boxes so the
 * finding can only be viewed.
 */
using System;
using System.Windows.Forms;


namespace Mercury.Review
{
	public class ReviewCommentsForm : Mercury.Library.MercuryForm
	{
		/// <summary>
		/// Finding shown by the dialog; Load reads its fields without a null check, so a null
		/// finding makes showing the form throw.
		/// </summary>
		private global::eldefen.Appraisal.Reviewer.ReviewError m_reviewError = null;

		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.GlassButton btnOK;
		private eldefen.Common.Controls.GlassButton btnCancel;
		private eldefen.Common.Controls.HeaderPanel pnlComments;
		private System.Windows.Forms.Label lblRuleID;
		private System.Windows.Forms.Label lblSection;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Label lblDescriptionHeader;
		private System.Windows.Forms.Label lblResultHeader;
		private System.Windows.Forms.Label lblSectionHeader;
		private System.Windows.Forms.Label lblRuleIdHeader;
		private System.Windows.Forms.Label lblHelpText;
		private System.Windows.Forms.TextBox txtDescription;

		#region Form Event Handlers

		public string Comments
		{
			// Trimmed, so a comment made only of spaces or line breaks comes back as an empty
			// string.
			get { return this.txtComment.Text.Trim(); }
		}

		public ReviewCommentsForm(global::eldefen.Appraisal.Reviewer.ReviewError reviewError)
		{
			m_reviewError = reviewError;
		   InitializeComponent();
		}

		public ReviewCommentsForm(global::eldefen.Appraisal.Reviewer.ReviewError reviewError, bool bReadOnly)
		{
			m_reviewError = reviewError;
			InitializeComponent();
			// With both buttons hidden the dialog is closed from its window frame; the description
			// box is already read-only from the designer, so only the comment box changes state.
			if (bReadOnly)
			{
				btnOK.Visible = false;
				btnCancel.Visible = false;
				txtDescription.ReadOnly = true;
				txtComment.ReadOnly = true;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Shows the finding the dialog was opened for.
		/// </summary>
		private void ReviewCommentsForm_Load(object sender, System.EventArgs e)
		{
			this.lblRuleID.Text      = m_reviewError.RuleID;
			this.lblSection.Text     = m_reviewError.Section;
			this.lblResult.Text      = m_reviewError.Result;
			this.txtDescription.Text = m_reviewError.Description;
			// The stored comment is preloaded, so editing continues from what was saved rather
			// than starting blank.
			this.txtComment.Text     = m_reviewError.Comments;
		}

		private void ReviewCommentsForm_Activated(object sender, System.EventArgs e)
		{
			// Activated fires every time the form becomes active, so focus goes back to the
			// comment box each time.
			this.txtComment.Focus();
		}

		#endregion Form Event Handlers

		#region Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Methods

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.pnlComments = new eldefen.Common.Controls.HeaderPanel();
			this.lblRuleID = new System.Windows.Forms.Label();
			this.lblSection = new System.Windows.Forms.Label();
			this.lblResult = new System.Windows.Forms.Label();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.lblDescriptionHeader = new System.Windows.Forms.Label();
			this.lblResultHeader = new System.Windows.Forms.Label();
			this.lblSectionHeader = new System.Windows.Forms.Label();
			this.lblRuleIdHeader = new System.Windows.Forms.Label();
			this.lblHelpText = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// btnOK
			//
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.BaseColor = System.Drawing.Color.FromArgb((byte)82, (byte)122, (byte)229);
			this.btnOK.ButtonPosition = new System.Drawing.Point(0, 0);
			this.btnOK.ButtonSize = new System.Drawing.Size(0, 0);
			this.btnOK.GlowColor = System.Drawing.Color.Empty;
			this.btnOK.Location = new System.Drawing.Point(512, 405);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 29);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.UseWaitCursor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.BaseColor = System.Drawing.Color.FromArgb((byte)82, (byte)122, (byte)229);
			this.btnCancel.ButtonPosition = new System.Drawing.Point(0, 0);
			this.btnCancel.ButtonSize = new System.Drawing.Size(0, 0);
			this.btnCancel.GlowColor = System.Drawing.Color.Empty;
			this.btnCancel.Location = new System.Drawing.Point(614, 405);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 29);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseWaitCursor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// pnlComments
			//
			this.pnlComments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlComments.Location = new System.Drawing.Point(8, 8);
			this.pnlComments.Name = "pnlComments";
			this.pnlComments.Size = new System.Drawing.Size(684, 393);
			this.pnlComments.TabIndex = 2;
			this.pnlComments.TabStop = false;
			//
			// lblRuleID
			//
			this.lblRuleID.AutoSize = true;
			this.lblRuleID.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblRuleID.ForeColor = System.Drawing.Color.Black;
			this.lblRuleID.Location = new System.Drawing.Point(96, 36);
			this.lblRuleID.Name = "lblRuleID";
			this.lblRuleID.Size = new System.Drawing.Size(0, 17);
			this.lblRuleID.TabIndex = 7;
			this.lblRuleID.UseWaitCursor = true;
			//
			// lblSection
			//
			this.lblSection.AutoSize = true;
			this.lblSection.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblSection.ForeColor = System.Drawing.Color.Black;
			this.lblSection.Location = new System.Drawing.Point(96, 60);
			this.lblSection.Name = "lblSection";
			this.lblSection.Size = new System.Drawing.Size(0, 17);
			this.lblSection.TabIndex = 6;
			this.lblSection.UseWaitCursor = true;
			//
			// lblResult
			//
			this.lblResult.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblResult.ForeColor = System.Drawing.Color.Black;
			this.lblResult.Location = new System.Drawing.Point(96, 12);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(576, 17);
			this.lblResult.TabIndex = 5;
			this.lblResult.UseWaitCursor = true;
			//
			// txtComment
			//
			this.txtComment.AcceptsReturn = true;
			this.txtComment.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtComment.Location = new System.Drawing.Point(16, 328);
			this.txtComment.MaxLength = 255;
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtComment.Size = new System.Drawing.Size(656, 56);
			this.txtComment.TabIndex = 0;
			this.txtComment.UseWaitCursor = true;
			//
			// lblDescriptionHeader
			//
			this.lblDescriptionHeader.AutoSize = true;
			this.lblDescriptionHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblDescriptionHeader.ForeColor = System.Drawing.Color.Black;
			this.lblDescriptionHeader.Location = new System.Drawing.Point(16, 84);
			this.lblDescriptionHeader.Name = "lblDescriptionHeader";
			this.lblDescriptionHeader.Size = new System.Drawing.Size(75, 17);
			this.lblDescriptionHeader.TabIndex = 8;
			this.lblDescriptionHeader.Text = "Description:";
			this.lblDescriptionHeader.UseWaitCursor = true;
			//
			// lblResultHeader
			//
			this.lblResultHeader.AutoSize = true;
			this.lblResultHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblResultHeader.ForeColor = System.Drawing.Color.Black;
			this.lblResultHeader.Location = new System.Drawing.Point(16, 12);
			this.lblResultHeader.Name = "lblResultHeader";
			this.lblResultHeader.Size = new System.Drawing.Size(49, 17);
			this.lblResultHeader.TabIndex = 9;
			this.lblResultHeader.Text = "Result:";
			this.lblResultHeader.UseWaitCursor = true;
			//
			// lblSectionHeader
			//
			this.lblSectionHeader.AutoSize = true;
			this.lblSectionHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblSectionHeader.ForeColor = System.Drawing.Color.Black;
			this.lblSectionHeader.Location = new System.Drawing.Point(16, 60);
			this.lblSectionHeader.Name = "lblSectionHeader";
			this.lblSectionHeader.Size = new System.Drawing.Size(52, 17);
			this.lblSectionHeader.TabIndex = 10;
			this.lblSectionHeader.Text = "Section:";
			this.lblSectionHeader.UseWaitCursor = true;
			//
			// lblRuleIdHeader
			//
			this.lblRuleIdHeader.AutoSize = true;
			this.lblRuleIdHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblRuleIdHeader.ForeColor = System.Drawing.Color.Black;
			this.lblRuleIdHeader.Location = new System.Drawing.Point(16, 36);
			this.lblRuleIdHeader.Name = "lblRuleIdHeader";
			this.lblRuleIdHeader.Size = new System.Drawing.Size(43, 17);
			this.lblRuleIdHeader.TabIndex = 11;
			this.lblRuleIdHeader.Text = "Rule #:";
			this.lblRuleIdHeader.UseWaitCursor = true;
			//
			// lblHelpText
			//
			this.lblHelpText.AutoSize = true;
			this.lblHelpText.BackColor = System.Drawing.Color.Transparent;
			this.lblHelpText.ForeColor = System.Drawing.Color.Black;
			this.lblHelpText.Location = new System.Drawing.Point(16, 312);
			this.lblHelpText.Name = "lblHelpText";
			this.lblHelpText.Size = new System.Drawing.Size(384, 17);
			this.lblHelpText.TabIndex = 12;
			this.lblHelpText.Text = "Please enter any comments below.(This is an optional field.)";
			this.lblHelpText.UseWaitCursor = true;
			//
			// txtDescription
			//
			this.txtDescription.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtDescription.Location = new System.Drawing.Point(96, 84);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ReadOnly = true;
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(576, 168);
			this.txtDescription.TabIndex = 13;
			this.txtDescription.UseWaitCursor = true;
			//
			// ReviewCommentsForm
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(698, 444);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblHelpText);
			this.Controls.Add(this.lblRuleIdHeader);
			this.Controls.Add(this.lblSectionHeader);
			this.Controls.Add(this.lblResultHeader);
			this.Controls.Add(this.lblDescriptionHeader);
			this.Controls.Add(this.txtComment);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.lblSection);
			this.Controls.Add(this.lblRuleID);
			this.Controls.Add(this.pnlComments);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReviewCommentsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Review Comments";
			this.UseWaitCursor = true;
			this.Activated += new System.EventHandler(this.ReviewCommentsForm_Activated);
			this.Load += new System.EventHandler(this.ReviewCommentsForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Component Designer generated code
	}
}
