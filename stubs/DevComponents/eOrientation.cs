// Stand-in for DevComponents.DotNetBar.eOrientation (commercial, not served): the direction a bar lays its items out.
namespace DevComponents.DotNetBar
{
    public enum eOrientation
    {
        Horizontal,
        Vertical
    }
}
