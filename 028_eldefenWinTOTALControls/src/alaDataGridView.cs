/*
 * Extends the grid to outline the current row with a rectangle after each row paints, in a colour
 * set through RowSelectedBorderColor. Resizing and scrolling invalidate the whole control, so the
 * outline is redrawn where the current row now sits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Microsoft.Win32;

namespace eldefen.WinTOTAL.Controls
{
	public class alaDataGridView : DataGridView
	{
		private Color m_RowSelectedBorderColor;
		/// <summary>
		/// The RowSelectedBorderColor setter stores the colour and builds this pen, which
		/// OnRowPostPaint draws with. Until that setter runs, the pen stays null.
		/// </summary>
		private Pen m_PenRowSelectedBorder;
		private bool m_bShowCellToolTipsIfTextWontFit;
		private System.ComponentModel.IContainer components;

		public alaDataGridView()
		{
			try
			{
				//Must call this to get the events rising!!!
				this.SelectionChanged += null;
			}
			catch
			{
			}
		}


		#region properties

		public bool ShowCellToolTipsIfTextWontFit
		{
			get { return (this.m_bShowCellToolTipsIfTextWontFit); }
			set { this.m_bShowCellToolTipsIfTextWontFit = value; }
		}

		public Color RowSelectedBorderColor
		{
			get { return m_RowSelectedBorderColor; }
			set
			{
				this.m_RowSelectedBorderColor = value;
				this.m_PenRowSelectedBorder = new System.Drawing.Pen(value);
			}
		}

		#endregion properties

		#region events

		protected override void OnRowPostPaint ( DataGridViewRowPostPaintEventArgs e )
		{
			base.OnRowPostPaint ( e );

			try
			{
				// Only the row holding the current cell gets the outline. With no current row, or
				// for any other row, nothing extra is drawn.
				if ( this.CurrentRow == null )
					return;

				if ( this.CurrentRow.Index != e.RowIndex )
					return;

				Pen pen = this.m_PenRowSelectedBorder;

				// Without a configured colour, a dark green pen one pixel wide is used instead.
				if ( pen == null )
				{
					pen = new Pen(Color.FromArgb(0,100,0), 1);
				}


				// Width and height are reduced by one because DrawRectangle covers one pixel more
				// than its size, which keeps the outline inside the row. For example, a 300x22 row
				// gets a 299x21 rectangle from its top-left corner.
				e.Graphics.DrawRectangle(pen, new Rectangle ( e.RowBounds.Left, e.RowBounds.Top, e.RowBounds.Width - 1, e.RowBounds.Height - 1));
			}
			catch
			{
			}
		}


		protected override void OnResize ( EventArgs e )
		{
			base.OnResize ( e );
			this.Invalidate();
		}

		protected override void OnScroll ( ScrollEventArgs e )
		{
			base.OnScroll ( e );
			this.Invalidate();
		}

		protected override void OnCellMouseEnter( DataGridViewCellEventArgs e )
		{
			//	I am clearing this first because otherwise I sometimes see empty tooltips
			//	displaying when the mouse enters the control!
			if ( this.CurrentCell != null )
				this.CurrentCell.ToolTipText = "";

			base.OnCellMouseEnter ( e );
		}

		#endregion events

		#region dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion dispose

		#region Windows Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// alaDataGridView
			// 
			this.AllowUserToResizeRows = false;
			this.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;

		}
		#endregion Windows Designer generated code

	}
}
