// Stand-in for DevComponents.DotNetBar.PanelEx (commercial, not served): its colour scheme and the styles it takes
// while the mouse is over it or pressed on it.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class PanelEx
    {
        private bool m_bMouseOver;
        private bool m_bMouseDown;

        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();

        protected override void OnMouseEnter(EventArgs e) { m_bMouseOver = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { m_bMouseOver = false; m_bMouseDown = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { m_bMouseDown = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { m_bMouseDown = false; Invalidate(); base.OnMouseUp(e); }

        /// <summary>The style for the mouse's state, where one with a back colour is set; else Style.</summary>
        private ItemStyle CurrentStyle
        {
            get
            {
                if (m_bMouseDown && !StyleMouseDown.BackColor1.Color.IsEmpty) return StyleMouseDown;
                if (m_bMouseOver && !StyleMouseOver.BackColor1.Color.IsEmpty) return StyleMouseOver;
                return Style;
            }
        }
    }
}
