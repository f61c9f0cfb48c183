using System;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Updates
{
	/// <summary>
	/// Event Arguments raised during download progress
	/// of update files
	/// </summary>
	public class UpdateEventArgs : EventArgs
	{

		/// <summary>
		/// The constructor takes the percentage as its own argument next to the byte counts, so
		/// nothing ties it to nBytes and nTotal. Its scale is whatever the caller passes.
		/// </summary>
		private double m_dPercent;
		private int    m_nBytes;
		private int    m_nTotal;
		private int    m_nUpdate;
		private bool   m_bFinished;

		/// <summary>
		/// Constructor for event arguments
		/// </summary>
		/// <param name="nUpdate"></param>
		/// <param name="nBytes"></param>
		/// <param name="nTotal"></param>
		/// <param name="dPercent"></param>
		/// <param name="bFinished"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpdateEventArgs(int nUpdate, int nBytes, int nTotal, double dPercent, bool bFinished)
		{
			m_nUpdate = nUpdate;
			m_nBytes = nBytes;
			m_nTotal = nTotal;
			m_dPercent = dPercent;
			m_bFinished = bFinished;
		}

		/// <summary>
		/// Update number
		/// </summary>
		public int CurrentUpdate
		{
			// NoInlining on a one-line getter keeps each read a real call, visible in stack traces
			// and to profilers. The getters below carry it for the same reason.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_nUpdate; }
		}
		/// <summary>
		/// Number of bytes transfered
		/// </summary>
		public int BytesTransfered
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_nBytes; }
		}

		/// <summary>
		/// Total number of bytes to transfer
		/// </summary>
		public int TotalBytesToTransfer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_nTotal; }
		}

		/// <summary>
		/// Percentage downloaded so far
		/// </summary>
		public double PercentDownloaded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_dPercent; }
		}

		/// <summary>
		/// Indicates a finished download
		/// </summary>
		public bool Finished
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_bFinished; }
		}
	}
}
