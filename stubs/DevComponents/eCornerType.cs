// Stand-in for DevComponents.DotNetBar.eCornerType (commercial, not served): corner shapes.
namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded,
        Diagonal
    }
}
