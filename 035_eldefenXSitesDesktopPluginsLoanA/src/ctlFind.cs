/*
 * Holds a search text box and a Find button. The button raises FindChangedEvent with the box's raw
 * text, which may be empty. Pressing Enter in the box clicks the button, so both ways of searching
 * share one path. Nothing is raised when there are no subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	/// <summary>
	/// Summary description for ctlFind.
	/// </summary>
	public class ctlFind : XSitesDesktop.UI.Controls.XSDPodBox
	{
		public delegate void FindChanged( string szFindText );
		public event FindChanged FindChangedEvent;

		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Button btnFind;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ctlFind()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		private void btnFind_Click(object sender, System.EventArgs e)
		{
			if( this.FindChangedEvent != null )
			{
				// The text is passed untrimmed, exactly as typed.
				this.FindChangedEvent( this.txtFind.Text );
			}
		}

		

		private void txtFind_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Enter )
			{
				// Routing through PerformClick keeps a single place that raises the event.
				this.btnFind.PerformClick();
			}
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtFind = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.Location = new System.Drawing.Point(0, 29);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(191, 20);
            this.txtFind.TabIndex = 13;
            this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.Location = new System.Drawing.Point(116, 55);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 12;
            this.btnFind.Text = "Find";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // ctlFind
            // 
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.btnFind);
            this.Name = "ctlFind";
            this.Size = new System.Drawing.Size(193, 87);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
