using System;

namespace eldefen.Common.PDFLib
{
    #region BasePDFEngine Class

    /// <summary>
    /// Abstract output engine. Callers open a document with BeginDoc, wrap each page in
    /// StartPage/EndPage, draw on Canvas, and finish with EndDoc. This class only stores the
    /// reference DC handle and never releases it; whoever created it keeps ownership.
    /// </summary>
    public abstract partial class BasePDFEngine : IDisposable
    {
        #region Member variables

        private PDFSettings     m_PDFSettings;
        private string          m_strFileName;
        private IntPtr          m_hDCRef;
        private System.Drawing.Graphics m_Graphics;
        private bool            m_bIsDisposed;

        #endregion

        #region Constructor code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected BasePDFEngine()
        {
        }

        #endregion

        #region Virtual functions

        public abstract bool BeginDoc(string strFileName, IntPtr hDCRef, PDFVersion a_PDFVersion);

        /// <summary>
        /// Starts a page of the paper format's portrait size in points (72 to the inch), handed on
        /// with the orientation to the size overload.
        /// </summary>
        public virtual bool StartPage(ePage format, bool landscape)
        {
            int[] size = s_PageSizes[(int)format];
            return StartPage(size[0], size[1], landscape);
        }

        // Width and height in points, in the order of ePage: Letter, Legal, Executive, A3, A4, A5,
        // A6, A0, A1, A2, Quarto. PDFControl's StartPage and StartWatermark read it too.
        internal static readonly int[][] s_PageSizes =
        {
            new[] { 612, 792 }, new[] { 612, 1008 }, new[] { 522, 756 }, new[] { 842, 1191 },
            new[] { 595, 842 }, new[] { 420, 595 }, new[] { 298, 420 }, new[] { 2384, 3370 },
            new[] { 1684, 2384 }, new[] { 1191, 1684 }, new[] { 610, 780 }
        };

        /// <summary>
        /// nWidth and nHeight are in pixels of the reference device; bLandScape tells the engine to
        /// swap them.
        /// </summary>
        public abstract bool StartPage(int nWidth, int nHeight, bool bLandScape);

        public abstract bool EndPage();

        public abstract bool EndDoc();


        /// <summary>
        /// Draws the specified portion of the specified Image at the specified
        /// location and with the specified size.
        /// </summary>
        /// <param name="a_Graphics">Graphics object.</param>
        /// <param name="a_srcImage">Image object to draw.</param>
        /// <param name="a_Rect">Rectangle that represents the location and
        /// size of the drawn image.</param>
        /// <param name="a_srcX">The x-coordinate of the upper-left corner of
        /// the portion of the source image to draw.</param>
        /// <param name="a_srcY">The y-coordinate of the upper-left corner of
        /// the portion of the source image to draw.</param>
        /// <param name="a_srcWidth">Width of the portion of the source image
        /// to draw.</param>
        /// <param name="a_srcHeight">Height of the portion of the source image
        /// to draw.</param>
        /// <param name="a_srcUnit">Member of the System.Drawing.GraphicsUnit
        /// enumeration that specifies the units of measure used to determine
        /// the source rectangle.</param>
        /// <param name="a_ImgAttributes"> ImageAttributes that specifies
        /// information about image.</param>
        public virtual int DrawTransparentImage(   System.Drawing.Graphics a_Graphics,
                                                    System.Drawing.Image a_srcImage, 
                                                    System.Drawing.Rectangle a_Rect,
                                                    int a_srcX,
                                                    int a_srcY,
                                                    int a_srcWidth,
                                                    int a_srcHeight,
                                                    System.Drawing.GraphicsUnit a_srcUnit,
                                                    System.Drawing.Imaging.ImageAttributes a_ImgAttributes)
        {
            // Drawn straight onto the given Graphics.
            a_Graphics.DrawImage( a_srcImage, a_Rect, a_srcX, a_srcY, a_srcWidth, a_srcHeight, a_srcUnit, a_ImgAttributes );
            return 0;
        }

        #endregion

        #region Member variables section

        /// <summary>
        /// Must be assigned before BeginDoc, because subclasses read PDFVersion from it during
        /// BeginDoc and a null value throws there. The same object is shared with the writer that
        /// created the engine.
        /// </summary>
        internal PDFSettings PDFSettings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings = value;
            }
        }

        public System.Drawing.Graphics Canvas
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Graphics;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Graphics = value;
            }
        }

        /// <summary>
        /// Holds the handle only; Dispose neither deletes it nor clears it.
        /// </summary>
        public IntPtr hDCRef
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_hDCRef;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_hDCRef = value;
            }
        }


        public string FileName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_strFileName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_strFileName = value;
            }
        }

        protected bool IsDisposed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bIsDisposed;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bIsDisposed = value;
            }
        }
        #endregion

        #region Destructor code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call does nothing once IsDisposed is set. Only the reference to the settings is
        /// dropped; the settings object stays usable by anyone else holding it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if(!this.IsDisposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    //
                    // Release Managed Objects
                    //
                    if( this.PDFSettings != null)
                    {
                        this.PDFSettings = null;
                    }
                }

                // Set even when disposing is false, so a later Dispose(true) will not release
                // anything.
                this.IsDisposed = true;
            }
        }

        #endregion
    }

    #endregion
}
