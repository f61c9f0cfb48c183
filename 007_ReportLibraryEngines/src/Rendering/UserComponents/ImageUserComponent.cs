using System;
using System.Drawing;
using eldefen.Common.Controls;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
	/// <summary>
	/// Summary description for ImageUserComponent.
	/// </summary>
	public partial class ImageUserComponent : UserComponent
	{
		public enum ImageDisplayMode{
			None,
			FitToControl
		}

		private Image image;
		private ImageDisplayMode displayMode;

		/// <summary>
		/// The Text used if there is not an image to be displayed
		/// </summary>
		private string noImageText;
		/// <summary>
		/// The font used if there is no image to be displayed
		/// </summary>
		private Font noImageTextFont;
		/// <summary>
		/// Returns a default Font if the property is not set to anything else
		/// </summary>
		private readonly eldefen.Common.Library.Lazy<Font> defaultNoImageTextFont = new eldefen.Common.Library.Lazy<Font>(CreateDefaultNoImageTextFont);

		public Image Image {
			get { return image; }
			set { image = value; }
		}

		public ImageDisplayMode DisplayMode {
			get { return displayMode; }
			set { displayMode = value; }
		}

		public string NoImageText {
			get { return noImageText; }
			set { noImageText = value; }
		}

		public Font NoImageTextFont{
			get{ return noImageTextFont; }
			set{ noImageTextFont = value;}
		}

		private Font DefaultNoImageTextFont
		{
			get { return defaultNoImageTextFont; }
		}

		public ImageUserComponent(ReportEngineControl reportEngineControl) : base(reportEngineControl)
		{}

		/// <summary>
		/// Draws a white background, then either the image or, with no image, a red cross with the
		/// no-image text across the lower part of the control.
		/// </summary>
		protected override void OnPaint(ComponentPaintEventArgs e)
		{
			ReportGraphics rg = e.ReportGraphics;

			rg.CacheInknessPreferences();
			rg.SaveChangeableCacheValues();

			rg.GraphicsObject.FillRectangle(Brushes.White, ClientRectangle);

			if (Image != null)
			{
				// Only the two enum values draw anything, so an image with any other mode leaves
				// just the white fill.
				if (DisplayMode == ImageDisplayMode.FitToControl)
					rg.GraphicsObject.DrawImage(Image, ClientRectangle);
				else if (DisplayMode == ImageDisplayMode.None)
					rg.GraphicsObject.DrawImage(Image, ClientRectangle.X, ClientRectangle.Y);
			}
			else
			{
				// Insets the clip by one pixel on each side, so a control of 2 pixels or less in
				// either direction draws nothing; for the 16 by 16 header buttons the clip is 14
				// by 14. ClientRectangle is where the part is on the control, so the inset starts there.
				Rectangle bounds = new Rectangle(
					ClientRectangle.X + 1, ClientRectangle.Y + 1, 
					(int)Math.Max(ClientRectangle.Width - 2, 0),
					(int)Math.Max(ClientRectangle.Height - 2, 0));
				RectangleF newBounds;
				
				if (bounds.Width == 0 || bounds.Height == 0)
					return;

				// Cache values are saved a second time here, and the finally block below resets
				// them even when drawing throws.
				rg.SaveChangeableCacheValues();
				try
				{
					// The diagonals are drawn over the full client rectangle, so this clip trims
					// their ends to the inset area.
					rg.GraphicsObject.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Replace);

					Pen pen = new Pen(Color.Red, 4);
					rg.GraphicsObject.DrawLine(pen, ClientRectangle.Left,
						ClientRectangle.Top, ClientRectangle.Right,
						ClientRectangle.Bottom);
					rg.GraphicsObject.DrawLine(pen, ClientRectangle.Right,
						ClientRectangle.Top, ClientRectangle.Left, 
						ClientRectangle.Bottom);

					// Document units use a fixed text band 20 high, 28 up from the bottom; in
					// other units the offsets are scaled down by DocumentPixelsPerScreenPixel.
					newBounds = rg.GraphicsObject.PageUnit == GraphicsUnit.Document
						? new RectangleF(4, this.Height-28, this.Width-22, 20)
						: new RectangleF(4.0F / ReportGraphics.DocumentPixelsPerScreenPixel + 1,
							this.Height-1-ReportGraphics.DocumentPixelsPerScreenPixel - this.Height / ReportGraphics.DocumentPixelsPerScreenPixel,
							ClientRectangle.Width-1 - 8.0F / ReportGraphics.DocumentPixelsPerScreenPixel, this.Height / ReportGraphics.DocumentPixelsPerScreenPixel);
					newBounds.Offset(ClientRectangle.Location);

                    // Falls back to the lazily created default font when no font is set.
                    if (NoImageTextFont != null)
					    rg.GraphicsObject.DrawString(NoImageText, NoImageTextFont, Brushes.Red, newBounds);
                    else
					    rg.GraphicsObject.DrawString(NoImageText, DefaultNoImageTextFont, Brushes.Red, newBounds);
				}
				finally
				{
					rg.ResetChangeableCacheValues();
				}
			}
		}		

		/// <summary>
		/// Only the lazily created default font is released here; a font assigned through
		/// NoImageTextFont is not disposed by this class.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				defaultNoImageTextFont.Dispose();
			}
		}

		/// <returns>The default Font to use to draw the NoImageText</returns>
		private static Font CreateDefaultNoImageTextFont()
		{
			return new Font("Didot", 14);
		}
	}
}
