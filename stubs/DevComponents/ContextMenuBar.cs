// Stand-in for DevComponents.DotNetBar.ContextMenuBar (commercial, not served): a Bar whose items pop up as
// context menus.
namespace DevComponents.DotNetBar
{
    public class ContextMenuBar : Bar
    {
        /// <summary>True while one of the bar's items has its popup open.</summary>
        public bool IsPopupOpen
        {
            get
            {
                foreach (BaseItem item in Items)
                    if (item.Expanded)
                        return true;
                return false;
            }
        }
    }
}
