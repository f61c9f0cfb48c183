/*
 * Event data for painting a component. The constructor sets the Graphics to draw with and a
 * floating-point clip rectangle, and neither changes afterwards. Clip rounds that rectangle
 * outward to whole pixels. ReportGraphics wraps the same Graphics on first access and reuses that
 * wrapper after that. ScaleRatio is a settable factor that starts at 1.
 */
using System;
using System.Drawing;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
	#region Event Args
	/// <summary>
	/// Summary description for ComponentPaintEventArgs.
	/// </summary>
	public class ComponentPaintEventArgs : EventArgs
	{
		private Graphics m_Graphics;
		private RectangleF m_ClipRect;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ComponentPaintEventArgs( Graphics graphics, RectangleF clipRect )
		{
			Graphics = graphics;
			ClipRect = clipRect;
		}

		public Graphics Graphics
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_Graphics; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set { m_Graphics = value; }
		}

		public RectangleF ClipRect
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_ClipRect; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set { m_ClipRect = value; }
		}

		/// <summary>ClipRect widened to whole pixels.</summary>
		public Rectangle Clip
		{
			// Left and top are floored and right and bottom are raised to the next whole number,
			// so every partly covered pixel is kept: left 0.5, top 0.5, width 10.2, height 3.1
			// gives right 10.7 → 11 and bottom 3.6 → 4, so the result is (0, 0) to (11, 4).
			get { return Rectangle.FromLTRB((int)Math.Floor(m_ClipRect.Left), (int)Math.Floor(m_ClipRect.Top), (int)Math.Ceiling(m_ClipRect.Right), (int)Math.Ceiling(m_ClipRect.Bottom)); }
		}

		private ReportGraphics m_ReportGraphics;
		/// <summary>Graphics with the report's measures, over the same Graphics.</summary>
		public ReportGraphics ReportGraphics
		{
			get { return m_ReportGraphics ?? (m_ReportGraphics = new ReportGraphics(m_Graphics)); }
		}

		/// <summary>Scale of the output to the screen (1 on screen).</summary>
		public double ScaleRatio { get; set; } = 1.0;
	}
	#endregion
}
