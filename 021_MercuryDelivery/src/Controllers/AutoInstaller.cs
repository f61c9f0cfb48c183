using System;
using System.Linq;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.Delivery.Controllers
{
    /// <summary>
    /// The plug-in packages a refresh of the available plug-ins must bring: those not installed beside the program.
    /// </summary>
    internal static class AutoInstaller
    {
        /// <summary>What the user must do by hand: install each plug-in whose package is missing.</summary>
        public static string[] GetManualInstallMessages()
        {
            return DeliveryController.CheckPluginsForUpdates()
                .Select(p => "The destination '" + p.Name + "' (" + p.PluginCode + ") is not installed.").ToArray();
        }

        /// <summary>Installs the missing packages; true when the plug-ins must be read again.</summary>
        public static bool InstallUpdates()
        {
            AvailablePluginCollection missing = DeliveryController.CheckPluginsForUpdates();
            return missing.Count > 0 && DeliveryController.UpdatePlugins(missing);
        }
    }

    /// <summary>Reads a property of an object by name through reflection.</summary>
    internal static class TypeHelper
    {
        public static T GetProperty<T>(Type type, object target, string strName)
        {
            System.Reflection.PropertyInfo property = type == null ? null : type.GetProperty(strName);
            return property == null ? default(T) : (T)property.GetValue(target, null);
        }
    }
}
