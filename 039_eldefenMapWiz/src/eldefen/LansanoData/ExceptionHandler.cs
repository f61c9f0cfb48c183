using System;

namespace eldefen.LansanoData
{
	/// <summary>
	/// Logs an exception the map wizard caught and goes on: the place it was caught and the exception go to
	/// the wizard's log.
	/// </summary>
	public class ExceptionHandler
	{
		public void MapWiz(string szWhere, Exception ex)
		{
			eldefen.MapWiz.MAIN.Log("MapWiz " + szWhere, ex);
		}
	}
}
