// Stand-in for DevComponents.DotNetBar.eBackgroundImageAlignment (commercial, not served): how a background image is placed.
namespace DevComponents.DotNetBar
{
    public enum eBackgroundImageAlignment
    {
        TopLeft,
        Tile
    }
}
