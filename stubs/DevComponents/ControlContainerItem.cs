// Stand-in for DevComponents.DotNetBar.ControlContainerItem (commercial, not served): an item that puts a
// Windows Forms control on a bar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ControlContainerItem : BaseItem
    {
        public Control Control { get; set; }
    }
}
