/*
 * Contract for a context menu view: an opening event carrying CancelEventArgs, back color, render
 * mode, and a Show call positioned relative to a control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IContextMenuStripControlViewProvider
    {
        event Action<CancelEventArgs> OpeningAction;

        Color BackColor { get; set; }

        ToolStripRenderMode RenderMode { get; set; }

        void Show(Control control, Point position);
    }
}
