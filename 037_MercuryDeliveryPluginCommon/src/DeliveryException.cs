/*
 * Exception raised for delivery failures, which can carry a flag saying that its message is fit to
 * show a user.
 */
namespace Mercury.DeliveryPlugin.Common
{
	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	[Serializable]
	public class DeliveryException : Exception
	{
		/// <summary>
		/// False unless one of the constructors that take the flag sets it.
		/// </summary>
		private bool userFriendlyErrorMessage = false;

		public bool UserFriendlyErrorMessage
		{
			get { return this.userFriendlyErrorMessage; }
			set { this.userFriendlyErrorMessage = value; }
		}

		public DeliveryException() { }

		public DeliveryException(string message)
			: base(message) { }

		public DeliveryException(string message, bool userFriendlyErrorMessage)
			: base(message) 
		{
			this.userFriendlyErrorMessage = userFriendlyErrorMessage;
		}

		public DeliveryException(string message, Exception innerException)
			: base(message, innerException) { }

		public DeliveryException(string message, Exception innerException, bool userFriendlyErrorMessage)
			: base(message, innerException)
		{
			this.userFriendlyErrorMessage = userFriendlyErrorMessage;
		}

		/// <summary>
		/// Rebuilds the exception from serialized data, which restores the message and inner
		/// exception but not the flag.
		/// </summary>
		public DeliveryException(SerializationInfo info, StreamingContext context) :
			base(info, context) { }

		/// <summary>
		/// Only the base data is written here, so UserFriendlyErrorMessage is not serialized and
		/// reads false after a round trip.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
	}
}
