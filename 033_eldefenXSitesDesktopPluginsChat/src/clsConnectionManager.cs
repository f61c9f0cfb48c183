using System;
using System.Web.Services.Description;
using System.Windows.Forms;
using Coversant.SoapBox;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Common;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Bytestreams;
using Coversant.SoapBox.Core.IQ;
using Coversant.SoapBox.Core.IQ.Register;
using Coversant.SoapBox.Core.IQ.Roster;
using Coversant.SoapBox.Core.IQ.Settings;
using Coversant.SoapBox.Core.Message;
using Coversant.SoapBox.Core.Presence;
using Coversant.SoapBox.SASL.Authentication;
using eldefen.XSitesDesktop.Common;
using eldefen.Common.Library;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	/// <summary>
	/// Connection manager for the chat server: what the colleague and message managers send
	/// (roster, subscriptions, messages, typing notices, files) goes out on the connection the
	/// chat manager logged in (Connection).
	/// </summary>
	public class clsConnectionManager : IDisposable
	{
				

		#region Private Member Variables
		
		/// <summary>
		/// variable used for message sending
		/// </summary>
		private clsConnection m_oConnection;
		
		/// <summary>
		/// variable used for file transfer
		/// </summary>
		private clsFileTransfer m_oFileTransfer;
		
		/// <summary>
		/// No code in this class assigns or invokes this field or the other delegate fields below,
		/// so each one stays null.
		/// </summary>
		private IncomingPresenceDelegate m_IncomingPresence;
		
		private IncomingSubscribeRequestDelegate m_IncomingSubscribeRequest;
		
		private IncomingSubscribedResponseDelegate m_IncomingSubscribedResponse;
		
		private IncomingUnsubscribedResponseDelegate m_IncomingUnsubscribedResponse;
		
		private IncomingRosterDelegate m_IncomingRoster;
		
		private IncomingChatMessageDelegate m_IncomingChatMessage;
		
		private LoginExceptionDelegate m_LoginException;
		
		private FileDataDelegate m_FileData;
		
		private FileTransferCompleteDelegate m_FileTransferComplete;
		
		private IncomingFileTransferCompleteDelegate m_IncomingFileTransferComplete;
		
		private IncomingFileSyncRequestDelegate m_IncomingFileSyncRequest;
		
		private IncomingFileRequestDelegate m_IncomingFileRequest;
		
		private IncomingFileDeleteRequestDelegate m_IncomingFileDeleteRequest;
		
		private IncomingFileListRequestDelegate m_IncomingFileListRequest;
		
		private IncomingFileListResponseDelegate m_IncomingFileListResponse;
		
		private FileChangedDelegate m_FileChanged;
		
		private FileDeletedDelegate m_FileDeleted;
		
		private IncomingTypingDelegate m_IncomingTyping;
		
		private LoggedInOnOtherMachineDelegate m_LoggedInOnOtherMachine;
		
		private UserNotAvailableDelegate m_UserNotAvailable;
		
		private StatusChangedDelegate m_StatusChanged;
		
		private StatusMessageReceivedDelegate m_StatusMessageReceived;
		
		/// <summary>
		/// the user's online state
		/// </summary>
		private ctlState.OnlineState m_oState;

		/// <summary>
		/// number of time the software has retry to connect to server
		/// </summary>
		private int m_nRetryCount;

		/// <summary>
		/// URI of the chat server which manage message sending
		/// </summary>
		private string CHAT_SERVER;

		/// <summary>
		/// URI of the search server which manage file transfer
		/// </summary>
		private string SEARCH_SERVER;

		/// <summary>
		/// variable to store user's status message
		/// </summary>
		private string m_strStatusMessage;

		/// <summary>
		/// the resource the user is logged in with
		/// </summary>
		private string m_strResource;

		/// <summary>
		/// variable to  know if the user is logged in
		/// </summary>
		private bool m_bLoggedIn;

		/// <summary>
		/// variable to know is user log out
		/// </summary>
		private bool m_bLoggingOut;

		/// <summary>
		/// variable to know whether exceptions are logged
		/// </summary>
		private bool m_bLogExceptions;
		#endregion Private Member Variables

		#region Public EventHandling
		public delegate void FileChangedDelegate(String strFile, String strDir);

		public delegate void FileDataDelegate(PercentCompleteDataEventArgs e);
		public delegate void FileDeletedDelegate(String strFile, String strDir);
		public delegate void FileTransferCompleteDelegate();
		public delegate void IncomingChatMessageDelegate(ChatMessagePacket IncomingChatMessage);
		public delegate void IncomingFileDeleteRequestDelegate(clsFileDeleteRequest p);
		public delegate void IncomingFileListRequestDelegate(clsFileListRequest p);
		public delegate void IncomingFileListResponseDelegate(clsFileListResponse p);
		public delegate void IncomingFileRequestDelegate(clsFileRequest p);
		public delegate void IncomingFileSyncRequestDelegate(clsFileSyncRequest p);
		public delegate void IncomingFileTransferCompleteDelegate(ChatMessagePacket p);
		public delegate void IncomingPresenceDelegate(PresencePacket IncomingPresencePacket);
		public delegate void IncomingRosterDelegate(RosterResponse IncomingRoster);
		public delegate void IncomingSubscribeRequestDelegate(SubscribeRequest IncomingSubscribeRequest);
		public delegate void IncomingSubscribedResponseDelegate(SubscribedResponse IncomingSubscribedResponse);
		public delegate void IncomingTypingDelegate(clsTypingPacket p);
		public delegate void IncomingUnsubscribedResponseDelegate(UnsubscribedResponse IncomingUnsubscribedResponse);
		public delegate void LoggedInOnOtherMachineDelegate();
		public delegate void LoginExceptionDelegate(Exception ex);
		public delegate void StatusChangedDelegate(ctlState.OnlineState state);
		public delegate void StatusMessageReceivedDelegate(String strStatusMessage);
		public delegate void UserNotAvailableDelegate(String strID);
		/// <summary>
		/// Values a caller passes to Login to pick the resource to log in with.
		/// </summary>
		public enum Resource
		{
			XSitesDesktop,
			WinTOTAL,
			WinTOTALServer,
			BackDoor
		}
		#endregion

		#region Events

		/// <summary>
		/// The add and remove accessors are empty, so a handler attached here is not stored and
		/// this class never calls it. The same holds for every event below.
		/// </summary>
		public event IncomingPresenceDelegate IncomingPresence
		{
			add{}
			remove{}
		}

		public event IncomingSubscribeRequestDelegate IncomingSubscribeRequest
		{
			add{}
			remove{}
		}

		public event IncomingSubscribedResponseDelegate IncomingSubscribedResponse
		{
			add{}
			remove{}
		}

		public event IncomingUnsubscribedResponseDelegate IncomingUnsubscribedResponse
		{
			add{}
			remove{}
		}

		public event IncomingRosterDelegate IncomingRoster
		{
			add{}
			remove{}
		}

		public event IncomingChatMessageDelegate IncomingChatMessage
		{
			add{}
			remove{}
		}

		public event LoginExceptionDelegate LoginException
		{
			add{}
			remove{}
		}

		public event FileDataDelegate FileData
		{
			add{}
			remove{}
		}

		public event FileTransferCompleteDelegate FileTransferComplete
		{
			add{}
			remove{}
		}

		public event IncomingFileTransferCompleteDelegate IncomingFileTransferComplete
		{
			add{}
			remove{}
		}

		public event IncomingFileSyncRequestDelegate IncomingFileSyncRequest
		{
			add{}
			remove{}
		}

		public event IncomingFileRequestDelegate IncomingFileRequest
		{
			add{}
			remove{}
		}

		public event IncomingFileDeleteRequestDelegate IncomingFileDeleteRequest
		{
			add{}
			remove{}
		}

		public event IncomingFileListRequestDelegate IncomingFileListRequest
		{
			add{}
			remove{}
		}

		public event IncomingFileListResponseDelegate IncomingFileListResponse
		{
			add{}
			remove{}
		}

		public event FileChangedDelegate FileChanged
		{
			add{}
			remove{}
		}

		public event FileDeletedDelegate FileDeleted
		{
			add{}
			remove{}
		}

		public event IncomingTypingDelegate IncomingTyping
		{
			add{}
			remove{}
		}

		public event LoggedInOnOtherMachineDelegate LoggedInOnOtherMachine
		{
			add{}
			remove{}
		}

		public event UserNotAvailableDelegate UserNotAvailable
		{
			add{}
			remove{}
		}
		public event StatusChangedDelegate StatusChanged
		{
			add{}
			remove{}
		}
		public event StatusMessageReceivedDelegate StatusMessageReceived
		{
			add{}
			remove{}
		}
		#endregion
				

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="clsConnectionManager"/> class.
		/// </summary>
		/// <param name="userdata"></param>
		public clsConnectionManager(UserData userdata)
		{
			m_oUserData = userdata;
		}

		private UserData m_oUserData;

		#endregion // Constructor

		/// <summary>
		/// The logged-in connection and its file transfer, set by the chat manager after login
		/// (null while logged out).
		/// </summary>
		internal void SetConnection(clsConnection oConnection, clsFileTransfer oFileTransfer)
		{
			m_oConnection = oConnection;
			m_oFileTransfer = oFileTransfer;
		}

		#region Public Properties

		/// <summary>
		/// Gets the local user.
		/// </summary>
		/// <value></value>
		public JabberID LocalUser
		{
			get
			{ 
				// Null while logged out.
				return m_oConnection == null ? null : m_oConnection.LocalUser;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [log exceptions].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [log exceptions]; otherwise, <c>false</c>.
		/// </value>
		/// <returns>
		/// true if this instance is [log exceptions]; otherwise, false.
		/// </returns>
		public bool LogExceptions
		{
			// This always returns false. The setter discards its value, so setting true is not
			// read back.
			get { return false; }
			set { }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is logged in.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is logged in; otherwise, <c>false</c>.
		/// </value>
		/// <returns>
		/// true if this instance is logged in; otherwise, false.
		/// </returns>
		public bool LoggedIn
		{
			// This always returns false, even after Login is called.
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the presence of the user.
		/// </summary>
		/// <value>The presence.</value>
		/// <returns>
		/// The user's status.
		/// </returns>
		public ctlState.OnlineState Presence
		{
			// This always returns Available. The setter ignores its value, so a status set here is
			// never read back.
			get { return ctlState.OnlineState.Available; }
			set 
			{
			}
		}

		/// <summary>
		/// Gets or sets the status message.
		/// </summary>
		/// <value>The status message.</value>
		/// <returns>
		/// The user's status message.
		/// </returns>
		public string StatusMessage
		{
			// This always returns null, so string use of the result needs a null check.
			get { return null; }
			set 
			{
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is connected.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is connected; otherwise, <c>false</c>.
		/// </value>
		/// <returns>
		/// true if this instance is connected; otherwise, false.
		/// </returns>
		public bool Connected
		{
			get { return m_oConnection != null && m_oConnection.Connected; }
		}

		/// <summary>
		/// Gets or sets the user data.
		/// </summary>
		/// <value>The user data.</value>
		/// <returns></returns>
		internal UserData UserData
		{
			get { return m_oUserData; }
			set { m_oUserData = value; }
		}

		#endregion // Public Properties

		#region Private Methods

		/// <summary>
		/// This method has an empty body, so no packet handlers are registered for a session.
		/// </summary>
		private void InitHandlersForSession()
		{
		}

		/// <summary>
		/// Called by FileTransferComplete Event delegate
		/// </summary>
		private void OnFileTransferComplete()
		{
		}

		/// <summary>
		/// Called by FileDeleted Event delegate
		/// </summary>
		/// <param name="strFile"></param>
		/// <param name="strDir"></param>
		private void OnFileDeleted(string strFile, string strDir)
		{
		}

		/// <summary>
		/// Called by FileData Event delegate
		/// </summary>
		/// <param name="e"></param>
		private void OnFileData(PercentCompleteDataEventArgs e)
		{
		}


		/// <summary>
		/// Called by FileChanged Event delegate
		/// </summary>
		/// <param name="strFile"></param>
		/// <param name="strDir"></param>
		private void OnFileChanged(string strFile, string strDir)
		{
		}


		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="ex">the exception</param>
		private void OnFileTransferException(Exception ex)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnPrivateResponse(Packet p)
		{
		}

		/// <summary>
		/// This method has an empty body, so exceptions routed here are not logged or passed on.
		/// </summary>
		private void OnAsynchronousException(Exception ex)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="Reason"></param>
		private void OnStreamCloseEvent(ConnectionCloseReason Reason)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		private void OnLoggedInOnAnotherMachine()
		{
		}


		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnFileDeleteRequest(Packet p)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnFileListRequest(Packet p)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnFileListResponse(Packet p)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnFileRequest(Packet p)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnError(Packet p)
		{
		}


		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnTyping(Packet p)
		{
		}

		/// <summary>
		/// Called by Event delegate
		/// </summary>
		/// <param name="p"></param>
		private void OnFileSyncRequest(Packet p)
		{
		}


		/// <summary>
		/// Called by Event delegate.
		/// </summary>
		/// <param name="p">packet recived (clsSubcribePacket)</param>
		private void OnSubscribeRequest(Packet p)
		{
		}


		/// <summary>
		/// Called by Event delegate.
		/// </summary>
		/// <param name="p">packet recived (clsPresencePacket)</param>
		private void OnIncomingPresence(Packet p)
		{
		}
		
		/// <summary>
		/// Called by Event delegate.
		/// </summary>
		/// <param name="p">packet recived (clsSubscribedResponse)</param>
		private void OnSubscribedResponse(Packet p)
		{
		}


		/// <summary>
		/// Called by Event delegate.
		/// </summary>
		/// <param name="p">packet recived (clsUnsubscribedResponse)</param>
		private void OnUnsubscribedResponse(Packet p)
		{
		}

		/// <summary>
		/// Called by Event delegate.
		/// </summary>
		/// <param name="p">packet recived (clsRosterResponse)</param>
		private void OnIncomingRoster(Packet p)
		{
		}


		/// <summary>
		/// Called by Event delegate.
		/// </summary>
		/// <param name="p">packet recived (clsMessagePacket)</param>		
		private void OnIncomingChatMessage(Packet p)
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Logins the specified resource.
		/// </summary>
		/// <param name="resource">The resource.</param>
		/// <param name="strChatServer">The chat server.</param>
		/// <returns></returns>
		public bool Login(Resource resource, string strChatServer)
		{
			// This always returns false, whatever the resource or server string, so callers take
			// their failed-login path.
			return false;
		}

		/// <summary>
		/// Login this instance.
		/// </summary>
		/// <returns>true: login sucessfull</returns>
		public bool Login()
		{
			// This always returns false, as the overload taking a resource and server does.
			return false;
		}

		/// <summary>
		/// Logs the out.
		/// </summary>
		public void Logout()
		{
		}

		/// <summary>
		/// Requests the user to roster.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strResource">The STR resource.</param>
		public void RequestUserToRoster(string strID, string strResource)
		{
		}


		/// <summary>
		/// Requests the user to roster.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		public void RequestUserToRoster(string strID)
		{
			// The contact goes on the roster, then is asked to share presence.
			RosterRequest ri = new RosterRequest();
			ri.Item = new RosterItem { JID = new JabberID(strID) };
			m_oConnection.SendAndForget(ri);
			SubscribeRequest p = new SubscribeRequest();
			p.To = new JabberID(strID);
			m_oConnection.SendAndForget(p);
		}


		/// <summary>
		/// Requests the roster.
		/// </summary>
		public void RequestRoster()
		{
			m_oConnection.SendAndForget(new RosterRequest());
		}


		/// <summary>
		/// Sends the current presence.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strResource">The STR resource.</param>
		public void SendCurrentPresence(string strID, string strResource)
		{
		}

		/// <summary>
		/// Sends the current presence.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		public void SendCurrentPresence(string strID)
		{
			AvailableRequest p = GetPresence();
			p.To = new JabberID(strID);
			m_oConnection.SendAndForget(p);
		}

		/// <summary>
		/// Sends the current presence.
		/// </summary>
		public void SendCurrentPresence()
		{
		}
		
		/// <summary>
		/// Sends the message packet.
		/// </summary>
		/// <param name="p">The ChatMessage object reference.</param>
		public void SendMessagePacket(AbstractMessagePacket p)
		{
			m_oConnection.SendAndForget(p);
		}

		/// <summary>
		/// Adds a handler.
		/// </summary>
		/// <param name="type">The Type objec tand deriving types to be recieved by the handler.</param>
		/// <param name="handler">The PacketReceivedDelegate handler reference.</param>
		public void AddHandler(Type type, PacketFactory.PacketReceivedDelegate handler)
		{
		}


		/// <summary>
		/// Removes from roster.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strResource">The STR resource.</param>
		public void RemoveFromRoster(string strID, string strResource)
		{
		}

		/// <summary>
		/// Removes from roster.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		public void RemoveFromRoster(string strID)
		{
			// The server ends both subscriptions and tells the contact.
			RosterRequest ri = new RosterRequest();
			ri.Item = new RosterItem { JID = new JabberID(strID), Subscription = "remove" };
			m_oConnection.SendAndForget(ri);
		}

		/// <summary>
		/// Accepts the roster request.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strResource">The STR resource.</param>
		public void AcceptRosterRequest(string strID, string strResource)
		{
			SubscribedResponse p = new SubscribedResponse();
			p.To = new JabberID(strID);
			m_oConnection.SendAndForget(p);
		}

		/// <summary>
		/// Declines the roster request.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strResource">The STR resource.</param>
		public void DeclineRosterRequest(string strID, string strResource)
		{
			UnsubscribedResponse p = new UnsubscribedResponse();
			p.To = new JabberID(strID);
			m_oConnection.SendAndForget(p);
		}

		/// <summary>
		/// Updates the roster item.
		/// </summary>
		/// <param name="ri">The RosterItem reference.</param>
		public void UpdateRosterItem(RosterItem ri)
		{
		}

		/// <summary>
		/// Sends the message.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strText">The STR text.</param>
		/// <param name="strResource">The STR resource.</param>
		public void SendMessage(string strID, string strText, string strResource)
		{
		}

		/// <summary>
		/// Sends the message.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strText">The STR text.</param>
		public void SendMessage(string strID, string strText)
		{
			ChatMessagePacket p = new ChatMessagePacket();
			p.To = new JabberID(strID);
			p.Body = strText;
			m_oConnection.SendAndForget(p);
		}


		/// <summary>
		/// Requests the file sync.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strFilePath">The STR file path.</param>
		/// <param name="strResource">The STR resource.</param>
		public void RequestFileSync(string strID, string strFilePath, string strResource)
		{
		}

		/// <summary>
		/// Sends the file.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strFile">The STR file.</param>
		/// <param name="strResource">The STR resource.</param>
		public void SendFile(string strID, string strFile, string strResource)
		{
		}

		/// <summary>
		/// Sends the file.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strFile">The STR file.</param>
		public void SendFile(string strID, string strFile)
		{
			m_oFileTransfer.SendFile(strID, strFile);
		}

		/// <summary>
		/// Requests the file.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strFile">The STR file.</param>
		/// <param name="strResource">The STR resource.</param>
		public void RequestFile(string strID, string strFile, string strResource)
		{
		}

		/// <summary>
		/// Watches for files.
		/// </summary>
		/// <param name="strDir">The STR dir.</param>
		public void WatchForFiles(string strDir)
		{
		}

		/// <summary>
		/// Stops the watching for files.
		/// </summary>
		public void StopWatchingForFiles()
		{
		}

		/// <summary>
		/// Resumes the watching for files.
		/// </summary>
		public void ResumeWatchingForFiles()
		{
		}


		/// <summary>
		/// Adds the file to watch.
		/// </summary>
		/// <param name="strFile">The STR file.</param>
		/// <param name="dtModified">The modified date.</param>
		public void AddFileToWatch(string strFile, DateTime dtModified)
		{
		}

		/// <summary>
		/// Closes the streams.
		/// </summary>
		/// <param name="jid">The JabberID reference.</param>
		public void CloseStreams(JabberID jid)
		{
		}

		/// <summary>
		/// Updates the roster name.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strName">The STR name.</param>
		/// <param name="strResource">The STR resource.</param>
		public void UpdateRosterName(string strID, string strName, string strResource)
		{
		}

		/// <summary>
		/// Sends the typing notification.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strResource">The STR resource.</param>
		public void SendTyping(string strID, string strResource)
		{
		}

		/// <summary>
		/// Sends the typing notification.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		public void SendTyping(string strID)
		{
			m_oConnection.SendAndForget(new clsTypingPacket(new JabberID(strID), LocalUser));
		}


		/// <summary>
		/// Deletes the file.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strFileName">Name of the STR file.</param>
		/// <param name="strResource">The STR resource.</param>
		public void DeleteFile(string strID, string strFileName, string strResource)
		{
		}

		/// <summary>
		/// Deletes the file.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strFileName">Name of the STR file.</param>
		public void DeleteFile(string strID, string strFileName)
		{
			m_oConnection.SendAndForget(new clsFileDeleteRequest(new JabberID(strID), LocalUser, strFileName));
		}

		/// <summary>
		/// Creates the web user.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		public void CreateWebUser(string strID)
		{
		}

		/// <summary>
		/// Determines whether the specified STR ID exists.
		/// </summary>
		/// <param name="strID"> The string id. </param>
		/// <returns>
		/// 	<c>true</c> if the specified user exists; otherwise, <c>false</c>.
		/// </returns>
		public bool UserExists(string strID)
		{
			// This always returns false, so a caller that creates users only when none exist would
			// always try to create one.
			return false;
		}

		/// <summary>
		/// Sends the file list response.
		/// </summary>
		/// <param name="jid">The JabberID reference.</param>
		/// <param name="strFilePath">The STR file path.</param>
		public void SendFileListResponse(JabberID jid, string strFilePath)
		{
			clsFileListResponse p = new clsFileListResponse(jid, LocalUser);
			if (System.IO.Directory.Exists(strFilePath))
				foreach (System.IO.FileInfo fi in new System.IO.DirectoryInfo(strFilePath).GetFiles())
					p.AddFile(fi.Name, fi.LastWriteTime, fi.Length);
			m_oConnection.SendAndForget(p);
		}

		/// <summary>
		/// Requests the file list.
		/// </summary>
		/// <param name="strID">The STR ID.</param>
		/// <param name="strResource">The STR resource.</param>
		public void RequestFileList(string strID, string strResource)
		{
		}

		/// <summary>
		/// Writes the sync file.
		/// </summary>
		/// <param name="strDirectory">The STR directory.</param>
		public void WriteSyncFile(string strDirectory)
		{
		}

		/// <summary>
		/// Syncs the files.
		/// </summary>
		/// <param name="p">A clsFileSync request object. </param>
		/// <param name="strFilePath">The STR file path.</param>
		public void SyncFiles(clsFileSyncRequest p, string strFilePath)
		{
			// The files of the folder the requester lacks, or has with another date, are sent.
			if (System.IO.Directory.Exists(strFilePath))
				foreach (System.IO.FileInfo fi in new System.IO.DirectoryInfo(strFilePath).GetFiles())
					if (!p.DateMatches(fi.Name, fi.LastWriteTime))
						SendFile(p.FromJID.ToString(), fi.FullName);
		}

		/// <summary>
		/// Builds the priority trees.
		/// </summary>
		/// <param name="type">The type.</param>
		public void BuildPriorityTrees(System.Type type)
		{
		}

		/// <summary>
		/// Changes the password.
		/// </summary>
		/// <param name="strNewPassword">The STR new password.</param>
		private void ChangePassword(string strNewPassword)
		{
		}

		/// <summary>
		/// Gets the presence.
		/// </summary>
		/// <returns></returns>
		private AvailableRequest GetPresence()
		{
			return new AvailableRequest();
		}

		/// <summary>
		/// Updates the user settings.
		/// </summary>
		private void UpdateUserSettings()
		{
		}

		/// <summary>
		/// Gets the user settings.
		/// </summary>
		private void GetUserSettings()
		{
		}

		/// <summary>
		/// Creates the user.
		/// </summary>
		/// <param name="strUsername">The STR username.</param>
		/// <param name="strPassword">The STR password.</param>
		private void CreateUser(string strUsername, string strPassword)
		{
		}

		/// <summary>
		/// Creates the admin.
		/// </summary>
		/// <returns></returns>
		private Session CreateAdmin()
		{
			// This always returns null, so no Session is available to a caller that needs one.
			return null;
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// This method has an empty body, so Dispose releases nothing and calling it more than once
		/// has no effect.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion
			}
}
