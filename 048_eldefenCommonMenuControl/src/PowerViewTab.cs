/*
 * Draws a control that paints only its Text, in ForeColor when Selected and white otherwise, on a
 * background that is transparent by default.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace eldefen.Common.MenuControl
{
  internal class PowerViewTab : Control
  {
    private bool selected;

    [DefaultValue(false)]
    [Category("Behavior")]
    public bool Selected
    {
      get { return selected; }
      // Setting Selected does not invalidate, so the new colour appears only at the next repaint.
      set { selected = value; }
    }

    [DefaultValue(typeof(Color), "Transparent")]
    public override Color BackColor
    {
      get { return base.BackColor; }
      set { base.BackColor = value; }
    }

    [DefaultValue(typeof(Font), "Arial, 10.0pt")]
    public override Font Font
    {
      get { return base.Font; }
      set { base.Font = value; }
    }

    public PowerViewTab()
      : base()
    {
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      BackColor = Color.Transparent;
      Font = new Font("Arial", 10);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      // The text is laid out in the clip rectangle, the area being repainted, not the whole client
      // area.
      e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(Selected == true ? ForeColor : Color.White), e.ClipRectangle);
    }
  }
}
