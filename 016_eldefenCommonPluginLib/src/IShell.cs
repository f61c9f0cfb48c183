using System.Collections;
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace eldefen.Common.PluginLib
{
    /// <summary>
    /// Contract the shell implements. Plugins get it through IPlugin.Shell for shared data,
    /// settings, menus and events.
    /// </summary>
    public interface IShell
    {
        Hashtable Data
        {
            get;
            set;
        }
        Hashtable Settings
        {
            get;
            set;
        }
        ShellMenuControllerBase ShellMenuController
        {
            get;
        }

        List<DynamicMenu> GetStaticMenus();
        Dictionary<string, DynamicMenu> GetStaticMenusDict();

        /// <summary>
        /// The meaning of the resolution argument is defined by the shell.
        /// </summary>
        int GetPluginWidthAt(int nResolution);

        event ShellAction ShellActionEvent;
        void RaiseShellEvent(ShellEventArgs args);
    }
}
