/*
 * Defines the message and display types and the event data that Messages raises.
 * ShowMessageEventArgs carries one message out to the handler and brings its Handled flag back.
 */
using System;

namespace eldefen.Common.ProductMessages
{
	public enum Type : int
	{
		Text = 1,
		HTML = 2
	}

	/// <summary>
	/// The values are distinct bits, so GetMessages can store Start | Loop, which is 5, for Start
	/// messages.
	/// </summary>
	internal enum DisplayType
	{
		Start = 1,
		End = 2,
		Loop = 4
	}

	public class ShowMessageEventArgs : EventArgs
	{

		private readonly Message moMessage;
		
		private bool mbHandled = false;

		internal ShowMessageEventArgs(Message oMessage)
		{

			this.moMessage = oMessage;
		}

		/// <summary>
		/// Setting this to true makes Messages record the message ID, so later polls skip that
		/// message.
		/// </summary>
		public bool Handled
		{
			get{return this.mbHandled;}
			set{this.mbHandled = value;}
		}

		public Message Message
		{
			get{return this.moMessage;}
		}
	}

	public class MessageErrorEventArgs : EventArgs
	{
		private readonly Exception moException;

		internal MessageErrorEventArgs(Exception Exception)
		{

			this.moException = Exception;
		}

		public Exception Exception
		{
			get{return this.moException;}
		}
	}

}
