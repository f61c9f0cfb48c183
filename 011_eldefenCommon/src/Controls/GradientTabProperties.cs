/*
 * Dock button states, each of Dock and Undock plain, hovered or pressed, plus tab areas: none,
 * tab, dock button.
 */
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    internal enum GradientTabDockButtonState
    {
        NotDockable = 0,
        Undock = 1,
        UndockHovered = 2,
        UndockPressed = 3,
        Dock = 4,
        DockHovered = 5,
        DockPressed = 6
    }
    internal enum GradientTabArea
    {
        None,
        Tab,
        DockButton
    }
}
