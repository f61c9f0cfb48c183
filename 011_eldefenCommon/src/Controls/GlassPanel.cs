using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Panel whose glass look is set through the colour, shape, corner and padding properties
    /// below.
    /// </summary>
    public class GlassPanel : Panel
    {
        private Color backColor;
        private Color foreColor;
        private GlassDraw Glass;
        private bool mbTextShadow;
        private System.ComponentModel.IContainer components;

        public GlassPanel()
        {
        }

        /// <summary>
        /// This auto-property hides Control.BackColor, so code holding a Control or Panel reference
        /// reads the base value, not this one. DefaultValue only affects designer serialization and
        /// reset.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public virtual Color BackColor
        {
            get;
            set;
        }

        /// <summary>
        /// Hides Control.ForeColor in the same way as BackColor.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public virtual Color ForeColor
        {
            get;
            set;
        }

        public bool HoverEnabled
        {
            get;
            set;
        }

        public bool PressedEnabled
        {
            get;
            set;
        }

        public bool DisabledBackColorEnabled
        {
            get;
            set;
        }

        public Color ShineColor
        {
            get;
            set;
        }

        public Color GlowColor
        {
            get;
            set;
        }

        public Color OuterBorderColor
        {
            get;
            set;
        }

        public Color InnerBorderColor
        {
            get;
            set;
        }

        public GlassDraw.ButtonShape Shape
        {
            get;
            set;
        }

        public bool TextShadow
        {
            get;
            set;
        }

        public int CornerFactor
        {
            get;
            set;
        }

        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public Padding GlassPadding
        {
            get;
            set;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
        }

        protected virtual void DrawText(Graphics g)
        {
            // Null, empty or whitespace-only text draws nothing.
            if(string.IsNullOrWhiteSpace(this.Text))
                return;
        }

        private static GlassDraw CreateGlassDraw(GlassPanel a_GlassPanel)
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
