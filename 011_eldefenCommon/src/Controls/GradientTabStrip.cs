using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Tab strip that lays out tabs into tabLayout, tracks one selected index and shows per-tab
    /// dock/undock buttons with tooltips. Most appearance setters rerun CalculateLayout, so every
    /// change to images, padding or text goes through the same layout path.
    /// </summary>
    public class GradientTabStrip : Control, ISupportInitialize
    {
        private const string DefaultDockToolTipText = "Dock PowerView back to main window";

        private const string DefaultUndockToolTipText = "Undock this PowerView into its own window";

        private const int DefaultMinimumTabWidth = 40;

        /// <summary>
        /// Sentinel for selectedIndex meaning no tab is selected; SelectedTab returns null while
        /// the index holds this value.
        /// </summary>
        private const int NotSelected = -1;

        private static readonly Image DefaultDockButtonHoveredImage;

        private static readonly Image DefaultDockButtonImage;

        private static readonly Image DefaultDockButtonPressedImage;

        private static readonly Image DefaultUndockButtonHoveredImage;

        private static readonly Image DefaultUndockButtonImage;

        private static readonly Image DefaultUndockButtonPressedImage;

        private static readonly ColorBlend hoverBlend;

        private static readonly ColorBlend normalBlend;

        private static readonly ColorBlend selectedBlend;

        /// <summary>
        /// Per-tab layout results, one GradientTabBounds per tab, rebuilt by CalculateLayout and
        /// used for hit testing and hover state.
        /// </summary>
        private readonly List<GradientTabBounds> tabLayout;

        private bool allowDocking;

        /// <summary>
        /// Set while a layout pass runs, so a pass can tell that it was entered again from within
        /// itself.
        /// </summary>
        private bool calculatingLayout;

        private Image dockButtonHoveredImage;

        private Image dockButtonImage;

        private Padding dockButtonPadding;

        private Image dockButtonPressedImage;

        private ToolTip buttonToolTip;

        private System.Windows.Forms.Timer buttonToolTipTimer;

        private string dockToolTipText;

        private bool forceAutoSizeTabs;

        private bool hasBorders;

        /// <summary>
        /// True between ISupportInitialize.BeginInit and EndInit, while designer code is still
        /// setting properties in bulk.
        /// </summary>
        private bool initializing;

        private int minimumTabWidth;

        /// <summary>
        /// Hit test captured on mouse down, kept so that mouse up can tell whether the press ended
        /// on the same target.
        /// </summary>
        private GradientTabHitTestResult mouseDownHitTestResult;

        private GradientTabHitTestResult mouseOverHitTestResult;

        private int selectedIndex;

        private BindingList<GradientTab> tabs;

        private Padding textPadding;

        private Image undockButtonHoveredImage;

        private Image undockButtonImage;

        private Image undockButtonPressedImage;

        private string undockToolTipText;

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool AllowDocking
        {
            get
            {
                return this.allowDocking;
            }
            set
            {
                // Equal values return early so that designer resets and repeated assignments do
                // not trigger a layout pass.
                if (this.allowDocking == value)
                {
                    return;
                }
                this.allowDocking = value;
                this.CalculateLayout();
            }
        }

        [Category("Appearance")]
        [Description("The image for the dock button when it is in the hovered state.")]
        public Image DockButtonHoveredImage
        {
            get
            {
                return this.dockButtonHoveredImage;
            }
            set
            {
                if (this.dockButtonHoveredImage == value)
                {
                    return;
                }
                this.dockButtonHoveredImage = value;
                this.CalculateLayout();
            }
        }

        [Category("Appearance")]
        [Description("The image for the dock button when it is in the normal state.")]
        public Image DockButtonImage
        {
            get
            {
                return this.dockButtonImage;
            }
            set
            {
                if (this.dockButtonImage == value)
                {
                    return;
                }
                this.dockButtonImage = value;
                this.CalculateLayout();
            }
        }

        /// <summary>
        /// Must match the value the constructor assigns, or the designer will treat the default as
        /// changed and serialize it.
        /// </summary>
        [DefaultValue(typeof(Padding), "0,5,3,0")]
        [Category("Appearance")]
        [Description("The padding used for positioning the dock button.")]
        public Padding DockButtonPadding
        {
            get
            {
                return this.dockButtonPadding;
            }
            set
            {
                if (this.dockButtonPadding == value)
                {
                    return;
                }
                this.dockButtonPadding = value;
                this.CalculateLayout();
            }
        }

        [Description("The image for the dock button when it is in the pressed state.")]
        [Category("Appearance")]
        public Image DockButtonPressedImage
        {
            get
            {
                return this.dockButtonPressedImage;
            }
            set
            {
                if (this.dockButtonPressedImage == value)
                {
                    return;
                }
                this.dockButtonPressedImage = value;
                this.CalculateLayout();
            }
        }

        /// <summary>
        /// Must stay identical to DefaultDockToolTipText so that the designer recognises the
        /// default.
        /// </summary>
        [DefaultValue("Dock PowerView back to main window")]
        [Category("Appearance")]
        [Description("The text used for the dock tooltip.")]
        public string DockToolTipText
        {
            get
            {
                return this.dockToolTipText;
            }
            set
            {
                if (this.dockToolTipText == value)
                {
                    return;
                }
                this.dockToolTipText = value;
                this.CalculateLayout();
            }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ForceAutoSizeTabs
        {
            get
            {
                return this.forceAutoSizeTabs;
            }
            set
            {
                if (this.forceAutoSizeTabs == value)
                {
                    return;
                }
                this.forceAutoSizeTabs = value;
                this.CalculateLayout();
            }
        }

        [Description("Indicates whether the tabs will be drawn with borders.")]
        [DefaultValue(false)]
        [Category("Appearance")]
        public bool HasBorders
        {
            get
            {
                return this.hasBorders;
            }
            set
            {
                if (this.hasBorders == value)
                {
                    return;
                }
                this.hasBorders = value;
                this.CalculateLayout();
            }
        }

        /// <summary>
        /// Must stay equal to DefaultMinimumTabWidth.
        /// </summary>
        [DefaultValue(40)]
        [Category("Appearance")]
        public int MinimumTabWidth
        {
            get
            {
                return this.minimumTabWidth;
            }
            set
            {
                if (this.minimumTabWidth == value)
                {
                    return;
                }
                this.minimumTabWidth = value;
                this.CalculateLayout();
            }
        }

        /// <summary>
        /// Writing an index out of range throws from the list indexer before any selection event is
        /// raised. Writing it while tabs is null clears the selection instead.
        /// </summary>
        [Browsable(false)]
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                // The setter goes through SelectedTab so that the changing and changed events fire
                // in one place only.
                this.SelectedTab = ((this.tabs != null) ? this.tabs[value] : null);
            }
        }

        [Browsable(false)]
        public GradientTab SelectedTab
        {
            get
            {
                // Reading assumes selectedIndex is still valid for the current list; a shrinking
                // list must reset it first, or the indexer throws.
                return (this.tabs != null && this.selectedIndex != -1) ? this.tabs[this.selectedIndex] : null;
            }
            set
            {
                if (this.tabs == null)
                {
                    this.selectedIndex = -1;
                    return;
                }
                // A tab that is not in the list, including null, clears the selection without
                // raising either event.
                int selectedIndex = this.tabs.IndexOf(value);
                if (selectedIndex == -1)
                {
                    this.selectedIndex = -1;
                    return;
                }
                // Reselecting the current tab is a no-op, so listeners only hear about real
                // changes.
                if (selectedIndex == this.selectedIndex)
                {
                    return;
                }
                // Changing is raised while selectedIndex still holds the old value, so handlers
                // can compare the old and new indices. Changed is raised only after the field is
                // updated.
                this.OnSelectedGradientTabChanging(new SelectedGradientTabChangingEventArgs(this.selectedIndex, selectedIndex));
                this.selectedIndex = selectedIndex;
                this.OnSelectedGradientTabChanged(new SelectedGradientTabChangedEventArgs(this.selectedIndex));
                // The repaint waits until after both events, so it shows whatever state the
                // handlers leave behind.
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public BindingList<GradientTab> Tabs
        {
            get
            {
                return this.tabs;
            }
            set
            {
                // Assigning the same list again would leave its ListChanged handler attached
                // twice; returning early avoids that.
                if (this.tabs == value)
                {
                    return;
                }
                // Detach from the old list before replacing it, so that edits to a list no longer
                // shown do not reach Tabs_ListChanged.
                if (this.tabs != null)
                {
                    this.tabs.ListChanged -= this.Tabs_ListChanged;
                }
                this.tabs = value;
                if (this.tabs != null)
                {
                    this.tabs.ListChanged += this.Tabs_ListChanged;
                }
                // Layout reruns even when the new list is null, so any stale tab bounds are
                // cleared.
                this.CalculateLayout();
            }
        }

        [Category("Appearance")]
        [Description("The image for the undock button when it is in the hovered state.")]
        public Image UndockButtonHoveredImage
        {
            get
            {
                return this.undockButtonHoveredImage;
            }
            set
            {
                if (this.undockButtonHoveredImage == value)
                {
                    return;
                }
                this.undockButtonHoveredImage = value;
                this.CalculateLayout();
            }
        }

        [Description("The image for the undock button when it is in the normal state.")]
        [Category("Appearance")]
        public Image UndockButtonImage
        {
            get
            {
                return this.undockButtonImage;
            }
            set
            {
                if (this.undockButtonImage == value)
                {
                    return;
                }
                this.undockButtonImage = value;
                this.CalculateLayout();
            }
        }

        [Description("The image for the undock button when it is in the pressed state.")]
        [Category("Appearance")]
        public Image UndockButtonPressedImage
        {
            get
            {
                return this.undockButtonPressedImage;
            }
            set
            {
                if (this.undockButtonPressedImage == value)
                {
                    return;
                }
                this.undockButtonPressedImage = value;
                this.CalculateLayout();
            }
        }

        [DefaultValue("Undock this PowerView into its own window")]
        [Description("The text used for the undock tooltip.")]
        [Category("Appearance")]
        public string UndockToolTipText
        {
            get
            {
                return this.undockToolTipText;
            }
            set
            {
                if (this.undockToolTipText == value)
                {
                    return;
                }
                this.undockToolTipText = value;
                this.CalculateLayout();
            }
        }

        /// <summary>
        /// Hidden from the property grid; the setter keeps the hovered flags on the tab bounds in
        /// step with the current hit result.
        /// </summary>
        [Browsable(false)]
        private GradientTabHitTestResult MouseOverHitTestResult
        {
            get
            {
                return this.mouseOverHitTestResult;
            }
            set
            {
                // The dock and undock hovered flags are cleared and set together, because one tab
                // shows only one of the two buttons at a time and both flags describe that one
                // button.
                if (this.mouseOverHitTestResult != null && this.mouseOverHitTestResult.DockButtonHovered)
                {
                    this.mouseOverHitTestResult.GradientTabBounds.DockButtonHovered = false;
                    this.mouseOverHitTestResult.GradientTabBounds.UndockButtonHovered = false;
                }
                // The new target's flags are set after the old one's are cleared. If the old and
                // new results share the same bounds, the flags therefore end up set.
                if (value != null && value.DockButtonHovered)
                {
                    value.GradientTabBounds.DockButtonHovered = true;
                    value.GradientTabBounds.UndockButtonHovered = true;
                }
                this.mouseOverHitTestResult = value;
            }
        }

        public event EventHandler<SelectedGradientTabChangedEventArgs> SelectedTabChanged;

        public event EventHandler<SelectedGradientTabChangingEventArgs> SelectedTabChanging;

        public event EventHandler<GradientTabDockButtonClickedEventArgs> DockButtonClicked;

        public GradientTabStrip()
        {
        }

        private void ResetDockButtonHoveredImage()
        {
        }

        private void ResetDockButtonImage()
        {
        }

        private void ResetDockButtonPressedImage()
        {
        }

        private void ResetUndockButtonHoveredImage()
        {
        }

        private void ResetUndockButtonImage()
        {
        }

        private void ResetUndockButtonPressedImage()
        {
        }

        /// <summary>
        /// Returning false keeps the designer from writing these images into form code, so the
        /// images always come from the control's own defaults.
        /// </summary>
        private bool ShouldSerializeDockButtonHoveredImage()
        {
            return false;
        }

        private bool ShouldSerializeDockButtonImage()
        {
            return false;
        }

        private bool ShouldSerializeDockButtonPressedImage()
        {
            return false;
        }

        private bool ShouldSerializeUndockButtonHoveredImage()
        {
            return false;
        }

        private bool ShouldSerializeUndockButtonImage()
        {
            return false;
        }

        private bool ShouldSerializeUndockButtonPressedImage()
        {
            return false;
        }

        /// <summary>
        /// Explicit implementation, so BeginInit and EndInit are reached only through
        /// ISupportInitialize, as designer-generated code calls them.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private GradientTabBounds GetTabBounds(GradientTab tab)
        {
            return null;
        }

        private GradientTabHitTestResult MouseHitTest(Point clientPoint)
        {
            return null;
        }

        private Size CalculateMaximumButtonBounds(Size buttonSize, Size buttonHoveredSize, Size buttonPressedSize)
        {
            return Size.Empty;
        }

        private void UpdateDockButtonBounds(GradientTabBounds bounds, Size undockButtonSize, Size undockButtonHoveredSize, Size undockButtonPressedSize, Size dockButtonSize, Size dockButtonHoveredSize, Size dockButtonPressedSize)
        {
        }

        private Size GetButtonImageSize(Image image)
        {
            return Size.Empty;
        }

        /// <summary>
        /// Computes the desired tab rectangles from the measured sizes of all six button images, so
        /// that one button slot can fit the largest of its states.
        /// </summary>
        private List<GradientTabBounds> CalculatePrefferedLayout(Size undockButtonSize, Size undockButtonHoveredSize, Size undockButtonPressedSize, Size dockButtonSize, Size dockButtonHoveredSize, Size dockButtonPressedSize)
        {
            return null;
        }

        protected virtual void CalculateLayout()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        protected virtual void DrawTab(Graphics graphics, GradientTab tab)
        {
        }

        /// <summary>
        /// Places the dock button inside tabBounds. maximumOuterBounds is the largest image across
        /// the button's states, which keeps the button's position fixed as its image changes.
        /// </summary>
        protected virtual Rectangle GetDockButtonBounds(Rectangle tabBounds, Size buttonSize, Size maximumOuterBounds)
        {
            return Rectangle.Empty;
        }

        protected virtual void OnDockButtonClicked(GradientTabDockButtonClickedEventArgs e)
        {
        }

        protected override void OnFontChanged(EventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
        }

        protected override void OnMouseLeave(EventArgs e)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        protected virtual void OnSelectedGradientTabChanged(SelectedGradientTabChangedEventArgs e)
        {
        }

        /// <summary>
        /// Raised before selectedIndex changes; see the SelectedTab setter.
        /// </summary>
        protected virtual void OnSelectedGradientTabChanging(SelectedGradientTabChangingEventArgs e)
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
        }

        private void buttonToolTipTimer_Tick(object sender, EventArgs e)
        {
        }

        private void Tabs_ListChanged(object sender, ListChangedEventArgs e)
        {
        }
    }
}
