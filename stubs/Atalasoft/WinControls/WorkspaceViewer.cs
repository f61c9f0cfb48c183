// Stand-in for Atalasoft.Imaging.WinControls.WorkspaceViewer (Atalasoft DotImage): a control that shows an AtalaImage, scaled to fit, with System.Drawing.
using System.Drawing;
using System.Windows.Forms;

namespace Atalasoft.Imaging.WinControls
{
	public partial class WorkspaceViewer : Control
	{
		private AtalaImage m_oImage;

		public WorkspaceViewer()
		{
			DoubleBuffered = true;
		}

		public AtalaImage Image
		{
			get { return m_oImage; }
			set { m_oImage = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_oImage == null || m_oImage.Bitmap == null || m_oImage.Width == 0 || m_oImage.Height == 0)
				return;
			float scale = m_bFit ? System.Math.Min((float)ClientSize.Width / m_oImage.Width, (float)ClientSize.Height / m_oImage.Height) : (float)Zoom;
			// Unlike DotImage's scrolling viewer, this draws at the top left and cuts off
			// overflow.
			e.Graphics.DrawImage(m_oImage.Bitmap, 0, 0, m_oImage.Width * scale, m_oImage.Height * scale);
		}
	}
}
