// Stand-in for DevComponents.AdvTree.Node, Cell and their collection (commercial, not served): a tree node whose
// cells are shown side by side in its text.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class Node : TreeNode
    {
        public Node()
        {
            Cells = new CellCollection(this);
        }

        public CellCollection Cells { get; private set; }

        /// <summary>Shows the cells' texts side by side.</summary>
        internal void UpdateText()
        {
            Text = string.Join("    ", Cells.Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t)));
        }
    }

    public class Cell
    {
        public Cell(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        internal Node Parent { get; set; }

        /// <summary>Where the cell is drawn: its node's row, in the column of its index.</summary>
        public Rectangle Bounds
        {
            get
            {
                AdvTree tree = Parent == null ? null : Parent.TreeView as AdvTree;
                return tree == null ? Rectangle.Empty : tree.ColumnBounds(Parent.Cells.IndexOf(this), Parent.Bounds);
            }
        }
    }

    public class CellCollection : Collection<Cell>
    {
        private readonly Node m_node;

        internal CellCollection(Node node)
        {
            m_node = node;
        }

        protected override void InsertItem(int index, Cell item)
        {
            item.Parent = m_node;
            base.InsertItem(index, item);
            m_node.UpdateText();
        }
    }
}
