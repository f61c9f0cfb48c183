/*
 * A tree of the folders under one base directory, drawn with custom colors. Setting Path checks
 * the directory and calls PopulateTree. PopulateTree adds a root node named after the directory
 * only when one of its files ends in "ppa", with one child per subdirectory. Expanding a node
 * rebuilds its children from disk through AddSubNode, which maps the node's tree path back to a
 * folder under Path. OnDrawNode paints nodes with brushes cached in fields, which are rebuilt
 * after the color setters dispose them.
 */
using System. Drawing ;
using System. Runtime. InteropServices ;
using System. Runtime. CompilerServices ;
using System. Windows. Forms ;
using System. ComponentModel ;
using System;
using System.Linq;
using System.Data;
using System.IO;
using eldefen.Common.Library;
using Microsoft.VisualBasic;

namespace eldefen.ui
{
	public partial class ShellTreeView : TreeView
	{
		private Color m_clrSelectionColor = Color.FromKnownColor (KnownColor.HotTrack);
		private Color m_clrSelectionBorderColor = Color.FromArgb (255, 0, 0, 255);
		private Brush m_SelectionBrush = null;
		private Brush m_BackBrush = null;
		private Pen m_SelectedBorderPen = null;
		private Brush m_SelectedBorderBrush = null;
		/// <summary>
		/// Base directory. Its Name is the root node's text, which AddSubNode strips from each node
		/// path.
		/// </summary>
		protected DirectoryInfo m_dirInfo;
		
		public ShellTreeView ()
		{
			BeforeExpand += ShellTreeView_BeforeExpand;
			// With OwnerDrawText the control calls OnDrawNode for each node's text, and the
			// override below paints it.
			DrawMode = TreeViewDrawMode.OwnerDrawText;
			DoubleBuffered = true;
		}

		/// <summary>
		/// AddSubNode clears the empty node added here and lists the folder's subdirectories, so
		/// the children come from the disk as it is at expand time.
		/// </summary>
		private void ShellTreeView_BeforeExpand (object sender, TreeViewCancelEventArgs e)
		{
			e.Node.Nodes.Clear ();
			e.Node.Nodes.Add ("");
			AddSubNode (e.Node, true);
		}


		/// <summary>
		/// Drops the cached selection and back brushes so OnDrawNode rebuilds them, changes the
		/// owning form's Opacity with DoEvents in between, then refreshes. The second DoEvents runs
		/// even when there is no form.
		/// </summary>
		public Color SelectionColor {
			get { return m_clrSelectionColor;}
			set
			{
				m_clrSelectionColor = value;
				DisposeSelectionGDIResources ();
				var frm = FindForm ();
				if(frm != null)
				{
					frm.Opacity = 0.99;
					Application.DoEvents ();
					frm.Opacity = 1;
				}
				Application.DoEvents ();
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
				var frm = FindForm ();
				if(frm != null)
				{
					frm.Opacity = 0.99;
					Application.DoEvents ();
					frm.Opacity = 1;
				}
				Application.DoEvents ();
				Refresh ();
			}
		}

		protected override void OnDrawNode (DrawTreeNodeEventArgs e)
		{
			base.OnDrawNode (e);

			// States are compared for equality, so a node with any extra flag, such as Hot, takes
			// the last branch.
			if(e.State == (TreeNodeStates.Focused | TreeNodeStates.Selected))
			{
				if(m_SelectionBrush == null)
					m_SelectionBrush = new SolidBrush (m_clrSelectionColor);
			
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);

				if(m_SelectedBorderBrush == null)
					m_SelectedBorderBrush = new SolidBrush (m_clrSelectionBorderColor);

				//use custom brush for drawing selection
				e.Graphics.FillRectangle (m_SelectionBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				if(e.Node.IsSelected && Focused)
					e.Graphics.FillRectangle (m_SelectedBorderBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);

				//use custom brush for drawing node text in selected node when TreeView is focused
				//draw the background - this time 1 pixel smaller
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
				//draw the node image
				if(ImageList != null && e.Node.ImageIndex < ImageList.Images.Count)
					e.Graphics.DrawImage (ImageList.Images [e.Node.ImageIndex], e.Bounds.Left + (int)e.Graphics.MeasureString (e.Node.Text, Font).Width, e.Bounds.Top);
				//draw the text
				e.Graphics.DrawString (e.Node.Text, Font, m_SelectionBrush, Convert.ToSingle (e.Bounds.Left), Convert.ToSingle (e.Bounds.Top));
			}
			else if(e.State == TreeNodeStates.Focused)
			{
				// If this branch creates m_SelectionBrush first, it holds SystemColors.HotTrack,
				// and the other branches keep using it until SelectionColor is set.
				if(m_SelectionBrush == null)
					m_SelectionBrush = new SolidBrush (SystemColors.HotTrack);
			
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);

				//draw the default selection colors for other selected items which are not focused
				e.Graphics.FillRectangle (m_SelectionBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
				// The node image is drawn right of the text, offset by the text's measured width;
				// an ImageIndex at or past the image count skips it.
				if(ImageList != null && e.Node.ImageIndex < ImageList.Images.Count)
					e.Graphics.DrawImage (ImageList.Images [e.Node.ImageIndex], e.Bounds.Left + (int)e.Graphics.MeasureString (e.Node.Text, Font).Width, e.Bounds.Top);
				e.Graphics.DrawString (e.Node.Text, Font, new SolidBrush (ForeColor), Convert.ToSingle (e.Bounds.Left), Convert.ToSingle (e.Bounds.Top));
			}
			else if(e.State == TreeNodeStates.Selected)
			{
				if(m_SelectionBrush == null)
					m_SelectionBrush = new SolidBrush (m_clrSelectionColor);
			
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);

				//draw the default selection colors for other selected items which are not focused
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				e.Graphics.DrawString (e.Node.Text, Font, new SolidBrush (ForeColor), Convert.ToSingle (e.Bounds.Left), Convert.ToSingle (e.Bounds.Top));
				//draw the node image if there's any
				if(ImageList != null && e.Node.ImageIndex < ImageList.Images.Count)
					e.Graphics.DrawImage (ImageList.Images [e.Node.ImageIndex], e.Bounds.Left + (int)e.Graphics.MeasureString (e.Node.Text, Font).Width, e.Bounds.Top);
			}
			else
			{
				if(m_BackBrush == null)
					m_BackBrush = new SolidBrush (BackColor);

				//draw the default selection colors for other selected items which are not focused
				e.Graphics.FillRectangle (m_BackBrush, e.Bounds.Left - 1, e.Bounds.Top - 1, e.Bounds.Width + 2, e.Bounds.Height + 2);
				e.Graphics.DrawString (e.Node.Text, Font, new SolidBrush (ForeColor), Convert.ToSingle (e.Bounds.Left), Convert.ToSingle (e.Bounds.Top));
				//draw the node image if there's any
				if(ImageList != null && e.Node.ImageIndex < ImageList.Images.Count)
					e.Graphics.DrawImage (ImageList.Images [e.Node.ImageIndex], e.Bounds.Left + (int)e.Graphics.MeasureString (e.Node.Text, Font).Width, e.Bounds.Top);
			}
		}

		protected override void Dispose (bool disposing)
		{
			// Cached brushes are released after the base control.
			base.Dispose (disposing);
			DisposeGDIReferences ();
		}

		//path to the folder the control is listing
		public ShellTreeView (string path) : this ()
		{
			this.Path = path;
		}

		//Adds directories for first level
		protected void PopulateTree()
		{
			var ndRoot = default (TreeNode);
			int i;
			int n;
			FileInfo [] fiPPs;
			
			// A directory with no files gets no root, even if it has subfolders.
			fiPPs = m_dirInfo.GetFiles ();
			if(fiPPs.Length == 0)
				return;
			BeginUpdate ();
			n = -1;
			// n ends as the index of the last file whose name ends in "ppa", compared ordinally
			// and case-sensitively; only whether it is -1 matters below.
			for(i = 0; i <= fiPPs.Length - 1; i++)
			{
				if(fiPPs [i].Name.EndsWith ("ppa", StringComparison.Ordinal))
				{
					n = i;
				}
			}
			if(n != -1)
			{
				ndRoot = Nodes.Add (m_dirInfo.Name);
			}
			// ndRoot is set exactly when n isn't -1, so both tests agree. The root's children are
			// the base directory's immediate subfolders.
			if(ndRoot != null || n != -1)
			{
				ndRoot.Nodes.AddRange (m_dirInfo.GetDirectories ().Select (di => CreateNode (di)).ToArray ());
			}
			EndUpdate ();
		}
		//Makes the node of one folder; its subfolders are added by AddSubNode
		private TreeNode CreateNode(DirectoryInfo di)
		{
			// The Tag holds the folder's full path; AddSubNode rebuilds the path from the node's
			// FullPath instead.
			return new TreeNode (di.Name) { Tag = di.FullName };
		}
		//Adds the subdirectories of a node
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void AddSubNode(TreeNode tnParent, bool bAddSubNodes)
		{
			// Example with Path "C:\data\", root text "data" and separator "\": node path
			// "data\a\b" loses "data" and the leading separator, which gives "C:\data\a\b". For
			// the root itself the remainder is empty, so di is the base directory.
			var di = new DirectoryInfo (Path + tnParent.FullPath.Substring (m_dirInfo.Name.Length).TrimStart (PathSeparator.ToCharArray ()));
			// With bAddSubNodes false nothing changes.
			if(bAddSubNodes == true)
			{
				tnParent.Nodes.Clear ();
				tnParent.Nodes.AddRange (di.GetDirectories ().Select (e => CreateNode (e)).ToArray ());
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
				// A missing or null path throws PathNotFoundException. Otherwise a trailing "/" is
				// added before the tree is filled.
				if(Directory.Exists (value) == false)
				{
					throw new PathNotFoundException ("The path [" + value + "] doesn't exist. Please check the value and try again.");
				}
				else
				{
					if(value.EndsWith ("/") == false)
						value += "/";
					m_dirInfo = new DirectoryInfo (value);
					BeginUpdate ();
					PopulateTree ();
					EndUpdate ();
					Focus ();
				}
			}
		}

		/// <summary>
		/// Releases both cached brush sets; Dispose calls it.
		/// </summary>
		private void DisposeGDIReferences ()
		{
			DisposeSelectionGDIResources ();
			DisposeSelectionBorderGDIResources ();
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
	}
}
