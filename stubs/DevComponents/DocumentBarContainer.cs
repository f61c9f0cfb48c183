// Stand-in for DevComponents.DotNetBar.DocumentBarContainer (commercial, not served): a bar of items in a dock
// site's document layout, with its size and colour.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer(DockContainerItem[] items, int width, int height, Color backColor)
            : this(items, width, height, backColor, eOrientation.Horizontal)
        {
        }

        public DocumentBarContainer(DockContainerItem[] items, int width, int height, Color backColor, eOrientation orientation)
        {
            Items = items;
            Width = width;
            Height = height;
            BackColor = backColor;
            Orientation = orientation;
        }

        public DockContainerItem[] Items { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public Color BackColor { get; private set; }
        public eOrientation Orientation { get; private set; }
    }
}
