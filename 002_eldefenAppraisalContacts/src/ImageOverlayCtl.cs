/*
 * Draws a set of keyed overlay images over an optional background and lets the user drag them with
 * the mouse. Images live in m_dictImages by key, and m_dictImageKeys maps each overlay back to its
 * key so the end of a drag can report which one moved. Mouse down picks the first overlay hit and
 * records the grab offset, mouse move clamps and moves it and repaints, and mouse up clears the
 * drag and raises ImageMoved; EnableDrag must be true for all three. SaveEngineDisplayFile renders
 * one overlay, dimmed through a colour matrix, into a 400 by 400 file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace eldefen.Appraisal.Contacts {
    public partial class ImageOverlayCtl : UserControl {
        #region Member variables and constants

        Dictionary<string, ImageOverlay> m_dictImages; // image dictionary of ImageOverlay objects
        /// <summary>
        /// Written alongside every insert into m_dictImages. OnMouseUp looks up the dragged overlay
        /// here, so an overlay that is only in the forward map would throw KeyNotFoundException on
        /// release.
        /// </summary>
        Dictionary<ImageOverlay, string> m_dictImageKeys; // reverse lookup of keys, like image name, by ImageOverlay instance
        /// <summary>
        /// Overlay chosen by the last mouse down hit; OnMouseMove moves it and ImageMoved names it.
        /// </summary>
        ImageOverlay m_oSelectedImg;
        bool m_bDragging, m_bDesignMode, m_bEnableDrag;
        /// <summary>
        /// Built once by CreateImageAttributes and reused by every SaveEngineDisplayFile call.
        /// </summary>
        readonly ImageAttributes m_iaAttributes;
        System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        public ImageOverlayCtl() {
            InitializeComponent();
            this.m_bEnableDrag = false; 
            // Double buffering keeps the repaint that each mouse move triggers from flickering.
            this.DoubleBuffered = true;
            this.m_dictImages = new Dictionary<string, ImageOverlay>( 10 );
            this.m_dictImageKeys = new Dictionary<ImageOverlay, string>( 10 );
            this.m_iaAttributes = CreateImageAttributes();
        }

        /// <summary>
        /// Each colour channel is multiplied by 0.8 and raised by 0.05 of full scale, and alpha is
        /// multiplied by 0.8. Opaque white (255,255,255) becomes about (217,217,217) with alpha
        /// 204, and opaque black becomes about (13,13,13) with alpha 204.
        /// </summary>
        static ImageAttributes CreateImageAttributes() {
            var iaAttributes = new ImageAttributes();

            var cmxPic = new ColorMatrix( 
                new[] {
                    new float[] { 0.80f, 0.00f, 0.00f, 0.00f, 0.00f },
                    new float[] { 0.00f, 0.80f, 0.00f, 0.00f, 0.00f },
                    new float[] { 0.00f, 0.00f, 0.80f, 0.00f, 0.00f },
                    new float[] { 0.00f, 0.00f, 0.00f, 0.80f, 0.00f },
                    new float[] { 0.05f, 0.05f, 0.05f, 0.00f, 1.00f }
                }
            );
            
            // ColorAdjustType.Bitmap applies the matrix to bitmap drawing, which is the kind of
            // drawing SaveEngineDisplayFile does.
            iaAttributes.SetColorMatrix( cmxPic, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );

            return iaAttributes;
        }

        #endregion

        #region Events

        public event ImageMovedEventHandler ImageMoved;

        void FireImageMoved( string strKey, Point ptNewLocation ) {
            // Copies the delegate first so that a handler removed between the test and the call
            // cannot leave a null to invoke.
            var evt = ImageMoved;

            if( evt != null ) {
                evt( this, new ImageMovedEventArgs( strKey, ptNewLocation ) );
            }
            
        }
        #endregion

        #region methods

        /// <summary>
        /// Among the AddOverlayImage overloads, this is the only one that sets DisplaySize, here to
        /// the image's own size.
        /// </summary>
        public void AddOverlayImage( string strKey, Image img ) {
            this.m_dictImages[ strKey ] = new ImageOverlay( img ) { DisplaySize = img.Size };
            this.m_dictImageKeys[ this.m_dictImages[ strKey ] ] = strKey;
        }

        public void AddOverlayImage( string strKey, Image oImg, Size szResize ) {
            // With no control background the image is kept as given. Otherwise
            // DataManager.PrepareSignature receives the image, the background as a Bitmap (null
            // when it is another Image type) and szResize, and its result is stored.
            var oImage = new ImageOverlay( this.BackgroundImage == null ? oImg : DataManager.PrepareSignature( oImg, this.BackgroundImage as Bitmap, szResize ) , szResize );
            
            this.m_dictImages[ strKey ] = oImage;
            this.m_dictImageKeys[ oImage ] = strKey;
        }

        /// <summary>
        /// Same as the three-argument overload, and it then places the overlay at ptLocation.
        /// </summary>
        public void AddOverlayImage(string strKey, Image oImg, Size szResize, Point ptLocation) {
            var oImage = new ImageOverlay( this.BackgroundImage == null ? oImg : DataManager.PrepareSignature( oImg, this.BackgroundImage as Bitmap, szResize ) , szResize );
            
            oImage.Location = ptLocation;
            this.m_dictImages[strKey] = oImage;
            this.m_dictImageKeys[oImage] = strKey;
        }

        /// <summary>
        ///  This method can be used by external processes as a 'draggable' window
        ///  over some other window/control/canvas, or whatever.  An overlay image
        ///  is effectively a layer (in photoshop parlance) that one can 'move' over
        ///  another layer or background by dragging the mouse around.
        /// </summary>
        public void AddOverlayImage(string strKey, Image oImg, Image oBackgroundImage, Size szResize, Point ptLocation, int nSizeFactor, PictureBox picDebug) {
            // Unlike the other overloads, this one always goes through PrepareSignature and uses
            // the background passed in rather than the control's own.
            var oImage = new ImageOverlay( DataManager.PrepareSignature( oImg, oBackgroundImage as Bitmap, szResize ), szResize ) { DebugPic = picDebug, SizeFactor = nSizeFactor} ;

                // We use the source image, the background image, the resizing parameters (Size object)
                // to prepare the display image.

            oImage.Location = ptLocation;
            this.m_dictImages[ strKey ] = oImage;
            this.m_dictImageKeys[ oImage ] = strKey;
        }
        
        /// <summary>
        /// Throws KeyNotFoundException for an unknown key; ContainsKey or GetImage avoid that.
        /// </summary>
        public ImageOverlay this[ string strKey ] { get { return this.m_dictImages[ strKey ]; } }

        #endregion

        #region Properties

        /// <summary>
        /// Hides the inherited Component.DesignMode. When it is true, OnMouseDown lets any overlay
        /// be dragged whatever its DragImage flag says.
        /// </summary>
        public bool DesignMode {
            get { return this.m_bDesignMode; }
            set { this.m_bDesignMode = value; }
        }

        public bool ContainsKey( string strKey ) { return this.m_dictImages.ContainsKey( strKey ); }

        public void Remove( string strKey ) { this.m_dictImages.Remove( strKey ); }

        /// <summary>
        /// Unknown keys are ignored. The control is not invalidated here, so the move shows on the
        /// next repaint.
        /// </summary>
        public void UpdateLocation( string strKey, Point ptNewLocation ) {
            if( this.m_dictImages.ContainsKey( strKey ) )
                this.m_dictImages[ strKey ].Location = ptNewLocation;
        }

        public void OffsetSelectedImage( Point ptOffset ) {
        }

        #endregion

        #region Handlers for Overriden Methods

        protected override void OnPaint( PaintEventArgs e ) {
            base.OnPaint( e );

            if( this.BackgroundImage != null ) {
                // Replaces BackgroundImage with a copy scaled to the control when its size differs,
                // and draws it offset by one eighth of its size. A 400x400 control therefore draws at
                // (50,50).
                if( this.BackgroundImage.Size != Size )
                    this.BackgroundImage = new Bitmap( this.BackgroundImage, Size );
                e.Graphics.DrawImage( this.BackgroundImage, this.BackgroundImage.Width/8, this.BackgroundImage.Height/8 );
            }

            Debug.WriteLine( string.Format( "ImageOverlayCtl.OnPaint: Graphics object is null: {0}", e.Graphics == null ) );

            if( this.m_dictImages.Count != 0 ) {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                foreach( var oImage in this.m_dictImages.Values ) {

                    // Caches a bitmap at DisplaySize on first paint. Later paints reuse it, and
                    // DrawImage stretches it if DisplaySize has changed since.
                    if( oImage.DisplayImage == null ) {
                        oImage.DisplayImage = new Bitmap( oImage.Image, oImage.DisplaySize );
                    }

                    e.Graphics.DrawImage(
                        oImage.DisplayImage,
                        oImage.Location.X, oImage.Location.Y, oImage.DisplaySize.Width, oImage.DisplaySize.Height
                    );
                    // m_bHighlight is set through HighlightImageOverlay. The frame is the same
                    // rectangle that mouse down uses for hit testing.
                    if( this.m_bHighlight )
                        e.Graphics.DrawRectangle( Pens.Orange, new Rectangle( oImage.Location, oImage.DisplaySize ) );
                } // foreach
            } // if
        }

        /// <summary>
        /// Draws only the overlay under strKey onto a fresh 400 by 400 bitmap at its Location,
        /// scaled to ImageSize rather than DisplaySize and tinted through m_iaAttributes, then
        /// saves it. An unknown key throws before the try block; only a failing Save returns false.
        /// </summary>
        public bool SaveEngineDisplayFile(string strKey, string strFile ) {
            var bmp = new Bitmap( 400, 400 );
            var gr = Graphics.FromImage( bmp );
            var img = this.m_dictImages[ strKey ];
            
            // The source rectangle is the whole image in pixels. Any part placed beyond 400 by 400
            // is cut off.
            gr.DrawImage( img.Image, new Rectangle( img.Location.X, img.Location.Y, img.ImageSize.Width, img.ImageSize.Height ), 0, 0, img.Image.Width, img.Image.Height, GraphicsUnit.Pixel, this.m_iaAttributes );
            try {
                bmp.Save( strFile );
                return true;
            } catch( Exception ) {
                
                return false;
            }
            
        }


        /// <summary>
        /// Tests overlays in dictionary order and takes the first whose on-screen rectangle holds
        /// the point; outside design mode the overlay must also have DragImage set. If none is hit,
        /// m_bDragging keeps the false from the last test, so a later mouse move does nothing.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs e ) {
            base.OnMouseDown( e );

            if( this.m_bEnableDrag && this.m_dictImages.Count != 0 ) {
                foreach( var oImg in this.m_dictImages.Values ) {

                    this.m_bDragging = 
                        this.m_bDesignMode
                            ? new Rectangle( 
                                  oImg.Location, 
                                  oImg.DisplaySize 
                              ).Contains( 
                                  new Point( 
                                      e.X, e.Y
                                  ) 
                              )
                            : oImg.DragImage && new Rectangle( 
                                 oImg.Location, 
                                 oImg.DisplaySize 
                             ).Contains( 
                                 new Point( 
                                      e.X, e.Y
                                 )
                             );

                    if( this.m_bDragging ) {
                        // Grab offset: clicking at (130,70) on an overlay at (100,50) stores
                        // (30,20). OnMouseMove subtracts it so the overlay does not jump to the
                        // cursor.
                        oImg.XAlign = e.X - oImg.Location.X;
                        oImg.YAlign = e.Y - oImg.Location.Y;
                        this.m_oSelectedImg = oImg;
                        Invalidate();
                        // Breaks here so later overlays cannot reset m_bDragging or take the
                        // selection.
                        break;
                    }
                }
            }

        }
        
        protected override void OnMouseMove( MouseEventArgs e ) {
            base.OnMouseMove( e );
           
            // The overlay may hang this many pixels past each client edge.
            const int nMargin = 8;

            // X and Y follow the cursor within the margins and are clamped at the edges.
            if( this.m_bDragging && this.m_oSelectedImg != null && this.m_bEnableDrag ) {

                // This is the top-left corner implied by the grab offset. With a 400 by 300 client
                // area and a 100 by 50 overlay, X is held in -8..308 and Y in -8..258, so p =
                // (430, -20) becomes (308, -8).
                var p = new Point( e.X - this.m_oSelectedImg.XAlign, e.Y - this.m_oSelectedImg.YAlign );

                this.m_oSelectedImg.Location = 
                        
                    p.X < -nMargin
                    ? 
                        new Point(
                             -nMargin,
                             p.Y < -nMargin
                                        ? -nMargin
                                        : p.Y > ClientSize.Height - this.m_oSelectedImg.DisplaySize.Height + nMargin
                                            ? ClientSize.Height - this.m_oSelectedImg.DisplaySize.Height + nMargin
                                            : p.Y
                        )
                    : 
                        p.X > ClientSize.Width - this.m_oSelectedImg.DisplaySize.Width + nMargin
                            ? 
                                new Point(
                                     ClientSize.Width - this.m_oSelectedImg.DisplaySize.Width + nMargin,
                                     p.Y < -nMargin
                                            ? -nMargin
                                            : p.Y > ClientSize.Height - this.m_oSelectedImg.DisplaySize.Height + nMargin
                                                ? ClientSize.Height - this.m_oSelectedImg.DisplaySize.Height + nMargin
                                                : p.Y
                                )
                            :
                                new Point(
                                      p.X < -nMargin
                                      ? -nMargin
                                      : p.X,
                                      
                                      p.Y < -nMargin
                                            ? -nMargin
                                            : p.Y > ClientSize.Height - this.m_oSelectedImg.DisplaySize.Height + nMargin
                                                ? ClientSize.Height - this.m_oSelectedImg.DisplaySize.Height + nMargin
                                                : p.Y
                                );
                Invalidate();
            }

        }

        /// <summary>
        /// Ends a drag and raises ImageMoved with the dragged overlay's key and the pointer's
        /// release position. The flag is cleared on the first pass, so the event fires once however
        /// many overlays there are.
        /// </summary>
        protected override void OnMouseUp( MouseEventArgs e ) {
            base.OnMouseUp( e );

            if( this.m_bEnableDrag && this.m_dictImages.Count != 0 ) {
                foreach( var oImg in this.m_dictImages.Values ) {

                    if( this.m_bDragging ) {
                        this.m_bDragging = false;

                        FireImageMoved(
                            this.m_dictImageKeys[ this.m_oSelectedImg ],
                            e.Location 
                        );
                    }
                }
            }
        }

        #endregion
        
        #region Keyed images as the licence form uses them

        /// <summary>
        /// Adds or replaces the overlay under the key; an overlay without a display size is shown
        /// at its image's size.
        /// </summary>
        public void AddImage( string strKey, ImageOverlay oOverlay ) {
            if( oOverlay.DisplaySize.IsEmpty && oOverlay.Image != null )
                oOverlay.DisplaySize = oOverlay.Image.Size;
            this.m_dictImages[ strKey ] = oOverlay;
            // Also registered in the reverse map so that a drag of this overlay can be reported by
            // its key.
            this.m_dictImageKeys[ oOverlay ] = strKey;
            Invalidate();
        }

        /// <summary>The image under the key, or null.</summary>
        public Image GetImage( string strKey ) {
            ImageOverlay oOverlay;
            return this.m_dictImages.TryGetValue( strKey, out oOverlay ) ? oOverlay.Image : null;
        }

        /// <summary>The image under the key with its ink recoloured, or null.</summary>
        public Image GetImage( string strKey, Color clr ) {
            Image img = GetImage( strKey );
            // Recolouring works on a copy, so the stored overlay image is left as it is.
            return img == null ? null : Recolor( img, clr );
        }

        /// <summary>The first image (the signature) with its ink recoloured, or null.</summary>
        public Image GetImage( Color clr ) {
            // "First" means first in Dictionary enumeration, and the Dictionary type does not
            // promise that this matches insertion order.
            foreach( var oOverlay in this.m_dictImages.Values )
                if( oOverlay.Image != null )
                    return Recolor( oOverlay.Image, clr );
            return null;
        }

        public string GetFilePath( string strKey ) {
            ImageOverlay oOverlay;
            // Empty for unknown keys and for overlays whose FilePath was never set.
            return this.m_dictImages.TryGetValue( strKey, out oOverlay ) ? oOverlay.FilePath : string.Empty;
        }

        public bool HasImageOverlay { get { return this.m_dictImages.Count > 0; } }

        /// <summary>Setting it true drops every image.</summary>
        public bool DeleteImageOverlay {
            // True when no overlays remain; setting it to false does nothing.
            get { return this.m_dictImages.Count == 0; }
            set {
                if( value ) {
                    // Both maps are cleared together so no overlay stays reachable by reverse
                    // lookup.
                    this.m_dictImages.Clear();
                    this.m_dictImageKeys.Clear();
                    Invalidate();
                }
            }
        }

        /// <summary>Draws a frame around the images while set.</summary>
        public bool HighlightImageOverlay {
            get { return this.m_bHighlight; }
            // Repaints at once so the frames drawn by OnPaint appear or vanish.
            set { this.m_bHighlight = value; Invalidate(); }
        }
        bool m_bHighlight;

        /// <summary>
        /// A copy where every dark (ink) pixel takes the colour, keeping its alpha; light pixels
        /// (the paper) stay as they are.
        /// </summary>
        static Image Recolor( Image img, Color clr ) {
            // new Bitmap(img) makes an editable copy in memory, so the source image is not
            // changed.
            var bmp = new Bitmap( img );
            for( int y = 0; y < bmp.Height; y++ )
                for( int x = 0; x < bmp.Width; x++ ) {
                    Color px = bmp.GetPixel( x, y );
                    // GetBrightness is HSL lightness, (max+min)/2 of the channels. Grey (40,40,40)
                    // gives about 0.16 and is recoloured, (200,200,200) gives about 0.78 and is
                    // kept, and pure red (255,0,0) gives exactly 0.5 and is kept.
                    if( px.GetBrightness() < 0.5f )
                        bmp.SetPixel( x, y, Color.FromArgb( px.A, clr ) );
                }
            return bmp;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is the live map, not a copy. Adding through it skips m_dictImageKeys and the
        /// repaint that AddImage does.
        /// </summary>
        public Dictionary<string, ImageOverlay> ImagesByKey { get { return this.m_dictImages; } }
        /// <summary>
        /// Must be true for mouse down, move and up to drag or report anything.
        /// </summary>
        public bool EnableDrag { get { return this.m_bEnableDrag; } set { this.m_bEnableDrag = value; } }

        #endregion

        #region Dispose
        
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageOverlayCtl
            // 
            this.AllowDrop = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
