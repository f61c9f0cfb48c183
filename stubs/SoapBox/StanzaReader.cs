// Stand-in for Coversant.SoapBox's stream reader (XMPP client library): cuts the server's XML
// stream into its top-level elements (the stream header, then one stanza at a time) without
// reading past the end of a stanza, so nothing waits for data the server has not sent.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Coversant.SoapBox.Base
{
    internal class StanzaReader
    {
        const string StreamNs = "http://etherx.jabber.org/streams";
        readonly Stream m_stream;
        readonly Decoder m_decoder = Encoding.UTF8.GetDecoder();
        readonly StringBuilder m_buf = new StringBuilder();
        readonly byte[] m_bytes = new byte[4096];
        readonly char[] m_chars = new char[4096];

        public StanzaReader(Stream stream) { m_stream = stream; }

        void Fill()
        {
            int n = m_stream.Read(m_bytes, 0, m_bytes.Length);
            if (n <= 0)
                throw new EndOfStreamException("XMPP connection closed.");
            int c = m_decoder.GetChars(m_bytes, 0, n, m_chars, 0);
            m_buf.Append(m_chars, 0, c);
        }

        /// <summary>The end of the tag starting at i (index of its '&gt;'), or -1 while incomplete.</summary>
        int TagEnd(int i)
        {
            char quote = '\0';
            for (int j = i + 1; j < m_buf.Length; j++)
            {
                char ch = m_buf[j];
                if (quote != '\0') { if (ch == quote) quote = '\0'; }
                else if (ch == '"' || ch == '\'') quote = ch;
                else if (ch == '>') return j;
            }
            return -1;
        }

        /// <summary>Reads up to and including the server's &lt;stream:stream&gt; header.</summary>
        public void ReadStreamHeader()
        {
            while (true)
            {
                int i = m_buf.ToString().IndexOf('<');
                int end = i < 0 ? -1 : TagEnd(i);
                if (end < 0) { Fill(); continue; }
                string tag = m_buf.ToString(i, end - i + 1);
                m_buf.Remove(0, end + 1);
                if (tag.StartsWith("<stream:stream"))
                    return;
                if (!tag.StartsWith("<?"))
                    throw new IOException("Not an XMPP stream: " + tag);
            }
        }

        /// <summary>The next complete top-level element of the stream.</summary>
        public XmlElement ReadStanza()
        {
            int pos = 0, depth = 0, start = -1;
            while (true)
            {
                int i = pos < m_buf.Length ? m_buf.ToString(pos, m_buf.Length - pos).IndexOf('<') : -1;
                int end = i < 0 ? -1 : TagEnd(pos + i);
                if (end < 0) { Fill(); continue; }
                int tagStart = pos + i;
                string tag = m_buf.ToString(tagStart, end - tagStart + 1);
                pos = end + 1;
                if (tag.StartsWith("<?"))
                    continue;
                if (tag.StartsWith("</"))
                {
                    if (depth == 0)
                        throw new EndOfStreamException("XMPP stream closed by the server.");
                    if (--depth == 0)
                        return Parse(start, pos);
                }
                else
                {
                    if (depth == 0)
                        start = tagStart;
                    if (tag.EndsWith("/>"))
                    {
                        if (depth == 0)
                            return Parse(start, pos);
                    }
                    else
                        depth++;
                }
            }
        }

        XmlElement Parse(int start, int end)
        {
            string xml = m_buf.ToString(start, end - start);
            m_buf.Remove(0, end);
            NameTable nt = new NameTable();
            XmlNamespaceManager ns = new XmlNamespaceManager(nt);
            ns.AddNamespace("", "jabber:client");
            ns.AddNamespace("stream", StreamNs);
            XmlDocument doc = new XmlDocument(nt);
            using (XmlTextReader r = new XmlTextReader(xml, XmlNodeType.Element, new XmlParserContext(nt, ns, null, XmlSpace.None)))
            {
                r.DtdProcessing = DtdProcessing.Prohibit;
                return (XmlElement)doc.AppendChild(doc.ReadNode(r));
            }
        }
    }
}
