/*
 * Contract for a glass button view exposing only a parameterless click event.
 */
using System;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IGlassButtonControlViewProvider
    {
        event Action ClickAction;
    }
}
