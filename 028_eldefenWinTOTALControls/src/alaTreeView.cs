/*
 * Owner-draws the tree so that this control paints only the selected node, using separate back,
 * fore and border colours depending on whether the tree has focus. Every other node is left to the
 * default drawing. Label editing is allowed only after a click on the node that is already
 * selected: the click sets a flag that OnBeforeLabelEdit checks and OnAfterLabelEdit clears. The
 * Up and Down keys move the selection through visible nodes using GetNextNode and GetPrevNode.
 * Drag-over tracks the node under the cursor and stamps a drag-expand timer.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace eldefen.WinTOTAL.Controls
{
	public class alaTreeView : TreeView
	{
		private const int WM_HSCROLL = 0x114;
		private const int WM_VSCROLL = 0x115;
		public const int TVIF_STATE = 0x8;
		public const int TVIS_STATEIMAGEMASK = 0xF000;
		public const int TV_FIRST = 0x1100;
		/// <summary>
		/// 0x1100 + 63 gives 0x113F, the Win32 tree-view message that sets item attributes.
		/// </summary>
		public const int TVM_SETITEM = TV_FIRST + 63;

	    /// <summary>
	    /// Field order and types follow the Win32 TVITEM structure so it can be marshalled
	    /// sequentially. CharSet.Auto picks the platform's string encoding for lpszText.
	    /// </summary>
	    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct TVITEM
		{
			public int mask;
			public IntPtr hItem;
			public int state;
			public int stateMask;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpszText;
			public int cchTextMax;
			public int iImage;
			public int iSelectedImage;
			public int cChildren;
			public IntPtr lParam;
		}

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

		private Color		m_SelectedItemBackColor;
		private Color		m_SelectedItemForeColor;
		private Color		m_SelectedItemBorderColor;

		private Color		m_SelectedItemBackColorNonFocused;
		private Color		m_SelectedItemForeColorNonFocused;
		private Color		m_SelectedItemBorderColorNonFocused;

		/// <summary>
		/// The colour setters build these brushes and pens. Until a selected-item colour is set,
		/// its brush stays null, and FillRectangle throws on a null brush. Both the focused and
		/// non-focused colours therefore need setting before a selected node is drawn.
		/// </summary>
		private Brush		m_brushSelectedItemBackColor;
		private Brush		m_brushSelectedItemForeColor;
		private Pen			m_penSelectedItemBorder;

		private Brush		m_brushSelectedItemBackColorNonFocused;
		private Brush		m_brushSelectedItemForeColorNonFocused;
		private Pen			m_penSelectedItemBorderNonFocused;

		/// <summary>
		/// This brush is painted behind the selected node when its state is not exactly Selected.
		/// The BackColor setter sets it, and each OnPaint rebuilds it.
		/// </summary>
		private Brush		m_brushBackColor;
		private Brush		m_brushForeColor;
		/// <summary>
		/// This flag is set only when a click on the already-selected node starts an edit. While it
		/// is false, every label edit is cancelled before it begins. While it is true, the selected
		/// node is drawn as an edit box.
		/// </summary>
		private bool		m_bInLabelEdit;
		private TreeNode	m_LastDragNode;

		/// <summary>
		/// Its Tag holds the time a drag first reached a new node. OnDragOver stamps it only while
		/// Tag is null.
		/// </summary>
		private System.Windows.Forms.Timer tmrDragExpand;
		private bool		m_bAllowFolderEdit;
		private bool		m_bAutoRefreshTree;

		public alaTreeView()
		{
			//Must do this to get drawnode to work!
			DrawMode = TreeViewDrawMode.OwnerDrawAll;
		}


		#region properties

		[ Category ( "Appearance"), DisplayName ( "SelectedItemBackColor" ), Description ( "Specifies the back color for selected nodes." ), Bindable ( true ) ]
		public Color SelectedItemBackColor 
		{
			get { return ( this.m_SelectedItemBackColor ); } 
			set 
			{ 
				this.m_SelectedItemBackColor = value;
				this.m_brushSelectedItemBackColor = new SolidBrush ( value );
			} 
		}

		[ Category ( "Appearance"), DisplayName ( "SelectedItemForeColor" ), Description ( "Specifies the fore color for selected nodes." ), Bindable ( true ) ]
		public Color SelectedItemForeColor 
		{
			get { return ( this.m_SelectedItemForeColor ); } 
			set 
			{ 
				this.m_SelectedItemForeColor = value;
				this.m_brushSelectedItemForeColor = new SolidBrush ( value );
			}
		}

		[ Category ( "Appearance"), DisplayName ( "SelectedItemBorderColor" ), Description ( "Specifies the border color for selected nodes.  Use color.Transparent if you do not want a border." ), Bindable ( true ) ]
		public Color SelectedItemBorderColor 
		{
			get { return ( this.m_SelectedItemBorderColor ); } 
			set 
			{ 
				this.m_SelectedItemBorderColor = value;
				// Once this is set the pen is never null, so a border is always drawn. Transparent
				// makes that border invisible.
				this.m_penSelectedItemBorder = new Pen ( value );
			}
		}

		[ Category ( "Appearance"), DisplayName ( "SelectedItemBackColorNonFocused" ), Description ( "Specifies the back color for selected nodes when the control does not have focus." ), Bindable ( true ) ]
		public Color SelectedItemBackColorNonFocused 
		{
			get { return ( this.m_SelectedItemBackColorNonFocused ); } 
			set 
			{ 
				this.m_SelectedItemBackColorNonFocused = value;
				this.m_brushSelectedItemBackColorNonFocused = new SolidBrush ( value );
			} 
		}

		[ Category ( "Appearance"), DisplayName ( "SelectedItemForeColorNonFocused" ), Description ( "Specifies the fore color for selected nodes when the control does not have focus." ), Bindable ( true ) ]
		public Color SelectedItemForeColorNonFocused 
		{
			get { return ( this.m_SelectedItemForeColorNonFocused ); } 
			set 
			{ 
				this.m_SelectedItemForeColorNonFocused = value;
				this.m_brushSelectedItemForeColorNonFocused = new SolidBrush ( value );
			}
		}

		[ Category ( "Appearance"), DisplayName ( "SelectedItemBorderColorNonFocused" ), Description ( "Specifies the border color for selected nodes when the control does not have focus.  Use color.Transparent if you do not want a border." ), Bindable ( true ) ]
		public Color SelectedItemBorderColorNonFocused 
		{
			get { return ( this.m_SelectedItemBorderColorNonFocused ); } 
			set 
			{ 
				this.m_SelectedItemBorderColorNonFocused = value;
				this.m_penSelectedItemBorderNonFocused = new Pen ( value );
			}
		}

		[Category("Behavior"), DisplayName("AllowFolderEdit"), Description("Determine whether you want the user to be able to edit the Folders with a slow double click."), Bindable ( true ) ]
		public bool AllowFolderEdit 
		{
			get { return ( this.m_bAllowFolderEdit ); } 
			set 
			{ 
				this.m_bAllowFolderEdit = value;
			}
		}

		/// <summary>
		/// Shows the plus/minus buttons of nodes that have children (TreeView.ShowPlusMinus).
		/// </summary>
		[Category("Behavior"), DisplayName("ShowPlusMinusButton"), Description("Show the plus/minus buttons of nodes with children."), Bindable ( true ) ]
		public bool ShowPlusMinusButton
		{
			get { return this.ShowPlusMinus; }
			set { this.ShowPlusMinus = value; }
		}

		/// <summary>
		/// Repaints the whole tree after a node is expanded or collapsed, so the owner-drawn nodes
		/// that moved are drawn again.
		/// </summary>
		[Category("Behavior"), DisplayName("AutoRefreshTree"), Description("Repaint the tree after a node is expanded or collapsed."), Bindable ( true ) ]
		public bool AutoRefreshTree
		{
			get { return this.m_bAutoRefreshTree; }
			set { this.m_bAutoRefreshTree = value; }
		}

		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; this.m_brushBackColor = new SolidBrush ( value ); }
		}

		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; this.m_brushForeColor = new SolidBrush ( value ); }
		}

		#endregion

		#region events

		protected override void OnAfterExpand ( TreeViewEventArgs e )
		{
			base.OnAfterExpand ( e );
			if ( this.m_bAutoRefreshTree )
				this.Invalidate();
		}

		protected override void OnAfterCollapse ( TreeViewEventArgs e )
		{
			base.OnAfterCollapse ( e );
			if ( this.m_bAutoRefreshTree )
				this.Invalidate();
		}

		protected override void OnAfterLabelEdit ( NodeLabelEditEventArgs e )
		{
			base.OnAfterLabelEdit ( e );

			// Blocks the UI thread for 100 ms before clearing the flag. After that, edits are
			// cancelled again until the next click on the selected node.
			System.Threading.Thread.Sleep ( 100 );

			this.m_bInLabelEdit = false;
		}

		protected override void OnBeforeLabelEdit ( NodeLabelEditEventArgs e )
		{
			if ( !this.m_bInLabelEdit )
			{
				// Edits started any other way, such as by a key or by code calling BeginEdit, are
				// cancelled here because the flag is false.
				e.CancelEdit = true;
			}

			base.OnBeforeLabelEdit ( e );
		}

		protected override void OnNodeMouseClick ( TreeNodeMouseClickEventArgs e )
		{
			// Clicks on a node that is not yet selected, and any click while folder editing is
			// off, return before the base call. NodeMouseClick subscribers therefore see only
			// clicks that start an edit.
			if ( this.SelectedNode != e.Node )
				return;

			if ( !this.m_bAllowFolderEdit )
				return;

			System.Threading.Thread.Sleep ( 2000 );		// simulate double-click with labeledit
			// The UI thread has just been blocked for two seconds. The flag must be set before
			// BeginEdit so that OnBeforeLabelEdit lets the edit through.
			this.m_bInLabelEdit = true;
			this.SelectedNode.BeginEdit();

			base.OnNodeMouseClick ( e );
		}

		protected override void OnPaint ( PaintEventArgs e )
		{
			// Transparent skips the fill. The brush is rebuilt on each paint from the current
			// BackColor. Under Mono the tree has drawn its nodes before OnPaint, and the fill would
			// cover them.
			if ( this.BackColor != Color.Transparent && Type.GetType ( "Mono.Runtime" ) == null )
			{
				this.m_brushBackColor = new SolidBrush ( this.BackColor );

				e.Graphics.FillRectangle ( this.m_brushBackColor, new Rectangle ( 0, 0, this.Width, this.Height ) );
			}


			base.OnPaint ( e );
		}

		protected override void OnDrawNode ( DrawTreeNodeEventArgs e )
		{
			base.OnDrawNode ( e );

			//	OnPaint gets called A LOT after odd events like anything you do in the properties window or even
			//	if you click on the control.  That would cause all nodes to get redrawn which is not good for performance.
			//	We only need to draw the selected nodes via OnDrawNode; the others are drawn by the tree itself.
			if ( e.Node != null )
				if ( e.Node != this.SelectedNode )
				{
					// Returning here with DrawDefault lets the tree draw every node except the
					// selected one.
					e.DrawDefault = true;
					return;
				}


			// Text is not wrapped, is centred vertically and is aligned left. With
			// HotkeyPrefix.Show, an ampersand in a node's text underlines the next character
			// instead of being printed.
			StringFormat oFormat = new StringFormat();
			oFormat.FormatFlags = StringFormatFlags.NoWrap;
			oFormat.LineAlignment = StringAlignment.Center;
			oFormat.Alignment = StringAlignment.Near;

			oFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

			Brush brushColorSelItem;
			Brush brushForeColorSelItem;
			Pen penSelectedItemBorder;
			Rectangle rectClear = new Rectangle ( e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - e.Bounds.Left, e.Bounds.Bottom - e.Bounds.Top );

			// When the tree has focus, the focused colour set is used; otherwise the non-focused
			// set is used, and this choice also applies to the text drawn below.
			if ( this.Focused )
			{
				brushColorSelItem = this.m_brushSelectedItemBackColor;
				brushForeColorSelItem = this.m_brushSelectedItemForeColor;
				penSelectedItemBorder = this.m_penSelectedItemBorder;
			}
			else
			{
				brushColorSelItem = this.m_brushSelectedItemBackColorNonFocused;
				brushForeColorSelItem = this.m_brushSelectedItemForeColorNonFocused;
				penSelectedItemBorder = this.m_penSelectedItemBorderNonFocused;
			}


			// The state must equal Selected exactly. A state that carries other flags as well,
			// such as Selected together with Focused, gets the plain back-colour fill, although
			// the text still uses the selected fore colour.
			if ( e.State == TreeNodeStates.Selected )
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				e.Graphics.FillRectangle ( brushColorSelItem, rectClear );
				// A border is drawn only once a border colour has been set. It is one pixel
				// smaller than the bounds so it stays inside them.
				if ( penSelectedItemBorder != null )
					e.Graphics.DrawRectangle ( penSelectedItemBorder, new Rectangle ( e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - e.Bounds.Left - 1, e.Bounds.Bottom - e.Bounds.Top - 1 ) );

			}
			else
				e.Graphics.FillRectangle ( this.m_brushBackColor, rectClear );


			//	Draw the image first, then the text so the text is always on top.
			//	Pad the image drawing by one on the left so the image and the text don't overlap.
			if ( this.ImageList != null )
			{
				// The image sits to the left of the node's bounds. For example, with 16-pixel
				// images and a node starting at x=40, the image is drawn at x=22. A negative index
				// draws no image.
				if ( e.Node.ImageIndex >= 0 )
					e.Graphics.DrawImage ( this.ImageList.Images [ e.Node.ImageIndex ], e.Node.Bounds.Left - this.ImageList.ImageSize.Width - 2, e.Node.Bounds.Top );
			}

			if ( this.Enabled )
			{
				// While editing, the node becomes a light grey box with its text and a two-pixel
				// dark grey border.
				if ( this.m_bInLabelEdit )
				{
					e.Graphics.FillRectangle ( new Pen ( Color.FromArgb ( 200, 200, 200 ), 1 ).Brush, e.Bounds );
					e.Graphics.DrawString ( e.Node.Text, e.Node.NodeFont ?? this.Font, new Pen ( brushForeColorSelItem, 1 ).Brush, new RectangleF ( e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - e.Bounds.Left, e.Bounds.Bottom - e.Bounds.Top ), oFormat );
					e.Graphics.DrawRectangle ( new Pen ( Color.FromArgb ( 100, 100, 100 ), 2 ), e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - e.Bounds.Left - 1, e.Bounds.Bottom - e.Bounds.Top - 1 );
				}
				else
				{
					e.Graphics.DrawString ( e.Node.Text, e.Node.NodeFont ?? this.Font, new Pen ( brushForeColorSelItem, 1 ).Brush, new RectangleF ( e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - e.Bounds.Left, e.Bounds.Bottom - e.Bounds.Top ), oFormat );
				}
			}
			else
			{
				// A disabled tree writes the selected node's text in dark grey.
				e.Graphics.DrawString ( e.Node.Text, e.Node.NodeFont ?? this.Font, new Pen ( Color.FromArgb ( 100, 100, 100 ), 1 ).Brush, new RectangleF ( e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - e.Bounds.Left, e.Bounds.Bottom - e.Bounds.Top ), oFormat );
			}
		}

		protected override void OnBeforeSelect ( TreeViewCancelEventArgs e )
		{
			base.OnBeforeSelect ( e );

			if ( this.ShowNodeToolTips )
			{
				if ( e.Node != null )
				{
					// The node's own text becomes its tooltip, so hovering over a cut-off label
					// shows it in full.
					e.Node.ToolTipText = e.Node.Text;
				}
			}
		}

		protected override void OnKeyDown ( KeyEventArgs e )
		{
			base.OnKeyDown ( e );

			// This runs after the base handling. The selection moves only when a neighbour exists,
			// so at either end of the visible list it stays where it is.
			if ( e.KeyData == Keys.Down )
			{
				TreeNode oNode = this.SelectedNode;
				TreeNode oNextNode = this.GetNextNode ( oNode );

				if ( oNextNode != null )
					this.SelectedNode = oNextNode;
			}
			else if ( e.KeyData == Keys.Up )
			{
				TreeNode oNode = this.SelectedNode;
				TreeNode oPrevNode = this.GetPrevNode ( oNode );

				if ( oPrevNode != null )
					this.SelectedNode = oPrevNode;
			}
		}

		protected override void OnDragOver ( DragEventArgs drgevent )
		{
			base.OnDragOver ( drgevent );

			DateTime dtNow = DateTime.Now;

			// Convert from screen to client co-ordinates
			Point pt = this.PointToClient ( new Point ( drgevent.X, drgevent.Y ) );

			// Get the node underneath the mouse.
			TreeNode currentNode = this.GetNodeAt(pt);

			// Mouse isn't over a node so nothing to do.
			if ( currentNode == null ) 
				return;

			// Still on same node as last time, don't do anything.
			if ( m_LastDragNode != null )
			{
				if ( currentNode.FullPath == m_LastDragNode.FullPath ) 
				{ 
					return;
				} 
			} 

			this.m_LastDragNode = null;

			//	process for drag expand of nodes
			if ( tmrDragExpand != null && tmrDragExpand.Tag == null )
			{
				// The timer is stopped and stamped with the current time only when it exists and
				// carries no earlier stamp.
				tmrDragExpand.Stop();
				tmrDragExpand.Tag = dtNow;
			}
		}

		#endregion events

		#region methods

		private TreeNode GetNextNode ( TreeNode oNode )
		{
			TreeNode oRetNode;

			if ( oNode == null )
				return ( null );

			// Walks the visible nodes in display order. An expanded node with children goes to its
			// first child; otherwise it goes to its next sibling; otherwise it goes to the next
			// sibling of the nearest ancestor that has one. For example, from the last child of A,
			// where A is followed by B, the result is B. Past the last visible node the result is
			// null.
			if ( oNode.Nodes.Count > 0 && oNode.IsExpanded )
			{
				oRetNode = oNode.FirstNode;
			}
			else if ( oNode.NextNode != null )
				oRetNode = oNode.NextNode;
			else
			{
				// travels up hierarchy to find next node if one exists.
				TreeNode oPrevNode = oNode.Parent;
				oRetNode = null;
				while ( oPrevNode != null )
				{
					if ( oPrevNode.NextNode != null )
					{
						oRetNode = oPrevNode.NextNode;
						break;
					}
					oPrevNode = oPrevNode.Parent;
				}
			}

			return ( oRetNode );
		}

		private TreeNode GetPrevNode ( TreeNode oNode )
		{
			TreeNode oRetNode;

			if ( oNode == null )
				return ( null );

			if ( oNode.PrevNode != null )
			{
				// An expanded previous sibling yields its last direct child. Deeper expanded
				// levels under that child are not entered.
				if ( oNode.PrevNode.IsExpanded )
					oRetNode = oNode.PrevNode.LastNode;
				else
					oRetNode = oNode.PrevNode;
			}
			else if ( oNode.Parent != null )
				oRetNode = oNode.Parent;
			else
			{
				// travels down hierarchy to find previous node if one exists.
				TreeNode oNextNode = oNode.NextNode;
				oRetNode = null;
				// This loop is reached only for a top-level node with no previous sibling. The
				// next sibling's PrevNode is this node itself, so the node is returned and the
				// selection does not move. A single top-level node gives null.
				while ( oNextNode != null )
				{
					if ( oNextNode.PrevNode != null )
					{
						oRetNode = oNextNode.PrevNode;
						break;
					}
					oNextNode = oNextNode.NextNode;
				}
			}

			return ( oRetNode );
		}

		#endregion methods

		#region event functions

		private void tmrDragExpand_Tick ( object sender, System.EventArgs e )
		{
		}
		#endregion event functions
	}
}
