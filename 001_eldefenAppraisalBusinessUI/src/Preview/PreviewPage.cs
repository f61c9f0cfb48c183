using System;
using System.Collections.Generic;
using System.IO;
using eldefen.Appraisal.BusinessUI.Properties;

using System.Drawing;
using System.Drawing.Imaging;

using System.Xml;

namespace eldefen.Appraisal.BusinessUI.Preview {
	/// <summary>
	/// One rendered form page: the page metafile, its horizontal and vertical header bitmaps, and
	/// expand, visibility and scroll state.
	/// </summary>
	public class PreviewPage : IDisposable {
		#region Constants

		/// <summary>
		/// These are in unscaled screen pixels. The Header*InPixels properties multiply them by
		/// RenderScale for export.
		/// </summary>
		protected const int HEADERBAR_HEIGHT = 16;
		protected const int HEADERBAR_WIDTH = 16;

		#endregion

		#region Private Attributes

		private Metafile m_PageImage;		// Overview page image (entire page at 8.5x11)
		private Bitmap m_bmpHeader;		// Overview header bitmap (thin bar with filename in it)
		private Bitmap m_bmpVertHeader;		// Overview header bitmap (thin bar with filename in it)
		private Point m_ptTitleLocation;	// Form name location in header bar
		private Point m_ptExpandLocation;	// Expand/collapse button location in header bar
		private bool m_bExpanded;			// True if the overview page is displayed
		private bool m_bVisible;			// True if the overview page is visible
		private bool m_bDisplayPageVisible;
		private bool m_bDisposed;

		#endregion

		#region Public Attributes

		public List<PreviewImage> Images;

		#endregion

		#region Constructors

		/// <summary>
		/// Reads the page's attributes (FormName, PageNumber, EmfFilename, IconKey, FormSplit,
		/// Expanded, Visible) and its Images/Image photos, loads its metafile from the folder of
		/// the report's table of contents and draws its header bars.
		/// </summary>
		public PreviewPage (PreviewForm parentForm, XmlNode xNodePage) {
			ParentForm = parentForm;
			FormName = xm.GetXmlProperty(xNodePage, "FormName");
			int nPageNumber;
			PageNumber = Int32.TryParse(xm.GetXmlProperty(xNodePage, "PageNumber"), out nPageNumber) ? nPageNumber : 0;
			EmfFilename = xm.GetXmlProperty(xNodePage, "EmfFilename");
			IconKey = xm.GetXmlProperty(xNodePage, "IconKey");
			FormSplit = IsTrue(xNodePage, "FormSplit");
			m_bExpanded = IsTrue(xNodePage, "Expanded");
			m_bVisible = IsTrue(xNodePage, "Visible");
			m_bDisplayPageVisible = m_bVisible && m_bExpanded;

			Images = new List<PreviewImage>();
			foreach (XmlNode xNodeImage in xNodePage.SelectNodes("Images/Image"))
				Images.Add(new PreviewImage(this, xNodeImage));

			if (!String.IsNullOrEmpty(EmfFilename)) {
				String strFolder = Path.GetDirectoryName(Path.GetFullPath(parentForm.ParentReport.PreviewPath));
				String strEmf = Path.Combine(strFolder, EmfFilename);
				if (File.Exists(strEmf)) m_PageImage = new Metafile(strEmf);
			}
			if (m_PageImage != null) CreateHeaderBitmaps();
		}

		private static bool IsTrue (XmlNode xNode, String strName) {
			return String.Equals(xm.GetXmlProperty(xNode, strName), "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The header bar across the page (left end, stretched middle, right end, the expand
		/// arrow and the page's name) and the same bar down its side for the horizontal layout.
		/// </summary>
		private void CreateHeaderBitmaps () {
			Bitmap bmpLeft = Resources.LeftBar2, bmpMiddle = Resources.MiddleBar2, bmpRight = Resources.RightBar2;
			Bitmap bmpArrow = m_bExpanded ? Resources.DownArrow2 : Resources.RightArrow2;
			int nWidth = CurrentWidthInPixels;
			m_bmpHeader = new Bitmap(nWidth, HEADERBAR_HEIGHT);
			using (Graphics g = Graphics.FromImage(m_bmpHeader))
			using (Font fntTitle = new Font(FontFamily.GenericSansSerif, 8f)) {
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
				g.DrawImage(bmpLeft, 0, 0, bmpLeft.Width, HEADERBAR_HEIGHT);
				g.DrawImage(bmpMiddle, bmpLeft.Width, 0, nWidth - bmpLeft.Width - bmpRight.Width, HEADERBAR_HEIGHT);
				g.DrawImage(bmpRight, nWidth - bmpRight.Width, 0, bmpRight.Width, HEADERBAR_HEIGHT);
				m_ptExpandLocation = new Point(bmpLeft.Width, (HEADERBAR_HEIGHT - bmpArrow.Height) / 2);
				g.DrawImage(bmpArrow, m_ptExpandLocation.X, m_ptExpandLocation.Y, bmpArrow.Width, bmpArrow.Height);
				m_ptTitleLocation = new Point(m_ptExpandLocation.X + bmpArrow.Width + 4, 1);
				g.DrawString(ToString(), fntTitle, Brushes.Black, m_ptTitleLocation);
			}

			Bitmap bmpTop = Resources.Vert_LeftBar2, bmpSide = Resources.Vert_MiddleBar2, bmpBottom = Resources.Vert_RightBar2;
			Bitmap bmpVertArrow = Resources.Vert_RightArrow2;
			int nHeight = CurrentHeightInPixels;
			m_bmpVertHeader = new Bitmap(HEADERBAR_WIDTH, nHeight);
			using (Graphics g = Graphics.FromImage(m_bmpVertHeader))
			using (Font fntTitle = new Font(FontFamily.GenericSansSerif, 8f)) {
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
				g.DrawImage(bmpTop, 0, 0, HEADERBAR_WIDTH, bmpTop.Height);
				g.DrawImage(bmpSide, 0, bmpTop.Height, HEADERBAR_WIDTH, nHeight - bmpTop.Height - bmpBottom.Height);
				g.DrawImage(bmpBottom, 0, nHeight - bmpBottom.Height, HEADERBAR_WIDTH, bmpBottom.Height);
				g.DrawImage(bmpVertArrow, (HEADERBAR_WIDTH - bmpVertArrow.Width) / 2, bmpTop.Height, bmpVertArrow.Width, bmpVertArrow.Height);
				g.TranslateTransform(HEADERBAR_WIDTH - 1, bmpTop.Height + bmpVertArrow.Height + 4);
				g.RotateTransform(90);
				g.DrawString(ToString(), fntTitle, Brushes.Black, 0, 0);
			}
		}

		#endregion

		#region Properties

		protected bool IsDisposed {
            set { m_bDisposed = value; }
            get { return m_bDisposed; }
        }

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases all resources used by this <see cref="PreviewPage"/>.
		/// </summary>
		/// <remarks>
		/// Call <see cref="Dispose()"/> when you are finished using this <see cref="PreviewPage"/>. 
		/// The <see cref="Dispose()"/> method leaves the <see cref="PreviewPage"/> in an unusable 
		/// state. After calling <see cref="Dispose()"/>, you 
		/// must release all references to the <see cref="PreviewPage"/> so the garbage collector 
		/// can reclaim the memory that the <see cref="PreviewPage"/> was occupying.
		/// </remarks>
		public void Dispose () { Dispose(true); }

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="PreviewPage"/>
		/// </summary>
		/// <remarks>
		/// This method is called by the public <see cref="Dispose()"/> method and the Finalize method. 
		/// <see cref="Dispose(Boolean)"/> invokes the protected <see cref="Dispose(Boolean)"/> method with 
		/// the disposing parameter set to true. Finalize invokes <see cref="Dispose(Boolean)"/> with 
		/// disposing set to false.
		/// When the disposing parameter is true, this method releases all resources held by any managed 
		/// objects that this <see cref="PreviewPage"/> references.
		/// </remarks>
		protected virtual void Dispose (bool disposing) {
			if (IsDisposed) return;
			if (disposing) {
				if (m_PageImage != null) m_PageImage.Dispose();
				if (m_bmpHeader != null) m_bmpHeader.Dispose();
				if (m_bmpVertHeader != null) m_bmpVertHeader.Dispose();
				foreach (PreviewImage imgPreviewImage in Images) imgPreviewImage.Dispose();
				m_PageImage = null;
				m_bmpHeader = null;
				m_bmpVertHeader = null;
			}
			IsDisposed = true;
		}

		#endregion

		#region Other Properties

		public String FormName { get; set; }

		public Int32 PageNumber { get; set; }

		public String EmfFilename { get; set; }
		public String IconKey { get; set; }
		public Boolean FormSplit { get; set; }

		public PreviewForm ParentForm { get; set; }

		public Int32 ScrollPosition { get; set; }

		public int FixedScrollOffsetX { get; set; }
		public int FixedScrollOffsetY { get; set; }

		public bool Visible { get { return m_bVisible; } set { m_bVisible = value; } }

		public bool DisplayPageVisible { get { return m_bDisplayPageVisible; } }

		public Boolean Expanded { get { return m_bExpanded; } set { m_bExpanded = value; } }

		public Metafile PageImage { get { return m_PageImage; } }

		public Bitmap HeaderBitmap { get { return m_bmpHeader; } }

		public Bitmap HeaderBitmapVertical { get { return m_bmpVertHeader; } }

		public int PageHeightInPixels {
			get {
				// Every size property returns 0 while no page image is loaded, so layout code sees
				// an empty page instead of throwing.
				if (m_PageImage == null) return 0;
				return m_PageImage.Height;
			}
		}

		public double PageHeightInInches {
			get {
				if (m_PageImage == null) return 0;
				// Pixels divided by dots per inch. For example, 1056 px at 96 dpi gives 11 inches.
				return (double)(m_PageImage.Height) / m_PageImage.VerticalResolution;
			}
		}

		public int PageWidthInPixels {
			get {
				if (m_PageImage == null) return 0;
				return m_PageImage.Width;
			}
		}

		public double PageWidthInInches {
			get {
				if (m_PageImage == null) return 0;
				return (double)(m_PageImage.Width) / m_PageImage.VerticalResolution;
			}
		}

		public int CurrentHeightInPixels {
			get {
				if (m_PageImage == null) return 0;
				// Page height plus the 16 px header bar plus 4 more pixels, unscaled. For example,
				// 1056 + 16 + 4 = 1076.
				return (int)(PageHeightInPixels + HEADERBAR_HEIGHT + 4);
			}
		}

		public int CurrentWidthInPixels {
			get {
				if (m_PageImage == null) return 0;
				// Same arithmetic horizontally, using the vertical bar width. For example, 816 +
				// 16 + 4 = 836.
				return (int)(PageWidthInPixels + HEADERBAR_WIDTH + 4);
			}
		}

		/// <summary>
		/// Full current width across the top, but only the unscaled bar height.
		/// </summary>
		public Rectangle HeaderBounds { get { return new Rectangle(0, 0, CurrentWidthInPixels, HEADERBAR_HEIGHT); } }

		private int HeaderHeightInPixels {
			get {
				if (m_PageImage == null) return 0;
				// Truncated to int. At a RenderScale of 3.125 (300 / 96), the height is 16 × 3.125
				// = 50 px. A RenderScale of 0 yields 0.
				return (int)(HEADERBAR_HEIGHT * RenderScale);
			}
		}

		private int HeaderWidthInPixels {
			get {
				if (m_PageImage == null) return 0;
				return (int)(HEADERBAR_WIDTH * RenderScale);
			}
		}

		/// <summary>
		/// Returns 0 until the header bitmap exists and the page is linked to a form and report.
		/// Scaled header sizes collapse to 0 until then.
		/// </summary>
		private double RenderScale {
			get {
				// Test parent form
				if (m_bmpHeader == null) return 0;
				if (ParentForm == null) return 0;
				if (ParentForm.ParentReport == null) return 0;

				return ParentForm.ParentReport.RenderScale;
			}
		}

		#endregion

		#region Object Overrides

		public override String ToString () {
			// A null FormName leaves just " Page n".
			return FormName + " Page " + PageNumber;
		}

		#endregion
	}
};
