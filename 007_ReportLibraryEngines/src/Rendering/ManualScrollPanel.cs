#region	Namespaces.

using System.Drawing;
using System.Windows.Forms;
#endregion

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// Used to create a control with vertical and horizontal scrolling
	/// </summary>
	public class ManualScrollPanel : ScrollableControl
	{
		#region Fields.
		private Point scrollPosition;
		#endregion

		#region Public methods.

		/// <summary>
		/// Scrolls vertically by the given wheel delta.
		/// </summary>
		/// <param name="value"></param>
		public void ScrollToY(int value)
		{
			// Goes through the mouse wheel handler, so value is a wheel delta, not an absolute
			// position.
			this.OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, value));
		}
		#endregion

		#region Private methods.

		/// <summary>
		/// Scrolls the given scroll bar by an increment.
		/// </summary>
		/// <param name="scrollBarType"></param>
		/// <param name="change"></param>
		/// <param name="clientMax"></param>
		/// <param name="scrollMax"></param>
		private void ScrollByIncrement(ScrollBarTypes scrollBarType, int change, int clientMax, int scrollMax)
		{
			int currentPosition;

			if (scrollBarType == ScrollBarTypes.Horizontal)
				currentPosition = this.HorizontalScroll.Value;
			else
				currentPosition = this.VerticalScroll.Value;

			if (this.scrollPosition.X < this.HorizontalScroll.Value)
			{
				int diff = this.scrollPosition.X - this.HorizontalScroll.Value;
				this.HorizontalScroll.Value += diff;
			}

			if (this.scrollPosition.Y < this.VerticalScroll.Value)
			{
				int diff = this.scrollPosition.Y - this.VerticalScroll.Value;
				this.VerticalScroll.Value += diff;
			}

			// Scrolling back from position 0 does nothing.
			if (change < 0 && currentPosition == 0)
				return;

			// The MaximumControlCoord test sits outside the change > 0 condition, so reaching that
			// coordinate stops movement in either direction.
			if (change > 0 && (currentPosition + clientMax == scrollMax) || (currentPosition == DrawUtilities.MaximumControlCoord))
				return;

			// The new position is clamped to the range 0 to scrollMax - clientMax. For example,
			// position 90, change 30, clientMax 100 and scrollMax 200 give 100, not 120.
			int oldCoord = currentPosition;

			//if we're about to fall outside the scroll range, set it directly to the max or min position
			if (change < 0 && (currentPosition + change < 0))
				currentPosition = 0;
			else if (change > 0 && (currentPosition + change + clientMax > scrollMax))
				currentPosition = scrollMax - clientMax;
			else
				currentPosition += change;

			//we must now determine a way to get the value for the scroll bar from the position
			//we have.
			SCROLLINFO scrollInfo = new SCROLLINFO();
			scrollInfo.cbSize = SCROLLINFO.SizeOf;
			scrollInfo.fMask = ScrollInfoMask.SIF_ALL | ScrollInfoMask.SIF_DISABLENOSCROLL;
			// Reads the native range and position of the chosen bar.
			GdiMethods.GetScrollInfo(this.Handle, (int)scrollBarType, ref scrollInfo);

			//Here we must determine the value of the scrollbar for the new cordinate passed in.
			//We have the current scrollbar value (oldCoord). Using this, we can figure out where we
			//are in the scrollbar as a percentage.: oldPercentage = ((oldCoord - mi) / (ma - mi)) * 100.
			//We then do the same for the new coordinate to see what position in the scrollbar the new
			//coordinate represents. We then apply that percentage to the scrollbar to see where to set
			//the scrollbar to. scrollBarValue = ((mi - ma) * newPercentage) + mi.
			int oldScrollBarValue = scrollInfo.nPos;
			int minScrollBarValue = scrollMax - clientMax;
			int min = scrollInfo.nMin;
			int max = -scrollInfo.nMax;
			int diffMinMax = max - min;
			int diffScrollBarVals = oldScrollBarValue - minScrollBarValue;
			int diffPositions = oldCoord - currentPosition;
			int scrollLength = scrollMax - clientMax;


			// The bar moves by the same distance as the position. Negative results are
			// clamped to 0 below.
			int newPosition = scrollInfo.nPos - diffPositions;
			if (newPosition < 0)
				newPosition = 0;

			if (scrollBarType == ScrollBarTypes.Horizontal)
				this.HorizontalScroll.Value = newPosition;
			else
				this.VerticalScroll.Value = newPosition;

			this.Invalidate();
		}

		#endregion
	}
}
