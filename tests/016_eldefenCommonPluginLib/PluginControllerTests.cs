/*
 * Exercises PluginController against a temporary program folder: each test writes a plugins.xml of
 * DynamicPlugin definitions, points a new controller at it and loads it, then activates plug-ins
 * by name and checks the instances, menus and shell wiring it gets back. PluginLibTestPlugin
 * records every instance in a shared static list and counts the calls the controller makes on it.
 * PluginLibTestShell routes plug-in menus into a MenuControl2 so the tests can look items up by
 * text. The test constructor copies this test assembly into the Plugins folder and empties the
 * shared list, so each test starts with no instances, and Dispose removes the folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.Common.Library;
using eldefen.Common.MenuControl;
using eldefen.Common.PluginLib;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>A plug-in as the host sees it: records what the controller does to it.</summary>
    public class PluginLibTestPlugin : IPlugin
    {
        /// <summary>
        /// Shared by every test: each constructor call appends here, so the count tells how many
        /// instances the controller built, and an instance's index is its creation order.
        /// </summary>
        public static readonly List<PluginLibTestPlugin> Created = new List<PluginLibTestPlugin>();

        public PluginLibTestPlugin() { Created.Add(this); }

        public IShell Shell { get; set; }
        public bool IsDirty { get { return false; } }
        /// <summary>
        /// Holds what CommandLineArgs received, and stays null until the controller passes
        /// arguments.
        /// </summary>
        public string[] Args;
        public int ActivatedCount, DeactivatedCount;
        public bool Unloaded;

        public List<DynamicMenu> GetMenuItems()
        {
            // The menu path carries the instance's creation index, so the first one built gives
            // "Tools\Export 0". The first test expects GetPluginMenus to return buttons whose text
            // is the last path segment, "Export 0" and "Export 1".
            return new List<DynamicMenu> { new DynamicMenu(@"Tools\Export " + Created.IndexOf(this), new ButtonItem()) };
        }
        public void CommandLineArgs(string[] args) { Args = args; }
        public void Activated() { ActivatedCount++; }
        public void Deactive() { DeactivatedCount++; }
        /// <summary>
        /// Unload records the call and agrees, and CanUnload returns true, so CanActivePluginUnload
        /// is expected to be true whenever one of these plug-ins is active.
        /// </summary>
        public bool Unload() { Unloaded = true; return true; }
        public bool CanUnload() { return true; }
        public void Dispose() { }
    }

    /// <summary>A shell whose menus go to a MenuControl2, as the desktop shell's do.</summary>
    public class PluginLibTestShell : IShell
    {
        public readonly MenuControl2 Menu = new MenuControl2();
        private readonly ShellMenuControllerBase menuController;

        /// <summary>
        /// Menu items the controller adds through ShellMenuController land in Menu, where the tests
        /// find them with GetMenuItemByText.
        /// </summary>
        public PluginLibTestShell() { menuController = new ShellMenuController(Menu); }

        public Hashtable Data { get; set; }
        public Hashtable Settings { get; set; }
        public ShellMenuControllerBase ShellMenuController { get { return menuController; } }
        public List<DynamicMenu> GetStaticMenus() { return new List<DynamicMenu>(); }
        public Dictionary<string, DynamicMenu> GetStaticMenusDict() { return new Dictionary<string, DynamicMenu>(); }
        /// <summary>
        /// Returns the resolution it is given as the width.
        /// </summary>
        public int GetPluginWidthAt(int nResolution) { return nResolution; }
        public event ShellAction ShellActionEvent;
        public void RaiseShellEvent(ShellEventArgs args) { if (ShellActionEvent != null) ShellActionEvent(args); }
        public object UserData { get { return null; } }
        public string ApplicationPath { get { return ""; } }
        public Form ParentForm { get { return null; } }
        public ApplicationSettings GetSettings() { return null; }
        public string GetStoragePath() { return ""; }
        public void UpdateStatus(string strStatus) { }
        public void UpdateStatusBarText(string strText) { }
        public void UpdateActionProgress(int nPercent) { }
        public void ActivePlugin(IPlugin plugin) { }
        public void SetMenuCategory(string strCategory) { }
        public void ShowMenuItem(DynamicMenu menu) { }
        public void CloseSelectedTabPage() { }
    }

    public class PluginControllerTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, since xUnit builds one instance per test; the
        /// GUID keeps runs from sharing a folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "plugins_" + Guid.NewGuid().ToString("N"));

        public PluginControllerTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Plugins"));
            // The plug-in type lives in this test assembly, so a copy of it serves as the DLL that
            // definitions name as Plugins/TestPlugin.dll.
            File.Copy(typeof(PluginLibTestPlugin).Assembly.Location, Path.Combine(dir, "Plugins", "TestPlugin.dll"));
            // Clears instances left by earlier tests, so counts such as Assert.Single start from
            // zero.
            PluginLibTestPlugin.Created.Clear();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private PluginController CreateController(IShell shell, string xml)
        {
            // Each call overwrites plugins.xml, wrapping the given DynamicPlugin elements in one
            // Plugins root.
            File.WriteAllText(Path.Combine(dir, "plugins.xml"), "<Plugins>" + xml + "</Plugins>");
            PluginController controller = new PluginController(shell);
            // All three paths are set before LoadPlugins, which is called last; ProgramDir gets a
            // trailing separator.
            controller.ProgramDir = dir + Path.DirectorySeparatorChar;
            controller.PluginDefinitionDir = dir;
            controller.PluginXmlFileName = "plugins.xml";
            controller.LoadPlugins();
            return controller;
        }

        private static string Definition(string name, bool preLoaded, string type, string file, string extra)
        {
            // Definition("Users", false, T, "Plugins/TestPlugin.dll", "") gives <DynamicPlugin
            // PreLoaded="false" Type="T"
            // Name="Users"><PathToFile>Plugins/TestPlugin.dll</PathToFile></DynamicPlugin>, and
            // extra elements follow PathToFile.
            return "<DynamicPlugin PreLoaded=\"" + (preLoaded ? "true" : "false") + "\" Type=\"" + type + "\" Name=\"" + name + "\">" +
                   "<PathToFile>" + file + "</PathToFile>" + extra + "</DynamicPlugin>";
        }

        /// <summary>
        /// Assembly-qualified, so the Type attribute names both the class and the assembly that
        /// holds it.
        /// </summary>
        private static readonly string PluginType = typeof(PluginLibTestPlugin).AssemblyQualifiedName;

        [Fact]
        public void LoadsActivatesCollectsMenusAndUnloadsThePluginsOfTheXmlFile()
        {
            PluginLibTestShell shell = new PluginLibTestShell();
            PluginController controller = CreateController(shell,
                Definition("Orders", true, PluginType, "Plugins/TestPlugin.dll",
                    "<CommandLineInfo>open|42</CommandLineInfo><ButtonWidth>9</ButtonWidth><IsDockable>true</IsDockable>") +
                Definition("Users", false, PluginType, "Plugins/TestPlugin.dll", ""));

            List<PluginStruct> list = controller.GetPluginList();
            // Definitions come back in file order; Users, given no ButtonWidth or image, is
            // expected to carry the width 7 and the default image path.
            Assert.Equal(new[] { "Orders", "Users" }, list.Select(p => p.Name));
            Assert.True(list[0].PreLoaded);
            Assert.Equal(9, list[0].ButtonWidth);
            Assert.True(list[0].IsDockable);
            Assert.False(list[1].PreLoaded);
            Assert.Equal(7, list[1].ButtonWidth);
            Assert.Equal("soap/resource/default_plugin_Image.gif", list[1].ImagePath);

            // The host loads the pre-loaded plug-ins at start; the others wait for activation.
            foreach (PluginStruct plugin in list.Where(p => p.PreLoaded))
                controller.LoadPlugin(plugin);
            Assert.NotNull(list[0].LoadedControl);
            // Only Orders is pre-loaded, so exactly one instance exists before any activation.
            Assert.Single(PluginLibTestPlugin.Created);

            // Activating a loaded plug-in hands back that same instance, with the shell set and
            // the CommandLineInfo text "open|42" split at '|' into open and 42.
            PluginLibTestPlugin orders = (PluginLibTestPlugin)controller.ActivatePlugin("Orders");
            Assert.Same(list[0].LoadedControl, orders);
            Assert.Same(shell, orders.Shell);
            Assert.Equal(new[] { "open", "42" }, orders.Args);
            Assert.Equal(1, orders.ActivatedCount);
            Assert.NotNull(shell.Menu.GetMenuItemByText("Orders"));

            // Users was never loaded, so activating it builds the second instance, and switching
            // away from Orders deactivates it once.
            PluginLibTestPlugin users = (PluginLibTestPlugin)controller.ActivatePlugin("Users");
            Assert.Equal(2, PluginLibTestPlugin.Created.Count);
            Assert.Equal(1, orders.DeactivatedCount);
            Assert.True(controller.CanActivePluginUnload());
            Assert.NotNull(shell.Menu.GetMenuItemByText("Users"));

            List<ButtonItem> menus = controller.GetPluginMenus();
            // Orders was built first (index 0) and Users second (index 1), which fixes the order
            // and text of the menus.
            Assert.Equal(new[] { "Export 0", "Export 1" }, menus.Select(m => m.Text));

            // After this, both plug-ins are expected to have been told to unload, and no
            // definition keeps its control.
            controller.UnloadAllPlugins();
            Assert.True(orders.Unloaded);
            Assert.True(users.Unloaded);
            Assert.All(controller.GetPluginList(), p => Assert.Null(p.LoadedControl));
        }

        [Fact]
        public void TypeThatCannotBeFoundThrowsWhenThePluginIsActivated()
        {
            // The file exists, but the type name does not resolve.
            PluginController controller = CreateController(new PluginLibTestShell(),
                Definition("Ghost", false, "No.Such.Plugin, NoSuchAssembly", "Plugins/TestPlugin.dll", ""));

            // Type.GetType gives null for the name, and Activator.CreateInstance rejects it.
            Assert.Throws<ArgumentNullException>(() => controller.ActivatePlugin("Ghost"));
        }

        [Fact]
        public void PluginInItsOwnFolderOutsideTheProgramsPathIsLoadedFromItsFile()
        {
            // A plug-in assembly that only its folder under Plugins holds.
            var parameters = new System.CodeDom.Compiler.CompilerParameters(new[] { typeof(PluginLibTestPlugin).Assembly.Location, typeof(IPlugin).Assembly.Location },
                Path.Combine(dir, "Plugins", "FolderPlugin.dll"));
            // An empty error list means FolderPlugin.dll was written; the class derives from the
            // test plug-in, so the compile references both this assembly and the one that defines
            // IPlugin.
            Assert.Empty(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, "public class FolderPlugin : eldefen.Tests.PluginLibTestPlugin { }").Errors);
            PluginController controller = CreateController(new PluginLibTestShell(),
                Definition("Folder", false, "FolderPlugin, FolderPlugin", "Plugins/FolderPlugin.dll", ""));

            // The definition's type name points at an assembly found only as that file under
            // Plugins.
            Assert.Equal("FolderPlugin", controller.ActivatePlugin("Folder").GetType().Name);
        }

        [Fact]
        public void PluginWhoseFileIsMissingOrWhoseNameIsUnknownActivatesToNull()
        {
            PluginController controller = CreateController(new PluginLibTestShell(),
                Definition("Missing", false, PluginType, "Plugins/Missing.dll", ""));

            // A missing file and an unknown name both give null instead of throwing, and neither
            // builds an instance, adds a menu or leaves an active plug-in to unload.
            Assert.Null(controller.ActivatePlugin("Missing"));
            Assert.Null(controller.ActivatePlugin("Nobody"));
            Assert.Empty(controller.GetPluginMenus());
            Assert.Empty(PluginLibTestPlugin.Created);
            Assert.False(controller.CanActivePluginUnload());
        }

        [Fact]
        public void ActivationUsesTheCallersFactoryAndMenuMethod()
        {
            PluginLibTestShell shell = new PluginLibTestShell();
            // Neither the type nor the file can be found, so only the caller's factory can supply
            // the plug-in.
            PluginController controller = CreateController(shell,
                Definition("Orders", false, "Not.Resolved, Anywhere", "Plugins/Missing.dll", ""));
            List<DynamicMenu> added = new List<DynamicMenu>();
            PluginLibTestPlugin made = new PluginLibTestPlugin();

            // This overload takes a menu callback and a factory: the factory's instance is
            // activated, and its menu goes to the callback instead of the shell's MenuControl2, as
            // the last assert checks.
            IPlugin plugin = controller.ActivatePlugin("Orders", added.Add, p => made);

            Assert.Same(made, plugin);
            Assert.Equal(1, made.ActivatedCount);
            Assert.Equal("Orders", Assert.Single(added).MenuItem.Text);
            Assert.Null(shell.Menu.GetMenuItemByText("Orders"));
        }
    }
}
