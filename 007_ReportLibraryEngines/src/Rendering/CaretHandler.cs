using System;
using System.Diagnostics;
using System.Drawing;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// Handles display and coordinate mapping for the caret.
	/// </summary>
	/// <preliminary/>
	internal sealed class CaretHandler : IDisposable
	{
		#region FIELDS

		private readonly ReportEngineControl control;
		private readonly Graphics cachedGraphics;
		private BaseFieldCommand field;
		private int caretIndex;
		private IntPtr currentHwnd;
		private bool suspendCaret;

		#endregion

		public CaretHandler(ReportEngineControl reportEngineControl)
		{
			control = reportEngineControl;
			cachedGraphics = CreateGraphicsCache();
		}

		/// <summary>
		/// Caches the report graphics engines.
		/// </summary>
		private Graphics CreateGraphicsCache()
		{
			Graphics graphics = control.CreateGraphics();
			graphics.PageUnit = GraphicsUnit.Document;
			return graphics;
		}

		public void DestroyCaret()
		{
			if (field != null)
			{
				CaretWrapper.DestroyCaret();
				field = null;
				caretIndex = -1;
				currentHwnd = (IntPtr)0;
			}
		}

		public void ResetCaret()
		{
#if !DEBUG
			try
#endif
			{
				if (field is CheckBoxCommand)
					CalculateCheckBoxCaret(new ReportGraphics(cachedGraphics), (CheckBoxCommand)field, caretIndex);
				else if (field is EditCommand)
					CalculateEditCaret(new ReportGraphics(cachedGraphics), (EditCommand)field, caretIndex);
			}
#if !DEBUG
			catch(eldefen.Common.ApplicationException ex)
			{
				Debug.WriteLine(ex.ToString());
			}
#endif
		}

		public void RefreshCaret()
		{
			if (field != null)
				ResetCaret();
			else
				DestroyCaret();
		}

		public void SuspendCaret()
		{
			if (!suspendCaret)
			{
				suspendCaret = true;
				CaretWrapper.HideCaret((IntPtr)0);
			}
		}

		public void ResumeCaret()
		{
			if (suspendCaret)
			{
				suspendCaret = false;
				CaretWrapper.ShowCaret((IntPtr)0);
			}
		}

		public void UpdateCaret(BaseFieldCommand caretFieldCommand, int newCaretIndex)
		{
			if (field != caretFieldCommand || newCaretIndex != caretIndex)
			{
				field = caretFieldCommand;
				caretIndex = newCaretIndex;

				ResetCaret();
			}
		}

		public bool IsCaretVisible(RectangleF screenBounds)
		{
			return caretIndex != -1 && screenBounds.Contains(GetCaretPosition(field, caretIndex));
		}

		public Rectangle GetCaretPosition(BaseFieldCommand caretFieldCommand, int newCaretIndex)
		{
			if (caretFieldCommand == null)
				return ReportEngineControl.EMPTY_RECT;

			if (caretFieldCommand is CheckBoxCommand)
				return CalculateCheckBoxCaret(new ReportGraphics(cachedGraphics),
 (CheckBoxCommand)caretFieldCommand, newCaretIndex);

			if (caretFieldCommand is EditCommand)
				return CalculateEditCaret(new ReportGraphics(cachedGraphics), (EditCommand)caretFieldCommand, newCaretIndex);

			return ReportEngineControl.EMPTY_RECT;
		}

		public Rectangle CalculateCheckBoxCaret(ReportGraphics rg, CheckBoxCommand command, int newCaretIndex)
		{
			if (newCaretIndex == 0)
				return new Rectangle(command.Bounds.X, command.Bounds.Y, 1,
						command.Bounds.Height);
			
			return new Rectangle(command.Bounds.Right, command.Bounds.Y,
				LineThicknessToPixels(rg, rg.DefaultChangeBarThickness), command.Bounds.Height);
		}

		public Rectangle CalculateEditCaret(ReportGraphics rg, EditCommand command, int newCaretIndex)
		{
			double[] allWordWidths;
			double width, realLeft, lineLeft, lineRight, dummy, maxButAlignWidth;
			int top = command.Bounds.Top;

			allWordWidths = command.
				CalculateLineHeightAndWordWidths(System.Math.Min(command.FieldData.Length, newCaretIndex), rg, out maxButAlignWidth, out dummy, out dummy, out dummy);
			lineLeft = command.AlignNearFarCenter == ReportEngineConstants.BTC_ALIGN_NEAR
				? command.Bounds.Left : command.Bounds.Right - maxButAlignWidth;
			lineRight = lineLeft + maxButAlignWidth;

			for (int i = 0; i < allWordWidths.Length; i++)
			{
				switch(command.AlignTopMiddleBottom)
				{
					case ReportEngineConstants.BTC_ALIGN_BOTTOM:
						top = command.Bounds.Bottom  - (int)command.CalculateLineHeights(
							System.Math.Min(command.FieldData.Length, newCaretIndex), rg)[i];
						break;
				}
				if (command.AlignNearFarCenter == ReportEngineConstants.BTC_ALIGN_NEAR)
					width = 0;
				else
				{
					// The Width of the line is the difference between the right side of the bounding
					// box and the start of the line.
					width = lineRight - allWordWidths[i];
				}

				// The left edge of the line is the left edge of the bounding box plus some width
				realLeft = lineLeft + width;

				width = allWordWidths[i];

				// If some lines had to be wrapped to fit due to now spaces, don't return points 
				// of the hypothetical line that goes on forever.
				if (newCaretIndex - width >= 0 && newCaretIndex - width <= 0)
				{
					if (i == 0 && command.FirstLineIndentBlanks)
						realLeft = lineLeft + rg.GetCharacterWidth((uint)' ');
					else if ((i > 0 && command.AlignNearFarCenter != ReportEngineConstants.BTC_ALIGN_NEAR)
						/* FAIL...the next line is a large word */
						|| (i > 0 && command.AlignLeftMiddleRight == ReportEngineConstants.BTC_ALIGN_RIGHT
						&& allWordWidths[i] > maxButAlignWidth))
						realLeft = lineLeft;

					return new Rectangle((int) realLeft, top, 1, command.Bounds.Height);
				}
			}
			return ReportEngineControl.EMPTY_RECT;
		}

		private int LineThicknessToPixels(ReportGraphics rg, int nThickness)
		{
			int offset = (int)(rg.Point * Math.Pow(Math.Sqrt(2), nThickness) /
				ReportGraphics.DocumentPixelsPerInch);
			return offset == 0 ? 1 : offset;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		internal void UpdateCaret(Rectangle caretRect, Rectangle screenBounds)
		{
#if !DEBUG
			try
#endif
			{
				// restore focus to client
				if(currentHwnd == IntPtr.Zero)
				{
					currentHwnd = InternalWin.GetFocus();
					while(currentHwnd == IntPtr.Zero)
					{
						currentHwnd = InternalWin.GetFocus();
						System.Threading.Thread.Sleep(200);
#if !DEBUG
						try
#endif
						{
							if (!screenBounds.Equals(control.CalculatePageBoundsOnScreen()))
								// Need to redraw
								break;
						}
#if !DEBUG
						catch(eldefen.Common.ApplicationException ex)
						{
							Debug.WriteLine(ex.ToString());
						}
#endif
						// Focus of this thread cannot change while it sleeps, so retry once only.
						break;
					}
				}
				
				CaretWrapper.DestroyCaret();

				if (currentHwnd != IntPtr.Zero)
					CaretWrapper.CreateCaret(currentHwnd, new IntPtr(0),
						caretRect.Width, caretRect.Height);

				CaretWrapper.SetCaretPos(caretRect.X, caretRect.Y);

				if (suspendCaret)
					CaretWrapper.HideCaret(currentHwnd);
			}
#if !DEBUG
			catch(eldefen.Common.ApplicationException ex)
			{
				Debug.WriteLine(ex.ToString());
			}
#endif
		}

		#region DESTRUCTORS

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				cachedGraphics.Dispose();
				CaretWrapper.DestroyCaret();
			}
		}
		#endregion	
	}
}
