// Stand-in for Atalasoft.Annotate.UI.AnnotateViewer (Atalasoft DotAnnotate): a WorkspaceViewer that draws its
// annotation layers over the image (scaled with it) and lets the user select an annotation with the mouse and drag it
// to a new place. Annotation positions are image pixels. Also its mouse tools and the scroll event types its callers
// subscribe to (the stand-in shows the whole image scaled to fit, so it does not scroll and raises no scroll event).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Atalasoft.Imaging.WinControls;

namespace Atalasoft.Annotate.UI
{
	public class AnnotateViewer : WorkspaceViewer
	{
		private readonly ViewerAnnotations m_annotations;
		private readonly AnnotationSelection m_selection;
		private AnnotationTools m_tool;
		private AnnotationUI m_annoDrag;
		private PointF m_ptDragLast;

		public AnnotateViewer()
		{
			m_annotations = new ViewerAnnotations(this);
			m_selection = new AnnotationSelection(this);
			Tool = new AnnotationSelectionTool();
		}

		public event AnnotationEventHandler AnnotationCreated;
		public event EventHandler AnnotationSelectionChanged;
		public event ScrollingEventHandler Scrolling;
		public event ScrollChangedEventHandler ScrollChanged;

		public ViewerAnnotations Annotations
		{
			get { return m_annotations; }
		}

		public AnnotationSelection Selection
		{
			get { return m_selection; }
		}

		/// <summary>The tool the mouse works with; the selection tool selects and drags annotations.</summary>
		public AnnotationTools Tool
		{
			get { return m_tool; }
			set
			{
				if (m_tool != null)
					m_tool.Viewer = null;
				m_tool = value;
				if (m_tool != null)
					m_tool.Viewer = this;
			}
		}

		public LayerAnnotation AddLayer()
		{
			LayerAnnotation layer = new LayerAnnotation();
			m_annotations.Layers.Add(layer);
			return layer;
		}

		public void CreateAnnotation(LayerAnnotation layer, AnnotationUI annotation, CreateAnnotationMode mode)
		{
			annotation.Viewer = this;
			layer.Annotations.Add(annotation);
			if (AnnotationCreated != null)
				AnnotationCreated(this, new AnnotationEventArgs(annotation));
		}

		public void DeselectAll()
		{
			m_selection.Clear();
		}

		/// <summary>Repaints the part of the view an annotation covers (a rectangle in image pixels).</summary>
		public void AnnotationInvalidateRegion(LayerAnnotation layer, RectangleF region)
		{
			float s = ViewScale;
			RectangleF rc = new RectangleF(region.X * s, region.Y * s, region.Width * s, region.Height * s);
			rc.Inflate(2F, 2F);
			Invalidate(Rectangle.Round(rc));
		}

		/// <summary>The annotation drawn on top at a point of the image (hidden layers and annotations are passed over).</summary>
		private AnnotationUI HitTest(PointF ptImage)
		{
			for (int i = m_annotations.Layers.Count - 1; i >= 0; i--)
			{
				LayerAnnotation layer = m_annotations.Layers[i];
				if (!layer.Visible)
					continue;
				for (int j = layer.Annotations.Count - 1; j >= 0; j--)
					if (layer.Annotations[j].HitTest(ptImage))
						return layer.Annotations[j];
			}
			return null;
		}

		/// <summary>Image pixels per view pixel is 1 / ViewScale; the image is shown scaled to fit, from the top left.</summary>
		protected float ViewScale
		{
			get
			{
				if (Image == null || Image.Width == 0 || Image.Height == 0)
					return 1F;
				return Math.Min((float)ClientSize.Width / Image.Width, (float)ClientSize.Height / Image.Height);
			}
		}

		private PointF ViewToImage(Point pt)
		{
			float s = ViewScale;
			return new PointF(pt.X / s, pt.Y / s);
		}

		internal void OnSelectionChanged()
		{
			Invalidate();
			if (AnnotationSelectionChanged != null)
				AnnotationSelectionChanged(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			GraphicsState state = e.Graphics.Save();
			float s = ViewScale;
			e.Graphics.ScaleTransform(s, s);
			foreach (LayerAnnotation layer in m_annotations.Layers)
				layer.Render(e.Graphics);
			using (Pen grip = new Pen(Color.Blue, 1F / s))
			{
				grip.DashStyle = DashStyle.Dash;
				foreach (AnnotationUI annotation in m_selection.Selected)
				{
					RectangleF rc = annotation.Bounds;
					e.Graphics.DrawRectangle(grip, rc.X, rc.Y, rc.Width, rc.Height);
				}
			}
			e.Graphics.Restore(state);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_tool is AnnotationSelectionTool)
			{
				PointF pt = ViewToImage(e.Location);
				AnnotationUI hit = HitTest(pt);
				m_selection.Set(hit);
				m_annoDrag = hit;
				m_ptDragLast = pt;
				if (hit != null && e.Clicks == 2)
					hit.OnDoubleClick();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (m_annoDrag != null && (e.Button & MouseButtons.Left) != 0)
			{
				PointF pt = ViewToImage(e.Location);
				m_annoDrag.Offset(pt.X - m_ptDragLast.X, pt.Y - m_ptDragLast.Y);
				m_ptDragLast = pt;
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_annoDrag = null;
			base.OnMouseUp(e);
		}
	}

	/// <summary>Base of the mouse tools of an AnnotateViewer.</summary>
	public abstract class AnnotationTools
	{
		internal AnnotateViewer Viewer { get; set; }
	}

	/// <summary>Selects the annotation clicked and drags it.</summary>
	public class AnnotationSelectionTool : AnnotationTools
	{
	}

	/// <summary>Rotates the viewer's selected annotations: setting RotateTransform turns them to that angle.</summary>
	public class TransformTool : AnnotationTools
	{
		private float m_fAngle;
		private readonly AnnotationUICollection m_undo = new AnnotationUICollection();
		private readonly AnnotationUICollection m_redo = new AnnotationUICollection();

		public virtual bool AllowRotate
		{
			get { return false; }
		}

		public float RotateTransform
		{
			get { return m_fAngle; }
			set
			{
				m_fAngle = value;
				if (Viewer == null)
					return;
				m_undo.Clear();
				foreach (AnnotationUI annotation in Viewer.Selection.Selected)
				{
					m_undo.Add(annotation);
					annotation.RotationAngle = value;
				}
			}
		}

		/// <summary>The annotations the last transform changed.</summary>
		public AnnotationUICollection UndoElements
		{
			get { return m_undo; }
		}

		public AnnotationUICollection RedoElements
		{
			get { return m_redo; }
		}
	}

	public class RotateTransformTool : TransformTool
	{
		public override bool AllowRotate
		{
			get { return true; }
		}
	}

	/// <summary>Places an annotation where the user clicks; until then the creation can be aborted.</summary>
	public class LiveCreateAnnotationTool : AnnotationTools
	{
		private AnnotationUI m_annotation;

		public LiveCreateAnnotationTool(AnnotationUI annotation)
		{
			m_annotation = annotation;
		}

		public bool AnnotationActive
		{
			get { return m_annotation != null; }
		}

		public bool EditMode
		{
			get { return m_annotation != null && Viewer != null && Viewer.Selection.Selected.Contains(m_annotation); }
		}

		public void abortCreateCommand()
		{
			Abort();
		}

		public void Abort()
		{
			m_annotation = null;
		}
	}

	/// <summary>Edits a polygon's points; aborting ends the edit with the points it has.</summary>
	public class EditPolygonTool : AnnotationTools
	{
		private PolygonAnnotation m_polygon;

		public EditPolygonTool(PolygonAnnotation polygon)
		{
			m_polygon = polygon;
		}

		public void Abort()
		{
			if (m_polygon != null)
				m_polygon.EditComplete();
			m_polygon = null;
		}
	}
}

namespace Atalasoft.Imaging.WinControls
{
	public class ScrollEventArgs : System.EventArgs
	{
		public ScrollEventArgs(System.Drawing.Point position)
		{
			Position = position;
		}

		public System.Drawing.Point Position { get; private set; }
	}

	public delegate void ScrollingEventHandler(object sender, ScrollEventArgs e);
	public delegate void ScrollChangedEventHandler(object sender, ScrollEventArgs e);
}
