// Stand-in for Atalasoft.Annotate.UI.AnnotationUI (Atalasoft DotAnnotate): the base of every annotation a viewer's
// layers hold. It keeps its place and size in image pixels, draws itself with System.Drawing, and tells its
// viewer when it changes so the viewer repaints.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Atalasoft.Annotate.UI
{
	public abstract class AnnotationUI : IDisposable
	{
		private PointF m_ptLocation;
		private SizeF m_size;
		private bool m_bVisible = true;
		private bool m_bSelected;
		private float m_fRotation;
		private bool m_bMirrorH;
		private bool m_bMirrorV;
		private readonly ExtendedAnnotationLayerData m_layerData = new ExtendedAnnotationLayerData();

		protected AnnotationUI()
		{
		}

		protected AnnotationUI(PointF location, SizeF size)
		{
			m_ptLocation = location;
			m_size = size;
		}

		public event ChangingEventHandler Changed;
		public event EventHandler DoubleClick;

		/// <summary>Top-left corner in image pixels.</summary>
		public virtual PointF Location
		{
			get { return m_ptLocation; }
			set { if (m_ptLocation != value) { m_ptLocation = value; OnChanged("Location"); } }
		}

		public PointF LocationF
		{
			get { return Location; }
			set { Location = value; }
		}

		public virtual SizeF Size
		{
			get { return m_size; }
			set { if (m_size != value) { m_size = value; OnChanged("Size"); } }
		}

		public bool Visible
		{
			get { return m_bVisible; }
			set { if (m_bVisible != value) { m_bVisible = value; OnChanged("Visible"); } }
		}

		public bool Selected
		{
			get { return m_bSelected; }
			set { if (m_bSelected != value) { m_bSelected = value; OnChanged("Selected"); } }
		}

		public float RotationAngle
		{
			get { return m_fRotation; }
			set { if (m_fRotation != value) { m_fRotation = value; OnChanged("RotationAngle"); } }
		}

		public string Title { get; set; }

		public ExtendedAnnotationLayerData ExtendedLayerData
		{
			get { return m_layerData; }
		}

		/// <summary>The frame of the annotation in image pixels, before rotation.</summary>
		public virtual RectangleF Bounds
		{
			get { return new RectangleF(Location, Size); }
		}

		/// <summary>The area the annotation covers on the image (its frame and anything drawn outside it, rotated).</summary>
		public virtual RectangleF RegionF
		{
			get
			{
				RectangleF rc = Bounds;
				if (m_fRotation == 0F)
					return rc;
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddRectangle(rc);
					path.Transform(Transform());
					return path.GetBounds();
				}
			}
		}

		internal AnnotateViewer Viewer { get; set; }

		public void Mirror(MirrorDirection direction)
		{
			if (direction == MirrorDirection.Horizontal)
				m_bMirrorH = !m_bMirrorH;
			else
				m_bMirrorV = !m_bMirrorV;
			OnChanged("Mirror");
		}

		/// <summary>Recomputes the selection grips from the current frame: the viewer draws them from Bounds, so a repaint does it.</summary>
		public void UpdateGrips()
		{
			if (Viewer != null)
				Viewer.Invalidate();
		}

		public virtual bool HitTest(PointF pt)
		{
			if (!m_bVisible)
				return false;
			if (m_fRotation == 0F)
				return Bounds.Contains(pt);
			using (Matrix m = Transform())
			{
				m.Invert();
				PointF[] pts = { pt };
				m.TransformPoints(pts);
				return Bounds.Contains(pts[0]);
			}
		}

		/// <summary>Moves the annotation by an offset (a drag in the viewer).</summary>
		public virtual void Offset(float dx, float dy)
		{
			Location = new PointF(Location.X + dx, Location.Y + dy);
		}

		/// <summary>Draws the annotation (rotated and mirrored about its centre) in image pixel coordinates.</summary>
		public void Render(Graphics g)
		{
			if (!m_bVisible)
				return;
			GraphicsState state = g.Save();
			using (Matrix m = Transform())
				g.MultiplyTransform(m);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Draw(g);
			g.Restore(state);
		}

		protected abstract void Draw(Graphics g);

		private Matrix Transform()
		{
			RectangleF rc = Bounds;
			PointF c = new PointF(rc.X + rc.Width / 2F, rc.Y + rc.Height / 2F);
			Matrix m = new Matrix();
			m.Translate(c.X, c.Y);
			if (m_fRotation != 0F)
				m.Rotate(m_fRotation);
			m.Scale(m_bMirrorH ? -1F : 1F, m_bMirrorV ? -1F : 1F);
			m.Translate(-c.X, -c.Y);
			return m;
		}

		protected void OnChanged(string property)
		{
			if (Changed != null)
				Changed(this, new ChangingEventArgs(property));
			if (Viewer != null)
				Viewer.Invalidate();
		}

		internal void OnDoubleClick()
		{
			if (DoubleClick != null)
				DoubleClick(this, EventArgs.Empty);
		}

		public virtual void Dispose()
		{
			if (Viewer != null)
				Viewer.Invalidate();
		}
	}

	public enum MirrorDirection
	{
		Horizontal,
		Vertical
	}

	public class ChangingEventArgs : EventArgs
	{
		public ChangingEventArgs(string property)
		{
			PropertyName = property;
		}

		public string PropertyName { get; private set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public class AnnotationEventArgs : EventArgs
	{
		public AnnotationEventArgs(AnnotationUI annotation)
		{
			Annotation = annotation;
		}

		public AnnotationUI Annotation { get; private set; }
	}

	public delegate void AnnotationEventHandler(object sender, AnnotationEventArgs e);

	/// <summary>How an annotation came into a layer.</summary>
	public enum CreateAnnotationMode
	{
		FromCode,
		FromXML,
		FromUser
	}

	/// <summary>The application's data an annotation carries: its map target and coordinates.</summary>
	public class ExtendedAnnotationLayerData
	{
		public PointF TargetPoint { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public object ApplicationProperty { get; set; }
		public string IconPath { get; set; }
	}
}
