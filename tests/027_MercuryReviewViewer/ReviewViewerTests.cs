/*
 * Drives the review viewer's MainForm on an example .xrv package and inspects its private controls
 * by reflection through Field. The tests cover opening the package and reading the form, fields
 * and findings it shows, opening from the command line with the zoom fitted to the pane, printing
 * the findings to PDF, and refusing a file that is not a package. The extern alias reviewviewer
 * keeps that assembly's types apart from same-named types in other referenced assemblies.
 */
extern alias reviewviewer;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Mercury.Review;
using reviewviewer::Mercury.ReviewViewer.Controllers;
using reviewviewer::Mercury.ReviewViewer.Views;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.Commands;
using Xunit;

namespace eldefen.Tests
{
    public class ReviewViewerTests
    {
        // The example package: the SITE form's report (its form file ships in 027's Forms folder) and three findings.
        private static readonly string ExampleXrv = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data027", "SiteReview.xrv");

        /// <summary>
        /// Reads a private instance field by name. A missing name makes GetField return null, so
        /// GetValue then throws a NullReferenceException, and a field whose value is not a T throws
        /// an InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void Started_OpensTheExamplePackage_ShowingItsFormWithTheReportsValues_AndTheFindings()
        {
            using (MainForm form = new MainForm(new MainController()))
            {
                form.Show();
                // DoEvents lets the newly shown form process its pending messages before its
                // controls are inspected.
                Application.DoEvents();
                // The File menu's Open item is on the menu bar, with its handler.
                Bar menuBar = Field<eldefen.Common.MenuControl.MenuControl>(form, "mnuMain").Controls.OfType<Bar>().Single(b => b.Name == "barProgramMenus");
                Assert.Contains(menuBar.Items.OfType<ButtonItem>().Single(i => i.Name == "mnuFile").SubItems.OfType<ButtonItem>(), i => i.Name == "itmFileLoad");

                // OpenXrv returns true when the package opens, and the DoEvents after it lets the
                // form finish what opening queued before the controls are read.
                Assert.True(form.OpenXrv(ExampleXrv));
                Application.DoEvents();

                ComboBox forms = Field<ComboBox>(form, "cmbForms");
                Assert.Equal("SITE", forms.SelectedItem.ToString());
                ReportEngineControl report = Field<ReportEngineControl>(form, "reportControl");
                // The SITE form's report is expected to have one page, with the package's value in
                // its Zoning field.
                Assert.Equal(1, report.PageCount);
                BaseFieldCommand zoning = report.GetPageCommand(1).GetFields().OfType<BaseFieldCommand>().Single(f => f.FieldName == "Zoning");
                Assert.Equal("R-1 Residential", zoning.GetFieldDataValueAsString(false));

                ReviewResultsTree tree = Field<ReviewResultsTree>(form, "reviewResultsTree");
                TreeView rows = tree.Controls.OfType<TreeView>().Single();
                // The findings appear as top-level tree nodes in the package's order, and each
                // node carries its ReviewError in Tag.
                Assert.Equal(new[] { "SITE-FLOOD", "SITE-ZONE", "SITE-UTIL" }, rows.Nodes.Cast<TreeNode>().Select(n => ((eldefen.Appraisal.Reviewer.ReviewError)n.Tag).RuleID).ToArray());
                Assert.StartsWith("SYS: 2.1/", Field<Label>(form, "lblStatus").Text);
            }
        }

        [Fact]
        public void OpenedFromTheCommandLine_TheFormFitsItsPane_AndFitsItAgainWhenTheSplitterMoves()
        {
            // The package is copied to a unique temp name with an upper-case extension, so opening
            // from the command line is tested on a separate file and the shared example stays
            // unchanged.
            string xrv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".XRV");
            File.Copy(ExampleXrv, xrv);
            MainController controller = new MainController();
            // The path is read before the form is made, and the form is expected to open the
            // package when it is shown, without a call to OpenXrv.
            controller.ReadArguments(new[] { xrv });
            using (MainForm form = new MainForm(controller))
            {
                form.Show();
                Application.DoEvents();
                ReportEngineControl report = Field<ReportEngineControl>(form, "reportControl");
                // The zoom ZoomToFit gives the pane as it is now.
                Func<double> fit = () => { double zoom = report.Zoom; report.ZoomToFit(); double fitted = report.Zoom; report.Zoom = zoom; return fitted; };
                // Right after opening, the zoom equals a fresh fit, which shows that the form
                // fitted the page to its pane.
                Assert.Equal(fit(), report.Zoom);
                double opened = report.Zoom;
                SplitContainer split = Field<SplitContainer>(form, "splitContainer");
                // The test expects this move to widen the report's pane, so the refitted zoom
                // rises above the opening zoom and again equals a fresh fit.
                split.SplitterDistance = split.Width - 100;
                Application.DoEvents();
                Assert.True(report.Zoom > opened);
                Assert.Equal(fit(), report.Zoom);
            }
            File.Delete(xrv);
        }

        [Fact]
        public void OpenedPackage_ReviewResultsArePrintedToPdf()
        {
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (MainForm form = new MainForm(new MainController()))
            {
                form.Show();
                // Printing before any package is open returns false, and after a package is opened
                // the same call writes a one-page PDF.
                Assert.False(form.PrintReviewResults(pdf));
                Assert.True(form.OpenXrv(ExampleXrv));
                Assert.True(form.PrintReviewResults(pdf));
            }
            // Import mode only reads the file, which is enough to count its pages.
            using (PdfDocument doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                Assert.Equal(1, doc.PageCount);
            File.Delete(pdf);
        }

        [Fact]
        public void AFileThatIsNoPackage_IsRefusedWithItsMessage()
        {
            string fake = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xrv");
            File.WriteAllText(fake, "plain text");
            // The XrvController constructor itself refuses the file, and its message names only
            // the file name without the folder.
            InvalidDataException ex = Assert.Throws<InvalidDataException>(() => new XrvController(new MainController(), fake));
            Assert.Equal("'" + Path.GetFileName(fake) + "' is not a review package (.XRV).", ex.Message);
            File.Delete(fake);
        }
    }
}
