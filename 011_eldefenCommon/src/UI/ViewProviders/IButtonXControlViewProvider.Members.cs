/*
 * Adds members to the partial button view-provider interface: a click event carrying a click
 * action state provider, checked, enabled, image, geometry, text and visibility, a popup at given
 * coordinates, and sub-items.
 */
using System;

namespace eldefen.Common.UI.ViewProviders
{
    public partial interface IButtonXControlViewProvider
    {
        event Action<ActionStateProviders.IButtonXControlViewClickActionStateProvider> ClickAction;

        bool Checked { get; set; }

        bool Enabled { get; set; }

        System.Drawing.Image Image { get; set; }

        System.Drawing.Point Location { get; set; }

        void Popup(int x, int y);

        System.Drawing.Size Size { get; set; }

        /// <summary>
        /// Getter only, so callers change entries through the returned collection rather than
        /// replacing it.
        /// </summary>
        DevComponents.DotNetBar.SubItemsCollection SubItems { get; }

        string Text { get; set; }

        bool Visible { get; set; }
    }
}
