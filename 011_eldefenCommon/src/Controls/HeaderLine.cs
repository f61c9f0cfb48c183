using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// A thin rule drawn under a HeaderPanel: a dark line with a light one below it, across the
    /// control's width.
    /// </summary>
    public class HeaderLine : Control
    {
        public HeaderLine()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Height = 4;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 1, Width, 1);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 2, Width, 2);
        }
    }
}
