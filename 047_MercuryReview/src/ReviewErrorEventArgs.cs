/*
 * Event data that hands one review finding to handlers; the finding can be replaced through its
 * setter, and deriving from CancelEventArgs adds a Cancel flag that handlers may set.
 */
using System.ComponentModel;


namespace Mercury.Review
{
	public class ReviewErrorEventArgs : CancelEventArgs
	{
		#region Fields
		private global::eldefen.Appraisal.Reviewer.ReviewError m_reviewError   = null;
		#endregion Fields

		#region Properties
		public global::eldefen.Appraisal.Reviewer.ReviewError ReviewError
		{
			get { return m_reviewError;   }
			set { this.m_reviewError   = value; }
		}
		#endregion Properties

		#region Constructors
		public ReviewErrorEventArgs(global::eldefen.Appraisal.Reviewer.ReviewError reviewError)
		{
			this.m_reviewError   = reviewError;
		}
		#endregion Constructors
	}
}
