using System.Windows.Forms;

namespace eldefen.Common.Imaging
{
	/// <summary>
	/// Helpers for the viewer; nothing else in the tree holds a Misc with CreateMouseEvent().
	/// </summary>
	internal static class Misc
	{
		/// <summary>
		/// CreateMouseEvent() builds a left button event at the current cursor position.
		/// </summary>
		public static MouseEventArgs CreateMouseEvent()
		{
			return new MouseEventArgs( MouseButtons.Left, 1, Control.MousePosition.X, Control.MousePosition.Y, 0 );
		}
	}
}
