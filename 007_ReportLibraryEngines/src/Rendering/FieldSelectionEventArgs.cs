using System;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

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

		/// <summary>A field became the current one (null: none), reached through a_Navigation (may be null).</summary>
		public FieldSelectionEventArgs(BaseFieldCommand a_Field, EngineNavigation a_Navigation)
		{
			Field = a_Field;
			Navigation = a_Navigation;
		}

		public BaseFieldCommand Field { get; private set; }

		public EngineNavigation Navigation { get; private set; }

		public FieldSelectionAttributes ChangedAttributes
		{
			get { return changedAttributes; }
		}
	}
}
