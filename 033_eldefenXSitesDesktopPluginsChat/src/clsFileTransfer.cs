using System.IO;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Message;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The file transfer clsConnectionManager holds: sends a file to a colleague over the chat
    /// connection, and writes the files colleagues send into the chat files folder, telling the
    /// owner of each one that arrived (a chat message from the sender whose body is the file).
    /// </summary>
    internal class clsFileTransfer
    {
        public event clsConnectionManager.IncomingFileTransferCompleteDelegate IncomingFileTransferComplete;
        public event Coversant.SoapBox.Events.PercentCompleteDataEventHandler FileData;

        private readonly clsConnection m_oConnection;

        public clsFileTransfer(clsConnection oConnection, string strChatFilesFolder)
        {
            m_oConnection = oConnection;
            oConnection.UserSession.LastBytestreamSaveLocation = strChatFilesFolder;
            oConnection.UserSession.FileReceived += OnFileReceived;
            oConnection.UserSession.FileData += delegate(Coversant.SoapBox.Core.Bytestreams.PercentCompleteDataEventArgs e)
            {
                if (FileData != null)
                    FileData(e);
            };
        }

        public void SendFile(string strID, string strFile)
        {
            if (!File.Exists(strFile))
                throw new FileNotFoundException("The file to send does not exist.", strFile);
            m_oConnection.UserSession.SendFile(new JabberID(strID), strFile);
        }

        private void OnFileReceived(JabberID from, string strFile)
        {
            ChatMessagePacket p = new ChatMessagePacket();
            p.SetAddressing(m_oConnection.LocalUser, from);
            p.Body = strFile;
            if (IncomingFileTransferComplete != null)
                IncomingFileTransferComplete(p);
        }
    }
}
