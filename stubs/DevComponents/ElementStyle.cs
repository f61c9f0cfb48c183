// Stand-in for DevComponents.DotNetBar.ElementStyle (commercial, not served): the colours and borders of an element
// (here the tree's background and its named node styles); only the members the suite sets.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Class { get; set; }
        public Color BackColor { get; set; }
        public Color TextColor { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eCornerType CornerType { get; set; }
    }
}
