using System.Diagnostics;

namespace eldefen.Common.Imaging
{
	/// <summary>
	/// Error log used by the viewer; nothing else in the tree holds a Log with Error(string).
	/// </summary>
	internal static class Log
	{
		public static void Error( string strMessage )
		{
			Trace.TraceError( strMessage );
		}
	}
}
