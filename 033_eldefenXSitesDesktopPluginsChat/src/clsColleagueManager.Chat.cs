using System.Collections.Generic;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The colleagues the manager knows, by chat ID, as the plug-in adds, finds and removes them.
    /// </summary>
    partial class clsColleagueManager
    {
        private readonly Dictionary<string, Colleague> m_oColleagues = new Dictionary<string, Colleague>();

        public bool Contains(string strID)
        {
            lock (m_oColleagues)
                return m_oColleagues.ContainsKey(strID);
        }

        /// <summary>The colleague with this chat ID, or null.</summary>
        public object this[string strID]
        {
            get
            {
                Colleague col;
                lock (m_oColleagues)
                    return m_oColleagues.TryGetValue(strID, out col) ? col : null;
            }
        }

        /// <summary>Adds a colleague by chat ID (user@server); the part before @ is their name until the roster names them.</summary>
        public void Add(string strID)
        {
            Colleague col = new Colleague();
            col.ID = strID;
            col.Name = strID.Contains("@") ? strID.Substring(0, strID.IndexOf('@')) : strID;
            lock (m_oColleagues)
                m_oColleagues[strID] = col;
        }

        public void Remove(string strID)
        {
            lock (m_oColleagues)
                m_oColleagues.Remove(strID);
        }
    }
}
