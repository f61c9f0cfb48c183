using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using eldefen.Common.Controls;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Library;
using Mercury.Library.Controls;
using Mercury.Orders;
using Mercury.PowerViews.Orders;
using Xunit;
using static eldefen.Tests.OrdersViewTests;

namespace eldefen.Tests
{
    // The orders view's order commands, through its own handlers, on the Mercury stand-in's orders.
    [Collection("Mercury.Library")]
    public class OrderCommandsTests
    {
        static void Select(Orders view, int productItemId)
        {
            var grid = Field<alaDataGridView>(view, "dgvOrders");
            grid.ClearSelection();
            // First throws when no row has that id. The selection was cleared before, so this row
            // is the only one selected.
            grid.Rows.Cast<CGridRow>().First(r => ((MercOrder)r.DataRowObject).ProductItemID == productItemId).Selected = true;
        }

        static void Click(Orders view, string handler)
        {
            // Null is passed as the sender. DoEvents lets the view process queued messages before
            // the test checks the result.
            typeof(Orders).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Acts on the dialog of that title once it shows.</summary>
        static void WhenShown(string title, Action<Form> act)
        {
            // A Windows Forms timer ticks from the message loop, including the loop a modal dialog
            // runs, so it can reach the dialog while the handler is blocked in ShowDialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
                if (form == null) return;
                // Stopped before acting, so the same dialog is not acted on twice.
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        static XElement Order(MercuryStandIn standIn, int productItemId)
        {
            // Reloads the file on each call to see what the server wrote. The int cast throws if
            // an order lacks productItemId.
            return XElement.Load(Path.Combine(standIn.DataDir, "orders.xml")).Elements("order").First(o => (int)o.Attribute("productItemId") == productItemId);
        }

        [Fact]
        public void Complete_Adds820_AndRefusesAnUnassignedOrderWithTheHandlersMessage()
        {
            using (var standIn = new MercuryStandIn())
            {
                string file = Path.Combine(standIn.DataDir, "orders.xml");
                XElement orders = XElement.Load(file);
                // Clones order 5001 as 5009 with an empty assignee, and saves the file before the
                // view loads it.
                orders.Add(new XElement(orders.Elements("order").First(o => (string)o.Attribute("productItemId") == "5001")));
                orders.Elements("order").Last().SetAttributeValue("productItemId", "5009");
                orders.Elements("order").Last().SetAttributeValue("assignedTo", "");
                orders.Save(file);
                WithView(view =>
                {
                    Select(view, 5002);
                    Click(view, "biComplete_Click");
                    Select(view, 5009);
                    Click(view, "biComplete_Click");
                    // The refusal is shown in the view's find label rather than a dialog, so no
                    // WhenShown is needed.
                    Assert.StartsWith("You are not authorized to modify this order's status.", Field<Label>(view, "lblFind").Text);
                });
                Assert.Equal("Complete", (string)Order(standIn, 5002).Attribute("status"));
                // The history element is expected to record the user who made the change.
                Assert.Equal("appraiser1", (string)Order(standIn, 5002).Element("history").Attribute("by"));
                Assert.Equal("New", (string)Order(standIn, 5009).Attribute("status"));
            }
        }

        [Fact]
        public void AddStatus_AddsTheStatusPickedInTheDialog()
        {
            using (var standIn = new MercuryStandIn())
            {
                WithView(view =>
                {
                    Select(view, 5001);
                    WhenShown("Add Status", f =>
                    {
                        var combo = f.Controls.OfType<ComboBox>().Single();
                        // FindStringExact returns -1 if the status is missing, which leaves
                        // nothing selected.
                        combo.SelectedIndex = combo.FindStringExact("Inspection Scheduled");
                        // Setting DialogResult on a modal form closes it, and ShowDialog returns
                        // OK.
                        f.DialogResult = DialogResult.OK;
                    });
                    Click(view, "biAddStatus_Click");
                });
                Assert.Equal("Inspection Scheduled", (string)Order(standIn, 5001).Attribute("status"));
            }
        }

        [Fact]
        public void DeleteThenRestore_SetsAgainTheStatusTheDeleteReplaced()
        {
            using (var standIn = new MercuryStandIn())
            {
                WithView(view =>
                {
                    Select(view, 5002);
                    Click(view, "biDelete_Click");
                });
                Assert.Equal("DELETED", (string)Order(standIn, 5002).Attribute("status"));
                WithView(view =>
                {
                    Select(view, 5002);
                    Click(view, "biRestore_Click");
                });
                // The status from before the delete is expected back, not a fixed default.
                Assert.Equal("Accepted", (string)Order(standIn, 5002).Attribute("status"));
            }
        }

        [Fact]
        public void UpdateClient_MovesTheOrderToTheClientPicked()
        {
            using (var standIn = new MercuryStandIn())
            {
                MercUser user = WebServices._MercuryDesktopSvc_Mercury().GetUser("appraiser1", "Secret#1").User;
                // The password is set on the fetched user before that user is handed to the view.
                user.Password = "Secret#1";
                WithView(view =>
                {
                    Select(view, 5001);
                    WhenShown("Select Client", f =>
                    {
                        // SelectedValue selects the item whose value member matches.
                        f.Controls.OfType<ListBox>().Single().SelectedValue = "Credit Union One";
                        f.DialogResult = DialogResult.OK;
                    });
                    Click(view, "biUpdateClient_Click");
                }, user);
                Assert.Equal("Credit Union One", (string)Order(standIn, 5001).Attribute("client"));
            }
        }

        [Fact]
        public void Deliver_ListsTheDefaultFirst_AndDeliversTheOrderThroughTheDeliveryProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ord041_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Two plugins, the second marked IsDefault. The menu is expected to list the default
            // first with "(Default)" appended, so SubItems[1] is the e-mail entry.
            File.WriteAllText(Path.Combine(dir, "AvailablePlugins.xml"), "<AvailablePluginConfiguration><AvailablePlugins>"
                + "<AvailablePlugin Code=\"SMTP\" Name=\"E-mail\" PackageName=\"P1\" MenuName=\"By e-mail\" />"
                + "<AvailablePlugin Code=\"XS\" Name=\"XSites\" PackageName=\"P2\" MenuName=\"To XSites\" IsDefault=\"true\" /></AvailablePlugins></AvailablePluginConfiguration>");
            // The delivery program: writes its command line and ends with 0.
            string program = Path.Combine(dir, "deliver.sh");
            // The script writes its arguments beside itself, so the test can read the command line
            // the view built.
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/args.txt\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();
            // The static path is kept and restored in finally, so that later tests use the usual
            // delivery program.
            string before = PluginConfiguration.DeliveryProcessPath;
            PluginConfiguration.DeliveryProcessPath = program;
            try
            {
                using (var standIn = new MercuryStandIn())
                {
                    WithView(view =>
                    {
                        var deliver = Field<DevComponents.DotNetBar.ButtonItem>(view, "biDeliver");
                        Assert.Equal(new[] { "XSites (Default)", "By e-mail" }, deliver.SubItems.Cast<DevComponents.DotNetBar.BaseItem>().Select(i => i.Text).ToArray());
                        Select(view, 5003);
                        // The chosen menu item is passed as the sender.
                        typeof(Orders).GetMethod("MenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { deliver.SubItems[1], EventArgs.Empty });
                    });
                    // Trim drops the newline that echo adds.
                    Assert.Equal("/PLUGIN=SMTP /USERID=appraiser1 /PASSWORD=Secret#1 /PRODUCTITEMID=5003", File.ReadAllText(Path.Combine(dir, "args.txt")).Trim());
                    Assert.NotNull(Order(standIn, 5003).Attribute("deliveryDate"));
                }
            }
            finally
            {
                PluginConfiguration.DeliveryProcessPath = before;
            }
        }

        [Fact]
        public void Print_PrintsTheOrderToAPdf()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "Mercury Orders", "Order 5004.pdf");
            // Deleting the old PDF first keeps a file left from an earlier run from passing the
            // check.
            File.Delete(pdf);
            using (new MercuryStandIn())
                WithView(view =>
                {
                    Select(view, 5004);
                    // Mono here has no program that opens a PDF: the handler's error message is closed.
                    WhenShown("Error", f => f.Close());
                    Click(view, "biPrint_Click");
                });
            // Every PDF file begins with the "%PDF" header.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
        }
    }
}
