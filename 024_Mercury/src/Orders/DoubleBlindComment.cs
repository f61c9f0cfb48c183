using System;
using Mercury.Library;


namespace Mercury.Orders
{
	/// <summary>
	/// Plain holder for a server message. Nothing is validated or derived, so any combination of
	/// values may appear.
	/// </summary>
	public class DoubleBlindComment
	{
		/// <summary>
		/// this tells the UI functions what processing is needed.
		/// </summary>
		public DoubleBlindCommentType Type { get; set; }

		/// <summary>
		/// This id is used for possible database look-ups.
		/// </summary>
		public int StatusTypeID { get; set; }

		/// <summary>
		/// The message created by the server.
		/// </summary>
		public string Message { get; set; }
    }
}
