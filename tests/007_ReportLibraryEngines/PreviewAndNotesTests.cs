/*
 * Exercises three interactive parts of the report viewer inside a shown WinForms host: the page
 * thumbnail slider, the quick-note form tied to a field, and a field's drop-down choice list or
 * calendar. Each test loads a form file from the Data folder beside the test assembly, docks a
 * ReportEngineControl on a Form and hands it the engine's display pages. The tests then drive the
 * parts through public members, synthesized keys, and reflection on non-public fields and
 * handlers. The helpers Private, Call and Key find those members by name at run time, so renaming
 * one breaks the tests only when they run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;
using Xunit;

namespace eldefen.Tests
{
    public class PreviewAndNotesTests
    {
        /// <summary>
        /// CodeBase is a file URI string, so it is turned into a local path before the directory is
        /// taken and Data is appended.
        /// </summary>
        static readonly string DataDir = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(PreviewAndNotesTests).Assembly.CodeBase).LocalPath), "Data");

        /// <summary>
        /// The form name is passed for both name arguments. The assert stops the test at once if
        /// LoadForm returns false, so no later check runs against an empty engine.
        /// </summary>
        static ReportEngine Load(string a_strFile, string a_strForm)
        {
            ReportEngine engine = new ReportEngine();
            Assert.True(engine.LoadForm(Path.Combine(DataDir, a_strFile), a_strForm, a_strForm, "1"));
            return engine;
        }

        /// <summary>
        /// Only instance fields declared on the owner's runtime type are found, not private fields
        /// of its base classes. A wrong name makes GetField return null, and the test then fails
        /// with a NullReferenceException rather than an assertion message.
        /// </summary>
        static object Private(object a_Owner, string a_strField)
        {
            return a_Owner.GetType().GetField(a_strField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(a_Owner);
        }

        /// <summary>
        /// The arguments go to Invoke as they are, so their count and types must match the
        /// handler's signature exactly, for example sender plus event args.
        /// </summary>
        static void Call(object a_Owner, string a_strMethod, params object[] a_Args)
        {
            a_Owner.GetType().GetMethod(a_strMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(a_Owner, a_Args);
        }

        /// <summary>
        /// Feeds a key through the control's non-public InvokeProcessCmdKey and returns whether the
        /// control handled it. Reading Handle creates the window handle if there is none yet. The
        /// key code travels both in the message's wParam and as the keyData argument.
        /// </summary>
        static bool Key(ReportEngineControl a_Control, Keys a_Keys)
        {
            MethodInfo invoke = typeof(ReportEngineControl).GetMethod("InvokeProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)invoke.Invoke(a_Control, new object[] { Message.Create(a_Control.Handle, 0x100, (IntPtr)(int)a_Keys, IntPtr.Zero), a_Keys });
        }

        /// <summary>
        /// Show comes before SetPages, so the pages are handed to a control that is already sized
        /// and visible inside the host.
        /// </summary>
        static ReportEngineControl ShowControl(Form a_Host, ReportEngine a_Engine)
        {
            ReportEngineControl control = new ReportEngineControl { Dock = DockStyle.Fill, ReportEngine = a_Engine };
            a_Host.Controls.Add(control);
            a_Host.Show();
            control.SetPages(a_Engine.DisplayPages);
            return control;
        }

        /// <summary>
        /// A size mismatch returns false before any pixel is read. Otherwise the loop stops at the
        /// first differing pixel, so a true result means every pixel matched.
        /// </summary>
        static bool SameImage(Bitmap a, Bitmap b)
        {
            if (a.Size != b.Size)
                return false;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        /// <summary>
        /// Binds a slider to a control showing a two-page form, then checks the thumbnail list, the
        /// track bar range, thumbnail size, navigation, the popup on mouse down, and unbinding.
        /// </summary>
        [Fact]
        public void PreviewSliderShowsThumbnailsOfTheReportPagesAndNavigates()
        {
            ReportEngine engine = Load("TwoPageForm.xml", "TwoPageForm");
            using (Form host = new Form { Width = 500, Height = 500 })
            {
                ReportPreviewSlider slider = new ReportPreviewSlider { Dock = DockStyle.Bottom };
                host.Controls.Add(slider);
                ReportEngineControl control = ShowControl(host, engine);
                slider.SetReportEngineControl(control);

                PageThumbnailView view = (PageThumbnailView)Private(slider, "thumbnailView");
                TrackBar trackBar = (TrackBar)Private(slider, "trackBar");
                Assert.Equal(2, view.Pages.Count);
                Assert.Equal(new[] { "1", "2" }, engine.Pages.Select(p => p.PageNumber));
                // Thumbnails use zero-based navigation indices while the track bar runs from 1 to
                // the page count, so track value 2 maps to view index 1.
                Assert.Equal(new[] { 0, 1 }, new[] { view.Pages[0].NavigationIndex, view.Pages[1].NavigationIndex });
                Assert.Equal(1, trackBar.Minimum);
                Assert.Equal(2, trackBar.Maximum);

                // The thumbnail is the page drawn small: a letter page fits the starting 178x320 box by its width.
                Bitmap first = view.CurrentThumbnail;
                // The width is 176, which is two less than the box, and ThumbnailSize adds those 2
                // pixels back. The height keeps the 8.5 by 11 page ratio: 11 * (176 / 8.5) =
                // 227.76, cast to 227.
                Assert.Equal(176, first.Width);
                Assert.Equal((int)(11 * (176 / 8.5)), first.Height);
                Assert.Equal(new Size(first.Width + 2, first.Height + 2), slider.ThumbnailSize);
                // At 176 / 8.5, about 20.7 pixels per inch, the row 1.1 inches down is row 22
                // (22.78 truncated). At least one pixel there must be darker than brightness 0.9,
                // so the page content was actually drawn.
                Assert.Contains(Enumerable.Range(0, first.Width), x => first.GetPixel(x, (int)(1.1 * 176 / 8.5)).GetBrightness() < 0.9f);

                // Moving the slider shows that page in the report control.
                trackBar.Value = 2;
                Assert.Equal(2, control.CurrentPageNumber);
                // DisplayPages is zero-based, so page number 2 is DisplayPages[1].
                Assert.Same(engine.DisplayPages[1], control.CurrentPage);

                // Pressing on the slider shows the thumbnail of the page shown, above the slider.
                Call(slider, "trackBar_MouseDown", trackBar, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.True(view.Visible);
                Assert.Equal(1, view.Pages.SelectedIndex);
                // The shown bitmap is the cache entry for index 1, and it differs pixel-wise from
                // page 1's thumbnail taken earlier, so each page gets its own image.
                Assert.Same(view.Provider.Cache[1], view.CurrentThumbnail);
                Assert.False(SameImage(first, view.CurrentThumbnail));
                // In screen coordinates the popup sits 29 pixels right of the slider's left edge.
                // Its top is the thumbnail height plus 6 above the slider: with
                // ThumbnailSize.Height = 229, that is 235 pixels up.
                Assert.Equal(slider.PointToScreen(new Point(29, -(slider.ThumbnailSize.Height + 6))), view.Location);
                Call(slider, "trackBar_MouseUp", trackBar, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.False(view.Visible);

                // Showing other pages in the control binds the slider again.
                control.SetPages(engine.DisplayPages.Take(1));
                // With one page left, the track bar and the control both go back to page 1.
                Assert.Equal(1, trackBar.Value);
                Assert.Equal(1, control.CurrentPageNumber);
                slider.ClearReportEngineControl();
                // Unbinding empties both the thumbnail list and its bitmap cache.
                Assert.Equal(0, view.Pages.Count);
                Assert.Empty(view.Provider.Cache);
                view.Dispose();
            }
        }

        /// <summary>
        /// Attaches a quick note to the Notes field on page 2 and follows it through editing,
        /// keyboard and mouse moves, page changes and closing.
        /// </summary>
        [Fact]
        public void QuickNoteFormEditsTheNoteOfAField()
        {
            ReportEngine engine = Load("TwoPageForm.xml", "TwoPageForm");
            // Wide enough for the page and the note beside it, so nothing scrolls.
            using (Form host = new Form { Width = 1200, Height = 500 })
            {
                ReportEngineControl control = ShowControl(host, engine);
                control.NavigatePageNumber(2);
                // Single fails the test unless exactly one field is named Notes.
                BaseFieldCommand notes = engine.GetFields("Notes").Single();
                control.SetCurrentField(notes);

                QuickNoteForm form = control.AddQuickNote(QuickNoteData.Categories.Yellow, "ann", "Check the total");
                QuickNoteData note = engine.GetQuickNoteByField(notes);
                Assert.Same(note, form.NoteIcon);
                Assert.Same(engine.DisplayPages[1], note.Page);
                Assert.Same(control, form.Parent);
                Rectangle field = control.CalculatePageBoundsOnScreen(notes);
                // The form opens 4 pixels right of the field's on-screen bounds, level with the
                // field's top.
                Assert.Equal(new Point(field.Right + 4, field.Top), form.Location);
                Assert.Equal("Check the total", form.m_tbContent.Text);
                // Yellow shows as index 1 in the category box. The steps below pin index 2 to Red
                // and index 0 to Green.
                Assert.Equal(1, form.m_cbxCategory.SelectedIndex);
                Label information = (Label)Private(form, "m_lblInformation");
                // The information line starts with the author name in quotes followed by two
                // spaces.
                Assert.StartsWith("\"ann\"  Took note on: ", information.Text);

                // Typing in the form changes the note; the category box sets its category.
                form.m_tbContent.Text = "Total checked";
                Assert.Equal("Total checked", note.Content);
                form.m_cbxCategory.SelectedIndex = 2;
                Assert.Equal(QuickNoteData.Categories.Red, note.Category);
                // Setting the category on the note updates the box as well, so the binding runs in
                // both directions.
                note.Category = QuickNoteData.Categories.Green;
                Assert.Equal(0, form.m_cbxCategory.SelectedIndex);

                // Alt and an arrow key move the form one grid step.
                Point before = form.Location;
                // The handler is called directly with a KeyEventArgs, so no real key press or
                // focus is needed. The move equals note.GridPoint.X horizontally, with Y
                // unchanged.
                Call(form, "m_tbContent_KeyDown", form.m_tbContent, new KeyEventArgs(Keys.Alt | Keys.Right));
                Assert.Equal(new Point(before.X + note.GridPoint.X, before.Y), form.Location);

                // Dragging the form by its title bar moves it as far as the mouse went.
                Panel titleBar = (Panel)Private(form, "m_plMouse");
                // The real system cursor is moved by (30, 10) between MouseDown and MouseMove, and
                // the event coordinates move by the same amount, from (5, 5) to (35, 15).
                Point start = Cursor.Position;
                Call(form, "QuickNoteForm_MouseDown", titleBar, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Cursor.Position = new Point(start.X + 30, start.Y + 10);
                Call(form, "QuickNoteForm_MouseMove", titleBar, new MouseEventArgs(MouseButtons.Left, 0, 35, 15, 0));
                Call(form, "QuickNoteForm_MouseUp", titleBar, new MouseEventArgs(MouseButtons.Left, 1, 35, 15, 0));
                Assert.Equal(new Point(before.X + note.GridPoint.X + 30, before.Y + 10), form.Location);
                Assert.Equal(form.Location, note.DesiredPosition);
                Assert.False(note.Clicked);
                // before now holds only the drag offset. The reopened form's expected location
                // adds GridPoint.X on top of it to account for the earlier Alt+Right step.
                before = new Point(before.X + 30, before.Y + 10);

                // The form goes with its page and comes back with it, still open.
                control.NavigatePageNumber(1);
                Assert.Empty(control.QuickNoteForms);
                // Leaving the page disposes the form. The form that appears on return is a new
                // instance rebuilt from the note, with the same text and location.
                Assert.True(form.IsDisposed);
                control.NavigatePageNumber(2);
                QuickNoteForm again = control.QuickNoteForms.Single();
                Assert.Equal("Total checked", again.m_tbContent.Text);
                Assert.Equal(new Point(before.X + note.GridPoint.X, before.Y), again.Location);

                // Closing the form closes the note: it stays on its page, without a form.
                ((Button)Private(again, "m_btClose")).PerformClick();
                // The note stays registered for the field, but FormOpen is false, so going back to
                // page 2 opens no form for it.
                Assert.False(note.FormOpen);
                control.NavigatePageNumber(1);
                control.NavigatePageNumber(2);
                Assert.Empty(control.QuickNoteForms);
                Assert.Same(note, engine.GetQuickNoteByField(notes));
            }
        }

        /// <summary>
        /// Opens the choice list of a field, picks values with the mouse and with keys, then checks
        /// a field without choices and a date field's calendar.
        /// </summary>
        [Fact]
        public void ComboListShowsTheFieldsChoicesAndAPickSetsItsValue()
        {
            ReportEngine engine = Load("ListForm.xml", "ListForm");
            // The handler runs when the list is filled and appends a choice after those from the
            // form file, which is why the list ends with Unknown.
            engine.OnPopulateComboBoxListValues += (command, values) => values.Add("Unknown");
            using (Form host = new Form { Width = 700, Height = 500 })
            {
                ReportEngineControl control = ShowControl(host, engine);
                BaseFieldCommand condition = engine.GetFields("Condition").Single();
                control.SetCurrentField(condition);

                Assert.True(Key(control, Keys.F4));
                EditComboListControl list = control.ComboList;
                Assert.NotNull(list);
                Assert.Equal(new object[] { "Good", "Average", "Fair", "Unknown" }, list.ListBox.Items.Cast<object>().ToArray());
                Rectangle field = control.CalculatePageBoundsOnScreen(condition);
                // The list opens at the field's bottom-left corner in screen coordinates.
                Assert.Equal(new Point(field.Left, field.Bottom), list.Location);

                // A pick in the list sets the field's value and closes the list.
                list.ListBox.SelectedIndex = 2;
                Assert.Equal("Fair", engine.GetFieldText("Condition"));
                Assert.Null(control.ComboList);

                // Opened again, the list stands on the value; arrows move, Enter takes, Escape drops.
                Assert.True(Key(control, Keys.Alt | Keys.Down));
                Assert.Equal(2, control.ComboList.ListBox.SelectedIndex);
                Assert.True(Key(control, Keys.Up));
                Assert.Equal("Fair", engine.GetFieldText("Condition"));
                Assert.True(Key(control, Keys.Enter));
                Assert.Equal("Average", engine.GetFieldText("Condition"));
                Assert.Null(control.ComboList);
                Assert.True(Key(control, Keys.F4));
                // End moves the selection to the last item, but Escape discards it, so the value
                // stays Average.
                Assert.True(Key(control, Keys.End));
                Assert.True(Key(control, Keys.Escape));
                Assert.Equal("Average", engine.GetFieldText("Condition"));
                Assert.Null(control.ComboList);

                // A field without choices has no list.
                control.SetCurrentField(engine.GetFields("Remarks").Single());
                // F4 returns false here, so the key is reported as not handled and no list is
                // made.
                Assert.False(Key(control, Keys.F4));
                Assert.Null(control.ComboList);

                // A date field drops down a calendar; the day picked becomes its value.
                control.SetCurrentField(engine.GetFields("Inspected").Single());
                Assert.True(Key(control, Keys.F4));
                MonthCalendar calendar = (MonthCalendar)Private(control.ComboList, "m_Calendar");
                Assert.True(calendar.Visible);
                Assert.False(control.ComboList.ListBox.Visible);
                DateTime day = new DateTime(2024, 5, 17);
                // OnDateSelected is invoked by reflection, as a click on a day would raise it. The
                // field receives the day's short date string in the current culture, and the list
                // closes.
                Call(calendar, "OnDateSelected", new DateRangeEventArgs(day, day));
                Assert.Equal(day.ToShortDateString(), engine.GetFieldText("Inspected"));
                Assert.Null(control.ComboList);
                // Picking a date leaves the Condition field untouched.
                Assert.Equal("Average", engine.GetFieldText("Condition"));
            }
        }
    }
}
