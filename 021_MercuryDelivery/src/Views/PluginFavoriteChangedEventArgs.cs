using System.ComponentModel;

namespace Mercury.Delivery.Views
{
    /// <summary>
    /// Arguments for favorite change event.
    /// </summary>
    public sealed class PluginFavoriteChangedEventArgs : CancelEventArgs
    {
        #region Properties

        /// <summary>
        /// Get or set the underlying available destination plugin.
        /// </summary>
        public object AvailablePlugin { get; set; }

        /// <summary>
        /// Get or set whether or not the plugin is a favorite.
        /// </summary>
        public bool IsFavorite { get; set; }

        #endregion
    }
}
