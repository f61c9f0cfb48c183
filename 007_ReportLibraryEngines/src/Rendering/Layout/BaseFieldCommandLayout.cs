using System;
using System.Drawing;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Layout
{
    /// <summary>
    /// The layout of a field's text in its bounds, measured on a ReportGraphics (its Graphics and
    /// Font): the height of text wrapped to the bounds' width, the area below it where a caret
    /// marker's line starts, and the width of text from an alignment marker on.
    /// </summary>
    internal class BaseFieldCommandLayout : BaseCommandLayout
    {
        private readonly ReportGraphics reportGraphics;

        public BaseFieldCommandLayout(RectangleF bounds, BaseFieldCommand command, ReportGraphics reportGraphics)
            : base(bounds)
        {
            this.reportGraphics = reportGraphics;
            Command = command;
        }

        public BaseFieldCommand Command { get; private set; }

        protected RectangleF bounds
        {
            get { return Bounds; }
        }

        /// <summary>Where the line after a caret marker starts: from below the text before it to the bottom.</summary>
        public RectangleF CaretBounds { get; private set; }

        protected double CalculateTextLayout(string text)
        {
            return reportGraphics.GraphicsObject.MeasureString(text, reportGraphics.Font, (int)Math.Ceiling(Bounds.Width)).Height;
        }

        protected void CalculateCaretLayout(RectangleF area, double textHeight)
        {
            float top = area.Top + (float)textHeight;
            CaretBounds = RectangleF.FromLTRB(area.Left, top, area.Right, Math.Max(top, area.Bottom));
        }

        /// <summary>The width of the text from the marker on, and what is left of the bounds' width beside it.</summary>
        protected void FindMaxButAlignWidth(out double maxButAlignWidth, out double remaining, string text)
        {
            maxButAlignWidth = reportGraphics.GraphicsObject.MeasureString(text, reportGraphics.Font).Width;
            remaining = Math.Max(0, Bounds.Width - maxButAlignWidth);
        }
    }
}
