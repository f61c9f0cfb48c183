/*
 * Draws pages through GDI+ into an EMF+ metafile and places each finished page, plus the bitmaps
 * queued by DrawTransparentImage, onto pages of a Bytescout PDF document that is written to
 * FileName. BeginDoc creates the engine, the document and a first page on an in-memory stream and
 * opens a metafile-backed Canvas. StartPage sizes the current page, adding one after an EndPage,
 * and opens a fresh metafile. EndPage draws the metafile and the queued bitmaps onto the page and
 * releases it. EndDoc saves, reloads and saves again. PDFSettings must be assigned before
 * BeginDoc, because InitEngine, LoadPDFStream and DrawTransparentImage read its PDFVersion.
 */
using System;
using System.Collections.Generic;
using Bytescout.PDF;
using Core.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace eldefen.Common.PDFLib
{
    #region ByteScoutPDFEngine Class

    public class ByteScoutPDFEngine : BasePDFEngine
    {
        #region Member variables

        /// <summary>
        /// Created in InitEngine and replaced by LoadPDFStream; m_BSDocument and m_BSPage are taken
        /// from it, so they must be refreshed whenever it is recreated.
        /// </summary>
        private PDFDocEngine                    m_BSEngine;
        private Bytescout.PDF.Document          m_BSDocument;
        /// <summary>
        /// Page being drawn. It is null between EndPage and the next StartPage, and that null is
        /// how StartPage knows it must append a new page.
        /// </summary>
        private Bytescout.PDF.Page              m_BSPage;
        private Bytescout.PDF.Drawing           m_BSDrawing;
        /// <summary>
        /// Recording surface behind Canvas for the page in progress; EndPage draws it onto m_BSPage
        /// as one image.
        /// </summary>
        private System.Drawing.Imaging.Metafile m_Metafile;
        /// <summary>
        /// Bitmaps queued by DrawTransparentImage for the current page; each PDFImage owns its
        /// bitmap, and EndPage drains the list.
        /// </summary>
        private List<PDFImage>                  m_lstPDFImages;
        /// <summary>
        /// Page number stamped on each queued image; it changes only in LoadPDFStream, where it
        /// takes the Page of the last queued image.
        /// </summary>
        private int                             m_nPDFPageCount;

        #endregion

        #region Constructor code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ByteScoutPDFEngine()
        {
            // PDFSettings stays unset here and has to be assigned before BeginDoc, since
            // InitEngine reads PDFSettings.PDFVersion; PDFWriter does so right after construction.
            m_lstPDFImages = new List<PDFImage>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ByteScoutPDFEngine(PDFSettings pdfSettings)
        {
            PDFSettings = pdfSettings;
            m_lstPDFImages = new List<PDFImage>();
        }

        #endregion

        #region BasePDFEngine overridden functions

        #region BeginDoc function

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool BeginDoc(string strFileName, IntPtr hDCRef, PDFVersion a_PDFVersion)
        {
            bool    bReturn = false;


            // Stored first because CreateMetafile below uses it as the reference device context
            // for the recording.
            this.hDCRef = hDCRef;

            //
            // we need to set this memory stream initial capacity = 1 MB here
            // otherwise it wasn't able to save the stream after writing the PDF file.
            //
            MemoryStream pMemStream = new MemoryStream( 1024 * 1024 );


            // When InitEngine fails no metafile is created and BeginDoc returns false. With
            // PDFVersion.Original InitEngine returns true without creating an engine or document,
            // so only the metafile below is set up.
            if ( InitEngine( pMemStream ) == true )
            {
                //
                // Checking to see if Metafile is valid
                //
                if( m_Metafile != null )
                {
                    // A metafile left from an earlier BeginDoc on this instance is released before
                    // a new one replaces it.
                    m_Metafile.Dispose();
                    m_Metafile = null;
                }

                // Empty frame, pixel units and EmfPlusOnly; StartPage creates its metafiles with
                // the same arguments.
                m_Metafile = CreateMetafile( this.hDCRef,
                    Rectangle.Empty,
                    MetafileFrameUnit.Pixel,
                    System.Drawing.Imaging.EmfType.EmfPlusOnly,
                    "" );


                if( m_Metafile != null )
                {
                    // Set only when the metafile was created; on failure FileName keeps whatever
                    // value it had.
                    this.FileName = strFileName;

                    // Everything a caller draws on Canvas is recorded into m_Metafile until
                    // EndPage or the next StartPage replaces it.
                    this.Canvas = Graphics.FromImage( m_Metafile );
                    //
                    // Doing compatibility stuff
                    //
                    this.Canvas.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    this.Canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    this.Canvas.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;


                    bReturn = true;
                }
                else
                {
                    bReturn = false;
                }

            }
        
            return bReturn;
        }
        #endregion

        #region CreateMetafile function

        /// <summary>
        /// Wraps the Metafile constructor so BeginDoc and StartPage build their recording surfaces
        /// the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Metafile CreateMetafile( IntPtr a_ReferenceHdc,
                                                Rectangle a_FrameRect,
                                                MetafileFrameUnit a_FrameUnit,
                                                EmfType a_Type,
                                                string a_Desc
                                                )
        {
            return new Metafile( a_ReferenceHdc, a_FrameRect, a_FrameUnit, a_Type, a_Desc );
        }

        #endregion

        #region StartPage Function (bool bLandScape, params)

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool StartPage(int nWidth, int nHeight, bool bLandScape)
        {
            bool bStatus = false;

            // After EndPage m_BSPage is null, so a new page is appended; the first StartPage after
            // BeginDoc reuses the page InitEngine prepared. bStatus is overwritten by the metafile
            // result further down.
            if( m_BSPage == null )
            {
                m_BSPage = m_BSDocument.Pages.Add();
                bStatus = true;
            }

            if( m_BSPage != null )
            {
                // An open recording, such as the one BeginDoc created, is flushed and dropped here
                // before the page is resized, so anything drawn on Canvas before the first
                // StartPage is not placed on the page.
                if ((this.Canvas != null) && (m_Metafile != null))
                {
                    this.Canvas.Flush();
                    m_Metafile = null;
                }

                //
                // Multiplying by m_BSEngine.Context.Resolution.Pixel since this is buggy in 72 DPI
                //
                if( bLandScape )
                {
                    // Landscape swaps the two inputs. PixelsToPointF divides by the resolution and
                    // the product multiplies it back, so each side becomes the input times 72: at
                    // a resolution of 300, 2480 gives 2480 × 72 / 300 × 300 = 178560.
                    m_BSPage.Width = this.PixelsToPointF( nHeight,
                            m_BSEngine.Context.Resolution.Pixel ) * m_BSEngine.Context.Resolution.Pixel;

                    m_BSPage.Height = this.PixelsToPointF( nWidth,
                            m_BSEngine.Context.Resolution.Pixel ) * m_BSEngine.Context.Resolution.Pixel;
                }
                else
                {
                    m_BSPage.Width = this.PixelsToPointF( nWidth,
                            m_BSEngine.Context.Resolution.Pixel ) * m_BSEngine.Context.Resolution.Pixel;

                    m_BSPage.Height = this.PixelsToPointF( nHeight,
                            m_BSEngine.Context.Resolution.Pixel ) * m_BSEngine.Context.Resolution.Pixel;
                }

                // The old Graphics is disposed before the new metafile is made, so only one Canvas
                // is live per page.
                if (this.Canvas != null)
                {
                    this.Canvas.Dispose();
                    this.Canvas = null;
                }

                m_Metafile = CreateMetafile( this.hDCRef,
                                                                Rectangle.Empty,
                                                                MetafileFrameUnit.Pixel,
                                                                System.Drawing.Imaging.EmfType.EmfPlusOnly,
                                                                "" );

                if( m_Metafile != null )
                {

                    // Same rendering settings as BeginDoc applies, so every page records text and
                    // images the same way.
                    this.Canvas = System.Drawing.Graphics.FromImage( m_Metafile );
                    //
                    // Doing compatibility stuff
                    //
                    this.Canvas.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    this.Canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    this.Canvas.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    this.Canvas.Save();

                    bStatus = true;
                }
                else
                {
                    // False here leaves Canvas null, so callers must check the result before
                    // drawing.
                    bStatus = false;
                }
            }

            return bStatus;
        }

        #endregion

        #region EndPage function
        /// <summary>
        /// Draws the page's recorded metafile and the queued bitmaps onto the current page, empties
        /// the queue and lets the next StartPage add a new page. Every image is placed at the page
        /// origin; its stored Rectangle position is not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool EndPage()
        {
            // Canvas is flushed and disposed before the metafile is read, so all recorded drawing
            // is complete when it is placed.
            if( this.Canvas != null )
            {
                this.Canvas.Flush();
                this.Canvas.Dispose();
                this.Canvas = null;

                if( ( m_Metafile != null ) && ( m_BSPage != null ) )
                {
                    // Placed at the page origin with its pixel size converted to points plus one:
                    // 2480 pixels at a resolution of 300 gives 2480 × 72 / 300 = 595.2, truncated
                    // to 595, plus 1 = 596.
                    m_BSPage.DrawImage(
                                m_Metafile as System.Drawing.Image,
                                new System.Drawing.Rectangle( System.Drawing.Point.Empty, new Size(
                                    (int)this.PixelsToPointF( m_Metafile.Width, m_BSEngine.Context.Resolution.Pixel ) + 1,
                                    (int)this.PixelsToPointF( m_Metafile.Height, m_BSEngine.Context.Resolution.Pixel ) + 1 ) )
                                );
                }
                // Dropped so the next StartPage begins a new recording.
                m_Metafile = null;
            }

            // Queued bitmaps are drawn after the metafile, in queue order, so each lands on top of
            // what came before.
            for( int i=0; i<m_lstPDFImages.Count; i++ )
            {
                PDFImage    pPDFImage = null;
                Size        szPDFImage;

                pPDFImage = m_lstPDFImages[i] as PDFImage;

                // Width and Height are the a_Rect size given to DrawTransparentImage, converted
                // with the same points-plus-one rule as the metafile.
                szPDFImage = new Size( 
                                        (int)this.PixelsToPointF( pPDFImage.Width, m_BSEngine.Context.Resolution.Pixel ) + 1,
                                        (int)this.PixelsToPointF( pPDFImage.Height, m_BSEngine.Context.Resolution.Pixel ) + 1
                                        );

                m_BSPage.DrawImage(
                            pPDFImage.Image as System.Drawing.Image,
                            new System.Drawing.Rectangle( System.Drawing.Point.Empty, szPDFImage )
                            );


            }

            // Emptying the queue keeps bitmaps queued for this page from being drawn again on a
            // later one.
            m_lstPDFImages.Clear();

            // A null page tells the next StartPage to append a new page.
            m_BSPage = null;

            // Always true; a missing Canvas or page only skips the metafile step.
            return true;
        }
        #endregion

        #region EndDoc function
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool EndDoc()
        {
            bool    bReturn = false;

            // Saves the current engine to FileName, reloads the engine's memory-stream output
            // through LoadPDFStream, which recreates the engine and repeats the security call,
            // saves that result to FileName again, and only then closes the engine. True only when
            // all three steps succeed; a failing step stops the chain and leaves the engine open.
            if( this.SavePDF( this.FileName ) == true )
            {
                if( this.LoadPDFStream( m_BSEngine.CloseAndGetAsMemoryStream() ) == true )
                {
                    if( this.SavePDF( this.FileName ) == true )
                    {
                        this.CloseEngine();
                        bReturn = true;
                    }
                }
            }

            return bReturn;
        }
        #endregion

        #region DrawTransparentImage function
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int DrawTransparentImage(
            System.Drawing.Graphics a_Graphics, 
            Image a_srcImage, 
            Rectangle a_Rect,
            int a_srcX,
            int a_srcY,
            int a_srcWidth,
            int a_srcHeight,
            GraphicsUnit a_srcUnit,
            ImageAttributes a_ImgAttributes)
        {
            // Non-null only while this method still owns the bitmap; the finally block disposes it
            // if an exception comes before it is queued.
            Bitmap              pTempImage = null;

            try
            {
                // Every version except Annotations goes through the queue; with PDFSettings unset
                // this throws NullReferenceException.
                if( this.PDFSettings.PDFVersion != PDFVersion.Annotations )
                {                    
                    // The bitmap has the destination size, so the source portion is scaled into
                    // it; a zero width or height makes the Bitmap constructor throw
                    // ArgumentException.
                    pTempImage = new Bitmap( a_Rect.Width, a_Rect.Height );
                    using( Graphics g = Graphics.FromImage( pTempImage ) )
                    {
                        g.DrawImage(
                            a_srcImage, 
                            new Rectangle( 0, 0, a_Rect.Width, a_Rect.Height ),
                            a_srcX,
                            a_srcY,
                            a_srcWidth,
                            a_srcHeight,
                            a_srcUnit,
                            a_ImgAttributes
                            );
                    }

                    // From here on the PDFImage owns the bitmap and disposing it disposes the
                    // image.
                    m_lstPDFImages.Add(
                        new PDFImage( 
                                pTempImage, 
                                m_nPDFPageCount, 
                                a_Rect, 
                                a_Rect.Width, 
                                a_Rect.Height
                                ) );

                    //
                    // the image is drawn on the page in EndPage, keep it alive until then
                    //
                    pTempImage = null;

                }
                else
                {
                    // With Annotations the image goes straight onto the caller's Graphics, as the
                    // base class does, and nothing is queued.
                    a_Graphics.DrawImage(
                        a_srcImage, 
                        a_Rect,
                        a_srcX,
                        a_srcY,
                        a_srcWidth,
                        a_srcHeight,
                        a_srcUnit,
                        a_ImgAttributes
                        );
                }
            }
            finally
            {
                if( pTempImage != null )
                {
                    pTempImage.Dispose();
                    pTempImage = null;
                }
            }

            // Returns 0 on both paths; failures surface only as exceptions.
            return 0;
        }
        #endregion


        #endregion

        #region Bytescout specific functions

        #region Create PDF Doc Engine function
        /// <summary>
        /// Used by InitEngine's non-Version11 branch; LoadPDFStream constructs its engines
        /// directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PDFDocEngine CreatePDFDocEngine( string a_Name, string a_LicenseKey )
        {
            PDFDocEngine    pPDFDocEngine = null;

            pPDFDocEngine = new PDFDocEngine( a_Name, a_LicenseKey );

            return pPDFDocEngine;
        }
        #endregion
        #region InitEngine function
        /// <summary>
        /// Creates the engine for the configured version, opens a new PDF on a_PDFStream, takes or
        /// adds its first page, runs the security call and rescales that page; true only when a
        /// page is available at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool InitEngine( MemoryStream a_PDFStream )
        {
            bool        bReturn = false;
            PDFVersion  nPDFVersion = this.PDFSettings.PDFVersion;

            if( nPDFVersion == PDFVersion.Original )
            {
                //
                // Do not use Bytescout for original, since we opted
                // not to use this for annotations too. ByteScoutPDFEngine
                // is only used whenever having access to PDF Images is needed.
                //
                return true;
            }


            if( nPDFVersion == PDFVersion.Version11 )
            {
                m_BSEngine = new PDFDocEngine(
                    "eldefen.Common.PDFLib.Bytescout.sdk",
                    "YOUR_BYTESCOUT_LICENSE_KEY" );

                {
					//
					// release the existing, otherwise WORD 2007 reads a corrupted PDF
					//
					if( m_BSEngine != null )
                    {
                        m_BSEngine.Close();
                        m_BSEngine = null;
                    }

                    m_BSEngine = new PDFDocEngine(
                        "eldefen.Common.PDFLib.BytescoutPro.sdk",
                        "YOUR_BYTESCOUT_PRO_LICENSE_KEY" );

                }

                if( m_BSEngine == null )
                {
                    return false;
                }
            }
            else
            {
                //
                // Only the original Bytescout SDK now.
                //
                m_BSEngine = CreatePDFDocEngine( 
                    "eldefen.Common.PDFLib.Bytescout.sdk",
                    "YOUR_BYTESCOUT_LICENSE_KEY" );
            }
            
            // Opens the new PDF on the stream BeginDoc allocated; false here makes InitEngine
            // return false with no page set.
            if( m_BSEngine.CreateNewPDFFromMemoryStream( a_PDFStream ) == true )
            {
                m_BSDocument = m_BSEngine.Document;
                if( m_BSDocument != null )
                {
                    // An existing first page is reused, otherwise one is added, so a successful
                    // init always leaves m_BSPage set.
                    if( m_BSDocument.Pages.Count > 0 )
                    {
                        m_BSPage = m_BSDocument.Pages[0];
                    }
                    else
                    {
                        m_BSPage = m_BSDocument.Pages.Add();
                    }

                    ApplySecuritySettings();

                    // Without a page init fails even though the document opened.
                    if( m_BSPage != null )
                    {
                        //
                        // Frig this buggy SDK
                        //
                        m_BSPage.Height =   m_BSPage.Height * m_BSEngine.Context.Resolution.Pixel;
                        m_BSPage.Width =    m_BSPage.Width * m_BSEngine.Context.Resolution.Pixel;

                        bReturn = true;
                    }
                }
            }

            return bReturn;
        }
        #endregion
        #region ApplySecuritySettings function
        /// <summary>
        /// Must run after m_BSDocument is set, because it reads m_BSDocument.Security; it passes a
        /// newly constructed PermissionsFlags with true to SetSecurityOptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ApplySecuritySettings()
        {
            SecuritySettings    securitySettings = m_BSDocument.Security;
    
            SecuritySettings.PermissionsFlags   controlFlags = 
                new SecuritySettings.PermissionsFlags();

            securitySettings.SetSecurityOptions( controlFlags, true );
        }
        #endregion
        #region LoadPDFStream function
        /// <summary>
        /// Replaces the engine with a fresh one loaded from a_PDFStream, then restores document,
        /// first page, page counter, security call and page scaling the same way InitEngine does;
        /// false when the engine or stream is missing or the load fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool LoadPDFStream( MemoryStream a_PDFStream )
        {
            bool                            bReturn = false;

            if( ( m_BSEngine != null ) && ( a_PDFStream != null ) )
            {
                //
                // release the existing, otherwise WORD 2007 reads a corrupted PDF
                //
                if( m_BSEngine != null )
                {
                    // The old engine is closed before the new one reads a_PDFStream; EndDoc passes
                    // in the stream taken from that old engine.
                    m_BSEngine.Close();
                    m_BSEngine = null;
                }


                if( PDFSettings.PDFVersion == PDFVersion.Version11 )
                {
                    m_BSEngine = new PDFDocEngine(
                        "eldefen.Common.PDFLib.Bytescout.sdk",
                        "YOUR_BYTESCOUT_LICENSE_KEY" );

                    if( m_BSEngine == null )
                    {
                        return false;
                    }
                }
                else
                {
                    m_BSEngine = new PDFDocEngine(
                        "eldefen.Common.PDFLib.Bytescout.sdk",
                        "YOUR_BYTESCOUT_LICENSE_KEY" );
                }
                
                if( m_BSEngine.CreateNewPDFFromMemoryStream( a_PDFStream ) == true )
                {
                    m_BSDocument = m_BSEngine.Document;
                    if( m_BSDocument != null )
                    {
                        if( m_BSDocument.Pages.Count > 0 )
                        {
                            m_BSPage = m_BSDocument.Pages[0];
                        }
                        else
                        {
                            m_BSPage = m_BSDocument.Pages.Add();
                        }

                        if( m_lstPDFImages.Count > 0 )
                        {
                            // Takes the page number of the last queued image; with an empty queue,
                            // as after EndPage, the counter keeps its value.
                            m_nPDFPageCount = m_lstPDFImages[ m_lstPDFImages.Count-1 ].Page;
                        }

                        ApplySecuritySettings();

                        if( m_BSPage != null )
                        {
                            //
                            // Frig this buggy SDK
                            //
                            m_BSPage.Height = m_BSPage.Height * m_BSEngine.Context.Resolution.Pixel;
                            m_BSPage.Width = m_BSPage.Width * m_BSEngine.Context.Resolution.Pixel;

                            bReturn = true;
                        }
                    }
                }
            }


            return bReturn;
        }
        #endregion
        #region SavePDF function
        /// <summary>
        /// Writes the engine's current PDF to strPDFFile, replacing any file already there; false
        /// when the engine or the path is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool SavePDF( string strPDFFile )
        {
            bool                            bReturn = false;
            FileHandling                    pFileHandling = null;

            if( ( this.m_BSEngine != null ) && ( strPDFFile != null ) )
            {
                pFileHandling = new FileHandling();
                // An existing file is deleted first; if the delete fails nothing is saved and
                // false is returned.
                if( pFileHandling.PathAndFileExists( strPDFFile ) == true )
                {
                    if( !pFileHandling.DeleteFile( strPDFFile ) )
                    {
                        return false;
                    }
                }

                // Only SaveStatus.OK counts as success.
                if( m_BSEngine.SaveAsFile( strPDFFile ) == SaveStatus.OK )
                {
                    bReturn = true;
                }
            }

            return bReturn;
        }
        #endregion

        #region CloseEngine function
        /// <summary>
        /// Closes the engine but keeps the reference, so m_BSEngine stays non-null afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CloseEngine()
        {
            if( m_BSEngine != null )
            {
                m_BSEngine.Close();
            }
        }
        #endregion
        #region PixelsToPointF function
        /// <summary>
        /// Converts pixels at fRes dots per inch into points, 72 to the inch: 600 pixels at 300
        /// gives 600 × 72 / 300 = 144. A zero fRes gives infinity or NaN, since float division does
        /// not throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float PixelsToPointF( int nPixels, float fRes )
        {
            return (float)nPixels * 72.0f / fRes;
        }
        #endregion
        #endregion

        #region Destructor code

        /// <summary>
        /// Releases the canvas, the Bytescout references (closing the engine) and the metafile,
        /// marks the object disposed, then calls the base Dispose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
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
                    if( this.Canvas != null )
                    {
                        this.DisposeCanvas();
                    }

                    //
                    // Nullify any Bytescout references if PDF isn't disposed.
                    //
                    this.DisposeByteScoutItems();

                    if( this.m_Metafile != null )
                    {
                        this.m_Metafile.Dispose();
                        this.m_Metafile = null;
                    }
                }

                //
                // Release Unmanaged objects.
                // No unmanaged references in active use.
                //

                this.IsDisposed = true;
            }

            base.Dispose( disposing );
        }


        #endregion

        #region Disposal functions
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisposeCanvas()
        {
            if (this.Canvas != null)
            {
                this.Canvas.Dispose();
                this.Canvas = null;
            }
        }

        /// <summary>
        /// Drops the drawing, page and document references and closes the engine, so nothing from
        /// the closed engine stays reachable through this object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisposeByteScoutItems()
        {
            if( m_BSDrawing != null )
            {
                m_BSDrawing = null;
            }

            if( m_BSPage != null )
            {
                m_BSPage = null;
            }

            if( m_BSDocument != null )
            {
                m_BSDocument = null;
            }

            if( m_BSEngine != null )
            {
                m_BSEngine.Close();
                m_BSEngine = null;
            }
        }

        #endregion
    }

    #endregion
}
