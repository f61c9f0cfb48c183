// The rest of HeaderSubject: the events its labels and buttons raise, the photo reload and drag
// tracking its panel calls, and the price test of the Use button (its place in the grid: HeaderSubject.SxS.cs).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering
{
	public delegate void HeaderSubjectEventHandler(HeaderSubject sender);

	public partial class HeaderSubject
	{
		/// <summary>The Use button was pressed: use the sales comparison value as the price.</summary>
		public event HeaderSubjectEventHandler OnUse;
		/// <summary>"Move best comps closer" was clicked.</summary>
		public event HeaderSubjectEventHandler OnMissingComp;
		public event HeaderSubjectEventHandler OnShowDetailView;
		public event HeaderSubjectEventHandler OnShowAutoAdj;
		/// <summary>The suggested value (label or button) was clicked: add it to the next page.</summary>
		public event HeaderSubjectEventHandler OnAddtoNextPage;

		/// <summary>
		/// A proper sales comparison price is a positive dollar amount ("$" and thousands
		/// separators allowed).
		/// </summary>
		private static bool IsProperAsSalesComparison(string value)
		{
			decimal amount;
			return decimal.TryParse(value, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-US"), out amount) && amount > 0;
		}

		/// <summary>Shows an image waiting in nextImage (put there by the image thread) in the photo box.</summary>
		private void ReloadImage()
		{
			if (nextImage == null)
				return;
			image = nextImage;
			nextImage = null;
			picPhoto.Image = image;
		}

		/// <summary>Follows a drag over the panel: the thumbnail tracks the mouse.</summary>
		protected void MoveThumbnailWithDrag(object sender, DragEventArgs e)
		{
			if (e.X == lastX && e.Y == lastY)
				return;
			lastX = e.X;
			lastY = e.Y;
			SetThumbnailLocation(panel1.PointToClient(new Point(e.X, e.Y)));
		}
	}
}
