using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The colleague list as the plug-in's designer code creates and reads it: one list of
    /// colleague controls, their selection, and the public beta flag from the licence answer.
    /// </summary>
    internal partial class ctlColleagues
    {
        private ctlColleaguesBase m_oList;
        private bool m_bPublicBeta;

        public ctlColleagues()
        {
            m_oList = new ctlColleaguesBase();
            m_oList.Dock = DockStyle.Fill;
            Controls.Add(m_oList);
        }

        public Colleagues Colleagues
        {
            get { return m_oList.Colleagues; }
        }

        /// <summary>True when the licence answer marks chat as a public beta.</summary>
        public bool PublicBeta
        {
            get { return m_bPublicBeta; }
        }

        public void SetPublicBeta(bool bPublicBeta)
        {
            m_bPublicBeta = bPublicBeta;
        }

        /// <summary>The first selected colleague, or null.</summary>
        public ctlColleague GetSelectedColleague()
        {
            Colleagues lst = GetSelectedColleagues();
            return lst.Count > 0 ? lst[0] : null;
        }

        public Colleagues GetSelectedColleagues()
        {
            Colleagues lst = new Colleagues();
            lock (((System.Collections.ICollection)Colleagues).SyncRoot)
                foreach (ctlColleague ctl in Colleagues)
                    if (ctl.Selected)
                        lst.Add(ctl);
            return lst;
        }

        /// <summary>Selects this colleague alone.</summary>
        public void SelectColleague(ctlColleague ctlSelected)
        {
            lock (((System.Collections.ICollection)Colleagues).SyncRoot)
                foreach (ctlColleague ctl in Colleagues)
                    ctl.Selected = ctl == ctlSelected;
        }
    }
}
