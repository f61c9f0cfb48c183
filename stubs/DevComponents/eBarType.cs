// Stand-in for DevComponents.DotNetBar.eBarType (commercial, not served): the kind of a Bar.
namespace DevComponents.DotNetBar
{
    public enum eBarType
    {
        Toolbar,
        MenuBar,
        StatusBar
    }
}
