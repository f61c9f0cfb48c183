/*
 * A context menu listing the online states the user can pick, followed by a separator and "Change
 * status message...". Each state item raises OnlineStatusClick with its state, and the last item
 * raises ChangeMessageClickedEvent.
 */
using System;
using System.Windows.Forms;
using eldefen.XSitesDesktop.UI;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The menu of online states the user can choose, and "Change status message...".
    /// </summary>
    public class ctlStateMenu : ContextMenuStrip
    {
        public class OnlineStatusClickEventArgs : EventArgs
        {
            public ctlState.OnlineState State { get; private set; }
            public OnlineStatusClickEventArgs(ctlState.OnlineState oState) { State = oState; }
        }

        public delegate void OnlineStatusClickDelegate(object sender, OnlineStatusClickEventArgs e);
        public delegate void ChangeMessageClickedDelegate();

        public event OnlineStatusClickDelegate OnlineStatusClick;
        public event ChangeMessageClickedDelegate ChangeMessageClickedEvent;

        public ctlStateMenu()
        {
            // The items appear in this fixed order, and each shows the icon that
            // Global.StateImageIndex chooses for its state.
            foreach (ctlState.OnlineState oState in new[] { ctlState.OnlineState.Available, ctlState.OnlineState.Away, ctlState.OnlineState.Busy, ctlState.OnlineState.Offline })
            {
                ToolStripMenuItem item = new ToolStripMenuItem(oState.ToString(), Global.IconImages.Images[Global.StateImageIndex(oState)]);
                // The state is stored in Tag so the shared handler shape can read back which item
                // was clicked from its sender.
                item.Tag = oState;
                item.Click += delegate(object sender, EventArgs e)
                {
                    // Raised only when someone has subscribed, so a click with no listener does
                    // nothing.
                    if (OnlineStatusClick != null)
                        OnlineStatusClick(this, new OnlineStatusClickEventArgs((ctlState.OnlineState)((ToolStripItem)sender).Tag));
                };
                Items.Add(item);
            }
            Items.Add(new ToolStripSeparator());
            Items.Add("Change status message...", null, delegate
            {
                if (ChangeMessageClickedEvent != null)
                    ChangeMessageClickedEvent();
            });
        }
    }
}
