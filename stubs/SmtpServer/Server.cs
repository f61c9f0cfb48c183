// Stand-in for the SMTP server that SmtpDelivery sends through, which cannot be had here: a small SMTP
// server on 127.0.0.1 (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT; no authentication is
// offered). Each message it receives is written to the output folder as <n>.eml (numbered on from those
// already there): an envelope header (X-Envelope-From, X-Envelope-To) followed by the message as sent.
// Usage: SmtpServer <port> <outputFolder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
    public sealed class Server : IDisposable
    {
        private readonly TcpListener m_listener;
        private int m_nMessages;

        public string OutputFolder { get; private set; }
        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public Server(int nPort, string strOutputFolder)
        {
            OutputFolder = strOutputFolder;
            Directory.CreateDirectory(strOutputFolder);
            m_nMessages = Directory.GetFiles(strOutputFolder, "*.eml").Length; // a folder used before keeps its messages
            m_listener = new TcpListener(IPAddress.Loopback, nPort);
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = m_listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            // A client that drops the connection ends its session; nothing else is affected.
            try { Session(client); }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Session(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
                string strFrom = null;
                List<string> recipients = new List<string>();
                string strLine;
                while ((strLine = reader.ReadLine()) != null)
                {
                    string strCommand = strLine.Length >= 4 ? strLine.Substring(0, 4).ToUpperInvariant() : strLine.ToUpperInvariant();
                    // Commands are told apart by their first four characters only, and VRFY, which
                    // the SMTP standard lists among the commands a server must support, gets the
                    // final 502 reply here.
                    if (strCommand == "EHLO" || strCommand == "HELO")
                        writer.WriteLine("250 127.0.0.1");
                    else if (strCommand == "MAIL")
                    {
                        strFrom = Address(strLine);
                        recipients.Clear();
                        writer.WriteLine("250 OK");
                    }
                    else if (strCommand == "RCPT")
                    {
                        if (strFrom == null) { writer.WriteLine("503 MAIL first"); continue; }
                        string strTo = Address(strLine);
                        if (strTo.Length == 0 || !strTo.Contains("@")) { writer.WriteLine("550 No such recipient"); continue; }
                        recipients.Add(strTo);
                        writer.WriteLine("250 OK");
                    }
                    else if (strCommand == "DATA")
                    {
                        if (recipients.Count == 0) { writer.WriteLine("554 No valid recipients"); continue; }
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder message = new StringBuilder();
                        while ((strLine = reader.ReadLine()) != null && strLine != ".")
                            message.Append(strLine.StartsWith("..") ? strLine.Substring(1) : strLine).Append("\r\n");
                        int n = Interlocked.Increment(ref m_nMessages);
                        string strPath = Path.Combine(OutputFolder, n + ".eml");
                        File.WriteAllText(strPath + ".tmp", "X-Envelope-From: " + strFrom + "\r\nX-Envelope-To: " + String.Join(", ", recipients) + "\r\n" + message);
                        File.Move(strPath + ".tmp", strPath);
                        strFrom = null;
                        recipients.Clear();
                        writer.WriteLine("250 OK queued as " + n);
                    }
                    else if (strCommand == "RSET")
                    {
                        strFrom = null;
                        recipients.Clear();
                        writer.WriteLine("250 OK");
                    }
                    else if (strCommand == "NOOP")
                        writer.WriteLine("250 OK");
                    else if (strCommand == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else
                        writer.WriteLine("502 Command not implemented");
                }
            }
        }

        private static string Address(string strLine)
        {
            int nStart = strLine.IndexOf('<'), nEnd = strLine.LastIndexOf('>');
            if (nStart >= 0 && nEnd > nStart)
                return strLine.Substring(nStart + 1, nEnd - nStart - 1).Trim();
            int nColon = strLine.IndexOf(':');
            return nColon >= 0 ? strLine.Substring(nColon + 1).Trim() : String.Empty;
        }

        public void Dispose()
        {
            m_listener.Stop();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: SmtpServer <port> <outputFolder>");
                return;
            }
            Server server = new Server(Int32.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("SMTP stand-in on 127.0.0.1:" + server.Port + ", writing to " + server.OutputFolder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
