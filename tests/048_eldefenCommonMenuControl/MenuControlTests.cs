/*
 * Drives MenuControl and MenuControl2 directly, with no form around them. Items are built with
 * Item and added or removed through each control's methods, and the results are read from the
 * DotNetBar item tree, DotNetBarMgr and the events raised. Clicks are simulated by calling
 * Control.OnClick through reflection, which runs the Click handlers with no window or mouse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.Common.Controls;
using eldefen.Common.MenuControl;
using Xunit;

namespace eldefen.Tests
{
    public class MenuControlTests
    {
        /// <summary>Clicks a control of the menu the way a mouse click reaches its Click handlers.</summary>
        private static void Click(Control parent, string name)
        {
            // Find searches nested controls too, and Single fails if the name is missing or used
            // twice. OnClick is protected, so it is reached through reflection.
            Control control = parent.Controls.Find(name, true).Single();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Added menus hang under the first item of the control's contextMenuBar1, and the cast
        /// fails if that item is not a ButtonItem.
        /// </summary>
        private static ButtonItem DropDownMenu(MenuControl menu)
        {
            ContextMenuBar bar = (ContextMenuBar)menu.Controls.Find("contextMenuBar1", true).Single();
            return (ButtonItem)bar.Items[0];
        }

        /// <summary>
        /// Returns the item with its sub-items already attached, so a menu tree can be written as
        /// nested calls.
        /// </summary>
        private static ButtonItem Item(string name, string text, params BaseItem[] subItems)
        {
            ButtonItem item = new ButtonItem(name, text);
            item.SubItems.AddRange(subItems);
            return item;
        }

        [Fact]
        public void MenuControlAddsAndRemovesMenus()
        {
            MenuControl menu = new MenuControl();
            ButtonItem file = Item("File", "File", Item("Open", "Open"));
            ButtonItem fileMore = Item("FileMore", "File", Item("Save", "Save"));
            ButtonItem tools = Item("Tools", "Tools");

            menu.AddMenu(file, "File", false, true);
            menu.AddMenuHome(tools);
            // A second item on an existing path is merged into it.
            menu.AddMenu(fileMore, "File", false, true);

            ButtonItem dropDown = DropDownMenu(menu);
            Assert.Equal(new[] { "File", "Tools" }, dropDown.SubItems.Cast<BaseItem>().Select(i => i.Text));
            // Merging put FileMore itself, not its Save child, under the first File item, so the
            // drop-down still shows one File.
            Assert.Equal(new[] { "Open", "FileMore" }, file.SubItems.Cast<BaseItem>().Select(i => i.Name));
            // Added items are also registered by name with the DotNetBar manager, and RemoveMenu
            // drops them from both places.
            Assert.NotNull(menu.DotNetBarMgr.Items["Tools"]);

            menu.RemoveMenu(tools);
            Assert.Equal(new[] { "File" }, dropDown.SubItems.Cast<BaseItem>().Select(i => i.Text));
            Assert.Null(menu.DotNetBarMgr.Items["Tools"]);

            // Removing File's sub-items also leaves the drop-down empty.
            menu.RemoveMenuSubItems(file);
            Assert.Equal(0, dropDown.SubItems.Count);
        }

        [Fact]
        public void MenuControlRaisesHelpAndExpandClicksOnlyWhileTheExpandIconShows()
        {
            MenuControl menu = new MenuControl();
            List<string> raised = new List<string>();
            menu.HelpClick += (s, e) => raised.Add("help");
            menu.ExpandClick += (s, e) => raised.Add("expand:" + menu.ExpandIconState);

            // Before ExpandIconState is set, neither picture raises anything, help included.
            Click(menu, "picHelp");
            Click(menu, "picExpand");
            Assert.Empty(raised);

            // From here on, each expand click flips the state before ExpandClick fires. Collapsed
            // becomes Expanded and then Collapsed again, which is what the handler records.
            menu.ExpandIconState = MenuControl.eExpandIconState.Collapsed;
            Click(menu, "picHelp");
            Click(menu, "picExpand");
            Click(menu, "picExpand");

            Assert.Equal(new[] { "help", "expand:Expanded", "expand:Collapsed" }, raised);
        }

        [Fact]
        public void MenuControl2ShowsTabsAndRaisesItsTabEvents()
        {
            MenuControl2 menu = new MenuControl2();
            List<string> raised = new List<string>();
            menu.SelectedTabChanging += (s, e) => raised.Add("changing:" + (e.NewTab == null ? "" : e.NewTab.Text));
            menu.SelectedTabChanged += (s, e) => raised.Add("changed:" + (e.NewTab == null ? "" : e.NewTab.Text));

            // Events raised while the tabs are added are thrown away, so only the selections below
            // are compared.
            GradientTab orders = menu.AddToolBarButton("Orders", 80, true);
            GradientTab users = menu.AddToolBarButton("Users", 80, false);
            raised.Clear();

            // Index 1 is the second tab added, Users. Changing is raised before Changed, and each
            // carries the new tab.
            menu.SelectToolBarButton(1);
            Assert.Equal(new[] { "changing:Users", "changed:Users" }, raised);

            menu.SelectTabByName("Orders");
            Assert.Equal("changed:Orders", raised.Last());

            menu.HideTab("Users");
            Assert.False(users.Visible);
            menu.ShowTab("Users");
            Assert.True(users.Visible);
            Assert.True(orders.IsDockable);
        }

        [Fact]
        public void MenuControl2AddsFindsAndRemovesMenus()
        {
            MenuControl2 menu = new MenuControl2();
            ButtonItem file = Item("File/File", "File", Item("Open", "Open"));

            menu.AddNonStaticMenu(file);
            menu.AddMenu(Item("Extra", "File", Item("Export", "Export")));

            // The lookup returns the very object that was added, and it also reaches items nested
            // under a menu, such as Export. Text that matches nothing gives null.
            Assert.Same(file, menu.GetMenuItemByText("File"));
            Assert.Equal("Export", menu.GetMenuItemByText("Export").Text);
            Assert.Null(menu.GetMenuItemByText("Print"));

            menu.RemoveMenu(file);
            // Removing File also puts its Open sub-item out of reach of the lookup.
            Assert.Null(menu.GetMenuItemByText("Open"));
        }
    }
}
