// Stand-in for DevComponents.DotNetBar.eButtonColor (DotNetBar button colour table choice).
namespace DevComponents.DotNetBar
{
    public enum eButtonColor
    {
        None
    }
}
