/*
 * Builds report folders in a per-test temporary folder and drives the folder tree, file grid and
 * font dialog on real forms, pumping the message loop until queued work lands. The constructor
 * copies the grid-layout default files into the temporary folder and points the process-wide
 * CommonSettings.SettingsRoot at them, and Dispose puts the old root back, so each test reads the
 * same defaults. Report makes folders that hold a build.xml, PumpUntil waits up to ten seconds for
 * a condition, and User writes user settings into the temporary folder.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.WinTOTAL.Controls;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// 028's folder tree, file grid and font picker on a form under Mono WinForms (xvfb), on folders
    /// made in a temporary folder; the settings folder holds the shipped grid layouts.
    /// </summary>
    [Collection("WinForms")]
    public class WinTOTALControlsTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps repeated or concurrent runs from sharing folders.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "wt028_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read at construction, before the constructor changes the static root, so Dispose can
        /// restore the value seen before this test.
        /// </summary>
        readonly string m_oldRoot = CommonSettings.SettingsRoot;

        public WinTOTALControlsTests()
        {
            string settings = Path.Combine(m_dir, "settings");
            Directory.CreateDirectory(settings);
            // Copies only files matching this pattern from the build output's Settings folder; if
            // none match, the settings folder stays empty.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings"), "winTOTAL_FileManagerDefaults_*.xml"))
                File.Copy(file, Path.Combine(settings, Path.GetFileName(file)));
            // Set after the copies exist, so the first read of settings finds them.
            CommonSettings.SettingsRoot = settings;
        }

        public void Dispose()
        {
            CommonSettings.SettingsRoot = m_oldRoot;
            // An IOException here is swallowed so that a file still held open cannot fail a test
            // that already passed.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        string Report(string relative, params string[] files)
        {
            string path = Path.Combine(m_dir, "Reports", relative);
            Directory.CreateDirectory(path);
            // The build.xml file is what the tree test expects to mark a report folder:
            // NotAReportFolder and Scans lack it and are not listed.
            File.WriteAllText(Path.Combine(path, "build.xml"), "<build/>");
            foreach (string file in files)
                File.WriteAllText(Path.Combine(path, file), file);
            return path;
        }

        static void PumpUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            // DoEvents runs queued messages on this thread, so work posted to the UI thread can
            // finish; the loop gives up after 10000 ms.
            while (!done() && watch.ElapsedMilliseconds < 10000)
                Application.DoEvents();
            // Checks done again after the loop so that a timeout fails with "timed out" instead of
            // passing silently.
            Assert.True(done(), "timed out");
        }

        UserSettings User(string thumbnailSize)
        {
            var user = new UserSettings("settings", Path.Combine(m_dir, "UserSettings.xml"));
            // A null size leaves ThumbnailImageSize unset, and the grid then picks its layout from
            // whatever the settings default to.
            if (thumbnailSize != null)
                user.SetValue("ThumbnailImageSize", thumbnailSize);
            return user;
        }

        [Fact]
        public void FolderTreeShowsTheReportFolders_AndTheFileGridTheFilesOfTheOneSelected()
        {
            string smith = Report("Smith", "12 Elm St.zap", "4 Oak Ave.zap");
            Report("Jones");
            Report(Path.Combine("Jones", "2025"));
            Directory.CreateDirectory(Path.Combine(m_dir, "Reports", "NotAReportFolder"));
            Directory.CreateDirectory(Path.Combine(m_dir, "Reports", "Jones", "Scans"));

            using (var form = new Form { Size = new Size(700, 400) })
            {
                // The tree reads only the private reports folder, so one root node is expected.
                var tree = new FolderTree { Dock = DockStyle.Left, Width = 250, ReportsFolderPrivate = Path.Combine(m_dir, "Reports"), FolderTypesToShow = FMFolderType.Private };
                var grid = new alaFileGridView { Dock = DockStyle.Fill };
                alaTreeView view = tree.TreeViewControl;
                view.SelectedItemBackColor = view.SelectedItemBackColorNonFocused = Color.LightSteelBlue;
                view.SelectedItemForeColor = view.SelectedItemForeColorNonFocused = Color.Black;
                view.BackColor = Color.White;
                form.Controls.Add(grid);
                form.Controls.Add(tree);
                // Filled by the handler; stays null until the tree raises AfterFolderSelected,
                // which the test pumps for.
                FolderTreeEventsArgs selected = null;
                tree.AfterFolderSelected += (s, e) =>
                {
                    selected = e;
                    var files = new DataTable();
                    files.Columns.Add("FileName");
                    files.Columns.Add("Modified");
                    // Typed as int so the grid cell holds a boxed int that compares equal to 13.
                    files.Columns.Add("Size", typeof(int));
                    foreach (FileInfo file in new DirectoryInfo(e.FolderPath).GetFiles("*.zap").OrderBy(f => f.Name))
                        files.Rows.Add(file.Name, file.LastWriteTime.ToString("g"), (int)file.Length);
                    grid.DataSource = files;
                };
                form.Show();
                grid.Init(User(null), new CommonSettings("COMMON"));

                Assert.Equal(1, tree.LoadFolders());
                // The root and its children arrive through the message queue after LoadFolders
                // returns, so the test pumps until both levels are present.
                PumpUntil(() => view.Nodes.Count == 1 && view.Nodes[0].Nodes.Count == 2);
                TreeNode root = view.Nodes[0];
                Assert.Equal("Private Reports", root.Text);
                // Sorted before comparing, so the test does not depend on the order the tree adds
                // nodes.
                Assert.Equal(new[] { "Jones", "Smith" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray());
                // A folder with folders inside waits to be opened.
                TreeNode jones = tree.GetNodeByFileSystemPath(Path.Combine(m_dir, "Reports", "Jones"));
                Assert.Equal("- waiting -", jones.Nodes[0].Text);
                // Opened, it shows its report folders only.
                jones.Expand();
                Assert.Equal(new[] { "2025" }, jones.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                view.SelectedNode = tree.GetNodeByFileSystemPath(smith);
                // Setting SelectedNode raises the selection event; the handler's grid fill is
                // awaited by pumping for it.
                PumpUntil(() => selected != null);
                Assert.Equal(smith, selected.FolderPath);
                Assert.Equal(FileGridColumnLayout.DateList, grid.CurrentColumnLayout);
                // The first header reads "Report", not the table's "FileName" column name.
                Assert.Equal(new[] { "Report", "Modified", "Size" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
                // The empty row the grid adds for new entries is skipped.
                Assert.Equal(new object[] { "12 Elm St.zap", "4 Oak Ave.zap" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value).ToArray());
                Assert.Equal(13, grid.Rows[0].Cells[2].Value);
            }
        }

        [Fact]
        public void FileGridLayoutFollowsTheThumbnailSize_AndASavedLayoutWins()
        {
            using (var grid = new alaFileGridView())
            {
                UserSettings user = User("26");
                grid.Init(user, new CommonSettings("COMMON"));
                // A thumbnail size of 26 gives the Icon layout: an image first column and rows 26
                // pixels high.
                Assert.Equal(FileGridColumnLayout.Icon, grid.CurrentColumnLayout);
                Assert.IsType<DataGridViewImageColumn>(grid.Columns[0]);
                Assert.Equal(26, grid.RowTemplate.Height);

                // A layout saved from another size's defaults is not in this file: the grid keeps no columns.
                grid.CurrentColumnLayout = FileGridColumnLayout.DateList;
                Assert.Equal(0, grid.SaveColumnLayout());
                // A second grid on the same user settings reads the saved DateList layout, which
                // wins over the Icon layout the size of 26 would give.
                var again = new alaFileGridView();
                again.Init(user, new CommonSettings("COMMON"));
                Assert.Equal(FileGridColumnLayout.DateList, again.CurrentColumnLayout);
                Assert.Empty(again.Columns);
            }
        }

        [Fact]
        public void FontPickerGivesBackTheFamilySizeAndStyleChosen()
        {
            string chosen = null, styleAfterFamily = null;
            // ShowDialog blocks the test, so the dialog is driven from a timer that polls every
            // 200 ms and stops on the first visible frmFonts.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<frmFonts>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                var fonts = (ListBox)form.Controls.Find("lstFonts", true).Single();
                // Takes the first listed family whose name starts with "DejaVu Sans", so the
                // family changes away from the starting DejaVu Serif.
                int index = Enumerable.Range(0, fonts.Items.Count).First(i => (string)fonts.Items[i] != "DejaVu Serif" && fonts.Items[i].ToString().StartsWith("DejaVu Sans"));
                chosen = (string)fonts.Items[index];
                fonts.SelectedIndex = index;
                // A new family keeps the style it was given; then size 14 and Italic are picked.
                styleAfterFamily = form.Controls.Find("txtStyle", true).Single().Text;
                var sizes = (ListBox)form.Controls.Find("lstSize", true).Single();
                sizes.SelectedIndex = sizes.FindStringExact("14");
                // Underline, ticked before Italic is picked and unticked after, is dropped.
                var underline = (CheckBox)form.Controls.Find("chkUnderline", true).Single();
                underline.Checked = true;
                var styles = (ListBox)form.Controls.Find("lstStyle", true).Single();
                styles.SelectedIndex = styles.FindStringExact("Italic");
                underline.Checked = false;
                ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
            };
            timer.Start();

            // The dialog starts on 12-point Bold, which is why "Bold" is expected in the style box
            // after the family change.
            using (var picker = new frmFonts { Font = new Font("DejaVu Serif", 12f, FontStyle.Bold) })
            {
                Assert.Equal(DialogResult.OK, picker.ShowDialog());
                // Disposed only after ShowDialog returns, because the timer's ticks run inside the
                // dialog's modal loop.
                timer.Dispose();
                Assert.Equal("Bold", styleAfterFamily);
                Assert.Equal(chosen, picker.Font.FontFamily.Name);
                Assert.Equal(14f, picker.Font.SizeInPoints);
                Assert.Equal(FontStyle.Italic, picker.Font.Style);
            }
        }
    }
}
