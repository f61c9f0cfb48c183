using System;
using System.Drawing;
using System.Windows.Forms;

using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{

	/// <summary>
	///  The event data for FieldMouseDown events.
	/// </summary>
	public class FieldMouseDownEventArgs : EventArgs
	{
		/// <summary>
		///  The command whose location the mouse was over when the event occured.
		/// </summary>

		public BaseFieldCommand Command { get; private set; }

		/// <summary>
		///  The position that the mouse was at when the event occured.  The PointF is
		///  specified in units of inches.
		/// </summary>

		public PointF MousePositionInInches { get; private set; }

		/// <summary>
		///  The mouse buttons that are down when the event occured.
		/// </summary>

		public MouseButtons MouseButtons { get; private set; }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FieldMouseDownEventArgs( BaseFieldCommand command, PointF mousePositionInInches, MouseButtons mouseButtons )
		{
			Command = command;
			MousePositionInInches = mousePositionInInches;
			MouseButtons = mouseButtons;
		}
	}
}
