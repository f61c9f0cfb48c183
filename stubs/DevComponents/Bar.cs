// Stand-in for DevComponents.DotNetBar.Bar (commercial, not served): a Windows Forms control that lays out,
// draws and clicks its items; expanding an item raises PopupOpen/PopupClose and tells the manager.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class Bar : Control
    {
        private readonly GenericItemContainer layoutItem = new GenericItemContainer();

        public Bar()
        {
            layoutItem.ContainerControl = this;
        }

        public BaseItem LayoutItem
        {
            get { return layoutItem; }
        }

        public SubItemsCollection Items
        {
            get { return layoutItem.SubItems; }
        }

        /// <summary>
        /// This stub only stores these look and docking settings, and layout and painting ignore
        /// them. DotNetBar's Bar draws and docks by them.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
        public PopupAnimation PopupAnimation { get; set; }
        public eBorderType DockedBorderStyle { get; set; }
        public eBarType BarType { get; set; }
        public eDockSide DockSide { get; set; }
        public eOrientation DockOrientation { get; set; }

        /// <summary>The dock site that holds this bar, or null.</summary>
        public DockSite DockSite
        {
            get { return Parent as DockSite; }
        }

        public event PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;

        /// <summary>Places the items one after another across the bar and repaints it.</summary>
        public void RecalcLayout()
        {
            layoutItem.Bounds = new Rectangle(0, 0, Width, Height);
            layoutItem.RecalcSize();
            Invalidate();
        }

        internal void OnItemExpandedChanged(BaseItem item)
        {
            if (item.Expanded)
            {
                if (PopupOpen != null)
                    PopupOpen(item, new PopupOpenEventArgs());
            }
            else if (PopupClose != null)
                PopupClose(item, EventArgs.Empty);

            DockSite site = DockSite;
            if (site != null && site.Owner != null)
                site.Owner.OnExpandedChange(item);
        }

        /// <summary>The visible top-level item at a point of the bar, or null.</summary>
        public BaseItem HitTest(Point point)
        {
            foreach (BaseItem item in Items)
                if (item.Visible && item.Bounds.Contains(point))
                    return item;
            return null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ButtonItem button = HitTest(e.Location) as ButtonItem;
            if (button == null || !button.Enabled)
                return;
            button.RaiseClick();
            if (button.HasChildren)
                button.Expand();
        }

        /// <summary>
        /// This stub paints only the image and text of each visible top-level item. It draws no
        /// Style-dependent background or border as DotNetBar's Bar does.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (BaseItem item in Items)
            {
                if (!item.Visible)
                    continue;
                ButtonItem button = item as ButtonItem;
                Rectangle r = item.Bounds;
                if (button != null && button.Image != null)
                {
                    e.Graphics.DrawImage(button.Image, r.X, r.Y + (r.Height - button.Image.Height) / 2);
                    r = new Rectangle(r.X + button.Image.Width + 2, r.Y, Math.Max(0, r.Width - button.Image.Width - 2), r.Height);
                }
                TextRenderer.DrawText(e.Graphics, item.Text, Font, r, item.Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }
}
