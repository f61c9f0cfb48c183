/*
 * Declares the COM contracts for the chat manager. IChatManagerEvents is the dispatch-only
 * interface through which events reach COM clients. IChatManager is the call interface, with the
 * two folder properties, connect, disconnect and the four request methods.
 */
namespace eldefen.XSitesDesktop.Plugins.Chat
{
    [System.Runtime.InteropServices.GuidAttribute("A9A725EF-CA37-41ef-AAE8-D1AEB8941CE5")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IChatManagerEvents
    {
        /// <summary>
        /// COM clients bind to these events by DispId number, so renumbering one or reusing a
        /// number breaks existing clients even if the names stay the same.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void ContactOnlineStatusChanged(int nPassportID, string status);

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void LoginException(string strException);

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GeneralException(string strException, string strStack);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void IncomingFileTransferProgress(int nPercent);

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void IncomingFileTransferComplete(string strFullFilePath);

        /// <summary>
        /// Array arguments are passed by reference as object arrays, matching the ChatManager
        /// delegates, so handlers receive arrays of variants.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void ContactsReceived(ref object[] contacts);

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void FileListReceived(int nPassportID, ref object[] files);

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void WTInitialFoldersReceived(string strComputerName, ref object[] folders);

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void WTFolderReceived(int nFolderID, ref object[] folders, ref object[] reports);

    }

    [System.Runtime.InteropServices.GuidAttribute("D673C0C4-DD32-4431-882F-9E8814E367D9")]
    public interface IChatManager
    {
        string FileShareFolder
        {
            get;
        }

        string TempFolder
        {
            get;
        }

        bool Connect(int nPassportID, string strPassword);
        void Disconnect();
        void RequestRemoteFileList(int nPassportID);
        void RequestRemoteFile(int nPassportID, string strFile);
        void RequestWTFolder( int nFolderID );
        void RequestWTReport( int nReportID );
    }
}
