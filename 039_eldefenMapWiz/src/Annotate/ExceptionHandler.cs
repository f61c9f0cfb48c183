using System;
using System.Diagnostics;

namespace eldefen.LansanoData
{
	/// <summary>
	/// Logs an exception the map wizard caught and goes on: the place it was caught and the exception go to
	/// the trace listeners.
	/// </summary>
	public class ExceptionHandler
	{
		public void MapWiz(string szWhere, Exception ex)
		{
			Trace.WriteLine("MapWiz " + szWhere + ": " + ex);
		}
	}
}
