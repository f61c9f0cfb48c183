using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common.Library;
using eldefen.Common.Win32;
using ReportLibrary.Engines.Rendering.Layout;


namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// Caret and selection state for the selected field. Every public change repaints the owning
    /// control.
    /// </summary>
    public sealed class CurrentField
    {
        private readonly ReportEngineControl control;
        private BaseFieldCommand fieldCommand;

        /// <summary>
        /// Set to -1 by Select, which means no anchor is in place.
        /// </summary>
        private int anchor;
        private int caretIndex;
        private int selectionStart;
        private int selectionLength;

        // used for caret:
        private RectangleF caretRect;

        // backing delegate for the Selection event
        private EventHandler<FieldSelectionEventArgs> fieldSelection;
        public event EventHandler<FieldSelectionEventArgs> Selection
        {
            add{ fieldSelection += value; }
            remove{ fieldSelection -= value; }
        }

        /// <summary>
        /// Requires `ReportEngineControl` since mutations to
        /// state will then call control's `Invalidate` method.
        /// </summary>
        /// <param name="control"></param>
        public CurrentField(ReportEngineControl control)
        {
            this.control = control;
        }

        /// <summary>
        /// Field associated with currently selected point.
        /// 
        /// `Null` if no field selected (i.e., empty point, separation between pages)
        /// </summary>
        public BaseFieldCommand FieldCommand
        {
            get { return fieldCommand; }
            private set { fieldCommand = value; }
        }
        /// <summary>
        /// The index position within the text value where the select/selection
        /// started. That is, the user mouse down or typed at points
        /// where `Anchor` will be the new `Anchor`.
        /// 
        /// Anchor is handled by Win32 Edit Controls, which our
        /// implementation borrows ideas from.
        /// </summary>
        public int Anchor
        {
            get { return anchor; }
            internal set 
            { 
                anchor = value;
                // Repaints at once, so setting the anchor is enough to show it.
                control.Invalidate();
            }
        }
        /// <summary>
        /// The current position of the caret, at time of `Set`.
        /// 
        /// Caret is handled by Win32 Edit Controls, which our
        /// implementation borrows ideas from.
        /// </summary>
        public int CaretIndex
        {
            get { return caretIndex; }
            private set { caretIndex = value; }
        }
        /// <summary>
        /// Where, as zero-based index into the field value, does
        /// the viewer's selection operation start? (i.e., `selectionStart`).
        /// 
        /// No text is selected when `selectionLength == 0`.
        /// </summary>
        public int SelectionStart
        {
            get { return selectionStart; }
            private set { selectionStart = value; }
        }

        public int SelectionLength
        {
            get { return selectionLength; }
            private set { selectionLength = value; }
        }

        internal enum CaretDirection
        {
            Left,
            Right, 
            Up, 
            Down
        }

        internal RectangleF CaretRect
        {
            get { return caretRect; }
            private set { caretRect = value; }
        }

        /// <summary>
        /// Selection, or just moving the `Caret` around?
        /// </summary>
        public void Set(BaseFieldCommand fieldCommand)
        {
            this.Set(fieldCommand, null);
        }

        public void Set(BaseFieldCommand fieldCommand, EngineNavigation navigation)
        {
            this.SetFromReportLibrary(fieldCommand);

            var ea = new FieldSelectionEventArgs(this.FieldCommand, navigation);

            this.OnSelection(ea);
        }

        /// <summary>
        /// Clears the selection. Select(0, 0) adds zero to the caret, so the caret stays at the
        /// index given here.
        /// </summary>
        public void MoveCaret(int caretIndex)
        {
            this.CaretIndex = caretIndex;
            this.Select(0, 0);
            control.Invalidate();
        }

        public void Select(int selectionStart, int selectionLength)
        {
            // Adds to the current caret rather than replacing it, e.g. a caret at 3 with Select(2,
            // 4) gives a caret at 5.
            this.caretIndex = this.CaretIndex + selectionStart;

            this.SelectionStart = selectionStart;
            this.SelectionLength = selectionLength;

            anchor = -1;

            control.Invalidate();
        }

        public void Select(int selectionStart, int selectionLength, int caretIndex)
        {
            Select(selectionStart, selectionLength);
            // Overwrites the caret that Select just moved, so the caret passed in is the one kept.
            this.CaretIndex = caretIndex;

            control.Invalidate();
        }


        /// <summary>
        ///Called from `ReportEngineControl` only. This method will `SelectAll()`,
        ///scroll to position caret at end of value (unless field is Empty, then
        ///position caret at first char).
        /// </summary>
        internal void SetFromReportLibrary(BaseFieldCommand fieldCommand)
        {
            this.FieldCommand = fieldCommand;

            // A null, empty or protected field gets an empty selection at index 0. Any other
            // field has its whole value selected.
            if (this.FieldCommand == null || this.FieldCommand.IsNull || this.FieldCommand.IsProtected)
            {
                this.CaretIndex = 0;
                this.Select(0, 0);
                return;
            }

            int textLength =
                fieldCommand.FieldValueLength;

            // this.FieldCommand == null for empty space between pages:
            this.CaretIndex = textLength;

            // causes inefficient paint (erase and repaint)
            this.Select(0, textLength);
        }

        /// <summary>
        /// In Minor Detail View, field and document view show view
        /// Document View only and navigate by double click.
        /// </summary>
        private void OnSelection(FieldSelectionEventArgs e)
        {
            if (this.fieldSelection != null)
            {
                this.fieldSelection(this, e);
            }
        }

        internal void Reset()
        {
            this.FieldCommand = null;
            this.CaretIndex = 0;
            this.Select(0, 0);
        }
    }
}
