// Stand-in for the Atalasoft DotAnnotate shape annotations (TextAnnotation, LineAnnotation, RectangleAnnotation,
// EmbeddedImageAnnotation, FreehandAnnotation, PolygonAnnotation) and AnnotationImage: each draws itself over the
// image with System.Drawing, in image pixel coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Atalasoft.Annotate.UI
{
	public class TextAnnotation : AnnotationUI
	{
		private string m_szText;

		public TextAnnotation(string text, PointF location)
		{
			m_szText = text ?? "";
			Location = location;
			Font = new Font(FontFamily.GenericSansSerif, 10F);
			ForeColor = Color.Black;
			BackColor = Color.Transparent;
		}

		public string Text
		{
			get { return m_szText; }
			set { m_szText = value ?? ""; OnChanged("Text"); }
		}

		public Font Font { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }

		public override SizeF Size
		{
			get
			{
				if (!base.Size.IsEmpty)
					return base.Size;
				using (Bitmap bmp = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(bmp))
					return g.MeasureString(m_szText, Font);
			}
			set { base.Size = value; }
		}

		protected override void Draw(Graphics g)
		{
			RectangleF rc = Bounds;
			if (BackColor.A != 0)
				using (Brush back = new SolidBrush(BackColor))
					g.FillRectangle(back, rc);
			using (Brush fore = new SolidBrush(ForeColor))
				g.DrawString(m_szText, Font, fore, rc);
		}
	}

	public class LineAnnotation : AnnotationUI
	{
		private PointF m_ptEnd;

		public LineAnnotation(PointF start, PointF end, Color color, float width)
		{
			Location = start;
			m_ptEnd = end;
			LineColor = color;
			OutlineWidth = width;
		}

		public Color LineColor { get; set; }
		public float OutlineWidth { get; set; }

		public override RectangleF Bounds
		{
			get
			{
				float w = Math.Max(OutlineWidth, 1F);
				RectangleF rc = RectangleF.FromLTRB(Math.Min(Location.X, m_ptEnd.X), Math.Min(Location.Y, m_ptEnd.Y), Math.Max(Location.X, m_ptEnd.X), Math.Max(Location.Y, m_ptEnd.Y));
				rc.Inflate(w, w);
				return rc;
			}
		}

		public override void Offset(float dx, float dy)
		{
			m_ptEnd = new PointF(m_ptEnd.X + dx, m_ptEnd.Y + dy);
			base.Offset(dx, dy);
		}

		protected override void Draw(Graphics g)
		{
			using (Pen pen = new Pen(LineColor, OutlineWidth))
				g.DrawLine(pen, Location, m_ptEnd);
		}
	}

	public class RectangleAnnotation : AnnotationUI
	{
		public RectangleAnnotation(RectangleF bounds, Color fill, Color outline, float outlineWidth)
			: base(bounds.Location, bounds.Size)
		{
			FillColor = fill;
			OutlineColor = outline;
			OutlineWidth = outlineWidth;
		}

		public Color FillColor { get; set; }
		public Color OutlineColor { get; set; }
		public float OutlineWidth { get; set; }

		protected override void Draw(Graphics g)
		{
			RectangleF rc = Bounds;
			using (Brush fill = new SolidBrush(FillColor))
				g.FillRectangle(fill, rc);
			if (OutlineWidth > 0F)
				using (Pen pen = new Pen(OutlineColor, OutlineWidth))
					g.DrawRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height);
		}
	}

	/// <summary>An image an annotation shows (a pin, a symbol, a dashboard button).</summary>
	public class AnnotationImage
	{
		private readonly Image m_image;

		public AnnotationImage(Image image)
		{
			m_image = image;
		}

		public Image Image
		{
			get { return m_image; }
		}

		public static explicit operator AnnotationImage(Image image)
		{
			return new AnnotationImage(image);
		}
	}

	public class EmbeddedImageAnnotation : AnnotationUI
	{
		private AnnotationImage m_image;

		public EmbeddedImageAnnotation(AnnotationImage image, PointF location)
			: base(location, image.Image.Size)
		{
			m_image = image;
		}

		public AnnotationImage Image
		{
			get { return m_image; }
			set { m_image = value; OnChanged("Image"); }
		}

		protected override void Draw(Graphics g)
		{
			if (m_image != null)
				g.DrawImage(m_image.Image, Bounds);
		}
	}

	public class FreehandAnnotation : AnnotationUI
	{
		private readonly List<PointF> m_points = new List<PointF>();

		public FreehandAnnotation()
		{
			LineColor = Color.Black;
			OutlineWidth = 1;
		}

		public FreehandAnnotation(PointF start)
			: this()
		{
			AddPoint(start);
		}

		public Color LineColor { get; set; }
		public int OutlineWidth { get; set; }

		public void AddPoint(PointF pt)
		{
			m_points.Add(pt);
			OnChanged("Points");
		}

		public override RectangleF Bounds
		{
			get { return PointBounds(m_points, OutlineWidth); }
		}

		public override void Offset(float dx, float dy)
		{
			for (int i = 0; i < m_points.Count; i++)
				m_points[i] = new PointF(m_points[i].X + dx, m_points[i].Y + dy);
			OnChanged("Points");
		}

		protected override void Draw(Graphics g)
		{
			if (m_points.Count > 1)
				using (Pen pen = new Pen(LineColor, OutlineWidth))
					g.DrawLines(pen, m_points.ToArray());
		}

		internal static RectangleF PointBounds(List<PointF> points, float width)
		{
			if (points.Count == 0)
				return RectangleF.Empty;
			float l = float.MaxValue, t = float.MaxValue, r = float.MinValue, b = float.MinValue;
			foreach (PointF p in points)
			{
				l = Math.Min(l, p.X); t = Math.Min(t, p.Y); r = Math.Max(r, p.X); b = Math.Max(b, p.Y);
			}
			RectangleF rc = RectangleF.FromLTRB(l, t, r, b);
			rc.Inflate(Math.Max(width, 1F), Math.Max(width, 1F));
			return rc;
		}
	}

	public class PolygonAnnotation : AnnotationUI
	{
		private readonly List<PointF> m_points = new List<PointF>();
		private bool m_bComplete;

		public PolygonAnnotation(Color fill, int outlineWidth, Color outline)
		{
			FillColor = fill;
			OutlineWidth = outlineWidth;
			OutlineColor = outline;
		}

		public Color FillColor { get; set; }
		public Color OutlineColor { get; set; }
		public int OutlineWidth { get; set; }

		public void AddPoints(PointF[] points)
		{
			m_points.AddRange(points);
			OnChanged("Points");
		}

		/// <summary>Ends editing: the polygon is closed and filled from now on.</summary>
		public void EditComplete()
		{
			m_bComplete = true;
			OnChanged("Points");
		}

		public override RectangleF Bounds
		{
			get { return FreehandAnnotation.PointBounds(m_points, OutlineWidth); }
		}

		public override void Offset(float dx, float dy)
		{
			for (int i = 0; i < m_points.Count; i++)
				m_points[i] = new PointF(m_points[i].X + dx, m_points[i].Y + dy);
			OnChanged("Points");
		}

		protected override void Draw(Graphics g)
		{
			if (m_points.Count < 2)
				return;
			if (m_bComplete && m_points.Count > 2)
				using (Brush fill = new SolidBrush(FillColor))
					g.FillPolygon(fill, m_points.ToArray());
			using (Pen pen = new Pen(OutlineColor, OutlineWidth))
			{
				if (m_bComplete)
					g.DrawPolygon(pen, m_points.ToArray());
				else
					g.DrawLines(pen, m_points.ToArray());
			}
		}
	}
}
