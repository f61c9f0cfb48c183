// Stand-in for DevComponents.DotNetBar.DotNetBarManager (commercial, not served): keeps the form's item list
// and dock sites, and raises ExpandedChange when an item on one of its sites opens or closes its popup.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DotNetBarManager : Component, ISupportInitialize
    {
        private readonly SubItemsCollection items = new SubItemsCollection(null);
        private DockSite leftDockSite, rightDockSite, topDockSite, bottomDockSite;
        private DockSite toolbarLeftDockSite, toolbarRightDockSite, toolbarTopDockSite, toolbarBottomDockSite;

        public DotNetBarManager()
        {
        }

        public DotNetBarManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Every item known to the manager, by Name.</summary>
        public SubItemsCollection Items
        {
            get { return items; }
        }

        public UserControl ParentUserControl { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public bool FillTabArea { get; set; }
        public Font PopupFont { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public DockSite LeftDockSite { get { return leftDockSite; } set { leftDockSite = Own(value); } }
        public DockSite RightDockSite { get { return rightDockSite; } set { rightDockSite = Own(value); } }
        public DockSite TopDockSite { get { return topDockSite; } set { topDockSite = Own(value); } }
        public DockSite BottomDockSite { get { return bottomDockSite; } set { bottomDockSite = Own(value); } }
        public DockSite ToolbarLeftDockSite { get { return toolbarLeftDockSite; } set { toolbarLeftDockSite = Own(value); } }
        public DockSite ToolbarRightDockSite { get { return toolbarRightDockSite; } set { toolbarRightDockSite = Own(value); } }
        public DockSite ToolbarTopDockSite { get { return toolbarTopDockSite; } set { toolbarTopDockSite = Own(value); } }
        public DockSite ToolbarBottomDockSite { get { return toolbarBottomDockSite; } set { toolbarBottomDockSite = Own(value); } }

        public event EventHandler ExpandedChange;

        public void AddDockSite(DockSite site)
        {
            Own(site);
        }

        private DockSite Own(DockSite site)
        {
            if (site != null)
                site.Owner = this;
            return site;
        }

        internal void OnExpandedChange(BaseItem item)
        {
            if (ExpandedChange != null)
                ExpandedChange(item, EventArgs.Empty);
        }

        // Nothing is deferred while the designer code initialises the manager.
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
