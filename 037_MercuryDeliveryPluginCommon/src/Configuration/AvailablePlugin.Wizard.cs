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

        /// <summary>The orders view's (041) Deliver entry of the plug-in: its name there; none: not listed.</summary>
        public string MenuName
        {
            get { return Config == null ? null : Config.MenuName; }
        }

        /// <summary>The orders view's (041) Export entry of the plug-in; none: not listed.</summary>
        public string ExportLabel
        {
            get { return Config == null ? null : Config.ExportLabel; }
        }

        /// <summary>The delivery the orders view's Deliver button takes (listed first, " (Default)").</summary>
        public bool IsDefaultDeliveryPlugin
        {
            get { return Config != null && Config.IsDefault; }
        }

        /// <summary>The ids of the vendor software the plug-in needs the user to have.</summary>
        public string[] RequirePluginSoftwareMap
        {
            get { return Config == null ? new string[0] : Config.RequirePluginSoftware.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries); }
        }

        public bool RequiresPlugin
        {
            get { return RequirePluginSoftwareMap.Length > 0; }
        }

        /// <summary>The plug-in's code; null for no plug-in.</summary>
        public static string GetAvailablePluginCode(AvailablePlugin plugin)
        {
            return plugin == null ? null : plugin.Code;
        }
    }
}
