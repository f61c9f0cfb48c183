using System.Collections.Generic;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The colleague controls of a list, found by their ID (passport ID or web session ID).
    /// </summary>
    public class Colleagues : List<ctlColleague>
    {
        public bool Contains(string strID)
        {
            return GetEx(strID) != null;
        }

        /// <summary>The colleague with this ID, or null.</summary>
        public ctlColleague GetEx(string strID)
        {
            foreach (ctlColleague c in this)
                if (c.ID == strID)
                    return c;
            return null;
        }
    }
}
