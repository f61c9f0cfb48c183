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

        /// <summary>
        /// Adds a colleague by chat ID (user@server): they are shown, put on the roster and asked
        /// to share their presence.
        /// </summary>
        public void Add(string strID)
        {
            AddKnown(strID, null);
            if (m_bLoggedIn)
                m_oConnManager.RequestUserToRoster(strID);
        }

        /// <summary>
        /// Adds a colleague the server already knows (roster) and shows them; the part before @
        /// is their name unless the roster names them.
        /// </summary>
        private void AddKnown(string strID, string strName)
        {
            Colleague col = new Colleague();
            col.ID = strID;
            col.Name = !string.IsNullOrEmpty(strName) ? strName : strID.Contains("@") ? strID.Substring(0, strID.IndexOf('@')) : strID;
            lock (m_oColleagues)
                m_oColleagues[strID] = col;
            ShowColleague(strID, col.Name);
        }

        /// <summary>Removes the colleague from the roster and the list.</summary>
        public void Remove(string strID)
        {
            RemoveFromRoster(strID);
        }
    }
}
