using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using eldefen.Common.Library;


namespace eldefen.Common.Imaging
{
	/// <summary>
	/// A window that presents an image and keeps its aspect ratio while resizing.
	/// </summary>
	public class ImageViewerForm : System.Windows.Forms.Form
	{
		#region Members
      private string m_strImagePath = "";
      private Image m_imgThumb = null;
		private float m_Ratio;
		private Brush m_brBack;
		private Size m_szIdeal;
		/// <summary>
		/// Alternates in OnResize: a resize that finds it true only clears it and skips the aspect
		/// correction.
		/// </summary>
		private bool m_bResizedByCode = false;
		private System.ComponentModel.IContainer components = null;
	
      // the path of the image to present.
      public string ImagePath
      {
         get
         {
            return this.m_strImagePath;
         }
         set
         {
            // Setting the path loads the image at once. Set it before IdealSize, whose aspect fit
            // reads the loaded image.
            this.m_strImagePath = value;
            InitializeComponent();
         }
      }

      public Size IdealSize
      {
         get
         {
            return this.m_szIdeal;
         }
         set
         {
            // The stored size is the aspect-fitted one, so the getter returns the fitted size
            // rather than the one assigned. Setting ClientSize raises OnResize.
            this.m_szIdeal = value;
            this.AutoScaleDimensions = new System.Drawing.SizeF( (float)m_szIdeal.Width, (float)m_szIdeal.Height );
            this.ResizeToAspect( ref m_szIdeal );
            this.ClientSize = m_szIdeal;
         }
      }
      #endregion

      #region Constructor

      public ImageViewerForm()
		{
			// The path is empty here, so nothing loads until ImagePath is set.
			InitializeComponent();
		}

      #endregion


      #region Events
      
      protected bool ThumbnailCallback()
      {
         return false;
      }
      
      protected override void OnPaint( PaintEventArgs e )
      {
         DrawImage( e.Graphics );
      }

      /// <summary>
      /// DrawImage() will render the image onto the control.
      /// </summary>
      protected void DrawImage( Graphics g )
      {
         if ( m_imgThumb != null )
         {
            UpdateStyles();
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            // draw over the entire client area basically - default it to the settings.
            g.DrawImage( m_imgThumb, new Rectangle( 0, 0, ClientSize.Width, ClientSize.Height ) );
         }
      }

      /** 
      * ResizeToAspect() given a size will resize it to fit the controls 
      * aspect ratio. Default is larger not smaller.
      */
      protected void ResizeToAspect( ref Size size )
      {
         // Keeps the height and sets the width to height × the image's width/height ratio;
         // m_imgThumb must be loaded.
         if ( ( size.Width * size.Height ) < ( m_imgThumb.Width * m_imgThumb.Height ) )
            size = new Size( (Int32)( ( (float)m_imgThumb.Width/(float)m_imgThumb.Height ) * size.Height ),
                             size.Height );
         else
            size = new Size( (Int32)( ( (float)m_imgThumb.Width/(float)m_imgThumb.Height ) * size.Height ),
                             size.Height );
      }
      
      /// <summary>
      /// OnMouseClick() will close the form.
      /// </summary>
      /// <returns>void</returns>
      protected override void OnMouseClick( MouseEventArgs e )
      {
         // Any click closes the window.
         this.Close();
      }

      protected override void OnResize( EventArgs e )
      {
         // A user resize rereads the image file and refits the client area to the image's
         // proportions.
         if ( m_bResizedByCode == false && m_imgThumb != null )
         {
            // resize the image accordingly and draw the background - always.
            m_imgThumb.Dispose();
            m_imgThumb = Image.FromFile( m_strImagePath );
            // Example: a 400×300 image and a 500×240 client area give 320×240.
            Size szReSized = new Size( ClientRectangle.Width, ClientRectangle.Height );
            ResizeToAspect( ref szReSized );
            m_bResizedByCode = true;
            this.ClientSize = szReSized;
            m_bResizedByCode = false;
         }
         else
            m_bResizedByCode = false;
         // The brush is recreated on every resize to follow BackColor, and the old one is disposed
         // first.
         if ( m_brBack != null )
            m_brBack.Dispose();
         m_brBack = CreateSolidBrush( this.BackColor );
         this.Invalidate();
         base.OnResize( e );
      }
      #endregion

      #region Helpers
      /// <summary>
      /// CreateSolidBrush() returns a solid brush based on the color.
      /// </summary>
      /// <returns></returns>
      private static SolidBrush CreateSolidBrush( Color color )
      {
         SolidBrush brush = new SolidBrush( color );
         return brush;
      }
      
      #endregion

      #region Dispose
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
				if ( m_imgThumb != null )
				   m_imgThumb.Dispose();
				if ( m_brBack != null )
				   m_brBack.Dispose();
				if ( components != null )
				   components.Dispose();
			}
         
         base.Dispose( disposing );
      }
      #endregion
      
      #region User Interface Controls/Initialization

      /// <summary>
      /// InitializeComponent() loads the image from the image path.
      /// </summary>
      private void InitializeComponent()
      {
         if ( this.m_strImagePath.Length > 0 )
         {
            m_imgThumb = Image.FromFile( this.m_strImagePath );
         }
      }
      #endregion
   }
}
