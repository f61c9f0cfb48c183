// Stand-in for DevComponents.DotNetBar.eDockSide (commercial, not served): the side a Bar docks to.
namespace DevComponents.DotNetBar
{
    public enum eDockSide
    {
        None,
        Document
    }
}
