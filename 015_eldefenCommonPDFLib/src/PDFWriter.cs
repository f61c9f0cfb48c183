using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace eldefen.Common.PDFLib
{
    #region PDFWriter Class

    public partial class PDFWriter : IDisposable
    {
        #region Member variables

        private PDFLibrary          m_PDFLibrary;
        private PDFSettings         m_PDFSettings;
        private string              m_strReferencePrinterName;
        private IntPtr              m_hRefDC;
        private BasePDFEngine       m_BasePDFEngine;
        private bool                m_bIsDisposed;

        #endregion

        #region Constructor code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDFWriter( PDFLibrary a_PDFLibrary )
        {
            m_PDFLibrary = a_PDFLibrary;
            m_PDFSettings = new PDFSettings();
        }

        #region External functions
        [DllImport( "gdi32.dll" )]
        private static extern IntPtr CreateDC( string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData );

        [DllImport( "gdi32.dll" )]
        private static extern bool DeleteDC( IntPtr hdc );
        #endregion
        #endregion
           
        #region Instance variables section


        public PDFLibrary PDFLibraryType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_PDFLibrary; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_PDFLibrary = value; }
        }

        public string ReferencePrinterName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_strReferencePrinterName; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_strReferencePrinterName = value; }
        }

        public Graphics Canvas
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if( m_BasePDFEngine != null )
                {
                    if( m_BasePDFEngine.Canvas != null )
                    {
                        return m_BasePDFEngine.Canvas;
                    }
                }
                return null;
            }
        }
        
        public PDFVersion PDFVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.PDFVersion;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.PDFVersion = value;
            }            
        }


        public int JPEGQuality
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.JPEGQuality;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.JPEGQuality = value;
            }
        }

        public string UserPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.UserPassword;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.UserPassword = value;
            }
        }

        public string OwnerPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.OwnerPassword;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.OwnerPassword = value;
            }
        }

        public bool AllowPrint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowPrint;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowPrint = value;
            }
        }

        public bool AllowFullQualityPrint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowFullQualityPrint;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowFullQualityPrint = value;
            }
        }

        public bool AllowModifyDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowModifyDocument;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowModifyDocument = value;
            }
        }

        public bool AllowExtractContent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowExtractContent;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowExtractContent = value;
            }
        }

        public bool AllowInteractiveEdit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowInteractiveEdit;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowInteractiveEdit = value;
            }
        }

        public bool AllowFormsFill
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowFormsFill;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowFormsFill = value;
            }
        }

        public bool AllowAssembleDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowAssembleDocument;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowAssembleDocument = value;
            }
        }

        public bool AllowAccessibilityExtractContent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.AllowAccessibilityExtractContent;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.AllowAccessibilityExtractContent = value;
            }
        }

        public PDFSecurityKeyLength SecurityKeyLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSettings.SecurityKeyLength;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSettings.SecurityKeyLength = value;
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

        #region Interface Functions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BeginDoc( string FileName )
        {
#if DebugPDF
            this.AllowPrint = true;
            this.AllowModifyDocument = false;
            this.AllowExtractContent = false;
            this.AllowFormsFill = false;
#endif

            return this.BeginDoc( FileName, this.ReferencePrinterName, PDFVersion.v14 );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BeginDoc( string FileName, PDFVersion a_PDFVersion )
        {
            return this.BeginDoc( FileName, this.ReferencePrinterName, a_PDFVersion );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BeginDoc( string FileName, string ReferencePrinterName ) 
        {
#if DebugPDF
            this.AllowPrint = true;
            this.AllowModifyDocument = false;
            this.AllowExtractContent = false;
            this.AllowFormsFill = false;
#endif

            return this.BeginDoc( FileName, ReferencePrinterName, PDFVersion.v14 );
        }

        /// <summary>
        /// Begins Document. Initializes all default variables.
        /// </summary>
        /// <param name="FileName">PDF to be Saved.</param>
        /// <param name="ReferencePrinterName">Printer to be used as reference.</param>
        /// <param name="a_PDFVersion">Version of PDF to be Used.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BeginDoc( string FileName, string ReferencePrinterName, PDFVersion a_PDFVersion )
        {
           bool  bReturn = false;

            if( FileName.Length <= 0 )
            {
                return false;
            }

            //
            // PDFSettings need to be set first...
            //
            m_PDFSettings.PDFVersion = a_PDFVersion;
            m_PDFSettings.JPEGQuality = this.JPEGQuality;
            m_PDFSettings.UserPassword = this.UserPassword;
            m_PDFSettings.OwnerPassword = this.OwnerPassword;
            m_PDFSettings.AllowPrint = this.AllowPrint;
            m_PDFSettings.AllowAssembleDocument = this.AllowAssembleDocument;
            m_PDFSettings.AllowModifyDocument = this.AllowModifyDocument;
            m_PDFSettings.AllowExtractContent = this.AllowExtractContent;
            m_PDFSettings.AllowInteractiveEdit = this.AllowInteractiveEdit;
            m_PDFSettings.AllowFormsFill = this.AllowFormsFill;
            m_PDFSettings.AllowFullQualityPrint = this.AllowFullQualityPrint;
            m_PDFSettings.AllowAccessibilityExtractContent = this.AllowAccessibilityExtractContent;
            m_PDFSettings.SecurityKeyLength = this.SecurityKeyLength;



            switch( m_PDFLibrary )
            {
                #region Bytescout Selection
                case PDFLibrary.ByteScout:
                    #region Bytescout Code

                    if( !string.IsNullOrEmpty( ReferencePrinterName ) )
                    {
                        ClearDC();
                        m_hRefDC = CreateDC( "Winspool", ReferencePrinterName, "", IntPtr.Zero );
                        if( m_hRefDC != IntPtr.Zero )
                        {
                            m_BasePDFEngine = new ByteScoutPDFEngine();

                            if( m_BasePDFEngine != null )
                            {
                                m_BasePDFEngine.PDFSettings = m_PDFSettings;
                                if( m_BasePDFEngine.BeginDoc( FileName, m_hRefDC, this.PDFVersion ) == true )
                                {
                                    bReturn = true;
                                }
                            }
                            else
                            {
                                ClearDC();
                            }
                        }
                    }

                    #endregion
                    break;
                #endregion

                #region wPDF Selection
                case PDFLibrary.wPDFControl:
                    if( !string.IsNullOrEmpty( ReferencePrinterName ) )
                    {
                        ClearDC();
                        m_hRefDC = CreateDC( "Winspool", ReferencePrinterName, "", IntPtr.Zero );
                    }
                    m_BasePDFEngine = new wPDFEngine( m_PDFSettings );
                    bReturn = m_BasePDFEngine.BeginDoc( FileName, m_hRefDC, this.PDFVersion );
                    break;
                #endregion
            }

            return bReturn;
        }

        /// <summary>
        /// Starts a Page in PDF File.
        /// </summary>
        /// <param name="nWidth">Width in Pixels.</param>
        /// <param name="nHeight">Height in Pixels.</param>
        /// <param name="bLandScape">Page Layout.</param>
        /// <returns>Success</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool StartPage( int nWidth, int nHeight, bool bLandScape )
        {
            bool    bReturn = false;

            if( m_BasePDFEngine != null )
            {
                bReturn = m_BasePDFEngine.StartPage( nWidth, nHeight, bLandScape );
            }

            return bReturn;
        }
        /// <summary>
        /// Starts a Page in PDF File.
        /// </summary>
        /// <param name="format">A3,A4 or A5.</param>
        /// <param name="landscape">Page Layout</param>
        /// <returns>Success</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool StartPage( ePage format, bool landscape )
        {
            bool    bReturn = false;

            if( m_BasePDFEngine != null )
            {
                bReturn = m_BasePDFEngine.StartPage( format, landscape );
            }

            return bReturn;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool EndPage()
        {
            bool    bReturn = false;

            if( m_BasePDFEngine != null )
            {
                bReturn = m_BasePDFEngine.EndPage();
            }

            return bReturn;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool EndDoc()
        {
            bool    bReturn = false;

            if( m_BasePDFEngine != null )
            {
                bReturn = m_BasePDFEngine.EndDoc();
            }

            this.ClearDC();
            return bReturn;
        }

        /// <summary> 
        /// Draws a Transparent image
        /// </summary>
        /// <param name="a_Graphics"></param>
        /// <param name="a_srcImage"></param>
        /// <param name="a_Rect"></param>
        /// <param name="a_srcX"></param>
        /// <param name="a_srcY"></param>
        /// <param name="a_srcWidth"></param>
        /// <param name="a_srcHeight"></param>
        /// <param name="a_srcUnit"></param>
        /// <param name="a_ImgAttributes"></param>
        /// <returns>Success</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int DrawTransparentImage(    Graphics a_Graphics, 
                                            Image a_srcImage,
                                            Rectangle a_Rect,
                                            int a_srcX,
                                            int a_srcY,
                                            int a_srcWidth,
                                            int a_srcHeight,
                                            GraphicsUnit a_srcUnit,
                                            ImageAttributes a_ImgAttributes )
        {
            int nReturn = 0;

            if( m_BasePDFEngine != null )
            {
                m_BasePDFEngine.DrawTransparentImage(
                                    a_Graphics,
                                    a_srcImage,
                                    a_Rect,
                                    a_srcX,
                                    a_srcY,
                                    a_srcWidth,
                                    a_srcHeight,
                                    a_srcUnit,
                                    a_ImgAttributes );
            }

            return nReturn;
        }
        #endregion

        #region Destructor code
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void Dispose( bool disposing )
        {
            if( !this.IsDisposed )
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if ( disposing )
                {
                    //
                    // Release Managed Objects
                    //
                    if( m_BasePDFEngine != null )
                    {
                        m_BasePDFEngine.Dispose();
                        m_BasePDFEngine = null;
                    }

                    //
                    // Release Unmanaged objects
                    //

                    //
                    // cleanup hDC only if this object is also not disposed
                    //
                    this.ClearDC();
                }

                this.IsDisposed = true;
            }
        }
        #endregion

        #region Local Session Handling Functions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearDC()
        {
            if( m_hRefDC != IntPtr.Zero )
            {
                DeleteDC( m_hRefDC );
                m_hRefDC = IntPtr.Zero;
            }
        }

        #endregion
    }

    #endregion
}
