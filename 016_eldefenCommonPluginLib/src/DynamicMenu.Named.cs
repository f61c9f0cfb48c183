using DevComponents.DotNetBar;

namespace eldefen.Common.PluginLib
{
    public partial class DynamicMenu
    {
        /// <summary>A top menu: its item's name and text (with its &amp; key); nIndex -1 places it last.</summary>
        public DynamicMenu(string strName, string strText, int nIndex)
            : this(strText.Replace("&", ""), new ButtonItem(strName))
        {
            moMenuItem.Text = strText;
            Index = nIndex;
        }

        /// <summary>An item of the menu whose item is named strParentName.</summary>
        public DynamicMenu(string strName, string strText, int nIndex, string strParentName)
            : this(strName, strText, nIndex)
        {
            ParentName = strParentName;
        }

        /// <summary>The place among its siblings; -1 is last.</summary>
        public int Index { get; private set; } = -1;

        /// <summary>The name of the menu item this one is under; null for a top menu.</summary>
        public string ParentName { get; private set; }
    }
}
