// Stand-in for DevComponents.DotNetBar.eItemAlignment (commercial, not served): where an item sits in its bar.
namespace DevComponents.DotNetBar
{
    public enum eItemAlignment
    {
        Near,
        Far
    }
}
