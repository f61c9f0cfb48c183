// Stand-in for DevComponents.DotNetBar.PopupAnimation (commercial, not served): how popups open.
namespace DevComponents.DotNetBar
{
    public enum PopupAnimation
    {
        SystemDefault,
        None
    }
}
