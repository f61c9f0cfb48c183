// Stand-in for DevComponents.DotNetBar.ButtonItem (commercial, not served): a button of a bar or menu; a
// click raises Click, and expanding it shows its sub-items as a Windows Forms ContextMenuStrip.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class ButtonItem : DockContainerItem
    {
        private ContextMenuStrip popup;

        public ButtonItem()
        {
        }

        public ButtonItem(string sName)
        {
            Name = sName;
        }

        public ButtonItem(string sName, string ItemText)
        {
            Name = sName;
            Text = ItemText ?? "";
        }

        /// <summary>The designer form with an item id; the id has no use here.</summary>
        public ButtonItem(string sName, string ItemText, Guid id)
            : this(sName, ItemText)
        {
        }

        public Image Image { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public bool GlobalItem { get; set; } = true;
        public eItemAlignment ItemAlignment { get; set; }

        /// <summary>Same list as SubItems.</summary>
        public SubItemsCollection Items
        {
            get { return SubItems; }
        }

        public event EventHandler Click;
        public event EventHandler PopupOpen;
        public event EventHandler PopupClose;

        /// <summary>The open popup, or null.</summary>
        public ContextMenuStrip PopupMenu
        {
            get { return popup; }
        }

        public void RaiseClick()
        {
            if (Enabled && Click != null)
                Click(this, EventArgs.Empty);
        }

        /// <summary>Opens the popup of sub-items (the usual handler of a click on a menu button).</summary>
        public void ExpandOnClick(object sender, EventArgs e)
        {
            Expand();
        }

        /// <summary>Shows the sub-items in a ContextMenuStrip under the item's bar and marks the item expanded.</summary>
        public void Expand()
        {
            ClosePopup();
            popup = new ContextMenuStrip();
            foreach (BaseItem item in SubItems)
            {
                if (!item.Visible)
                    continue;
                if (item.BeginGroup && popup.Items.Count > 0)
                    popup.Items.Add(new ToolStripSeparator());
                popup.Items.Add(CreateMenuItem(item));
            }
            popup.Closed += (s, e) =>
            {
                Expanded = false;
                if (PopupClose != null)
                    PopupClose(this, EventArgs.Empty);
            };
            Expanded = true;
            if (PopupOpen != null)
                PopupOpen(this, EventArgs.Empty);
            Bar bar = GetBar();
            if (bar != null && bar.IsHandleCreated && popup.Items.Count > 0)
                popup.Show(bar, new Point(Bounds.Left, Bounds.Bottom));
        }

        public void ClosePopup()
        {
            if (popup == null)
                return;
            ContextMenuStrip old = popup;
            popup = null;
            old.Close();
            old.Dispose();
            Expanded = false;
        }

        private static ToolStripMenuItem CreateMenuItem(BaseItem item)
        {
            ButtonItem button = item as ButtonItem;
            ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text, button == null ? null : button.Image);
            menuItem.Name = item.Name;
            menuItem.Enabled = item.Enabled;
            foreach (BaseItem sub in item.SubItems)
                if (sub.Visible)
                    menuItem.DropDownItems.Add(CreateMenuItem(sub));
            if (button != null)
                menuItem.Click += (s, e) => button.RaiseClick();
            return menuItem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ClosePopup();
            base.Dispose(disposing);
        }
    }
}
