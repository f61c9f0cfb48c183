/*
 * Routes each mouse event on a report command to one callback chosen by command type, mouse action
 * and click count. The constructor fills a dictionary keyed by MouseActionKey.
 * HandleMouseActionForCommand then looks up the command's runtime type and, failing that, each
 * base type in turn, and runs only the first callback it finds. Field clicks update the control's
 * SelectionContext. Check boxes and radio buttons toggle on a left press and release over the same
 * box. Edit fields place the caret or select a word, all text or a dragged range through
 * CurrentFieldState. Move callbacks set the cursor on the event's Parent control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Input
{
    /// <summary>
    /// This checks the current mouse action and the field command and executes the proper callbacks.
    /// This way you can attach a mouse move or mouse down on a TextCommand and most commands will trigger.
    /// This also allows us to mimic the desktop's flow of enter in and out.
    /// </summary>
    internal class MouseHandler
    {
        /// <summary>
        /// Holds at most one callback per key: the collection initializer adds entries one by one,
        /// so a duplicate key throws ArgumentException when the handler is built.
        /// </summary>
        private readonly Dictionary<MouseActionKey, Action<MouseParams>> mouseActions;
        /// <summary>
        /// Supplies the selection context, the mouse press state, the caret state and caret hit
        /// testing that the callbacks read and update.
        /// </summary>
        private ReportEngineControl reportControl;

        public MouseHandler(ReportEngineControl reportControl)
        {
            this.reportControl = reportControl;
            // Lookup matches exact types, so a derived command with no entry of its own uses its
            // nearest base type's entry. A key only matches an event whose type, action and click
            // count all equal what ForAction or ForClick produced here; any other combination
            // finds no callback and the event is dropped.
            mouseActions = new Dictionary<MouseActionKey, Action<MouseParams>>
            {
                { MouseActionKey.ForAction<BaseCommand>(MouseAction.Move), BaseCommand_MouseMove },
                { MouseActionKey.ForAction<BaseFieldCommand>(MouseAction.ButtonUp), BaseFieldCommand_MouseUp },
                { MouseActionKey.ForClick<BaseFieldCommand>(MouseClickCount.Single), BaseFieldCommand_MouseClick },
                { MouseActionKey.ForClick<BaseFieldCommand>(MouseClickCount.Double), BaseFieldCommand_MouseDoubleClick },
                { MouseActionKey.ForAction<BaseFieldCommand>(MouseAction.Enter), BaseFieldCommand_MouseEnter },
                { MouseActionKey.ForAction<BaseFieldCommand>(MouseAction.Hover), BaseFieldCommand_MouseHover },
                { MouseActionKey.ForAction<BaseFieldCommand>(MouseAction.Leave), BaseFieldCommand_MouseLeave },
                { MouseActionKey.ForAction<CheckBoxRadioButtonBaseCommand>(MouseAction.ButtonDown), CheckBoxRadioButtonBaseCommand_MouseDown },
                { MouseActionKey.ForAction<CheckBoxRadioButtonBaseCommand>(MouseAction.ButtonUp), CheckBoxRadioButtonBaseCommand_MouseUp },
                { MouseActionKey.ForAction<CheckBoxRadioButtonBaseCommand>(MouseAction.Move), CheckBoxRadioButtonBaseCommand_MouseMove },
                { MouseActionKey.ForAction<ButtonCommand>(MouseAction.Move), ButtonCommand_MouseMove },
                { MouseActionKey.ForAction<ButtonCommand>(MouseAction.Enter), ButtonCommand_MouseEnter },
                { MouseActionKey.ForAction<ButtonCommand>(MouseAction.Leave), ButtonCommand_MouseLeave },
                { MouseActionKey.ForAction<ButtonCommand>(MouseAction.ButtonDown), ButtonCommand_MouseDown },
                { MouseActionKey.ForAction<ButtonCommand>(MouseAction.ButtonUp), ButtonCommand_MouseUp },
                { MouseActionKey.ForAction<ComboBoxButtonCommand>(MouseAction.ButtonDown), ComboBoxButtonCommand_MouseDown },
                { MouseActionKey.ForClick<EditCommand>(MouseClickCount.Single), EditCommand_MouseClick },
                { MouseActionKey.ForClick<EditCommand>(MouseClickCount.Double), EditCommand_MouseDoubleClick },
                { MouseActionKey.ForClick<EditCommand>(MouseClickCount.Triple), EditCommand_MouseTripleClick },
                { MouseActionKey.ForAction<EditCommand>(MouseAction.Move), EditCommand_MouseMove },
                { MouseActionKey.ForAction<ImageCommand>(MouseAction.ButtonDown), ImageCommand_MouseDown },
                { MouseActionKey.ForAction<ImageCommand>(MouseAction.Move), ImageCommand_MouseMove },
                { MouseActionKey.ForClick<TextCommand>(MouseClickCount.Single), TextCommand_MouseClick },
                { MouseActionKey.ForAction<TextCommand>(MouseAction.Move), TextCommand_MouseMove },
            };
        }


        /// <summary>
        /// Handles the specific MouseAction for the specified command.
        /// </summary>
        public void HandleMouseActionForCommand(MouseParams mouseParams)
        {
            // An event over no command runs nothing.
            if (mouseParams.Command == null)
                return;

            // The command's own type first, then its base types: a callback for a base command
            // serves every command derived from it that has none of its own.
            for (Type type = mouseParams.Command.GetType(); type != null; type = type.BaseType)
            {
                // Tried once per type, from the most derived type up to object, whose BaseType is
                // null and ends the loop with no callback run.
                Action<MouseParams> callback;
                if (mouseActions.TryGetValue(new MouseActionKey(type, mouseParams.Action, mouseParams.ClickCount), out callback))
                {
                    // The return after the first match keeps a base-type callback from also
                    // running. For example, a TextCommand move runs TextCommand_MouseMove and
                    // never BaseCommand_MouseMove.
                    callback(mouseParams);
                    return;
                }
            }
        }

        /// <summary>
        /// Fires whenever a command gets a mouse move event.
        /// </summary>
        private void BaseCommand_MouseMove(MouseParams mouseParams)
        {
            // Commands whose own type has a move callback do not get this reset, because only one
            // callback runs per event.
            mouseParams.Parent.Cursor = Cursors.Default;
        }

        private void BaseFieldCommand_MouseUp(MouseParams mouseParams)
        {
        }

        /// <summary>
        /// Control is tested before Shift, so a Ctrl+Shift click inverts the field instead of
        /// extending the range. EditCommand_MouseClick calls this method first, so edit fields
        /// follow the same rules.
        /// </summary>
        private void BaseFieldCommand_MouseClick(MouseParams mouseParams)
        {
            // Control-click adds or removes a field, shift-click selects up to it from the anchor,
            // a plain click selects the field alone and anchors there.
            var field = (BaseFieldCommand)mouseParams.Command;
            var selection = reportControl.SelectionContext;
            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                selection.SetSelected(field, FieldSelectionContext.SelectAction.InvertSelection);
            }
            else if ((Control.ModifierKeys & Keys.Shift) != 0)
            {
                selection.SelectTo(field);
            }
            else
            {
                // Clearing comes before anchoring, so the clicked field ends up the only selected
                // field and later shift-clicks extend from it.
                selection.Clear();
                selection.SetAnchor(field);
                selection.SetSelected(field, FieldSelectionContext.SelectAction.Select);
            }
        }

        private void BaseFieldCommand_MouseDoubleClick(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseEnter(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseHover(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseLeave(MouseParams mouseParams)
        {
        }

        /// <summary>
        /// Only a left press sets the flag; a right or middle press clears it, so the release that
        /// follows does not toggle the box.
        /// </summary>
        private void CheckBoxRadioButtonBaseCommand_MouseDown(MouseParams mouseParams)
        {
            ((CheckBoxRadioButtonBaseCommand)mouseParams.Command).MouseWasDown = mouseParams.MouseButtons == MouseButtons.Left;
        }

        private void CheckBoxRadioButtonBaseCommand_MouseUp(MouseParams mouseParams)
        {
            // A press and release on the same box toggles it.
            var field = (CheckBoxRadioButtonBaseCommand)mouseParams.Command;
            // Two conditions must hold: this box's own press flag is set, and the control recorded
            // the press on this same box. The flag is cleared after toggling, so a second release
            // without a new press does nothing. OnFieldEdited then reports the change.
            if (field.MouseWasDown && reportControl.MouseState.MouseDownFieldCommand == field)
            {
                field.ToggleCheck(null, false);
                field.MouseWasDown = false;
                reportControl.OnFieldEdited(field);
            }
        }

        private void CheckBoxRadioButtonBaseCommand_MouseMove(MouseParams mouseParams)
        {
            // The hand cursor replaces the default one because this callback runs instead of
            // BaseCommand_MouseMove.
            mouseParams.Parent.Cursor = Cursors.Hand;
        }

        private void ButtonCommand_MouseMove(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseEnter(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseLeave(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseDown(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseUp(MouseParams mouseParams)
        {
        } 

        private void ComboBoxButtonCommand_MouseDown(MouseParams mouseParams)
        {
        }

        private void EditCommand_MouseClick(MouseParams mouseParams)
        {
            // Selection changes first. The caret is moved only if the caret state already belongs
            // to this field; otherwise only the selection changes.
            BaseFieldCommand_MouseClick(mouseParams);
            var field = (EditCommand)mouseParams.Command;
            var caret = reportControl.CurrentFieldState;
            if (caret.FieldCommand != field)
                return;

            // The click that ends a drag keeps the text the drag selected.
            Point down = reportControl.MouseState.MouseDownPoint;
            // The release point is turned from screen coordinates into the Parent's client
            // coordinates, so it can be compared with the stored press point.
            Point up = mouseParams.Parent.PointToClient(mouseParams.MousePositionOnScreen);
            if (Math.Abs(up.X - down.X) >= ReportEngineControl.PIXEL_MOUSE_MOVE_MARGIN
                || Math.Abs(up.Y - down.Y) >= ReportEngineControl.PIXEL_MOUSE_MOVE_MARGIN)
                return;
            caret.MoveCaret(reportControl.CaretIndexAt(field, mouseParams.MousePositionInInches));
            // Setting the anchor to the new caret index lets a following drag in
            // EditCommand_MouseMove select from here; a negative anchor there blocks drag
            // selection.
            caret.Anchor = caret.CaretIndex;
        }

        private void EditCommand_MouseDoubleClick(MouseParams mouseParams)
        {
            // Selects the word (run of non-blank characters) at the caret.
            var field = (EditCommand)mouseParams.Command;
            var caret = reportControl.CurrentFieldState;
            if (caret.FieldCommand != field)
                return;
            // A null value is treated as empty text, so the scans below see a length of 0 and
            // select nothing.
            string text = field.GetFieldDataValueAsString(false) ?? string.Empty;
            // The hit index is capped at the text length so the scans never read past the end.
            // Trace on "ab cd": a click at index 4 scans back to 3 (stopping at the space) and
            // forward to 5, giving Select(3, 2, 5), which is "cd". A click at index 2 (the space)
            // scans back to 0 and stays at 2, which selects "ab".
            int start = Math.Min(reportControl.CaretIndexAt(field, mouseParams.MousePositionInInches), text.Length);
            int end = start;
            while (start > 0 && !char.IsWhiteSpace(text[start - 1]))
                start--;
            while (end < text.Length && !char.IsWhiteSpace(text[end]))
                end++;
            caret.Select(start, end - start, end);
        }

        private void EditCommand_MouseTripleClick(MouseParams mouseParams)
        {
            // Selects the whole value, from 0 to its length, with the end index passed last; the
            // same caret ownership check applies.
            var field = (EditCommand)mouseParams.Command;
            var caret = reportControl.CurrentFieldState;
            if (caret.FieldCommand != field)
                return;
            int length = (field.GetFieldDataValueAsString(false) ?? string.Empty).Length;
            caret.Select(0, length, length);
        }

        private void EditCommand_MouseMove(MouseParams mouseParams)
        {
            // The I-beam is set before the checks, so it shows even when no drag selection takes
            // place.
            mouseParams.Parent.Cursor = Cursors.IBeam;

            // Dragging with the left button from the anchor selects the text up to the pointer.
            var field = (EditCommand)mouseParams.Command;
            var caret = reportControl.CurrentFieldState;
            // A drag selection needs all four conditions: the left button is held, the caret
            // belongs to this field, the press began on this field, and an anchor is set (0 or
            // more).
            if (mouseParams.MouseButtons != MouseButtons.Left || caret.FieldCommand != field
                || reportControl.MouseState.MouseDownFieldCommand != field || caret.Anchor < 0)
                return;
            int anchor = caret.Anchor;
            int index = reportControl.CaretIndexAt(field, mouseParams.MousePositionInInches);
            // The range starts at the lower of the anchor and the pointer index. For example,
            // anchor 5 and pointer 2 give Select(2, 3, 2); anchor 2 and pointer 5 give Select(2,
            // 3, 5).
            caret.Select(Math.Min(anchor, index), Math.Abs(index - anchor), index);
            // The anchor is written back after Select, so each later move still measures from the
            // point where the drag began.
            caret.Anchor = anchor;
        }

        private void ImageCommand_MouseDown(MouseParams mouseParams)
        {
        }

        private void ImageCommand_MouseMove(MouseParams mouseParams)
        {
        }

        private void TextCommand_MouseClick(MouseParams mouseParams)
        {
        }

        private void TextCommand_MouseMove(MouseParams mouseParams)
        {
        }
    }
}
