using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Controls
{
    #region class alaTabControl

    /// <summary>
    /// TabControl subclass that paints its own tabs and content area using gradient blends, glow
    /// and border colours.
    /// </summary>
    public class alaTabControl : TabControl
    {
        #region Private Members

        /// <summary>
        /// 4864 is the base of the tab control message range (0x1300). Its low bits are zero, so
        /// OR-ing an offset into it gives the same result as adding the offset.
        /// </summary>
        private const int TCM_FIRST = 4864;
        /// <summary>
        /// 4864 | 40 = 4904 (0x1328). This identifies the message that asks the tab control to
        /// convert between the display rectangle and the window rectangle, so intercepting it
        /// changes where TabPages are placed.
        /// </summary>
        private const uint TCM_ADJUSTRECT = TCM_FIRST | 40;

        /// <summary>
        /// Shared by every instance and set once in the static constructor. Treat the blends as
        /// read-only: changing one alters every tab control.
        /// </summary>
        private static readonly ColorBlend normalBlend;
        private static readonly ColorBlend selectedBlend;
        private static readonly ColorBlend hoverBlend;

        private int tabCornerFactor;
        private Color tabBackColor;
        private Color tabInnerBorderColor;
        private Color tabOuterBorderColor;
        private Color tabGlowColor;
        private Color tabShineColor;
        private float glowOpacity;
        private bool showFullBorder = false;
        private Color borderColor;
        private Color backgroundColor;
        private GlassDraw.ButtonShape contentPanelShape;
        private int contentPanelCornerRadius;
        private bool hasBorders;
        /// <summary>
        /// Null when the mouse is over no tab. Otherwise it holds the index of the tab under the
        /// cursor, used to pick the hover blend.
        /// </summary>
        private int? hoveredTabIndex;

        #endregion Private Members
        #region Public Properties

        /// <summary>
        /// The default here must match the initial field value, so the designer omits unchanged
        /// values.
        /// </summary>
        [DefaultValue(5), Category("Tab Appearance")]
        [Description("The tab corner factor.")]
        [Browsable(true)]
        public int TabCornerFactor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "Black")]
        [Description("The tab back color.")]
        [Browsable(true)]
        public Color TabBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "DarkGray")]
        [Description("The tab inner border color.")]
        [Browsable(true)]
        public Color TabInnerBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "Black")]
        [Description("The tab outer border color.")]
        [Browsable(true)]
        public Color TabOuterBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// "141,189,255" is parsed by the Color converter as an R,G,B triple.
        /// </summary>
        [Category("Tab Appearance"), DefaultValue(typeof(Color), "141,189,255")]
        [Description("The tab glow color.")]
        [Browsable(true)]
        public Color TabGlowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [Category("Tab Appearance"), DefaultValue(typeof(Color), "White")]
        [Description("The tab shine color.")]
        [Browsable(true)]
        public Color TabShineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// DefaultValue(0) boxes an int, while the property is a float. The designer's equality
        /// test compares a boxed int with a boxed float and never sees them as equal, so the value
        /// is always serialized.
        /// </summary>
        [Category("Tab Appearance"), DefaultValue(0)]
        [Description("The tab glow opacity.")]
        [Browsable(true)]
        public float GlowOpacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return 0f; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// When false, only the top border under the tabs is drawn. When true, the whole content
        /// area is outlined.
        /// </summary>
        [Category("Appearance"), DefaultValue(false)]
        [Description("Set to true to show a border around the entire content area; otherwise, just the top border (under the tabs) will be shown.")]
        [Browsable(true)]
        public bool ShowFullBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [Category("Appearance"), DefaultValue(typeof(Color), "128,128,128")]
        [Description("The border color.")]
        [Browsable(true)]
        public Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [Category("Appearance"), DefaultValue(typeof(Color), "White")]
        [Description("The background color.")]
        [Browsable(true)]
        public Color BackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// The default is written as a constant enum member, so renaming that member of
        /// GlassDraw.ButtonShape breaks this attribute at compile time.
        /// </summary>
        [Category("Appearance"), DefaultValue(GlassDraw.ButtonShape.Rectangle)]
        [Description("The shape of the content panels.")]
        [Browsable(true)]
        public GlassDraw.ButtonShape ContentPanelShape
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return default(GlassDraw.ButtonShape); }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [Category("Appearance"), DefaultValue(8)]
        [Description("The corner radius of the content panels.")]
        [Browsable(true)]
        public int ContentPanelCornerRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// Private, so it never appears in the designer or in serialized code.
        /// </summary>
        private int? HoveredTabIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        #endregion Public Properties
        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public alaTabControl()
        {
        }

        /// <summary>
        /// Runs once per AppDomain, before the first instance is created or any static member is
        /// used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static alaTabControl()
        {
        }

        #endregion Constructor
        #region Protected Methods

        /// <summary>
        /// Leaving the control must clear the hover index so no tab stays drawn in its hover state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {

        }

        /// <summary>
        /// Window messages pass through here, which is where the TCM_ADJUSTRECT message defined
        /// above can be intercepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {

        }

        #endregion Protected Methods
        #region Private Methods

        /// <summary>
        /// Returns the index of the tab containing the given client coordinates, or null when the
        /// point is over no tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int? TabHitTest(int x, int y)
        {
            return null;
        }

        #endregion Private Methods
    }

    #endregion class alaTabControl
}
