using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using DevComponents.DotNetBar;
using eldefen.Common.MenuControl;

namespace eldefen.Common.PluginLib
{
    /// <summary>
    /// Raised through IShell.RaiseShellEvent to pass a ShellEventArgs between the shell and its
    /// plugins.
    /// </summary>
    public delegate void ShellAction(ShellEventArgs args);

    /// <summary>
    /// Callback shape for adding a plugin's DynamicMenu to its owner form.
    /// </summary>
    public delegate void AddMenuItemAction(DynamicMenu menu);
    /// <summary>
    /// Factory callback that builds the IPlugin for a DynamicPlugin definition in place of the
    /// default reflection-based creation.
    /// </summary>
    public delegate IPlugin CreatePluginInstanceAction(DynamicPlugin plugin);

    /// <summary>
    /// Menu operations a shell exposes to plugins, so that a plugin does not depend on which menu
    /// control the shell uses.
    /// </summary>
    public abstract class ShellMenuControllerBase
    {
        public abstract void AddMenuItem(ButtonItem item);
        public abstract void RemoveMenuItem(ButtonItem item);
        public abstract BaseItem GetMenuItem(string name);
        public abstract void SetTabVisibility(string name, bool visible);
    }

    /// <summary>
    /// Adapter over the older MenuControl. GetMenuItem here always returns null, so callers must
    /// handle a missing item.
    /// </summary>
    public class LegacyShellMenuController : ShellMenuControllerBase
    {
        private MenuControl.MenuControl menuControl;

        public LegacyShellMenuController(MenuControl.MenuControl menuControl)
        {
            this.menuControl = menuControl;
        }

        public override void AddMenuItem(ButtonItem item)
        {
            this.menuControl.AddMenuHome(item);
        }
        public override void RemoveMenuItem(ButtonItem item)
        {
            this.menuControl.RemoveMenuSubItems(item);
        }

        /// <summary>
        /// Always null with this controller, whatever name is passed.
        /// </summary>
        public override BaseItem GetMenuItem(string name)
        {
            return null;
        }

        public override void SetTabVisibility(string name, bool visible)
        {
            if (visible)
                this.menuControl.ShowTab(name);
            else
                this.menuControl.HideTab(name);
        }
    }
    /// <summary>
    /// Adapter over MenuControl2.
    /// </summary>
    public class ShellMenuController : ShellMenuControllerBase
    {
        private MenuControl2 menuControl;

        public ShellMenuController(MenuControl2 menuControl)
        {
            this.menuControl = menuControl;
        }

        public override void AddMenuItem(ButtonItem item)
        {
            this.menuControl.AddNonStaticMenu(item);
        }
        public override void RemoveMenuItem(ButtonItem item)
        {
            this.menuControl.RemoveMenu(item);
        }

        public override BaseItem GetMenuItem(string name)
        {
            // The lookup is by the item's displayed text, not by its internal name.
            return this.menuControl.GetMenuItemByText(name);
        }

        public override void SetTabVisibility(string name, bool visible)
        {
            if (visible)
                this.menuControl.ShowTab(name);
            else
                this.menuControl.HideTab(name);
        }
    }

    #region DynamicMenu
    /// <summary> A Dynamic Menu is a menu for a plugin. </summary>
    public partial class DynamicMenu
    {
        private ButtonItem moMenuItem;
        private ButtonItem moRootItem;
        private string m_strSplitter;
        private string m_strPath;
        private bool m_bBoldRootMenu;

        /// <summary>
        /// Built only in the constructor. The lazy call below returns at once because the item is
        /// already set.
        /// </summary>
        public ButtonItem MenuItem
        {
            get
            {
                if (moMenuItem == null)
                {
                    this.CreateMenuBaseItems();
                }
                return moMenuItem;
            }
        }
        public ButtonItem MenuItemStatic
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Never assigned anywhere, so this stays null even after the lazy call to
        /// CreateMenuBaseItems.
        /// </summary>
        public ButtonItem RootItem
        {
            get
            {
                if (moRootItem == null)
                {
                    this.CreateMenuBaseItems();
                }
                return moRootItem;
            }
        }
        public ButtonItem RootItemStatic
        {
            get
            {
                return null;
            }
        }

        public string Path
        {
            get
            {
                return this.m_strPath;
            }
        }

        public bool BoldRootMenu
        {
            get
            {
                return this.m_bBoldRootMenu;
            }
        }

        /// <summary>
        /// szPath must not be null and oMenuItem must not be null, because both are dereferenced
        /// before any check. Root menus default to bold.
        /// </summary>
        public DynamicMenu(string szPath, ButtonItem oMenuItem)
        {
            m_strSplitter = @"\";
            this.m_bBoldRootMenu = true;

            // can we extract a tab path from the script path-name
            int nSplitterIndex = szPath.IndexOf(m_strSplitter);

            // Only the text after the first backslash becomes the label. For example
            // "Tools\Export" gives "Export", and "A\B\C" gives "B\C". A path without a backslash
            // is used whole.
            string itemText = (nSplitterIndex == -1) ? szPath : szPath.Substring(nSplitterIndex + 1, szPath.Length - nSplitterIndex - 1);

            this.moMenuItem = oMenuItem;
            this.moMenuItem.Text = itemText;
            this.m_strPath = szPath;
        }

        /// <summary>
        /// Same as the two-argument constructor, but the caller chooses whether the root menu is
        /// bold.
        /// </summary>
        public DynamicMenu(string szPath, ButtonItem oMenuItem, bool bBoldRootMenu)
        {
            m_strSplitter = @"\";
            this.m_bBoldRootMenu = bBoldRootMenu;

            // can we extract a tab path from the script path-name
            int nSplitterIndex = szPath.IndexOf(m_strSplitter);

            string itemText = (nSplitterIndex == -1) ? szPath : szPath.Substring(nSplitterIndex + 1, szPath.Length - nSplitterIndex - 1);

            this.moMenuItem = oMenuItem;
            this.moMenuItem.Text = itemText;
            this.m_strPath = szPath;
        }

        private void CreateMenuBaseItems()
        {
            // If we've already built this menu-item then skip this step.
            if (moMenuItem != null)
                return;
        }
    }
    #endregion DynamicMenu

    #region DynamicPlugin
    /// <summary>
    /// It contains all required information for a plugin
    /// You cannot modify any value listed in this class
    /// </summary>
    public class DynamicPlugin
    {
        private string m_strPathToDLL;
        private string m_strDLLTypeName;
        private string m_strToolName;
        private int mnButtonWidth;
        private bool mbKeepInMemory;
        private bool mbLoaded;
        private string m_strImagePath;
        private IPlugin moLoadedControl;
        private IPluginController m_oParent;
        private string[] m_strCommandLineArgs;
        private bool m_bPreLoaded;
        private bool m_bLoadOnDemand;
        private bool m_bShared;
        private bool m_bIsDockable;

        /// <summary>
        /// Identity is the ToolName alone, so two definitions with the same name count as equal
        /// even when their DLLs or types differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DynamicPlugin)
                return (ToolName == ((DynamicPlugin)obj).ToolName);

            return base.Equals(obj);
        }
        /// <summary>
        /// Throws when ToolName is null, so a definition must be named before it goes into a hashed
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {
            return ToolName.GetHashCode();
        }

        /// <summary>
        /// Matches Equals: same reference or same ToolName. Null equals only null.
        /// </summary>
        public static bool operator ==(DynamicPlugin a, DynamicPlugin b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return (a.ToolName == b.ToolName);
        }
        public static bool operator !=(DynamicPlugin a, DynamicPlugin b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Determines whether the plugin is shared.
        /// </summary>
        public bool Shared
        {
            get
            {
                return m_bShared;
            }
            set
            {
                this.m_bShared = value;
            }
        }

        /// <summary>
        /// PreLoaded plugins are activated from the program start.
        /// </summary>
        public bool PreLoaded
        {
            get
            {
                return this.m_bPreLoaded;
            }
            set
            {
                this.m_bPreLoaded = value;
            }
        }

        /// <summary>
        /// Contains the path of the Plugin-Control's Dll
        /// </summary>
        public string PathToDLL
        {
            get
            {
                return this.m_strPathToDLL;
            }
            set
            {
                this.m_strPathToDLL = value;
            }
        }

        /// <summary>
        /// Contains the type name of the Plugin-Control
        /// </summary>
        public string DLLTypeName
        {
            get
            {
                return this.m_strDLLTypeName;
            }
            set
            {
                this.m_strDLLTypeName = value;
            }
        }

        /// <summary>
        /// Returns a Boolean value that determines whether a Plugin is loaded.
        /// </summary>
        public bool Loaded
        {
            get
            {
                return this.mbLoaded;
            }

            set
            {
                this.mbLoaded = value;
            }
        }

        /// <summary>
        /// Contains a string, which will be used as a default label in an automatic menu items for this control
        /// </summary>
        public string ToolName
        {
            get
            {
                return this.m_strToolName;
            }
            set
            {
                this.m_strToolName = value;
            }
        }
        /// <summary>
        /// When a Plugin is loaded, You have keep it in the memory,if you want to make this plugin load demand set this
        /// prioperty to false.
        /// </summary>
        public bool KeepInMemory
        {
            get
            {
                return this.mbKeepInMemory;
            }
            set
            {
                this.mbKeepInMemory = value;
            }
        }

        /// <summary>
        /// An instance of Plugin-Control. If the Plugin-Control is not loaded, It returns null.
        /// </summary>
        public IPlugin LoadedControl
        {
            get
            {
                return this.moLoadedControl;
            }
            set
            {
                this.moLoadedControl = value;
            }
        }

        public int ButtonWidth
        {
            get
            {
                return this.mnButtonWidth;
            }
            set
            {
                this.mnButtonWidth = value;
            }
        }
        public string[] CommandLineArgs
        {
            get
            {
                return this.m_strCommandLineArgs;
            }
            set
            {
                this.m_strCommandLineArgs = value;
            }
        }
        public string ImagePath
        {
            get
            {
                return this.m_strImagePath;
            }
            set
            {
                this.m_strImagePath = value;
            }
        }
        public bool LoadOnDemand
        {
            get
            {
                return this.m_bLoadOnDemand;
            }
            set
            {
                this.m_bLoadOnDemand = value;
            }
        }

        public IPluginController Parent
        {
            get
            {
                return this.m_oParent;
            }
            set
            {
                this.m_oParent = value;
            }
        }

        public bool IsDockable
        {
            get
            {
                return this.m_bIsDockable;
            }
            set
            {
                this.m_bIsDockable = value;
            }
        }
    }
    #endregion DynamicPlugin

    #region PluginController
    /// <summary>
    /// Represents PluginController which integrates plugins into Application
    /// </summary>
    public partial class PluginController : IPluginController
    {
        /// <summary>
        /// Filled from the XML definition file in file order. Lookups by name can therefore see
        /// duplicates.
        /// </summary>
        private List<DynamicPlugin> m_oPlugins;
        private IShell m_oParent;
        private DynamicPlugin m_oActivePlugin;
        private string m_strProgramDir;
        private string m_strPluginDefinitionDir;
        private string m_strPluginXmlFileName;
        private bool m_bDisposed;
        private bool m_bChangeState;

        public IShell Parent
        {
            get { return this.m_oParent; }
        }
        public string ProgramDir
        {
            get { return this.m_strProgramDir; }
            // Null assignments are ignored, so these settings can only be replaced, never cleared.
            set { if (value != null) this.m_strProgramDir = value; }
        }
        public string PluginDefinitionDir
        {
            get { return this.m_strPluginDefinitionDir; }
            set { if (value != null) this.m_strPluginDefinitionDir = value; }
        }
        public string PluginXmlFileName
        {
            get { return this.m_strPluginXmlFileName; }
            set { if (value != null) this.m_strPluginXmlFileName = value; }
        }

        /// <summary> Initializes a new instance of the PlugInController class. </summary>
        /// <param name="parent">The shell that hosts the plugins.</param>
        public PluginController(IShell parent)
        {
            this.m_oParent = parent;
            this.m_oPlugins = new List<DynamicPlugin>();
        }

        /// <summary>Releases all resource used by the PluginHost.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>Disposes all Plugins and Menu items</summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (!this.m_bDisposed)
            {
                if (bDisposing)
                {
                    // dispose all plugins
                    this.UnloadAllPlugins();
                }
            }
            this.m_bDisposed = true;
        }

        /// <summary>
        /// Initializes PluginController and loads all plugins that are included into
        /// the plugin definitionXML file.
        /// </summary>
        public void LoadPlugins()
        {
            // let's load plugins from xml defintion file(s)
            this.LoadPluginsFromXml();
        }

        /// <summary>
        /// Loads and Activates a requested plugin tool.
        /// </summary>
        /// <param name="szName">Plugin-name</param>
        public IPlugin ActivatePlugin(string szName)
        {
            return this.ActivatePlugin(szName, null, null);
        }

        /// <summary>
        /// Loads and Activates a requested plugin tool.
        /// </summary>
        /// <param name="szName">Plugin-name</param>
        /// <param name="addMenuItemMethod">A method to add a MenuItem to its owner form.</param>
        /// <param name="createPluginInstanceMethod">A method to create a plugin instance.</param>
        public IPlugin ActivatePlugin(string szName, AddMenuItemAction addMenuItemMethod, CreatePluginInstanceAction createPluginInstanceMethod)
        {
            return this.ActivatePlugin(szName, addMenuItemMethod, createPluginInstanceMethod, true);
        }

        /// <summary>
        /// With bDeactivatePlugin the previously active plugin is told it is no longer active. A
        /// given createPluginInstanceMethod builds the control in place of reflection, and a given
        /// addMenuItemMethod receives the plugin's menu in place of the shell's menu controller.
        /// Returns null when no plugin has this name, or when its control could not be created.
        /// </summary>
        public IPlugin ActivatePlugin(string szName, AddMenuItemAction addMenuItemMethod, CreatePluginInstanceAction createPluginInstanceMethod, bool bDeactivatePlugin)
        {
            IPlugin oPlugin = null;

            // Step1: locate requested plugin-tool in our tool-cache.
            // If we do not find the requested plugin-tool then lets just return.
            DynamicPlugin oRequestedPlugin = null;
            // The loop does not stop at the first match, so with duplicate names the last
            // definition in the list wins.
            foreach (DynamicPlugin oDyPlugin in this.m_oPlugins)
                if (oDyPlugin.ToolName != null && oDyPlugin.ToolName == szName)
                    oRequestedPlugin = oDyPlugin;
            if (oRequestedPlugin == null)
                return null;

            // Step2: Set the old current plugin-control to null if it is not a preloaded control and is not the same
            // requested plugin-tool instance.
            DynamicPlugin oPreviousPlugin = this.m_oActivePlugin; // save a reference to previously active plugin
            // A non-preloaded active plugin that differs from the requested one is dropped as
            // active. Its control is not unloaded here.
            if (m_oActivePlugin != null && m_oActivePlugin.LoadedControl != null)
            {
                if (bDeactivatePlugin && m_oActivePlugin != oRequestedPlugin)
                    m_oActivePlugin.LoadedControl.Deactive();
                if (!m_oActivePlugin.PreLoaded && m_oActivePlugin != oRequestedPlugin)
                    this.m_oActivePlugin = null;
            }

            // Step3: We should now have isolated the requested plugin details from our cache in oRequestedPlugin
            // so let's now see if we need to load it.
            if (!oRequestedPlugin.Loaded && !oRequestedPlugin.PreLoaded)
            {
                if (createPluginInstanceMethod != null)
                    this.LoadPluginControl(oRequestedPlugin, createPluginInstanceMethod);
                else
                    this.LoadPluginControl(oRequestedPlugin);
            }
            oPlugin = oRequestedPlugin.LoadedControl;
            // Set even when loading failed, for example when the DLL file is missing. Later
            // activations then skip the load and keep returning null until LoadedControl is set.
            oRequestedPlugin.Loaded = true;

            // Step4: We should now have isolated the requested plugin-tools loaded control instance in oPlugin.
            if (oPlugin != null)
            {
                oPlugin.Shell = this.m_oParent;
                this.m_oActivePlugin = oRequestedPlugin;
                // The menu item is requested only when the control changes, so reactivating the
                // same plugin does not add a duplicate entry.
                if (oPreviousPlugin == null || oPreviousPlugin.LoadedControl != oPlugin)
                    // request a menu item for this plugin
                    this.AddMenuItem(new DynamicMenu(this.m_oActivePlugin.ToolName, new ButtonItem(), this.m_oActivePlugin.IsDockable), addMenuItemMethod);

                // run any commandline arguments that might have been sent in.
                oPlugin.CommandLineArgs(this.m_oActivePlugin.CommandLineArgs);
                oPlugin.Activated();
            }

            return oPlugin;
        }

        #region Private Methods
        private IPlugin CreatePluginInstance(DynamicPlugin plugin)
        {
            // The type name is assembly-qualified, and its assembly is the DLL at PathToDLL, loaded
            // from there. An unresolved name gives null, and CreateInstance then throws.
            IPlugin oPlugin = (IPlugin)Activator.CreateInstance(System.Type.GetType(plugin.DLLTypeName, oName => System.Reflection.Assembly.LoadFrom(plugin.PathToDLL), null));
            return oPlugin;
        }

        /// <summary>Loads a requested plugin control</summary>
        /// <param name="plugin">Plugin to load</param>
        private void LoadPluginControl(DynamicPlugin plugin)
        {
            // Try and find the plugin control
            if (!System.IO.File.Exists(plugin.PathToDLL))
                return;

            IPlugin oPlugin = CreatePluginInstance(plugin);
            oPlugin.Shell = m_oParent;
            plugin.LoadedControl = oPlugin;
            plugin.Parent = this;
        }

        /// <summary>
        /// Variant that uses a caller-supplied factory. It skips the DLL existence check.
        /// </summary>
        private void LoadPluginControl(DynamicPlugin plugin, CreatePluginInstanceAction createPluginInstanceMethod)
        {
            IPlugin oPlugin = createPluginInstanceMethod(plugin);
            oPlugin.Shell = this.m_oParent;
            plugin.LoadedControl = oPlugin;
            plugin.Parent = this;
        }

        /// <summary>
        /// Returns field-by-field snapshots. Later changes to the definitions are not reflected in
        /// them.
        /// </summary>
        public List<PluginStruct> GetPluginList()
        {
            List<PluginStruct> pluginStructs = new List<PluginStruct>();

            foreach (DynamicPlugin plugin in this.m_oPlugins)
            {
                PluginStruct pluginStruct = new PluginStruct();

                pluginStruct.Name = plugin.ToolName;
                pluginStruct.ButtonWidth = plugin.ButtonWidth;
                pluginStruct.ImagePath = plugin.ImagePath;
                pluginStruct.IsDockable = plugin.IsDockable;
                pluginStruct.Loaded = plugin.Loaded;
                pluginStruct.LoadedControl = plugin.LoadedControl;
                pluginStruct.PreLoaded = plugin.PreLoaded;

                pluginStructs.Add(pluginStruct);
            }
            return pluginStructs;
        }

        public List<DynamicPlugin> GetDynamicPluginList()
        {
            // Returns the live internal list, so changes made by the caller affect the controller
            // directly.
            return this.m_oPlugins;
        }

        public List<ButtonItem> GetPluginMenus()
        {
            List<ButtonItem> oOutList = new List<ButtonItem>();
            foreach (DynamicPlugin plugin in this.m_oPlugins)
            {
                // A plugin marked Loaded without a control (after a failed load or after
                // UnloadAllPlugins) has no menus.
                if (plugin.Loaded && plugin.LoadedControl != null)
                {
                    IPlugin oPlugin = plugin.LoadedControl;
                    List<DynamicMenu> oMenuList = oPlugin.GetMenuItems();

                    for (int i = 0; i < oMenuList.Count; ++i)
                    {
                        oOutList.Add(oMenuList[i].MenuItem);
                    }
                }
            }
            return oOutList;
        }

        public bool CanActivePluginUnload()
        {
            // False when nothing is active or the active plugin has no control.
            if (this.m_oActivePlugin != null && this.m_oActivePlugin.LoadedControl != null)
            {
                if (this.m_oActivePlugin.LoadedControl.CanUnload())
                    return true;
            }
            return false;
        }

        //--------------------------------------------------------------------------
        // load single plugin from plugin struct
        //--------------------------------------------------------------------------

        public void LoadPlugin(PluginStruct plugin)
        {
            // Matches the first definition with this name. AddResource is in PluginController.AddResource.cs.
            foreach (DynamicPlugin dynamicPlugin in this.m_oPlugins)
                if (dynamicPlugin.ToolName == plugin.Name)
                {
                    AddResource(plugin, dynamicPlugin);
                    break;
                }
        }
        #endregion // private functions

        public void UnloadAllPlugins()
        {
            // iterate through all plugins
            foreach (DynamicPlugin plugin in this.m_oPlugins)
            {
                if (plugin.Loaded && plugin.LoadedControl != null)
                {
                    // Loaded stays true after the control is cleared. A later ActivatePlugin
                    // therefore will not reload it and returns null.
                    plugin.LoadedControl.Unload();
                    plugin.LoadedControl = null;
                }
            }
        }

        #region Private Methods for Plugin and Menu Controlling
        /// <summary>
        /// The caller's method places the menu; without one it goes to the shell's menu control.
        /// </summary>
        private void AddMenuItem(DynamicMenu dynamicMenu, AddMenuItemAction addMenuItemMethod)
        {
            if (addMenuItemMethod != null)
                addMenuItemMethod(dynamicMenu);
            else if (m_oParent != null && m_oParent.ShellMenuController != null)
                m_oParent.ShellMenuController.AddMenuItem(dynamicMenu.MenuItem);
        }

        private void LoadPluginsFromXml()
        {
            // Get our current plugin definition directory
            if (!System.IO.Directory.Exists(this.m_strPluginDefinitionDir))
            {
                return;
            }

            // Plugin xml file
            string strPluginXmlFilePath = m_strProgramDir + m_strPluginXmlFileName;

            // If defn file name is empty, return.
            if (m_strPluginXmlFileName == null || m_strPluginXmlFileName.Trim().Length == 0)
                return;

            XmlDocument oXmlDocument = new XmlDocument();
            // Disables external entity and DTD resolution while the definition file is read.
            oXmlDocument.XmlResolver = null;

            oXmlDocument.Load(strPluginXmlFilePath);

            // Get all Xml nodes that are named with DynamicPlugin.
            XmlNodeList oNodeList = oXmlDocument.GetElementsByTagName("DynamicPlugin");
            for (int i = 0; i < oNodeList.Count; ++i)
            {
                XmlNode oXmlNode = oNodeList[i];

                // Create a plugin instance
                DynamicPlugin oDynamicPlugin = new DynamicPlugin();

                // PreLoaded, Type and Name are mandatory, and a missing one throws a
                // NullReferenceException. PreLoaded must be "true" or "false".
                string strPreLoad = oXmlNode.Attributes.GetNamedItem("PreLoaded").Value;
                string strTypeName = oXmlNode.Attributes.GetNamedItem("Type").Value;
                string strPluginName = oXmlNode.Attributes.GetNamedItem("Name").Value;

                XmlNode node = null;

                // Get the dll's path
                string strDLLLocation = "";
                // PathToFile is mandatory. It is relative to ProgramDir.
                node = oXmlNode.SelectSingleNode("PathToFile");
                strDLLLocation = node.InnerText;
                oDynamicPlugin.PathToDLL = this.m_strProgramDir + strDLLLocation;

                // Add optional commandlineinfo
                node = oXmlNode.SelectSingleNode("CommandLineInfo");
                if (node != null)
                {
                    // Arguments are separated by '|', for example "a|b" gives ["a","b"].
                    string[] strCommandLineInfo = node.InnerText.Split('|');
                    oDynamicPlugin.CommandLineArgs = strCommandLineInfo;
                }

                oDynamicPlugin.PreLoaded = Convert.ToBoolean(strPreLoad);
                oDynamicPlugin.DLLTypeName = strTypeName;
                oDynamicPlugin.ToolName = strPluginName;

                // Get the width of the button that opens the plugin, if it exists.
                node = oXmlNode.SelectSingleNode("ButtonWidth");
                // Default width of 7 when the element is absent. Non-numeric text throws a
                // FormatException.
                if (node == null)
                    oDynamicPlugin.ButtonWidth = 7;
                else
                    oDynamicPlugin.ButtonWidth = Convert.ToInt32(node.InnerText);

                node = oXmlNode.SelectSingleNode("ImagePath");
                if (node == null)
                    oDynamicPlugin.ImagePath = "soap/resource/default_plugin_Image.gif";
                else
                    oDynamicPlugin.ImagePath = node.InnerText;

                node = oXmlNode.SelectSingleNode("Shared");
                if (node == null)
                    oDynamicPlugin.Shared = false;
                else
                    oDynamicPlugin.Shared = Convert.ToBoolean(node.InnerText);

                node = oXmlNode.SelectSingleNode("IsDockable");
                if (node == null)
                    oDynamicPlugin.IsDockable = false;
                else
                    oDynamicPlugin.IsDockable = Convert.ToBoolean(node.InnerText);

                this.m_oPlugins.Add(oDynamicPlugin);
            }
        }
        #endregion
    }
    #endregion // PluginController

    #region PluginStruct
    /// <summary>
    /// Copy of a plugin definition for display. It holds a reference to the same control as the
    /// definition.
    /// </summary>
    public class PluginStruct
    {
        public string Name;
        public int ButtonWidth;
        public string ImagePath;
        public bool Loaded;
        public IPlugin LoadedControl;
        public bool PreLoaded;
        public bool IsDockable;
    }
    #endregion

    #region ShellEventArgs
    /// <summary>
    /// Event data. ID, Category and Data1/Data2 stay at their defaults (0 or null) when a
    /// constructor does not set them.
    /// </summary>
    public class ShellEventArgs
    {
        public int ID;
        public string Name;
        public string Category;
        public object Data1;
        public object Data2;

        public ShellEventArgs(int nID, string strName, object oData1, object oData2)
        {
            this.ID = nID;
            this.Name = strName;
            this.Data1 = oData1;
            this.Data2 = oData2;
        }
        public ShellEventArgs(int nID, string strName, string strCategory, object oData1, object oData2)
        {
            this.ID = nID;
            this.Name = strName;
            this.Data1 = oData1;
            this.Data2 = oData2;
            this.Category = strCategory;
        }
        public ShellEventArgs(string strName)
        {
            this.Name = strName;
        }
        public ShellEventArgs(string strName, object oData1)
        {
            this.Name = strName;
            this.Data1 = oData1;
        }
        public ShellEventArgs(string strName, object oData1, object oData2)
        {
            this.Name = strName;
            this.Data1 = oData1;
            this.Data2 = oData2;
        }
        public ShellEventArgs(string strName, string strCategory)
        {
            this.Name = strName;
            this.Category = strCategory;
        }
    }
    #endregion
}
