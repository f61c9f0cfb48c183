// Stand-in for DevComponents.AdvTree.AdvTree (commercial, not served): the advanced tree control; a TreeView does its job.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class AdvTree : TreeView
    {
    }
}
