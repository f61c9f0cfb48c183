using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.Common.PluginLib
{
    /// <summary>
    /// A plug-in's own connection to the shell of its process (the power views make one each): an event
    /// raised through any Shell reaches the handlers of every Shell, and the data, settings, status text
    /// and user (the Data1 of the last LOGIN event) are the process's.
    /// </summary>
    public class Shell : IShell
    {
        /// <summary>The event that tells the plug-ins who is signed in (Data1: the user).</summary>
        public const string LOGIN = "Login";

        static ShellAction s_evShellAction;
        static Hashtable s_htData = new Hashtable();
        static Hashtable s_htSettings = new Hashtable();
        static object s_oUserData;

        public Hashtable Data { get { return s_htData; } set { s_htData = value; } }
        public Hashtable Settings { get { return s_htSettings; } set { s_htSettings = value; } }
        public ShellMenuControllerBase ShellMenuController { get { return null; } }
        public List<DynamicMenu> GetStaticMenus() { return new List<DynamicMenu>(); }
        public Dictionary<string, DynamicMenu> GetStaticMenusDict() { return new Dictionary<string, DynamicMenu>(); }
        public int GetPluginWidthAt(int nResolution) { return nResolution; }

        public event ShellAction ShellActionEvent
        {
            add { s_evShellAction += value; }
            remove { s_evShellAction -= value; }
        }

        public void RaiseShellEvent(ShellEventArgs args)
        {
            if (args.Name == LOGIN)
                s_oUserData = args.Data1;
            ShellAction handlers = s_evShellAction;
            if (handlers != null)
                handlers(args);
        }

        public object UserData { get { return s_oUserData; } }
        public string ApplicationPath { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }
        public Form ParentForm { get { return Form.ActiveForm; } }
        public ApplicationSettings GetSettings() { return null; }
        public string GetStoragePath() { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Eldefen", "Mercury"); }

        /// <summary>The last status text a plug-in gave.</summary>
        public static string StatusText { get; private set; }
        public void UpdateStatus(string strStatus) { StatusText = strStatus; }
        public void UpdateStatusBarText(string strText) { StatusText = strText; }
        public void UpdateActionProgress(int nPercent) { }

        public void ActivePlugin(IPlugin plugin) { }
        public void SetMenuCategory(string strCategory) { }
        public void ShowMenuItem(DynamicMenu menu) { }
        public void CloseSelectedTabPage() { }
    }
}
