/*
 * Tests the Orders power view against a MercuryStandIn server. WithView loads the view as a
 * plug-in, signs a user in through the shell and passes the view to the test body on an STA thread
 * of its own. The helpers reach private members by reflection. Field reads a named instance field,
 * Listed turns the grid rows into sorted ProductItemIDs, Folders reads the folder tree's node
 * texts, and Search fills the search box and calls the Enter-key handler. The tests cover the
 * first load, searching in both modes, polling for an order added to the server's data file, and
 * paging.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using eldefen.Common.Controls;
using eldefen.Common.PluginLib;
using Mercury.Library;
using Mercury.Library.Controls;
using Mercury.Orders;
using Mercury.PowerViews.Orders;
using Xunit;

namespace eldefen.Tests
{
    // Uses the Mercury.Library URL settings through MercuryStandIn: runs in the 040 collection.
    [Collection("Mercury.Library")]
    public class OrdersViewTests
    {
        /// <summary>
        /// Loads the Orders power view from the host's plug-in XML, shows it and signs appraiser1 in
        /// through the shell, on an STA thread of its own with a context of its own (the view's polling
        /// hands its rows to it; Mono's WinForms context posts to the thread that first made one).
        /// </summary>
        internal static void WithView(Action<Orders> body, MercUser user = null)
        {
            // An exception on the view's thread would not fail the test by itself, so it is kept
            // here and rethrown, wrapped, after Join.
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // TrimEnd and the added "/" leave ProgramDir with exactly one trailing slash.
                    // The plug-ins come from PowerViews.xml in the test's base directory.
                    using (var controller = new PluginController(null) { ProgramDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/", PluginDefinitionDir = AppDomain.CurrentDomain.BaseDirectory, PluginXmlFileName = "PowerViews.xml" })
                    using (var form = new Form { Width = 900, Height = 600 })
                    {
                        controller.LoadPlugins();
                        // IsType fails unless ActivatePlugin returned an Orders, and hands back
                        // the view already typed.
                        Orders view = Assert.IsType<Orders>(controller.ActivatePlugin("Orders"));
                        view.Dock = DockStyle.Fill;
                        form.Controls.Add(view);
                        form.Show();
                        // The context is installed after the form is shown and before the login
                        // event, so rows the view gets from then on are posted to this thread.
                        XSitesServerFixture.UseWinFormsContext();
                        new Shell().RaiseShellEvent(new ShellEventArgs(Shell.LOGIN, user ?? new MercUser { UserName = "appraiser1", Password = "Secret#1" }));
                        // Pumps what the login queued, so the first orders are in the grid before
                        // body runs.
                        Application.DoEvents();
                        body(view);
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Sixty seconds bounds the whole run, including the polling test's wait of up to 20 s.
            if (!thread.Join(60000)) throw new TimeoutException("the orders view did not finish");
            if (error != null) throw new Exception("orders view", error);
        }

        internal static T Field<T>(Orders view, string name)
        {
            // Throws NullReferenceException when Orders has no private instance field of that
            // name.
            return (T)typeof(Orders).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        internal static List<int> Listed(Orders view)
        {
            // The IDs are sorted so the assertions do not depend on the grid's row order.
            return Field<alaDataGridView>(view, "dgvOrders").Rows.Cast<CGridRow>().Select(r => ((MercOrder)r.DataRowObject).ProductItemID).OrderBy(n => n).ToList();
        }

        /// <summary>The texts of the folder tree's nodes, All Orders first.</summary>
        static List<string> Folders(Orders view)
        {
            TreeView tree = Field<FolderTree>(view, "ftFolders").Controls.OfType<TreeView>().Single();
            // Node 0 is the All Orders root and its children are the other folders; only that one
            // level is read.
            return new[] { tree.Nodes[0].Text }.Concat(tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)).ToList();
        }

        internal static void Search(Orders view, string text)
        {
            Field<TextBox>(view, "txtSearch").Text = text;
            // Calls the private KeyDown handler as if Enter had been pressed, and DoEvents then
            // lets the grid show the result.
            typeof(Orders).GetMethod("search_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, new KeyEventArgs(Keys.Enter) });
            Application.DoEvents();
        }

        [Fact]
        public void OrdersView_SignedIn_ListsTheUsersOrdersOfTheStandIn()
        {
            using (new MercuryStandIn())
                WithView(view => Assert.Equal(new[] { 5001, 5002, 5003, 5004 }, Listed(view)));
        }

        [Fact]
        public void Search_NarrowsTheListToTheOrdersHoldingTheTerm_AtTheStartInStartsWithMode()
        {
            using (new MercuryStandIn())
                WithView(view =>
                {
                    // In the default mode "bank" matches anywhere in a field. In starts-with mode
                    // it matches no order, while "chat" still does.
                    Search(view, "bank");
                    Assert.Equal(new[] { 5001, 5003 }, Listed(view));
                    Field<RadioButton>(view, "rbSearchStartsWith").Checked = true;
                    Search(view, "bank");
                    Assert.Empty(Listed(view));
                    Search(view, "chat");
                    Assert.Equal(new[] { 5003 }, Listed(view));
                    // The folders count what the grid's search finds: "eta" begins no searched field ("Street" in none).
                    Search(view, "eta");
                    Assert.Empty(Listed(view));
                    Assert.Equal("All Orders with \"eta\" (0)", Folders(view)[0]);
                });
        }

        [Fact]
        public void Polling_PicksUpAnOrderAddedToTheStandInAfterTheFirstLoad()
        {
            // PollSeconds is static: it is set to 1 so the new order is picked up quickly, and it
            // is restored in finally.
            int seconds = MercOrders.PollSeconds;
            MercOrders.PollSeconds = 1;
            try
            {
                using (var standIn = new MercuryStandIn())
                    WithView(view =>
                    {
                        Assert.Equal(4, Listed(view).Count);
                        // The server reads orders.xml from its own data copy, so a fifth
                        // appraiser1 order saved there is what the next poll finds.
                        string file = Path.Combine(standIn.DataDir, "orders.xml");
                        XElement orders = XElement.Load(file);
                        orders.Add(new XElement("order", new XAttribute("username", "appraiser1"), new XAttribute("productItemId", "5005"), new XAttribute("loanId", "9005"),
                            new XAttribute("trackingNumber", "TRK5005"), new XAttribute("status", "New"), new XAttribute("orderDate", "2026-12-10"), new XAttribute("dueDate", "2026-12-20"),
                            new XAttribute("address", "5 Birch Ct"), new XAttribute("city", "Springfield"), new XAttribute("state", "IL"), new XAttribute("zip", "62704"),
                            new XAttribute("client", "Fourth Trust"), new XAttribute("product", "1004 URAR"), new XAttribute("fee", "450.00")));
                        orders.Save(file);
                        var watch = Stopwatch.StartNew();
                        // Pumps messages until the polled row shows or 20 s have passed. After a
                        // timeout the assert below fails and shows the rows as they stand.
                        while (Listed(view).Count < 5 && watch.Elapsed.TotalSeconds < 20)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                        Assert.Equal(new[] { 5001, 5002, 5003, 5004, 5005 }, Listed(view));
                        // The poll that adds the order also reports it in lblFind and adds a
                        // folder for its client with a count of 1.
                        Assert.Equal("1 new order", Field<Label>(view, "lblFind").Text);
                        Assert.Contains("Fourth Trust (1)", Folders(view));
                    });
            }
            finally
            {
                MercOrders.PollSeconds = seconds;
            }
        }

        [Fact]
        public void NextPageAndPageLink_ShowTheirPageOfTheOrders()
        {
            using (new MercuryStandIn())
                WithView(view =>
                {
                    // Two orders a page: the four orders of appraiser1 make two pages.
                    typeof(Orders).GetField("_PageSize", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, 2);
                    // Setting the field alone does not change the grid; reloading the folder
                    // applies the new page size.
                    typeof(Orders).GetMethod("RefreshCurrentFolder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                    List<int> first = Listed(view);
                    Assert.Equal(2, first.Count);
                    typeof(Orders).GetMethod("pbNext_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                    Application.DoEvents();
                    Assert.Equal(2, Field<int>(view, "_CurrentPage"));
                    // Taken together, the two pages hold each of the four orders exactly once.
                    Assert.Equal(new[] { 5001, 5002, 5003, 5004 }, first.Concat(Listed(view)).OrderBy(n => n));
                    // The page link "1" goes back to the first page.
                    Label link = Field<Label>(view, "lblSecondLink");
                    Assert.Equal("1", link.Text);
                    // The link label itself is passed as the sender of the click handler.
                    typeof(Orders).GetMethod("lblLink_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { link, EventArgs.Empty });
                    Application.DoEvents();
                    Assert.Equal(1, Field<int>(view, "_CurrentPage"));
                    Assert.Equal(first, Listed(view));
                });
        }
    }
}
