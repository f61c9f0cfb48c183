/*
 * Contract for a color combo box: a settable color list, the selected color and an enabled flag,
 * plus four events, of which only the key event passes arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IColorComboBoxControlViewProvider
    {
        event Action DropDownAction;

        event Action<KeyEventArgs> KeyDownAction;

        event Action LeaveAction;

        event Action SelectedIndexChangedAction;

        Color[] Colors { get; set; }

        bool Enabled { get; set; }

        Color SelectedColor { get; set; }
    }
}
