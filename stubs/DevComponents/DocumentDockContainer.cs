// Stand-in for DevComponents.DotNetBar.DocumentDockContainer (commercial, not served): the document layout of
// a dock site, a row or column of document containers.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class DocumentDockContainer : DocumentBaseContainer
    {
        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation, Color backColor)
        {
            Documents = documents;
            Orientation = orientation;
            BackColor = backColor;
        }

        public DocumentBaseContainer[] Documents { get; private set; }
        public eOrientation Orientation { get; private set; }
        public Color BackColor { get; private set; }
    }
}
