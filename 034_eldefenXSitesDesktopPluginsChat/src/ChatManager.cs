/*
 * Connects a user to a chat server through the shared Provider instance and turns the Provider's
 * incoming roster, presence, file and folder traffic into plain events for COM clients. It also
 * sends file, folder and report requests. Connect or the two-argument constructor runs Init. Init
 * stores the credentials, resets the contact list, picks the temp folders, writes process-wide
 * gateway settings, registers the Provider callbacks and connects. Incoming data flows from the
 * Provider into the private Manager_ handlers, which reshape it into object arrays or plain values
 * and raise the matching event. Requests go out as packets addressed to a fixed remote resource.
 */
using System;
using System.Collections.Generic;
using Coversant.SoapBox.Common;
using Coversant.SoapBox.Configuration;
using Coversant.SoapBox.Events;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Presence;
using Coversant.SoapBox.Core.Message;
using Coversant.SoapBox.Core.IQ.Search;
using Coversant.SoapBox.Core.IQ.Register;
using Coversant.SoapBox.Core.IQ.Roster;
using Coversant.SoapBox.Core.IQ.Gateway;
using Coversant.SoapBox.Core.IQ.Agent;
using Coversant.SoapBox.Core.IQ.Avatar;
using Coversant.SoapBox.Core.IQ.VCard;
using Coversant.SoapBox.Core.IQ.Version;
using Coversant.SoapBox.Core.IQ.VC;
using Coversant.SoapBox.Core.Bytestreams;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Session;
using System.Runtime.Remoting;
using System.Security.Principal;
using System.Security.Cryptography;
using System.EnterpriseServices;
using System.IO;
using System.Diagnostics;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    // because this class handles events (incoming network traffic) every method
    // (including ctor and dtor) needs to talk to windows via STA thread. The easiest
    // way to wire this up is to use ENTERPRISE SERVICES!
    [EventTrackingEnabledAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("E3796751-D77C-4e0b-AD37-4E4901143001")]
    [System.Runtime.InteropServices.ProgIdAttribute("eldefen.XSitesDesktop.Plugins.Chat.ChatManager")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(eldefen.XSitesDesktop.Plugins.Chat.IChatManagerEvents))]
    public class ChatManager : IChatManager
    {
        /// <summary>
        /// Each event is backed by a private delegate field with explicit add and remove accessors.
        /// The event names match the IChatManagerEvents methods named in the ComSourceInterfaces
        /// attribute, which is how COM clients receive them, so renaming one breaks that link.
        /// </summary>
        public delegate void ContactOnlineStatusChangedDelegate(int nPassportID, string status);
        private ContactOnlineStatusChangedDelegate ContactOnlineStatusChangedEvent;

        /// <summary>
        /// Contacts are passed as a ref object array so COM callers get an array of variants; the
        /// file, folder and report events use the same pattern.
        /// </summary>
        public delegate void ContactsReceivedDelegate(ref object[] contacts);
        private ContactsReceivedDelegate ContactsReceivedEvent;
        private delegate void ContactsReceivedThreadSafeDelegate( Packet p );

        public delegate void LoginExceptionDelegate(string strException);
        private LoginExceptionDelegate LoginExceptionEvent;

        public delegate void FileListReceivedDelegate(int nPassportID, ref object[] files);
        private FileListReceivedDelegate FileListReceivedEvent;

        public delegate void GeneralExceptionDelegate(string strException, string strStack);
        private GeneralExceptionDelegate GeneralExceptionEvent;

        public delegate void IncomingFileTransferProgressDelegate(int nPercent);
        private IncomingFileTransferProgressDelegate IncomingFileTransferProgressEvent;

        public delegate void IncomingFileTransferCompleteDelegate(string strFullFilePath);
        private IncomingFileTransferCompleteDelegate IncomingFileTransferCompleteEvent;

        public delegate void WTInitialFoldersReceivedDelegate(string strComputerName, ref object[] folders);
        private WTInitialFoldersReceivedDelegate WTInitialFoldersReceivedEvent;

        public delegate void WTFolderReceivedDelegate(int nFolderID, ref object[] folders, ref object[] reports);
        private WTFolderReceivedDelegate WTFolderReceivedEvent;


        /// <summary>
        /// Credentials from the last Init; the passport number also forms the user name given to
        /// the Provider.
        /// </summary>
        private int m_nPassportID;
        private string m_strPassword;

        private string m_strFileShareFolder;
        private string m_strTempFolder;

        /// <summary>
        /// Filled only from the first non-empty roster after each Init. Init replaces it with an
        /// empty list, which is what lets the next roster be taken.
        /// </summary>
        private List<IContact> m_oContacts;

        // ----------------------------------------------------

        public event ContactsReceivedDelegate ContactsReceived
        {
            add { ContactsReceivedEvent += value; }
            remove { ContactsReceivedEvent -= value; }
        }

        public event ContactOnlineStatusChangedDelegate ContactOnlineStatusChanged
        {
            add { ContactOnlineStatusChangedEvent += value; }
            remove { ContactOnlineStatusChangedEvent -= value; }
        }

        public event LoginExceptionDelegate LoginException
        {
            add { LoginExceptionEvent += value; }
            remove { LoginExceptionEvent -= value; }
        }

        public event FileListReceivedDelegate FileListReceived
        {
            add { FileListReceivedEvent += value; }
            remove { FileListReceivedEvent -= value; }
        }

        public event GeneralExceptionDelegate GeneralException
        {
            add { GeneralExceptionEvent += value; }
            remove { GeneralExceptionEvent -= value; }
        }

        public event IncomingFileTransferProgressDelegate IncomingFileTransferProgress
        {
            add { IncomingFileTransferProgressEvent += value; }
            remove { IncomingFileTransferProgressEvent -= value; }
        }

        public event IncomingFileTransferCompleteDelegate IncomingFileTransferComplete
        {
            add { IncomingFileTransferCompleteEvent += value; }
            remove { IncomingFileTransferCompleteEvent -= value; }
        }

        public event WTInitialFoldersReceivedDelegate WTInitialFoldersReceived
        {
            add { WTInitialFoldersReceivedEvent += value; }
            remove { WTInitialFoldersReceivedEvent -= value; }
        }

        public event WTFolderReceivedDelegate WTFolderReceived
        {
            add { WTFolderReceivedEvent += value; }
            remove { WTFolderReceivedEvent -= value; }
        }

        // ----------------------------------------------------

        public ChatManager()
        {
        }

        /// <summary>
        /// Connects immediately by running Init. The parameterless constructor leaves every field
        /// unset until Connect is called, so both folder properties return null before then.
        /// </summary>
        public ChatManager( int nPassportID, string strPassword )
        {
            this.Init( nPassportID, strPassword );
        }

        //
        // public members
        //
        public bool Connect( int nPassportID, string strPassword )
        {
            // Works the same as the two-argument constructor. It reports true once Init returns,
            // and any exception from Init, such as a non-numeric gateway port setting, reaches the
            // caller instead.
            this.Init( nPassportID, strPassword );

            return true;
        }

        public void Disconnect()
        {
            // Acts on the Provider returned by Provider.Instance(), the same one Init connected;
            // when it is not connected, nothing is sent.
            Provider d = Provider.Instance();

            if ( d.Connected == true )
            {
                // An OFFLINE presence is sent before the connection closes so contacts see the
                // user go offline; once Disconnect has run, the packet could no longer go out.
                Presence sp = new Presence();
                sp.State = PresenceState.OFFLINE;
                sp.Status = "Offline";
                d.SendPacket( sp );
                d.Disconnect();
            }
        }

        public string TempFolder
        {
            get { return this.m_strTempFolder; }
        }

        public string FileShareFolder
        {
            get { return this.m_strFileShareFolder; }
        }

        /// <summary>
        /// Uses SendRequest, which returns the reply bytes, whereas the other request methods use
        /// SendPacket. FileListReceived is raised separately from Manager_IncomingFileListResponse
        /// when a clsFileListResponse arrives.
        /// </summary>
        public void RequestRemoteFileList( int nPassportID )
        {
            clsFileListRequest v_oRequest = new clsFileListRequest();

            v_oRequest.PassportID = nPassportID;
            v_oRequest.JID = "remoteuser@jabber/WinTOTAL";

            byte[] responseBytes = Provider.Instance().SendRequest(v_oRequest);
        }

        /// <summary>
        /// Only sends the request; nothing here waits for or checks a reply.
        /// </summary>
        public void RequestRemoteFile( int nPassportID, string strFile )
        {
            // create a FILE REQUEST packet
            clsFileRequest v_oRequest = new clsFileRequest();
            v_oRequest.PassportID = nPassportID;
            v_oRequest.JID = "remoteuser@jabber/WinTOTAL";
            v_oRequest.FileName = strFile;

            Provider.Instance().SendPacket( v_oRequest );
        }

        /// <summary>
        /// The matching clsWTFolderResponse is handled by Manager_IncomingWTFolderResponse, which
        /// raises WTFolderReceived.
        /// </summary>
        public void RequestWTFolder( int nFolderID )
        {
            // create a FOLDER CONTENTS REQUEST packet
            clsWTFolderRequest v_oRequest = new clsWTFolderRequest();
            v_oRequest.FolderID = nFolderID;
            v_oRequest.JID = "remoteuser@jabber/WinTOTAL";

            Provider.Instance().SendPacket( v_oRequest );
        }

        public void RequestWTReport( int nReportID )
        {
            // create a REPORT REQUEST packet
            clsWTReportRequest v_oRequest = new clsWTReportRequest();
            v_oRequest.ReportID = nReportID;
            v_oRequest.JID = "remoteuser@jabber/WinTOTAL";

            Provider.Instance().SendPacket( v_oRequest );
        }

        //
        // private members
        //
        private void Manager_IncomingFileTransferComplete( ChatMessagePacket p )
        {
            // Only the file name part of p.Body is kept and joined to the Provider's last save
            // location. For example, a body of C:\in\a.txt with location D:\save gives
            // D:\save\a.txt.
            try
            {
                // p.Body is the path the file was written to, in the save directory.
                string strFile = Path.Combine(Provider.Instance().LastBytestreamSaveLocation, Path.GetFileName(p.Body));
                Debug.WriteLine("File transfer complete: " + strFile);
                // Invoked without a null check, so with no subscriber the call throws and the
                // catch below writes it to the debug output. The same holds for the progress,
                // login and presence events.
                this.IncomingFileTransferCompleteEvent(strFile);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ChatMessage: " + ex.ToString());
            }
        }

        /// <summary>
        /// Forwards the Provider's percent-complete value unchanged, with no scaling or throttling.
        /// </summary>
        private void Manager_FileData( PercentCompleteDataEventArgs e )
        {
            try
            {
                this.IncomingFileTransferProgressEvent(e.PercentComplete);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("File transfer: " + ex.ToString());
            }
        }

        private void Manager_IncomingFileListResponse( clsFileListResponse p )
        {
            try
            {
                List<object[]> v_oFiles = new List<object[]> ();

                // Each entry of p.Files must be an object array of at least three items, and its
                // first two items are swapped: {a, b, c} becomes {b, a, c}, the order
                // FileListReceived subscribers get. A shorter entry throws, and the catch drops
                // the whole list.
                foreach ( object[] v_o in p.Files )
                {
                    // add each one of these in the array!
                    v_oFiles.Add( new object[] {
						v_o[1], v_o[0], v_o[2]
					} );
                }

                object[] v_oFileArray = v_oFiles.ToArray();

                // Null-checked, so with no subscriber the built list is simply discarded.
                if ( this.FileListReceivedEvent != null )
                    this.FileListReceivedEvent( p.PassportID, ref v_oFileArray );
            }
            catch ( Exception ex )
            {
                Debug.WriteLine( "Receiving file list: " + ex.ToString() );
            }
        }

        /// <summary>
        /// Only the exception message reaches subscribers; the stack trace is not passed on.
        /// </summary>
        private void Manager_LoginException( Exception ex )
        {
            try
            {
                this.LoginExceptionEvent( ex.Message );
            }
            catch ( Exception exx )
            {
                Debug.WriteLine( exx.ToString() );
            }
        }

        private void Manager_IncomingRoster( RosterResponse IncomingRoster )
        {
            try
            {
                // An empty roster is ignored. So is a roster arriving while the contact list
                // already holds entries, so a later roster in the same session never adds or
                // updates contacts.
                if ( IncomingRoster.RosterItems.Length > 0 )
                {
                    // if this is the SECOND roster we got, don't add them
                    // again to the list items!
                    if ( this.m_oContacts.Count == 0 )
                    {
                        // add contact to the list, if their status is what we need
                        // BLANK should just be left in there (offline)
                        foreach ( RosterItem v_o in IncomingRoster.RosterItems )
                        {
                            // The contact's passport number is its address UserID parsed as an
                            // int. A non-numeric UserID throws and the catch logs it. Contacts
                            // added before it stay in the list, which then keeps later rosters
                            // from filling in the rest.
                            this.m_oContacts.Add( new Contact( v_o.Name, int.Parse( ( ( StandardAddress )v_o.Contact ).UserID ) ) );
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                Debug.WriteLine( ex.ToString() );
            }
        }

        private void Manager_IncomingPresence( PresencePacket IncomingPresencePacket )
        {
            try
            {
                // A packet that is not a Presence gives null here, and the next line throws into
                // the catch; a presence without a sender is skipped.
                Presence iPresence = IncomingPresencePacket as Presence;
                if ( iPresence.FromAddress != null )
                {
                    // The sender's UserID must parse as an int. The Status text is passed on as
                    // the new status, and no Contact in m_oContacts is updated.
                    this.ContactOnlineStatusChangedEvent( int.Parse( ( ( StandardAddress )iPresence.FromAddress ).UserID ), iPresence.Status );
                }
            }
            catch ( Exception ex )
            {
                Debug.WriteLine( ex.ToString() );
            }
        }

        /// <summary>
        /// There is no try/catch here, so an element of p.Folders that is not a WTFolder throws out
        /// of this handler to whatever called it.
        /// </summary>
        private void Manager_IncomingWTInitialFolderResponse( clsWTInitialFolderResponse p )
        {
            Debug.WriteLine( "Got initial folder response packet" );

            // convert folders into the proper type, & send it!
            List<object[]> v_o = new List<object[]>();

            foreach ( object o in p.Folders )
            {
                WTFolder v_oFolder = ( WTFolder )o;

                // Each folder is copied into a new WTFolder and wrapped in its own one-element
                // object array, so three folders arrive as an array of three single-item arrays.
                v_o.Add( new object[]{
				new global::eldefen.XSitesDesktop.Plugins.Chat.WTFolder(
					v_oFolder.FolderID, v_oFolder.ParentID, v_oFolder.Flags, 
					v_oFolder.ForceRebuild, v_oFolder.DirName, v_oFolder.Descrip, v_oFolder.DriveSerialNum )
			} );
            }

            object[] v_oFolderArray = v_o.ToArray();

            if ( this.WTInitialFoldersReceivedEvent != null )
                this.WTInitialFoldersReceivedEvent( p.ComputerName, ref v_oFolderArray );
        }

        /// <summary>
        /// Builds two independent arrays, folders first and then reports, each element wrapped in a
        /// one-element object array as in the initial folder handler. A bad element throws to the
        /// caller, since there is no try/catch.
        /// </summary>
        private void Manager_IncomingWTFolderResponse( clsWTFolderResponse p )
        {
            Debug.WriteLine( "Got folder contents response packet" );

            // first, build the FOLDERS array
            List<object[]> v_oFolders = new List<object[]>();

            foreach ( object o in p.Folders )
            {
                WTFolder v_oFolder = ( WTFolder )o;

                v_oFolders.Add( new object[]{
					new global::eldefen.XSitesDesktop.Plugins.Chat.WTFolder(
						v_oFolder.FolderID, v_oFolder.ParentID, v_oFolder.Flags, 
						v_oFolder.ForceRebuild, v_oFolder.DirName, v_oFolder.Descrip, v_oFolder.DriveSerialNum )
				} );
            }

            // now, build the REPORTS array
            List<object[]> v_oReports = new List<object[]>();

            foreach ( object o in p.Reports )
            {
                WTReport v_oReport = ( WTReport )o;

                v_oReports.Add( new object[]{
					new global::eldefen.XSitesDesktop.Plugins.Chat.WTReport(
						v_oReport.Filename, v_oReport.Descrip, v_oReport.ReportID )
				} );
            }

            object[] v_oFolderArray = v_oFolders.ToArray();
            object[] v_oReportArray = v_oReports.ToArray();

            // Both arrays go out together with the folder ID from the response; with no subscriber
            // nothing is raised.
            if ( this.WTFolderReceivedEvent != null )
                this.WTFolderReceivedEvent( p.FolderID, ref v_oFolderArray, ref v_oReportArray );
        }

        /// <summary>
        /// Order matters here. The credentials, folders and static gateway settings are written
        /// first, the handlers are attached next, and Connect runs last, so everything is in place
        /// before any traffic can arrive.
        /// </summary>
        private void Init( int nPassportID, string strPassword )
        {
            this.m_nPassportID = nPassportID;
            this.m_strPassword = strPassword;

            // A fresh list on every Init, which is what lets Manager_IncomingRoster accept the
            // next roster.
            this.m_oContacts = new List<IContact>();

            // Both folders point to the same directory: TEMP, else the temporary folder (as the
            // Provider's save location).
            this.m_strFileShareFolder = Environment.GetEnvironmentVariable( "TEMP" ) ?? Path.GetTempPath();
            this.m_strTempFolder = this.m_strFileShareFolder;

            // Appends a separator only when it is missing: C:\Temp becomes C:\Temp\, while
            // C:\Temp\ is left as is. Each folder is checked on its own even though both start
            // from the same value.
            if ( this.m_strFileShareFolder.EndsWith( Path.DirectorySeparatorChar.ToString() ) == false )
                this.m_strFileShareFolder += Path.DirectorySeparatorChar;

            if ( this.m_strTempFolder.EndsWith( Path.DirectorySeparatorChar.ToString() ) == false )
                this.m_strTempFolder += Path.DirectorySeparatorChar;

            // These are static settings, so they apply to every instance in the process. The
            // gateway is the common settings' CHAT/GATEWAYHOST and GATEWAYPORT (of WinTOTAL, the
            // program that calls this API).
            eldefen.Common.Library.CommonSettings oSettings = new eldefen.Common.Library.CommonSettings( eldefen.Common.Library.ProductInfo.Applications.WinTOTAL );
            // A fixed local proxy host and port are set no matter what the settings hold.
            XSitesExeConfig.ProxyHost = "127.0.0.1";
            XSitesExeConfig.ProxyPort = 8080;
            XSitesExeConfig.GateSCHost = oSettings.GetValue( "CHAT", "GATEWAYHOST", "chatmaster.example" );
            // The port setting goes through int.Parse, so a non-numeric value throws out of Init
            // and so out of Connect or the constructor.
            XSitesExeConfig.GateSCPort = int.Parse( oSettings.GetValue( "CHAT", "GATEWAYPORT", "5222" ) );

            Provider p = Provider.Instance();

            // The user name is the passport number followed by a fixed domain and resource suffix,
            // the same suffix the request methods address.
            string username = nPassportID + "@jabber/WinTOTAL";
            p.EstablishIdentity(username, strPassword);

            // Each Provider callback below is routed to one private handler, which reshapes the
            // data and raises the matching public event.
            p.IncomingRoster += new RosterEventHandler(this.Manager_IncomingRoster);
            p.IncomingPresencePacket += new PacketEventHandler(this.Manager_IncomingPresence);
            p.LoginException += new ExceptionEventHandler(this.Manager_LoginException);
            p.IncomingFileListResponse +=
                new global::eldefen.XSitesDesktop.Plugins.Chat.clsFileListResponseDelegate(this.Manager_IncomingFileListResponse);
            p.FileData +=
                new global::Coversant.SoapBox.Events.PercentCompleteDataEventHandler(this.Manager_FileData);
            p.IncomingFileTransferComplete += this.Manager_IncomingFileTransferComplete;
            p.IncomingWTInitialFolderResponse +=
                new global::eldefen.XSitesDesktop.Plugins.Chat.clsWTInitialFolderResponseDelegate(
                Manager_IncomingWTInitialFolderResponse);
            p.IncomingWTFolderResponse +=
                new global::eldefen.XSitesDesktop.Plugins.Chat.clsWTFolderResponseDelegate(
                Manager_IncomingWTFolderResponse);

            p.Connect();
        }

        /// <summary>
        /// Returns true only when int.Parse accepts the whole string; null, non-numeric or
        /// out-of-range input throws inside and gives false.
        /// </summary>
        private bool IsNumeric( string strVal )
        {
            try
            {
                int aNum = int.Parse( strVal );
                return true;
            }
            catch ( Exception ex )
            {
                return false;
            }
        }
    }	// end of MANAGER class
} // end of namespace
