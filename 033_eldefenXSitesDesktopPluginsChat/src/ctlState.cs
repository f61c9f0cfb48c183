/*
 * Shows the user's own online state as an icon, a bold state label and a status message line, and
 * lets the user change it through a pop-up state menu. Clicking any part of the control opens the
 * menu, unless the control has been marked as an ended demo. Picking a state in the menu sets
 * State and then raises StateChangedEvent. The menu's change-message entry raises
 * ChangeStatusMessageEvent. SetOnlineState and SetDemo can be called from any thread and move the
 * update onto the UI thread.
 */
using System;
using System.Drawing;
using eldefen.XSitesDesktop.UI;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The user's own online state at the top of the chat tab: an icon, the state and the status
    /// message. Clicking opens the state menu; choosing a state raises StateChangedEvent.
    /// </summary>
    public class ctlState : UserControl
    {
        public enum OnlineState
        {
            Available,
            Online,
            Away,
            Busy,
            Offline,
            Blocked
        }

        public delegate void StateChangedDelegate();
        public event StateChangedDelegate StateChangedEvent;
        public event EventHandler ChangeStatusMessageEvent;

        /// <summary>
        /// Used by SetOnlineState to send itself to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void SetOnlineStateDelegate(OnlineState oState);

        /// <summary>
        /// A new control shows Offline until a state is set.
        /// </summary>
        private OnlineState m_oState = OnlineState.Offline;
        private bool m_bDemo;
        private readonly PictureBox picState = new PictureBox();
        private readonly Label lblState = new Label();
        private readonly Label lblMessage = new Label();
        private readonly ctlStateMenu m_oMenu = new ctlStateMenu();

        public ctlState()
        {
            Height = 40;
            picState.SetBounds(4, 4, 16, 16);
            lblState.SetBounds(24, 4, 200, 16);
            lblMessage.SetBounds(24, 20, 200, 16);
            lblState.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(picState);
            Controls.Add(lblState);
            Controls.Add(lblMessage);
            // The child controls would otherwise take the clicks, so each forwards them to
            // OnClick.
            foreach (Control c in Controls)
                c.Click += delegate { OnClick(EventArgs.Empty); };
            m_oMenu.OnlineStatusClick += delegate(object sender, ctlStateMenu.OnlineStatusClickEventArgs e)
            {
                // The state is set before the event is raised, because StateChangedEvent passes no
                // arguments and handlers read State.
                State = e.State;
                if (StateChangedEvent != null)
                    StateChangedEvent();
            };
            m_oMenu.ChangeMessageClickedEvent += delegate
            {
                if (ChangeStatusMessageEvent != null)
                    ChangeStatusMessageEvent(this, EventArgs.Empty);
            };
            ShowState();
        }

        /// <summary>The state shown; setting it changes only the display.</summary>
        public OnlineState State
        {
            get { return m_oState; }
            set { m_oState = value; ShowState(); }
        }

        public string StatusMessage
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>True once SetDemo marked the ended demo.</summary>
        public bool Demo
        {
            get { return m_bDemo; }
        }

        /// <summary>Sets the state from any thread.</summary>
        public void SetOnlineState(OnlineState oState)
        {
            // When no window handle exists yet there is nothing to marshal to, so the state is set
            // directly on the calling thread.
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(new SetOnlineStateDelegate(SetOnlineState), oState);
            else
                State = oState;
        }

        /// <summary>Marks the state as a demo's (the demo has ended), from any thread.</summary>
        public void SetDemo()
        {
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(new MethodInvoker(SetDemo));
            else
            {
                m_bDemo = true;
                ShowState();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // After SetDemo the menu no longer opens, so the state can't be changed.
            if (!m_bDemo)
                m_oMenu.Show(this, new Point(0, Height));
        }

        private void ShowState()
        {
            // For example, Away after SetDemo shows "Away (demo)"; the icon comes from the shared
            // image list at the index that Global.StateImageIndex gives for the state.
            lblState.Text = m_oState.ToString() + (m_bDemo ? " (demo)" : "");
            picState.Image = Global.IconImages.Images[Global.StateImageIndex(m_oState)];
        }
    }
}
