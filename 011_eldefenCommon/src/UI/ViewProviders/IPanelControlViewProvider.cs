/*
 * Contract for a panel view exposing location, visibility and width, but not height.
 */
using System.Drawing;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IPanelControlViewProvider
    {
        Point Location { get; set; }

        bool Visible { get; set; }

        int Width { get; set; }
    }
}
