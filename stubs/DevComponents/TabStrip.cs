// Stand-in for DevComponents.DotNetBar.TabStrip (commercial, not served): a strip of tabs; a
// Control holding its TabItems and the selected one, raising SelectedTabChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabStrip : Control
    {
        private readonly List<TabItem> m_oTabs = new List<TabItem>();
        private TabItem m_oSelectedTab;

        public Color FrameColor { get; set; }
        public Color SelectedTabColor { get; set; }
        public bool RoundCorners { get; set; }

        public List<TabItem> Tabs { get { return m_oTabs; } }

        public TabItem SelectedTab
        {
            get { return m_oSelectedTab; }
            set
            {
                if (m_oSelectedTab == value)
                    return;
                m_oSelectedTab = value;
                Invalidate();
                if (SelectedTabChanged != null)
                    SelectedTabChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedTabChanged;
    }
}
