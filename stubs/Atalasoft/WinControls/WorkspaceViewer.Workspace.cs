// Stand-in for Atalasoft.Imaging.WinControls.WorkspaceViewer (Atalasoft DotImage): the members the sign dialog uses —
// opening an image file, zoom (fit or a factor), canvas colours, the mouse tool, and drawing its image through its Workspace.
using System.Drawing;

namespace Atalasoft.Imaging.WinControls
{
	public enum WorkspacePointer { Selection, Pan, Zoom }

	public partial class WorkspaceViewer
	{
		private bool m_bFit = true;
		private double m_dZoom = 1.0;

		public int SmallChange { get; set; }

		/// <summary>The image's place in the drawing order of the viewer's layers.</summary>
		public int ImageViewZOrder { get; set; }

		public Color LeftTopMinimapBackColor { get; set; }

		/// <summary>The colour around the image.</summary>
		public Color CanvasColor
		{
			get { return BackColor; }
			set { BackColor = value; Invalidate(); }
		}

		public WorkspacePointer SelectedPointer { get; set; }

		/// <summary>The zoom factor (1 is the image's pixels one to one); setting it turns fitting off.</summary>
		public double Zoom
		{
			get { return m_dZoom; }
			set { m_dZoom = value; m_bFit = false; Invalidate(); }
		}

		public Workspace Workspace
		{
			get { return new Workspace(this); }
		}

		public void Open(string fileName)
		{
			Image = new AtalaImage(fileName);
		}

		/// <summary>Shows the whole image, scaled to the viewer.</summary>
		public void SizeToFit()
		{
			m_bFit = true;
			Invalidate();
		}
	}

	/// <summary>The viewer's document: its image.</summary>
	public class Workspace
	{
		private readonly WorkspaceViewer m_oViewer;

		internal Workspace(WorkspaceViewer oViewer)
		{
			m_oViewer = oViewer;
		}

		/// <summary>
		/// The frame drawn at its own size on the canvas colour (a single-frame image has frame 0 only); a viewer
		/// without an image gives its empty canvas.
		/// </summary>
		public Image Draw(int frame)
		{
			AtalaImage img = m_oViewer.Image;
			Size size = img != null && img.Bitmap != null ? new Size(img.Width, img.Height) : m_oViewer.ClientSize;
			Bitmap bmp = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(m_oViewer.CanvasColor);
				if (img != null && img.Bitmap != null)
					g.DrawImage(img.Bitmap, 0, 0, img.Width, img.Height);
			}
			return bmp;
		}
	}
}
