// Stand-in for DevComponents.DotNetBar.TabStrip (commercial, not served): a strip of tabs; a
// Control holding its TabItems and the selected one, drawing the tabs with their captions, raising
// SelectedTabChanged.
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

        /// <summary>Where the tabs lie: side by side from the left, each as wide as its text.</summary>
        private IEnumerable<KeyValuePair<TabItem, Rectangle>> TabBounds()
        {
            int x = 2;
            foreach (TabItem oTab in m_oTabs)
            {
                int w = TextRenderer.MeasureText(oTab.Text ?? "", Font).Width + 16;
                yield return new KeyValuePair<TabItem, Rectangle>(oTab, new Rectangle(x, 1, w, Height - 2));
                x += w + 2;
            }
        }

        /// <summary>Draws each tab with its caption; the selected one in SelectedTabColor.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<TabItem, Rectangle> t in TabBounds())
            {
                if (t.Key == m_oSelectedTab)
                    using (SolidBrush b = new SolidBrush(SelectedTabColor))
                        e.Graphics.FillRectangle(b, t.Value);
                using (Pen p = new Pen(FrameColor))
                    e.Graphics.DrawRectangle(p, t.Value);
                TextRenderer.DrawText(e.Graphics, t.Key.Text ?? "", Font, t.Value, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        /// <summary>A click on a tab selects it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (KeyValuePair<TabItem, Rectangle> t in TabBounds())
                if (t.Value.Contains(e.Location))
                    SelectedTab = t.Key;
        }
    }
}
