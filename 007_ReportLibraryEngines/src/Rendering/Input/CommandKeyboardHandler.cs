// CommandKeyboardHandler: the keys for one command type, acting on the control's current field
// at its caret: a typed character replaces the selected text, Backspace and Delete remove,
// the arrows, Home and End move the caret (with Shift they extend the selection), and the
// space bar toggles a check box.
using System;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Input
{
    internal class CommandKeyboardHandler
    {
        private readonly ReportEngineControl reportEngineControl;

        public CommandKeyboardHandler(ReportEngineControl reportEngineControl)
        {
            this.reportEngineControl = reportEngineControl;
        }

        public void HandleKeyboardActionForCommand(KeyboardParams kbParams)
        {
            // Only field commands take keys here; any other command returns at once and leaves the
            // event unhandled.
            var field = kbParams.Command as BaseFieldCommand;
            if (field == null)
                return;

            // The control keeps one shared caret. When keys arrive for a different field, the
            // caret is set to that field first, so every index and selection below refers to this
            // field's text.
            CurrentField caret = reportEngineControl.CurrentFieldState;
            if (caret.FieldCommand != field)
                caret.Set(field);

            if (kbParams.Action == KeyboardAction.KeyDown)
                HandleKeyDown(field, caret, kbParams.KeyEventArgs);
            else if (kbParams.Action == KeyboardAction.KeyPress)
                HandleKeyPress(field, caret, kbParams.KeyPressEventArgs);
        }

        private void HandleKeyPress(BaseFieldCommand field, CurrentField caret, KeyPressEventArgs e)
        {
            var checkBox = field as CheckBoxRadioButtonBaseCommand;
            if (checkBox != null)
            {
                // For check boxes and radio buttons, space toggles the box and Backspace clears
                // the value by passing null. Any printable character is stored as the value. Other
                // control characters return without marking the event handled.
                if (e.KeyChar == ' ')
                    checkBox.ToggleCheck(null, true);
                else if (e.KeyChar == '\b')
                    checkBox.SetFieldDataValueFromString(null, null, true);
                else if (!char.IsControl(e.KeyChar))
                    checkBox.SetFieldDataValueFromString(null, e.KeyChar.ToString(), true);
                else
                    return;
                e.Handled = true;
                reportEngineControl.OnFieldEdited(field);
                return;
            }

            // With nothing selected, Backspace selects the one character before the caret and
            // deletes it. For example, caret 3 in "abcd" selects index 2, leaving "abd" with the
            // caret at 2. At index 0 nothing changes, yet the key is still marked handled.
            if (e.KeyChar == '\b')
            {
                if (caret.SelectionLength > 0)
                    ReplaceText(field, caret, string.Empty);
                else if (caret.CaretIndex > 0)
                {
                    caret.Select(caret.CaretIndex - 1, 1, caret.CaretIndex);
                    ReplaceText(field, caret, string.Empty);
                }
            }
            else if (char.IsControl(e.KeyChar))
                return;
            else
                ReplaceText(field, caret, e.KeyChar.ToString());
            e.Handled = true;
        }

        private void HandleKeyDown(BaseFieldCommand field, CurrentField caret, KeyEventArgs e)
        {
            if (field is CheckBoxRadioButtonBaseCommand)
                return;

            int length = FieldText(field).Length;
            // A caret index past the end of the current text is treated as being at the end, so
            // the moves below stay within 0 to length.
            int index = Math.Min(caret.CaretIndex, length);
            int target;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    target = Math.Max(index - 1, 0);
                    break;
                case Keys.Right:
                    target = Math.Min(index + 1, length);
                    break;
                case Keys.Home:
                    target = 0;
                    break;
                case Keys.End:
                    target = length;
                    break;
                case Keys.Delete:
                    // Delete with no selection selects the one character after the caret. At the
                    // end of the text nothing is removed, but the key is still handled.
                    if (caret.SelectionLength == 0 && index < length)
                        caret.Select(index, 1, index);
                    if (caret.SelectionLength > 0)
                        ReplaceText(field, caret, string.Empty);
                    e.Handled = true;
                    return;
                // Any other key is left unhandled for the control to process.
                default:
                    return;
            }

            if (e.Shift)
            {
                // The end of the selection away from the caret stays where it is.
                int fixedEnd = caret.SelectionLength > 0 && caret.SelectionStart == index
                    ? caret.SelectionStart + caret.SelectionLength : caret.SelectionLength > 0 ? caret.SelectionStart : index;
                // For example, a selection of 2 to 5 with the caret at 5, then Shift+Right, gives
                // fixedEnd 2 and target 6, so Select(2, 4, 6) is called. With the caret at 2
                // instead, Shift+Left gives fixedEnd 5 and calls Select(1, 4, 1).
                caret.Select(Math.Min(fixedEnd, target), Math.Abs(target - fixedEnd), target);
            }
            else
                caret.MoveCaret(target);
            e.Handled = true;
        }

        /// <summary>Puts a_strText in place of the selected text (or at the caret) and moves the caret after it.</summary>
        private void ReplaceText(BaseFieldCommand field, CurrentField caret, string a_strText)
        {
            string text = FieldText(field);
            // The range starts at the selection, or at the caret when nothing is selected, and
            // both are limited to the text. The length is cut so that start plus length never
            // passes the end, which keeps both Substring calls in range. For example, with "abc"
            // and the caret at 5, start becomes 3 and length 0, so the new text is appended.
            int start = Math.Min(caret.SelectionLength > 0 ? caret.SelectionStart : caret.CaretIndex, text.Length);
            int length = Math.Min(caret.SelectionLength, text.Length - start);
            field.SetFieldDataValueFromString(null, text.Substring(0, start) + a_strText + text.Substring(start + length), true);
            // The caret lands just after the inserted text; for a deletion this is the start of
            // the removed range.
            caret.MoveCaret(start + a_strText.Length);
            reportEngineControl.OnFieldEdited(field);
        }

        private static string FieldText(BaseFieldCommand field)
        {
            // A null value reads as empty text, so lengths and Substring calls work on empty
            // fields.
            return field.GetFieldDataValueAsString(false) ?? string.Empty;
        }
    }
}
