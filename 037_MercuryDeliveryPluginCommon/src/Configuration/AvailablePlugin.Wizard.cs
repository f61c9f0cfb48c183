using System;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    // How the delivery wizard (021) compares the destination chosen with the one loaded, and names it in its log.
    public partial class AvailablePlugin
    {
        /// <summary>True for the same plug-in: the same code and configuration code.</summary>
        public bool Matches(AvailablePlugin other)
        {
            return other != null && String.Equals(Code, other.Code, StringComparison.OrdinalIgnoreCase) &&
                   String.Equals(ConfigCode ?? "", other.ConfigCode ?? "", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The plug-in's summary; empty when its element gives none.</summary>
        public string Description
        {
            get { return Config == null ? String.Empty : Config.Description; }
        }

        /// <summary>The plug-in's code; null for no plug-in.</summary>
        public static string GetAvailablePluginCode(AvailablePlugin plugin)
        {
            return plugin == null ? null : plugin.Code;
        }
    }
}
