// Stand-in for the web chat server of the user's XSites (the side of the web site's chat that the
// desktop's conversations with web visitors go through), which cannot be had here. The desktop
// posts a conversation's request to a visitor's chat page (POST /webchat: <WebChatRequest> with
// HiddenName, CompanyName, ID, ClientFolder); the visitor's page collects the requests for it
// (GET /webchat?id=<visitor>&page=<the page it is on>) and gets them back. The desktop's post is
// answered once the page collects it (Accepted, or PageChanged when the page is another than at
// the page's last call), or after WebChatWait without it (Timeout). The requests and the page each
// visitor was last on are kept in webchat.xml.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace XSitesServer
{
    public partial class Server
    {
        /// <summary>How long a request waits for the visitor's page (milliseconds).</summary>
        public int WebChatWait = 10000;

        string WebChat(HttpListenerRequest req)
        {
            string body = req.HttpMethod == "POST" ? new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd() : null;
            lock (m_lock)
            {
                XElement chats = LoadWebChat();
                if (body == null)
                    return Collect(chats, req.QueryString["id"], req.QueryString["page"]);

                XElement request = XElement.Parse(body);
                string id = (string)request.Element("ID");
                int n = chats.Descendants("request").Count() + 1;
                Visitor(chats, id).Add(new XElement("request", new XAttribute("n", n), new XAttribute("state", "Waiting"), request.Elements()));
                chats.Save(WebChatFile);

                DateTime end = DateTime.Now.AddMilliseconds(WebChatWait);
                string state;
                while ((state = RequestState(n)) == "Waiting" && DateTime.Now < end)
                    Monitor.Wait(m_lock, Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds));
                if (state == "Waiting")
                {
                    chats = LoadWebChat();
                    state = "Timeout";
                    chats.Descendants("request").First(r => (int)r.Attribute("n") == n).SetAttributeValue("state", state);
                    chats.Save(WebChatFile);
                }
                return new XElement("WebChatResponse", new XElement("ID", id), new XElement("Result", state)).ToString(SaveOptions.DisableFormatting);
            }
        }

        /// <summary>The visitor's page collects the requests waiting for it.</summary>
        string Collect(XElement chats, string id, string page)
        {
            XElement visitor = Visitor(chats, id);
            string last = (string)visitor.Attribute("page");
            var waiting = visitor.Elements("request").Where(r => (string)r.Attribute("state") == "Waiting").ToList();
            foreach (XElement r in waiting)
                r.SetAttributeValue("state", last != null && last != page ? "PageChanged" : "Accepted");
            visitor.SetAttributeValue("page", page);
            chats.Save(WebChatFile);
            Monitor.PulseAll(m_lock);
            return new XElement("requests", waiting.Select(r => new XElement("WebChatRequest", r.Elements()))).ToString(SaveOptions.DisableFormatting);
        }

        string WebChatFile { get { return Path.Combine(m_dataDir, "webchat.xml"); } }

        /// <summary>The requests of the web chat (webchat.xml), as the tests and the page see them.</summary>
        public XElement WebChatRequests { get { lock (m_lock) return LoadWebChat(); } }

        XElement LoadWebChat()
        {
            return File.Exists(WebChatFile) ? XElement.Load(WebChatFile) : new XElement("webchat");
        }

        static XElement Visitor(XElement chats, string id)
        {
            XElement visitor = chats.Elements("visitor").FirstOrDefault(v => (string)v.Attribute("id") == id);
            if (visitor == null)
                chats.Add(visitor = new XElement("visitor", new XAttribute("id", id)));
            return visitor;
        }

        string RequestState(int n)
        {
            return (string)LoadWebChat().Descendants("request").First(r => (int)r.Attribute("n") == n).Attribute("state");
        }
    }
}
