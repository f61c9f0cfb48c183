// Stand-in for DevComponents.DotNetBar.DockSite (commercial, not served): a Windows Forms control docked to a
// side of its form that holds bars; the manager it is given to hears of its items' popups.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DockSite : Control
    {
        private Bar acrossMenu;
        private DocumentDockContainer documentDockContainer;

        public DotNetBarManager Owner { get; internal set; }
        public eBackgroundImageAlignment BackgroundImageAlignment { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>The menu bar that fills this site, made on first use.</summary>
        public Bar AcrossMenu
        {
            get
            {
                if (acrossMenu == null)
                {
                    acrossMenu = new Bar();
                    acrossMenu.Dock = DockStyle.Fill;
                    acrossMenu.BackColor = BackColor;
                    Controls.Add(acrossMenu);
                }
                return acrossMenu;
            }
        }

        /// <summary>The docked document layout; each bar container in it becomes a Bar holding its items.</summary>
        public DocumentDockContainer DocumentDockContainer
        {
            get { return documentDockContainer; }
            set
            {
                documentDockContainer = value;
                if (value == null)
                    return;
                foreach (DocumentBaseContainer doc in value.Documents)
                {
                    DocumentBarContainer barDoc = doc as DocumentBarContainer;
                    if (barDoc == null)
                        continue;
                    Bar bar = new Bar();
                    bar.DockOrientation = barDoc.Orientation;
                    bar.Dock = value.Orientation == eOrientation.Horizontal ? DockStyle.Left : DockStyle.Top;
                    if (barDoc.Width > 0 && barDoc.Height > 0)
                        bar.Size = new Size(barDoc.Width, barDoc.Height);
                    if (!barDoc.BackColor.IsEmpty)
                        bar.BackColor = barDoc.BackColor;
                    foreach (DockContainerItem item in barDoc.Items)
                        bar.Items.Add(item);
                    Controls.Add(bar);
                }
            }
        }
    }
}
