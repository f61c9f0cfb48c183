/*
 * Checks Mercury.Library's grid column layout and the alaDataGridView control. The first test puts
 * a user_preferences block into the MercuryDesktop application settings, and ColumnLayout lays out
 * a seven-column grid from it. A column is then unticked through frmColumnChooser via
 * MercuryStandIn.RunModal, and the saved settings file is read back. The second test shows an
 * alaDataGridView on an STA thread of its own, moves focus off it and paints it to a bitmap,
 * collecting any exception from the thread or from Application.ThreadException.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using eldefen.Common.Library;
using Mercury.Library;
using Mercury.Library.Controls;
using Xunit;

namespace eldefen.Tests
{
    // Shares the Mercury.Library URL settings and the system proxy: never run beside the other 040 tests.
    [Collection("Mercury.Library")]
    public class ColumnLayoutTests
    {
        /// <summary>
        /// Grid column names in preference order; the saved file must list all seven in this order,
        /// hidden ones included.
        /// </summary>
        static readonly string[] Names = { "GTFMAILCENTERMATCHCODERANKCODE", "colTracking", "colStatus", "colClient", "colCity", "colProduct", "colFee" };

        /// <summary>
        /// Every column is visible and has its own header and width; these headers differ from the
        /// ones NewGrid sets, so the headers after loading show where they came from.
        /// </summary>
        const string Preferences =
            "<user_preferences><ordersview_columns_preferences><user_column_preferences><columns>" +
            "<settings header='' sort_by_datapropertyname='' sort='' />" +
            "<column header='Rank' datapropertyname='rank' name='GTFMAILCENTERMATCHCODERANKCODE' width='40' visible='1' />" +
            "<column header='Tracking #' datapropertyname='trackingNumber' name='colTracking' width='110' visible='1' />" +
            "<column header='Status' datapropertyname='status' name='colStatus' width='80' visible='1' />" +
            "<column header='Client' datapropertyname='client' name='colClient' width='140' visible='1' />" +
            "<column header='City' datapropertyname='city' name='colCity' width='90' visible='1' />" +
            "<column header='Product' datapropertyname='product' name='colProduct' width='120' visible='1' />" +
            "<column header='Fee' datapropertyname='fee' name='colFee' width='60' visible='1' />" +
            "</columns></user_column_preferences></ordersview_columns_preferences>" +
            "<ordersview_search_preferences><user_search_preferences><search_fields /></user_search_preferences></ordersview_search_preferences></user_preferences>";

        static DataGridView NewGrid()
        {
            var grid = new DataGridView { AutoGenerateColumns = false };
            // Headers start as the data property names, e.g. "status", which the loaded layout
            // replaces with "Status".
            string[] props = { "rank", "trackingNumber", "status", "client", "city", "product", "fee" };
            for (int i = 0; i < Names.Length; i++)
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = Names[i], DataPropertyName = props[i], HeaderText = props[i] });
            return grid;
        }

        [Fact]
        public void ChosenColumnsAreLaidOutFromTheSettingsAndSaved()
        {
            SettingsManager settings = SettingsManager.GetSettingsManager(ProductInfo.Applications.MercuryDesktop);
            XmlDocument doc = settings.ApplicationSettings.XmlDoc;
            // Any existing preferences are removed, so only the block below is loaded.
            foreach (XmlNode old in doc.DocumentElement.SelectNodes("user_preferences"))
                doc.DocumentElement.RemoveChild(old);
            // A fragment lets the XML string be parsed into the settings document and appended as
            // a child.
            var fragment = doc.CreateDocumentFragment();
            fragment.InnerXml = Preferences;
            doc.DocumentElement.AppendChild(fragment);
            // The settings file path is taken now so the finally block can delete what Save
            // writes.
            string file = settings.ApplicationSettings.FilePath;
            try
            {
                DataGridView grid = NewGrid();
                var layout = new ColumnLayout(ColumnLayout.ColumnViewType.ORDERSVIEW, grid);
                layout.Load();
                // All seven preference columns are displayed.
                Assert.Equal(7, layout.DisplayedItems.Count);

                // The user unticks "Client" in the column chooser.
                MercuryStandIn.RunModal<frmColumnChooser, object>(() => { layout.EditColumnLayout(null); return null; }, chooser =>
                {
                    // Chooser items are matched on their text, so the index follows the chooser's
                    // own order.
                    int client = chooser.Columns.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Client");
                    chooser.Columns.SetItemChecked(client, false);
                    chooser.AcceptButton.PerformClick();
                });

                var shown = grid.Columns.Cast<DataGridViewColumn>().ToList();
                // Client is gone from the grid, and the other columns keep the preference order.
                Assert.Equal(new[] { "GTFMAILCENTERMATCHCODERANKCODE", "colTracking", "colStatus", "colCity", "colProduct", "colFee" }, shown.Select(c => c.Name).ToArray());
                Assert.Equal("Status", shown[2].HeaderText);
                // Header "Status" and width 80 come from the preferences, not from NewGrid.
                Assert.Equal(80, shown[2].Width);
                // Whichever column the grid is sorted by after the layout; the saved settings must
                // name it.
                string sortedBy = grid.SortedColumn.Name;

                layout.Save(false);
                var saved = new XmlDocument();
                saved.Load(file);
                XmlNode columns = saved.DocumentElement.SelectSingleNode("user_preferences/ordersview_columns_preferences/user_column_preferences/columns");
                // The hidden Client column is still saved, with all seven in their original order.
                Assert.Equal(Names, columns.SelectNodes("column").Cast<XmlNode>().Select(n => n.Attributes["name"].Value).ToArray());
                Assert.Equal("110", columns.SelectSingleNode("column[@name='colTracking']/@width").Value);
                // The sort column and an ascending direction are saved, although the preferences
                // started with empty sort settings.
                Assert.Equal(sortedBy, columns.SelectSingleNode("settings/@sort_by_datapropertyname").Value);
                Assert.Equal("ascending", columns.SelectSingleNode("settings/@sort").Value);
            }
            finally
            {
                // Deletes the written settings file whether or not the asserts passed.
                File.Delete(file);
            }
        }

        [Fact]
        public void GridWithASingleFocusCell_LeftWithARowSelected_PaintsWithoutThrowing()
        {
            // Set by the thread's catch block or by the ThreadException handler, and checked after
            // Join.
            Exception error = null;
            string current = null;
            ThreadExceptionEventHandler onError = (s, e) => error = e.Exception;
            // The form and grid live on a thread of their own, set to STA below, with messages
            // pumped through DoEvents.
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = new Form { Width = 400, Height = 300 })
                    {
                        // Full-row selection, with SingleFocusCellName naming colStatus and a
                        // border colour for the selected row.
                        var grid = new alaDataGridView { Dock = DockStyle.Top, Height = 200, SelectionMode = DataGridViewSelectionMode.FullRowSelect, SingleFocusCellName = "colStatus", RowSelectedBorderColor = Color.Navy };
                        grid.Columns.Add("colTracking", "Tracking #");
                        grid.Columns.Add("colStatus", "Status");
                        grid.Rows.Add("TRK1", "New");
                        grid.Rows.Add("TRK2", "Open");
                        var button = new Button { Dock = DockStyle.Bottom, Text = "Next" };
                        form.Controls.Add(grid);
                        form.Controls.Add(button);
                        form.Show();
                        grid.Focus();
                        // The current cell is put in the first column of row 1, not in the focus
                        // column.
                        grid.CurrentCell = grid.Rows[1].Cells[0];
                        Application.DoEvents();
                        // Moving focus to the button leaves the grid unfocused with row 1
                        // selected.
                        button.Focus();
                        Application.DoEvents();
                        // DrawToBitmap runs the grid's painting code in this unfocused state.
                        using (var bitmap = new Bitmap(grid.Width, grid.Height))
                            grid.DrawToBitmap(bitmap, new Rectangle(0, 0, grid.Width, grid.Height));
                        Application.DoEvents();
                        // Recorded inside the thread while the grid still exists, e.g. "colStatus
                        // 1".
                        current = grid.CurrentCell.OwningColumn.Name + " " + grid.CurrentCell.RowIndex;
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            // The handler is added before the thread starts and removed in finally, so it does not
            // outlive this test.
            Application.ThreadException += onError;
            try
            {
                // A background thread still running after the timeout does not keep the test
                // process alive.
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // Fails after 20 seconds instead of hanging if the grid never finishes.
                Assert.True(thread.Join(20000), "the grid did not finish painting");
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(error);
            // Once focus has left, the current cell is the single focus cell of the selected row.
            Assert.Equal("colStatus 1", current);
        }
    }
}
