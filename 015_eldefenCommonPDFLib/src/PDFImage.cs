/*
 * Holds one queued bitmap together with the page number, destination rectangle and size recorded
 * when it was queued, and owns that bitmap, so disposing the holder disposes the image.
 * ByteScoutPDFEngine.DrawTransparentImage creates these, EndPage reads Image, Width and Height to
 * draw them, and LoadPDFStream reads the last one's Page.
 */
using System;
using System.Drawing;

namespace eldefen.Common.PDFLib
{
    #region PDFImage Class

    public class PDFImage : IDisposable
    {
        #region Member variables

        /// <summary>
        /// Owned by this object; Dispose releases it and sets it to null.
        /// </summary>
        private Image       m_Image;
        /// <summary>
        /// Page number stamped at queue time from the engine's counter.
        /// </summary>
        private int         m_nPage;
        /// <summary>
        /// Destination rectangle as given when queued; its size is also kept in the two fields
        /// below.
        /// </summary>
        private Rectangle   m_rcRect;
        /// <summary>
        /// Size in pixels; EndPage converts it to points before drawing.
        /// </summary>
        private int         m_nWidth;
        private int         m_nHeight;

        #endregion

        #region Constructor code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDFImage()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDFImage( Image a_Image, int a_nPage, Rectangle a_rcRect, int a_nWidth, int a_nHeight )
        {
            m_Image = a_Image;
            m_nPage = a_nPage;
            m_rcRect = a_rcRect;
            m_nWidth = a_nWidth;
            m_nHeight = a_nHeight;
        }

        #endregion

        #region Instance variable member code

        public Image Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Image;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Image = value;
            }
        }

        public int Page
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_nPage;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_nPage = value;
            }
        }

        public Rectangle Rectangle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_rcRect;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_rcRect = value;
            }
        }

        public int Width
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_nWidth;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_nWidth = value;
            }                
        }

        public int Height
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_nHeight;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_nHeight = value;
            }
        }

        #endregion

        #region Destructor code

        /// <summary>
        /// Disposes the image whatever disposing says and nulls it, so repeated calls do nothing
        /// more.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void Dispose( bool disposing )
        {
            if( m_Image != null )
            {
                m_Image.Dispose();
                m_Image = null;
            }
        }

        /// <summary>
        /// After this call Image is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
        #endregion
    }
    #endregion
}
