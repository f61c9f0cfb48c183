// Stand-in for DevComponents.DotNetBar.DocumentBaseContainer (commercial, not served): one part of a dock
// site's document layout.
namespace DevComponents.DotNetBar
{
    public abstract class DocumentBaseContainer
    {
    }
}
