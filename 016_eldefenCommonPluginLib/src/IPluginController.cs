/*
 * Contract for reading plugin definitions, activating plugin controls by name and collecting their
 * menus; in PluginController, LoadPlugins must fill the list before ActivatePlugin can find
 * anything.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace eldefen.Common.PluginLib
{
    public interface IPluginController : IDisposable
    {
        IShell Parent { get; }
        string ProgramDir { get; set; }
        string PluginDefinitionDir { get; set; }
        string PluginXmlFileName { get; set; }

        /// <summary>
        /// Null delegates fall back to reflection and the shell's menu controller.
        /// </summary>
        IPlugin ActivatePlugin(string szName, AddMenuItemAction addMenuItemMethod, CreatePluginInstanceAction createPluginInstanceMethod);
        IPlugin ActivatePlugin(string szName);
        List<PluginStruct> GetPluginList();
        List<ButtonItem> GetPluginMenus();

        List<DynamicPlugin> GetDynamicPluginList();
        bool CanActivePluginUnload();

        void LoadPlugins();
        void LoadPlugin(PluginStruct plugin);
        void UnloadAllPlugins();
    }
}
