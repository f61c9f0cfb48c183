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

		public ConnectionPointManager(TDispinterface implementation)
		{
			m_implementation = implementation;
			m_iid = typeof(TDispinterface).GUID;
		}
		~ConnectionPointManager()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			Unadvise();
		}


		public void Advise(object source)
		{
			// Finds the source's connection point for the dispinterface and registers the implementation with it.
			IConnectionPointContainer container = (IConnectionPointContainer)source;
			container.FindConnectionPoint(ref m_iid, out m_connectionPoint);
			m_connectionPoint.Advise(m_implementation, out m_cookie);
		}

		public void Unadvise()
		{
			if (m_connectionPoint == null)
				return;
			if (m_cookie != 0)
				m_connectionPoint.Unadvise(m_cookie);
			m_cookie = 0;
			m_connectionPoint = null;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
