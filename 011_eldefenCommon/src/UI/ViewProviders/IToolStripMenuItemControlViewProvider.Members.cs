/*
 * Adds menu item members to the partial interface: a click event plus enabled and visible flags.
 */
using System;

namespace eldefen.Common.UI.ViewProviders
{
    public partial interface IToolStripMenuItemControlViewProvider
    {
        event Action ClickAction;

        bool Enabled { get; set; }

        bool Visible { get; set; }
    }
}
