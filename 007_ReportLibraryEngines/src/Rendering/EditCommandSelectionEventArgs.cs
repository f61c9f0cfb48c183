/*
 * Carries an edit command, a caret position and an optional selection to event handlers. All
 * values are fixed at construction.
 */
using System;
using System.Drawing.Text;

namespace ReportLibrary.Engines.Rendering
{
    public class EditCommandSelectionEventArgs : EventArgs
    {
        public ReportLibrary.Engines.Reporting.Commands.EditCommand EditCommand
        {
            get;
            private set;
        }

        public int CaretIndex
        {
            get;
            private set;
        }

        public int SelectionStart
        {
            get;
            private set;
        }

        public int SelectionLength
        {
            get;
            private set;
        }

        /// <summary>
        /// SelectionStart and SelectionLength keep their default of 0 with this constructor.
        /// </summary>
        public EditCommandSelectionEventArgs(ReportLibrary.Engines.Reporting.Commands.EditCommand command, int caretIndex)
        {
            this.EditCommand = command;
            this.CaretIndex = caretIndex;
        }

        public EditCommandSelectionEventArgs(ReportLibrary.Engines.Reporting.Commands.EditCommand command, int caretIndex, int selectionStart, int selectionLength)
        {
            this.EditCommand = command;
            this.CaretIndex = caretIndex;
            this.SelectionStart = selectionStart;
            this.SelectionLength = selectionLength;
        }
    }
}
