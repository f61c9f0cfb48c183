// Stand-in for DevComponents.DotNetBar.eButtonStyle (commercial, not served): how a ButtonItem shows image and text.
namespace DevComponents.DotNetBar
{
    public enum eButtonStyle
    {
        Default,
        ImageAndText
    }
}
