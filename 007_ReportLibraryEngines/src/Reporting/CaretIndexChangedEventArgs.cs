using System;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// Represents the event data for the
    /// <see cref="ReportEngine.CaretIndexChanged"/> event.
    /// </summary>
    public class CaretIndexChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the edit field what had its index changed.
        /// </summary>
        public Engines.Reporting.Commands.BaseFieldCommand Field { get; private set; }

        /// <summary>
        /// Gets the new caret index position in the edit field.
        /// </summary>
        public int NewCaretIndex { get; private set; }

        /// <summary>
        /// The field is not checked for null, and once set, neither value can be changed from
        /// outside this class.
        /// </summary>
        public CaretIndexChangedEventArgs(Engines.Reporting.Commands.BaseFieldCommand field, int newCaretIndex)
        {
            Field = field;
            NewCaretIndex = newCaretIndex;
        }
    }
}
