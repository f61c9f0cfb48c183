/*
 * Drives ReportEngineControl's non-public mouse and keyboard overrides through reflection against
 * TwoPageForm. The tests check caret position, selection, field values, check box toggling, field
 * selection and read-only mode. Each test gets a new instance whose constructor loads the form,
 * docks a control in a shown 700×500 form and hands it the pages; Dispose disposes the form. Raise
 * invokes a handler by name, Type and Key build key events on top of it, and Click sends press,
 * release and click (or double click) at a field's left or right edge. Caret and selection are
 * read from CurrentFieldState, and text from the engine.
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
using Xunit;

namespace eldefen.Tests
{
    /// <summary>Keys and clicks given to ReportEngineControl go through its KeyboardHandler and MouseHandler.</summary>
    public class InputTests : IDisposable
    {
        static readonly string FormFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(InputTests).Assembly.CodeBase).LocalPath), "Data", "TwoPageForm.xml");

        readonly ReportEngine m_Engine = new ReportEngine();
        readonly Form m_Form = new Form { Width = 700, Height = 500 };
        /// <summary>
        /// Assigned in the constructor because the control needs the loaded engine.
        /// </summary>
        readonly ReportEngineControl m_Control;

        public InputTests()
        {
            Assert.True(m_Engine.LoadForm(FormFile, "TwoPageForm", "Two Page Test Form", "1"));
            m_Control = new ReportEngineControl { Dock = DockStyle.Fill, ReportEngine = m_Engine };
            m_Form.Controls.Add(m_Control);
            m_Form.Show();
            m_Control.SetPages(m_Engine.DisplayPages);
        }

        public void Dispose()
        {
            m_Form.Dispose();
        }

        /// <summary>
        /// Looks up a non-public instance method by name; a wrong name yields a null MethodInfo and
        /// a NullReferenceException on Invoke.
        /// </summary>
        void Raise(string a_strMethod, EventArgs e)
        {
            typeof(ReportEngineControl).GetMethod(a_strMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(m_Control, new object[] { e });
        }

        void Type(string a_strText)
        {
            // Each character is one KeyPress, so "\b" sends a backspace.
            foreach (char c in a_strText)
                Raise("OnKeyPress", new KeyPressEventArgs(c));
        }

        void Key(Keys a_Key)
        {
            Raise("OnKeyDown", new KeyEventArgs(a_Key));
        }

        BaseFieldCommand Field(string a_strName)
        {
            return m_Engine.GetFields(a_strName).Single();
        }

        /// <summary>A press (with this click count), release and click at a point of the field.</summary>
        void Click(BaseFieldCommand a_Field, bool a_bAtRight, int a_nClicks = 1)
        {
            Rectangle r = m_Control.CalculatePageBoundsOnScreen(a_Field);
            // The point is 2 pixels in from the right edge, or 1 pixel in from the left edge, at
            // the vertical middle; the click count travels in the event args.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, a_nClicks, a_bAtRight ? r.Right - 2 : r.Left + 1, r.Top + r.Height / 2, 0);
            Raise("OnMouseDown", e);
            Raise("OnMouseUp", e);
            // Two clicks end with OnMouseDoubleClick in place of OnMouseClick.
            Raise(a_nClicks == 2 ? "OnMouseDoubleClick" : "OnMouseClick", e);
        }

        [Fact]
        public void TypingEditsTheFieldAtTheCaret()
        {
            BaseFieldCommand price = Field("Price");
            Click(price, false);
            Assert.Same(price, m_Control.CurrentFieldState.FieldCommand);

            Type("1234");
            Assert.Equal(4, m_Control.CurrentFieldState.CaretIndex);
            // Trace: "1234" leaves the caret at 4; two Lefts bring it to 2; "x" gives "12x34" with
            // the caret at 3.
            Key(Keys.Left);
            Key(Keys.Left);
            Type("x");
            Assert.Equal("12x34", m_Engine.GetFieldText("Price"));
            Assert.Equal(3, m_Control.CurrentFieldState.CaretIndex);

            // Backspace removes the 'x' (caret 2), then Delete removes the '3' after the caret,
            // giving "124".
            Type("\b");
            Key(Keys.Delete);
            Assert.Equal("124", m_Engine.GetFieldText("Price"));

            // Shift+End selects from the caret to the end; a typed character replaces the selection.
            Key(Keys.Home);
            // Trace: Home sets the caret to 0 and Right to 1; Shift+End on "124" selects from 1 to
            // 3 (start 1, length 2); "9" replaces "24", giving "19".
            Key(Keys.Right);
            Key(Keys.End | Keys.Shift);
            Assert.Equal(1, m_Control.CurrentFieldState.SelectionStart);
            Assert.Equal(2, m_Control.CurrentFieldState.SelectionLength);
            Type("9");
            Assert.Equal("19", m_Engine.GetFieldText("Price"));

            // Tab goes on to the next field, and the caret with it.
            Key(Keys.Tab);
            Assert.Same(Field("Quantity"), m_Control.CurrentField);
            Assert.Same(Field("Quantity"), m_Control.CurrentFieldState.FieldCommand);
            Type("3");
            Assert.Equal("3", m_Engine.GetFieldText("Quantity"));
        }

        [Fact]
        public void ClicksPlaceTheCaretAndSelectAWordOrTheWholeValue()
        {
            // Notes is on page 2.
            m_Control.NavigatePageNumber(2);
            BaseFieldCommand notes = Field("Notes");
            m_Engine.SetFieldText("Notes", "alpha beta");
            // The state object is read once; later asserts show the same object is updated by each
            // click.
            CurrentField caret = m_Control.CurrentFieldState;

            // A click past the text puts the caret at its end, 10, the length of "alpha beta"; a
            // click at the left edge puts it at 0.
            Click(notes, true);
            Assert.Equal(10, caret.CaretIndex);
            Click(notes, false);
            Assert.Equal(0, caret.CaretIndex);

            // A double click past the text selects its last word ...
            Click(notes, true);
            Click(notes, true, 2);
            // "beta" starts at index 6 and is 4 characters long.
            Assert.Equal(6, caret.SelectionStart);
            Assert.Equal(4, caret.SelectionLength);

            // ... and a third press right after it selects the whole value.
            Click(notes, false);
            Assert.Equal(0, caret.SelectionStart);
            Assert.Equal(10, caret.SelectionLength);

            // Dragging from the start of the text to past its end selects it all, and the click
            // that ends the drag keeps it.
            Rectangle r = m_Control.CalculatePageBoundsOnScreen(notes);
            // Trace: the press at the start selects nothing; a move 30 pixels past the field
            // selects all 10 characters; moving back to r.Right - 2, still past the text, keeps
            // all 10; typing "x" then replaces the whole value.
            MouseEventArgs down = new MouseEventArgs(MouseButtons.Left, 1, r.Left + 1, r.Top + 3, 0);
            MouseEventArgs up = new MouseEventArgs(MouseButtons.Left, 1, r.Right - 2, r.Top + 3, 0);
            Raise("OnMouseDown", down);
            Assert.Equal(0, caret.SelectionLength);
            Raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, r.Right + 30, r.Top + 3, 0));
            Assert.Equal(10, caret.SelectionLength);
            Raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, r.Right - 2, r.Top + 3, 0));
            Raise("OnMouseUp", up);
            Raise("OnMouseClick", up);
            Assert.Equal(0, caret.SelectionStart);
            Assert.Equal(10, caret.SelectionLength);
            Type("x");
            Assert.Equal("x", m_Engine.GetFieldText("Notes"));
        }

        [Fact]
        public void ClickingACheckBoxTogglesItAndTheSpaceBarTogglesItBack()
        {
            BaseFieldCommand taxable = Field("Taxable");
            // The unchecked value is read from the field rather than assumed.
            string unchecked_ = taxable.GetFieldDataValueAsString(false);

            Click(taxable, false);
            Assert.Same(taxable, m_Control.CurrentField);
            Assert.Equal("X", taxable.GetFieldDataValueAsString(false));

            Type(" ");
            Assert.Equal(unchecked_, taxable.GetFieldDataValueAsString(false));

            // A release over another field than the one pressed does not toggle.
            Rectangle r = m_Control.CalculatePageBoundsOnScreen(taxable);
            Rectangle price = m_Control.CalculatePageBoundsOnScreen(Field("Price"));
            // The press is in Taxable and the release over Price.
            Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.Left + 2, r.Top + 2, 0));
            Raise("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, price.Left + 2, price.Top + 2, 0));
            Assert.Equal(unchecked_, taxable.GetFieldDataValueAsString(false));
        }

        [Fact]
        public void AClickSelectsTheFieldAloneAndReadOnlyTakesNoInput()
        {
            Click(Field("Price"), false);
            // Only the last clicked field is selected.
            Assert.Equal(new[] { Field("Price") }, m_Control.SelectedFields);
            Click(Field("Quantity"), false);
            Assert.Equal(new[] { Field("Quantity") }, m_Control.SelectedFields);

            // In read-only mode the click on Taxable neither selects nor toggles it, and typing "
            // 5" changes nothing: Quantity stays selected and empty, and Taxable's value read with
            // the true flag stays null.
            m_Control.ReadOnly = true;
            Click(Field("Taxable"), false);
            Type(" 5");
            Assert.Equal(new[] { Field("Quantity") }, m_Control.SelectedFields);
            Assert.Equal("", m_Engine.GetFieldText("Quantity"));
            Assert.Null(Field("Taxable").GetFieldDataValueAsString(true));
        }

        [Fact]
        public void TabbingIntoAFieldWithAValueSelectsItAllSoTypingReplacesIt()
        {
            // Quantity already holds "12"; tabbing from Price selects both characters, so "9"
            // replaces them rather than giving "129" or "912".
            m_Engine.SetFieldText("Quantity", "12");
            Click(Field("Price"), false);

            Key(Keys.Tab);
            Assert.Equal(2, m_Control.CurrentFieldState.SelectionLength);
            Type("9");
            Assert.Equal("9", m_Engine.GetFieldText("Quantity"));
        }
    }
}
