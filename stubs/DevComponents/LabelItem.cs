// Stand-in for DevComponents.DotNetBar.LabelItem (commercial, not served): a text item of a bar; Bar lays it
// out and draws its Text like its other items, and a click on it does nothing.
namespace DevComponents.DotNetBar
{
    public class LabelItem : BaseItem
    {
    }
}
