// Stand-in for DevComponents.AdvTree.AdvTree (commercial, not served): the advanced tree control; a TreeView does its job.
// Its nodes are Nodes whose cells are shown side by side in the node's text; the columns give the cells their widths.
// The AdvTree events are raised from the TreeView's own (select, double-click, mouse down, collapse).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class AdvTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { BeginUpdate(); }

        public void EndInit() { EndUpdate(); }

        public AdvTree()
        {
            BackgroundStyle = new ElementStyle();
            Columns = new List<ColumnHeader>();
            Styles = new List<ElementStyle>();
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public List<ColumnHeader> Columns { get; private set; }
        public List<ElementStyle> Styles { get; private set; }
        public bool MultiSelect { get; set; }
        public bool SelectionBox { get; set; }
        public bool CellEdit { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropEnabled { get; set; }
        public int ExpandWidth { get; set; }
        public bool GridRowLines { get; set; }

        public event AdvTreeNodeCancelEventHandler BeforeCollapse;
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        public event TreeNodeMouseEventHandler NodeMouseDown;
        public event AdvTreeNodeEventHandler AfterNodeSelect;

        /// <summary>The x of a column's left edge and its width (columns side by side from the left).</summary>
        internal Rectangle ColumnBounds(int nColumn, Rectangle rowBounds)
        {
            int x = 0;
            for (int i = 0; i < nColumn && i < Columns.Count; i++)
                x += Columns[i].Width.Absolute;
            int width = nColumn < Columns.Count ? Columns[nColumn].Width.Absolute : 0;
            return new Rectangle(x, rowBounds.Y, width, rowBounds.Height);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (BeforeCollapse != null && e.Node is Node)
            {
                AdvTreeNodeCancelEventArgs args = new AdvTreeNodeCancelEventArgs((Node)e.Node);
                BeforeCollapse(this, args);
                e.Cancel = args.Cancel;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterNodeSelect != null)
                AfterNodeSelect(this, new AdvTreeNodeEventArgs(e.Node as Node));
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            if (NodeDoubleClick != null)
                NodeDoubleClick(this, new TreeNodeMouseEventArgs(e.Node as Node, e.Button, e.Clicks, e.X, e.Y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Node node = GetNodeAt(e.X, e.Y) as Node;
            if (node != null && NodeMouseDown != null)
                NodeMouseDown(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
        }
    }
}
