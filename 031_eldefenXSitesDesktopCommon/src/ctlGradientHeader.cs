using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// Title band of the upgrade and free-trial forms: a top-down gradient with the caption.
    /// </summary>
    public class ctlGradientHeader : Control
    {
        public Color StartColor = Color.White;
        public Color EndColor = Color.FromArgb(190, 210, 240);

        /// <summary>The colour the gradient starts with (StartColor).</summary>
        public Color LargeGradientColor { get { return StartColor; } set { StartColor = value; Invalidate(); } }

        /// <summary>The colour the gradient ends with (EndColor).</summary>
        public Color SmallGradientColor { get { return EndColor; } set { EndColor = value; Invalidate(); } }

        /// <summary>True: the gradient runs over the top half and repeats mirrored below.</summary>
        public bool RepeatGradient { get; set; }

        public ctlGradientHeader()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Font = new Font("Tahoma", 12F, FontStyle.Bold);
            ForeColor = Color.FromArgb(0, 102, 204);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            if (rc.Width <= 0 || rc.Height <= 0)
                return;
            Rectangle rcBrush = RepeatGradient ? new Rectangle(rc.X, rc.Y, rc.Width, System.Math.Max(1, rc.Height / 2)) : rc;
            using (LinearGradientBrush br = new LinearGradientBrush(rcBrush, StartColor, EndColor, LinearGradientMode.Vertical))
            {
                if (RepeatGradient)
                    br.WrapMode = WrapMode.TileFlipXY;
                e.Graphics.FillRectangle(br, rc);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(8, 0, rc.Width - 8, rc.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
