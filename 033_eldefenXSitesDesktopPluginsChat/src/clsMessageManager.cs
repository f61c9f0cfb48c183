using System;
using System.Data;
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
using eldefen.Common.PodBox;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	/// <summary>
	/// Handles all the application specific messages sent between clients.
	/// </summary>
	internal class clsMessageManager : IDisposable
	{
		#region Constructor and Destructor + Misc Methods

		public event RequestInvokeDelegate RequestInvoke;
		public event IncomingFileTransferCompleteDelegate IncomingFileTransferComplete;

		internal clsMessageManager(clsChatManager oParent, clsSettings oSettings, string strChatFilesFolder, string strHistoryFolder, string strMyName)
		{
		}

		/// <summary>
		/// Same as the five-argument constructor, but also takes a window manager.
		/// </summary>
		internal clsMessageManager(clsChatManager oParent, clsSettings oSettings, string strChatFilesFolder, string strHistoryFolder, string strMyName, clsWindowManager oWinMgr)
		{
		}

		private void HookupEvents()
		{
		}

		private void UnhookEvents()
		{
		}

		private void PlayNewMessageSound(frmChatWindow win)
		{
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
                return null;
            }
        }

		public void UpdateStatus(string strID, ctlState.OnlineState oState)
		{
		}

		public void UpdateStatusMessage(string strID, string strStatusMessage)
		{

		}

		public void WebChatWindowClosed(string strID)
		{
		}
		#endregion



		#region Interface
		/// <summary>
		/// Takes the same identity, state and status values that UpdateStatus and
		/// UpdateStatusMessage use for a contact.
		/// </summary>
		public frmChatWindow CreateChatWindow(string strID, string strName, ctlState.OnlineState oState, string strStatusMessage) 
		{
			return null;
		}
		#endregion

		#region Internal COM Event handlers
		private void OnIncomingFileListRequest(clsFileListRequest p)
		{
		}

		private void OnIncomingFileDeleteRequest(clsFileDeleteRequest p)
		{
		}

		private void OnIncomingTyping(clsTypingPacket p)
		{
		}

		private void OnFileDeleted(string strFile, string strDir)
		{
		}

		private void OnFileChanged(string strFile, string strDir)
		{
		}

		private void OnIncomingFileRequest(clsFileRequest p)
		{
		}

		private void OnIncomingFileSyncRequest(clsFileSyncRequest p)
		{
		}

		private void OnIncomingFileTransferComplete(ChatMessagePacket p)
		{
		}

		private void OnIncomingChatMessage(ChatMessagePacket IncomingChatMessage)
		{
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
		#endregion

		public void Dispose()
		{
		}
	}
}
