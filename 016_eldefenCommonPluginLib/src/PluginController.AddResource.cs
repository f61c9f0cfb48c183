namespace eldefen.Common.PluginLib
{
    public partial class PluginController
    {
        /// <summary>
        /// Creates the control of a definition that is loaded ahead of activation (a PreLoaded
        /// plugin), and passes it back to the caller's PluginStruct. A definition that already
        /// has its control keeps it.
        /// </summary>
        private void AddResource(PluginStruct plugin, DynamicPlugin dynamicPlugin)
        {
            if (dynamicPlugin.LoadedControl == null)
                this.LoadPluginControl(dynamicPlugin);
            dynamicPlugin.Loaded = true;

            plugin.Loaded = dynamicPlugin.Loaded;
            plugin.LoadedControl = dynamicPlugin.LoadedControl;
        }
    }
}
