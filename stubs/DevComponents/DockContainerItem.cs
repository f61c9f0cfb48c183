// Stand-in for DevComponents.DotNetBar.DockContainerItem (commercial, not served): an item placed in a docked
// bar; the designer code lists ButtonItems among them, so ButtonItem derives from it here.
namespace DevComponents.DotNetBar
{
    public class DockContainerItem : BaseItem
    {
    }
}
