using System.Collections.Generic;
using eldefen.Common.PluginLib.Plugins;

namespace eldefen.Common.MenuControl
{
    public partial class MenuControl
    {
        private readonly List<MenuCategory> m_menuCategories = new List<MenuCategory>();

        /// <summary>The categories (e.g. documentation links) the menu groups its items under.</summary>
        public List<MenuCategory> MenuCategories
        {
            get { return m_menuCategories; }
        }
    }
}

namespace eldefen.Common.PluginLib.Plugins
{
    /// <summary>A category of menu items: its code and the text shown for it. Built here, under the plug-in library's
    /// namespace, because the plug-in library (016) builds on this menu control.</summary>
    public class MenuCategory
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
