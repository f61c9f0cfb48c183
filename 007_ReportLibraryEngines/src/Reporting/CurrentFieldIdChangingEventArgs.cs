#region Namespaces.

using System;

using ReportLibrary.Engines.Reporting.Commands;
#endregion

namespace ReportLibrary.Engines.Reporting
{
	/// <summary>
	/// Contains information about a <see cref="ReportEngine.CurrentFieldIdChanging"/> event.
	/// </summary>
	public class CurrentFieldIdChangingEventArgs : System.EventArgs
	{
		#region Fields.
		private readonly ReportEngine.EventCauses cause;
		private readonly BaseFieldCommand previousField;
		private readonly Guid requestedFieldId;
		private Guid newFieldId;
		#endregion

		#region Constructors.

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentFieldIdChangingEventArgs"/> class.
		/// </summary>
		/// <param name="cause">The cause.</param>
		/// <param name="previousField">The previous field.</param>
		/// <param name="requestedFieldId">The requested field id.</param>
		public CurrentFieldIdChangingEventArgs(ReportEngine.EventCauses cause, BaseFieldCommand previousField, Guid requestedFieldId)
		{
			this.cause = cause;
			this.previousField = previousField;
			this.requestedFieldId = requestedFieldId;
			// NewFieldId starts equal to the requested id. Handlers can replace it, while
			// RequestedFieldId keeps the original request.
			this.newFieldId = requestedFieldId;
		}
		#endregion

		#region Public properties.

		/// <summary>
		/// Gets the causes that caused the field to change.
		/// </summary>
		/// <value>The cause.</value>
		public ReportEngine.EventCauses Cause
		{
			get { return this.cause; }
		}

		public BaseFieldCommand PreviousField
		{
			get { return this.previousField; }
		}

		public Guid RequestedFieldId
		{
			get { return this.requestedFieldId; }
		}

		public Guid NewFieldId
		{
			get { return this.newFieldId; }
			// This is the only mutable member; every other value is fixed at construction.
			set { this.newFieldId = value; }
		}
		#endregion
	}
}
