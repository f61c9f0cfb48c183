using System;
using System.Drawing;
using System.Globalization;
using System.IO;

using System.Xml;

namespace eldefen.Appraisal.BusinessUI.Preview {
	/// <summary>
	/// Holds one photo placed on a preview page: the Image plus its placement (X, Y, Width, Height)
	/// and source Filename. It owns the Image, so dispose it with the page.
	/// </summary>
	public class PreviewImage : IDisposable {
		#region Private Attributes

		private Image m_Image;
		private String m_strPhotosPath;
		private bool m_bDisposed;

		#endregion

		#region Constructors

		public PreviewImage (PreviewPage parentPage) {
			ParentPage = parentPage;
			if (parentPage != null && parentPage.ParentForm != null && parentPage.ParentForm.ParentReport != null)
				m_strPhotosPath = parentPage.ParentForm.ParentReport.PhotosPath;
		}

		/// <summary>
		/// Reads the photo's Filename and its XPosition, YPosition, Width and Height (inches) and
		/// loads the photo from the report's photos folder when it is there.
		/// </summary>
        public PreviewImage(PreviewPage parentPage, XmlNode xNodeImage) : this(parentPage) {
			Filename = xm.GetXmlProperty(xNodeImage, "Filename");
			X = ReadDouble(xNodeImage, "XPosition");
			Y = ReadDouble(xNodeImage, "YPosition");
			Width = ReadDouble(xNodeImage, "Width");
			Height = ReadDouble(xNodeImage, "Height");

			if (m_strPhotosPath != null && !String.IsNullOrEmpty(Filename)) {
				String strFile = Path.Combine(m_strPhotosPath, Filename);
				if (File.Exists(strFile)) m_Image = Image.FromFile(strFile);
			}
		}

		private static double ReadDouble (XmlNode xNode, String strName) {
			double dValue;
			return Double.TryParse(xm.GetXmlProperty(xNode, strName), NumberStyles.Float, CultureInfo.InvariantCulture, out dValue) ? dValue : 0;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Protected setter so derived classes can mark the instance disposed from their own
		/// Dispose override.
		/// </summary>
		protected bool IsDisposed {
            set { m_bDisposed = value; }
            get { return m_bDisposed; }
        }

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases all resources used by this <see cref="PreviewImage"/>.
		/// </summary>
		/// <remarks>
		/// Call <see cref="Dispose()"/> when you are finished using this <see cref="PreviewImage"/>. 
		/// The <see cref="Dispose()"/> method leaves the <see cref="PreviewImage"/> in an unusable 
		/// state. After calling <see cref="Dispose()"/>, you 
		/// must release all references to the <see cref="PreviewImage"/> so the garbage collector 
		/// can reclaim the memory that the <see cref="PreviewImage"/> was occupying.
		/// </remarks>
		public void Dispose () { Dispose(true); }

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="PreviewImage"/>
		/// </summary>
		/// <remarks>
		/// This method is called by the public <see cref="Dispose()"/> method and the Finalize method. 
		/// <see cref="Dispose(Boolean)"/> invokes the protected <see cref="Dispose(Boolean)"/> method with 
		/// the disposing parameter set to true. Finalize invokes <see cref="Dispose(Boolean)"/> with 
		/// disposing set to false.
		/// When the disposing parameter is true, this method releases all resources held by any managed 
		/// objects that this <see cref="PreviewImage"/> references.
		/// </remarks>
		protected virtual void Dispose (bool disposing) {
			if (IsDisposed) return;
			if (disposing && m_Image != null) {
				m_Image.Dispose();
				m_Image = null;
			}
			IsDisposed = true;
		}

		#endregion

		#region Other Properties

		private PreviewPage ParentPage { set; get; }

        public double X { get; set; }
        public double Y { get; set; }

        public double Width { get; set; }
        public double Height { get; set; }

        public string Filename { set; get; }

        /// <summary>
        /// Read-only. Callers can draw the image but cannot swap it. Only this class assigns
        /// m_Image, and it may be null.
        /// </summary>
        public Image Image { get { return m_Image; } }

		#endregion
	}
};
