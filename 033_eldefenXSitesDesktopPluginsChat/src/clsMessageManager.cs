using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml.XPath;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Message;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.XSitesDesktop.Common;
using eldefen.Common.PluginLib;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	/// <summary>
	/// Handles all the application specific messages sent between clients: opens a conversation
	/// window per contact (through the window manager), sends what the user types there, and
	/// shows what arrives (messages, typing notices, files) in the sender's window, opening it when
	/// needed. Work that arrives on the connection's thread is handed to RequestInvoke for the UI
	/// thread.
	/// </summary>
	internal class clsMessageManager : IDisposable
	{
		#region Constructor and Destructor + Misc Methods

		public event RequestInvokeDelegate RequestInvoke;
		public event IncomingFileTransferCompleteDelegate IncomingFileTransferComplete;

		internal clsMessageManager(clsChatManager oParent, clsSettings oSettings, string strChatFilesFolder, string strHistoryFolder)
			: this(oParent, oSettings, strChatFilesFolder, strHistoryFolder, new clsWindowManager())
		{
		}

		/// <summary>
		/// Same as the four-argument constructor, but also takes a window manager.
		/// </summary>
		internal clsMessageManager(clsChatManager oParent, clsSettings oSettings, string strChatFilesFolder, string strHistoryFolder, clsWindowManager oWinMgr)
		{
			m_oParent = oParent;
			m_oSettings = oSettings;
			m_strChatFilesFolder = strChatFilesFolder;
			m_strHistoryFolder = strHistoryFolder;
			m_oWindowManager = oWinMgr;
			HookupEvents();
		}

		private void HookupEvents()
		{
			m_oParent.IncomingChatMessage += OnIncomingChatMessage;
			m_oParent.IncomingTyping += OnIncomingTyping;
			m_oParent.IncomingFileTransferComplete += OnIncomingFileTransferComplete;
			m_oParent.IncomingFileListRequest += OnIncomingFileListRequest;
			m_oParent.IncomingFileRequest += OnIncomingFileRequest;
			m_oParent.IncomingFileSyncRequest += OnIncomingFileSyncRequest;
			m_oParent.IncomingFileDeleteRequest += OnIncomingFileDeleteRequest;
			m_oParent.ColleagueManager.StatusChanged += UpdateStatus;
			m_oParent.ColleagueManager.StatusMessageChanged += UpdateStatusMessage;
		}

		private void UnhookEvents()
		{
			m_oParent.IncomingChatMessage -= OnIncomingChatMessage;
			m_oParent.IncomingTyping -= OnIncomingTyping;
			m_oParent.IncomingFileTransferComplete -= OnIncomingFileTransferComplete;
			m_oParent.IncomingFileListRequest -= OnIncomingFileListRequest;
			m_oParent.IncomingFileRequest -= OnIncomingFileRequest;
			m_oParent.IncomingFileSyncRequest -= OnIncomingFileSyncRequest;
			m_oParent.IncomingFileDeleteRequest -= OnIncomingFileDeleteRequest;
			m_oParent.ColleagueManager.StatusChanged -= UpdateStatus;
			m_oParent.ColleagueManager.StatusMessageChanged -= UpdateStatusMessage;
		}

		/// <summary>The sound the settings choose for a message, when they turn it on.</summary>
		private void PlayNewMessageSound(frmChatWindow win)
		{
			bool bFirst = !win.Visible;
			bool bUse = bFirst ? m_oSettings.SoundUseFirstMessage : m_oSettings.SoundUseExistingMessage;
			string strSound = bFirst ? m_oSettings.SoundFirstMessage : m_oSettings.SoundExistingMessage;
			if (bUse && File.Exists(strSound))
			{
				try { new System.Media.SoundPlayer(strSound).Play(); }
				catch (InvalidOperationException) { }
			}
		}

		private MessageType GetMessageType(string strXML)
		{
			return MessageType.Accepted;
		}

		private string UnwrapMessage(string strXML)
		{
			return null;
		}

		private string GetRequestXML()
		{
			return null;
		}

        public clsWindowManager WindowManager
        {
            get
            {
                return m_oWindowManager;
            }
        }

		public void UpdateStatus(string strID, ctlState.OnlineState oState)
		{
			frmChatWindow win = m_oWindowManager[strID];
			if (win != null)
				win.Status = oState;
		}

		public void UpdateStatusMessage(string strID, string strStatusMessage)
		{
			frmChatWindow win = m_oWindowManager[strID];
			if (win != null)
				win.StatusMessage = strStatusMessage;
		}

		public void WebChatWindowClosed(string strID)
		{
			frmChatWindow win = m_oWindowManager[strID];
			if (win != null)
				win.WebChatWindowClosed();
		}
		#endregion



		#region Interface
		/// <summary>
		/// Takes the same identity, state and status values that UpdateStatus and
		/// UpdateStatusMessage use for a contact.
		/// </summary>
		public frmChatWindow CreateChatWindow(string strID, string strName, ctlState.OnlineState oState, string strStatusMessage) 
		{
			frmChatWindow win = new frmChatWindow(strID, strName, MyName, oState, strStatusMessage, m_oSettings.AWSPages ?? new List<clsSettings.AWSPage>(),
				m_oParent, m_strChatFilesFolder, m_strHistoryFolder);
			// A colleague's conversation needs no confirmation; a web visitor's page is asked
			// through the web chat server and confirms.
			if (m_oParent.ColleagueManager.GetWebName(strID) == null)
				win.SetAccepted(true);
			else
			{
				win.Waiting = true;
				win.SendRequest();
			}
			win.MessageSent += delegate(frmChatWindow sender, string strText)
			{
				m_oParent.ConnectionManager.SendMessage(sender.ChatID, strText);
				sender.AddText(strText, clsMessageHistory.MessageFrom.Self, -1);
			};
			win.TypingMessage += delegate(frmChatWindow sender) { m_oParent.ConnectionManager.SendTyping(sender.ChatID); };
			win.CommandSent += delegate(frmChatWindow sender, string strCmd) { m_oParent.CommandSent(sender.ChatID, strCmd); };
			win.FileShareWindowRequest += delegate(frmChatWindow sender)
			{
				frmFileSharing frm = new frmFileSharing(sender.FullName, sender.ChatID, m_strChatFilesFolder, m_oParent, m_oSettings);
				frm.State = sender.Status;
				frm.Show(sender);
			};
			m_oWindowManager.Add(win);
			return win;
		}

		/// <summary>Shows a message from a contact in their window, opening it when needed (UI thread).</summary>
		private void ShowIncomingText(string strID, string strName, ctlState.OnlineState oState, string strStatusMessage, string strText)
		{
			frmChatWindow win = m_oWindowManager[strID] ?? CreateChatWindow(strID, strName, oState, strStatusMessage);
			PlayNewMessageSound(win);
			win.Show();
			win.AddIncomingText(strText);
		}

		/// <summary>The name and state of a contact, as the colleague list shows them.</summary>
		private void GetContact(string strID, out string strName, out ctlState.OnlineState oState, out string strStatusMessage)
		{
			ctlColleague ctl = m_oParent.ColleagueManager.FindColleagueControl(strID);
			Colleague col = m_oParent.ColleagueManager[strID] as Colleague;
			strName = col != null ? col.FullName : m_oParent.ColleagueManager.GetWebName(strID) ?? strID;
			oState = ctl != null ? ctl.State : ctlState.OnlineState.Available;
			strStatusMessage = ctl != null ? ctl.StatusMessage : "";
		}

		private void Invoke(Delegate func, params object[] args)
		{
			if (RequestInvoke != null)
				RequestInvoke(func, args);
		}
		#endregion

		#region Internal COM Event handlers
		/// <summary>The folder of the files shared with a contact (the one their file-sharing window lists).</summary>
		private string SharedFolder(JabberID jid)
		{
			return Path.Combine(m_strChatFilesFolder, jid.ToSoapBoxID());
		}

		/// <summary>The shared file a contact names (its name only: no path leaves their folder).</summary>
		private string SharedFile(JabberID jid, string strFile)
		{
			return Path.Combine(SharedFolder(jid), Path.GetFileName(strFile ?? ""));
		}

		private void OnIncomingFileListRequest(clsFileListRequest p)
		{
			m_oParent.ConnectionManager.SendFileListResponse(p.FromJID, SharedFolder(p.FromJID));
		}

		private void OnIncomingFileDeleteRequest(clsFileDeleteRequest p)
		{
			if (File.Exists(SharedFile(p.FromJID, p.File)))
				File.Delete(SharedFile(p.FromJID, p.File));
		}

		private void OnIncomingTyping(clsTypingPacket p)
		{
			frmChatWindow win = m_oWindowManager[p.FromJID.ToSoapBoxID()];
			if (win != null)
				Invoke(new EmptyDelegate(win.SetTyping));
		}

		/// <summary>A file of a contact's shared folder went: the contact is asked to delete theirs.</summary>
		private void OnFileDeleted(string strFile, string strDir)
		{
			m_oParent.ConnectionManager.DeleteFile(Path.GetFileName(strDir), strFile);
		}

		/// <summary>A file of a contact's shared folder changed: it is sent to the contact again.</summary>
		private void OnFileChanged(string strFile, string strDir)
		{
			m_oParent.ConnectionManager.SendFile(Path.GetFileName(strDir), Path.Combine(strDir, strFile));
		}

		private void OnIncomingFileRequest(clsFileRequest p)
		{
			if (File.Exists(SharedFile(p.FromJID, p.File)))
				m_oParent.ConnectionManager.SendFile(p.FromJID.ToString(), SharedFile(p.FromJID, p.File));
		}

		private void OnIncomingFileSyncRequest(clsFileSyncRequest p)
		{
			m_oParent.ConnectionManager.SyncFiles(p, SharedFolder(p.FromJID));
		}

		/// <summary>
		/// A contact's file is in the chat files folder: their window says so, and the chat
		/// manager is told (after the window's pause, off the connection's thread).
		/// </summary>
		private void OnIncomingFileTransferComplete(ChatMessagePacket p)
		{
			string strID = p.FromJID.ToSoapBoxID();
			string strFile = Path.GetFileName(p.Body);
			string strName;
			ctlState.OnlineState oState;
			string strStatusMessage;
			GetContact(strID, out strName, out oState, out strStatusMessage);
			frmChatWindow win = m_oWindowManager[strID];
			if (win != null)
				Invoke(new StringDelegate(win.AddSystemMessage), "Received the file " + strFile + " (in " + m_strChatFilesFolder + ")");
			ThreadPool.QueueUserWorkItem(delegate
			{
				if (win != null)
					win.FileTransferComplete(strFile, false);
				else
					m_oParent.FileTransferComplete(strID, strFile, false);
			});
			if (IncomingFileTransferComplete != null)
				IncomingFileTransferComplete(strName, strFile, false, strID);
		}

		private void OnIncomingChatMessage(ChatMessagePacket IncomingChatMessage)
		{
			string strID = IncomingChatMessage.FromJID.ToSoapBoxID();
			string strName;
			ctlState.OnlineState oState;
			string strStatusMessage;
			GetContact(strID, out strName, out oState, out strStatusMessage);
			Invoke(new CreateWindowAndSendDelegate(ShowIncomingText), strID, strName, oState, strStatusMessage, IncomingChatMessage.Body);
		}
		
		#endregion

		#region delegates
		/// <summary>
		/// Subscribers get a delegate and its arguments as an object array, so the array must list
		/// values in the delegate's parameter order.
		/// </summary>
		public delegate void RequestInvokeDelegate(Delegate func, object[] args);
		/// <summary>
		/// Signature of the IncomingFileTransferComplete event.
		/// </summary>
		public delegate void IncomingFileTransferCompleteDelegate(string strName, string strFile, bool bUpdate, string strID);

		private delegate void StringDelegate(string strVal);
		private delegate void BooleanDelegate(bool bVal);
		private delegate void EmptyDelegate();
		/// <summary>
		/// Takes the same four arguments as CreateChatWindow, plus the message text as a fifth.
		/// </summary>
		private delegate void CreateWindowAndSendDelegate(string strID, string strName, ctlState.OnlineState oState, string strStatusMessage, string strText);
		private delegate void SoundDelegate(frmChatWindow win);
		private delegate void SendToWindowDelegate(string strID, string strText);
		#endregion

		#region private vars
		/// <summary>
		/// Message kinds that GetMessageType can return for an incoming XML message.
		/// </summary>
		private enum MessageType
		{
			Accepted,
			Declined,
			Normal,
			System,
			Name,
			Timeout
		}

		/// <summary>
		/// Event handler fields are kept apart from the public events that share their delegate
		/// types.
		/// </summary>
		private RequestInvokeDelegate m_oRequestInvokeHandler;
		private IncomingFileTransferCompleteDelegate m_oFileTransferCompleteHandler;
		
		

		private clsWindowManager m_oWindowManager;
		private clsSettings m_oSettings;
		private clsChatManager m_oParent;
		private string m_strChatFilesFolder;
		private string m_strHistoryFolder;
		/// <summary>The user's name as logged in (the Chat Login dialog may have supplied it after the start).</summary>
		private string MyName
		{
			get { UserData u = m_oParent.UserData; return u.FullName.Trim().Length > 0 ? u.FullName.Trim() : u.UserName; }
		}
		#endregion

		public void Dispose()
		{
			UnhookEvents();
			m_oWindowManager.CloseAll();
		}
	}
}
