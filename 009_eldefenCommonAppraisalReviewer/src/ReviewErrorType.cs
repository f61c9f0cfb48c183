namespace eldefen.Common.Appraisal.Reviewer
{
	/// <summary>
	/// Types of review error types enum
	/// </summary>
	public enum ReviewErrorType : int
	{
		/// <summary>
		/// Information message type.
		/// </summary>
		Information = 0,

		/// <summary>
		/// Warning message type.
		/// </summary>
		Warning = 1,

		/// <summary>
		/// Error message type.
		/// </summary>
		Error = 2,

		/// <summary>
		/// Unknown message type.
		/// </summary>
		Unknown = 3,

		/// <summary>
		/// Message type - No set message type.
		/// </summary>
		Blind = 4
	}
}
