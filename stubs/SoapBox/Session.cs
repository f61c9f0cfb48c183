// Stand-in for Coversant.SoapBox's client session (Base, Client, Channels.TCP): a plain XMPP
// client over TCP (RFC 6120: stream, SASL PLAIN, resource binding) to the server the user names,
// handing received stanzas to the packet handlers registered for their kind.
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
        }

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

        /// <summary>Hands the stanza to the handler of each registered packet kind that reads it.</summary>
        void Dispatch(XmlElement el)
        {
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
