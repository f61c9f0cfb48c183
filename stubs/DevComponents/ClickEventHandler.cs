// Stand-in for DevComponents.DotNetBar.ClickEventHandler (commercial, not served).
namespace DevComponents.DotNetBar
{
    public delegate void ClickEventHandler(object sender, ClickEventArgs e);
}
