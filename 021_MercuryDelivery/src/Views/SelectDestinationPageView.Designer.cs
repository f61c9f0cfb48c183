using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.Delivery.Views
{
    // The controls InitializeComponent lays out, and choosing a destination in the list for the user.
    public partial class SelectDestinationPageView
    {
        private System.ComponentModel.IContainer components = null;
        private ImageList plugins;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private GroupBox gbSelectPlugin;
        private GroupBox gbPluginSummary;
        private DestinationPluginListView lvPlugins;
        private Label lblPlugins;
        private Label lblPluginName;
        private Label lblSummary;

        /// <summary>Selects the destination in the list (the list is filled first when it is not yet).</summary>
        internal void SelectDestination(AvailablePlugin plugin)
        {
            if (lvPlugins.Items.Count == 0)
                BindPluginsList();
            foreach (ListViewItem item in lvPlugins.Items)
                item.Selected = ((DestinationPluginListView.PluginItem)item.Tag).Plugin.Matches(plugin);
        }
    }
}

namespace Mercury.Delivery
{
    using Mercury.Delivery.Controllers;

    /// <summary>The delivery's destinations and the user's favourite ones.</summary>
    internal static class DeliveryPluginManager
    {
        /// <summary>The destinations the wizard offers.</summary>
        public static List<AvailablePlugin> AvailablePlugins
        {
            get { return DeliveryController.WizardController.AvailableDestinations; }
        }

        /// <summary>The user's favourite destinations, kept in DeliveryFavorites.xml in the Mercury data folder.</summary>
        public static List<FavoritePlugin> FavoritePlugins
        {
            get { return DeliveryPluginConfiguration.LoadFavorites(); }
        }
    }

    /// <summary>Marks a destination as favourite, or no longer, in the user's favourites file.</summary>
    internal static class DeliveryPluginConfiguration
    {
        private static string FavoritesPath
        {
            get { return Mercury.Library.Util.GetMercuryDataFilePath("DeliveryFavorites.xml"); }
        }

        internal static List<FavoritePlugin> LoadFavorites()
        {
            if (!File.Exists(FavoritesPath))
                return new List<FavoritePlugin>();
            return XDocument.Load(FavoritesPath).Root.Elements("Favorite")
                .Select(e => new FavoritePlugin { PluginCode = (string)e.Attribute("Code"), ConfigCode = (string)e.Attribute("ConfigCode") }).ToList();
        }

        private static void SaveFavorites(List<FavoritePlugin> favorites)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FavoritesPath));
            new XDocument(new XElement("Favorites", favorites.Select(f => new XElement("Favorite", new XAttribute("Code", f.PluginCode ?? ""), new XAttribute("ConfigCode", f.ConfigCode ?? ""))))).Save(FavoritesPath);
        }

        public static void AddFavoritePlugin(AvailablePlugin plugin)
        {
            List<FavoritePlugin> favorites = LoadFavorites();
            if (!favorites.Any(f => f.PluginCode == plugin.PluginCode))
                favorites.Add(new FavoritePlugin { PluginCode = plugin.PluginCode, ConfigCode = plugin.ConfigCode });
            SaveFavorites(favorites);
        }

        public static void RemoveFavoritePlugin(AvailablePlugin plugin)
        {
            List<FavoritePlugin> favorites = LoadFavorites();
            favorites.RemoveAll(f => f.PluginCode == plugin.PluginCode);
            SaveFavorites(favorites);
        }
    }
}
