using System;
using ReportLibrary.Engines.Reporting.Commands;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting
{
	/// <summary>
	/// This class handles disabling change tracking on a commands collection and reenabling it before
	/// being disposed.
	/// </summary>
	public class DisableChangeTrackingScope : IDisposable
	{
		/// <summary>
		/// The <see cref="ReportEngine"/> that's change tracking is disabled and re-enabled.
		/// </summary>
		private ReportEngine engine;

		#region Constructors

		/// <summary>
		/// Disables change tracking on the given engine.
		/// </summary>
		/// <param name="engine">The engine whose change tracking is to be disabled.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DisableChangeTrackingScope(ReportEngine engine)
		{
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Reenables the change tracking upon disposal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}
		#endregion Methods
	}
}
