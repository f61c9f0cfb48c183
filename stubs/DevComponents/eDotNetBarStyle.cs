// Stand-in for DevComponents.DotNetBar.eDotNetBarStyle (commercial, not served): the colour scheme names.
namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        OfficeXP,
        Office2000,
        Office2003,
        VS2005,
        Office2007,
        StyleManagerControlled,
        Windows2000
    }
}
