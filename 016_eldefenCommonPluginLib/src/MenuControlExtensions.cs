using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace eldefen.Common.PluginLib
{
    /// <summary>
    /// A program's own menus on the menu control: each root menu (strRootMenu, e.g. "mnuFile", shown as "File") is a
    /// button of a bar on the left of the control whose items drop down under it.
    /// </summary>
    public static class MenuControlExtensions
    {
        private const string MenuBarName = "barProgramMenus";

        public static DynamicMenu AddMenuItem(this eldefen.Common.MenuControl.MenuControl menuControl, string strRootMenu, string strName, string strText,
                                              bool bBeginGroup, eShortcut enmShortCut, Image oImage, bool bEnabled, bool bVisible)
        {
            Bar bar = menuControl.Controls.OfType<Bar>().FirstOrDefault(b => b.Name == MenuBarName);
            if (bar == null)
            {
                bar = new Bar { Name = MenuBarName, Dock = DockStyle.Left, Width = 160, BackColor = menuControl.BackColor };
                menuControl.Controls.Add(bar);
                bar.BringToFront();
            }

            ButtonItem oRoot = bar.Items.OfType<ButtonItem>().FirstOrDefault(i => i.Name == strRootMenu);
            string strRootText = strRootMenu.StartsWith("mnu") ? strRootMenu.Substring(3) : strRootMenu;
            if (oRoot == null)
            {
                oRoot = new ButtonItem(strRootMenu, strRootText);
                bar.Items.Add(oRoot);
            }

            ButtonItem oItem = new ButtonItem(strName) { BeginGroup = bBeginGroup, Shortcut = enmShortCut, Image = oImage, Enabled = bEnabled, Visible = bVisible };
            DynamicMenu menu = new DynamicMenu(strRootText + @"\" + strText.Replace("&", ""), oItem);
            oRoot.SubItems.Add(oItem);
            bar.RecalcLayout();
            return menu;
        }
    }
}
