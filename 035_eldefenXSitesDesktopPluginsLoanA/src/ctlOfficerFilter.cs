/*
 * Lets the user pick a loan officer and a group, then raises FilterChangedEvent on Apply.
 * SetLoanOfficers fills the officer list and puts a blank first entry at index 0, which stands for
 * "any officer". The group is passed as the combo box's selected index cast to
 * clsController.FilterGroup, so the items in cboGroup must follow the enum's order. Clear selects
 * index 0 in both lists and then re-applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	/// <summary>
	/// Summary description for ctlOfficerFilter.
	/// </summary>
	public class ctlOfficerFilter : XSitesDesktop.UI.Controls.XSDPodBox
	{
		public delegate void FilterChanged( string strLO, clsController.FilterGroup oGroup );
		public event FilterChanged FilterChangedEvent;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboGroup;
		private System.Windows.Forms.ComboBox cboLoanOfficer;

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cboGroup = new System.Windows.Forms.ComboBox();
			this.cboLoanOfficer = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(3, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(94, 33);
			this.label1.TabIndex = 29;
			this.label1.Text = "Sort by Loan Officer:";
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Location = new System.Drawing.Point(73, 103);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(59, 21);
			this.btnApply.TabIndex = 24;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnClear
			// 
			this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClear.Location = new System.Drawing.Point(8, 103);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(59, 21);
			this.btnClear.TabIndex = 23;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point(3, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(94, 29);
			this.label2.TabIndex = 28;
			this.label2.Text = "Sort by Group:";
			// 
			// cboGroup
			// 
			this.cboGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.cboGroup.Location = new System.Drawing.Point(99, 10);
			this.cboGroup.Name = "cboGroup";
			this.cboGroup.Size = new System.Drawing.Size(125, 21);
			this.cboGroup.TabIndex = 31;
			// 
			// cboLoanOfficer
			// 
			this.cboLoanOfficer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.cboLoanOfficer.Location = new System.Drawing.Point(99, 48);
			this.cboLoanOfficer.Name = "cboLoanOfficer";
			this.cboLoanOfficer.Size = new System.Drawing.Size(125, 21);
			this.cboLoanOfficer.TabIndex = 32;
			// 
			// ctlOfficerFilter
			// 
			this.Controls.Add(this.cboLoanOfficer);
			this.Controls.Add(this.cboGroup);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.label2);
			this.Name = "ctlOfficerFilter";
			this.Size = new System.Drawing.Size(227, 129);
			this.ResumeLayout(false);

		}
		#endregion
		public ctlOfficerFilter()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}	// ctlOfficerFilter()


		/// <summary>
		/// Replaces the whole list on each call; the leading "" lets Clear select "no officer" at
		/// index 0.
		/// </summary>
		public void SetLoanOfficers( List<string> lstLoanOfficers )
		{
			this.cboLoanOfficer.Items.Clear();
			this.cboLoanOfficer.Items.Add( "" );
			foreach( string strLO in lstLoanOfficers )
			{
				this.cboLoanOfficer.Items.Add( strLO );
			}
		}	// SetLoanOfficers()

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			if( this.FilterChangedEvent != null )
			{
				// An unselected officer becomes "" through Convert.ToString. An unselected group
				// gives index -1, which is cast as is.
				this.FilterChangedEvent( Convert.ToString( this.cboLoanOfficer.SelectedItem ), (clsController.FilterGroup)this.cboGroup.SelectedIndex );
			}
		}	// btnApply_Click()

		/// <summary>
		/// Both combo boxes must hold at least one item before this runs. PerformClick then raises
		/// the reset filter through the same path as Apply.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			this.cboGroup.SelectedIndex = 0;
			this.cboLoanOfficer.SelectedIndex = 0;
			this.btnApply.PerformClick();
		}	// btnClear_Click()

	}
}
