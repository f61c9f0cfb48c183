// Stand-in for DevComponents.AdvTree column headers, node connectors and tree events (commercial, not served).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public enum eColumnTextAlignment { Default, Left, Center, Right }

    public class ColumnWidth
    {
        public int Absolute { get; set; }
    }

    public class ColumnHeader
    {
        public ColumnHeader()
        {
            Width = new ColumnWidth();
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool SortingEnabled { get; set; }
        public bool StretchToFill { get; set; }
        public eColumnTextAlignment TextAlignment { get; set; }
        public ColumnWidth Width { get; private set; }
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }

    public class AdvTreeNodeEventArgs : System.EventArgs
    {
        public AdvTreeNodeEventArgs(Node node) { Node = node; }
        public Node Node { get; private set; }
    }

    public class AdvTreeNodeCancelEventArgs : CancelEventArgs
    {
        public AdvTreeNodeCancelEventArgs(Node node) { Node = node; }
        public Node Node { get; private set; }
    }

    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y) : base(button, clicks, x, y, 0)
        {
            Node = node;
        }

        public Node Node { get; private set; }
    }

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
}
