using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security;
using System.Threading;
using System.Xml;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>The request that asks a web visitor's chat page to (re)connect to the user.</summary>
    internal static class clsWebChatRequestXML
    {
        public static string Item(string strHiddenName, string strCompanyName, string strID, string strClientFolder)
        {
            return "<WebChatRequest><HiddenName>" + SecurityElement.Escape(strHiddenName) + "</HiddenName><CompanyName>"
                + SecurityElement.Escape(strCompanyName) + "</CompanyName><ID>" + SecurityElement.Escape(strID)
                + "</ID><ClientFolder>" + SecurityElement.Escape(strClientFolder) + "</ClientFolder></WebChatRequest>";
        }
    }

    /// <summary>
    /// A chat request to a web visitor's page, whose answers (the visitor's messages, commands,
    /// page changes, or no answer) come back as its events. It goes through the web chat server
    /// of the user's XSites (Server: the XSites site, the desktop's WebSite setting), which
    /// answers when the page took it (Accepted), changed page first (PageChanged) or did not
    /// answer in time (Timeout).
    /// </summary>
    internal class WebChatRequest
    {
        public delegate void OnUserMsg(string strID, string strText);
        public delegate void OnCommand(string strID, string strCmd);
        public delegate void OnPageChanged();
        public delegate void OnTimeout();

        public event OnUserMsg UserMsg;
        public event OnCommand Command;
        public event OnPageChanged PageChanged;
        public event OnTimeout Timeout;

        private readonly string m_strXML;

        public WebChatRequest(string strXML)
        {
            m_strXML = strXML;
        }

        /// <summary>The site of the web chat server (host[:port], or a URL).</summary>
        public static string Server;

        /// <summary>
        /// Posts the request from a worker thread; its answer is raised on the caller's thread
        /// (its synchronization context).
        /// </summary>
        public void Send()
        {
            SynchronizationContext oCaller = SynchronizationContext.Current ?? new SynchronizationContext();
            UriBuilder ub = new UriBuilder(Server.Contains("://") ? Server : "http://" + Server);
            ub.Path = "webchat";
            ThreadPool.QueueUserWorkItem(delegate
            {
                XmlDocument oAnswer = new XmlDocument();
                try
                {
                    using (WebClient oWeb = new WebClient())
                        oAnswer.LoadXml(oWeb.UploadString(ub.Uri, m_strXML));
                }
                catch (WebException ex)
                {
                    eldefen.XSitesDesktop.Common.Debug.EventLog.WriteEvent("Web chat server " + ub.Uri + ": " + ex.Message, eldefen.XSitesDesktop.Common.Debug.EventType.Error);
                    return;
                }
                string strID = oAnswer.SelectSingleNode("WebChatResponse/ID").InnerText;
                string strResult = oAnswer.SelectSingleNode("WebChatResponse/Result").InnerText;
                oCaller.Post(delegate
                {
                    if (strResult == "PageChanged" && PageChanged != null)
                        PageChanged();
                    else if (strResult == "Timeout" && Timeout != null)
                        Timeout();
                    else if (Command != null)
                        Command(strID, strResult);
                }, null);
            });
        }
    }

    /// <summary>Shows a folder named in a conversation (a link ending in a backslash).</summary>
    internal class FindFile
    {
        private readonly string m_strPath;

        public FindFile(string strPath)
        {
            m_strPath = strPath;
        }

        /// <summary>Opens the folder when it exists.</summary>
        public void FindAndClose()
        {
            string strPath = m_strPath.TrimEnd('\\', '/');
            if (Directory.Exists(strPath))
                eldefen.XSitesDesktop.Common.Applicationx.OpenFolder(strPath);
        }
    }
}

namespace eldefen.XSitesDesktop.Common
{
    internal static class Applicationx
    {
        /// <summary>Opens the folder in the desktop's file browser.</summary>
        public static void OpenFolder(string strFolder)
        {
            Directory.CreateDirectory(strFolder);
            Process.Start(strFolder);
        }
    }
}

namespace eldefen.XSitesDesktop.Common.Debug
{
    public enum EventType { Information, Warning, Error }

    /// <summary>The desktop's event log: entries go to the trace listeners.</summary>
    internal static class EventLog
    {
        public static void WriteEvent(string strMessage, EventType nType)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("s") + " " + nType + ": " + strMessage);
        }
    }
}
