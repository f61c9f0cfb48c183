/*
 * Contract for a combo box view with the same four events as the color combo box, plus an enabled
 * flag, selection by index or item, and text.
 */
using System;
using System.Windows.Forms;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IComboBoxControlViewProvider
    {
        event Action DropDownAction;

        event Action<KeyEventArgs> KeyDownAction;

        event Action LeaveAction;

        event Action SelectedIndexChangedAction;

        bool Enabled { get; set; }

        /// <summary>
        /// Getter only; callers add or remove items through the returned WinForms collection.
        /// </summary>
        ComboBox.ObjectCollection Items { get; }

        int SelectedIndex { get; set; }

        object SelectedItem { get; set; }

        string Text { get; set; }
    }
}
