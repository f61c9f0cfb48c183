/*
 * Draws a two-pixel etched separator, horizontal or vertical, with ForeColor as the dark line and
 * BackColor as the light line beside it. Changing Orientation or resizing the control repaints it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    [ToolboxItem(true)]
    public class SeparatorLine : Control
    {
        /// <summary>
        /// This is a constant so it can serve both as the field's initial value and as the
        /// DefaultValue attribute argument.
        /// </summary>
        private const Orientation DefaultOrientation = Orientation.Horizontal;

        public SeparatorLine()
        {
            // UserPaint hands all drawing to OnPaint, and ResizeRedraw repaints on every size
            // change, so the lines follow the new width or height.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            // These colours match the DefaultValue attributes on BackColor and ForeColor, so the
            // designer does not write them out while unchanged.
            this.BackColor = Color.White;
            this.ForeColor = Color.Gray;
        }

        private Orientation orientation = DefaultOrientation;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(DefaultOrientation)]
        [Browsable(true)]
        public Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                this.orientation = value;
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "White")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // An etched line: ForeColor along the top (or left) edge, BackColor just after it.
            using (Pen dark = new Pen(this.ForeColor))
            using (Pen light = new Pen(this.BackColor))
            {
                if (this.orientation == Orientation.Horizontal)
                {
                    // The lines sit at y 0 and y 1, so a control at least 2 px high shows both,
                    // while at 1 px only the dark line shows; the vertical case uses x the same
                    // way.
                    e.Graphics.DrawLine(dark, 0, 0, this.Width, 0);
                    e.Graphics.DrawLine(light, 0, 1, this.Width, 1);
                }
                else
                {
                    e.Graphics.DrawLine(dark, 0, 0, 0, this.Height);
                    e.Graphics.DrawLine(light, 1, 0, 1, this.Height);
                }
            }
        }

        [DefaultValue(typeof(Color), "Gray")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
    }
}
