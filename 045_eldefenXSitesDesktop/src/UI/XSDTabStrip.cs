using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.UI
{
	/// <summary>
	/// Tab strip that paints its tabs and their captions on a flat background.
	/// </summary>
	public class XSDTabStrip : DevComponents.DotNetBar.TabStrip
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
			// 
			// XSDTabStrip
			// 
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FrameColor = System.Drawing.Color.Silver;
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(102)), ((System.Byte)(204)));
			this.Name = "XSDTabStrip";
			this.Size = new System.Drawing.Size(942, 21);
			this.SelectedTabColor = System.Drawing.Color.White;
			this.RoundCorners = false;
			this.ResumeLayout(false);
		}
		#endregion

		public XSDTabStrip()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Paints the grey fill, then the tabs with their captions (the base painting).
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			System.Drawing.Graphics gx = e.Graphics;
			// Fill background
			using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(204, 204, 204)))
			{
				// The fill covers a fixed 900 by 20 area, not the control's current bounds.
				gx.FillRectangle(sb, new System.Drawing.Rectangle(0, 0, 900, 20));
			}
			// Each tab is painted with its caption, in the ForeColor set in InitializeComponent.
			base.OnPaint(e);
		}
	}
}
