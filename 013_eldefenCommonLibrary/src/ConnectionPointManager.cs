using System;

using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DevComponents.DotNetBar;

namespace eldefen.Common.Library
{
	/// <summary>
	/// This class manages the connection point for a class implementing a DISPINTERFACE.
	/// </summary>
	/// <typeparam name="TDispinterface">The type of your dispinterface.</typeparam>
	public class ConnectionPointManager<TDispinterface> : IDisposable where TDispinterface : class
	{
		Guid m_iid;

		IConnectionPoint m_connectionPoint;

		int m_cookie;

		TDispinterface m_implementation;

		/// <summary>
		/// The implementation argument is not stored, and m_cookie stays 0.
		/// </summary>
		public ConnectionPointManager(TDispinterface implementation)
		{
		}
		/// <summary>
		/// The finalizer and both Dispose methods are empty, so no connection is ever released
		/// through them.
		/// </summary>
		~ConnectionPointManager()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}


		/// <summary>
		/// Advise does not register anything with the source, so no COM events reach the
		/// implementation.
		/// </summary>
		public void Advise(object source)
		{
		}

		public void Unadvise()
		{
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
