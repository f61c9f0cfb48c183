/*
 * Holds one overlay picture plus the placement and drag state that ImageOverlayCtl reads and
 * writes; the overlay itself only stores values and draws nothing. The control's mouse handlers
 * set Location, XAlign and YAlign while dragging. OnPaint caches DisplayImage and draws it at
 * Location scaled to DisplaySize, while SaveEngineDisplayFile draws Image at ImageSize instead.
 * ImageMovedEventArgs carries a dictionary key and a point from the control's ImageMoved event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Appraisal.Contacts {
    public class ImageOverlay {

        Image m_oBackgroundImage;
        Image m_oImg;
        /// <summary>
        /// Exposed as ImageSize; this is the size SaveEngineDisplayFile draws at, kept apart from
        /// DisplaySize, which is used on screen.
        /// </summary>
        Size m_szResize;
        Point m_ptOffset;
        Point m_ptLocation;
        bool m_bVisible;
        /// <summary>
        /// Offset of the grab point from Location. It is set on mouse down so the image keeps that
        /// offset under the cursor while it is dragged.
        /// </summary>
        int m_XAlign, m_YAlign;
        float m_fScale;
        bool m_bDragImage, m_bEnableDrag, m_bDrawFocusRect;
        /// <summary>
        /// Cache built by the control's first paint from Image at DisplaySize. It is not rebuilt
        /// while it is non-null, so a replaced Image only shows once this is cleared.
        /// </summary>
        Bitmap m_bmpDisplayImage;
        int m_nSizeFactor;
        PictureBox m_pic;


        /// <summary>
        /// Leaves DisplaySize empty; AddOverlayImage(string, Image) and AddImage set it before
        /// painting.
        /// </summary>
        public ImageOverlay(Image oImg) { this.m_oImg = oImg; }

        public ImageOverlay(Image oImg, Image oBackgroundImage, Size szResize) {
            this.m_oImg = oImg;
            this.m_oBackgroundImage = oBackgroundImage;
            this.m_szResize = szResize;
        }

        public ImageOverlay(Image oImg, Size szResize) {
            this.m_oImg = oImg;
            this.m_szResize = szResize;
        }

        /// <summary>
        /// The image read from a file (throws when it cannot be read), shown at its own size.
        /// </summary>
        public ImageOverlay(string strFilePath, PictureBox picDebug) {
            // Image.FromFile holds the file open for as long as the image lives, so the file
            // cannot be replaced in the meantime.
            this.m_oImg = Image.FromFile( strFilePath );
            this.m_pic = picDebug;
            this.FilePath = strFilePath;
            // Both sizes start at the file's pixel size, so the screen drawing and the saved
            // drawing match until one of them is changed.
            this.m_szResize = this.m_oImg.Size;
            this.DisplaySize = this.m_oImg.Size;
        }

        /// <summary>The file the image was read from (empty when it was given as an image).</summary>
        public string FilePath { get; set; } = "";

        public PictureBox DebugPic { get { return this.m_pic; } set { this.m_pic = value; } }
        public int SizeFactor { get { return this.m_nSizeFactor; } set { this.m_nSizeFactor = value; } }
        public Bitmap DisplayImage { get { return m_bmpDisplayImage; } set { this.m_bmpDisplayImage = value; } }
        public bool DrawFocusRect { get { return this.m_bDrawFocusRect;} set { this.m_bDrawFocusRect = value;} }
        public bool EnabledDrag { get { return this.m_bEnableDrag; } set { this.m_bEnableDrag = value; } }
        public bool DragImage { get { return this.m_bDragImage; } set { this.m_bDragImage = value; } }

        public int XAlign { get { return m_XAlign; } set { m_XAlign = value; } }
        public int YAlign { get { return m_YAlign; } set { m_YAlign = value; } }
       
        public float Scale { get { return m_fScale; } set { m_fScale = value; } }
               
        public bool Visible { get { return m_bVisible; } set { m_bVisible = value; } }
        
        public Image BackgroundImage { get { return m_oBackgroundImage; } set { m_oBackgroundImage = value; } }

        public Image Image { get { return m_oImg; } set { m_oImg = value; } }

        public Size DisplaySize { get; set; }
        
        public Size ImageSize { get { return m_szResize; } set { m_szResize = value; } }

        public Point Location { get { return m_ptLocation; } set { m_ptLocation = value; } }
        
        public Point Offset { get { return m_ptOffset; } set { m_ptOffset = value; } }

    } // end of class

    public class ImageMovedEventArgs : EventArgs {
        string m_strImageKey;
        Point m_ptNewLocation;

        public ImageMovedEventArgs( string strKey, Point ptNewLocation ) {
            this.m_strImageKey = strKey;
            this.m_ptNewLocation = ptNewLocation;
        }

        public string ImageKey { get { return this.m_strImageKey; } }
        public Point NewLocation { get { return this.m_ptNewLocation; } }
    }
}
