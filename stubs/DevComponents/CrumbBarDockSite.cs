// Stand-in for the DevComponents.DotNetBar crumb bar's dock site (commercial, not served): callers only test
// whether an item's site is one.
namespace DevComponents.DotNetBar
{
    public class CrumbBarDockSite : DockSite
    {
    }
}
