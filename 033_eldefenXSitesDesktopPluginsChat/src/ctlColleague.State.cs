namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The members the colleague lists and the plug-in read: the colleague's ID (the passport ID,
    /// or the web session ID), state and message.
    /// </summary>
    public partial class ctlColleague
    {
        public ctlColleague(string strSessionID, string strName, string strTitle, string strStatusMessage)
            : this(strSessionID, strName)
        {
            if (!string.IsNullOrEmpty(strTitle))
                FullName = strName + ", " + strTitle;
            StatusMessage = strStatusMessage;
        }

        public string ID
        {
            get { return m_nPassportID != 0 ? m_nPassportID.ToString() : m_strSessionID; }
        }

        public ctlState.OnlineState State
        {
            get { return OnlineStatus; }
        }

        public void SetOnlineState(ctlState.OnlineState oState)
        {
            OnlineStatus = oState;
        }

        public void SetStatusMessage(string strStatusMessage)
        {
            StatusMessage = strStatusMessage;
        }
    }
}
