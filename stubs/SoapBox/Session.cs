// Stand-in for Coversant.SoapBox's client session (Base, Client, Channels.TCP): a plain XMPP
// client over TCP (RFC 6120: stream, SASL PLAIN, resource binding) to the server the user names,
// handing received stanzas to the packet handlers registered for their kind, and sending and
// receiving files in-band (XEP-0047 blocks in message stanzas).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Coversant.SoapBox.Core;

namespace Coversant.SoapBox.Base
{
    public enum ConnectionCloseReason { Normal, ConnectionIdInUse, Error }

    /// <summary>A client's resource name.</summary>
    public class Resource
    {
        public string Name { get; set; }
        public Resource(string name) { Name = name; }
        public override string ToString() { return Name; }
    }

    public class Session : IDisposable
    {
        public delegate void ConnectionCloseDelegate(ConnectionCloseReason reason);
        public delegate void AsynchronousExceptionDelegate(Exception ex, long socketID);

        public event ConnectionCloseDelegate ConnectionCloseEvent;
        public event AsynchronousExceptionDelegate AsynchronousExceptionWithSocketIDEvent;

        readonly Client.User m_oUser;
        readonly Dictionary<Type, PacketFactory.PacketReceivedDelegate> m_handlers = new Dictionary<Type, PacketFactory.PacketReceivedDelegate>();
        TcpClient m_tcp;
        Stream m_stream;
        StanzaReader m_reader;
        Thread m_thread;
        readonly object m_writeLock = new object();

        Session(Client.User user) { m_oUser = user; Client = new SessionClient(this); }

        public static Session GetSession(Client.User user) { return new Session(user); }

        /// <summary>The bound address, user@server/resource, once connected.</summary>
        public string JID { get; private set; }
        public SessionClient Client { get; private set; }

        public class SessionClient
        {
            readonly Session m_s;
            internal SessionClient(Session s) { m_s = s; }
            public bool IsConnected() { return m_s.m_tcp != null && m_s.m_tcp.Connected && m_s.JID != null; }
        }

        public void AddPacketHandler(Type type, PacketFactory.PacketReceivedDelegate handler) { lock (m_handlers) m_handlers[type] = handler; }
        public void RemovePacketHandler(Type type) { lock (m_handlers) m_handlers.Remove(type); }

        public void Connect()
        {
            m_tcp = new TcpClient(m_oUser.Host, m_oUser.Port);
            m_stream = m_tcp.GetStream();
            m_reader = new StanzaReader(m_stream);
            OpenStream();
            ReadFeatures();
            string auth = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + m_oUser.UserName + "\0" + m_oUser.Password));
            Write("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" + auth + "</auth>");
            XmlElement answer = ReadElement();
            if (answer.LocalName != "success")
                throw new System.Security.Authentication.AuthenticationException("XMPP login refused: " + answer.OuterXml);
            OpenStream();
            ReadFeatures();
            Write("<iq type='set' id='bind1'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'><resource>" + SecurityElementEscape(m_oUser.Location ?? "chat") + "</resource></bind></iq>");
            XmlElement bound = ReadElement();
            XmlNodeList jid = bound.GetElementsByTagName("jid", "urn:ietf:params:xml:ns:xmpp-bind");
            if (jid.Count == 0)
                throw new IOException("XMPP resource binding failed: " + bound.OuterXml);
            Write("<iq type='set' id='sess1'><session xmlns='urn:ietf:params:xml:ns:xmpp-session'/></iq>");
            ReadElement();
            JID = jid[0].InnerText;
            m_thread = new Thread(ReadLoop) { IsBackground = true };
            m_thread.Start();
            s_oLastConnected = this;
        }

        static Session s_oLastConnected;
        /// <summary>The session that logged in last (the one the library's file sharing sends on).</summary>
        internal static Session LastConnected { get { return s_oLastConnected; } }

        static string SecurityElementEscape(string s) { return System.Security.SecurityElement.Escape(s); }

        void OpenStream()
        {
            Write("<?xml version='1.0'?><stream:stream to='" + m_oUser.Server + "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
            m_reader.ReadStreamHeader();
        }

        void ReadFeatures()
        {
            XmlElement f = ReadElement();
            if (f.LocalName != "features")
                throw new IOException("Expected stream features: " + f.OuterXml);
        }

        XmlElement ReadElement()
        {
            return m_reader.ReadStanza();
        }

        void Write(string xml)
        {
            byte[] b = Encoding.UTF8.GetBytes(xml);
            lock (m_writeLock) { m_stream.Write(b, 0, b.Length); m_stream.Flush(); }
        }

        public void SendAndForget(Packet p)
        {
            if (p.From == null && JID != null) p.From = new JabberID(JID);
            Write(p.ToXml(new XmlDocument()).OuterXml);
        }

        void ReadLoop()
        {
            ConnectionCloseReason reason = ConnectionCloseReason.Normal;
            try
            {
                while (true)
                {
                    XmlElement el = ReadElement();
                    if (el.LocalName == "error" && el.GetElementsByTagName("conflict", "urn:ietf:params:xml:ns:xmpp-streams").Count > 0)
                    {
                        reason = ConnectionCloseReason.ConnectionIdInUse;
                        break;
                    }
                    Dispatch(el);
                }
            }
            catch (Exception ex)
            {
                if (m_tcp != null && AsynchronousExceptionWithSocketIDEvent != null && !(ex is EndOfStreamException) && !(ex is ObjectDisposedException))
                    AsynchronousExceptionWithSocketIDEvent(ex, 0);
            }
            if (m_tcp != null && ConnectionCloseEvent != null)
                ConnectionCloseEvent(reason);
        }

        #region In-band file transfer (XEP-0047 over message stanzas; the open element also names the file)
        const string IbbNs = "http://jabber.org/protocol/ibb";
        const int BlockSize = 4096;

        public delegate void FileReceivedDelegate(JabberID from, string strFile);
        /// <summary>A file sent to the user was written whole to LastBytestreamSaveLocation.</summary>
        public event FileReceivedDelegate FileReceived;
        public event Events.PercentCompleteDataEventHandler FileData;
        /// <summary>The folder received files are written to.</summary>
        public string LastBytestreamSaveLocation { get; set; }

        class IncomingFile { public FileStream Stream; public string Path; public long Size; public JabberID From; }
        readonly Dictionary<string, IncomingFile> m_incoming = new Dictionary<string, IncomingFile>();

        /// <summary>Sends the file to the address in blocks of base64 inside message stanzas.</summary>
        public void SendFile(JabberID to, string strFile)
        {
            byte[] data = File.ReadAllBytes(strFile);
            string sid = Guid.NewGuid().ToString("N");
            string msg = "<message to='" + SecurityElementEscape(to.ToString()) + "'>";
            Write(msg + "<open xmlns='" + IbbNs + "' sid='" + sid + "' block-size='" + BlockSize + "' stanza='message' name='"
                + SecurityElementEscape(Path.GetFileName(strFile)) + "' size='" + data.Length + "'/></message>");
            for (int seq = 0, off = 0; off < data.Length; seq++, off += BlockSize)
                Write(msg + "<data xmlns='" + IbbNs + "' sid='" + sid + "' seq='" + seq + "'>"
                    + Convert.ToBase64String(data, off, Math.Min(BlockSize, data.Length - off)) + "</data></message>");
            Write(msg + "<close xmlns='" + IbbNs + "' sid='" + sid + "'/></message>");
        }

        /// <summary>Takes the message's in-band file element, if it has one; true when it had.</summary>
        bool ReceiveFileBlock(XmlElement el)
        {
            XmlElement ibb = null;
            foreach (XmlNode n in el.ChildNodes)
                if (n is XmlElement && n.NamespaceURI == IbbNs) ibb = (XmlElement)n;
            if (el.LocalName != "message" || ibb == null)
                return false;
            string key = el.GetAttribute("from") + " " + ibb.GetAttribute("sid");
            IncomingFile f;
            m_incoming.TryGetValue(key, out f);
            if (ibb.LocalName == "open")
            {
                string dir = LastBytestreamSaveLocation ?? Path.GetTempPath();
                Directory.CreateDirectory(dir);
                f = new IncomingFile { From = new JabberID(el.GetAttribute("from")), Path = Path.Combine(dir, Path.GetFileName(ibb.GetAttribute("name"))) };
                long.TryParse(ibb.GetAttribute("size"), out f.Size);
                f.Stream = File.Create(f.Path);
                m_incoming[key] = f;
            }
            else if (ibb.LocalName == "data" && f != null)
            {
                byte[] block = Convert.FromBase64String(ibb.InnerText);
                f.Stream.Write(block, 0, block.Length);
                if (FileData != null && f.Size > 0)
                    FileData(new Core.Bytestreams.PercentCompleteDataEventArgs((int)(f.Stream.Length * 100 / f.Size), Core.Bytestreams.BytestreamDataDirection.Incoming));
            }
            else if (ibb.LocalName == "close" && f != null)
            {
                f.Stream.Close();
                m_incoming.Remove(key);
                if (FileReceived != null)
                    FileReceived(f.From, f.Path);
            }
            return true;
        }
        #endregion

        /// <summary>Hands the stanza to the handler of each registered packet kind that reads it.</summary>
        void Dispatch(XmlElement el)
        {
            if (ReceiveFileBlock(el))
                return;
            List<KeyValuePair<Type, PacketFactory.PacketReceivedDelegate>> handlers;
            lock (m_handlers) handlers = new List<KeyValuePair<Type, PacketFactory.PacketReceivedDelegate>>(m_handlers);
            foreach (var h in handlers)
            {
                Packet p = PacketReader.Read(h.Key, el);
                if (p != null)
                    h.Value(p);
            }
        }

        public void Disconnect()
        {
            try { Write("</stream:stream>"); } catch (IOException) { }
            Close();
        }

        void Close()
        {
            TcpClient tcp = m_tcp;
            m_tcp = null;
            JID = null;
            if (tcp != null) tcp.Close();
        }

        public void Dispose() { Close(); }
    }
}

namespace Coversant.SoapBox.Core
{
    /// <summary>The library's background file sharing: sends a file on the session that logged in last.</summary>
    public static class DefaultFileSharingAdapterWrapper
    {
        public static void QueueFileForBackground(string strID, string strFile, bool bOverwrite)
        {
            Base.Session oSession = Base.Session.LastConnected;
            if (oSession == null)
                throw new InvalidOperationException("Not connected.");
            ThreadPool.QueueUserWorkItem(delegate { oSession.SendFile(new JabberID(strID), strFile); });
        }
    }
}

namespace Coversant.SoapBox.Client
{
    /// <summary>The account to log in with: user@server, password, and the resource (Location).</summary>
    public class User
    {
        public string UserName { get; private set; }
        public string Server { get; private set; }
        public string Host { get; set; }
        public int Port { get; set; } = 5222;
        public string Password { get; private set; }
        public string Location { get; set; }

        /// <summary>user is a bare address user@server[:port]; the server is also the host connected to.</summary>
        public void SetCredentials(string user, string password)
        {
            JabberID jid = new JabberID(user);
            UserName = jid.UserName;
            Server = jid.Server;
            int colon = Server.IndexOf(':');
            if (colon >= 0) { Port = int.Parse(Server.Substring(colon + 1)); Server = Server.Substring(0, colon); }
            Host = Server;
            Password = password;
        }
    }

    public class LoginInfo
    {
        public string User { get; set; }
        public string Password { get; set; }
        public string Location { get; set; }
    }

    /// <summary>The library's process-wide services; Shutdown ends what an earlier login left open.</summary>
    public class SoapBoxServices
    {
        public static SoapBoxServices GetSoapBox { get; } = new SoapBoxServices();
        public void Shutdown() { }
    }
}

namespace Coversant.SoapBox.Channels.TCP
{
    /// <summary>The TCP channel; this stand-in's sessions open their own sockets.</summary>
    public static class TCPInterface
    {
        public static void Initialise() { }
    }
}
