using System.Drawing;

namespace ReportLibrary.Engines.Reporting
{
    public sealed partial class EngineNavigation
    {
        /// <summary>The content areas of the form being laid out (see EngineContentArea).</summary>
        public EngineContentArea[] ContentAreas { get; set; } = new EngineContentArea[0];

        /// <summary>
        /// Engine to design (form file) coordinates: both are points from the page's top left
        /// here, so a point or size stays as it is.
        /// </summary>
        public PointF EngineToDesignTranslate(PointF a_Point)
        {
            return a_Point;
        }

        public SizeF EngineToDesignTranslate(SizeF a_Size)
        {
            return a_Size;
        }
    }
}
