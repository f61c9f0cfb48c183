/*
 * Contract for a check box view: its checked state and a parameterless change event.
 */
using System;

namespace eldefen.Common.UI.ViewProviders
{
    public interface ICheckBoxControlViewProvider
    {
        event Action CheckedChangedAction;

        bool Checked { get; set; }
    }
}
