// Stand-in for DevComponents.DotNetBar.TabControl (commercial, not served): a strip of tabs over the
// TabControlPanels added to it; selecting a tab shows the panel attached to that tab.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControl : Control
    {
        private readonly TabStrip m_oStrip = new TabStrip { Dock = DockStyle.Top, Height = 24 };

        public TabControl()
        {
            Controls.Add(m_oStrip);
            m_oStrip.BackColor = SystemColors.Control;
            m_oStrip.SelectedTabChanged += (s, e) => { ShowSelected(); m_oStrip.Invalidate(); };
            m_oStrip.Paint += DrawTabs;
        }

        /// <summary>Each tab side by side from the left, as wide as its text; the selected one raised.</summary>
        private void DrawTabs(object sender, PaintEventArgs e)
        {
            int x = 2;
            foreach (TabItem oTab in Tabs)
            {
                int w = TextRenderer.MeasureText(oTab.Text ?? "", m_oStrip.Font).Width + 16;
                Rectangle rc = new Rectangle(x, 1, w, m_oStrip.Height - 2);
                e.Graphics.FillRectangle(oTab == SelectedTab ? SystemBrushes.Window : SystemBrushes.ControlLight, rc);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, rc);
                TextRenderer.DrawText(e.Graphics, oTab.Text ?? "", m_oStrip.Font, rc, SystemColors.ControlText,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                x += w + 2;
            }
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
