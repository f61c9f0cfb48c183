/*
 * Wraps one library chat session for the whole process. EstablishIdentity stores the account, and
 * Connect builds and logs in a session at the gateway named in XSitesExeConfig. The packet
 * handlers that Connect registers turn arriving roster, presence, file-list and WinTOTAL folder
 * packets, and received files, into the Provider's events. Presence maps the library's show values
 * to PresenceState, and maps them back when a presence is sent. The partial request and response
 * classes add the addressing and list views ChatManager uses, while clsWTPacket gives every
 * WinTOTAL packet one XML shape: a single element under the properties, carrying attributes and
 * Folder or Report children.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Client;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.IQ.Roster;
using Coversant.SoapBox.Core.Message;
using Coversant.SoapBox.Core.Presence;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    public delegate void PacketEventHandler(PresencePacket p);
    public delegate void RosterEventHandler(RosterResponse p);
    public delegate void ExceptionEventHandler(Exception ex);
    public delegate void clsFileListResponseDelegate(clsFileListResponse p);
    public delegate void clsWTInitialFolderResponseDelegate(clsWTInitialFolderResponse p);
    public delegate void clsWTFolderResponseDelegate(clsWTFolderResponse p);

    /// <summary>
    /// ONLINE comes first, so it is the default value, and a new Presence with no State set is sent
    /// as online.
    /// </summary>
    public enum PresenceState { ONLINE, AWAY, BUSY, OFFLINE }

    /// <summary>
    /// The chat gateway ChatManager logs in at, and the machine's HTTP proxy (the XMPP connection
    /// goes straight to the gateway over TCP; the proxy is for the library's web requests).
    /// </summary>
    public static class XSitesExeConfig
    {
        /// <summary>
        /// Plain static fields. Connect reads GateSCHost and GateSCPort when it builds the login,
        /// so they must be set before Connect is called.
        /// </summary>
        public static string ProxyHost;
        public static int ProxyPort;
        public static string GateSCHost;
        public static int GateSCPort;
    }

    /// <summary>A contact's presence as ChatManager reads it: state, status and address.</summary>
    public class Presence : PresencePacket
    {
        public PresenceState State { get; set; }

        public JabberID FromAddress
        {
            // Builds a new StandardAddress from the sender's string form, and gives null when the
            // packet has no sender.
            get { return From == null ? null : new StandardAddress(From.ToString()); }
        }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement el = base.ToXml(doc);
            // OFFLINE is sent with type unavailable, and ONLINE is sent with no show element. AWAY
            // prepends show "away" and BUSY prepends show "dnd", both in the jabber:client
            // namespace.
            if (State == PresenceState.OFFLINE)
                el.SetAttribute("type", "unavailable");
            else if (State != PresenceState.ONLINE)
                el.PrependChild(doc.CreateElement("show", "jabber:client")).InnerText = State == PresenceState.AWAY ? "away" : "dnd";
            return el;
        }
    }

    /// <summary>
    /// The process's chat connection for ChatManager: logs in the identity at the gateway
    /// (XSitesExeConfig), and raises what arrives (roster, presence, file lists, WinTOTAL folders,
    /// files) as its events.
    /// </summary>
    public class Provider
    {
        /// <summary>
        /// The single instance, created when the type is first used; Instance() always returns it.
        /// </summary>
        private static readonly Provider s_oInstance = new Provider();

        /// <summary>
        /// Each event is raised from a handler that Connect registers, and only when it has a
        /// subscriber; otherwise the packet is dropped.
        /// </summary>
        public event RosterEventHandler IncomingRoster;
        public event PacketEventHandler IncomingPresencePacket;
        public event ExceptionEventHandler LoginException;
        public event clsFileListResponseDelegate IncomingFileListResponse;
        public event Coversant.SoapBox.Events.PercentCompleteDataEventHandler FileData;
        public event clsConnectionManager.IncomingFileTransferCompleteDelegate IncomingFileTransferComplete;
        public event clsWTInitialFolderResponseDelegate IncomingWTInitialFolderResponse;
        public event clsWTFolderResponseDelegate IncomingWTFolderResponse;

        private string m_strUser;
        private string m_strPassword;
        private Session m_oSession;

        public static Provider Instance()
        {
            return s_oInstance;
        }

        public bool Connected
        {
            // False before a successful Connect, after Disconnect, and whenever the library client
            // reports that it is not connected.
            get { return m_oSession != null && m_oSession.Client.IsConnected(); }
        }

        /// <summary>The folder received files are written to (TEMP).</summary>
        public string LastBytestreamSaveLocation
        {
            // Falls back to Path.GetTempPath when the TEMP variable is unset.
            get { return Environment.GetEnvironmentVariable("TEMP") ?? Path.GetTempPath(); }
        }

        /// <summary>The account to log in with, user@domain/resource.</summary>
        public void EstablishIdentity(string strUser, string strPassword)
        {
            // Only stores the values. Connect parses strUser as a JabberID and uses its resource
            // part as the login location.
            m_strUser = strUser;
            m_strPassword = strPassword;
        }

        /// <summary>Logs in; a failure is raised as LoginException.</summary>
        public void Connect()
        {
            try
            {
                JabberID jid = new JabberID(m_strUser);
                User oUser = new User();
                oUser.SetCredentials(jid.ToSoapBoxID(), m_strPassword);
                // The connection goes to the gateway host and port, not to the domain in the
                // user's address.
                oUser.Host = XSitesExeConfig.GateSCHost;
                oUser.Port = XSitesExeConfig.GateSCPort;
                oUser.Location = jid.Resource;
                Session oSession = Session.GetSession(oUser);
                // All handlers are added before oSession.Connect, so they are already in place
                // when the session starts receiving packets.
                oSession.AddPacketHandler(typeof(RosterResponse), delegate(Packet p)
                {
                    if (IncomingRoster != null)
                        IncomingRoster((RosterResponse)p);
                });
                oSession.AddPacketHandler(typeof(PresencePacket), OnPresence);
                oSession.AddPacketHandler(typeof(clsFileListResponse), delegate(Packet p)
                {
                    if (IncomingFileListResponse != null)
                        IncomingFileListResponse((clsFileListResponse)p);
                });
                oSession.AddPacketHandler(typeof(clsWTInitialFolderResponse), delegate(Packet p)
                {
                    if (IncomingWTInitialFolderResponse != null)
                        IncomingWTInitialFolderResponse((clsWTInitialFolderResponse)p);
                });
                oSession.AddPacketHandler(typeof(clsWTFolderResponse), delegate(Packet p)
                {
                    if (IncomingWTFolderResponse != null)
                        IncomingWTFolderResponse((clsWTFolderResponse)p);
                });
                // Received files are saved into the TEMP folder.
                oSession.LastBytestreamSaveLocation = LastBytestreamSaveLocation;
                oSession.FileData += delegate(Coversant.SoapBox.Core.Bytestreams.PercentCompleteDataEventArgs e)
                {
                    if (FileData != null)
                        FileData(e);
                };
                // A finished file is passed on as a ChatMessagePacket addressed to this session,
                // coming from the sender, with the file as its body.
                oSession.FileReceived += delegate(JabberID from, string strFile)
                {
                    ChatMessagePacket p = new ChatMessagePacket();
                    p.SetAddressing(new JabberID(oSession.JID), from);
                    p.Body = strFile;
                    if (IncomingFileTransferComplete != null)
                        IncomingFileTransferComplete(p);
                };
                oSession.Connect();
                // The session is stored only after Connect returns. If Connect throws, Connected
                // stays as it was and the exception goes to LoginException.
                m_oSession = oSession;
                // This must follow the assignment above, because SendPacket sends through
                // m_oSession. The roster's answer comes back through the RosterResponse handler as
                // IncomingRoster.
                SendPacket(new RosterRequest());
                // A Presence with the default state announces the user as available.
                SendPacket(new Presence());
            }
            catch (Exception ex)
            {
                // Every failure, including a bad address in m_strUser, ends up here; Connect never
                // throws.
                if (LoginException != null)
                    LoginException(ex);
            }
        }

        /// <summary>A contact's presence, read as a Presence (subscription packets are not).</summary>
        private void OnPresence(Packet p)
        {
            // Subscription packets are skipped, so only real presence changes reach
            // IncomingPresencePacket.
            if (p is SubscribeRequest || p is SubscribedResponse || p is UnsubscribedResponse)
                return;
            PresencePacket pp = (PresencePacket)p;
            Presence oPresence = new Presence();
            oPresence.SetAddressing(pp.To, pp.From);
            oPresence.Show = pp.Show;
            oPresence.Status = pp.Status;
            // An UnavailableRequest maps to OFFLINE. A show of "away" or "xa" maps to AWAY and
            // "dnd" maps to BUSY. Anything else, including no show at all, maps to ONLINE.
            oPresence.State = p is UnavailableRequest ? PresenceState.OFFLINE : pp.Show == "away" || pp.Show == "xa" ? PresenceState.AWAY : pp.Show == "dnd" ? PresenceState.BUSY : PresenceState.ONLINE;
            // A missing status is filled in from the state; for example, an unavailable packet
            // with no status reads "Offline".
            if (oPresence.Status == null)
                oPresence.Status = oPresence.State == PresenceState.OFFLINE ? "Offline" : "Online";
            if (IncomingPresencePacket != null)
                IncomingPresencePacket(oPresence);
        }

        public void SendPacket(Packet p)
        {
            // Needs a session: before Connect succeeds, or after Disconnect, m_oSession is null.
            m_oSession.SendAndForget(p);
        }

        /// <summary>Sends a request whose answer arrives as an event; returns the request as sent.</summary>
        public byte[] SendRequest(Packet p)
        {
            SendPacket(p);
            // The packet's XML text from ToString, encoded as UTF-8.
            return Encoding.UTF8.GetBytes(p.ToString());
        }

        public void Disconnect()
        {
            // The field is cleared before the session is disconnected, so Connected turns false at
            // once and a second call finds null and does nothing.
            Session oSession = m_oSession;
            m_oSession = null;
            if (oSession != null)
                oSession.Disconnect();
        }
    }

    /// <summary>The addressing ChatManager sets on its requests: the passport ID and the address.</summary>
    public partial class clsFileListRequest
    {
        public int PassportID;
        public string JID { get { return To == null ? null : To.ToString(); } set { To = new JabberID(value); } }
    }

    public partial class clsFileRequest
    {
        public int PassportID;
        public string JID { get { return To == null ? null : To.ToString(); } set { To = new JabberID(value); } }
        public string FileName { get { return m_strFile; } set { m_strFile = value; } }
    }

    public partial class clsFileListResponse
    {
        /// <summary>The sender's passport ID (the user part of their address), or 0.</summary>
        public int PassportID
        {
            get
            {
                int n;
                // Reads the user part of the sender as a number; for example, a sender of
                // 1234@host gives 1234, and a non-numeric user part or no sender gives 0.
                return From != null && int.TryParse(From.UserName, out n) ? n : 0;
            }
        }

        /// <summary>The files, each as { modified, name, size }.</summary>
        public List<object[]> Files
        {
            get
            {
                List<object[]> lst = new List<object[]>();
                // Builds a new list on every read, in the order modified, name, size.
                foreach (RequestItem i in FileList)
                    lst.Add(new object[] { i.Modified, i.FileName, i.FileSize });
                return lst;
            }
        }
    }

    /// <summary>A WinTOTAL packet: its values as attributes of one element under the properties.</summary>
    public abstract class clsWTPacket : AbstractMessagePacket
    {
        private readonly string m_strElement;

        /// <summary>
        /// The element name is lowercased and appended to a fixed prefix, so each WinTOTAL packet
        /// type gets its own namespace.
        /// </summary>
        protected clsWTPacket(string strElement) : base("http://xsites.example/xsitesdesktop/plugins/chat/classes/" + strElement.ToLower())
        {
            m_strElement = strElement;
        }

        public string JID { get { return To == null ? null : To.ToString(); } set { To = new JabberID(value); } }

        public override Packet CreateInstance()
        {
            // Creates the runtime subclass, so each subclass needs a public parameterless
            // constructor. Passing From as the first argument addresses the new packet back to
            // this packet's sender.
            clsWTPacket p = (clsWTPacket)Activator.CreateInstance(GetType());
            p.SetAddressing(From, To);
            return p;
        }

        public override bool MatchesXML(XmlDocument XML)
        {
            // The base match is checked first, so the properties lookup runs only on XML that
            // already matches the base packet.
            return base.MatchesXML(XML) && XML.DocumentElement["Properties"][m_strElement] != null;
        }

        public override void GetProperties(XmlNode properties)
        {
            // The element is created in the packet's namespace, and the subclass's Write fills in
            // its attributes and children.
            Write((XmlElement)properties.AppendChild(properties.OwnerDocument.CreateElement(m_strElement, Namespace)));
        }

        public override void SetProperties(XmlNode properties)
        {
            // Hands the subclass the element named for this packet type.
            Read(properties[m_strElement]);
        }

        /// <summary>
        /// Write and Read must use the same attribute names, because Read parses exactly what Write
        /// produced.
        /// </summary>
        protected abstract void Write(XmlElement el);
        protected abstract void Read(XmlElement el);

        protected static void WriteFolders(XmlElement el, List<WTFolder> lst)
        {
            foreach (WTFolder f in lst)
            {
                XmlElement x = (XmlElement)el.AppendChild(el.OwnerDocument.CreateElement("Folder", el.NamespaceURI));
                x.SetAttribute("FolderID", f.FolderID.ToString());
                x.SetAttribute("ParentID", f.ParentID.ToString());
                // bool.ToString gives "True" or "False", which bool.Parse in ReadFolders reads
                // back.
                x.SetAttribute("Flags", f.Flags.ToString());
                x.SetAttribute("ForceRebuild", f.ForceRebuild.ToString());
                x.SetAttribute("DirName", f.DirName);
                x.SetAttribute("Descrip", f.Descrip);
                x.SetAttribute("DriveSerialNum", f.DriveSerialNum);
            }
        }

        protected static List<WTFolder> ReadFolders(XmlElement el)
        {
            List<WTFolder> lst = new List<WTFolder>();
            // Searches all descendants for Folder elements in the packet's namespace. A missing or
            // non-numeric number attribute makes int.Parse throw.
            foreach (XmlElement x in el.GetElementsByTagName("Folder", el.NamespaceURI))
                lst.Add(new WTFolder(int.Parse(x.GetAttribute("FolderID")), int.Parse(x.GetAttribute("ParentID")), int.Parse(x.GetAttribute("Flags")),
                    bool.Parse(x.GetAttribute("ForceRebuild")), x.GetAttribute("DirName"), x.GetAttribute("Descrip"), x.GetAttribute("DriveSerialNum")));
            return lst;
        }
    }

    /// <summary>Asks WinTOTAL for the contents of a folder.</summary>
    public class clsWTFolderRequest : clsWTPacket
    {
        public int FolderID;
        public clsWTFolderRequest() : base("WTFolderRequest") { }
        protected override void Write(XmlElement el) { el.SetAttribute("FolderID", FolderID.ToString()); }
        protected override void Read(XmlElement el) { FolderID = int.Parse(el.GetAttribute("FolderID")); }
    }

    /// <summary>Asks WinTOTAL for a report.</summary>
    public class clsWTReportRequest : clsWTPacket
    {
        public int ReportID;
        public clsWTReportRequest() : base("WTReportRequest") { }
        protected override void Write(XmlElement el) { el.SetAttribute("ReportID", ReportID.ToString()); }
        protected override void Read(XmlElement el) { ReportID = int.Parse(el.GetAttribute("ReportID")); }
    }

    /// <summary>WinTOTAL's top folders on a computer.</summary>
    public class clsWTInitialFolderResponse : clsWTPacket
    {
        public string ComputerName;
        public List<WTFolder> Folders = new List<WTFolder>();
        public clsWTInitialFolderResponse() : base("WTInitialFolderResponse") { }
        protected override void Write(XmlElement el) { el.SetAttribute("ComputerName", ComputerName); WriteFolders(el, Folders); }
        /// <summary>
        /// Replaces the folder list rather than adding to it.
        /// </summary>
        protected override void Read(XmlElement el) { ComputerName = el.GetAttribute("ComputerName"); Folders = ReadFolders(el); }
    }

    /// <summary>The subfolders and reports of a WinTOTAL folder.</summary>
    public class clsWTFolderResponse : clsWTPacket
    {
        public int FolderID;
        public List<WTFolder> Folders = new List<WTFolder>();
        public List<WTReport> Reports = new List<WTReport>();
        public clsWTFolderResponse() : base("WTFolderResponse") { }

        protected override void Write(XmlElement el)
        {
            el.SetAttribute("FolderID", FolderID.ToString());
            WriteFolders(el, Folders);
            foreach (WTReport r in Reports)
            {
                XmlElement x = (XmlElement)el.AppendChild(el.OwnerDocument.CreateElement("Report", el.NamespaceURI));
                x.SetAttribute("Filename", r.Filename);
                x.SetAttribute("Descrip", r.Descrip);
                x.SetAttribute("ReportID", r.ReportID.ToString());
            }
        }

        protected override void Read(XmlElement el)
        {
            FolderID = int.Parse(el.GetAttribute("FolderID"));
            Folders = ReadFolders(el);
            // Reports are reset before parsing, so a reused packet keeps none of its earlier
            // reports.
            Reports = new List<WTReport>();
            foreach (XmlElement x in el.GetElementsByTagName("Report", el.NamespaceURI))
                Reports.Add(new WTReport(x.GetAttribute("Filename"), x.GetAttribute("Descrip"), int.Parse(x.GetAttribute("ReportID"))));
        }
    }
}
