/*
 * An owner-drawn list box built on UserControl that paints its own rows at a fixed pitch of
 * ItemHeight pixels, measured from the top of the control. Rows live in an internal BindingList,
 * which Bind rebuilds from DataSource whenever the source, its contents or DisplayMember change.
 * GetItemDisplay turns each row object into the text used for drawing, sorting and type-ahead
 * matching. Selection is kept as two parallel lists, selectedIndices and selectedItems, and most
 * selection paths end in OnSelectionChanged, which raises SelectionChanged and repaints. In Word
 * mode, typed characters build a prefix that highlights matching rows and selects an exact match.
 * Holding the button and moving past ReorderDistanceThreshold starts a 100 ms timer that can
 * scroll at the edge rows and moves the pressed item to the row under the pointer until the button
 * is released.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using eldefen.Common.Win32;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Row n is laid out from y = n * itemHeight to y = (n + 1) * itemHeight, starting at y = 0
    /// with no scroll offset applied. HitTest, OnPaint and DrawItemBackground all depend on this
    /// same layout, so any change to row geometry has to be made in all three together.
    /// </summary>
    public class alaListBox : UserControl
    {
        // How often the drag reorder scrolling operations fire
        private const int DragReorderScrollInterval = 100;

        // How much the number of items we want to scroll by, when scrolling multiple items with the scroll wheel
        private const int SelectionScrollDelta = 20;

        // How many pixels the mouse must move before we start a drag reorder operation
        private const int DefaultReorderDistanceThreshold = 10;

        /// <summary>
        /// Raised by OnSelectionChanged. The setters for SelectedIndex and SelectedItem, and the
        /// Ctrl+A handler, call both OnSelectedIndicesChanged and OnSelectedItemsChanged, so a
        /// single selection change raises this event twice.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised at the end of OnDataSourceChanged, after the rows have already been rebuilt from
        /// the new list.
        /// </summary>
        public event EventHandler DataSourceChanged;
        /// <summary>
        /// Raised by OnDisplayMemberChanged before the rows are rebound, so handlers still see the
        /// old item list.
        /// </summary>
        public event EventHandler DisplayNameChanged;

        /// <summary>
        /// The client size minus Margin, as computed by CalculateListSize. OnPaint draws nothing
        /// while either dimension is zero, and rows, borders and the frame all take their width
        /// from this field.
        /// </summary>
        private Size listSize;

        /// <summary>
        /// Gate the ListChanged handlers of the two selection lists: while this flag is false,
        /// edits to those lists trigger no notification from this class, so the methods that edit
        /// them call OnSelectedIndicesChanged or OnSelectedItemsChanged themselves.
        /// </summary>
        private bool respondToSelectedListsChanging;
        private bool respondToItemsChanging;

        /// <summary>
        /// The characters typed so far, in order, forming the prefix used by OnPaint to highlight
        /// rows and by SelectItem to choose a row. Navigation keys, Escape and the keyboard timer
        /// tick all clear it.
        /// </summary>
        private List<char> keyboardSelectionCache;
        /// <summary>
        /// Created lazily with a 3000 ms interval the first time a navigation key is pressed in
        /// Word mode, and disposed in Dispose.
        /// </summary>
        private Timer keyboardSelectionTimer;

        private bool sorted;
        private bool allowDragReorder;
        /// <summary>
        /// Parallel selection state. selectedIndices can hold a single -1 after Select(-1) while
        /// selectedItems stays empty, which is why the SelectedItem getter treats a lone -1 as no
        /// selection.
        /// </summary>
        private BindingList<int> selectedIndices;
        private BindingList<object> selectedItems;
        private SelectionMode selectionMode;
        private KeyboardSelectionMode keyboardSelectionMode;

        /// <summary>
        /// Set in OnMouseDown and cleared in OnMouseUp; mouseDown is also cleared in OnMouseLeave.
        /// TrackMouse reads mouseDownPoint only while mouseDown is true, and uses it both for the
        /// distance threshold and to find the pressed row.
        /// </summary>
        private bool mouseDown;
        private Point? mouseDownPoint;
        /// <summary>
        /// The single item that DragReorder moves. TrackMouse sets it from the row under the press
        /// point at the moment the scroll timer is created.
        /// </summary>
        private object dragReorderItem;
        
        /// <summary>
        /// Filled by OnMouseDown with either every selected item or just the pressed item, and
        /// reset to null on release or when reordering is not possible.
        /// </summary>
        private List<object> dragReorderItems;
        /// <summary>
        /// The pointer position most recently recorded by TrackMouse while dragging, updated only
        /// when the hot row changes. The scroll timer tick hit-tests this point rather than the
        /// live cursor.
        /// </summary>
        private Point currentMousePosition;
        /// <summary>
        /// The reorder timer exists only between the start of a drag and the next StopDragReorder.
        /// dragReorderSyncRoot guards its creation, its teardown and the tick's null check, and
        /// inDragReorderScrollTimer stops a tick from starting while another is still running.
        /// </summary>
        private Timer dragReorderScrollTimer;
        private bool inDragReorderScrollTimer;
        private object dragReorderSyncRoot;

        private int reorderDistanceThreshold;
        /// <summary>
        /// Only a BindingList&lt;object&gt; source has its contents copied into items by Bind.
        /// Change listeners are attached for BindingList&lt;object&gt; and
        /// BindingListView&lt;object&gt; sources only.
        /// </summary>
        private IList dataSource;
        /// <summary>
        /// The rows that are actually drawn and hit-tested; this list is exposed directly through
        /// Items.
        /// </summary>
        private BindingList<object> items;

        private string displayMember;
        private int itemHeight;

        private Color hotTrackItemBackgroundColor;
        private Color hotTrackItemBackgroundBorderColor;
        private int hotTrackItemBackgroundBorderWidth;

        private Color selectedItemBackgroundColor;
        private Color selectedItemBackgroundBorderColor;
        private int selectedItemBackgroundBorderWidth;

        /// <summary>
        /// Index of the row under the pointer, or -1 when no row is under it.
        /// </summary>
        private int hotTrackIndex;

        private Color reorderItemBackgroundColor;
        private Color reorderItemBackgroundBorderColor;
        private int reorderItemBackgroundBorderWidth;

        private bool hotTrackingEnabled;
        /// <summary>
        /// The Graphics of the paint in progress, assigned at the start of OnPaint and meaningful
        /// only during that call.
        /// </summary>
        private Graphics graphics;

        #region DataSource
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                // Assigning the same reference is a no-op, so re-setting the current list does not
                // trigger a rebind.
                if (this.dataSource != value)
                {
                    this.dataSource = value;
                    this.OnDataSourceChanged();
                }
            }
        }

        protected virtual void OnDataSourceChanged()
        {
            // Both calls act on the list that is now in dataSource. Releasing first means a list
            // that was already hooked ends up with exactly one dataSource_ListChanged subscription
            // instead of two.
            this.ReleaseDataSourceEventHandlers();
            this.BindDataSourceEventHandlers();

            // The rebuild runs before DataSourceChanged is raised, so handlers already see the new
            // rows and the adjusted selection.
            this.DataSourceUpdated();

            if (DataSourceChanged != null)
            {
                DataSourceChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region List editor items
        [Browsable(true)]
        [Description("List items")]
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public BindingList<object> Items
        {
            get
            {
                // The live row list. Any change to it raises items_ListChanged, which reports a
                // selection change and repaints, but existing selection indices are not shifted to
                // follow inserted or removed rows.
                return this.items;
            }
        }
        #endregion

        #region DisplayMember
        [Category("Data")]
        [Browsable(true)]
        public string DisplayMember
        {
            get
            {
                return this.displayMember;
            }

            set
            {
                if (this.displayMember != value)
                {
                    this.displayMember = value;
                    this.OnDisplayMemberChanged();
                }
            }
        }

        protected virtual void OnDisplayMemberChanged()
        {
            if (DisplayNameChanged != null)
            {
                DisplayNameChanged(this, EventArgs.Empty);
            }

            // Bind rebuilds items from dataSource alone, so a change of display member also
            // reloads the rows and re-checks the selection against the new count.
            this.DataSourceUpdated();
        }
        #endregion

        #region AllowDragReorder
        [Browsable(true)]
        [Description("The user will be able to drag and drop items to re-order them.")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AllowDragReorder
        {
            get
            {
                return this.allowDragReorder;
            }

            set
            {
                if (this.allowDragReorder != value)
                {
                    // Read on each press in OnMouseDown and on each move in TrackMouse. While it
                    // is false, TrackMouse still updates the hot row but does not start the
                    // reorder timer.
                    this.allowDragReorder = value;
                }
            }
        }
        #endregion

        [Browsable(true)]
        [DefaultValue(13)]
        [Description("The height of an individual item row.")]
        [Category("Appearance")]
        public int ItemHeight
        {
            get
            {
                return this.itemHeight;
            }

            set
            {
                if (this.itemHeight != value)
                {
                    // The row pitch in pixels, used by hit testing, drawing and every visible-row
                    // count; for example, a 96-pixel list height with a pitch of 13 fits 7 whole
                    // rows.
                    this.itemHeight = value;

                    // In design mode only the value is stored and no repaint is requested.
                    if (this.DesignMode == false)
                    {
                        this.OnAppearanceChanged();
                    }
                }
            }
        }

        #region HotTrackingEnabled
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Set to true to highlight an item when a user hovers the mouse over it.")]
        [Category("Appearance")]
        public bool HotTrackingEnabled
        {
            get
            {
                return this.hotTrackingEnabled;
            }

            set
            {
                if (this.hotTrackingEnabled != value)
                {
                    this.hotTrackingEnabled = value;

                    // Clearing hotTrackIndex stops a stale highlight from being drawn, since
                    // OnMouseMove no longer updates it while tracking is off. No repaint is
                    // requested here.
                    if (this.hotTrackingEnabled == false)
                    {
                        this.hotTrackIndex = -1;
                    }
                }
            }
        }
        #endregion

        #region SelectionMode
        [Browsable(true)]
        [DefaultValue(SelectionMode.MultiExtended)]
        [Category("Appearance")]
        public SelectionMode SelectionMode
        {
            get
            {
                return this.selectionMode;
            }

            set
            {
                if (this.selectionMode != value)
                {
                    this.selectionMode = value;
                    // Changing the mode drops the whole selection, so an existing multi-row
                    // selection cannot outlive a switch to One or None.
                    this.OnSelectionModeChanged();
                }
            }
        }

        protected virtual void OnSelectionModeChanged()
        {
            // ResetSelection does not call OnSelectionChanged itself; any notification can come
            // only through the selection lists' ListChanged handlers.
            this.ResetSelection();
        }
        #endregion

        #region KeyboardSelectionMode
        [Browsable(true)]
        [DefaultValue(KeyboardSelectionMode.Word)]
        [Category("Appearance")]
        public KeyboardSelectionMode KeyboardSelectionMode
        {
            get
            {
                return this.keyboardSelectionMode;
            }

            set
            {
                if (this.keyboardSelectionMode != value)
                {
                    // Word enables the type-ahead prefix in OnKeyDown and the prefix highlighting
                    // in OnPaint.
                    this.keyboardSelectionMode = value;
                }
            }
        }
        #endregion

        #region ReorderDistanceThreshold
        [Browsable(true)]
        [Description("The threshold which is used to determine how many pixels the mouse has to move before the reorder operations starts.")]
        [Category("Behaviors")]
        [DefaultValue(DefaultReorderDistanceThreshold)]
        public int ReorderDistanceThreshold
        {
            get
            {
                return this.reorderDistanceThreshold;
            }

            set
            {
                if (this.reorderDistanceThreshold != value)
                {
                    // A drag begins once the pointer is this many pixels or more from the press
                    // point on either axis. For example, with 10, a press at (5, 5) qualifies at
                    // (5, 15) but not at (5, 14).
                    this.reorderDistanceThreshold = value;
                }
            }
        }
        #endregion

        #region HitTest
        /// <summary>
        /// Walks the rows in order and returns the index of the first full-width row rectangle that
        /// contains the point, or -1 when the point lies below the last row or outside 0..Width-1
        /// horizontally. For example, with itemHeight 13, y = 30 falls in row 2, which spans
        /// 26..38. Row positions are computed from y = 0, and VerticalScroll is not taken into
        /// account.
        /// </summary>
        public int HitTest(int x, int y)
        {
            int itemHeight = this.itemHeight;

            using (Graphics graphics = this.CreateGraphics())
            {
                int index = 0;

                foreach (object item in this.items)
                {
                    string itemDisplay = this.GetItemDisplay(item);

                    Rectangle backgroundLocation = new Rectangle(0, itemHeight * index, this.Width, itemHeight);

                    if (backgroundLocation.Contains(x, y))
                    {
                        return index;
                    }

                    index++;
                }
            }

            return -1;
        }
        #endregion

        #region SelectedIndex
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                // With several rows selected, the highest one is reported; for example, indices
                // {1, 4, 2} give 4. A lone -1 left by Select(-1) is returned as -1.
                if (this.selectedIndices.Count == 0)
                {
                    return -1;
                }
                else
                {
                     int index = this.GetHighestSelectedIndex();

                     return index;
                }
            }
            
            set
            {
                // Both lists are cleared first, so an out-of-range value such as -1 leaves an
                // empty selection; the notifications are raised either way. Unlike Select, this
                // setter does not scroll the row into view.
                this.selectedIndices.Clear();
                this.selectedItems.Clear();

                if (value >= 0 && value < this.items.Count)
                {
                    this.selectedIndices.Add(value);
                    this.selectedItems.Add(this.items[value]);                   
                }

                this.OnSelectedIndicesChanged();
                this.OnSelectedItemsChanged();
            }
        }
        #endregion

        #region SelectedIndices
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public BindingList<int> SelectedIndices
        {
            get
            {
                return this.selectedIndices;
            }

            set
            {
                // Swapping the list moves the ListChanged subscription to the new instance.
                // selectedItems is not rebuilt, so the two lists can disagree until another
                // selection path refills it.
                if (this.selectedIndices == value)
                {
                    return;
                }

                if (this.selectedIndices != null)
                {
                    this.selectedIndices.ListChanged -= this.selectedIndices_ListChanged;
                }

                this.selectedIndices = value;

                if (this.selectedIndices != null)
                {
                    this.selectedIndices.ListChanged += this.selectedIndices_ListChanged;
                }

                this.OnSelectedIndicesChanged();
            }
        }
        #endregion

        #region SelectedItem
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            get
            {
                // Empty selection, and the lone -1 marker stored by Select(-1), both count as no
                // selection. Otherwise the item at the highest selected index is returned.
                if (this.selectedIndices.Count == 0)
                {
                    return null;
                }
                else if (this.selectedIndices.Count == 1 &&
                    this.selectedIndices[0] == -1)
                {
                    return null;
                }
                else
                {
                    int index = this.GetHighestSelectedIndex();
                    return this.items[index];
                }
            }
            
            set
            {
                // Clearing happens before the null check, so assigning null empties the selection
                // without raising any notification.
                this.selectedIndices.Clear();
                this.selectedItems.Clear();

                if (value == null)
                {
                    return;
                }

                // IndexOf matches by Equals, so the first equal row is selected. An item that is
                // not in the list leaves the selection empty but still raises the notifications.
                int index = this.items.IndexOf(value);

                if (index != -1)
                {
                    this.SelectedIndices.Add(index);
                    this.selectedItems.Add(this.items[index]);
                }

                this.OnSelectedIndicesChanged();
                this.OnSelectedItemsChanged();
            }
        }
        #endregion

        #region Sorted
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Set to true to keep items added to the list automatically sorted.")]
        [Category("Data")]
        public bool Sorted
        {
            get
            {
                return this.sorted;
            }

            set
            {
                if (this.sorted != value)
                {
                    this.sorted = value;

                    if (this.items != null)
                    {
                        // The handler is detached so that the clear-and-refill inside SortItems
                        // does not raise a selection notification per row. Turning Sorted off
                        // leaves the current order as it is, because the inner sort returns early.
                        this.items.ListChanged -= this.items_ListChanged;
                        this.SortItems();
                        this.items.ListChanged += this.items_ListChanged;
                    }
                }
            }
        }
        #endregion

        #region SelectedItems
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<object> SelectedItems
        {
            get
            {
                return this.selectedItems;
            }

            set
            {
                if (this.selectedItems != value)
                {
                    // Same subscription hand-over as SelectedIndices. selectedIndices is left
                    // untouched, so the indices may no longer match the new item list.
                    if (this.selectedItems != null)
                    {
                        this.selectedItems.ListChanged -= this.selectedItems_ListChanged;
                    }

                    this.selectedItems = value;

                    if (this.selectedItems != null)
                    {
                        this.selectedItems.ListChanged += this.selectedItems_ListChanged;
                    }

                    this.OnSelectedItemsChanged();
                }
            }
        }
        #endregion

        #region HotTrackItemBackgroundColor
        [Browsable(true)]
        [DefaultValue(typeof(Color), "LightGray")]
        [Description("Background color for any xml node the user is hovering over.")]
        [Category("Item Appearance")]
        public Color HotTrackItemBackgroundColor
        {
            get
            {
                return this.hotTrackItemBackgroundColor;
            }

            set
            {
                if (this.hotTrackItemBackgroundColor != value)
                {
                    // Each appearance setter repaints only on an actual change. PaintContext
                    // builds fresh brushes and pens from these values on every paint, so no cached
                    // GDI object needs refreshing.
                    this.hotTrackItemBackgroundColor = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region HotTrackItemBackgroundBorderColor
        [Browsable(true)]
        [DefaultValue(typeof(Color), "DarkGray")]
        [Description("Border color around the background for any xml node the user is hovering over.")]
        [Category("Item Appearance")]
        public Color HotTrackItemBackgroundBorderColor
        {
            get
            {
                return this.hotTrackItemBackgroundBorderColor;
            }

            set
            {
                if (this.hotTrackItemBackgroundBorderColor != value)
                {
                    this.hotTrackItemBackgroundBorderColor = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region HotTrackItemBackgroundBorderWidth
        [Browsable(true)]
        [DefaultValue(1)]
        [Description("Width of the border around the background for any xml node the user is hovering over.")]
        [Category("Item Appearance")]
        public int HotTrackItemBackgroundBorderWidth
        {
            get
            {
                return this.hotTrackItemBackgroundBorderWidth;
            }

            set
            {
                if (this.hotTrackItemBackgroundBorderWidth != value)
                {
                    this.hotTrackItemBackgroundBorderWidth = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region SelectedItemBackgroundColor
        [Browsable(true)]
        [DefaultValue(typeof(Color), "193, 210, 238")]
        [Description("Background color for any selected node.")]
        [Category("Item Appearance")]
        public Color SelectedItemBackgroundColor
        {
            get
            {
                return this.selectedItemBackgroundColor;
            }

            set
            {
                if (this.selectedItemBackgroundColor != value)
                {
                    this.selectedItemBackgroundColor = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region SelectedItemBackgroundBorderColor
        [Browsable(true)]
        [DefaultValue(typeof(Color), "51, 153, 255")]
        [Description("Border color for the background of any selected node.")]
        [Category("Item Appearance")]
        public Color SelectedItemBackgroundBorderColor
        {
            get
            {
                return this.selectedItemBackgroundBorderColor;
            }

            set
            {
                if (this.selectedItemBackgroundBorderColor != value)
                {
                    this.selectedItemBackgroundBorderColor = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region SelectedItemBackgroundBorderWidth
        [Browsable(true)]
        [DefaultValue(1)]
        [Description("Width of the border around the background for any selected node.")]
        [Category("Item Appearance")]
        public int SelectedItemBackgroundBorderWidth
        {
            get
            {
                return this.selectedItemBackgroundBorderWidth;
            }

            set
            {
                if (this.selectedItemBackgroundBorderWidth != value)
                {
                    this.selectedItemBackgroundBorderWidth = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region ReorderItemBackgroundColor
        [Browsable(true)]
        [DefaultValue(typeof(Color), "193, 210, 238")]
        [Description("Background color for any reorder node.")]
        [Category("Item Appearance")]
        public Color ReorderItemBackgroundColor
        {
            get
            {
                return this.reorderItemBackgroundColor;
            }

            set
            {
                if (this.reorderItemBackgroundColor != value)
                {
                    this.reorderItemBackgroundColor = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region ReorderItemBackgroundBorderColor
        [Browsable(true)]
        [DefaultValue(typeof(Color), "51, 153, 255")]
        [Description("Border color for the background of any reorder node.")]
        [Category("Item Appearance")]
        public Color ReorderItemBackgroundBorderColor
        {
            get
            {
                return this.reorderItemBackgroundBorderColor;
            }

            set
            {
                if (this.reorderItemBackgroundBorderColor != value)
                {
                    this.reorderItemBackgroundBorderColor = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region ReorderItemBackgroundBorderWidth
        [Browsable(true)]
        [DefaultValue(1)]
        [Description("Width of the border around the background for any reorder node.")]
        [Category("Item Appearance")]
        public int ReorderItemBackgroundBorderWidth
        {
            get
            {
                return this.reorderItemBackgroundBorderWidth;
            }

            set
            {
                if (this.reorderItemBackgroundBorderWidth != value)
                {
                    this.reorderItemBackgroundBorderWidth = value;
                    this.OnAppearanceChanged();
                }
            }
        }
        #endregion

        #region IsHorizontalScrollBarVisible
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsHorizontalScrollBarVisible
        {
            get
            {
                // Constant; the control reports no scroll bars of its own through these
                // properties.
                return false;
            }
        }
        #endregion

        #region IsVerticalScrollBarVisible
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsVerticalScrollBarVisible
        {
            get
            {
                return false;
            }
        }
        #endregion

        public alaListBox()
        {
            // UserPaint with AllPaintingInWmPaint routes all drawing, including the background,
            // through OnPaint, and DoubleBuffer composes each frame off-screen before it is shown.
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

            // Sets the white background, the FixedSingle border that OnPaint draws by hand, and
            // the initial size.
            this.InitializeComponent();

            // Each list is created and subscribed here so that the handlers stay attached to the
            // instances these fields hold from the start.
            this.items = new BindingList<object>();
            this.items.ListChanged += this.items_ListChanged;

            this.selectedIndices = new BindingList<int>();
            this.selectedIndices.ListChanged += this.selectedIndices_ListChanged;

            this.selectedItems = new BindingList<object>();
            this.selectedItems.ListChanged += this.selectedItems_ListChanged;

            this.selectionMode = System.Windows.Forms.SelectionMode.MultiExtended;

            this.hotTrackIndex = -1;
            this.hotTrackItemBackgroundBorderWidth = 1;
            this.hotTrackItemBackgroundColor = Color.LightGray;
            this.hotTrackItemBackgroundBorderColor = Color.DarkGray;

            // These go through the property setters, which only invalidate; the width fields
            // beside them are written directly.
            this.SelectedItemBackgroundColor = Color.FromArgb(193, 210, 238);
            this.SelectedItemBackgroundBorderColor = Color.FromArgb(51, 153, 255);
            this.selectedItemBackgroundBorderWidth = 1;

            this.ReorderItemBackgroundColor = Color.FromArgb(193, 210, 238);
            this.ReorderItemBackgroundBorderColor = Color.FromArgb(51, 153, 255);
            this.reorderItemBackgroundBorderWidth = 1;

            this.ItemHeight = 13;
            this.HotTrackingEnabled = true;

            this.reorderDistanceThreshold = DefaultReorderDistanceThreshold;

            this.keyboardSelectionMode = KeyboardSelectionMode.Word;
            this.keyboardSelectionCache = new List<char>();

            this.dragReorderSyncRoot = new object();
            
            // The selection is still empty here, so SelectedIndex is -1. Select(-1) therefore
            // stores the lone -1 marker, leaves selectedItems empty, skips scrolling and raises
            // the selection notifications.
            this.Select(this.SelectedIndex);
        }

        /// <summary>
        /// Selects the first row whose display text equals textToFind exactly, ignoring case under
        /// the invariant culture, and scrolls it into view; with no match the selection is left as
        /// it was. OnPaint highlights prefix matches, but this method requires the whole text to
        /// match: after typing "ab", a row "Abc" is highlighted but not selected, while a row "AB"
        /// is selected.
        /// </summary>
        public void SelectItem(string textToFind)
        {
            int index = 0;
            foreach (object item in this.Items)
            {
                string itemDisplay = this.GetItemDisplay(item);
                if (String.Compare(itemDisplay, textToFind, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    this.SelectedIndex = index;                   
                    this.ScrollItemIntoView(this.SelectedIndex);
                    return;
                }

                index++;
            }
        }

        #region Events
        protected override void OnScroll(ScrollEventArgs se)
        {
            // Repaints on scrolling so the rows are redrawn.
            this.Invalidate();
            base.OnScroll(se);
        }

        protected virtual void OnAppearanceChanged()
        {
            this.Invalidate();
        }

        /// <summary>
        /// The event goes out before the repaint request, so handlers that change appearance are
        /// picked up by the same paint.
        /// </summary>
        protected virtual void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }

            this.OnAppearanceChanged();
        }

        protected virtual void OnSelectedIndicesChanged()
        {
            this.OnSelectionChanged();
        }

        protected virtual void OnSelectedItemsChanged()
        {
            this.OnSelectionChanged();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            this.OnAppearanceChanged();
        }
        #endregion

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Returns the current size, so layout engines that ask for a preferred size do not
            // grow or shrink the control to fit its rows.
            return this.Size;
        }

        protected override void OnResize(EventArgs e)
        {
            // listSize is refreshed before the base Resize handlers run, and Update then paints
            // any pending invalid area straight away.
            this.CalculateListSize();
            base.OnResize(e);
            this.Update();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // With mouseDown cleared, TrackMouse does not start a reorder after the pointer
            // re-enters until the next press.
            this.mouseDown = false;
            this.hotTrackIndex = -1;
            this.Invalidate();

            base.OnMouseLeave(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            if (this.DesignMode == false)
            {                
                this.OnAppearanceChanged();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.mouseDown = true;
            // The press point is the origin for the reorder distance threshold and identifies the
            // row that will be dragged.
            this.mouseDownPoint = e.Location;

            if (this.allowDragReorder &&
                this.selectionMode != System.Windows.Forms.SelectionMode.None)
            {
                int index = this.HitTest(e.X, e.Y);
                this.dragReorderItems = new List<object>();

                // Are we going to do a multi-item reorder?
                if (this.selectionMode != System.Windows.Forms.SelectionMode.One &&
                    index != -1 &&
                    this.selectedIndices.Contains(index))
                {
                    foreach (int indexToMove in this.selectedIndices)
                    {
                        this.dragReorderItems.Add(this.items[indexToMove]);
                    }

                    index = -1;
                }
                else if (index != -1)
                {
                    this.dragReorderItems.Add(this.items[index]);
                }
            }
            else
            {
                // Reordering is not possible here, so any leftover drag state from an earlier
                // press is dropped.
                this.dragReorderItem = null;
                this.dragReorderItems = null;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            this.mouseDown = false;
            this.mouseDownPoint = null;
            this.dragReorderItem = null;
            this.dragReorderItems = null;
            // Releasing the button ends the drag and disposes the reorder timer. Rows already
            // moved keep their new positions.
            this.StopDragReorder();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Down ||
                e.KeyData == (Keys.Down | Keys.Shift) ||
                e.KeyData == Keys.Up ||
                e.KeyData == (Keys.Up | Keys.Shift) ||
                e.KeyData == Keys.Next ||
                e.KeyData == Keys.Prior ||
                e.KeyData == Keys.Home ||
                e.KeyData == Keys.End)
            {
                // Navigation keys only reset the typed prefix and restart the 3-second timer here;
                // they fall through to base.OnKeyDown for everything else.
                this.keyboardSelectionCache.Clear();

                if (this.keyboardSelectionMode == KeyboardSelectionMode.Word)
                {
                    if (this.keyboardSelectionTimer == null)
                    {
                        this.keyboardSelectionTimer = new Timer();
                        this.keyboardSelectionTimer.Interval = 3000;
                        this.keyboardSelectionTimer.Tick += new EventHandler(keyboardSelectionTimer_Tick);
                    }

                    this.keyboardSelectionTimer.Stop();
                    this.keyboardSelectionTimer.Start();
                }
            }
            else if (e.KeyCode == Keys.A &&
                e.Modifiers == Keys.Control &&
                this.selectionMode == System.Windows.Forms.SelectionMode.MultiExtended)
            {
                // Ctrl+A is handled only in MultiExtended mode, and it fills both lists with every
                // row in index order, 0 to Count-1.
                this.selectedIndices.Clear();
                this.selectedItems.Clear();

                for (int i = 0; i < this.items.Count; i++)
                {
                    this.selectedIndices.Add(i);
                    this.selectedItems.Add(this.items[i]);
                }

                this.OnSelectedIndicesChanged();
                this.OnSelectedItemsChanged();
            }
            else if (this.keyboardSelectionMode == KeyboardSelectionMode.Word &&
                e.KeyCode != Keys.ControlKey &&
                e.KeyCode != Keys.ShiftKey &&
                e.KeyCode != Keys.Menu)
            {
                // The timer exists only once a navigation key has created it; before that, the
                // typed prefix is cleared only by navigation keys or Escape. Bare Ctrl, Shift and
                // Alt presses are excluded so that holding a modifier does not reset the timer.
                if (this.keyboardSelectionTimer != null)
                {
                    this.keyboardSelectionTimer.Stop();
                    this.keyboardSelectionTimer.Start();
                }

                if (e.KeyCode == Keys.Back)
                {
                    // Backspace shortens the prefix by one character but does not reselect; the
                    // new prefix takes effect in the highlighting at the next paint.
                    if (this.keyboardSelectionCache.Count > 0)
                    {
                        this.keyboardSelectionCache.RemoveAt(this.keyboardSelectionCache.Count - 1);
                    }

                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.keyboardSelectionCache.Clear();
                    e.Handled = true;
                    return;
                }

                // GetChar yields '\0' for keys with no character mapping. Such keys, and digit
                // keys, skip the type-ahead and go to base.OnKeyDown.
                char keyPressed = this.GetChar(e.KeyCode);

                if (keyPressed != '\0' &&
                    Char.IsDigit(keyPressed) == false)
                {
                    if (e.Control == false &&
                        e.Shift == false &&
                        e.Alt == false)
                    {
                        // Characters pressed with a modifier are not added, but SelectItem still
                        // runs with the current prefix. For example, after typing B, O, B the
                        // prefix is "BOB", which selects a row whose text is "bob" in any case.
                        this.keyboardSelectionCache.Add(keyPressed);
                    }

                    char[] charArray = new char[this.keyboardSelectionCache.Count];

                    for (int i = 0; i < this.keyboardSelectionCache.Count; i++)
                    {
                        charArray[i] = (char)this.keyboardSelectionCache[i];
                    }

                    string keyString = new string(charArray);

                    this.SelectItem(keyString);
                    e.Handled = true;
                    this.Invalidate();
                    return;
                }
            }

            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // These keys would otherwise be consumed by the form for focus navigation before
            // reaching the control. Returning true delivers them to OnKeyDown.
            if (keyData == Keys.Down ||
                keyData == (Keys.Down | Keys.Shift) ||
                keyData == Keys.Up ||
                keyData == (Keys.Up | Keys.Shift) ||
                keyData == Keys.Next ||
                keyData == Keys.Prior ||
                keyData == Keys.Home ||
                keyData == Keys.End ||
                keyData == (Keys.A | Keys.Control))
            {
                return true;
            }

            return base.IsInputKey(keyData);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // Returning false means the control does not claim any mnemonic character as its own
            // access key.
            return false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Drag detection runs inside TrackMouse, so with hot tracking turned off, moving the
            // pointer neither highlights rows nor starts a reorder. Every move repaints the whole
            // control.
            if (this.hotTrackingEnabled)
            {
                this.TrackMouse(e.X, e.Y);
                this.Invalidate();
            }

            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is drawn while the control is hidden, or before CalculateListSize has
            // produced a non-empty area.
            if (this.Visible == false)
            {
                return;
            }

            if (this.listSize.Width == 0 || this.listSize.Height == 0)
            {
                return;
            }

            // Stored in a field so that the drawing helpers can reach this paint's surface.
            this.graphics = e.Graphics;
            this.GetIndicesInView();

            // The context creates the brushes and pens from the current appearance properties and
            // releases them when the loop ends.
            using (PaintContext context = new PaintContext(this))
            {
                // Start at -1 so each item will increment it by 1 and start at 0 when it enters its first loop
                int index = -1;
                
                // Every row is drawn, not just the visible ones; rows below the client area fall
                // outside the drawing surface.
                foreach (object item in this.items)
                {
                    index++;
                    string itemDisplay = this.GetItemDisplay(item);
                    // Rows span the margin-reduced width, so the background and border stop short
                    // of a right margin.
                    int width = this.listSize.Width;
                    Rectangle backgroundLocation = new Rectangle(0, itemHeight * index, width, itemHeight);

                    // A selected row, or a prefix match of the typed text, is drawn with the
                    // selected colours. It takes precedence over the hot-track row, which is drawn
                    // with the hot-track colours.
                    if ((this.keyboardSelectionMode == KeyboardSelectionMode.Word &&
                        this.keyboardSelectionCache.Count > 0 &&
                        itemDisplay.StartsWith(new string(this.keyboardSelectionCache.ToArray()), StringComparison.InvariantCultureIgnoreCase)) ||
                        this.selectedIndices.Contains(index))
                    {
                        this.DrawItemBackground(this.graphics, context.SelectedItemBackgroundBrush, context.SelectedItemBackgroundBorderPen, backgroundLocation);
                    }
                    else if (this.hotTrackIndex != -1 &&
                        this.hotTrackIndex == index)
                    {
                        // The hot-track fill is created per row here because PaintContext supplies
                        // only the hot-track border pen.
                        using (Brush hotTrackBrush = new SolidBrush(this.hotTrackItemBackgroundColor))
                        {
                            this.DrawItemBackground(this.graphics, hotTrackBrush, context.HotTrackItemBackgroundBorderPen, backgroundLocation);
                        }
                    }

                    StringFormat stringFormat = new StringFormat();
                    // Text is centred vertically in the row and starts at the left edge of the
                    // row.
                    stringFormat.LineAlignment = StringAlignment.Center;

                    this.graphics.DrawString(itemDisplay, this.Font, context.TextBrush, backgroundLocation, stringFormat);
                }
            }

            // UserPaint suppresses the default border, so a FixedSingle border is drawn by hand.
            // The lines sit at Width - 1 and Height - 1 of listSize, which keeps them inside the
            // drawn area.
            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                using (Pen pen = new System.Drawing.Pen(Color.Black, 1))
                {
                    this.graphics.DrawLine(pen, 0, 0, this.listSize.Width - 1, 0);
                    this.graphics.DrawLine(pen, this.listSize.Width - 1, 0, this.listSize.Width - 1, this.listSize.Height - 1);
                    this.graphics.DrawLine(pen, this.listSize.Width - 1, this.listSize.Height - 1, 0, this.listSize.Height - 1);
                    this.graphics.DrawLine(pen, 0, this.listSize.Height - 1, 0, 0);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The reorder timer is not handled here; StopDragReorder disposes it on release.
                if (this.keyboardSelectionTimer != null)
                {
                    this.keyboardSelectionTimer.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Accepts -1 to Count-1. A -1 is stored in selectedIndices as a no-selection marker
        /// without any matching item. An out-of-range value still clears both lists but raises no
        /// notification.
        /// </summary>
        protected void Select(int selectedIndex)
        {
            this.selectedIndices.Clear();
            this.selectedItems.Clear();

            if (selectedIndex >= -1 && selectedIndex < this.items.Count)
            {
                this.selectedIndices.Add(selectedIndex);
                if (selectedIndex != -1)
                {
                    this.selectedItems.Add(this.items[selectedIndex]);
                }            

                this.ScrollItemIntoView(selectedIndex);

                this.OnSelectedIndicesChanged();
                this.OnSelectedItemsChanged();
            }
        }

        /// <summary>
        /// Indices are appended as given, so an index already present is added a second time.
        /// selectedItems is not updated.
        /// </summary>
        protected void AddSelectedIndices(IEnumerable<int> indices)
        {
            foreach (int index in indices)
            {
                this.selectedIndices.Add(index);
            }

            this.OnSelectedIndicesChanged();
        }

        protected void RemoveSelectedIndices(IEnumerable<int> indices)
        {
            foreach (int index in indices)
            {
                // BindingList.Remove drops only the first occurrence of an index that appears more
                // than once.
                this.selectedIndices.Remove(index);
            }

            this.OnSelectedIndicesChanged();
        }

        /// <summary>
        /// The items handler is detached so that the remove-and-insert pair does not report two
        /// selection changes mid-move. An item not found in the list is ignored. selectedIndices is
        /// not remapped, so a selection follows positions rather than items.
        /// </summary>
        private void MoveItemToIndex(IList items, object item, int newIndex)
        {
            this.items.ListChanged -= this.items_ListChanged;

            int currentIndex = this.items.IndexOf(item);

            if (currentIndex != -1)
            {
                this.items.RemoveAt(currentIndex);

                // The item lands on the target row either way: moving the item at 2 to index 5
                // removes it, leaving the old item 5 at 4, and inserts it at 5, just after that item.
                this.items.Insert(newIndex, item);
            }

            this.items.ListChanged += this.items_ListChanged;
        }

        private void StopDragReorder()
        {
            // The timer is stopped first. Teardown then happens under the same lock the tick uses,
            // so a tick that arrives afterwards sees null and returns.
            if (this.dragReorderScrollTimer != null)
            {
                this.dragReorderScrollTimer.Stop();

                lock (this.dragReorderSyncRoot)
                {
                    this.dragReorderScrollTimer.Tick -= this.dragReorderScrollTimer_Tick;
                    this.dragReorderScrollTimer.Dispose();
                    this.dragReorderScrollTimer = null;
                }
            }
        }

        /// <summary>
        /// Compares the row under the fixed press point with the row under the given pointer
        /// position, and moves dragReorderItem to the pointer's row when they differ. Because the
        /// press point never changes during a drag, each tick repeats the move. For example,
        /// pressing on row 1 and hovering on row 3 moves the item from 1 to 3; later ticks find it
        /// at 3 and put it back at 3.
        /// </summary>
        private void DragReorder(int currentX, int currentY, int originalX, int originalY)
        {
            int originalIndex = this.HitTest(originalX, originalY);
            int currentIndex = this.HitTest(currentX, currentY);

            if (originalIndex != currentIndex &&
                currentIndex != -1)
            {
                this.MoveItemToIndex(this.items, this.dragReorderItem, currentIndex);
                this.Invalidate();
            }
        }

        private void SortItems()
        {
            // The handler is detached for the clear-and-refill, so sorting raises no selection
            // notifications. Positions in selectedIndices are not remapped to the rows' new
            // places.
            this.items.ListChanged -= this.items_ListChanged;

            List<object> copyList = this.items.ToList();

            this.SortItems(copyList);

            this.items.Clear();

            foreach (object item in copyList)
            {
                this.items.Add(item);
            }

            this.items.ListChanged += this.items_ListChanged;
        }

        private void SortItems(List<object> items)
        {
            if (this.Sorted == false)
            {
                return;
            }

            // Rows are ordered by display text using Comparer<string>.Default, which compares in
            // the current culture. List.Sort is not stable, so rows with equal text may change
            // their relative order.
            items.Sort(
                (x, y) => 
                {
                    string xValue = this.GetItemDisplay(x);
                    string yValue = this.GetItemDisplay(y);
                    return Comparer<string>.Default.Compare(xValue, yValue);
                }
            );
        }

        private void TrackMouse(int x, int y)
        {
            // The hot row is updated on every call, before the reorder checks.
            int previousHotTrackIndex = this.hotTrackIndex;
            this.hotTrackIndex = this.HitTest(x, y);

            if (this.allowDragReorder == false)
            {
                return;
            }

            // A drag is tested only when the pointer crosses into a different row while the button
            // is held. For example, with threshold 10 and itemHeight 13, a press at y = 5 and a
            // move to y = 14 enters row 1 at distance 9, so nothing starts; y = 15 is still row 1,
            // so it is skipped; the drag starts on entering row 2 at y = 26, distance 21.
            if (this.hotTrackIndex != previousHotTrackIndex && this.hotTrackIndex != -1 && this.mouseDown == true)
            {
                this.currentMousePosition.X = x;
                this.currentMousePosition.Y = y;

                int distanceX = Math.Abs(x - this.mouseDownPoint.Value.X);
                int distanceY = Math.Abs(y - this.mouseDownPoint.Value.Y);

                if (distanceX >= this.reorderDistanceThreshold ||
                    distanceY >= this.reorderDistanceThreshold)
                {
                    // The item dragged is the one that was under the pointer when the button was
                    // pressed, taken when the drag starts.
                    if (this.dragReorderScrollTimer == null)
                    {
                        // Pressing below the last row leaves dragReorderItem null.
                        int pressedIndex = this.HitTest(this.mouseDownPoint.Value.X, this.mouseDownPoint.Value.Y);
                        this.dragReorderItem = pressedIndex != -1 ? this.items[pressedIndex] : null;
                    }

                    if (this.dragReorderScrollTimer == null)
                    {
                        // Reset on each new timer, because a tick that finds the timer already
                        // torn down returns while this flag is still set.
                        this.inDragReorderScrollTimer = false;

                        lock (this.dragReorderSyncRoot)
                        {
                            this.dragReorderScrollTimer = new Timer();
                            this.dragReorderScrollTimer.Tick += this.dragReorderScrollTimer_Tick;
                            this.dragReorderScrollTimer.Interval = DragReorderScrollInterval;
                        }

                        // Started outside the lock; only the assignment of the timer and its Tick
                        // subscription are guarded.
                        this.dragReorderScrollTimer.Start();
                    }
                }

            }
        }

        private bool AreSelectedItemsSequential()
        {
            foreach (int value in this.selectedIndices)
            {
                if (value != this.SelectedIndex)
                {
                    return false;
                }
            }

            return true;
        }

        private void DrawItemBackground(Graphics graphics, Brush backgroundBrush, Pen borderPen, int itemIndex)
        {
            // Builds the same row rectangle that OnPaint and HitTest use, from the row pitch and
            // the margin-reduced width.
            RectangleF backgroundLocation = new RectangleF(0, this.itemHeight * itemIndex, listSize.Width, this.itemHeight);
            this.DrawItemBackground(graphics, backgroundBrush, borderPen, backgroundLocation);
        }

        private void DrawItemBackground(Graphics graphics, Brush backgroundBrush, Pen borderPen, RectangleF backgroundLocation)
        {
            // The fill covers the row exactly. The border that follows spans listSize.Width and
            // itemHeight, so a row's bottom line lies on the next row's top edge; for row 0 with
            // height 13, lines are drawn at y = 0 and y = 13.
            graphics.FillRectangle(backgroundBrush, backgroundLocation);

            // A border width of 0 produces a fill with no outline.
            if (borderPen.Width > 0)
            {
                PointF p1 = new PointF(backgroundLocation.X, backgroundLocation.Y);
                PointF p2 = new PointF(backgroundLocation.X + listSize.Width, backgroundLocation.Y);
                PointF p3 = new PointF(backgroundLocation.X, backgroundLocation.Y + itemHeight);
                PointF p4 = new PointF(backgroundLocation.X + listSize.Width, backgroundLocation.Y + itemHeight);

                graphics.DrawLine(borderPen, p1, p2);
                graphics.DrawLine(borderPen, p2, p4);
                graphics.DrawLine(borderPen, p1, p3);
                graphics.DrawLine(borderPen, p3, p4);
            }
        }

        /// <summary>
        /// Counts whole rows from index 0; for example, a height of 100 with a pitch of 13 gives
        /// rows 0 to 6.
        /// </summary>
        private List<int> GetIndicesInView()
        {
            List<int> indicesInView = new List<int>();

            int topIndex = 0;
            int itemsInView = this.listSize.Height / this.itemHeight;
            int bottomIndex = topIndex + itemsInView;

            for (int i = topIndex; i < bottomIndex; i++)
            {
                indicesInView.Add(i);
            }

            return indicesInView;
        }

        private void CalculateListSize()
        {
            // When the margins take up the whole control, the previous listSize is kept rather
            // than producing a zero or negative size.
            if (this.Margin.Horizontal >= this.Width || this.Margin.Vertical >= this.Height)
            {
                return;
            }

            // For example, Width 127 with Margin.Horizontal 6 gives a list width of 121.
            Size size1 = new Size(this.Width - this.Margin.Horizontal, this.Height - this.Margin.Vertical);

            this.listSize = size1;
        }

        private int GetNumberOfItemsThatCanBeViewed()
        {
            // Guards the division below; a pitch of 0 reports no visible rows.
            if (this.itemHeight == 0)
            {
                return 0;
            }

            int itemCount = this.listSize.Height / this.itemHeight;
            return itemCount;
        }

        private void ScrollItemIntoView(int index)
        {
            if (index < 0)
            {
                return;
            }

            int numberOfItemsThatCanBeViewed = this.GetNumberOfItemsThatCanBeViewed();

            // VerticalScroll.Value is treated as the index of the top visible row, not a pixel
            // offset.
            int topItem = base.VerticalScroll.Value;
            int bottomItem = topItem + numberOfItemsThatCanBeViewed;

            // If the item that needs to be in view is between the top and
            //  bottom item, just leave it be since it's in view
            if (index >= topItem && index <= bottomItem)
            {
                return;
            }
            else
            {
                // The largest top row that still fills the view; for example, 20 rows with 7
                // visible gives 13.
                int maxIndex = this.items.Count - numberOfItemsThatCanBeViewed;

                // With 20 rows, 7 visible and top 0: index 10 scrolls to 10, while index 15 is at
                // or past 13 and scrolls to 13, showing rows 13 to 19.
                if (index < topItem)
                {
                    this.VerticalScroll.Value = index;
                }
                else if (index > bottomItem && index < maxIndex)
                {
                    this.VerticalScroll.Value = index;
                }
                else
                {
                    this.VerticalScroll.Value = maxIndex;
                }
            }
        }

        /// <summary>
        /// Only BindingList&lt;object&gt; and BindingListView&lt;object&gt; sources are listened
        /// to; any other IList gets no change notifications and is rebound only when DataSource or
        /// DisplayMember is set.
        /// </summary>
        private void BindDataSourceEventHandlers()
        {
            if (this.dataSource == null)
            {
                return;
            }

            if (this.dataSource is BindingList<object>)
            {
                BindingList<object> list = this.dataSource as BindingList<object>;
                list.ListChanged += dataSource_ListChanged;
            }
            else if (this.dataSource is BindingListView<object>)
            {
                BindingListView<object> listView = this.dataSource as BindingListView<object>;
                listView.ListChanged += dataSource_ListChanged;
            }
        }

        private void ReleaseDataSourceEventHandlers()
        {
            if (this.dataSource == null)
            {
                return;
            }

            if (this.dataSource is BindingList<object>)
            {
                BindingList<object> list = this.dataSource as BindingList<object>;
                list.ListChanged -= dataSource_ListChanged;
            }
            else if (this.dataSource is BindingListView<object>)
            {
                BindingListView<object> listView = this.dataSource as BindingListView<object>;
                listView.ListChanged -= dataSource_ListChanged;
            }
        }

        private void Bind()
        {
            // Clearing raises items_ListChanged, which reports a selection change and repaints
            // before the new rows arrive.
            this.items.Clear();

            int dataSourceSize = 0;

            if (this.dataSource is BindingList<object>)
            {
                BindingList<object> list = this.dataSource as BindingList<object>;

                foreach (object o in list)
                {
                    this.items.Add(o);
                }

                dataSourceSize = list.Count;
            }

            // Rebinding will calculate new SelectedIndices, but only 
            //  if their value is >= new items count. In the case where
            //  viewing details for a host is the last selected tab and then
            //  the user decides to view their most recent snapshot of the
            //  drive, we actually want to reset the selectedIndex. This will
            //  automatically scroll the list back to 0 instead of keeping
            //  it pointed where it was previously (which may be beyond the
            //  newly-bound item list.
            int selectionIndex = -1;

            if (this.selectedIndices.Count > 0)
            {
                selectionIndex = this.GetHighestSelectedIndex();
            }

            // For example, with {5} selected and a 3-row list, the selection resets to row 0; with
            // {1, 2} selected and 4 rows, the indices are kept and selectedItems is refilled with
            // rows 1 and 2. A lone -1 marker also resets to 0, and with no rows the selection ends
            // up empty.
            if (selectionIndex < 0 || selectionIndex >= this.items.Count)
            {
                this.SelectedIndex = 0;
            }
            else
            {
                this.selectedItems.Clear();

                foreach (int index in this.selectedIndices)
                {
                    this.selectedItems.Add(this.items[index]);
                }
            }
        }

        private string GetItemDisplay(object item)
        {
            // A null row displays as empty text.
            if (item == null)
            {
                return String.Empty;
            }

            if (this.displayMember != null)
            {
                // Find is called with ignoreCase set to true, so a DisplayMember of "name" also
                // matches a property called Name.
                PropertyDescriptor member = TypeDescriptor.GetProperties(item).Find(this.displayMember, true);

                if (member != null)
                {
                    object memberValue = member.GetValue(item);


                    // A null or empty member value falls back to ToString, so a row never shows
                    // blank text just because that property is unset.
                    if (memberValue == null ||
                        (memberValue as string) == String.Empty)
                    {
                        return item.ToString();
                    }

                    return memberValue.ToString();
                }

                return item.ToString();
            }
            else
            {
                return item.ToString();
            }
        }

        private int GetHighestSelectedIndex()
        {
            // Requires at least one selected index, since [0] throws on an empty list; every
            // caller checks Count first.
            int max = this.selectedIndices[0];

            foreach (int value in this.selectedIndices)
            {
                max = Math.Max(max, value);
            }

            return max;
        }

        private void DataSourceUpdated()
        {
            // The single path by which data source, display member and source-list changes all
            // rebuild the rows.
            this.Bind();
        }

        private char GetChar(Keys key)
        {
            uint virtualKey = (uint)key;
            // Map type 2 asks Windows to translate a virtual-key code into its unshifted
            // character, with 0 meaning no character. The high bit of the result can mark a dead
            // key.
            int result = MapVirtualKey(virtualKey, 2);
            return (char)result;
        }
        
        [DllImport("user32.dll")]
        private static extern int MapVirtualKey(uint uCode, uint uMapType);
       
        private bool HasFlag(Enum variable, Enum value)
        {
            // A null variable counts as not set, while a null value is an argument error.
            if (variable == null)
            {
                return false;
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Both enums must share an underlying type before their bits are compared.
            if (Enum.GetUnderlyingType(variable.GetType()) != Enum.GetUnderlyingType(value.GetType()))
            {
                throw new ArgumentException(string.Format("Enum underlying types are different. variable '{0}', value '{1}'.", Enum.GetUnderlyingType(variable.GetType()), Enum.GetUnderlyingType(value.GetType())));
            }

            unchecked
            {
                long num = Convert.ToInt64(value);
                // True when every bit of value is also set in variable. For example, 6 (binary
                // 110) contains 2 (binary 010). A value of 0 always yields true.
                return (Convert.ToInt64((Enum)variable) & num) == num;
            }
        }

        private void ResetSelection()
        {
            // Both lists are emptied, and any notification depends on the ListChanged handlers.
            this.selectedIndices.Clear();
            this.selectedItems.Clear();

        }

        /// <summary>
        /// Holds the brushes and pens for one paint, built from the owning list's current
        /// appearance properties. Each private setter disposes the object it replaces, and Dispose
        /// releases everything once.
        /// </summary>
        private sealed class PaintContext : IDisposable
        {
            private Brush selectedItemBackgroundBrush;
            private Brush textBrush;
            private Pen selectedItemBackgroundBorderPen;
            private Pen hotTrackItemBackgroundBorderPen;
            private Brush reorderItemBackgroundBrush;
            private Pen reorderItemBackgroundBorderPen;
            private bool isDisposed;

            /// <summary>
            /// Background color of every selected item.
            /// </summary>
            public Brush SelectedItemBackgroundBrush
            {
                get
                {
                    return this.selectedItemBackgroundBrush;
                }

                private set
                {
                    if (this.selectedItemBackgroundBrush != null)
                    {
                        this.selectedItemBackgroundBrush.Dispose();
                    }

                    this.selectedItemBackgroundBrush = value;
                }
            }

            /// <summary>
            /// The text color of every item.
            /// </summary>
            public Brush TextBrush
            {
                get
                {
                    return this.textBrush;
                }

                private set
                {
                    if (this.textBrush != null)
                    {
                        this.textBrush.Dispose();
                    }

                    this.textBrush = value;
                }
            }

            /// <summary>
            /// Background border color of every selected item.
            /// </summary>
            public Pen SelectedItemBackgroundBorderPen
            {
                get
                {
                    return this.selectedItemBackgroundBorderPen;
                }

                private set
                {
                    if (this.selectedItemBackgroundBorderPen != null)
                    {
                        this.selectedItemBackgroundBorderPen.Dispose();
                    }

                    this.selectedItemBackgroundBorderPen = value;
                }
            }

            /// <summary>
            /// Background border color of all items the mouse is hovering over.
            /// </summary>
            public Pen HotTrackItemBackgroundBorderPen
            {
                get
                {
                    return this.hotTrackItemBackgroundBorderPen;
                }

                private set
                {
                    if (this.hotTrackItemBackgroundBorderPen != null)
                    {
                        this.hotTrackItemBackgroundBorderPen.Dispose();
                    }

                    this.hotTrackItemBackgroundBorderPen = value;
                }
            }

            /// <summary>
            /// Background color of every item the mouse is hovering over.
            /// </summary>
            public Brush ReorderItemBackgroundBrush
            {
                get
                {
                    return this.reorderItemBackgroundBrush;
                }

                private set
                {
                    if (this.reorderItemBackgroundBrush != null)
                    {
                        this.reorderItemBackgroundBrush.Dispose();
                    }

                    this.reorderItemBackgroundBrush = value;
                }
            }

            /// <summary>
            /// Background border color of all items the mouse is hovering over.
            /// </summary>
            public Pen ReorderItemBackgroundBorderPen
            {
                get
                {
                    return this.reorderItemBackgroundBorderPen;
                }

                private set
                {
                    if (this.reorderItemBackgroundBorderPen != null)
                    {
                        this.reorderItemBackgroundBorderPen.Dispose();
                    }

                    this.reorderItemBackgroundBorderPen = value;
                }
            }

            private bool IsDisposed
            {
                get
                {
                    return this.isDisposed;
                }

                set
                {
                    this.isDisposed = value;
                }
            }

            #region Creation and Destruction
            /// <summary>
            /// The pen widths come from the border-width properties, so a width of 0 makes
            /// DrawItemBackground skip the outline.
            /// </summary>
            public PaintContext(alaListBox listBox)
            {
                this.SelectedItemBackgroundBrush = new SolidBrush(listBox.SelectedItemBackgroundColor);
                this.TextBrush = new SolidBrush(listBox.ForeColor);

                this.SelectedItemBackgroundBorderPen = new Pen(listBox.SelectedItemBackgroundBorderColor, listBox.SelectedItemBackgroundBorderWidth);
                this.HotTrackItemBackgroundBorderPen = new Pen(listBox.HotTrackItemBackgroundBorderColor, listBox.HotTrackItemBackgroundBorderWidth);

                this.ReorderItemBackgroundBrush = new SolidBrush(listBox.ReorderItemBackgroundColor);
                this.ReorderItemBackgroundBorderPen = new Pen(listBox.ReorderItemBackgroundBorderColor, listBox.ReorderItemBackgroundBorderWidth);
            }

            /// <summary>
            /// Disposes of unmanaged graphics objects needed
            ///     for painting the list appropriately
            /// </summary>
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Disposes of unmanaged graphics objects needed
            ///     for painting the list appropriately
            /// </summary>
            private void Dispose(bool disposing)
            {
                // The IsDisposed flag, checked under the lock, turns a second Dispose call into a
                // no-op.
                lock (this)
                {
                    if (this.IsDisposed == false)
                    {
                        this.IsDisposed = true;

                        this.SelectedItemBackgroundBrush.Dispose();
                        this.SelectedItemBackgroundBrush = null;

                        this.TextBrush.Dispose();
                        this.TextBrush = null;

                        this.SelectedItemBackgroundBorderPen.Dispose();
                        this.SelectedItemBackgroundBorderPen = null;

                        this.HotTrackItemBackgroundBorderPen.Dispose();
                        this.HotTrackItemBackgroundBorderPen = null;

                        this.ReorderItemBackgroundBrush.Dispose();
                        this.ReorderItemBackgroundBrush = null;

                        this.ReorderItemBackgroundBorderPen.Dispose();
                        this.ReorderItemBackgroundBorderPen = null;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// The white background, FixedSingle border and 127 by 102 size are the starting appearance
        /// before any designer or caller settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // alaListBox
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "alaListBox";
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Size = new System.Drawing.Size(127, 102);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Any change to Items, including those made while rebinding, ends in SelectionChanged and
        /// a repaint, even when the selection itself is unchanged.
        /// </summary>
        private void items_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnSelectedIndicesChanged();
        }

        private void dataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any change in the bound list rebuilds every row and re-checks the selection, rather
            // than applying just the change.
            this.DataSourceUpdated();
        }

        private void selectedIndices_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Returns early while respondToSelectedListsChanging is false, so direct edits to
            // SelectedIndices raise nothing through this path.
            if (this.respondToSelectedListsChanging == false)
            {
                return;
            }
            this.OnSelectedIndicesChanged();
        }

        private void selectedItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Same gate as for the index list.
            if (this.respondToSelectedListsChanging == false)
            {
                return;
            }
            this.OnSelectedItemsChanged();
        }

        private void keyboardSelectionTimer_Tick(object sender, EventArgs e)
        {
            // The timer is not stopped here, so it keeps clearing every 3 seconds; each relevant
            // key press restarts the count from zero.
            this.keyboardSelectionCache.Clear();
        }

        private void dragReorderScrollTimer_Tick(object sender, EventArgs e)
        {
            // Skips a tick that arrives while the previous one is still running.
            if (this.inDragReorderScrollTimer)
            {
                return;
            }

            this.inDragReorderScrollTimer = true;

            int index = this.HitTest(this.currentMousePosition.X, this.currentMousePosition.Y);

            lock (this.dragReorderSyncRoot)
            {
                // The timer may have been torn down by StopDragReorder between this tick being
                // queued and it running.
                if (this.dragReorderScrollTimer == null)
                {
                    return;
                }

                if (this.VerticalScroll.Visible)
                {
                    // The first and last visible rows act as scroll zones. For example, with 7
                    // visible rows, top 3 and 20 rows, a pointer on row 9 moves the top to 4,
                    // because 3 + 7 is less than 20.
                    int visibleItems = GetNumberOfItemsThatCanBeViewed();
                    int topActualIndex = this.VerticalScroll.Value;
                    int bottomActualIndex = topActualIndex + visibleItems - 1;

                    if (index == topActualIndex)
                    {
                        if (this.VerticalScroll.Value > this.VerticalScroll.Minimum)
                        {
                            this.VerticalScroll.Value--;
                            this.Invalidate();
                        }
                    }
                    else if (index == bottomActualIndex)
                    {
                        if (this.VerticalScroll.Value + visibleItems < this.items.Count)
                        {
                            this.VerticalScroll.Value++;
                            this.Invalidate();
                        }
                    }
                }
            }

            // The move is applied after any scroll, using the last recorded pointer position and
            // the original press point.
            this.DragReorder(currentMousePosition.X, currentMousePosition.Y, this.mouseDownPoint.Value.X, this.mouseDownPoint.Value.Y);

            this.inDragReorderScrollTimer = false;
        }

        private int GetReorderDistance(object left, object right)
        {
            // With no hot row, the largest possible distance is returned.
            if (this.hotTrackIndex == -1)
            {
                return int.MaxValue;
            }

            int left2 = this.HitTest(this.currentMousePosition.X, this.currentMousePosition.Y);
            int right2 = this.items.IndexOf(right);

            // The distance is the row under the last recorded pointer position set against the
            // index of right; for example, rows 2 and 6 give 4. If right is not in the list its
            // index is -1, so row 2 gives 3.
            int distance = Math.Abs(right2 - left2);

            return distance;
        }
    }
}
