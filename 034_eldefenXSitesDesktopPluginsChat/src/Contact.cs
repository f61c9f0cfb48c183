/*
 * Describes a chat contact as a name and passport number, both fixed at construction, plus an
 * online status that can be changed afterward. IContact gives COM clients the read-only view
 * together with the status setter.
 */
namespace eldefen.XSitesDesktop.Plugins.Chat
{
    [System.Runtime.InteropServices.GuidAttribute("3621D08E-1007-473d-88C0-BAF6C455C6EB")]
    public interface IContact
    {
        string Name
        {
            get;
        }

        int PassportID
        {
            get;
        }

        string OnlineStatus
        {
            get;
            set;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("5B53034B-FA0A-4ee9-9C25-DFEBAB10FA6D")]
    [System.Runtime.InteropServices.ProgId("eldefen.XSitesDesktop.Plugins.Chat.Contact")]
    public class Contact : IContact
    {
        private string m_strName;
        private int m_nPassportID;
        /// <summary>
        /// Stays null until OnlineStatus is set, since the constructor takes no status.
        /// </summary>
        private string m_strState;	// online, offline, don't know, etc.

        public Contact(string strName, int nPassportID)
        {
            this.m_strName = strName;
            this.m_nPassportID = nPassportID;
        }

        public string Name
        {
            get { return this.m_strName; }
        }

        public int PassportID
        {
            get { return this.m_nPassportID; }
        }

        public string OnlineStatus
        {
            get { return this.m_strState; }
            set { this.m_strState = value; }
        }
    }
}
