// ReportGraphics: a System.Drawing.Graphics with the report's measures (document units of 1/300
// inch, points) and the graphics state that drawing code saves and restores around a part.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ReportLibrary.Engines.Rendering
{
    public class ReportGraphics
    {
        /// <summary>GraphicsUnit.Document: 300 units per inch.</summary>
        public const float DocumentPixelsPerInch = 300f;
        /// <summary>Document units in one screen pixel at 96 DPI.</summary>
        public const float DocumentPixelsPerScreenPixel = DocumentPixelsPerInch / 96f;

        private readonly Graphics m_Graphics;
        private readonly Stack<GraphicsState> m_SavedStates = new Stack<GraphicsState>();
        private SmoothingMode m_InkSmoothing;
        private TextRenderingHint m_InkTextHint;

        public ReportGraphics(Graphics a_Graphics)
        {
            m_Graphics = a_Graphics;
            DefaultChangeBarThickness = 1;
        }

        public Graphics GraphicsObject
        {
            get { return m_Graphics; }
        }

        /// <summary>One typographic point (1/72 inch) in document units.</summary>
        public float Point
        {
            get { return DocumentPixelsPerInch / 72f; }
        }

        /// <summary>Thickness step of the change bar drawn beside changed fields.</summary>
        public int DefaultChangeBarThickness { get; set; }

        /// <summary>Font used to measure characters; the default font of the control when not set.</summary>
        public Font Font { get; set; }

        /// <summary>Width of one character of Font, in the graphics' page units.</summary>
        public double GetCharacterWidth(uint a_nChar)
        {
            Font font = this.Font ?? System.Windows.Forms.Control.DefaultFont;
            using (StringFormat sf = StringFormat.GenericTypographic)
            {
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                return m_Graphics.MeasureString(((char)a_nChar).ToString(), font, PointF.Empty, sf).Width;
            }
        }

        /// <summary>Keeps the smoothing and text settings the ink (drawing) preferences start from.</summary>
        public void CacheInknessPreferences()
        {
            m_InkSmoothing = m_Graphics.SmoothingMode;
            m_InkTextHint = m_Graphics.TextRenderingHint;
        }

        /// <summary>Saves the clip, transform and settings that drawing may change.</summary>
        public void SaveChangeableCacheValues()
        {
            m_SavedStates.Push(m_Graphics.Save());
        }

        /// <summary>Restores what the last SaveChangeableCacheValues saved.</summary>
        public void ResetChangeableCacheValues()
        {
            if (m_SavedStates.Count > 0)
                m_Graphics.Restore(m_SavedStates.Pop());
            m_Graphics.SmoothingMode = m_InkSmoothing;
            m_Graphics.TextRenderingHint = m_InkTextHint;
        }
    }
}
