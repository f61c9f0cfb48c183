/*
 * User control that lists review findings as rows of a column tree, one top-level node per finding
 * with a type icon and the finding kept in the node's Tag. LoadReviewErrors replaces all rows at
 * once. The tree's double-click, selection and mouse-down events are turned into three events that
 * hand the tagged finding to subscribers, the last one only when the press falls inside the
 * configured comments cell. The comments column can be hidden by shrinking it to zero width, and
 * node selection is switched off at construction.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using eldefen.Appraisal.Reviewer;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using Mercury.Library;

namespace Mercury.Review
{
    public partial class ReviewResultsTree : UserControl
	{
		#region Fields
		/// <summary>
		/// Mirrors the tree's MultiSelect and SelectionBox settings; the NodesSelectable setter
		/// keeps all three in step.
		/// </summary>
		private bool    m_bNodesSelectable      = false;
		/// <summary>
		/// Cell index of the comments column; the tree has image, rule description and comments
		/// columns, in that order.
		/// </summary>
		private int      m_nCommentsColumnIndex   = 2;

		private System.Drawing.Image m_ruleImageError        = null;
		private System.Drawing.Image m_ruleImageWarning      = null;
		private System.Drawing.Image m_ruleImageFatal        = null;
		private System.Drawing.Image m_ruleImageInformation  = null;
		private System.Drawing.Image m_ruleImageAddNotes     = null;
		private System.Drawing.Image m_ruleImageEditNotes    = null;
		/// <summary>
		/// Backs CommentsColumnVisible; starts true to match the column's designer width of 200.
		/// </summary>
		private bool m_bShowCommentsCol = true;

		/// <summary>
		/// Each event carries the finding taken from the clicked or selected node's Tag; a node
		/// whose Tag is not a ReviewError raises nothing.
		/// </summary>
		public event EventHandler<ReviewErrorEventArgs> ReviewErrorDoubleClicked;
		public event EventHandler<ReviewErrorEventArgs> ReviewErrorSelected;
		public event EventHandler<ReviewErrorEventArgs> ReviewErrorCommentsClicked;

		private System.ComponentModel.IContainer components = null;
		private DevComponents.AdvTree.ColumnHeader colImage;
		private DevComponents.AdvTree.AdvTree treeReviewResults;
		private DevComponents.AdvTree.ColumnHeader colRuleDescription;
		private DevComponents.AdvTree.ColumnHeader colComments;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle normalStyle;
		private DevComponents.DotNetBar.ElementStyle ruleDescriptionStyle;
		private DevComponents.DotNetBar.ElementStyle commentsStyle;
		#endregion Fields

		#region Properties
		[DefaultValue(false)]
		public bool NodesSelectable
		{
			get { return this.m_bNodesSelectable; }
			set 
			{
				this.m_bNodesSelectable = value;
				this.treeReviewResults.MultiSelect  = value;
				this.treeReviewResults.SelectionBox = value;
			}
		}

		[DefaultValue(true)]
		public bool CommentsColumnVisible
		{
			get { return m_bShowCommentsCol; }
			set 
			{
				m_bShowCommentsCol = value;
				if (m_bShowCommentsCol)
				{
					// Hiding sets the width to zero instead of removing the column, so the tree's
					// column list stays the same.
					this.colComments.Width.Absolute = 200;
				}
				else
				{
					this.colComments.Width.Absolute = 0;
				}

			}
		}
		#endregion Properties

		#region Event Handlers
		///=======================================================
		///=======================================================
		public ReviewResultsTree()
		///=======================================================
		///=======================================================
		{
			// This call is required by the Windows.Forms Designer
			InitializeComponent();

			// setup images for the treeview
			InitializeImages();

			// Initialize the colors for the treeview
			InitTreeColorTable();

			// Load the selectable nodes (by default, the treeview is not select-able)
			NodesSelectable = false;
		}
		#endregion Event Handlers

		#region Methods
		///=======================================================
		private void InitializeImages()
		///=======================================================
		{
			// A fresh ImageList is created, and each image is added under the key that
			// AddReviewError later names in ImageKey.
			treeReviewResults.ImageList = new ImageList();

			// Create images
			m_ruleImageError = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleError.gif");
			treeReviewResults.ImageList.Images.Add("RuleError.gif", m_ruleImageError);

			m_ruleImageWarning = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleWarning.gif");
			treeReviewResults.ImageList.Images.Add("RuleWarning.gif", m_ruleImageWarning);

			m_ruleImageFatal = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleFatal.gif");
			treeReviewResults.ImageList.Images.Add("RuleFatal.gif", m_ruleImageFatal);

			m_ruleImageInformation = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.RuleInformation.gif");
			treeReviewResults.ImageList.Images.Add("RuleInformation.gif", m_ruleImageInformation);

			m_ruleImageAddNotes = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.AddNotes.gif");
			treeReviewResults.ImageList.Images.Add("AddNotes.bmp", m_ruleImageAddNotes);

			m_ruleImageEditNotes = ImageUtility.GetEmbeddedImage("Mercury.Review.Images.EditNotes.gif");
			treeReviewResults.ImageList.Images.Add("EditNotes.bmp", m_ruleImageEditNotes);
		}

		///=======================================================
		private void AddReviewError(ReviewError reviewError)
		///=======================================================
		{
			// Create a new tree node based off this rule error
			Node treeNode = new Node();
			// Four cells are added: an empty one, then rule id, result and comments; the Tag keeps
			// the finding so the event handlers can recover it from the node.
			treeNode.Cells.Add(new Cell(""));
			treeNode.Cells.Add(new Cell(reviewError.RuleID));
			treeNode.Cells.Add(new Cell(reviewError.Result));
			treeNode.Cells.Add(new Cell(reviewError.Comments));
			treeNode.Tag = reviewError;

			// Set the icon for the node based off the error type
			switch (reviewError.ErrorType)
			{
			    case ReviewErrorType.ERROR:
			        treeNode.ImageKey = "RuleError.gif";
			        break;

			    case ReviewErrorType.WARNING:
			        treeNode.ImageKey = "RuleWarning.gif";
			        break;

			    case ReviewErrorType.BLIND_ERROR:
			    case ReviewErrorType.INFORMATION:
			        treeNode.ImageKey = "RuleInformation.gif";
			        break;

			    case ReviewErrorType.FATAL:
			    case ReviewErrorType.DOCUMENT:
			        treeNode.ImageKey = "RuleFatal.gif";
			        break;

			    default:
			        Debug.Assert(false);
			        break;
			}

			// Append the node to the tree
			treeReviewResults.Nodes.Add(treeNode);
		}

		///=============================================================
		public void InitTreeColorTable()
		///=============================================================
		{
		}

		///=============================================================
		protected virtual void OnReviewErrorDoubleClicked(ReviewErrorEventArgs e)
		///=============================================================
		{
			// Copied to a local first, so a handler removed between the null check and the call
			// cannot leave a null delegate to invoke.
			EventHandler<ReviewErrorEventArgs> handler = this.ReviewErrorDoubleClicked;
			if (handler != null) { handler(this, e); }
		}

		///=============================================================
		protected virtual void OnReviewErrorSelected(ReviewErrorEventArgs e)
		///=============================================================
		{
			EventHandler<ReviewErrorEventArgs> handler = this.ReviewErrorSelected;
			if (handler != null) { handler(this, e); }
		}

		///=============================================================
		protected virtual void OnReviewErrorCommentsClicked(ReviewErrorEventArgs e)
		///=============================================================
		{
			EventHandler<ReviewErrorEventArgs> handler = this.ReviewErrorCommentsClicked;
			if (handler != null) { handler(this, e); }
		}

		///=============================================================
		public void LoadReviewErrors(System.Collections.Generic.List<ReviewError> reviewErrors)
		///=============================================================
		{
			// The tree is hidden while nodes are rebuilt and shown again in finally even if adding
			// fails. Old nodes are cleared first, so a failure partway, or a null list, leaves
			// only the nodes added before it; the exception is only written to debug output.
			treeReviewResults.Visible = false;
			try
			{
				treeReviewResults.Nodes.Clear();

				foreach(ReviewError reviewError in reviewErrors)
				{
				    this.AddReviewError(reviewError);
				}
			}
			catch (Exception ex)
			{
			   Debug.WriteLine(ex.Message);
			}
			finally
			{
				treeReviewResults.Visible = true;
			}
		}

		///=============================================================
		private void SelectReviewError(ReviewError reviewError)
		///=============================================================
		{
			// Null is skipped, so selecting a node whose Tag is not a ReviewError raises nothing.
			if (reviewError != null)
			{
				this.OnReviewErrorSelected(new ReviewErrorEventArgs(reviewError));
			}
		}

		///=============================================================
		protected override void Dispose(bool disposing)
		///=============================================================
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#endregion Methods

		#region Event Handling
		///=============================================================
		private void treeReviewResults_NodeMouseDown(object sender, TreeNodeMouseEventArgs e)
		///=============================================================
		{
			// The press counts as a comments click only when the node has a cell at
			// m_nCommentsColumnIndex and the pointer falls inside that cell's bounds; other
			// presses are ignored here.
			if (e.Node == null || e.Node.Cells.Count <= m_nCommentsColumnIndex)
			{
				return;
			}

			Cell cell        = e.Node.Cells[m_nCommentsColumnIndex];
			ReviewError reviewError = e.Node.Tag as ReviewError;
			if (reviewError != null && cell.Bounds.Contains(e.X, e.Y))
			{
				this.OnReviewErrorCommentsClicked(new ReviewErrorEventArgs(reviewError));
			}
		}

		///=============================================================
		private void treeReviewResults_BeforeCollapse(object sender, AdvTreeNodeCancelEventArgs e)
		///=============================================================
		{
			// Collapsing stays allowed; the nodes added by AddReviewError have no children.
			e.Cancel = false;
		}

		///=============================================================
		private void treeReviewResults_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		///=============================================================
		{
			// A double-click off any node, or on a node with no finding in its Tag, raises
			// nothing.
			ReviewError reviewError = e.Node != null ? e.Node.Tag as ReviewError : null;
			if (reviewError != null)
			{
				this.OnReviewErrorDoubleClicked(new ReviewErrorEventArgs(reviewError));
			}
		}

		///=============================================================
		private void treeReviewResults_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
		///=============================================================
		{
			if (e.Node == null)
			{
				return;
			}

			// Only level 0 nodes raise a selection, which covers every node AddReviewError
			// creates, since it adds them at the top level.
			switch (e.Node.Level)
			{
				case 0: this.SelectReviewError(e.Node.Tag as ReviewError);
						break;
				default: break;
			}
		}
		#endregion Event Handling

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeReviewResults = new DevComponents.AdvTree.AdvTree();
			this.colImage = new DevComponents.AdvTree.ColumnHeader();
			this.colRuleDescription = new DevComponents.AdvTree.ColumnHeader();
			this.colComments = new DevComponents.AdvTree.ColumnHeader();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.normalStyle = new DevComponents.DotNetBar.ElementStyle();
			this.ruleDescriptionStyle = new DevComponents.DotNetBar.ElementStyle();
			this.commentsStyle = new DevComponents.DotNetBar.ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.treeReviewResults)).BeginInit();
			this.SuspendLayout();
			//
			// treeReviewResults
			//
			this.treeReviewResults.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.treeReviewResults.AllowDrop = true;
			this.treeReviewResults.BackColor = System.Drawing.SystemColors.Window;
			//
			// 
			// 
			this.treeReviewResults.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			this.treeReviewResults.BackgroundStyle.BorderBottomWidth = 1;
			this.treeReviewResults.BackgroundStyle.BorderLeftWidth = 1;
			this.treeReviewResults.BackgroundStyle.BorderRightWidth = 1;
			this.treeReviewResults.BackgroundStyle.BorderTopWidth = 1;
			this.treeReviewResults.BackgroundStyle.Class = "TreeBorderKey";
			this.treeReviewResults.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.treeReviewResults.CellEdit = true;
			this.treeReviewResults.Columns.Add(this.colImage);
			this.treeReviewResults.Columns.Add(this.colRuleDescription);
			this.treeReviewResults.Columns.Add(this.colComments);
			this.treeReviewResults.ContainerControlProcessDialogKey = true;
			this.treeReviewResults.Cursor = System.Windows.Forms.Cursors.Default;
			this.treeReviewResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeReviewResults.DragDropEnabled = false;
			this.treeReviewResults.ExpandWidth = 0;
			this.treeReviewResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeReviewResults.ForeColor = System.Drawing.SystemColors.WindowText;
			this.treeReviewResults.FullRowSelect = true;
			this.treeReviewResults.GridRowLines = true;
			this.treeReviewResults.ItemHeight = 111;
			this.treeReviewResults.Location = new System.Drawing.Point(0, 0);
			this.treeReviewResults.Name = "treeReviewResults";
			this.treeReviewResults.PathSeparator = ";";
			this.treeReviewResults.Styles.Add(this.normalStyle);
			this.treeReviewResults.Styles.Add(this.ruleDescriptionStyle);
			this.treeReviewResults.Styles.Add(this.commentsStyle);
			this.treeReviewResults.TabIndex = 5;
			this.treeReviewResults.Text = "advTree1";
			this.treeReviewResults.UseWaitCursor = true;
			this.treeReviewResults.BeforeCollapse += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.treeReviewResults_BeforeCollapse);
			this.treeReviewResults.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeReviewResults_NodeDoubleClick);
			this.treeReviewResults.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.treeReviewResults_AfterNodeSelect);
			this.treeReviewResults.NodeMouseDown += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeReviewResults_NodeMouseDown);
			//
			// colImage
			//
			this.colImage.Name = "colImage";
			this.colImage.SortingEnabled = true;
			this.colImage.StretchToFill = false;
			this.colImage.TextAlignment = DevComponents.AdvTree.eColumnTextAlignment.Center;
			this.colImage.Width.Absolute = 50;
			//
			// colRuleDescription
			//
			this.colRuleDescription.Name = "colRuleDescription";
			this.colRuleDescription.SortingEnabled = false;
			this.colRuleDescription.Text = "Rule Description";
			this.colRuleDescription.Width.Absolute = 250;
			//
			// colComments
			//
			this.colComments.Name = "colComments";
			this.colComments.SortingEnabled = false;
			this.colComments.Text = "Comments";
			this.colComments.Width.Absolute = 200;
			//
			// nodeConnector1
			//
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			//
			// normalStyle
			//
			this.normalStyle.BackColor = System.Drawing.SystemColors.Window;
			this.normalStyle.Description = "Normal";
			this.normalStyle.Name = "normalStyle";
			this.normalStyle.TextColor = System.Drawing.SystemColors.WindowText;
			//
			// ReviewTree
			//
			this.Controls.Add(this.treeReviewResults);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ReviewTree";
			this.Size = new System.Drawing.Size(716, 171);
			this.UseWaitCursor = true;
			((System.ComponentModel.ISupportInitialize)(this.treeReviewResults)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
