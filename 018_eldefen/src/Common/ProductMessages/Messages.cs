using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Data;
using System.Timers;
using System.Collections.Generic;
using eldefen.Library;
using eldefen.Common.ProductMessages.Properties;
using eldefen.Common.ProductMessages.wsProductMessages;

namespace eldefen.Common.ProductMessages
{
	public delegate void ShowMessageEventHandler(Object sender, ShowMessageEventArgs e);
	public delegate void MessageErrorEventHandler(Object sender, MessageErrorEventArgs e);

	public partial class Messages : IDisposable
	{

        #region Private Members

		// Constructor Values
		private int mnPassProdFamilyID = 0;
		private int mnPassProductID = 0;
		private int mnPassportID = 0;

		// Message Dictionaries
		private Dictionary<int, Message> moMessagesLoop;
        private Dictionary<int, Message> moMessagesStart;
        private Dictionary<int, Message> moMessagesEnd;

		private struct ClientInfo
		{
			internal Int32 nAWSAccountTypeID;
			internal Int32 nUserLevel;
		}

		private List<ClientInfo> moClientInfo;
		private List<int> moHandled;
        private List<string> moErrors;

		private System.Timers.Timer moTimer;
		private bool mbStopped;
		private readonly object moTimerLock = new object();

        #endregion

        #region Public Members

		public event ShowMessageEventHandler ShowMessage;
		public event MessageErrorEventHandler MessageError;

        #endregion

        #region Constructor
		
		public Messages(int PassProdFamilyID, int PassProductID, int PassportID)
		{

			this.mnPassportID = PassportID;
			this.mnPassProdFamilyID = PassProdFamilyID;
			this.mnPassProductID = PassProductID;

			this.moClientInfo = new List<ClientInfo>();
			this.moHandled = new List<int>();
			this.moErrors = new List<string>();

		}

        #endregion
		
		#region Dispose

		private bool disposed = false;

		public void Dispose()
		{

			this.Dispose(true);
			GC.SuppressFinalize(this);

		}

		#endregion

		/// <summary>
		/// Each call appends one account type and level pair, and duplicates are kept. Every pair
		/// is sent on each later poll.
		/// </summary>
		public void AddClient(Int32 AWSAccountTypeID, Int32 UserLevel)
		{

			ClientInfo oClientInfo;

			oClientInfo.nAWSAccountTypeID = AWSAccountTypeID;
            oClientInfo.nUserLevel = UserLevel;

			this.moClientInfo.Add(oClientInfo);
		}

		/// <summary>
		/// A one-off synchronous lookup. It returns null when the service sends no row. Otherwise
		/// the message is built as Start and not DisplayOnce.
		/// </summary>
		public Message RetrieveMessage(int ProductMessageID)
		{
			//Build the XML Post
			XmlDocument oRequest = XML.CreateDocument();
			XML.AddElement(oRequest.DocumentElement, "PassportID", this.mnPassportID.ToString());
			XML.AddElement(oRequest.DocumentElement, "ProductMessageID", ProductMessageID.ToString());

			this.WriteLog(oRequest.OuterXml);

			// Get the Product Message from the Web Service
			wsProductMessages.ProductMessages oWSProductMessage = new wsProductMessages.ProductMessages();
			oWSProductMessage.Url = Settings.Default.eldefen_Common_ProductMessages_wsProductMessages_ProductMessages;
			DataXMLResults oResult = oWSProductMessage.GetMessage(oRequest.OuterXml);
			// Log the Message Retrieval
			this.WriteLog(oResult.XML);

			DataSet ds = this.ReadMessageRows(oResult.XML);

			if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
				return null;

            return CreateMessageObject(
                ProductMessageID, 
                DisplayType.Start,
                false,
                ds.Tables[0].Rows[0]);
		}

		public void Start()
		{
			this.WriteLog("Messages Threaded section begin");

			// Setup and start loop for changes
			this.moTimer = new System.Timers.Timer((Settings.Default.PollRate * 1000));
			this.moTimer.Enabled = false;
			this.moTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.moTimer_Elapsed);
			this.mbStopped = false;
			this.moTimer.Start();

		}

		public void Stop()
		{

			lock(this.moTimerLock)
			{
				this.mbStopped = true;
				this.moTimer.Stop();
			}

		}

		/// <summary>
		/// The timer is stopped while work runs and restarted in finally, so polls never overlap,
		/// and an exception still leads to the next poll. A Stop or Dispose during the poll keeps it
		/// stopped.
		/// </summary>
		private void moTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs args)
		{

			this.moTimer.Stop();

			try
			{
				//Start Fetch Data Start
				if(this.moMessagesStart != null)
				{
					// Reset the dictionary
					this.moMessagesStart = null;
				}

				this.GetMessages(DisplayType.Start);
				
				//End Fetch Data Start

				//Start Fetch Data End
				if(this.moMessagesEnd != null)
				{
					// Reset the dictionary
					this.moMessagesEnd = null;
				}

				this.GetMessages(DisplayType.End);
				//End Fetch Data End

				//Start Loop Fetch Data
				if(this.moMessagesLoop != null)
				{
					// Reset the dictionary
					this.moMessagesLoop = null;
				}

				this.GetMessages(DisplayType.Loop);

				//End Loop Fetch Data

				//Start Start block

				this.ShowMessages(this.moMessagesStart);

				//End Start Block

				//Start Loop Block

				this.ShowMessages(this.moMessagesLoop);

				//End Loop Block

				//Start End Block

				this.ShowMessages(this.moMessagesEnd);


			}
			catch(Exception e)
			{
                // Errors go to MessageError and are not rethrown, because an exception on the
                // timer thread would otherwise be lost.
                this.OnMessageError(new MessageErrorEventArgs(e));
			}
			finally
			{
				lock(this.moTimerLock)
				{
					if(!this.mbStopped)
						this.moTimer.Start();
				}
			}

		}

		protected virtual void OnMessageError(MessageErrorEventArgs e)
		{

			if(this.MessageError != null)
				this.MessageError(e.Exception, e);
			
		}

		protected virtual void OnShowMessage(ShowMessageEventArgs e)
		{

			if(this.ShowMessage != null)
				this.ShowMessage(this, e);

		}

		/// <summary>
		/// Type ID 1 builds a text message and 2 builds an HTML page. Any other ID returns null,
		/// and GetMessages skips null results.
		/// </summary>
		private Message CreateMessageObject(int nMessageID, DisplayType nDisplayType, bool bDisplayOnce, DataRow dr)
		{

			// Message Type from the database
			int nMessageType = Core.Library.Numeric.ParseIn32(dr["ProductMessageTypeID"]);
            bool bPreventLoad = Core.Library.Numeric.ParseBln(dr["PreventLoad"]);

			switch(nMessageType)
			{
                // Text Message
				case((int)Type.Text):
					// The text is stored encrypted and is decrypted here, so TextMessage.Text is
					// plain.
					string szText = Core.Library.Encryption.Decrypt(dr["MessageTextENC"].ToString()); // Message Text from the database

					return this.SetTitle(new TextMessage(nMessageID, (Type)nMessageType, bDisplayOnce, bPreventLoad, szText), dr);

                // Html message
				case((int)Type.HTML):
					string szURL = dr["MessagePage"].ToString(); // URL of HTML message
					string szWindowSize = dr["WindowSize"].ToString(); // width/height delimited by x

					Boolean bCloseButton = Core.Library.Numeric.ParseBln(dr["CloseButton"]); // Does the HTML message leave a close button

					return this.SetTitle(new HTMLMessage(nMessageID, (Type)nMessageType, bDisplayOnce, bPreventLoad, szURL, szWindowSize, bCloseButton), dr);

				default:
				    return null;

			}

		}

		private void Dispose(bool disposing)
		{

			if(!this.disposed)
			{
				if(disposing)
				{
					if(this.moTimer != null)
					{
						this.Stop();
						this.moTimer.Dispose();
					}
				}
			}

			this.disposed = true;

		}

		/// <summary>
		/// Makes one web call per display type. The Handled IDs already reported are sent on every
		/// call.
		/// </summary>
		private void GetMessages(DisplayType nDisplayTypes)
		{

			DisplayType oType;

            wsProductMessages.ProductMessages oWSProductMessage = new wsProductMessages.ProductMessages();

			//Build the XML Post
			XmlDocument oRequest = XML.CreateDocument();
			XmlElement oPost = XML.AddElement(oRequest.DocumentElement, "eldefenMessagePost");

			XML.AddElement(oPost, "PassportID", this.mnPassportID.ToString());
			XML.AddElement(oPost, "PassProdFamilyID", this.mnPassProdFamilyID.ToString());
			XML.AddElement(oPost, "PassProductID", this.mnPassProductID.ToString());
			XML.AddElement(oPost, "DisplayType", ((int)nDisplayTypes).ToString());

			// Add the client values
			List<string> oAccountTypeIDs = new List<string>();
			List<string> oUserLevels = new List<string>();

			foreach (ClientInfo oClient in this.moClientInfo)
			{
				oAccountTypeIDs.Add(oClient.nAWSAccountTypeID.ToString());
				oUserLevels.Add(oClient.nUserLevel.ToString());
			}

			// Values are joined with commas, so two clients give "3,7". With no clients the
			// element is empty.
			XML.AddElement(oPost, "AWSAccountTypeIDs", String.Join(",", oAccountTypeIDs.ToArray()));
			XML.AddElement(oPost, "UserLevels", String.Join(",", oUserLevels.ToArray()));

			// Add the handled messages
			List<string> oHandledIDs = new List<string>();

			foreach (int nHandledID in this.moHandled)
				oHandledIDs.Add(nHandledID.ToString());

			XML.AddElement(oPost, "Handled", String.Join(",", oHandledIDs.ToArray()));
						        
            // Write the log
			this.WriteLog(oRequest.OuterXml);

			// Get the Product Messages from the Web Service
            oWSProductMessage.Url = Settings.Default.eldefen_Common_ProductMessages_wsProductMessages_ProductMessages;
            DataXMLResults oResult = oWSProductMessage.GetMessages(oRequest.OuterXml);
			// Log the Message Retrieval
			this.WriteLog(oResult.XML);

            // Set the Message Type for the messages
            switch (nDisplayTypes)
			{
			    case (DisplayType.Start):
                    // Start results are tagged Start|Loop, which has the value 5.
                    oType = (DisplayType.Start | DisplayType.Loop);
                    break;
			    case (DisplayType.End):
                    oType = DisplayType.End;
                    break;
			    case (DisplayType.Loop):
                    oType = DisplayType.Loop;
                    break;
			    default:
			    return;
			}

            DataSet ds = this.ReadMessageRows(oResult.XML);
            
			// Create the Message classes and add the values to the messages variable to Display
            Dictionary<int, Message> oMessages = new Dictionary<int, Message>();
            
            // Create the Message Objects
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
	                // Check Positon
	                if (dr[6].ToString() == "0")
					{
						DateTime dt = System.DateTime.Now;
						DateTime MessageStart = Core.Library.Misc.GetDateFromString(dr[11].ToString());
						DateTime MessageEnd = Core.Library.Misc.GetDateFromString(dr[12].ToString());

						if (!(dt >= MessageStart)||!(dt <= MessageEnd))
						{
							// Continue past the adding the message to the dictionary
							continue;
						}
					}

					int nMessageID = Core.Library.Numeric.ParseIn32(dr[0]);

					Message oMessage = this.CreateMessageObject(
						nMessageID,
						oType,
						Core.Library.Numeric.ParseBln(dr[4]),
						dr);

	                // Create and add an item into the Dictionary
					if (oMessage != null)
						oMessages[nMessageID] = oMessage;
				}
			}
            
            // Assign the node to the dictionary where applicable
			switch(nDisplayTypes)
			{
                case (DisplayType.Start):

                    this.moMessagesLoop = this.MergeMessages(oMessages, this.moMessagesLoop);
                    this.moMessagesStart = this.MergeMessages(oMessages, this.moMessagesStart);
                    break;

                case (DisplayType.End):

                    this.moMessagesLoop = this.MergeMessages(oMessages, this.moMessagesLoop);
                    this.moMessagesEnd = this.MergeMessages(oMessages, this.moMessagesEnd);
                    break;

                case (DisplayType.Loop):
                    this.moMessagesLoop = this.MergeMessages(oMessages, this.moMessagesLoop);
                    break;
			}

		}

		/// <summary>
		/// Returns an empty DataSet when the NewDataSet node is missing, so callers check
		/// Tables.Count before reading rows.
		/// </summary>
		private DataSet ReadMessageRows(String szXML)
		{

			DataSet ds = new DataSet();

			XmlDocument oDoc = new XmlDocument();
			oDoc.XmlResolver = null;
			oDoc.LoadXml(szXML);

			XmlNode oNode = oDoc.SelectSingleNode(@"/Data/eldefenMessageResponse/NewDataSet");

			if (oNode != null)
				ds.ReadXml(new XmlNodeReader(oNode));

			return ds;

		}

		/// <summary>
		/// Each handled message adds its ID to moHandled. The list only grows, so every poll sends
		/// the full history of handled IDs; a message already handled (a Start message is also in
		/// the Loop dictionary) is not shown again.
		/// </summary>
		private void ShowMessages(Dictionary<int, Message> oMessages)
		{

			foreach(Message oInfo in oMessages.Values)
			{
				if (this.moHandled.Contains(oInfo.MessageID))
					continue;

				ShowMessageEventArgs oArgs = new ShowMessageEventArgs(oInfo);

				this.OnShowMessage(oArgs);

				if(oArgs.Handled)
					this.moHandled.Add(oInfo.MessageID);
			}

		}
		
		/// <summary>
		/// Writes one file per day, appended, named for example Desktop_yyyy_MM_dd.log. LogFolder
		/// must already exist, or StreamWriter throws.
		/// </summary>
		private void WriteLog(String Data)
		{

			// Only write if DoLog is true
			if (Settings.Default.DoLog)
			{
				string LogFile = Settings.Default.LogFolder + @"\" + Settings.Default.LogPrefix + System.DateTime.Now.ToString("yyyy_MM_dd") + ".log";
				using (TextWriter sw = new StreamWriter(LogFile, true))
				{
					sw.WriteLine("---------------------------------------");
					sw.WriteLine(DateTime.Now + Environment.NewLine);
					sw.WriteLine(Data);
					sw.Close();
				}
			}
		}

	}

}
