// Stand-in for DevComponents.DotNetBar.eBorderSide (commercial, not served): which sides get a border.
namespace DevComponents.DotNetBar
{
    [System.Flags]
    public enum eBorderSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        All = Left | Right | Top | Bottom
    }
}
