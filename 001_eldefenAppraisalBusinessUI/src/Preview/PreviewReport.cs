using System;
using System.Collections.Generic;
using System.Xml;

using System.Drawing.Imaging;


using DevComponents.DotNetBar;				// Progress bar
using System.Windows.Forms;				// Progress bar

namespace eldefen.Appraisal.BusinessUI.Preview {
	/// <summary>
	/// Root of a preview: owns the forms, the list of expanded pages, the layout mode and the
	/// render scale used for export.
	/// </summary>
	public class PreviewReport : IDisposable {
		#region Private Attributes

		private double m_dRenderScale;
		private int m_nWidestPageInPixels;
		private int m_nHighestPageInPixels;
		/// <summary>
		/// The unscaled maxima are kept beside the scaled ones, so screen layout and
		/// high-resolution export each read their own size.
		/// </summary>
		private int m_nWidestPageInPixelsUnscaled;
		private int m_nHighestPageInPixelsUnscaled;
		private Dictionary<String, PreviewForm> m_Forms;
		/// <summary>
		/// Holds only pages that are not collapsed. Its order is the display order.
		/// </summary>
		private List<PreviewPage> m_DisplayPages;
		private LayoutModes m_LayoutMode;
		private bool m_bDisposed;

		#endregion

		#region Constructors

		/// <summary>
		/// dScale seeds RenderScale. 1.0 keeps 96 dpi output, and larger values enlarge the export
		/// image.
		/// </summary>
		public PreviewReport (String strPreviewPath, String strPhotosPath, double dScale, LayoutModes eLayoutMode) {
			PreviewPath = strPreviewPath;
			PhotosPath = strPhotosPath;
			m_dRenderScale = dScale;
			m_LayoutMode = eLayoutMode;
			m_Forms = new Dictionary<String, PreviewForm>();
			m_DisplayPages = new List<PreviewPage>();
		}

		#endregion

		#region Properties

        protected bool IsDisposed
        {
            set { m_bDisposed = value; }
            get { return m_bDisposed; }
        }

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases all resources used by this <see cref="PreviewReport"/>.
		/// </summary>
		/// <remarks>
		/// Call <see cref="Dispose()"/> when you are finished using this <see cref="PreviewReport"/>. 
		/// The <see cref="Dispose()"/> method leaves the <see cref="PreviewReport"/> in an unusable 
		/// state. After calling <see cref="Dispose()"/>, you 
		/// must release all references to the <see cref="PreviewReport"/> so the garbage collector 
		/// can reclaim the memory that the <see cref="PreviewReport"/> was occupying.
		/// </remarks>
		public void Dispose () { Dispose(true); }

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="PreviewReport"/>
		/// </summary>
		/// <remarks>
		/// This method is called by the public <see cref="Dispose()"/> method and the Finalize method. 
		/// <see cref="Dispose(Boolean)"/> invokes the protected <see cref="Dispose(Boolean)"/> method with 
		/// the disposing parameter set to true. Finalize invokes <see cref="Dispose(Boolean)"/> with 
		/// disposing set to false.
		/// When the disposing parameter is true, this method releases all resources held by any managed 
		/// objects that this <see cref="PreviewReport"/> references.
		/// </remarks>
		protected virtual void Dispose (bool disposing) {
			if (IsDisposed) return;
			if (disposing) {
				foreach (PreviewForm frmPreviewForm in m_Forms.Values) {
					if (frmPreviewForm.Pages != null)
						foreach (PreviewPage pgPreviewPage in frmPreviewForm.Pages) pgPreviewPage.Dispose();
					frmPreviewForm.Dispose();
				}
				m_Forms.Clear();
				m_DisplayPages.Clear();
			}
			IsDisposed = true;
		}

		#endregion

		#region Other Properties

		/// <summary>
		/// The preview's table of contents (XML): its Forms/Form and DisplayPages/Page nodes. The
		/// pages' metafiles lie in the same folder.
		/// </summary>
		public String PreviewPath { get; private set; }

		public String PhotosPath { get; private set; }

		/// <summary>
		/// When rendering to an image file, we want a high-resolution image, so we render at
		/// near 300dpi (the base rendering is 96dpi, so this will cause it to expand the
		/// image size).
		/// </summary>
		public double RenderScale { set { m_dRenderScale = value; } get { return m_dRenderScale; } }

		/// <summary>
		/// What layout type are we using.
		/// </summary>
		public LayoutModes LayoutMode {
			get { return m_LayoutMode; }
			// The mode is stored first and then pushed to every form, so report and forms agree
			// after any assignment. m_Forms must not be null here, or the loop throws.
			set {
				m_LayoutMode = value;

				// Update the layout mode for all of the forms/pages
				foreach (String strKey in m_Forms.Keys) {
					// The loop only reads the dictionary. Adding or removing a form inside it
					// would invalidate the Keys enumeration.
					PreviewForm frmPreviewForm = m_Forms[strKey];
					frmPreviewForm.LayoutMode = m_LayoutMode;
				}
			}
		}

		/// <summary>
		/// Dictionary of current forms
		/// </summary>
		public Dictionary<String, PreviewForm> Forms { get { return m_Forms; } }

		/// <summary>
		/// Collection of pages that are currently being displayed (ie, not collapsed)
		/// </summary>
		public List<PreviewPage> DisplayPages { get { return m_DisplayPages; } }

		/// <summary>
		/// Return width of widest page rendering in pixels.
		/// </summary>
		internal int WidestPageInPixels {
			get {
				// Each read recomputes the maxima over all pages, so it reflects pages just
				// expanded or collapsed. The cost is a full pass per access.
				UpdateMaximumPageSizes();

				return m_nWidestPageInPixels;
			}
		}

		/// <summary>
		/// Return height of highest page rendering in pixels.
		/// </summary>
		internal int HighestPageInPixels {
			get {
				UpdateMaximumPageSizes();

				return m_nHighestPageInPixels;
			}
		}

		/// <summary>
		/// Return width of widest page rendering in pixels unshrunk.
		/// </summary>
		internal int WidestPageInPixelsUnscaled {
			get {
				UpdateMaximumPageSizes();

				return m_nWidestPageInPixelsUnscaled;
			}
		}

		/// <summary>
		/// Return height of highest page rendering in pixels unshrunk.
		/// </summary>
		internal int HighestPageInPixelsUnscaled {
			get {
				UpdateMaximumPageSizes();

				return m_nHighestPageInPixelsUnscaled;
			}
		}

		#endregion

		#region Non-Public Functionality

		/// <summary>
		/// Reads the forms and then the pages of the table of contents: each page joins the form
		/// of its FormName, and the expanded ones are the display pages, in the file's order.
		/// </summary>
		public void LoadPreview () {
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(PreviewPath);

			m_Forms.Clear();
			m_DisplayPages.Clear();
			foreach (XmlNode xNodeForm in xDoc.SelectNodes("//Forms/Form")) {
				PreviewForm frmPreviewForm = new PreviewForm(this, xNodeForm);
				frmPreviewForm.LayoutMode = m_LayoutMode;
				m_Forms[frmPreviewForm.FormName] = frmPreviewForm;
			}
			foreach (XmlNode xNodePage in xDoc.SelectNodes("//DisplayPages/Page")) {
				PreviewForm frmPreviewForm = GetFormByFormName(xm.GetXmlProperty(xNodePage, "FormName"));
				if (frmPreviewForm == null) continue;
				PreviewPage pgPreviewPage = new PreviewPage(frmPreviewForm, xNodePage);
				frmPreviewForm.Pages.Add(pgPreviewPage);
				if (pgPreviewPage.Expanded) m_DisplayPages.Add(pgPreviewPage);
			}
		}

		/// <summary>
		/// Update the maximum dimensions of all pages. This is used for overview rendering
		/// to an image file, so that we can know how to make a contiguous image.
		/// </summary>
		internal void UpdateMaximumPageSizes () {
			m_nWidestPageInPixelsUnscaled = 0;
			m_nHighestPageInPixelsUnscaled = 0;
			foreach (PreviewPage pgPreviewPage in m_DisplayPages) {
				if (!pgPreviewPage.Visible) continue;
				m_nWidestPageInPixelsUnscaled = Math.Max(m_nWidestPageInPixelsUnscaled, pgPreviewPage.CurrentWidthInPixels);
				m_nHighestPageInPixelsUnscaled = Math.Max(m_nHighestPageInPixelsUnscaled, pgPreviewPage.CurrentHeightInPixels);
			}
			m_nWidestPageInPixels = (int)(m_nWidestPageInPixelsUnscaled * m_dRenderScale);
			m_nHighestPageInPixels = (int)(m_nHighestPageInPixelsUnscaled * m_dRenderScale);
		}

		private PreviewForm GetFormByFormName (String strFormName) {
			PreviewForm frmPreviewForm;
			return strFormName != null && m_Forms.TryGetValue(strFormName, out frmPreviewForm) ? frmPreviewForm : null;
		}

		#endregion
	}
}
