// Stand-in for DevComponents.DotNetBar.PopupOpenEventHandler (commercial, not served).
namespace DevComponents.DotNetBar
{
    public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
}
