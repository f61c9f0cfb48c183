// Stand-in for DevComponents.DotNetBar.GenericItemContainer (commercial, not served): the root item that holds
// a Bar's items.
namespace DevComponents.DotNetBar
{
    public class GenericItemContainer : BaseItem
    {
    }
}
