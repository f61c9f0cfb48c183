/*
 * Base user control for a plug-in page view: a header row with a logo picture and a large title
 * label above the page's own content. The host passed to the public constructor is kept in Host.
 * Virtual hooks for validating, activating, deactivating and leaving the page return permissive
 * defaults that subclasses override.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


using Mercury.DeliveryPlugin.Common.Configuration;
using eldefen.Common.Library;


namespace Mercury.DeliveryPlugin.Common
{
	/// <summary>
	/// Base class for all delivery plugin pages. Each page defines one UserControl which must inherit from this class
	/// </summary>
	public class DeliveryPluginPageViewBase : UserControl
	{
		/// <summary>
		/// Set by Activate and cleared by Deactivate.
		/// </summary>
		private bool m_bActive;

        #region Properties

		public IDeliveryPluginHost Host
		{
			get;
			private set;
		}

		public string PageTitle
		{
			// Backed directly by the title label, whose designer text is "1".
			get { return lblPageTitle.Text; }
			set { lblPageTitle.Text = value; }
		}

		public Image LogoImage
		{
			// Stretched to fit the logo cell, which the designer sizes at 20 by 40.
			get { return pbLogoImage.Image; }
			set { pbLogoImage.Image = value; }
		}

		public bool Active
		{
			get { return m_bActive; }
			set { m_bActive = value; }
		}

        #endregion

		#region Constructors
		/// <summary>
		/// Used by the designer and by the public constructor; Host stays null here.
		/// </summary>
		protected DeliveryPluginPageViewBase()
		{
			Name = "DeliveryPluginPageViewBase";
			InitializeComponent();
		}

		/// <summary>
		/// The view fills its parent control.
		/// </summary>
		public DeliveryPluginPageViewBase( IDeliveryPluginHost host )
			: this()
		{
			Host = host;
			Dock = DockStyle.Fill;
        }
		#endregion
        #region Virtual Methods

		/// <summary>
		/// By default every view is valid.
		/// </summary>
		public virtual bool ValidateView()
		{
			return true;
		}

		/// <summary>
		/// Shows the view as well as marking it active; Deactivate only clears the flag and leaves
		/// the view visible.
		/// </summary>
		public virtual void Activate()
		{
			Active = true;
			Visible = true;
		}

		public virtual void Deactivate()
		{
			Active = false;
		}

		/// <summary>
		/// Returning false keeps the user on the page; the default allows leaving in either
		/// direction.
		/// </summary>
		public virtual bool LeavePage( NavigationDirection direction )
		{
			return true;
		}

		/// <summary>
		/// An empty hook for subclasses.
		/// </summary>
		public virtual void AfterPageSetCurrent()
		{
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer's component container before the base control is disposed.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DeliveryPluginPageViewBase ) );
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.slPageTitle = new eldefen.Common.Controls.ShadowLine();
			this.pbLogoImage = new System.Windows.Forms.PictureBox();
			this.lblPageTitle = new System.Windows.Forms.Label();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)( this.pbLogoImage ) ).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel2.Controls.Add( this.slPageTitle, 2, 1 );
			this.tableLayoutPanel2.Controls.Add( this.pbLogoImage, 0, 0 );
			this.tableLayoutPanel2.Controls.Add( this.lblPageTitle, 1, 0 );
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel2.Location = new System.Drawing.Point( 0, 0 );
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding( 0, 1, 0, 5 );
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 9F ) );
			this.tableLayoutPanel2.Size = new System.Drawing.Size( 899, 47 );
			this.tableLayoutPanel2.TabIndex = 1;
			// 
			// slPageTitle
			// 
			this.slPageTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.slPageTitle.Location = new System.Drawing.Point( 20, 33 );
			this.slPageTitle.Name = "slPageTitle";
			this.tableLayoutPanel2.SetRowSpan( this.slPageTitle, 2 );
			this.slPageTitle.Size = new System.Drawing.Size( 876, 9 );
			this.slPageTitle.TabIndex = 3;
			this.slPageTitle.Text = "shadowLine1";
			// 
			// pbLogoImage
			// 
			this.pbLogoImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbLogoImage.Location = new System.Drawing.Point( 0, 1 );
			this.pbLogoImage.Margin = new System.Windows.Forms.Padding( 0 );
			this.pbLogoImage.Name = "pbLogoImage";
			this.tableLayoutPanel2.SetRowSpan( this.pbLogoImage, 2 );
			this.pbLogoImage.Size = new System.Drawing.Size( 20, 40 );
			this.pbLogoImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbLogoImage.TabIndex = 0;
			this.pbLogoImage.TabStop = false;
			// 
			// lblPageTitle
			// 
			this.lblPageTitle.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left ) ) );
			this.lblPageTitle.AutoSize = true;
			this.lblPageTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
			this.lblPageTitle.Location = new System.Drawing.Point( 23, 1 );
			this.lblPageTitle.Name = "lblPageTitle";
			this.lblPageTitle.Size = new System.Drawing.Size( 33, 37 );
			this.lblPageTitle.TabIndex = 1;
			this.lblPageTitle.Text = "1";
			// 
			// DeliveryPluginPageViewBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add( this.tableLayoutPanel2 );
			this.Name = "DeliveryPluginPageViewBase";
			this.Size = new System.Drawing.Size( 899, 384 );
			this.tableLayoutPanel2.ResumeLayout( false );
			this.tableLayoutPanel2.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pbLogoImage ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblPageTitle;
		private eldefen.Common.Controls.ShadowLine slPageTitle;
		private System.Windows.Forms.PictureBox pbLogoImage;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	}
}
