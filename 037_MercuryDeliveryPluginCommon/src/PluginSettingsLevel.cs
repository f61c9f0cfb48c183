/*
 * Three settings levels, numbered 0 to 2 from Common to User.
 */
namespace Mercury.DeliveryPlugin.Common
{
    public enum PluginSettingsLevel
    {
        Common = 0,

        Application = 1,

        User = 2
    }

}
