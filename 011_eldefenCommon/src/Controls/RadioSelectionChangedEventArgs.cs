using System;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Raised by RadioButtonPanel when another of its radio buttons is checked.
    /// </summary>
    public class RadioSelectionChangedEventArgs : EventArgs
    {
        public RadioSelectionChangedEventArgs(int oldIndex, int newIndex)
        {
            this.OldIndex = oldIndex;
            this.NewIndex = newIndex;
        }

        public int OldIndex { get; private set; }

        public int NewIndex { get; private set; }
    }
}
