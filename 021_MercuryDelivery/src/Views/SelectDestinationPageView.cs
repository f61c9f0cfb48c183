/*
 * A wizard page view that lets the user pick one destination plugin from a grouped list and shows
 * the chosen plugin's name and description. On Load it builds one item per available plugin, flags
 * as favorite those whose code matches a stored favorite entry, and passes them to the list view,
 * which puts favorites first. A star click in the list raises a favorite-changed event; the page
 * records the change in configuration, rebuilds the list and selects that plugin again. Each
 * selection change refreshes the summary labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.Delivery.Views
{
    /// <summary>
    /// A destination select view.
    /// </summary>
    public partial class SelectDestinationPageView : DeliveryPluginPageViewBase
    {
        #region GUI Code

        /// <summary>
        /// Create a new view.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="page"></param>
        public SelectDestinationPageView(IDeliveryPluginHost host, SelectDestinationPage page) :
            base(null)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Page = page;

            // The list is filled on Load rather than in the constructor, so plugin data is read
            // only once the control is loading.
            Load += SelectDestinationPageView_Load;

            lvPlugins.SelectedIndexChanged += lvPlugins_SelectedIndexChanged;
            lvPlugins.PluginFavoriteChanged += lvPlugins_PluginFavoriteChanged;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDestinationPageView));
            this.plugins = new System.Windows.Forms.ImageList();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gbSelectPlugin = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lvPlugins = new Mercury.Delivery.Views.DestinationPluginListView();
            this.lblPlugins = new System.Windows.Forms.Label();
            this.gbPluginSummary = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPluginName = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbSelectPlugin.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gbPluginSummary.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // plugins
            // 
            this.plugins.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("plugins.ImageStream")));
            this.plugins.TransparentColor = System.Drawing.Color.Transparent;
            this.plugins.Images.SetKeyName(0, "icon_favorite_selected.png");
            this.plugins.Images.SetKeyName(1, "icon_favorite_unselected.png");
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent; 
            this.tableLayoutPanel2.ColumnCount = 2; 
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F)); 
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F)); 
            this.tableLayoutPanel2.Controls.Add(this.gbSelectPlugin, 0, 0); 
            this.tableLayoutPanel2.Controls.Add(this.gbPluginSummary, 1, 0); 
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 20); 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2"; 
            this.tableLayoutPanel2.RowCount = 1; 
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F)); 
            this.tableLayoutPanel2.Size = new System.Drawing.Size(502, 243); 
            this.tableLayoutPanel2.TabIndex = 1; 
            // 
            // gbSelectPlugin
            // 
            this.gbSelectPlugin.Controls.Add(this.tableLayoutPanel4);
            this.gbSelectPlugin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSelectPlugin.Location = new System.Drawing.Point(3, 3);
            this.gbSelectPlugin.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.gbSelectPlugin.Name = "gbSelectPlugin";
            this.gbSelectPlugin.Padding = new System.Windows.Forms.Padding(1);
            this.gbSelectPlugin.Size = new System.Drawing.Size(242, 237);
            this.gbSelectPlugin.TabIndex = 0;
            this.gbSelectPlugin.TabStop = false;
            this.gbSelectPlugin.Text = "Select Destination";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.lvPlugins, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblPlugins, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(1, 13);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(240, 223);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // lvPlugins
            // 
            this.lvPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPlugins.Location = new System.Drawing.Point(3, 17);
            this.lvPlugins.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lvPlugins.Name = "lvPlugins";
            this.lvPlugins.Size = new System.Drawing.Size(234, 203);
            this.lvPlugins.TabIndex = 0;
            this.lvPlugins.UseCompatibleStateImageBehavior = false;
            // 
            // lblPlugins
            // 
            this.lblPlugins.AutoSize = true;
            this.lblPlugins.Location = new System.Drawing.Point(3, 3);
            this.lblPlugins.Name = "lblPlugins";
            this.lblPlugins.Size = new System.Drawing.Size(234, 13);
            this.lblPlugins.TabIndex = 15;
            this.lblPlugins.Text = "Available Plugins";
            // 
            // gbPluginSummary
            // 
            this.gbPluginSummary.Controls.Add(this.tableLayoutPanel3);
            this.gbPluginSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPluginSummary.Location = new System.Drawing.Point(254, 3);
            this.gbPluginSummary.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.gbPluginSummary.Name = "gbPluginSummary";
            this.gbPluginSummary.Padding = new System.Windows.Forms.Padding(1);
            this.gbPluginSummary.Size = new System.Drawing.Size(245, 237);
            this.gbPluginSummary.TabIndex = 1;
            this.gbPluginSummary.TabStop = false;
            this.gbPluginSummary.Text = "Plugin Summary";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.lblPluginName, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSummary, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(1, 13);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(243, 223);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // lblPluginName
            // 
            this.lblPluginName.AutoSize = true;
            this.lblPluginName.Location = new System.Drawing.Point(3, 3);
            this.lblPluginName.Name = "lblPluginName";
            this.lblPluginName.Size = new System.Drawing.Size(237, 13);
            this.lblPluginName.TabIndex = 15;
            this.lblPluginName.Text = "Plugin Name";
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.Location = new System.Drawing.Point(3, 16);
            this.lblSummary.Margin = new System.Windows.Forms.Padding(3);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(237, 13);
            this.lblSummary.TabIndex = 14;
            this.lblSummary.Text = "Plugin Summary";
            // 
            // SelectDestinationPageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "SelectDestinationPageView";
            this.Size = new System.Drawing.Size(508, 266);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.gbSelectPlugin.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbPluginSummary.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        #region Properties

        /// <summary>
        /// Get the page.
        /// </summary>
        public SelectDestinationPage Page { get; private set; }

        #endregion


        #region Event Handlers

        private void SelectDestinationPageView_Load(object sender, EventArgs e)
        {
            // Add plugins.
            BindPluginsList();
        }

        #endregion


        #region Methods

        private void BindPluginsList()
        {
            // Read all the available destination plugins.
            List<FavoritePlugin> favorites = DeliveryPluginManager.FavoritePlugins;

            // One item per available plugin, so with three available plugins and one matching
            // favorite entry the list gets three items, one of them in the Favorites group.
            List<DestinationPluginListView.PluginItem> plugins = new List<DestinationPluginListView.PluginItem>();

            // Read favorites and adjust view order.
            foreach (AvailablePlugin p in DeliveryPluginManager.AvailablePlugins)
            {
                // Find returns null when no stored entry matches, which makes the item a
                // non-favorite.
                FavoritePlugin f = favorites.Find(
                    delegate(FavoritePlugin target)
                    {
                        // A plugin counts as a favorite when a stored entry names its code.
                        return target.PluginCode == p.PluginCode;
                    });

                plugins.Add(new DestinationPluginListView.PluginItem(p.Name, p, f != null));
            }

            // Sort - favorites to top, like the Start menu.
            lvPlugins.AddPlugins(plugins);
        }

        private void ShowPluginSummary()
        {
            // Summarize the currently selected plugin.
            AvailablePlugin plugin = GetSelectedDestination();

            // With nothing selected both labels are hidden; their old text is kept but not shown.
            lblPluginName.Visible = plugin != null;
            lblSummary.Visible = plugin != null;

            if (plugin != null)
            {
                lblPluginName.Text = plugin.Name;
                lblSummary.Text = plugin.Description;
            }
        }

        /// <summary>
        /// Rebuilding the list clears its items and with them the selection, which is why the loop
        /// below selects the plugin again.
        /// </summary>
        private void UpdatePluginFavorite(AvailablePlugin plugin, bool bIsFavorite)
        {
            // If the plugin is indicated as a favorite, add it to the list.
            // If it was previously a favorite but not indicated as a favorite,
            // remove it from the list.
            if (bIsFavorite)
            {
                DeliveryPluginConfiguration.AddFavoritePlugin(plugin);
            }
            else
            {
                DeliveryPluginConfiguration.RemoveFavoritePlugin(plugin);
            }

            // Update the view.
            BindPluginsList();

            // Select the plugin in the list again.
            foreach (ListViewItem item in lvPlugins.Items)
            {
                // Every item is assigned, so each item other than the match ends up deselected; if
                // no tag holds this same plugin object, nothing remains selected and the summary
                // is hidden.
                item.Selected = ((DestinationPluginListView.PluginItem)item.Tag).Plugin == plugin;
            }
        }

        /// <summary>
        /// Get the selected destination.
        /// </summary>
        /// <returns></returns>
        public AvailablePlugin GetSelectedDestination()
        {
            // Multi-select is off in the list view, so at most one item is selected; with none
            // selected the result is null.
            return lvPlugins.SelectedItems.Count == 0 ? null : ((DestinationPluginListView.PluginItem)lvPlugins.SelectedItems[0].Tag).Plugin;
        }

        #endregion

        #region Customer Events

        private void lvPlugins_PluginFavoriteChanged(
            object sender,
            PluginFavoriteChangedEventArgs e)
        {
            // The event carries the plugin as object; the as cast yields null if it holds some
            // other type.
            UpdatePluginFavorite(e.AvailablePlugin as AvailablePlugin, e.IsFavorite);
        }

        private void lvPlugins_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Show the summary for the given item.
            ShowPluginSummary();
        }

        #endregion

        #region Clean-up

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Handlers attached in the constructor are detached here, on the disposing path
                // only.
                lvPlugins.SelectedIndexChanged -= lvPlugins_SelectedIndexChanged;
                lvPlugins.PluginFavoriteChanged -= lvPlugins_PluginFavoriteChanged;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
