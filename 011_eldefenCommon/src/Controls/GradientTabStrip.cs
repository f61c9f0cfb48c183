/*
 * Draws a row of gradient-filled tabs and turns mouse input into selection changes and dock-button
 * clicks. For a tab that can be docked, it also draws a dock or undock image button. Tabs live in
 * a BindingList whose changes, like most property setters, run CalculateLayout. CalculateLayout
 * rebuilds one bounds entry per tab and narrows the tabs when they do not fit. The mouse handlers
 * test points against that layout and keep two hit-test results, one for the pointer and one for
 * the left press, which DrawTab reads to pick the gradient and button image. A timer delays the
 * button tooltip, and layout is held off between BeginInit and EndInit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    public class GradientTabStrip : Control, ISupportInitialize
    {
        /// <summary>
        /// Paired with the DefaultValue attribute on DockToolTipText, so the designer writes no
        /// code while the text is unchanged.
        /// </summary>
        private const string DefaultDockToolTipText = "Dock PowerView back to main window";

        private const string DefaultUndockToolTipText = "Undock this PowerView into its own window";

        /// <summary>
        /// Lower bound for every visible tab's width, both when first sized and when narrowed to
        /// fit.
        /// </summary>
        private const int DefaultMinimumTabWidth = 40;

        /// <summary>
        /// Sentinel for selectedIndex; it equals what IndexOf returns for a tab not in the list.
        /// </summary>
        private const int NotSelected = -1;

        /// <summary>
        /// The six default images are loaded once by the static constructor, given to each new
        /// strip, and restored by the Reset methods.
        /// </summary>
        private static readonly Image DefaultDockButtonHoveredImage;

        private static readonly Image DefaultDockButtonImage;

        private static readonly Image DefaultDockButtonPressedImage;

        private static readonly Image DefaultUndockButtonHoveredImage;

        private static readonly Image DefaultUndockButtonImage;

        private static readonly Image DefaultUndockButtonPressedImage;

        /// <summary>
        /// Three-stop vertical gradients; DrawTab uses selectedBlend for the selected tab,
        /// hoverBlend for the tab under the pointer and normalBlend otherwise.
        /// </summary>
        private static readonly ColorBlend hoverBlend;

        private static readonly ColorBlend normalBlend;

        private static readonly ColorBlend selectedBlend;

        /// <summary>
        /// Parallel to tabs: entry i holds the bounds of tab i. Only CalculateLayout refills it, so
        /// it can be shorter than tabs while initializing; every reader checks its Count.
        /// </summary>
        private readonly List<GradientTabBounds> tabLayout;

        private bool allowDocking;

        /// <summary>
        /// Re-entrancy guard: while set, CalculateLayout returns at once.
        /// </summary>
        private bool calculatingLayout;

        private Image dockButtonHoveredImage;

        private Image dockButtonImage;

        /// <summary>
        /// Top and Right place the button slot inside the tab, Horizontal is added to auto-sized
        /// tab widths, and Left is the gap kept between caption and button.
        /// </summary>
        private Padding dockButtonPadding;

        private Image dockButtonPressedImage;

        private ToolTip buttonToolTip;

        /// <summary>
        /// Delays the dock tooltip until the pointer has rested on a button; see
        /// buttonToolTipTimer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer buttonToolTipTimer;

        private string dockToolTipText;

        private bool forceAutoSizeTabs;

        private bool hasBorders;

        /// <summary>
        /// True between BeginInit and EndInit; CalculateLayout does nothing while it is set.
        /// </summary>
        private bool initializing;

        private int minimumTabWidth;

        /// <summary>
        /// Result of the last left press, cleared on release and by CalculateLayout. DrawTab reads
        /// it to show a pressed button, and OnMouseUp to decide on a click.
        /// </summary>
        private GradientTabHitTestResult mouseDownHitTestResult;

        /// <summary>
        /// Result of the last mouse move; set through MouseOverHitTestResult so the hover flags on
        /// the bounds follow it.
        /// </summary>
        private GradientTabHitTestResult mouseOverHitTestResult;

        /// <summary>
        /// Index into tabs or NotSelected. Tabs_ListChanged keeps it on the same tab as the list
        /// changes.
        /// </summary>
        private int selectedIndex;

        private BindingList<GradientTab> tabs;

        /// <summary>
        /// Not exposed as a property: 6 pixels each side of the caption, used when measuring and
        /// drawing text.
        /// </summary>
        private Padding textPadding;

        private Image undockButtonHoveredImage;

        private Image undockButtonImage;

        private Image undockButtonPressedImage;

        private string undockToolTipText;

        private DockStyle areaAlignment;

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
                // Like most setters here, an unchanged value returns at once; any change rebuilds
                // the layout, which also repaints.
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
                // Image sizes decide the button slot size and the width of auto-sized dockable
                // tabs, so a new image needs a new layout.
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
                // When this image is null, its size counts as empty and the slot is sized from the
                // other two images.
                this.CalculateLayout();
            }
        }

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

        [DefaultValue(DefaultDockToolTipText)]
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
                // When true, every visible tab is sized from its caption, whatever its own Width
                // and AutoSize say.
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

        [DefaultValue(DefaultMinimumTabWidth)]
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
                // No range check is made; the value is used as the floor in both sizing passes.
                this.CalculateLayout();
            }
        }

        /// <summary>
        /// Writing an index out of range throws from the list indexer before any selection event is
        /// raised. Writing NotSelected (-1), or any index while tabs is null, clears the selection
        /// instead.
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
                this.SelectedTab = ((this.tabs != null && value != NotSelected) ? this.tabs[value] : null);
            }
        }

        [Browsable(false)]
        public GradientTab SelectedTab
        {
            get
            {
                // With no list or no selection this returns null rather than throwing.
                return (this.tabs != null && this.selectedIndex != NotSelected) ? this.tabs[this.selectedIndex] : null;
            }
            set
            {
                // With no list, the selection is cleared silently: no events and no repaint.
                if (this.tabs == null)
                {
                    this.selectedIndex = NotSelected;
                    return;
                }
                // Setting null, or a tab not in the list, gives -1 here and clears the selection
                // silently, without raising SelectedTabChanging or SelectedTabChanged.
                int selectedIndex = this.tabs.IndexOf(value);
                if (selectedIndex == -1)
                {
                    this.selectedIndex = NotSelected;
                    return;
                }
                // Reselecting the current tab raises nothing.
                if (selectedIndex == this.selectedIndex)
                {
                    return;
                }
                // Read before the index changes, so both event args carry the old and the new tab.
                GradientTab previousTab = this.SelectedTab;
                // Changing is raised while selectedIndex still points at the old tab, so handlers
                // see the old SelectedTab; Changed is raised after the update.
                this.OnSelectedGradientTabChanging(new SelectedGradientTabChangingEventArgs(previousTab, value));
                this.selectedIndex = selectedIndex;
                this.OnSelectedGradientTabChanged(new SelectedGradientTabChangedEventArgs(previousTab, value));
                // The selected tab changes gradient and is drawn last, so the whole strip
                // repaints.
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
                if (this.tabs == value)
                {
                    return;
                }
                if (this.tabs != null)
                {
                    // The old list is unhooked so its later changes no longer alter this control's
                    // selection or layout.
                    this.tabs.ListChanged -= this.Tabs_ListChanged;
                }
                this.tabs = value;
                if (this.tabs != null)
                {
                    this.tabs.ListChanged += this.Tabs_ListChanged;
                }
                // A null list is allowed; the layout is then emptied and nothing is drawn.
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

        [DefaultValue(DefaultUndockToolTipText)]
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
        /// The edge of the strip the tabs stand on: Bottom gives tabs rounded at the top, any
        /// other value tabs rounded at the bottom.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(DockStyle.Bottom)]
        public DockStyle AreaAlignment
        {
            get
            {
                return this.areaAlignment;
            }
            set
            {
                if (this.areaAlignment == value)
                {
                    return;
                }
                this.areaAlignment = value;
                // Only the tab shape depends on this, so a repaint is enough and no relayout is
                // needed.
                this.Invalidate();
            }
        }

        [Browsable(false)]
        private GradientTabHitTestResult MouseOverHitTestResult
        {
            get
            {
                return this.mouseOverHitTestResult;
            }
            set
            {
                // Hover is mirrored onto the bounds objects because DrawTab reads it from there.
                // The previous tab's flags are cleared before the new ones are set, so at most one
                // tab shows a hovered button.
                if (this.mouseOverHitTestResult != null && this.mouseOverHitTestResult.DockButtonHovered)
                {
                    this.mouseOverHitTestResult.GradientTabBounds.DockButtonHovered = false;
                    this.mouseOverHitTestResult.GradientTabBounds.UndockButtonHovered = false;
                }
                if (value != null && value.DockButtonHovered)
                {
                    // Both flags are set together, so whichever button the tab shows, dock or
                    // undock, draws hovered.
                    value.GradientTabBounds.DockButtonHovered = true;
                    value.GradientTabBounds.UndockButtonHovered = true;
                }
                this.mouseOverHitTestResult = value;
            }
        }

        public event EventHandler<SelectedGradientTabChangedEventArgs> SelectedTabChanged;

        public event EventHandler<SelectedGradientTabChangingEventArgs> SelectedTabChanging;

        public event EventHandler<GradientTabDockButtonClickedEventArgs> DockButtonClicked;

        static GradientTabStrip()
        {
            // Static resources are loaded once per process and shared by every strip.
            DefaultDockButtonImage = Properties.Resources.Redock;
            DefaultDockButtonHoveredImage = Properties.Resources.Redock___hover_effect;
            DefaultDockButtonPressedImage = Properties.Resources.Redock___click_effect;
            DefaultUndockButtonImage = Properties.Resources.Undock;
            DefaultUndockButtonHoveredImage = Properties.Resources.Undock___hover_effect;
            DefaultUndockButtonPressedImage = Properties.Resources.Undock___click_effect;

            normalBlend = new ColorBlend();
            normalBlend.Colors = new Color[] { Color.FromArgb(250, 250, 250), Color.FromArgb(225, 228, 232), Color.FromArgb(200, 205, 212) };
            // Positions 0, 0.5 and 1 spread the three colours over the tab height, lightest at the
            // top.
            normalBlend.Positions = new float[] { 0.0f, 0.5f, 1.0f };

            hoverBlend = new ColorBlend();
            hoverBlend.Colors = new Color[] { Color.FromArgb(255, 252, 240), Color.FromArgb(255, 232, 170), Color.FromArgb(250, 210, 120) };
            hoverBlend.Positions = new float[] { 0.0f, 0.5f, 1.0f };

            selectedBlend = new ColorBlend();
            selectedBlend.Colors = new Color[] { Color.FromArgb(235, 244, 255), Color.FromArgb(141, 189, 255), Color.FromArgb(82, 122, 229) };
            selectedBlend.Positions = new float[] { 0.0f, 0.5f, 1.0f };
        }

        public GradientTabStrip()
        {
            // Painting happens only in OnPaint and double-buffered, and ResizeRedraw repaints the
            // whole strip on every resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

            // Created before Tabs is assigned below, because that setter runs CalculateLayout,
            // which clears this list.
            this.tabLayout = new List<GradientTabBounds>();
            this.selectedIndex = NotSelected;
            this.allowDocking = true;
            this.areaAlignment = DockStyle.Bottom;
            this.dockButtonPadding = new Padding(0, 5, 3, 0);
            this.textPadding = new Padding(6, 0, 6, 0);
            this.dockToolTipText = DefaultDockToolTipText;
            this.undockToolTipText = DefaultUndockToolTipText;
            this.minimumTabWidth = DefaultMinimumTabWidth;

            this.dockButtonImage = DefaultDockButtonImage;
            this.dockButtonHoveredImage = DefaultDockButtonHoveredImage;
            this.dockButtonPressedImage = DefaultDockButtonPressedImage;
            this.undockButtonImage = DefaultUndockButtonImage;
            this.undockButtonHoveredImage = DefaultUndockButtonHoveredImage;
            this.undockButtonPressedImage = DefaultUndockButtonPressedImage;

            // The tooltip is never bound to the control with SetToolTip; it is shown and hidden by
            // hand at the pointer position.
            this.buttonToolTip = new ToolTip();
            this.buttonToolTipTimer = new System.Windows.Forms.Timer();
            this.buttonToolTipTimer.Interval = 500;
            this.buttonToolTipTimer.Tick += this.buttonToolTipTimer_Tick;

            // Assigning through the property hooks ListChanged and runs the first layout;
            // initializing is still false here.
            this.Tabs = new BindingList<GradientTab>();
        }

        /// <summary>
        /// Adds a tab with the given caption and width and returns it.
        /// </summary>
        public GradientTab Add(string text, int width)
        {
            return this.Add(text, width, false);
        }

        /// <summary>
        /// isDockable only marks the tab; its button appears only while AllowDocking is also true.
        /// Adding raises ListChanged, which relayouts.
        /// </summary>
        public GradientTab Add(string text, int width, bool isDockable)
        {
            GradientTab tab = new GradientTab(text, width);
            tab.IsDockable = isDockable;
            this.tabs.Add(tab);
            return tab;
        }

        /// <summary>
        /// Removes the first tab whose Text is name; an unknown name does nothing.
        /// </summary>
        public void Remove(string name)
        {
            GradientTab tab = this.FindTab(name);
            if (tab != null)
            {
                this.tabs.Remove(tab);
            }
        }

        /// <summary>
        /// Selects the first tab whose Text is name; an unknown name clears the selection.
        /// </summary>
        public void SelectTabByName(string name)
        {
            this.SelectedTab = this.FindTab(name);
        }

        /// <summary>
        /// An unknown name does nothing; the first tab whose Text matches is changed.
        /// </summary>
        public void SetTabDocked(string name, bool docked)
        {
            GradientTab tab = this.FindTab(name);
            if (tab != null)
            {
                tab.IsDocked = docked;
            }
        }

        /// <summary>
        /// An unknown name does nothing; a hidden tab keeps an entry in the layout but gets empty
        /// bounds and is neither drawn nor hit.
        /// </summary>
        public void SetTabVisibility(string name, bool visible)
        {
            GradientTab tab = this.FindTab(name);
            if (tab != null)
            {
                tab.Visible = visible;
            }
        }

        public void SetDockingAllowed(bool allowed)
        {
            this.AllowDocking = allowed;
        }

        /// <summary>
        /// Linear search with case-sensitive ordinal string equality; with duplicate captions the
        /// first match wins, and a null list gives null.
        /// </summary>
        private GradientTab FindTab(string name)
        {
            if (this.tabs != null)
            {
                foreach (GradientTab tab in this.tabs)
                {
                    if (tab.Text == name)
                    {
                        return tab;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The Windows Forms designer finds ResetX and ShouldSerializeX methods by name. Reset goes
        /// through the property setter, so it also relayouts.
        /// </summary>
        private void ResetDockButtonHoveredImage()
        {
            this.DockButtonHoveredImage = DefaultDockButtonHoveredImage;
        }

        private void ResetDockButtonImage()
        {
            this.DockButtonImage = DefaultDockButtonImage;
        }

        private void ResetDockButtonPressedImage()
        {
            this.DockButtonPressedImage = DefaultDockButtonPressedImage;
        }

        private void ResetUndockButtonHoveredImage()
        {
            this.UndockButtonHoveredImage = DefaultUndockButtonHoveredImage;
        }

        private void ResetUndockButtonImage()
        {
            this.UndockButtonImage = DefaultUndockButtonImage;
        }

        private void ResetUndockButtonPressedImage()
        {
            this.UndockButtonPressedImage = DefaultUndockButtonPressedImage;
        }

        /// <summary>
        /// Returning false keeps these images out of designer-generated code; a form gets the
        /// constructor defaults unless code sets them.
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

        void ISupportInitialize.BeginInit()
        {
            this.initializing = true;
        }

        /// <summary>
        /// One layout pass here replaces the passes the setters skipped during initialization.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            this.initializing = false;
            this.CalculateLayout();
        }

        private GradientTabBounds GetTabBounds(GradientTab tab)
        {
            // Looks the tab up by position, so the result is null when the tab is not in the list
            // or the layout has not caught up with it.
            int index = (this.tabs != null) ? this.tabs.IndexOf(tab) : -1;
            return (index >= 0 && index < this.tabLayout.Count) ? this.tabLayout[index] : null;
        }

        /// <summary>
        /// A docked tab shows the undock button and an undocked one the dock button; a point on
        /// that button hits the DockButton area, elsewhere on a visible tab the Tab area.
        /// </summary>
        private GradientTabHitTestResult MouseHitTest(Point clientPoint)
        {
            GradientTabHitTestResult result = new GradientTabHitTestResult();
            result.ClientPoint = clientPoint;
            result.Area = GradientTabArea.None;
            result.DockButtonState = GradientTabDockButtonState.NotDockable;

            // Stops at whichever list is shorter, so a layout that lags the tab list cannot index
            // past its end.
            for (int i = 0; this.tabs != null && i < this.tabs.Count && i < this.tabLayout.Count; i++)
            {
                GradientTab tab = this.tabs[i];
                GradientTabBounds bounds = this.tabLayout[i];
                // Tabs are laid out left to right without overlap, so the first visible tab
                // containing the point is the only one.
                if (!tab.Visible || !bounds.TabBounds.Contains(clientPoint))
                {
                    continue;
                }

                GradientTabInfo info = new GradientTabInfo();
                info.Tab = tab;
                info.Bounds = bounds;
                result.TabInfo = info;
                result.Success = true;
                result.Area = GradientTabArea.Tab;

                // Dockable already combines AllowDocking with the tab's IsDockable.
                if (bounds.Dockable)
                {
                    // Only the button the tab currently shows is tested: undock when docked, dock
                    // otherwise.
                    Rectangle button = tab.IsDocked ? bounds.UndockButtonBounds : bounds.DockButtonBounds;
                    if (button.Contains(clientPoint))
                    {
                        result.Area = GradientTabArea.DockButton;
                        result.DockButtonState = tab.IsDocked ? GradientTabDockButtonState.UndockHovered : GradientTabDockButtonState.DockHovered;
                    }
                    else
                    {
                        result.DockButtonState = tab.IsDocked ? GradientTabDockButtonState.Undock : GradientTabDockButtonState.Dock;
                    }
                }
                break;
            }
            // On a miss the result keeps Area None, NotDockable and no TabInfo.
            return result;
        }

        /// <summary>
        /// The slot must fit the largest of the three state images, so swapping images on hover or
        /// press never moves the slot. Sizes 16x16, 18x18 and 16x20 give 18x20.
        /// </summary>
        private Size CalculateMaximumButtonBounds(Size buttonSize, Size buttonHoveredSize, Size buttonPressedSize)
        {
            return new Size(Math.Max(buttonSize.Width, Math.Max(buttonHoveredSize.Width, buttonPressedSize.Width)),
                            Math.Max(buttonSize.Height, Math.Max(buttonHoveredSize.Height, buttonPressedSize.Height)));
        }

        private void UpdateDockButtonBounds(GradientTabBounds bounds, Size undockButtonSize, Size undockButtonHoveredSize, Size undockButtonPressedSize, Size dockButtonSize, Size dockButtonHoveredSize, Size dockButtonPressedSize)
        {
            Rectangle tab = bounds.TabBounds;
            bounds.UndockButtonBounds = this.GetDockButtonBounds(tab, undockButtonSize, bounds.MaximumUndockButtonSize);
            bounds.UndockButtonHoveredBounds = this.GetDockButtonBounds(tab, undockButtonHoveredSize, bounds.MaximumUndockButtonSize);
            bounds.UndockButtonPressedBounds = this.GetDockButtonBounds(tab, undockButtonPressedSize, bounds.MaximumUndockButtonSize);
            bounds.DockButtonBounds = this.GetDockButtonBounds(tab, dockButtonSize, bounds.MaximumDockButtonSize);
            bounds.DockButtonHoveredBounds = this.GetDockButtonBounds(tab, dockButtonHoveredSize, bounds.MaximumDockButtonSize);
            bounds.DockButtonPressedBounds = this.GetDockButtonBounds(tab, dockButtonPressedSize, bounds.MaximumDockButtonSize);
        }

        private Size GetButtonImageSize(Image image)
        {
            // A missing image counts as zero size and so adds nothing to the slot.
            return (image != null) ? image.Size : Size.Empty;
        }

        private List<GradientTabBounds> CalculatePrefferedLayout(Size undockButtonSize, Size undockButtonHoveredSize, Size undockButtonPressedSize, Size dockButtonSize, Size dockButtonHoveredSize, Size dockButtonPressedSize)
        {
            List<GradientTabBounds> layout = new List<GradientTabBounds>();
            Size maximumUndock = this.CalculateMaximumButtonBounds(undockButtonSize, undockButtonHoveredSize, undockButtonPressedSize);
            Size maximumDock = this.CalculateMaximumButtonBounds(dockButtonSize, dockButtonHoveredSize, dockButtonPressedSize);
            // The wider of the two slots plus horizontal padding: slots 18 and 16 wide with
            // padding 0,5,3,0 give 18 + 3 = 21.
            int buttonWidth = Math.Max(maximumUndock.Width, maximumDock.Width) + this.dockButtonPadding.Horizontal;
            // Every tab takes the full client height inside Padding, clamped at zero.
            int height = Math.Max(0, this.ClientSize.Height - this.Padding.Vertical);
            int left = this.Padding.Left;

            // One bounds per tab, so indexes follow the tab list; hidden tabs keep empty bounds.
            foreach (GradientTab tab in this.tabs)
            {
                GradientTabBounds bounds = new GradientTabBounds();
                bounds.Dockable = this.allowDocking && tab.IsDockable;
                bounds.MaximumDockButtonSize = maximumDock;
                bounds.MaximumUndockButtonSize = maximumUndock;
                layout.Add(bounds);

                // The hidden tab keeps its bounds entry with empty TabBounds and takes no
                // horizontal space.
                if (!tab.Visible)
                {
                    continue;
                }

                int width = tab.Width;
                if (this.forceAutoSizeTabs || tab.AutoSize)
                {
                    // Example: a caption 50 pixels wide plus textPadding 12 gives 62, and on a
                    // dockable tab plus buttonWidth 21 gives 83.
                    width = TextRenderer.MeasureText(tab.Text ?? string.Empty, this.Font).Width + this.textPadding.Horizontal;
                    if (bounds.Dockable)
                    {
                        width += buttonWidth;
                    }
                }
                // Applies to fixed and measured widths alike; 83 stays 83, while a fixed width of
                // 30 becomes 40 by default.
                width = Math.Max(width, this.minimumTabWidth);
                bounds.TabBounds = new Rectangle(left, this.Padding.Top, width, height);
                left += width;
            }

            // Tabs that do not fit are narrowed in proportion, never below MinimumTabWidth.
            int available = this.ClientSize.Width - this.Padding.Horizontal;
            int total = left - this.Padding.Left;
            // Example: widths 100, 80 and 60 (total 240) in 180 pixels become 75, 60 and 45.
            // Integer division rounds each down, and the MinimumTabWidth floor can push the row
            // past the available width.
            if (total > available && total > 0)
            {
                left = this.Padding.Left;
                foreach (GradientTabBounds bounds in layout)
                {
                    // Skips the empty bounds of hidden tabs, so they stay empty.
                    if (bounds.TabBounds.IsEmpty)
                    {
                        continue;
                    }
                    int width = Math.Max(this.minimumTabWidth, bounds.TabBounds.Width * available / total);
                    // Set only when this pass made the tab narrower than its preferred width.
                    bounds.AutoReduced = width < bounds.TabBounds.Width;
                    bounds.TabBounds = new Rectangle(left, bounds.TabBounds.Top, width, bounds.TabBounds.Height);
                    left += width;
                }
            }

            // Button bounds are computed after the final widths because the slot is anchored to
            // the tab's right edge.
            foreach (GradientTabBounds bounds in layout)
            {
                if (bounds.Dockable && !bounds.TabBounds.IsEmpty)
                {
                    this.UpdateDockButtonBounds(bounds, undockButtonSize, undockButtonHoveredSize, undockButtonPressedSize, dockButtonSize, dockButtonHoveredSize, dockButtonPressedSize);
                }
            }
            return layout;
        }

        protected virtual void CalculateLayout()
        {
            if (this.initializing || this.calculatingLayout)
            {
                return;
            }
            this.calculatingLayout = true;
            try
            {
                // Old hit-test results point at bounds objects about to be discarded, so they are
                // dropped. Writing the fields skips the setter's flag clearing, which those old
                // bounds no longer need.
                this.mouseOverHitTestResult = null;
                this.mouseDownHitTestResult = null;
                this.tabLayout.Clear();
                if (this.tabs != null)
                {
                    this.tabLayout.AddRange(this.CalculatePrefferedLayout(
                        this.GetButtonImageSize(this.undockButtonImage), this.GetButtonImageSize(this.undockButtonHoveredImage), this.GetButtonImageSize(this.undockButtonPressedImage),
                        this.GetButtonImageSize(this.dockButtonImage), this.GetButtonImageSize(this.dockButtonHoveredImage), this.GetButtonImageSize(this.dockButtonPressedImage)));
                }
            }
            finally
            {
                // The guard is reset even if measuring or image access throws, so later layouts
                // are not blocked.
                this.calculatingLayout = false;
            }
            // Outside the try, so the repaint runs only when the layout completed.
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.tabs != null)
                {
                    // The list may outlive the control; unhooking stops it from calling into a
                    // disposed strip.
                    this.tabs.ListChanged -= this.Tabs_ListChanged;
                }
                this.buttonToolTipTimer.Dispose();
                this.buttonToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the tab with the selected, hovered or normal gradient, then draws its caption and,
        /// for a dockable tab, the undock (docked tab) or dock button in its current state.
        /// </summary>
        protected virtual void DrawTab(Graphics graphics, GradientTab tab)
        {
            GradientTabBounds bounds = this.GetTabBounds(tab);
            // Tabs without bounds, hidden tabs and tabs squeezed to no width or height are not
            // drawn.
            if (bounds == null || !tab.Visible || bounds.TabBounds.Width <= 0 || bounds.TabBounds.Height <= 0)
            {
                return;
            }

            Rectangle rect = bounds.TabBounds;
            bool hovered = this.mouseOverHitTestResult != null && this.mouseOverHitTestResult.TabInfo != null && this.mouseOverHitTestResult.TabInfo.Tab == tab;
            // Selection beats hover: a selected tab under the pointer keeps the selected gradient.
            ColorBlend blend = (tab == this.SelectedTab) ? selectedBlend : (hovered ? hoverBlend : normalBlend);
            GlassDraw.ButtonShape shape = (this.areaAlignment == DockStyle.Bottom) ? GlassDraw.ButtonShape.RoundTop : GlassDraw.ButtonShape.RoundBottom;

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The shape is one pixel smaller than the tab, so a one-pixel border on its right and
            // bottom edges stays inside the tab.
            using (GraphicsPath path = GlassDraw.CreateShape(new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1), shape, 4))
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, blend.Colors[0], blend.Colors[blend.Colors.Length - 1], LinearGradientMode.Vertical))
                {
                    // The brush is built with the end colours, then InterpolationColors replaces
                    // them with the three-stop blend.
                    brush.InterpolationColors = blend;
                    graphics.FillPath(brush, path);
                }
                if (this.hasBorders)
                {
                    using (Pen pen = new Pen(Color.FromArgb(120, 120, 120)))
                    {
                        graphics.DrawPath(pen, path);
                    }
                }
            }

            Rectangle textRect = new Rectangle(rect.X + this.textPadding.Left, rect.Y + this.textPadding.Top,
                                               rect.Width - this.textPadding.Horizontal, rect.Height - this.textPadding.Vertical);
            Image button = null;
            Rectangle buttonRect = Rectangle.Empty;
            if (bounds.Dockable)
            {
                // Pressed needs a left press on this tab's button with the pointer still over a
                // button. Dragging off the button while holding shows the normal image.
                bool pressed = this.mouseDownHitTestResult != null && this.mouseDownHitTestResult.DockButtonHovered &&
                               this.mouseDownHitTestResult.TabInfo.Tab == tab && bounds.DockButtonHovered;
                if (tab.IsDocked)
                {
                    button = pressed ? this.undockButtonPressedImage : (bounds.UndockButtonHovered ? this.undockButtonHoveredImage : this.undockButtonImage);
                    buttonRect = pressed ? bounds.UndockButtonPressedBounds : (bounds.UndockButtonHovered ? bounds.UndockButtonHoveredBounds : bounds.UndockButtonBounds);
                }
                else
                {
                    button = pressed ? this.dockButtonPressedImage : (bounds.DockButtonHovered ? this.dockButtonHoveredImage : this.dockButtonImage);
                    buttonRect = pressed ? bounds.DockButtonPressedBounds : (bounds.DockButtonHovered ? bounds.DockButtonHoveredBounds : bounds.DockButtonBounds);
                }
                // The caption ends dockButtonPadding.Left before the button: with the text
                // starting at x + 6, the button at x + 60 and Left 0, the text gets 54 pixels.
                textRect.Width = Math.Max(0, buttonRect.Left - this.dockButtonPadding.Left - textRect.Left);
            }

            // EndEllipsis shortens captions of narrowed tabs; a disabled control draws grey text.
            TextRenderer.DrawText(graphics, tab.Text, this.Font, textRect, this.Enabled ? this.ForeColor : SystemColors.GrayText,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);

            if (button != null)
            {
                graphics.DrawImage(button, buttonRect);
            }
        }

        /// <summary>
        /// Example: tab (0, 0, 83, 24), padding Top 5 and Right 3, slot 18x20 gives a slot at (62,
        /// 5); a 16x16 image is centred at (63, 7). All three state rectangles share the slot, so
        /// they stay aligned.
        /// </summary>
        protected virtual Rectangle GetDockButtonBounds(Rectangle tabBounds, Size buttonSize, Size maximumOuterBounds)
        {
            // The slot sits at the top-right of the tab, inside DockButtonPadding; the image is
            // centred in it.
            Rectangle slot = new Rectangle(tabBounds.Right - this.dockButtonPadding.Right - maximumOuterBounds.Width,
                                           tabBounds.Top + this.dockButtonPadding.Top,
                                           maximumOuterBounds.Width, maximumOuterBounds.Height);
            return new Rectangle(slot.X + (slot.Width - buttonSize.Width) / 2, slot.Y + (slot.Height - buttonSize.Height) / 2,
                                 buttonSize.Width, buttonSize.Height);
        }

        protected virtual void OnDockButtonClicked(GradientTabDockButtonClickedEventArgs e)
        {
            if (this.DockButtonClicked != null)
            {
                this.DockButtonClicked(this, e);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Auto-sized widths are measured with Font, so a font change needs a new layout.
            this.CalculateLayout();
        }

        /// <summary>
        /// A left press on a tab selects it; a press on a dock button is only remembered, and
        /// becomes a click if the release comes on the same button.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Other mouse buttons neither select nor press.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Stored even on a miss. Area is Tab only off the button, so pressing a dock button
            // does not select its tab.
            this.mouseDownHitTestResult = this.MouseHitTest(e.Location);
            if (this.mouseDownHitTestResult.Area == GradientTabArea.Tab)
            {
                this.SelectedTab = this.mouseDownHitTestResult.TabInfo.Tab;
            }
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Goes through the setter so the hover flags on the bounds are cleared.
            this.MouseOverHitTestResult = null;
            this.buttonToolTipTimer.Stop();
            this.buttonToolTip.Hide(this);
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GradientTabHitTestResult result = this.MouseHitTest(e.Location);
            // True when the pointer was already on this same tab's button at the last move.
            bool sameButton = result.DockButtonHovered && this.mouseOverHitTestResult != null &&
                              this.mouseOverHitTestResult.DockButtonHovered && this.mouseOverHitTestResult.TabInfo.Tab == result.TabInfo.Tab;
            this.MouseOverHitTestResult = result;
            if (!result.DockButtonHovered)
            {
                this.buttonToolTipTimer.Stop();
                this.buttonToolTip.Hide(this);
            }
            else if (!sameButton)
            {
                this.buttonToolTipTimer.Stop();
                this.buttonToolTipTimer.Start();
            }
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The press is taken and cleared first, so any release ends the pressed look whatever
            // follows.
            GradientTabHitTestResult down = this.mouseDownHitTestResult;
            this.mouseDownHitTestResult = null;
            if (down != null && down.DockButtonHovered)
            {
                GradientTabHitTestResult up = this.MouseHitTest(e.Location);
                // A click needs press and release on the same tab's button; pressing, dragging off
                // and releasing raises nothing.
                if (up.DockButtonHovered && up.TabInfo.Tab == down.TabInfo.Tab)
                {
                    this.OnDockButtonClicked(new GradientTabDockButtonClickedEventArgs(up.TabInfo.Tab));
                }
            }
            this.Invalidate();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            this.CalculateLayout();
        }

        /// <summary>
        /// The selected tab is drawn last, over its neighbours.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint raises the Paint event before the tabs are drawn.
            base.OnPaint(e);
            if (this.tabs == null)
            {
                return;
            }
            GradientTab selected = this.SelectedTab;
            // Hidden tabs are passed too; DrawTab skips them.
            foreach (GradientTab tab in this.tabs)
            {
                if (tab != selected)
                {
                    this.DrawTab(e.Graphics, tab);
                }
            }
            if (selected != null)
            {
                this.DrawTab(e.Graphics, selected);
            }
        }

        protected virtual void OnSelectedGradientTabChanged(SelectedGradientTabChangedEventArgs e)
        {
            if (this.SelectedTabChanged != null)
            {
                this.SelectedTabChanged(this, e);
            }
        }

        protected virtual void OnSelectedGradientTabChanging(SelectedGradientTabChangingEventArgs e)
        {
            if (this.SelectedTabChanging != null)
            {
                this.SelectedTabChanging(this, e);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // ResizeRedraw already repaints; widths and the fit-to-width pass also need the new
            // size.
            this.CalculateLayout();
        }

        /// <summary>
        /// Shows the dock or undock tip under the pointer once it has rested on the button.
        /// </summary>
        private void buttonToolTipTimer_Tick(object sender, EventArgs e)
        {
            // Stopped at once so the tip is shown only once per arrival on a button.
            this.buttonToolTipTimer.Stop();
            GradientTabHitTestResult over = this.mouseOverHitTestResult;
            // The pointer may have left the button before the timer fired.
            if (over == null || !over.DockButtonHovered)
            {
                return;
            }
            string text = over.TabInfo.Tab.IsDocked ? this.undockToolTipText : this.dockToolTipText;
            Point point = this.PointToClient(Control.MousePosition);
            // The tip appears half a cursor height below the pointer, so it does not sit under the
            // cursor.
            this.buttonToolTip.Show(text, this, point.X, point.Y + Cursor.Current.Size.Height / 2);
        }

        /// <summary>
        /// Keeps selectedIndex on the same tab when tabs are added or removed before it, and
        /// clears it when the selected tab itself goes.
        /// </summary>
        private void Tabs_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Example: with tab 2 selected, an insert at 0 or 2 moves the selection to 3,
                    // and an insert at 3 leaves it at 2. No selection events are raised.
                    if (this.selectedIndex != NotSelected && e.NewIndex <= this.selectedIndex)
                    {
                        this.selectedIndex++;
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    // Removing the selected tab clears the selection without raising
                    // SelectedTabChanging or SelectedTabChanged.
                    if (e.NewIndex == this.selectedIndex)
                    {
                        this.selectedIndex = NotSelected;
                    }
                    else if (e.NewIndex < this.selectedIndex)
                    {
                        this.selectedIndex--;
                    }
                    break;
                case ListChangedType.Reset:
                    // After a reset, an index still in range is kept even if a different tab now
                    // stands there.
                    if (this.selectedIndex >= this.tabs.Count)
                    {
                        this.selectedIndex = NotSelected;
                    }
                    break;
            }
            // Every change type, including ones the switch ignores, rebuilds the layout.
            this.CalculateLayout();
        }
    }
}
