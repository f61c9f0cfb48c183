/*
 * Exercises ReportEngine against form XML files in a Data folder beside the test assembly. It
 * covers loading forms and reports, reading and writing fields by name, list and wildcard, moving
 * between fields, undo and redo, saving, showing and moving forms and pages, shares and event
 * queuing, plus the CommandIdDictionary and FieldCollection containers. xUnit builds a fresh
 * instance per test, so each test gets its own temp folder, created in the constructor and removed
 * by Dispose. Later tests print to a PDF read back with PdfSharp, and host a ReportEngineControl
 * in a shown Form, calling its non-public input overrides through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using Xunit;

namespace eldefen.Tests
{
    public class EngineTests : IDisposable
    {
        // CodeBase is the build folder even when the runner shadow-copies the assembly.
        static readonly string FormFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(EngineTests).Assembly.CodeBase).LocalPath), "Data", "TwoPageForm.xml");

        /// <summary>
        /// CalcShareForm.xml is looked up in the same Data folder as FormFile.
        /// </summary>
        static readonly string CalcFormFile = Path.Combine(Path.GetDirectoryName(FormFile), "CalcShareForm.xml");

        /// <summary>
        /// A GUID in "N" format (32 hex digits, no dashes) makes the folder name unique per
        /// instance, so no two tests share files; SaveWritesTheDataFileAndSaveFormOnlyItsForm
        /// relies on the folder starting empty.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t007b_" + Guid.NewGuid().ToString("N"));

        public EngineTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // Recursive, so every report and PDF a test wrote is removed with the folder.
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Gives a new engine with TwoPageForm loaded, failing the test at once if LoadForm returns
        /// false, so later asserts never fail for that unrelated reason.
        /// </summary>
        static ReportEngine LoadedEngine()
        {
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(FormFile, "TwoPageForm", "Two Page Test Form", "1"));
            return engine;
        }

        [Fact]
        public void LoadFormShowsBothPagesAndItsFields()
        {
            ReportEngine engine = LoadedEngine();

            Assert.Equal(2, engine.DisplayPages.Count);
            Assert.True(engine.FieldExists("Price"));
            Assert.True(engine.FieldExists("Approved"));
            // A known but unset field reads as an empty string, while an unknown field reads as
            // null.
            Assert.Equal("", engine.GetFieldText("Notes"));
        }

        [Fact]
        public void LoadFormOfMissingFileAddsNothing()
        {
            ReportEngine engine = new ReportEngine();

            // A failed load returns false and leaves the engine with no pages, so every field name
            // is unknown and reads null.
            Assert.False(engine.LoadForm(Path.Combine(m_dir, "none.xml"), "x", "x", "1"));
            Assert.Empty(engine.DisplayPages);
            Assert.Null(engine.GetFieldText("Price"));
        }

        [Fact]
        public void FieldValuesAreSetAndReadByNameAndWildcard()
        {
            ReportEngine engine = LoadedEngine();

            engine.SetFieldText("Price", "12.50");
            // "Tot*" matches both Total and TotalCopy, so one call sets two fields; GetFieldTexts
            // takes a comma-separated list and returns the values in list order.
            engine.SetFieldTexts("Tot*", "x");

            // The name qualified by the form name finds the same field as the bare name.
            Assert.Equal("12.50", engine.GetFieldText("TwoPageForm.Price"));
            Assert.Equal(new[] { "x", "x" }, engine.GetFieldTexts("Total,TotalCopy"));
            Assert.Equal("", engine.GetFieldText("Quantity"));
            Assert.Null(engine.GetFieldText("NoSuchField"));
        }

        [Fact]
        public void NextAndPreviousFieldFollowPageOrder()
        {
            ReportEngine engine = LoadedEngine();
            EngineNavigation nav = new EngineNavigation(engine);

            // Navigation calls take an EngineNavigation wrapped around the same engine.
            engine.SetCurrentFieldCommand(nav, "Total");
            BaseFieldCommand next = engine.SetNextFieldCommand(nav);

            // The last field of page 1 is followed by the first field of page 2.
            Assert.Equal("Notes", next.FieldName ?? next.CommandName);
            Assert.Equal("Notes", engine.GetCurrentFieldName());
            Assert.Equal("Total", NameOf(engine.FindPreviousFieldCommand()));

            // Approved has no field after it: SetNextFieldCommand returns null and the current
            // field stays where it was.
            engine.SetCurrentFieldCommand(nav, "Approved");
            Assert.Null(engine.SetNextFieldCommand(nav));
            Assert.Equal("Approved", engine.GetCurrentFieldName());
        }

        /// <summary>
        /// Prefers FieldName and falls back to CommandName when FieldName is null.
        /// </summary>
        static string NameOf(BaseFieldCommand field)
        {
            return field.FieldName ?? field.CommandName;
        }

        [Fact]
        public void UndoAndRedoAnEdit()
        {
            ReportEngine engine = LoadedEngine();
            // Two edits make two undo steps, so the first Undo reverts only the second edit, back
            // to "1".
            engine.SetFieldText("Price", "1");
            engine.SetFieldText("Price", "2");

            Assert.True(engine.Undo());
            Assert.Equal("1", engine.GetFieldText("Price"));
            Assert.True(engine.CanRedo);

            Assert.True(engine.Redo());
            Assert.Equal("2", engine.GetFieldText("Price"));

            Assert.True(engine.Undo());
            engine.SetFieldText("Quantity", "3");
            // A new edit drops what could be redone.
            Assert.False(engine.CanRedo);
            Assert.False(engine.Redo());
        }

        [Fact]
        public void UndoGroupUndoesAllItsEditsAtOnce()
        {
            ReportEngine engine = LoadedEngine();
            Assert.True(engine.BeginUndoGroup());
            engine.SetFieldText("Price", "5");
            engine.SetFieldText("Quantity", "6");
            Assert.True(engine.EndUndoGroup());

            // Edits made between BeginUndoGroup and EndUndoGroup count as one step, so a single
            // Undo clears both fields and a second Undo finds nothing.
            Assert.Equal(1, engine.UndoStackCount);
            Assert.True(engine.Undo());
            Assert.Equal("", engine.GetFieldText("Price"));
            Assert.Equal("", engine.GetFieldText("Quantity"));
            Assert.False(engine.Undo());
        }

        [Fact]
        public void SavedReportLoadsAgainWithItsValuesAndShares()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Price", "9.99");
            // The value holds <, > and &, which must survive the save and load round trip as plain
            // text.
            engine.SetFieldText("Notes", "checked <twice> & ok");
            // The share is written with the report and read back through GetSharedValue after
            // reload.
            Assert.True(engine.CreateShare("Borrower", "Ann Lee", true, true));
            string file = Path.Combine(m_dir, "report.xml");
            engine.Save(file);

            ReportEngine reloaded = new ReportEngine();
            Assert.True(reloaded.LoadReport(file));

            Assert.Equal(2, reloaded.DisplayPages.Count);
            Assert.Equal("9.99", reloaded.GetFieldText("Price"));
            Assert.Equal("checked <twice> & ok", reloaded.GetFieldText("Notes"));
            Assert.Equal("Ann Lee", reloaded.GetSharedValue("Borrower").Value);
            // Loading saved values is no edit, so there is nothing to undo.
            Assert.False(reloaded.CanUndo);
        }

        // Job: the host saves the open report to its data file, a form alone into it, or to a file chosen in a dialog.
        [Fact]
        public void SaveWritesTheDataFileAndSaveFormOnlyItsForm()
        {
            ReportEngine engine = LoadedEngine();
            string file = Path.Combine(m_dir, "report.xml"), other = Path.Combine(m_dir, "other.xml");
            // Save without a path writes to the data file set by SaveReportInfo, and none is set
            // yet.
            engine.Save();
            Assert.Empty(Directory.GetFiles(m_dir));   // no data file yet
            // An empty path is refused; a real path is accepted and becomes the target of later
            // Save calls, as the reload at the next step shows.
            Assert.False(engine.SaveReportInfo(""));
            Assert.True(engine.SaveReportInfo(file));

            engine.SetFieldText("Price", "5");
            engine.Save();
            ReportEngine reloaded = new ReportEngine();
            Assert.True(reloaded.LoadReport(file));
            Assert.Equal("5", reloaded.GetFieldText("Price"));

            // A second form is loaded into the same engine, so the file will hold four pages in
            // all.
            Assert.True(engine.LoadForm(CalcFormFile, "CalcShareForm", "Calc", "1"));
            engine.SetFieldText("Notes", "kept");
            // Saving only CalcShareForm adds its pages to the data file but leaves the other
            // form's saved values, so the in-memory Notes edit is not written.
            Assert.True(engine.SaveForm((FormCommand)engine.GetForms("CalcShareForm")[0], false));
            reloaded = new ReportEngine();
            Assert.True(reloaded.LoadReport(file));
            Assert.Equal(4, reloaded.DisplayPages.Count);   // both forms are in the file
            Assert.Equal("", reloaded.GetFieldText("Notes"));   // the other form stays as saved

            // SaveFromDialog switches the target to other.xml; the next plain Save writes there
            // and carries both the new Price and the earlier Notes edit.
            engine.SaveFromDialog(other, new EngineNavigation(engine));
            engine.SetFieldText("Price", "6");
            engine.Save();
            reloaded = new ReportEngine();
            Assert.True(reloaded.LoadReport(other));
            Assert.Equal("6", reloaded.GetFieldText("Price"));
            Assert.Equal("kept", reloaded.GetFieldText("Notes"));
        }

        // Job: forms and pages are hidden, shown in their place and moved; the current field's page moves up.
        [Fact]
        public void FormsAndPagesAreShownHiddenAndMoved()
        {
            ReportEngine engine = LoadedEngine();
            Assert.True(engine.LoadForm(CalcFormFile, "CalcShareForm", "Calc", "1"));
            FormCommand two = (FormCommand)engine.GetForms("TwoPageForm")[0];
            FormCommand calc = (FormCommand)engine.GetForms("CalcShareForm")[0];
            // Expected load order: the TwoPageForm pages first, then the CalcShareForm pages.
            List<PageCommand> all = two.GetPages().Concat(calc.GetPages()).ToList();

            // Hiding a form drops all its pages from DisplayPages.
            engine.ShowForm("TwoPageForm", false);
            Assert.Equal(calc.GetPages(), engine.DisplayPages);
            // Showing page 2 and then the whole form puts both pages back in their original place
            // ahead of the calc pages, not at the end.
            engine.ShowPage("TwoPageForm", 2, true);
            engine.ShowForm(two, true);
            Assert.Equal(all, engine.DisplayPages);

            // With the flag true, calc is placed before two, so its pages lead; moving a form
            // relative to itself is refused.
            Assert.True(engine.MoveForm(calc, two, true));
            Assert.Equal(calc.GetPages().Concat(two.GetPages()), engine.DisplayPages);
            Assert.False(engine.MoveForm(calc, calc, false));

            bool pageChanged = false;
            // Making Notes current on TwoPageForm's second page reports through the ref argument
            // that the current page changed.
            engine.SetCurrentFieldCommand(new EngineNavigation(engine), engine.GetFields(new[] { "Notes" }, true).Single(), ref pageChanged);
            Assert.True(pageChanged);
            // MovePageUp(0) is refused, while MovePageUp(5) succeeds and brings all[1], the page
            // holding the current field, to index 0; from there MovePageUp(1) returns false.
            Assert.False(engine.MovePageUp(0));
            Assert.True(engine.MovePageUp(5));
            Assert.Same(all[1], engine.DisplayPages[0]);
            Assert.False(engine.MovePageUp(1));
            // An index past the end places the page last.
            engine.MovePage(all[1], 99);
            Assert.Same(all[1], engine.DisplayPages.Last());
        }

        [Fact]
        public void LoadReportRefusesAFileThatIsNoReport()
        {
            string file = Path.Combine(m_dir, "other.xml");
            // Well-formed XML that is not a report is refused in the same way as a missing file.
            File.WriteAllText(file, "<Other/>");

            Assert.False(new ReportEngine().LoadReport(file));
            Assert.False(new ReportEngine().LoadReport(Path.Combine(m_dir, "missing.xml")));
        }

        [Fact]
        public void CreateShareKeepsTheFirstValueUnlessPushed()
        {
            ReportEngine engine = new ReportEngine();

            Assert.True(engine.CreateShare("S", "one", false, false));
            // A second create of the same name without the push flag returns false and keeps
            // "one".
            Assert.False(engine.CreateShare("S", "two", false, false));
            Assert.Equal("one", engine.GetSharedValue("S").Value);

            // With the push flag the call still returns false because the share exists, yet its
            // value is replaced by "three".
            Assert.False(engine.CreateShare("S", "three", true, false));
            Assert.Equal("three", engine.GetSharedValue("S").Value);
            Assert.Null(engine.GetSharedValue("T"));
        }

        [Fact]
        public void EventRaisedInsideAnotherIsQueuedNotDispatched()
        {
            ReportEngine engine = new ReportEngine();
            int calls = 0;
            engine.OnMouseDown += (c, f, x, y, b) => calls++;

            // With InEvent set, MouseDown calls no handler; instead it queues one entry in
            // EventsCache, whose Key is checked below.
            engine.InEvent = true;
            engine.MouseDown(null, null, 1, 2, MouseButtons.Left);
            Assert.Equal(0, calls);
            Assert.Single(engine.EventsCache);
            Assert.Equal("MethodImplOptions.Synchronized MouseDown", engine.EventsCache.Peek().Key);

            // Once InEvent is cleared, the raise reaches the handler directly; calls becomes 1, so
            // only this raise is dispatched, and InEvent is false again afterwards.
            engine.InEvent = false;
            engine.MouseDown(null, null, 1, 2, MouseButtons.Left);
            Assert.Equal(1, calls);
            Assert.False(engine.InEvent);
        }

        [Fact]
        public void ASubscriptionChangedInsideAHandlerTakesEffect()
        {
            ReportEngine engine = new ReportEngine();
            int first = 0, second = 0;
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            ReportEngine.OnMouseDownHandler once = null;
            once = (c, f, x, y, b) =>
            {
                first++;
                engine.OnMouseDown -= once;
                engine.OnMouseDown += (c2, f2, x2, y2, b2) => second++;
            };
            engine.OnMouseDown += once;

            // Trace: the first raise runs once, which removes itself and adds the counter; the
            // second raise runs only the counter. If the new handler had also run during the first
            // raise, second would be 2.
            engine.MouseDown(null, null, 1, 2, MouseButtons.Left);
            engine.MouseDown(null, null, 1, 2, MouseButtons.Left);
            Assert.Equal(1, first);
            Assert.Equal(1, second);
        }

        [Fact]
        public void CommandIdDictionaryEnumeratesEveryGroup()
        {
            CommandIdDictionary dictionary = new CommandIdDictionary();
            // Forty commands, each with its own CommandID, as the count of 40 asserts.
            List<EditCommand> commands = Enumerable.Range(0, 40).Select(i => new EditCommand()).ToList();
            foreach (EditCommand command in commands)
                dictionary.Add(command.CommandID, command);

            Assert.Equal(40, dictionary.Count);
            // Keys are compared after sorting, so enumeration order does not matter.
            Assert.Equal(commands.Select(c => c.CommandID).OrderBy(g => g),
                dictionary.Select(kv => kv.Key).OrderBy(g => g));
            int viaIDictionary = 0;
            // Enumerating through the non-generic IDictionary must also yield all 40 entries.
            foreach (System.Collections.DictionaryEntry entry in (System.Collections.IDictionary)dictionary)
                viaIDictionary++;
            Assert.Equal(40, viaIDictionary);
            // An unknown key throws KeyNotFoundException, unlike FieldCollection's indexer, which
            // returns null.
            Assert.Throws<KeyNotFoundException>(() => dictionary[Guid.NewGuid()]);
        }

        [Fact]
        public void FieldCollectionKeepsFieldsByNameAndPagePosition()
        {
            FieldCollection fields = new FieldCollection();
            // Low sits lower on the page (Y1 5) than High (Y1 1), so page order lists High first
            // even though it is added second.
            EditCommand low = new EditCommand { FieldName = "Low" };
            low.CommandPageY1 = 5;
            EditCommand high = new EditCommand { FieldName = "High" };
            high.CommandPageY1 = 1;

            // Add returns the field's index; adding High again returns its existing index 1 and
            // the count stays 2.
            Assert.Equal(0, fields.Add(low));
            Assert.Equal(1, fields.Add(high));
            Assert.Equal(1, fields.Add(high));

            Assert.Equal(2, fields.Count);
            Assert.Same(high, fields["High"]);
            Assert.Equal(new[] { high, low }, fields.GetFieldsByOrderOnPage());
            Assert.True(fields.Remove("Low"));
            Assert.False(fields.Contains("Low"));
            Assert.Null(fields["Low"]);
            Assert.Equal(1, fields.Count);
        }

        [Fact]
        public void PrintEngineWritesThePagesToAPdf()
        {
            ReportEngine engine = LoadedEngine();
            engine.SetFieldText("Price", "12.50");
            string file = Path.Combine(m_dir, "report.pdf");
            // The printer works from the loaded engine, with the Price value set above.
            PrintEngine printer = new PrintEngine(engine, 1.0, false, false, new PrinterMargin(0.25, 0.25, 0.25, 0.25));
            // One PagePrintData per shown page, each aimed at the PDF printer type.
            List<PagePrintData> pages = engine.DisplayPages
                .Select(p => new PagePrintData(p, PrintEngine.PrinterTypes.PDF, false, false)).ToList();
            PDFPrintSettings settings = new PDFPrintSettings
            {
                PDFFile = file,
                Library = PDFPrintSettings.PDFLibrary.wPDFControl,
                ReferencePrinter = "Reference Printer"
            };
            // Maps the PDF printer type to default PrinterSettings for Print to use.
            var printers = new Dictionary<PrintEngine.PrinterTypes, System.Drawing.Printing.PrinterSettings>
            {
                { PrintEngine.PrinterTypes.PDF, new System.Drawing.Printing.PrinterSettings() }
            };

            Assert.True(printer.Print("report", pages, printers, settings, false));

            // Import mode opens the written file for reading its pages and resources.
            using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, pdf.PageCount);
                // 8.5 x 11 inch pages, in points.
                Assert.Equal(612, (int)Math.Round(pdf.Pages[0].Width.Point));
                Assert.Equal(792, (int)Math.Round(pdf.Pages[0].Height.Point));

                // The page is one image of one pixel per point: the Price value is drawn dark in
                // its field (1 inch from the left and top), the rest of the page stays white.
                var xobjects = pdf.Pages[0].Resources.Elements.GetDictionary("/XObject");
                // Picks the page's single XObject whose Subtype is /Image; Single fails the test
                // if there are none or several.
                var image = xobjects.Elements.Values.OfType<PdfSharp.Pdf.Advanced.PdfReference>()
                    .Select(r => (PdfSharp.Pdf.PdfDictionary)r.Value)
                    .Single(d => d.Elements.GetName("/Subtype") == "/Image");
                int width = image.Elements.GetInteger("/Width");
                // Decoded bytes, 3 per pixel, row by row; for example, with width 612, pixel (72,
                // 72) starts at byte (72 × 612 + 72) × 3 = 132408.
                byte[] rgb = image.Stream.UnfilteredValue;
                Func<int, int, int> red = (x, y) => rgb[(y * width + x) * 3];
                bool dark = false;
                // Scans x 72–139 and y 72–89 (from 1 inch in) and stops at the first pixel whose
                // red byte is below 128.
                for (int x = 72; x < 140 && !dark; x++)
                    for (int y = 72; y < 90 && !dark; y++)
                        dark = red(x, y) < 128;
                Assert.True(dark);
                // Point (300, 500) lies away from the field and must be pure white.
                Assert.Equal(255, red(300, 500));
            }
        }

        [Fact]
        public void ReportEngineControlShowsAPageAndTakesTyping()
        {
            ReportEngine engine = LoadedEngine();
            // The control is placed on a Form that is shown, and the using block disposes the Form
            // when done.
            using (Form form = new Form { Width = 500, Height = 400 })
            {
                ReportEngineControl control = new ReportEngineControl { Dock = DockStyle.Fill, ReportEngine = engine };
                form.Controls.Add(control);
                form.Show();
                // The control starts on page 1 of the pages handed to it.
                control.SetPages(engine.DisplayPages);

                Assert.Equal(2, control.PageCount);
                Assert.Equal(1, control.CurrentPageNumber);
                // With two pages, page 3 is refused; page 2 is needed because Notes is on it.
                Assert.False(control.NavigatePageNumber(3));
                Assert.True(control.NavigatePageNumber(2));

                BaseFieldCommand notes = engine.GetFields("Notes").Single();
                // Screen rectangle of the Notes field; the click lands 3 pixels inside its
                // top-left corner.
                System.Drawing.Rectangle field = control.CalculatePageBoundsOnScreen(notes);
                // OnMouseDown is a protected override, so reflection calls it to simulate a click.
                MethodInfo onMouseDown = typeof(ReportEngineControl).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
                onMouseDown.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, field.Left + 3, field.Top + 3, 0) });
                Assert.Same(notes, control.CurrentField);
                MethodInfo onKeyPress = typeof(ReportEngineControl).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                // The backspace removes the '!', leaving "Hi".
                foreach (char c in "Hi!\b")
                    onKeyPress.Invoke(control, new object[] { new KeyPressEventArgs(c) });

                Assert.Equal("Hi", engine.GetFieldText("Notes"));

                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(control.Width, control.Height))
                {
                    control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    // The page is drawn white on the grey background, the typed text inside the field.
                    Assert.Equal(System.Drawing.Color.White.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
                    Assert.Equal(System.Drawing.Color.Gray.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
                    System.Drawing.Rectangle box = control.CalculatePageBoundsOnScreen(notes);
                    Assert.True(box.Width > 100 && box.Height > 5);
                    bool dark = false;
                    // Scans the first 39 pixels of the field's width, inside its border, for any
                    // pixel with brightness below 0.5.
                    for (int x = box.Left + 1; x < box.Left + 40 && !dark; x++)
                        for (int y = box.Top + 1; y < box.Bottom - 1 && !dark; y++)
                            dark = bitmap.GetPixel(x, y).GetBrightness() < 0.5f;
                    Assert.True(dark);
                }

                // In read-only mode the key press leaves the value unchanged.
                control.ReadOnly = true;
                onKeyPress.Invoke(control, new object[] { new KeyPressEventArgs('x') });
                Assert.Equal("Hi", engine.GetFieldText("Notes"));
            }
        }

        // Job: arrows and Enter in a field reach the host through the engine's key events.
        [Fact]
        public void ArrowAndEnterKeysInAFieldRaiseTheEnginesKeyEvents()
        {
            ReportEngine engine = LoadedEngine();
            List<string> keys = new List<string>();
            // Each handler records the key with the field's name, so both the order and the target
            // can be compared.
            engine.OnUpArrow += (c, f) => keys.Add("Up " + NameOf(f));
            engine.OnDownArrow += (c, f) => keys.Add("Down " + NameOf(f));
            engine.OnCtrlLeftArrow += (c, f) => keys.Add("CtrlLeft " + NameOf(f));
            engine.OnRightArrow += (c, f) => keys.Add("Right " + NameOf(f));
            engine.OnEnterKey += (c, f) => keys.Add("Enter " + NameOf(f));
            engine.OnShiftEnterKey += (c, f) => keys.Add("ShiftEnter " + NameOf(f));
            using (Form form = new Form { Width = 500, Height = 400 })
            {
                ReportEngineControl control = new ReportEngineControl { Dock = DockStyle.Fill, ReportEngine = engine };
                form.Controls.Add(control);
                form.Show();
                control.SetPages(engine.DisplayPages);
                BaseFieldCommand price = engine.GetFields("Price").Single();
                System.Drawing.Rectangle box = control.CalculatePageBoundsOnScreen(price);
                // A click inside Price makes it the current field before the keys are sent.
                typeof(ReportEngineControl).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.Left + 3, box.Top + 3, 0) });
                MethodInfo onKeyDown = typeof(ReportEngineControl).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                // Modifiers are OR-ed with the key code, as KeyEventArgs expects.
                foreach (Keys key in new[] { Keys.Up, Keys.Down, Keys.Control | Keys.Left, Keys.Right, Keys.Shift | Keys.Enter, Keys.Enter })
                    onKeyDown.Invoke(control, new object[] { new KeyEventArgs(key) });
            }
            // Each key raised exactly one event, in order, all for Price; Shift+Enter raised only
            // the ShiftEnter event, not Enter.
            Assert.Equal(new[] { "Up Price", "Down Price", "CtrlLeft Price", "Right Price", "ShiftEnter Price", "Enter Price" }, keys);
        }

        // A field joining a share with the adopt flag gives the share its value, and the other fields take it.
        [Fact]
        public void FieldAddedToAShareToAdoptGivesItsValueToTheShare()
        {
            ReportEngine engine = LoadedEngine();
            EngineNavigation nav = new EngineNavigation(engine);
            BaseFieldCommand price = engine.GetFields("Price").Single();
            // Price holds 5 before it joins the share.
            price.SetFieldDataValueFromString(nav, "5", false);
            ReportLibrary.Engines.Reporting.DataValues.SharedValue share = new ReportLibrary.Engines.Reporting.DataValues.SharedValue("S", false);

            // Notes joins with the first flag false and Price with it true; Price's 5 becomes the
            // share value and is then given to Notes.
            Assert.True(share.AddSharingCommand(nav, engine.GetFields("Notes").Single(), false, true, true, false));
            Assert.True(share.AddSharingCommand(nav, price, true, true, true, false));
            Assert.Equal("5", share.Value);
            Assert.Equal("5", engine.GetFieldText("Notes"));
        }

        // A check box joins the group of another whose group lists a field that is not on the form.
        [Fact]
        public void CheckBoxJoinsAGroupThatListsAFieldNotOnTheForm()
        {
            ReportEngine engine = LoadedEngine();
            CheckBoxCommand approved = (CheckBoxCommand)engine.GetFields("Approved").Single();
            // Approved gets group G, whose targets include a name that matches no field on the
            // form.
            approved.AddFieldGroup("G");
            approved.FieldGroupsByName["G"].TargetFieldNames.Add("Missing", null);

            CheckBoxCommand taxable = (CheckBoxCommand)engine.GetFields("Taxable").Single();

            // After Taxable joins Approved's group, its own copy of G lists exactly the key
            // "Missing".
            Assert.True(taxable.AddFieldToFieldGroup("G", "Approved"));
            Assert.Equal(new[] { "Missing" }, taxable.FieldGroupsByName["G"].TargetFieldNames.Keys);
        }
    }
}
