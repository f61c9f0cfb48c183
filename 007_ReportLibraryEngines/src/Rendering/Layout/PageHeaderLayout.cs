/*
 * A mutable holder for three float rectangles: the header bar, the header and the full page. It
 * computes nothing and checks no relation between them, so callers set and read all three.
 */
using System.Drawing;

using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Rendering.UserComponents;
using eldefen.Common.Library;

namespace ReportLibrary.Engines.Rendering.Layout
{
    public class PageHeaderLayout
    {
        private RectangleF headerBarBounds;
        public RectangleF HeaderBarBounds
        {
            get { return headerBarBounds; }
            set { headerBarBounds = value; }
        }

        private RectangleF headerBounds;
        public RectangleF HeaderBounds
        {
            get { return headerBounds; }
            set { headerBounds = value; }
        }

        private RectangleF fullPageBounds;
        public RectangleF FullPageBounds
        {
            get { return fullPageBounds; }
            set { fullPageBounds = value; }
        }
    }
}
