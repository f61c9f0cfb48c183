// Stand-in for Atalasoft.Annotate.UI.CalloutAnnotation (Atalasoft DotAnnotate): a framed text balloon whose arrow
// points at a target on the image, with an optional pin image drawn at the target. Drawn with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Atalasoft.Annotate.UI
{
	public class CalloutAnnotation : AnnotationUI
	{
		private const float kPadding = 4F;

		private readonly AnnotationImage m_imgPin;
		private readonly CalloutFrameStyle m_frame;
		private readonly CalloutArrowStyle m_arrow;
		private readonly TextObject m_content;
		private readonly TipMarker m_tip;
		private PointF m_ptTarget;
		private Font m_font = new Font(FontFamily.GenericSansSerif, 10F);
		private Color m_clrBack = Color.White;
		private Color m_clrFore = Color.Black;

		public CalloutAnnotation(AnnotationImage pin)
		{
			m_imgPin = pin;
			m_frame = new CalloutFrameStyle(this);
			m_arrow = new CalloutArrowStyle(this);
			m_content = new TextObject(this);
			m_tip = new TipMarker(this);
			ContentAlignment = ContentAlignment.MiddleCenter;
		}

		/// <summary>The point on the image the arrow points at.</summary>
		public PointF Target
		{
			get { return m_ptTarget; }
			set { if (m_ptTarget != value) { m_ptTarget = value; OnChanged("Target"); } }
		}

		public PointF LocationCopy
		{
			get { return Location; }
		}

		/// <summary>The frame's size; empty means "fit the text".</summary>
		public override SizeF Size
		{
			get { return m_frame.Size.IsEmpty ? m_content.MeasureText() : m_frame.Size; }
			set { m_frame.Size = value; }
		}

		public CalloutFrameStyle FrameStyle
		{
			get { return m_frame; }
		}

		public CalloutArrowStyle ArrowStyle
		{
			get { return m_arrow; }
		}

		public TextObject ContentAnnotation
		{
			get { return m_content; }
		}

		public AnnotationUI TipAnnotation
		{
			get { return m_tip; }
		}

		public string Data
		{
			get { return m_content.Text; }
			set { m_content.Text = value; }
		}

		public string Caption
		{
			get { return m_content.Text; }
			set { m_content.Text = value; }
		}

		public Font Font
		{
			get { return m_font; }
			set { m_font = value; OnChanged("Font"); }
		}

		public Color BackColor
		{
			get { return m_clrBack; }
			set { m_clrBack = value; OnChanged("BackColor"); }
		}

		public Color ForeColor
		{
			get { return m_clrFore; }
			set { m_clrFore = value; OnChanged("ForeColor"); }
		}

		public ContentAlignment ContentAlignment { get; set; }

		/// <summary>While set, the balloon is being laid out (its text is a placeholder of the final size).</summary>
		public bool EmulateLoading { get; set; }

		/// <summary>The application's key of the record the balloon stands for.</summary>
		public object RecordKey { get; set; }

		public override RectangleF RegionF
		{
			get
			{
				RectangleF rc = base.RegionF;
				RectangleF tip = new RectangleF(m_ptTarget.X - PinSize.Width / 2F - 2F, m_ptTarget.Y - PinSize.Height - 2F, PinSize.Width + 4F, PinSize.Height + 4F);
				return RectangleF.Union(rc, tip);
			}
		}

		private SizeF PinSize
		{
			get { return m_imgPin != null ? (SizeF)m_imgPin.Image.Size : new SizeF(6F, 6F); }
		}

		/// <summary>Moving the balloon by a drag moves its frame; the arrow keeps pointing at the target.</summary>
		protected override void Draw(Graphics g)
		{
			RectangleF rc = Bounds;
			PointF from = new PointF(rc.X + rc.Width / 2F, rc.Y + rc.Height / 2F);
			using (Pen pen = new Pen(m_clrFore, 1.5F))
			{
				if (!rc.Contains(m_ptTarget))
				{
					using (Pen arrow = new Pen(m_clrFore, 1.5F))
					{
						if (m_arrow.Style != ArrowHeadStyle.None)
							arrow.CustomEndCap = new AdjustableArrowCap(4F, 5F);
						g.DrawLine(arrow, from, m_ptTarget);
					}
				}
				using (GraphicsPath path = FramePath(rc))
				{
					using (Brush back = new SolidBrush(m_clrBack))
						g.FillPath(back, path);
					g.DrawPath(pen, path);
				}
			}
			using (StringFormat sf = Format(ContentAlignment))
			using (Brush fore = new SolidBrush(m_clrFore))
				g.DrawString(m_content.Text ?? "", m_font, fore, RectangleF.Inflate(rc, -kPadding, -kPadding), sf);

			if (m_imgPin != null)
				g.DrawImage(m_imgPin.Image, m_ptTarget.X - PinSize.Width / 2F, m_ptTarget.Y - PinSize.Height);
			else
				using (Brush dot = new SolidBrush(m_clrFore))
					g.FillEllipse(dot, m_ptTarget.X - 3F, m_ptTarget.Y - 3F, 6F, 6F);
		}

		private GraphicsPath FramePath(RectangleF rc)
		{
			GraphicsPath path = new GraphicsPath();
			float r = Math.Min(m_frame.RadiusHint * 2F, Math.Min(rc.Width, rc.Height));
			if (m_frame.Shape == FrameShape.Ellipse)
				path.AddEllipse(rc);
			else if (m_frame.Shape == FrameShape.RoundedSquare && r > 0F)
			{
				path.AddArc(rc.X, rc.Y, r, r, 180, 90);
				path.AddArc(rc.Right - r, rc.Y, r, r, 270, 90);
				path.AddArc(rc.Right - r, rc.Bottom - r, r, r, 0, 90);
				path.AddArc(rc.X, rc.Bottom - r, r, r, 90, 90);
				path.CloseFigure();
			}
			else
				path.AddRectangle(rc);
			return path;
		}

		internal static StringFormat Format(ContentAlignment align)
		{
			// One line a line of text: the frame is measured to fit it, so it is neither wrapped nor clipped (the
			// text may come out a little wider on screen, where it is drawn scaled).
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
			string name = align.ToString();
			sf.LineAlignment = name.StartsWith("Top") ? StringAlignment.Near : name.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Center;
			sf.Alignment = name.EndsWith("Left") ? StringAlignment.Near : name.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Center;
			return sf;
		}

		internal SizeF Measure(string text)
		{
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				SizeF sz = g.MeasureString(text ?? "", m_font);
				return new SizeF((float)Math.Ceiling(sz.Width * 1.03F + 2F * kPadding), (float)Math.Ceiling(sz.Height + 2F * kPadding));
			}
		}

		internal void ContentChanged()
		{
			OnChanged("Text");
		}

		/// <summary>The small marker at the arrow's tip; it goes with its callout and is not held by a layer itself.</summary>
		private sealed class TipMarker : AnnotationUI
		{
			private readonly CalloutAnnotation m_owner;

			public TipMarker(CalloutAnnotation owner)
			{
				m_owner = owner;
			}

			public override PointF Location
			{
				get { return m_owner.Target; }
				set { m_owner.Target = value; }
			}

			protected override void Draw(Graphics g)
			{
			}
		}
	}

	/// <summary>The text content of a callout.</summary>
	public class TextObject
	{
		private readonly CalloutAnnotation m_owner;
		private string m_szText = "";

		internal TextObject(CalloutAnnotation owner)
		{
			m_owner = owner;
		}

		public string Text
		{
			get { return m_szText; }
			set { m_szText = value ?? ""; m_owner.ContentChanged(); }
		}

		/// <summary>The frame size the text needs in the callout's font, padding included.</summary>
		public SizeF MeasureText()
		{
			return m_owner.Measure(m_szText);
		}
	}

	public enum FrameShape
	{
		Rectangle,
		RoundedSquare,
		Ellipse
	}

	public enum ArrowHeadStyle
	{
		None,
		ArroesShape
	}

	public class CalloutFrameStyle
	{
		private readonly CalloutAnnotation m_owner;
		private SizeF m_size;

		internal CalloutFrameStyle(CalloutAnnotation owner)
		{
			m_owner = owner;
			Shape = FrameShape.Rectangle;
		}

		public SizeF Size
		{
			get { return m_size; }
			set { m_size = value; m_owner.ContentChanged(); }
		}

		public FrameShape Shape { get; set; }

		public int RadiusHint { get; set; }
	}

	public class CalloutArrowStyle
	{
		private readonly CalloutAnnotation m_owner;

		internal CalloutArrowStyle(CalloutAnnotation owner)
		{
			m_owner = owner;
			Style = ArrowHeadStyle.ArroesShape;
		}

		public ArrowHeadStyle Style { get; set; }

		public PointF TipLocation
		{
			get { return m_owner.Target; }
		}
	}
}
