using System.Collections.Generic;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>The open conversation windows, one per contact, by chat ID.</summary>
    internal class clsWindowManager
    {
        private readonly Dictionary<string, frmChatWindow> m_oWindows = new Dictionary<string, frmChatWindow>();

        /// <summary>The window of the conversation with this contact, or null.</summary>
        public frmChatWindow this[string strID]
        {
            get
            {
                frmChatWindow win;
                lock (m_oWindows)
                    return m_oWindows.TryGetValue(strID, out win) && !win.IsDisposed ? win : null;
            }
        }

        public void Add(frmChatWindow win)
        {
            lock (m_oWindows)
                m_oWindows[win.ChatID] = win;
        }

        public List<frmChatWindow> Windows
        {
            get { lock (m_oWindows) return new List<frmChatWindow>(m_oWindows.Values); }
        }

        /// <summary>Closes the windows for good (they only hide when the user closes them).</summary>
        public void CloseAll()
        {
            foreach (frmChatWindow win in Windows)
                win.Dispose();
            lock (m_oWindows)
                m_oWindows.Clear();
        }
    }
}
