// Stand-in for DevComponents.DotNetBar.TabControlPanel (commercial, not served): the page a TabControl shows for its TabItem.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControlPanel : Panel
    {
        public TabItem TabItem { get; set; }
    }
}
