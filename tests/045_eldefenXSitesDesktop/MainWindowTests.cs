/*
 * Checks that the desktop shell's main window builds one tab per entry in a plug-in list found in
 * its program folder, and that a small date-range control loads its pictures. The first test
 * writes a temporary program folder holding a copy of this test assembly and a plug-in list whose
 * one entry names XSDTestPlugin. It then opens frmMain on that folder and checks the tab strip,
 * where the plug-in is placed, the shell and user it is given, and the shell's menus. The second
 * test reaches ctlDARLA and its private pb7 field through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.Common.MenuControl;
using eldefen.Common.PluginLib;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.UI;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// A plug-in the shell loads from its plug-in list.
    /// </summary>
    public class XSDTestPlugin : UserControl, IPlugin
    {
        /// <summary>
        /// The shell assigns itself here; the first test checks that the value ends up being the
        /// main window.
        /// </summary>
        public IShell Shell { get; set; }
        public bool IsDirty { get { return false; } }
        public List<DynamicMenu> GetMenuItems() { return new List<DynamicMenu>(); }
        public void CommandLineArgs(string[] args) { }
        public void Activated() { }
        public void Deactive() { }
        /// <summary>
        /// Unload and CanUnload both return true, so this plug-in never objects when asked to
        /// unload.
        /// </summary>
        public bool Unload() { return true; }
        public bool CanUnload() { return true; }
    }

    /// <summary>
    /// Sharing the XSitesDesktop collection makes xunit run these tests one at a time with the
    /// other classes in that collection, not in parallel with them.
    /// </summary>
    [Collection("XSitesDesktop")]
    public class MainWindowTests
    {
        [Fact]
        public void MainWindow_Opens_WithATabPerListedPlugin_AndTheShellMenus()
        {
            // A program folder with this test's plug-in and a plug-in list naming it.
            string strProgram = Path.Combine(Path.GetTempPath(), "xsd_prog_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strProgram);
            // The plug-in file is this test assembly itself, copied under its own file name, so
            // the list can point to it by that bare name.
            string strPluginFile = Path.GetFileName(typeof(XSDTestPlugin).Assembly.Location);
            File.Copy(typeof(XSDTestPlugin).Assembly.Location, Path.Combine(strProgram, strPluginFile));
            // Type is the assembly-qualified name, so the class can be resolved together with its
            // assembly; the one entry is expected to give exactly one tab titled "Test Orders".
            File.WriteAllText(Path.Combine(strProgram, frmMain.PLUGIN_XML_FILE), "<DynamicPlugins><DynamicPlugin Name=\"Test Orders\" Type=\"" + typeof(XSDTestPlugin).AssemblyQualifiedName
                + "\" PreLoaded=\"false\"><PathToFile>/" + strPluginFile + "</PathToFile></DynamicPlugin></DynamicPlugins>");

            UserData oUser = new UserData();
            // Settings.xml lives in the temporary folder as well, and the using block disposes the
            // window at the end.
            using (frmMain oMain = new frmMain(new XSDSettings(Path.Combine(strProgram, "Settings.xml")), oUser, strProgram))
            {
                oMain.Show();
                // Pumps the messages queued by Show before anything is checked.
                Application.DoEvents();

                // Single fails the test unless the window has exactly one tab strip among its
                // direct children.
                XSDTabStrip oTabs = oMain.Controls.OfType<XSDTabStrip>().Single();
                Assert.Equal(new[] { "Test Orders" }, oTabs.Tabs.Select(t => t.Text).ToArray());
                // The selected tab's plug-in sits in the window two levels down, as plug-ins expect.
                XSDTestPlugin oPlugin = (XSDTestPlugin)((IShell)oMain).ParentForm.Controls.OfType<Panel>().Single(p => p.Controls.Count == 1).Controls[0];
                // Two Parent steps up from the plug-in reach the main window, which is how the
                // next checks reach the shell and its UserData.
                Assert.Same(oMain, oPlugin.Parent.Parent);
                Assert.Same(oMain, oPlugin.Shell);
                Assert.Same(oUser, ((frmMain)oPlugin.Parent.Parent).UserData);

                Assert.True(oMain.GetStaticMenusDict().ContainsKey("Contacts"));
                Assert.NotNull(oMain.Controls.OfType<MenuControl2>().Single());
            }
        }

        [Fact]
        public void DayRangeControl_LoadsItsImagesFromTheProgramFolder()
        {
            // Passing true makes GetType throw a TypeLoadException when the class is absent, so
            // the test stops here instead of on a null.
            Type tDarla = typeof(frmMain).Assembly.GetType("eldefen.XSitesDesktop.UI.Controls.ctlDARLA", true);
            using (Control oDarla = (Control)Activator.CreateInstance(tDarla))
            {
                PictureBox pb7 = (PictureBox)tDarla.GetField("pb7", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(oDarla);
                Assert.NotNull(pb7.Image);
                // The day label and the four images side by side.
                Assert.Equal(51 + 20 + 26 + 34 + 51, oDarla.Width);
            }
        }
    }
}
