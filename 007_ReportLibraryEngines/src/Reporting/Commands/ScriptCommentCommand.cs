namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// This command represents a comment that can be used to document portions of your 
	/// reports.  Note the comment has no affect on report rendering.
	/// </summary>
	public class ScriptCommentCommand : BaseCommand
	{
		private string m_strComment = null;

		/// <summary>
		/// This is the comment that is part of this command.
		/// </summary>
		public string Comment
		{
			get { return m_strComment; }
			set { m_strComment = value; }
		}

		/// <summary>
		/// This is the constructor for this class.
		/// </summary>
		public ScriptCommentCommand() : base()
		{
			// Nothing here
		}
	}
}
