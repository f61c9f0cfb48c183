/*
 * Pairs a plugin code with a config code as plain strings.
 */
namespace Mercury.DeliveryPlugin.Common
{
    public class FavoritePlugin
    {
        public string PluginCode { get; set; }
        public string ConfigCode { get; set; }
    }
}
