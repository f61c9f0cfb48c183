// Stand-in for DevComponents.DotNetBar.TabControl (commercial, not served): a strip of tabs over the
// TabControlPanels added to it; selecting a tab shows the panel attached to that tab.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControl : Control
    {
        private readonly TabStrip m_oStrip = new TabStrip { Dock = DockStyle.Top, Height = 24 };

        public TabControl()
        {
            Controls.Add(m_oStrip);
            m_oStrip.SelectedTabChanged += (s, e) => ShowSelected();
        }

        public bool CanReorderTabs { get; set; }

        public List<TabItem> Tabs { get { return m_oStrip.Tabs; } }

        public TabItem SelectedTab
        {
            get { return m_oStrip.SelectedTab; }
            set { m_oStrip.SelectedTab = value; ShowSelected(); }
        }

        public int SelectedTabIndex
        {
            get { return Tabs.IndexOf(m_oStrip.SelectedTab); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] : null; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The strip docks first (last in the collection), the panels fill what is left.
            m_oStrip.SendToBack();
            ShowSelected();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (SelectedTab == null && Tabs.Count > 0)
                SelectedTab = Tabs[0];
        }

        private void ShowSelected()
        {
            foreach (Control c in Controls)
            {
                TabControlPanel panel = c as TabControlPanel;
                if (panel != null)
                    panel.Visible = panel.TabItem != null && panel.TabItem == SelectedTab;
            }
        }
    }
}
