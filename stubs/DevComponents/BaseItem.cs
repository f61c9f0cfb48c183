// Stand-in for DevComponents.DotNetBar.BaseItem (commercial, not served): an item of a bar or menu, holding
// its text, state, bounds and sub-items; Bar draws it and ButtonItem pops its sub-items up on a ContextMenuStrip.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public abstract class BaseItem : Component
    {
        private SubItemsCollection subItems;
        private bool expanded;
        private Rectangle bounds = new Rectangle(0, 0, 80, 22);

        protected BaseItem()
        {
            subItems = new SubItemsCollection(this);
        }

        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = "";
        public bool Enabled { get; set; } = true;
        private bool visible = true;

        /// <summary>Whether the item shows; a change lays the items of its parent out again and repaints the bar.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                if (Parent != null)
                {
                    Parent.RecalcSize();
                    Parent.Refresh();
                }
            }
        }
        public bool BeginGroup { get; set; }
        public bool MouseOver { get; set; }
        public bool ItemAligned { get; set; }
        public object Tag { get; set; }

        /// <summary>The item this one is a sub-item of, null at the top.</summary>
        public BaseItem Parent { get; internal set; }
        /// <summary>The control that hosts the item tree (a Bar), set on its root item.</summary>
        public System.Windows.Forms.Control ContainerControl { get; internal set; }

        public SubItemsCollection SubItems
        {
            get { return subItems; }
        }

        public bool HasChildren
        {
            get { return subItems.Count > 0; }
        }

        /// <summary>The dock site of the bar that holds this item, or null.</summary>
        public DockSite DockSite
        {
            get
            {
                Bar bar = GetBar();
                return bar == null ? null : bar.DockSite;
            }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; }
        }
        public int Width
        {
            get { return bounds.Width; }
            set { bounds.Width = value; }
        }
        public int Height
        {
            get { return bounds.Height; }
            set { bounds.Height = value; }
        }

        /// <summary>Whether the item's popup is shown; a change is reported to the bar's manager.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                expanded = value;
                Bar bar = GetBar();
                if (bar != null)
                    bar.OnItemExpandedChanged(this);
            }
        }

        internal Bar GetBar()
        {
            BaseItem root = this;
            while (root.Parent != null)
                root = root.Parent;
            return root.ContainerControl as Bar;
        }

        /// <summary>Drops the cached layout of the item and, when bRecursive, of its sub-items.</summary>
        public void ResetLayout(bool bRecursive)
        {
            if (bRecursive)
                foreach (BaseItem item in subItems)
                    item.ResetLayout(true);
        }

        /// <summary>
        /// Lays the sub-items out one after another from the item's own left edge, each at least as
        /// wide as its text in the bar's font.
        /// </summary>
        public void RecalcSize()
        {
            int x = bounds.X;
            Bar bar = GetBar();
            foreach (BaseItem item in subItems)
            {
                if (!item.Visible)
                    continue;
                int width = item.Width;
                if (bar != null)
                    width = Math.Max(width, System.Windows.Forms.TextRenderer.MeasureText(item.Text ?? "", bar.Font).Width + 8);
                item.Bounds = new Rectangle(x, bounds.Y, width, item.Height);
                x += width;
            }
        }

        /// <summary>Repaints the control that hosts the item.</summary>
        public void Refresh()
        {
            Bar bar = GetBar();
            if (bar != null)
                bar.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Parent != null)
                Parent.SubItems.Remove(this);
            base.Dispose(disposing);
        }
    }
}
