/*
 * Drives the orders view's private event handlers by reflection. The first test checks that
 * exporting a selected order writes that order's file for the one configured plug-in. The second
 * checks that a double-click or Enter copies an order's file into the import folder before trying
 * to open it. Select marks exactly one grid row by ProductItemID, and Handle invokes a named
 * handler and returns whatever it threw. Both tests run inside WithView, within a using scope
 * whose fixture supplies the orders and their files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using eldefen.Common.Controls;
using Mercury.Library.Controls;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Orders;
using Mercury.PowerViews.Orders;
using Xunit;
using static eldefen.Tests.OrdersViewTests;

namespace eldefen.Tests
{
    // The orders view's export and order opening, through its own handlers, on the Mercury stand-in's order files.
    [Collection("Mercury.Library")]
    public class OrderFilesTests
    {
        /// <summary>
        /// Only the order chosen here stays selected for the handler. First throws
        /// InvalidOperationException if no row's order has the given ProductItemID.
        /// </summary>
        static void Select(Orders view, int productItemId)
        {
            var grid = Field<alaDataGridView>(view, "dgvOrders");
            grid.ClearSelection();
            grid.Rows.Cast<CGridRow>().First(r => ((MercOrder)r.DataRowObject).ProductItemID == productItemId).Selected = true;
        }

        static Exception Handle(Orders view, string handler, object sender, object args)
        {
            // Reflection wraps any exception the handler throws in TargetInvocationException, so
            // the inner exception is returned for the caller to assert on. A null result means the
            // handler finished without throwing.
            try { typeof(Orders).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new[] { sender, args }); return null; }
            catch (TargetInvocationException e) { return e.InnerException; }
        }

        [Fact]
        public void Export_WritesTheOrderFileForTheSoftwarePicked_AndImportsIt()
        {
            // A fresh folder for each run, so the AvailablePlugins.xml written next to the
            // delivery process path cannot collide with another run's file.
            string dir = Path.Combine(Path.GetTempPath(), "ord041x_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "AvailablePlugins.xml"), "<AvailablePluginConfiguration><AvailablePlugins>"
                + "<AvailablePlugin Code=\"ACI\" Name=\"ACI\" PackageName=\"P1\" ExportLabel=\"To ACI\" /></AvailablePlugins></AvailablePluginConfiguration>");
            // The static DeliveryProcessPath is saved here so the finally block can restore it for
            // later tests. The import file is deleted so the assertion below can only read a file
            // written by this export.
            string before = PluginConfiguration.DeliveryProcessPath, file = Path.Combine(MercOrder.ImportFolder, "TRK5001.ORD");
            PluginConfiguration.DeliveryProcessPath = Path.Combine(dir, "Mercury.Delivery.exe");
            File.Delete(file);
            try
            {
                using (new MercuryStandIn())
                    WithView(view =>
                    {
                        // With exactly one plug-in configured, the export button has exactly one
                        // sub-item, and its text comes from that plug-in's ExportLabel.
                        var export = Field<DevComponents.DotNetBar.ButtonItem>(view, "biExport");
                        Assert.Equal("To ACI", export.SubItems.Cast<DevComponents.DotNetBar.BaseItem>().Single().Text);
                        Select(view, 5001);
                        // ExportTo shows a modal PrintSettings dialog. This timer ticks on the UI
                        // thread while the dialog's loop runs; once the dialog is visible it stops
                        // itself and accepts the dialog with OK, so the handler can carry on.
                        var timer = new Timer { Interval = 100 };
                        timer.Tick += (s, e) =>
                        {
                            Form form = Application.OpenForms.OfType<PrintSettings>().FirstOrDefault(f => f.Visible);
                            if (form == null) return;
                            timer.Stop();
                            form.DialogResult = DialogResult.OK;
                        };
                        timer.Start();
                        Assert.Null(Handle(view, "ExportTo", export.SubItems[0], EventArgs.Empty));
                    });
                // The ORD file must name the plug-in's Name followed by " Report" as its vendor
                // software, and no desktop folder with that name may be created.
                Assert.Equal("ACI Report", (string)XElement.Load(file).Attribute("VENDORSOFTWARE"));
                Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "ACI Report")));
            }
            finally
            {
                PluginConfiguration.DeliveryProcessPath = before;
            }
        }
    
        [Fact]
        public void DoubleClickOrEnter_FetchesTheOrdersFile_AndOpensItWithTheDesktopsProgram()
        {
            using (var standIn = new MercuryStandIn())
                WithView(view =>
                {
                    foreach (string name in new[] { "TRK5001.ORD", "TRK5003.xml" })
                        File.Delete(Path.Combine(MercOrder.ImportFolder, name));
                    // 5001: an .ORD of the user's vendor software (ORD format); 5003: another file. Mono here has no program to open either.
                    Select(view, 5001);
                    // A left double-click on row 0 fetches the selected order's file and then
                    // fails to start a program for it, which reaches the test as a Win32Exception.
                    Assert.IsType<System.ComponentModel.Win32Exception>(Handle(view, "dgvOrders_CellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0))));
                    Select(view, 5003);
                    Assert.IsType<System.ComponentModel.Win32Exception>(Handle(view, "dgvOrders_KeyDown", null, new KeyEventArgs(Keys.Enter)));
                    // Both fetched copies in the import folder must match, text for text, the
                    // fixture's files under orderfiles.
                    foreach (string name in new[] { "TRK5001.ORD", "TRK5003.xml" })
                        Assert.Equal(File.ReadAllText(Path.Combine(standIn.DataDir, "orderfiles", name)), File.ReadAllText(Path.Combine(MercOrder.ImportFolder, name)));
                });
        }
    }
}
