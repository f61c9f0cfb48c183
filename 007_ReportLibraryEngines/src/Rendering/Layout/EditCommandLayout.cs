using System.Drawing;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Layout
{
	/// <summary>
	/// The layout of text enter with a carot "^" char
	/// </summary>
	internal class EditCommandLayout : BaseFieldCommandLayout
	{
		/// <summary>
		/// Layout the field command on the graphics object
		/// </summary>
		/// <param name="command">The command to draw the text of</param>
		/// <param name="reportGraphics">The GraphicsUnit to layout the text onto</param>
		public EditCommandLayout(RectangleF bounds, EditCommand command, ReportGraphics reportGraphics)
			: base(bounds, command, reportGraphics)
		{
			CalculateLayout(command);
		}

		/// <summary>
		/// Portions of this code is deplicated from EditCommand.ConvertDataToString
		/// It might be a good idea to integrate this with that method, but also cat out
		/// many of the chars being replaced already in the LaserPrinterGraphics code.
		/// </summary>
		/// <param name="command"></param>
		private void CalculateLayout(EditCommand command)
		{
			double maxButAlignWidth, remaining;

			for (int i=0; i<command.Text.Length; i++)
			{
				bool tilde = false, degree = false, carat=false;

				//Replace odd chars that make the surrogate pair chars crash, and replace with
				//their text equivalent.
				switch(command.Text[i])
				{
					// The ASCII control codes and the combining marks below are paired, so each
					// flag can be set by either its key code or its Unicode mark.
					case '\x02'://ALT + D
						tilde = true;
						break;
						
					case '\x23': //# -> # hard # 
						carat = true;
						break;

					case '\x0B': //ALT + .(render as degree)
						degree = true;
						break;

						//COMBINING TILDE
					case '\x34F':
						tilde = true;
						break;

						//COMBINING DIAGONAL STROKE (DRAW "L")
					case '\x337':
						carat = true;
						break;

						//COMBINING RING
					case '\x30A':
						degree = true;
						break;
				}


				// Only the caret flag triggers layout here; tilde and degree are set but not used
				// afterward.
				if (carat)
				{
					// A marker at position 0 has no preceding text, so the caret layout step is
					// skipped for it.
					if (i > 0)
					{
						double height = CalculateTextLayout(command.Text.Substring(0, i));
						CalculateCaretLayout(bounds, height);
					}

					// Receives the substring from the marker to the end, including the marker
					// character itself.
					FindMaxButAlignWidth(out maxButAlignWidth, out remaining, command.Text.Substring(i, command.Text.Length  - i));
				}
			}
		}

	}
}
