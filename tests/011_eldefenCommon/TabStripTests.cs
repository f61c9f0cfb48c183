/*
 * Tests two tab strips. GradientTabStrip is driven through its mouse handlers on a 400 px strip of
 * three fixed 100 px tabs, the last one dockable. Its facts cover the order of the selection
 * events, the dock button's press-and-release rule, how the selection index follows removals, and
 * hidden tabs. GlassTabStrip tabs are child controls found by name, and a mouse-down on one raises
 * TabClickedEvent and resizes that tab to the selected height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Controls;
using Xunit;

namespace eldefen.Tests
{
    public class GradientTabStripTests
    {
        /// <summary>Passes mouse presses to the strip's own handlers.</summary>
        private class TestStrip : GradientTabStrip
        {
            public void Press(int x, int y) { this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void Release(int x, int y) { this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        /// <summary>Three fixed-width 100 px tabs, the last one dockable, on a 400 x 30 strip.</summary>
        private static TestStrip CreateStrip()
        {
            TestStrip strip = new TestStrip();
            strip.Size = new Size(400, 30);
            // AutoSize is off so each tab keeps its 100 px, placing the tabs at x 0..99, 100..199
            // and 200..299.
            foreach (GradientTab tab in new[] { strip.Add("Orders", 100), strip.Add("Users", 100), strip.Add("Reports", 100, true) })
                tab.AutoSize = false;
            return strip;
        }

        [Fact]
        public void ClickingTabsSelectsThemAndRaisesChangingThenChanged()
        {
            TestStrip strip = CreateStrip();
            List<string> events = new List<string>();
            // Each handler logs SelectedIndex at that moment: Changing sees the old index and
            // Changed sees the new one.
            strip.SelectedTabChanging += (s, e) => events.Add("changing " + (e.PreviousTab == null ? "-" : e.PreviousTab.Text) + ">" + e.NewTab.Text + " at " + strip.SelectedIndex);
            strip.SelectedTabChanged += (s, e) => events.Add("changed " + (e.PreviousTab == null ? "-" : e.PreviousTab.Text) + ">" + e.NewTab.Text + " at " + strip.SelectedIndex);

            // (150, 15) is in Users and (20, 15) is in Orders. The second press on the already
            // selected Orders adds no events.
            strip.Press(150, 15);
            strip.Release(150, 15);
            strip.Press(20, 15);
            strip.Press(30, 15);

            Assert.Equal(new[] { "changing ->Users at -1", "changed ->Users at 1", "changing Users>Orders at 1", "changed Users>Orders at 0" }, events);
            Assert.Equal("Orders", strip.SelectedTab.Text);
        }

        [Fact]
        public void DockButtonClickNeedsPressAndReleaseOnTheSameButton()
        {
            TestStrip strip = CreateStrip();
            List<GradientTab> clicked = new List<GradientTab>();
            strip.DockButtonClicked += (s, e) => clicked.Add(e.Tab);

            // The 16 px undock button of the docked "Reports" tab sits 3 px in from its right edge
            // and 5 px down: x 281..296, y 5..20.
            strip.Press(288, 12);
            // Press and release on the button raise one DockButtonClicked for Reports and leave
            // the selection at -1.
            strip.Release(288, 12);
            Assert.Single(clicked);
            Assert.Equal("Reports", clicked[0].Text);
            Assert.Equal(-1, strip.SelectedIndex);

            // Releasing at x 250, off the button, does not count as a click.
            strip.Press(288, 12);
            strip.Release(250, 12);
            Assert.Single(clicked);

            // With docking turned off the same point is plain tab area.
            strip.SetDockingAllowed(false);
            strip.Press(288, 12);
            strip.Release(288, 12);
            Assert.Single(clicked);
            // With docking off, the press selects Reports instead.
            Assert.Equal("Reports", strip.SelectedTab.Text);
        }

        [Fact]
        public void SelectionFollowsItsTabWhenOthersAreRemovedAndClearsWhenItGoes()
        {
            TestStrip strip = CreateStrip();
            // SelectedIndex follows the selected tab: removing an earlier tab lowers it by one,
            // and removing the selected tab sets it to -1.
            strip.SelectTabByName("Reports");
            Assert.Equal(2, strip.SelectedIndex);

            strip.Remove("Orders");
            Assert.Equal(1, strip.SelectedIndex);
            Assert.Equal("Reports", strip.SelectedTab.Text);

            strip.Remove("Reports");
            Assert.Equal(-1, strip.SelectedIndex);
            Assert.Null(strip.SelectedTab);

            strip.SelectedIndex = 0;
            strip.SelectedIndex = -1;
            Assert.Null(strip.SelectedTab);
        }

        [Fact]
        public void HiddenTabTakesNoSpaceAndIsNotHit()
        {
            TestStrip strip = CreateStrip();
            // With Orders hidden, Users and Reports shift left into 0..99 and 100..199.
            strip.SetTabVisibility("Orders", false);

            strip.Press(50, 15);
            Assert.Equal("Users", strip.SelectedTab.Text);

            strip.Press(150, 15);
            Assert.Equal("Reports", strip.SelectedTab.Text);
        }
    }

    public class GlassTabStripTests
    {
        /// <summary>
        /// OnMouseDown is protected on Control, so reflection calls it on the tab's child control
        /// at (5, 5), inside the tab.
        /// </summary>
        private static void MouseDownOn(Control control)
        {
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        [Fact]
        public void ClickingTabsRaisesTabClickedAndRaisesTheSelectedTab()
        {
            GlassTabStrip strip = new GlassTabStrip();
            strip.Size = new Size(400, 30);
            // Unselected tabs are 20 high and the selected one 25. The test expects a selected tab
            // at Top 5 and an unselected one back at 0.
            strip.UnselectedHeight = 20;
            strip.SelectedHeight = 25;
            strip.AddTab("tabOrders", "Orders", 80);
            strip.AddTab("tabUsers", "Users", 80);
            strip.AddTab("tabReports", "Reports", 80);

            List<TabClickEventArgs> clicks = new List<TabClickEventArgs>();
            strip.TabClickedEvent += (s, e) => clicks.Add(e);

            Control users = strip.Controls["tabUsers"];
            Control reports = strip.Controls["tabReports"];
            MouseDownOn(users);

            Assert.Single(clicks);
            Assert.Equal("tabUsers", clicks[0].Name);
            Assert.Equal(1, clicks[0].Index);
            // No tab was selected before, so PreviousIndex is -1.
            Assert.Equal(-1, clicks[0].PreviousIndex);
            Assert.Equal(25, users.Height);
            Assert.Equal(5, users.Top);

            MouseDownOn(reports);

            Assert.Equal(2, clicks.Count);
            Assert.Equal("tabReports", clicks[1].Name);
            Assert.Equal(0, clicks[1].PreviousIndex);
            Assert.Equal(25, reports.Height);
            // Selecting Reports puts Users back to the unselected height and top.
            Assert.Equal(20, users.Height);
            Assert.Equal(0, users.Top);
            Assert.Equal(0, strip.SelectedIndex);
        }
    }
}
