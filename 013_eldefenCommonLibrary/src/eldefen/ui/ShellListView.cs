/*
 * A details-view list of the files in one directory, with owner-draw handlers and column sorting.
 * Setting Path checks that the directory exists, clears the items and refills them through
 * PopulateList. It adds one row per file matching SearchPattern, each with two "(Unknown)"
 * columns. Column clicks go through SortShellListView and a ListViewItemComparer that compares one
 * column's text. Brushes are made on first paint and kept in fields until a color setter or
 * Dispose releases them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using eldefen.Common.Library;

namespace eldefen.ui
{
	public class ShellListView : ListView
	{
		/// <summary>
		/// The brushes below are built lazily from these colors and the control's BackColor. Each
		/// is reused until disposed, so a later BackColor change appears only after a color setter
		/// drops m_BackBrush.
		/// </summary>
		private Color m_clrSelectionColor = Color.FromKnownColor (KnownColor.HotTrack);
		private Color m_clrSelectionBorderColor = Color.FromArgb (255, 0, 0, 255);
		private Brush m_SelectionBrush = null;
		private Brush m_BackBrush = null;
		private Brush m_ForeBrush = null;
		private Pen m_SelectedBorderPen = null;
		private Brush m_SelectedBorderBrush = null;
		/// <summary>
		/// Column for the next sort, set by column clicks or SortColumn.
		/// </summary>
		private int m_nCol = 0;
		
		protected DirectoryInfo m_dirInfo;
		private string m_SearchPattern;

		//handle the various column clicks and reset the sorter
		public void SortShellListView ()
		{
			// Replaces the sorter with one for m_nCol that keeps the current order, then sorts.
			// The cast assumes the sorter is a ListViewItemComparer, and any exception here is
			// swallowed.
			try
			{
				if(ListViewItemSorter == null)
					ListViewItemSorter = new ListViewItemComparer (m_nCol, System.Windows.Forms.SortOrder.Ascending);
				ListViewItemSorter = new ListViewItemComparer (m_nCol, ((ListViewItemComparer)ListViewItemSorter).m_soSOrtOrder);
				Sort ();
			}
			catch(Exception)
			{

			}
		}
		//initialize the control
		public ShellListView ()
		{
			// The Draw event handlers take effect only when OwnerDraw is true.
			View = View.Details;
			Font = new Font ("sans", 9.7f);
			ColumnClick += ShellListView_ColumnClick;
			// The first sort runs ascending on column 0.
			ListViewItemSorter = new ListViewItemComparer (0, System.Windows.Forms.SortOrder.Ascending);
			DrawColumnHeader += ShellListView_DrawColumnHeader;
			DrawSubItem += ShellListView_DrawSubItem;
			DrawItem += ShellListView_DrawItem;
			DoubleBuffered = true;
		}

		private void ShellListView_DrawColumnHeader (object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// The state is compared for equality, so a header with other flags besides Selected
			// takes the else branch.
			if(e.State == ListViewItemStates.Selected)
			{
				if(m_SelectionBrush == null)
					m_SelectionBrush = new SolidBrush (m_clrSelectionColor);

				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);
				if(m_ForeBrush == null)
					m_ForeBrush = new SolidBrush (Color.FromArgb (255, 0, 0, 0));
				// The background is filled one pixel above the header bounds, and the text is
				// inset 10 pixels right and 2 down.
				e.Graphics.FillRectangle (m_BackBrush, new Rectangle (new Point (e.Bounds.Left, e.Bounds.Top - 1), e.Bounds.Size));
				e.Graphics.DrawString (e.Header.Text, this.Font, m_ForeBrush, e.Bounds.X + 10, e.Bounds.Y + 2);
			}
			else
			{
				if(m_ForeBrush == null)
					m_ForeBrush = new SolidBrush (Color.FromArgb (255, 0, 0, 0));
				e.DrawBackground ();
				e.Graphics.DrawString (e.Header.Text, this.Font, m_ForeBrush, e.Bounds.X + 10, e.Bounds.Y + 2);
			}
		}

		private void ShellListView_DrawSubItem (object sender, DrawListViewSubItemEventArgs e)
		{
			// Subitems keep their default drawing; only the first column is drawn by hand.
			e.DrawDefault = true;
		}

		private void ShellListView_DrawItem (object sender, DrawListViewItemEventArgs e)
		{
			// The branch order decides the look. A selected item in a focused list comes first,
			// then a focused item, then any other selected item, then the rest. Text is drawn 20
			// pixels right of the item position.
			if(((e.State & ListViewItemStates.Selected) == ListViewItemStates.Selected) && Focused == true)
			{
				if(m_SelectionBrush == null)
					m_SelectionBrush = new SolidBrush (m_clrSelectionColor);
			
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);

				if(m_SelectedBorderBrush == null)
					m_SelectedBorderBrush = new SolidBrush (m_clrSelectionBorderColor);

				//use custom brush for drawing selection
				e.Graphics.FillRectangle (m_SelectionBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				if(Focused)
					e.Graphics.FillRectangle (m_SelectedBorderBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);

				//use custom brush for drawing node text in selected node when TreeView is focused
				//draw the background - this time 1 pixel smaller
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
				//draw the text
				e.Graphics.DrawString (e.Item.Text, Font, m_SelectionBrush, Convert.ToSingle (e.Item.Position.X) + 20, Convert.ToSingle (e.Item.Position.Y) + 2);
			}
			else if((e.State & ListViewItemStates.Focused) == ListViewItemStates.Focused)
			{
				// If this branch creates m_SelectionBrush first, the brush holds
				// SystemColors.HotTrack, and the other branches keep using it until SelectionColor
				// is set.
				if(m_SelectionBrush == null)
					m_SelectionBrush = new SolidBrush (SystemColors.HotTrack);
			
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);

				//draw the default selection colors for other selected items which are not focused
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				e.Graphics.DrawString (e.Item.Text, Font, new SolidBrush (ForeColor), Convert.ToSingle (e.Item.Position.X) + 20, Convert.ToSingle (e.Item.Position.Y) + 2);
			}
			else if((e.State & ListViewItemStates.Selected) == ListViewItemStates.Selected)
			{
				if(m_SelectionBrush == null)
					m_SelectionBrush = new SolidBrush (m_clrSelectionColor);
			
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);

				//draw the default selection colors for other selected items which are not focused
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				e.Graphics.DrawString (e.Item.Text, Font, new SolidBrush (ForeColor), Convert.ToSingle (e.Item.Position.X) + 20, Convert.ToSingle (e.Item.Position.Y) + 2);
			}
			else
			{
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);
				//draw the default selection colors for other selected items which are not focused
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				e.Graphics.DrawString (e.Item.Text, Font, new SolidBrush (ForeColor), Convert.ToSingle (e.Item.Position.X) + 20, Convert.ToSingle (e.Item.Position.Y) + 2);
			}
		}

		/// <summary>
		/// The order flips after sorting, so each click sorts in the current order and the next
		/// click on any column uses the reverse. Example: the first click on column 2 sorts
		/// ascending and leaves Descending, so a second click sorts descending.
		/// </summary>
		private void ShellListView_ColumnClick (object sender, ColumnClickEventArgs e)
		{
			m_nCol = e.Column;
			SortShellListView ();
			((ListViewItemComparer)ListViewItemSorter).m_soSOrtOrder = (((ListViewItemComparer)ListViewItemSorter).m_soSOrtOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
		}

		//path to the folder that the control should list
		public ShellListView (string path) : this ()
		{
			Path = path;
		}

		#region  Custom properties 
		/// <summary>
		/// Disposes the selection and back brushes so the next paint rebuilds them from the new
		/// color. It then sets the owning form's Opacity to 0.99 and back to 1 with DoEvents after
		/// each step, and refreshes.
		/// </summary>
		public Color SelectionColor {
			get { return m_clrSelectionColor;}
			set
			{
				m_clrSelectionColor = value;
				DisposeSelectionGDIResources ();
				Form frm = FindForm ();
				if(frm != null)
				{
					frm.Opacity = 0.99;
					Application.DoEvents ();
					frm.Opacity = 1;
					Application.DoEvents ();
				}
				Refresh ();
			}
		}

		/// <summary>
		/// Works like SelectionColor but drops only the border pen and brush.
		/// </summary>
		public Color SelectionBorderColor {
			get { return m_clrSelectionBorderColor;}
			set
			{
				m_clrSelectionBorderColor = value;
				DisposeSelectionBorderGDIResources ();
				Form frm = FindForm ();
				if(frm != null)
				{
					frm.Opacity = 0.99;
					Application.DoEvents ();
					frm.Opacity = 1;
					Application.DoEvents ();
				}
				Refresh ();
			}
		}

		public int SortColumn {
			get { return m_nCol;}
			set { m_nCol = value;}
		}

		/// <summary>
		/// Reads and writes the order on the current sorter, and the new order applies at the next
		/// sort. The cast throws if the sorter isn't a ListViewItemComparer.
		/// </summary>
		public SortOrder ColumnSorting {
			get { return ((ListViewItemComparer)ListViewItemSorter).m_soSOrtOrder;}
			set { ((ListViewItemComparer)ListViewItemSorter).m_soSOrtOrder = value;}
		}
		#endregion

		//initializes images to be drawn on items
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void InitImageLists()
		{
			// Does nothing; SearchPattern calls it before refilling.
			return ;
		}
		
		//Adding single path
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void PopulateList()
		{
			// A null SearchPattern lists every file, and subdirectories are not added. Names go in
			// column 0, so sorting on column 1 or 2 compares the "(Unknown)" text.
			foreach(FileInfo fiPP in m_dirInfo.GetFiles (m_SearchPattern ?? "*"))
			{
				Items.Add (new ListViewItem (new[]{fiPP.Name, "(Unknown)", "(Unknown)"}));
			}
		}
		[Description ("Specifies the base path the control looks at for folder listing.")]
		[DisplayName ("Base Path")]
		[Bindable (true)]
		[Category ("Behavior")]
		public string Path
		{
			get { return m_dirInfo == null ? null : m_dirInfo.FullName;}
			set
			{
				// A missing or null path throws PathNotFoundException before any items are
				// cleared. A path without a trailing "/" gets one, so "C:\docs" becomes
				// "C:\docs/".
				if(Directory.Exists (value) == false)
				{
					throw new PathNotFoundException ("The path [" + value + "] doesn't exist. Please check the value and try again.");
				}
				else
				{
					Items.Clear ();
					if(value.EndsWith ("/") == false)
						value += "/";
					m_dirInfo = new DirectoryInfo (value);
					BeginUpdate ();
					PopulateList ();
					EndUpdate ();
					Focus ();
				}
			}
		}

		//Wildcard string for adding specific file types
		public string SearchPattern {
			get { return m_SearchPattern;}
			set
			{
				// Before Path is set the pattern is only stored, and it takes effect on the next
				// Path assignment.
				m_SearchPattern = value;
				if(m_dirInfo != null)
				{
					BeginUpdate ();
					Items.Clear ();
					InitImageLists ();
					PopulateList ();
					EndUpdate ();
					Focus ();
				}
			}
		}

		private void DisposeSelectionBorderGDIResources ()
		{
			if(m_SelectedBorderPen != null)
			{
				m_SelectedBorderPen.Dispose ();
				m_SelectedBorderPen = null;
			}

			if(m_SelectedBorderBrush != null)
			{
				m_SelectedBorderBrush.Dispose ();
				m_SelectedBorderBrush = null;
			}
		}

		private void DisposeSelectionGDIResources ()
		{
			if(m_SelectionBrush != null)
			{
				m_SelectionBrush.Dispose ();
				m_SelectionBrush = null;
			}

			if(m_BackBrush != null)
			{
				m_BackBrush.Dispose ();
				m_BackBrush = null;
			}
		}

		protected override void Dispose (bool disposing)
		{
			// Cached brushes are released after the base control, whether or not disposing is
			// true.
			base.Dispose (disposing);
			DisposeSelectionGDIResources ();
			DisposeSelectionBorderGDIResources ();
		}
	}

	/// <summary>
	/// Orders ListViewItems by the text of subitem col with string.Compare, which follows the
	/// current culture.
	/// </summary>
	internal class ListViewItemComparer : IComparer
	{
		private int col;
		public SortOrder m_soSOrtOrder;

		//sorts the items of the control depending on the sort order
		[MethodImpl (MethodImplOptions.NoInlining)]
		public int Compare(object x, object y)
		{
			var xListItem = x as ListViewItem;
			var yListItem = y as ListViewItem;
			// Only Ascending gives ascending order. Descending and None both invert the result,
			// and the default constructor leaves m_soSOrtOrder at None. Example: "b" against "a"
			// gives 1 when ascending and -1 otherwise.
			if(m_soSOrtOrder == SortOrder.Ascending)
			{
				if(string.Compare (xListItem.SubItems [col].Text, yListItem.SubItems [col].Text) < 0)
					return -1;
				else if(string.Compare (xListItem.SubItems [col].Text, yListItem.SubItems [col].Text) == 0)
					return 0;
				else
					return 1;
			}
			else
			{
				if(string.Compare (xListItem.SubItems [col].Text, yListItem.SubItems [col].Text) < 0)
					return 1;
				else if(string.Compare (xListItem.SubItems [col].Text, yListItem.SubItems [col].Text) == 0)
					return 0;
				else
					return -1;
			}
		}

		//default constructor
		public ListViewItemComparer ()
		{
			col = 0;
		}
		//constructor with column number and sort order
		public ListViewItemComparer (int column, SortOrder soSOrtOrder)
		{
			col = column;
			m_soSOrtOrder = soSOrtOrder;
		}
	}
}
