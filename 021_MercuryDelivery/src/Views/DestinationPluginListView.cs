using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Library;

namespace Mercury.Delivery.Views
{
    // List view because it allows for groups within it. If not remaining slavishly with two
    // columns, maybe a checkbox list box would work, but it doesn't have groups.
    // Combo box does not have groups.
    // List box has poor support for owner drawn combo boxes and does not have groups.
    /// <summary>
    /// Custom list view for plugins.
    /// </summary>
    public sealed class DestinationPluginListView : ListView
    {
        #region Inner Types

        /// <summary>
        /// Custom item for plugin.
        /// </summary>
        public sealed class PluginItem
        {
            #region Properties

            /// <summary>
            /// Name of plugin.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Plugin representation.
            /// </summary>
            public AvailablePlugin Plugin { get; set; }
            
            /// <summary>
            /// Whether or not plugin marked as favorite.
            /// </summary>
            public bool IsFavorite { get; set; }

            #endregion

            #region Constructors

            /// <summary>
            /// Create a new item.
            /// </summary>
            /// <param name="strName">Name of plugin.</param>
            /// <param name="plugin">Plugin representation.</param>
            /// <param name="bIsFavorite">Is the plugin a favorite.</param>
            public PluginItem(string strName, AvailablePlugin plugin, bool bIsFavorite)
            {
                // The item keeps the plugin reference with its display name, and IsFavorite is
                // later toggled in place by a click on the star, so the same instance records the
                // change until the list is rebuilt.
                Name = strName;
                Plugin = plugin;
                IsFavorite = bIsFavorite;
            }

            #endregion
        }

        #endregion


        #region Members

        // Group indexes.
        private int m_nFavoritesGroupIndex = -1;
        /// <summary>
        /// Both indexes stay -1 until AddGroups runs in the constructor; FavoritesGroup and
        /// PluginsGroup index Groups with them, so they must not be read before then.
        /// </summary>
        private int m_nPluginsGroupIndex = -1;

        // Contain for plugins.
        private List<PluginItem> m_pluginItems;

        #endregion


        #region Constants

        // Column indexes.
        private const int FavoriteColumnIndex = 1;

        // Image constants.
        private const int ImageWidth = 14;
        /// <summary>
        /// The star is drawn at this fixed 14 x 14 size whatever the source image size, and the
        /// click test uses the same rectangle.
        /// </summary>
        private const int ImageHeight = 14;
        private const int ImagePadding = 2;

        // Client padding.
        private const int ClientPadding = 4;
        /// <summary>
        /// Client padding is taken off the left, top and bottom of an item, and once more before
        /// the star on the right.
        /// </summary>
        private const int TextPadding = 1;

        #endregion


        #region Properties
        
        /// <summary>
        /// Get the favorites group.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListViewGroup FavoritesGroup
        {
            get { return Groups[m_nFavoritesGroupIndex]; }
        }

        /// <summary>
        /// Get the plugins group.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListViewGroup PluginsGroup
        {
            get { return Groups[m_nPluginsGroupIndex]; }
        }

        // Get or set the name column.
        private ColumnHeader NameColumn { get; set; }

        /// <summary>
        /// Get the columns.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ColumnHeaderCollection Columns
        {
            get { return base.Columns; }
        }

        /// <summary>
        /// Get or set whether or not to allow full row selection.
        /// </summary>
        /// <remarks>
        /// Cannot modify due to owner drawn nature of control.
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public new bool FullRowSelect
        {
            // Each hidden property below has only a getter, so the values fixed in the constructor
            // can't be changed from outside; the owner drawing depends on them.
            get { return base.FullRowSelect; }
        }

        /// <summary>
        /// Get the collection of groups.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ListViewGroupCollection Groups
        {
            get { return base.Groups; }
        }

        /// <summary>
        /// Get or set the header style.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(ColumnHeaderStyle.Nonclickable)]
        public new ColumnHeaderStyle HeaderStyle
        {
            get { return base.HeaderStyle; }
        }

        /// <summary>
        /// Get or set whether or not to hide the selection.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public new bool HideSelection
        {
            get { return base.HideSelection; }
        }

        /// <summary>
        /// Get or set whether or not to allow multi-select.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public new bool MultiSelect
        {
            get { return base.MultiSelect; }
        }

        /// <summary>
        /// Get or set owner draw state.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue( true )]
        public new bool OwnerDraw
        {
            get { return base.OwnerDraw; }
        }

        /// <summary>
        /// Get the view.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue( View.Details )]
        public new View View
        {
            // Do not allows owner to set.
            get { return base.View; }
        }

        #endregion


        #region Static Attributes And Methods

        // The color highlight surrounding the currently selected item.
        private static Color SelectedBorderColor = SystemColors.ActiveBorder;

        // The background color for the currently selected item.
        private static Color SelectedBackgroundColor = SystemColors.ControlDark;
        /// <summary>
        /// These images are shared by every instance and are drawn scaled into the star rectangle.
        /// </summary>
        private static Image FavoriteSelected = global::Mercury.Delivery.Properties.Resources.icon_favorite_selected32;
        private static Image FavoriteUnselected = global::Mercury.Delivery.Properties.Resources.icon_favorite_unselected32;

        #endregion


        #region Events

        /// <summary>
        /// Favorite state of plugin has changed.
        /// </summary>
        public event EventHandler<PluginFavoriteChangedEventArgs> PluginFavoriteChanged;

        #endregion


        #region Event Handlers

        /// <summary>
        /// Invalidate comes first so the star is redrawn in its new state even when nobody is
        /// subscribed to the event.
        /// </summary>
        private void OnPluginFavoriteChanged(PluginFavoriteChangedEventArgs e)
        {
            Invalidate();

            if (PluginFavoriteChanged != null)
            {
                PluginFavoriteChanged(this, e);
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Create a new view.
        /// </summary>
        public DestinationPluginListView()
        {
            // The base properties are set directly because the new properties of the same name on
            // this class are read-only.
            base.FullRowSelect = true;
            GridLines = false;
            base.HeaderStyle = ColumnHeaderStyle.None;
            base.HideSelection = false;
            base.MultiSelect = false;
            // With owner drawing on, all painting goes through OnDrawItem and OnDrawSubItem.
            base.OwnerDraw = true;
            UseCompatibleStateImageBehavior = false;
            base.View = View.Details;

            // Add the columns.
            AddColumns();

            // Add the groups.
            AddGroups();
        }

        #endregion


        #region Methods
        
        private void AddColumns()
        {
            // Clear.
            Columns.Clear();

            // Add...
            NameColumn = new ColumnHeader();
            // Only one column exists. OnResize stretches it to the client width so each row spans
            // the whole control.
            Columns.Add(NameColumn);
        }

        private void AddGroups()
        {
            // Clear.
            Groups.Clear();

            // Favorites.
            m_nFavoritesGroupIndex = Groups.Add(new ListViewGroup("Favorites"));
            
            // Plugins.
            m_nPluginsGroupIndex = Groups.Add(new ListViewGroup("Plugins"));
        }

        /// <summary>
        /// The list is rebuilt from m_pluginItems on every call, so AddPlugins must have run first.
        /// Favorites come first and others follow, each ordered by plugin name ignoring case.
        /// </summary>
        private void AddPluginsSorted()
        {
            // Categorize accordingly.
            Items.Clear();

            // Group membership is read from IsFavorite at this moment, so a star toggled since the
            // last rebuild only moves to the other group on the next call.
            PluginItem[] favorites = m_pluginItems.Where( i => i.IsFavorite ).ToArray();
            PluginItem[] plugins = m_pluginItems.Where( i => !i.IsFavorite ).ToArray();

            Comparison<PluginItem> compare = ( lhs, rhs ) => String.Compare( lhs.Plugin.Name, rhs.Plugin.Name, StringComparison.OrdinalIgnoreCase );

            // Array.Sort is not stable, so plugins whose names differ only in case may appear in
            // either order.
            Array.Sort( favorites, compare );
            Array.Sort( plugins, compare );

            Action<PluginItem> insert =
                delegate( PluginItem i )
                {
                    // Group.
                    ListViewGroup g = i.IsFavorite ? FavoritesGroup : PluginsGroup;

                    // Item.
                    ListViewItem item = Items.Add(i.Name);

                    // Keep the plugin with the item.
                    item.Tag = i;

                    // Assign group.
                    item.Group = g;

                    // Assign image.
                    item.ImageKey = i.IsFavorite ? "icon_favorite_selected_16.png" : "icon_favorite_unselected_16.png";
                };

            // Insertion order sets the row order: every favorite is added before any other plugin.
            foreach( PluginItem i in favorites )
            {
                insert( i );
            }
            foreach( PluginItem i in plugins )
            {
                insert( i );
            }
        }

        /// <summary>
        /// With bounds of 0, 0, 234, 22 this gives 4, 4, 230, 14: the left, top and bottom are
        /// inset by 4, but the right edge stays at 234.
        /// </summary>
        private Rectangle GetItemClientRect(Rectangle itemBounds)
        {
            // Kind contained inside the bounds.
            return new Rectangle
            (
                itemBounds.X + ClientPadding,
                itemBounds.Y + ClientPadding,
                itemBounds.Width - ClientPadding,
                itemBounds.Height - ClientPadding * 2
            );
        }

        /// <summary>
        /// Taking the example client rectangle 4, 4, 230, 14 (right edge 234), the star is at x =
        /// 234 - 4 - 14 = 216, with size 14 x 14 and its top level with the client.
        /// </summary>
        private Rectangle GetItemFavoriteRect(Rectangle itemBounds)
        {
            // The favorite is right aligned within the client.
            Rectangle client = GetItemClientRect( itemBounds );

            // Drawing and click testing both call this, so the star's hit area always matches
            // where it is painted.
            return new Rectangle
            (
                client.Right - ClientPadding - ImageWidth,
                client.Y,
                ImageWidth,
                ImageHeight
            );
        }

        private Rectangle GetItemTextRect(Rectangle itemBounds)
        {
            // Text is contained within client, but excludes favorite.
            Rectangle client = GetItemClientRect( itemBounds );
            Rectangle favorite = GetItemFavoriteRect( itemBounds );

            return new Rectangle
            (
                client.X,
                client.Y,
                favorite.Left - ClientPadding,
                client.Height - TextPadding
            );
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Draw a column header.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawColumnHeader( DrawListViewColumnHeaderEventArgs e )
        {
            // Do nothing!
        }

        /// <summary>
        /// Draw an item.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // A selected row gets the system dark fill and active border. Any other row uses its
            // own back color for both fill and outline, so no outline shows.
            Color background = e.Item.Selected ? SelectedBackgroundColor : e.Item.BackColor;
            Color border = e.Item.Selected ? SelectedBorderColor : background;

            Rectangle bounds = e.Bounds;

            // Border.
            bounds.Inflate(-1, -1);

            // Background.
            using( Brush brush = new SolidBrush( background ) )
            {
                e.Graphics.FillRectangle(brush, bounds);
            }

            // Outline.
            using( Pen pen = new Pen( border ) )
            {
                e.Graphics.DrawRectangle( pen, bounds );
            }
        }

        /// <summary>
        /// Draw a subitem. This is similar to drawing a regular item.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            // Get the item being drawn.
            ListViewItem item = e.Item;
            // Every item's Tag must be a PluginItem, which AddPluginsSorted ensures; any other Tag
            // throws here.
            bool favorite = ((PluginItem)(item.Tag)).IsFavorite;

            Color background = item.Selected ? SelectedBackgroundColor : item.BackColor;
            Color border = item.Selected ? SelectedBorderColor : background;

            Rectangle bounds = e.Bounds;

            // The star rectangle is taken from the bounds before they are inset, the same way
            // OnMouseClick takes it from item.Bounds.
            Rectangle favoriteRect = GetItemFavoriteRect(bounds);

            bounds.Inflate(-1, -1);

            // Background behind the text.
            using( Brush brush = new SolidBrush( background ) )
            {
                e.Graphics.FillRectangle(brush, bounds);
            }

            // Outline.
            using( Pen pen = new Pen( border ) )
            {
                e.Graphics.DrawRectangle( pen, bounds );
            }

            // Text + Padding.
            string text = e.SubItem.Text;
            Size textSize = TextRenderer.MeasureText(e.Graphics, text, Font);
            // The text is centred vertically. For inset bounds at y 1 with height 20 and text
            // height 13, y = 1 + 10 - 6 = 5, using integer division.
            Point p = new Point
            (
                bounds.X + ClientPadding,
                (bounds.Y + (bounds.Height / 2)) - (textSize.Height / 2)
            );
            using( Brush brush = new SolidBrush( ForeColor ) )
            {
                e.Graphics.DrawString(text, Font, brush, p);
            }

            // Draw icon based on favorite state.
            Image img = favorite ? FavoriteSelected : FavoriteUnselected;
            // The star is drawn last so it sits on top of both the background and the text.
            e.Graphics.DrawImage( img, favoriteRect );
        }

        /// <summary>
        /// A mouse click.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick( MouseEventArgs e )
        {
            // The base handler runs first so MouseClick subscribers see every click, including
            // those that miss the star.
            base.OnMouseClick( e );

            // If the click point is not over an item, nothing to do.
            ListViewItem item = GetItemAt( e.X, e.Y );
            // Clicks on empty space or on a group header find no item and change nothing.
            if( item == null )
                return;

            // Check if the click occurred over the favorite.
            if( !GetItemFavoriteRect( item.Bounds ).Contains( e.Location ) )
                return;

            // Toggle the favority state of the item.
            ((PluginItem)item.Tag).IsFavorite = !((PluginItem)item.Tag).IsFavorite;

            // Notify listeners, which also forces a redraw.
            OnPluginFavoriteChanged( new PluginFavoriteChangedEventArgs
            {
                AvailablePlugin = ((PluginItem)item.Tag).Plugin,
                IsFavorite = ((PluginItem)item.Tag).IsFavorite
            } );
        }

        /// <summary>
        /// Resize.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // NameColumn may still be null if a resize arrives before AddColumns has run.
            base.OnResize(e);

            // Carry column's width with control to maintain proportions.
            if (NameColumn != null)
            {
                NameColumn.Width = ClientSize.Width;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Add plugins.
        /// </summary>
        /// <param name="pluginItems"></param>
        public void AddPlugins(List<PluginItem> pluginItems)
        {
            // The caller's list is kept by reference, and the star toggles change its items in
            // place.
            m_pluginItems = pluginItems;
            AddPluginsSorted();
        }

        #endregion
    }
}
