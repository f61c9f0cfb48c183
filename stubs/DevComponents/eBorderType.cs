// Stand-in for DevComponents.DotNetBar.eBorderType (commercial, not served): border kinds drawn by PanelEx.
namespace DevComponents.DotNetBar
{
    public enum eBorderType
    {
        None,
        SingleLine,
        Etched,
        Raised,
        Sunken,
        Bump,
        DoubleLine
    }
}
