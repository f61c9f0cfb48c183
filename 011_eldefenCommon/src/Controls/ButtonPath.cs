using System.Drawing;
using System.Drawing.Drawing2D;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// A rounded-rectangle outline (corner factor 0 gives a plain rectangle), usable wherever a
    /// GraphicsPath is wanted.
    /// </summary>
    public class ButtonPath
    {
        private readonly GraphicsPath m_oPath = new GraphicsPath();

        public ButtonPath(int nCornerFactor, Rectangle rect)
        {
            ButtonDrawing.AddRect(m_oPath, nCornerFactor, GlassDraw.ButtonShape.RoundRectangle, rect);
        }

        public static implicit operator GraphicsPath(ButtonPath path)
        {
            return path.m_oPath;
        }
    }
}
