/*
 * Keeps a list of colleague controls and lays them out as full-width rows inside one scrolling
 * panel, top to bottom in the order they were added. AddColleague and RemoveColleague change the
 * Colleagues collection under its SyncRoot lock, which the selection methods of ctlColleagues also
 * take. They also change the panel's controls and then redo the layout. Each added colleague's
 * selection change is passed on as this list's SelectedChangedEvent.
 */
using System.Drawing;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// A list of colleague controls stacked top to bottom in pnlColleagues; the web, XSite and
    /// XSites Desktop (passport) lists derive from it.
    /// </summary>
    public class ctlColleaguesBase : UserControl
    {
        public delegate void SelectedChangedDelegate(ctlColleaguesBase sender);
        public event SelectedChangedDelegate SelectedChangedEvent;

        protected Panel pnlColleagues;
        protected UserData m_oUserData;
        /// <summary>
        /// Holds the order used for layout; the panel's Controls collection is kept in step with it
        /// by AddColleague and RemoveColleague.
        /// </summary>
        private readonly Colleagues m_oColleagues = new Colleagues();

        public ctlColleaguesBase() : this(null) { }

        public ctlColleaguesBase(UserData oUserData)
        {
            m_oUserData = oUserData;
            pnlColleagues = new Panel();
            pnlColleagues.Name = "pnlColleagues";
            pnlColleagues.AutoScroll = true;
            pnlColleagues.Dock = DockStyle.Fill;
            Controls.Add(pnlColleagues);
        }

        public Colleagues Colleagues
        {
            get { return m_oColleagues; }
        }

        public void AddColleague(ctlColleague colleague)
        {
            lock (((System.Collections.ICollection)m_oColleagues).SyncRoot)
                m_oColleagues.Add(colleague);
            // Any colleague's selection change is raised again with this list as sender, so
            // handlers need not subscribe to each colleague.
            colleague.SelectedChangedEvent += delegate
            {
                if (SelectedChangedEvent != null)
                    SelectedChangedEvent(this);
            };
            pnlColleagues.Controls.Add(colleague);
            RecalcHeight(Height);
        }

        public void RemoveColleague(ctlColleague colleague)
        {
            // A null colleague is ignored, so callers may pass the result of a lookup that found
            // nothing.
            if (colleague == null)
                return;
            lock (((System.Collections.ICollection)m_oColleagues).SyncRoot)
                m_oColleagues.Remove(colleague);
            pnlColleagues.Controls.Remove(colleague);
            RecalcHeight(Height);
        }

        /// <summary>Lays the colleague controls out one under another, full width.</summary>
        protected virtual void RecalcHeight(int ctlHeight)
        {
            // Rows are stacked by their own heights, for example heights 30, 24 and 30 give tops
            // of 0, 30 and 54; the ctlHeight argument is not used here.
            int y = 0;
            foreach (ctlColleague c in m_oColleagues)
            {
                c.SetBounds(0, y, pnlColleagues.ClientSize.Width, c.Height);
                y += c.Height;
            }
        }

        /// <summary>The disabled notice fills the control when the list is hidden.</summary>
        protected void ResizeDisabled()
        {
            // Every filling child other than the list panel is given the whole client area.
            foreach (Control c in Controls)
                if (c != pnlColleagues && c.Dock == DockStyle.Fill)
                    c.Bounds = ClientRectangle;
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // The check matters because a resize can arrive before the constructor has created the
            // panel.
            if (pnlColleagues != null)
                RecalcHeight(Height);
        }
    }

    /// <summary>The XSites Desktop users (by passport ID).</summary>
    public class ctlColleaguesPassport : ctlColleaguesBase
    {
    }

    /// <summary>The users of the user's XSites.</summary>
    public class ctlColleaguesXSite : ctlColleaguesBase
    {
        public ctlColleaguesXSite(UserData oUserData) : base(oUserData) { }
    }
}
