/*
 * Puts the WinForms menu item behind IToolStripMenuItemControlViewProvider. A click raises
 * ClickAction, and the interface's Visible reads and writes the base property.
 */
using System;
using System.Windows.Forms;
using eldefen.Common;
using IToolStripMenuItemControlViewProvider = eldefen.Common.UI.ViewProviders.IToolStripMenuItemControlViewProvider;

namespace eldefen.Common.UI.WinForms.Views
{
    public class ToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem, IToolStripMenuItemControlViewProvider
    {
        /// <summary>
        /// Base OnClick is skipped, so a click does not raise the inherited Click event.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (ClickAction != null)
                ClickAction();
        }

        public ToolStripMenuItem()
            : base()
        {
        }

        public event Action ClickAction;

        bool IToolStripMenuItemControlViewProvider.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }
    }
}
