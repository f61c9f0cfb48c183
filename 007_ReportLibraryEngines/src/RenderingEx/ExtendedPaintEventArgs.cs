namespace ReportLibrary.Engines.RenderingEx
{
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	///    Paint event data that also carries the clipping rectangle in virtual node coordinates.
	/// </summary>
	public class ExtendedPaintEventArgs : PaintEventArgs
	{
		/// <summary>Stores the proper clipping (in virtual node) rectangle for this ExtendedPaintEventArgs.</summary>
		private Rectangle clippingInVirtual;

		/// <summary>Gets the rectangle in which to paint (uses virtual node coordinates).</summary>
		/// <value>A System.Drawing.Rectangle value specifying the rectangle in which to paint.</value>
		public Rectangle ClippingInVirtual
		{
			// Read-only. The constructor sets it once, and it is kept apart from the real-space
			// ClipRectangle given to the base class.
			get
			{
				// No Assert needed; contains no security-sensitive code
				return clippingInVirtual;
			}
		}

		/// <summary>
		///    Gets the rectangle in which to paint in real space (converts virtual node
		///    space to real space under the covers and returns a new Rectangle).
		/// </summary>
		/// <value>A System.Drawing.Rectangle value specifying the rectangle in which to paint in real space.</value>
		public Rectangle ClippingBlock
		{
			// A new Rectangle is built on every read, so changing the result leaves
			// ClippingInVirtual as it was.
			get
			{
				// No Assert needed; contains no security-sensitive code
				// First, we have to move everything down one pixel.
				int clipX = clippingInVirtual.X;
				// Height is kept, so both the top and bottom edges move down one pixel. For
				// example, (10, 20, 50, 30) becomes (10, 21, 51, 30).
				int clipY = clippingInVirtual.Y + 1;
				// The left edge stays where it is, and the increment below moves only the right
				// edge out by one pixel.
				int clipWidth = clippingInVirtual.Width;
				int clipHeight = clippingInVirtual.Height;

				// Widen the block by one pixel.
				clipWidth++;

				// Return our modified rectangle
				return new Rectangle(clipX, clipY, clipWidth, clipHeight);
			}
		}

		/// <summary>Initializes a new instance of the ExtendedPaintEventArgs class.</summary>
		/// <param name="g">The graphics surface on which to paint.</param>
		/// <param name="clipReal">
		///    A System.Drawing.Rectangle that represents the rectangle in which to
		///    paint (in real space terms).
		/// </param>
		/// <param name="clipVirtual">
		///    A System.Drawing.Rectangle that represents the rectangle in which to
		///    paint (in virtual space terms).
		/// </param>
		public ExtendedPaintEventArgs(Graphics g, Rectangle clipReal, Rectangle clipVirtual) : base(g, clipReal)
		{
			// Store it.
			clippingInVirtual = clipVirtual;
		}
	}
}
