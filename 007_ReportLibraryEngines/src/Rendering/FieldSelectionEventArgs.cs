using System;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// Summary description for FieldSelectionEventArgs.
	/// </summary>
	public class FieldSelectionEventArgs : System.EventArgs
	{
		private readonly FieldSelectionAttributes changedAttributes;
		public FieldSelectionEventArgs(FieldSelectionAttributes changedAttributes)
		{
			this.changedAttributes = changedAttributes;
		}

		public FieldSelectionAttributes ChangedAttributes
		{
			get { return changedAttributes; }
		}
	}
}
