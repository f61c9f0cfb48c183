using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.Common.Library;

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

        /// <summary>
        /// The signed-in user's data. Plug-ins read it as eldefen.XSitesDesktop.Common.UserData,
        /// a part above this library, so it is typed object here.
        /// </summary>
        object UserData
        {
            get;
        }
        /// <summary>
        /// The shell's program folder, without a trailing backslash.
        /// </summary>
        string ApplicationPath
        {
            get;
        }
        /// <summary>
        /// The shell's main window, the owner of the plug-ins' dialogs.
        /// </summary>
        Form ParentForm
        {
            get;
        }

        ApplicationSettings GetSettings();
        /// <summary>
        /// The folder where plug-ins keep per-user files.
        /// </summary>
        string GetStoragePath();

        void UpdateStatus(string strStatus);
        void UpdateStatusBarText(string strText);
        /// <summary>
        /// Progress of the current action in percent; 0 ends it.
        /// </summary>
        void UpdateActionProgress(int nPercent);

        /// <summary>
        /// A plug-in reports itself as the active one, sets its menu category and shows its menus.
        /// </summary>
        void ActivePlugin(IPlugin plugin);
        void SetMenuCategory(string strCategory);
        void ShowMenuItem(DynamicMenu menu);
        void CloseSelectedTabPage();
    }
}
