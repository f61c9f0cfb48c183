/*
 * Contract for a picture box view: a click event, height, location, size, visibility, and a
 * PointToScreen conversion from one point to another.
 */
using System;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IPictureBoxControlViewProvider
    {
        event Action ClickAction;

        int Height { get; set; }

        System.Drawing.Point Location { get; set; }

        System.Drawing.Size Size { get; set; }

        System.Drawing.Point PointToScreen(System.Drawing.Point p);

        bool Visible { get; set; }
    }
}
