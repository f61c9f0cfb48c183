using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Win32;

namespace eldefen.Common.Imaging
{
   /// <summary>
   /// A popup control that previews an image on top of its owner.
   /// </summary>
   public class ImageViewer : UserControl
   {
      #region Members
      private Image m_imgThumb = null;
      private System.Windows.Forms.Timer m_timer = null;
      /// <summary>
      /// Starts at 300×300, but ResizeControl overwrites it on every resize, so it holds the last
      /// size set, which OnTimer restores.
      /// </summary>
      private Size m_MaxSize = new Size( 300, 300 );
      private float m_Ratio;
      /// <summary>
      /// Set once by OnTimer and never cleared, so the timer's resize runs only once per instance.
      /// </summary>
      private bool m_bFinishedGrowing = false;
      private bool m_bGrow = false;
      private int m_nGrowBy = 0;
      private Rectangle m_rect;
      private string m_strText = "";
      private Control m_ctlOwner = null;
      private Control m_ctlMessageTarget = null;

      public Size MaxSize
      {
         get
         {
            return m_MaxSize;
         }
         set
         {
            m_MaxSize = value;
         }
      }

      public bool Grow
      {
         get
         {
            return m_bGrow;
         }
         set
         {
            m_bGrow = value;
         }
      }

      public int GrowBy
      {
         get
         {
            return m_nGrowBy;
         }
         set
         {
            m_nGrowBy = value;
         }
      }

      #endregion

      #region Constructor
      public ImageViewer()
      {
      }

      /// <summary>
      /// Initialize any internal variables.
      /// </summary>
      /// <returns></returns>
      public void Initialize( Rectangle rect,
                              string strImagePath )
      {
         // Must run before Show, because the owner's MouseDown handler starts m_timer, which
         // exists only after InitializeComponent. A non-empty path also sizes the control to the
         // image's pixel size.
         m_strText = strImagePath;
         m_rect = rect;
         Controls.Clear();
         Disposed += new EventHandler( OnDisposed );
         InitializeComponent();
      }
      #endregion

      #region Public Methods

      /// <summary>
      /// Show() will display the image at the specified point on top of the owner.
      /// </summary>
      /// <returns></returns>
      public void Show( Control ctlOwner, Control ctlMessageTarget )
      {
         // Show places the control on the owner at the rectangle's location and wires the owner's
         // mouse events; it stays hidden and disabled until a press on the owner reveals it.
         Debug.Assert( ctlOwner != null );
         this.m_ctlOwner = ctlOwner;
         this.m_ctlMessageTarget = ctlMessageTarget;
         m_ctlOwner.MouseLeave += new EventHandler( OnLostFocus );
         m_ctlOwner.MouseDown += new System.Windows.Forms.MouseEventHandler( OnMouseDown );
         m_ctlOwner.MouseUp += new System.Windows.Forms.MouseEventHandler( OnMouseUp );
         m_ctlOwner.MouseMove += new System.Windows.Forms.MouseEventHandler( OnMouseMove );
         this.Location = m_rect.Location;
         m_ctlOwner.Controls.Add( this );
         HideControl();
      }

      /// <summary>
      /// Close() will remove the control.
      /// </summary>
      /// <returns></returns>
      public void Close()
      {
         Debug.Assert( m_ctlMessageTarget != null );
         // Raises the protected OnMouseUp of the message target through reflection with a
         // synthetic mouse event, so that control sees a button release. The target must not be
         // null; the assert checks this only in debug builds.
         typeof( Control ).GetMethod( "OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic )
                          .Invoke( m_ctlMessageTarget, new object[] { Misc.CreateMouseEvent() } );
         // Removing a new delegate works because delegates for the same method and instance
         // compare equal.
         m_ctlOwner.MouseLeave -= new EventHandler( OnLostFocus );
         m_ctlOwner.MouseDown -= new System.Windows.Forms.MouseEventHandler( OnMouseDown );
         m_ctlOwner.MouseUp -= new System.Windows.Forms.MouseEventHandler( OnMouseUp );
         m_ctlOwner.MouseMove -= new System.Windows.Forms.MouseEventHandler( OnMouseMove );
         // This only detaches the control from its owner; it does not dispose it.
         m_ctlOwner.Controls.Remove( this );
      }
      #endregion

      #region Protected Methods
   
      /// <summary>
      /// HideControl() will make the UserControl hidden.
      /// </summary>
      /// <returns>void</returns>
      protected void HideControl()
      {
         this.Visible = false;
         // Disabled as well, so the hidden control takes no input.
         this.Enabled = false;
      }

      /// <summary>
      /// InitializeComponent() will initialize the UserControl.
      /// </summary>
      /// <returns>void</returns>
      protected void InitializeComponent()
      {
         if ( this.m_strText.Length > 0 )
         {
            m_imgThumb = Image.FromFile( this.m_strText );
            this.ResizeControl( m_imgThumb.Size );
         }

         m_timer = new System.Windows.Forms.Timer();
         m_timer.Interval = 2;
         m_timer.Tick += new System.EventHandler( OnTimer );
      }

      /// <summary>
      /// ThumbnailCallback() is required by GetThumbnailImage().
      /// </summary>
      protected bool ThumbnailCallback()
      {
         return false;
      }

	   /** 
      * ResizeToAspect() given a size will resize it to fit the controls 
      * aspect ratio. Default is larger not smaller.
      */
      protected void ResizeToAspect( ref Size size )
      {
         // Either branch keeps the height and sets the width to height × the image's width/height
         // ratio. Example: an 800×600 image and a 200×100 size give 133×100. m_imgThumb must be
         // loaded and have a non-zero height.
         if ( ( size.Width * size.Height ) < ( m_imgThumb.Width * m_imgThumb.Height ) )
            size = new Size( (Int32)( ( (float)m_imgThumb.Width/(float)m_imgThumb.Height ) * size.Height ),
                             size.Height );
         else
            size = new Size( (Int32)( ( (float)m_imgThumb.Width/(float)m_imgThumb.Height ) * size.Height ),
                             size.Height );
      }

      /// <summary>
      /// Does nothing unless Grow is true. Each call rereads the image file, and it runs on every
      /// mouse move over the owner without the left button.
      /// </summary>
      protected void GrowForm()
      {
         // increment the width via the internal grow by.
         if ( Grow == true )
         {
            // m_rect is fitted to the image's proportions, and ResizeControl then also makes it
            // the new m_MaxSize.
            Size szRect = m_rect.Size;
            this.ResizeToAspect( ref szRect );
            m_rect.Size = szRect;
            if ( m_imgThumb != null )
               m_imgThumb.Dispose();
            m_imgThumb = Image.FromFile( this.m_strText );
            this.ResizeControl( m_rect.Size );
            RepositionWithinOwner();

            // redraw it for display - all of it.
            this.Invalidate(new Rectangle( 0, 0, this.Width, this.Height ));
         }         
      }

      /// <summary>
      /// Make sure it will always fit within the owners border.
      /// </summary>
      /// <returns>void</returns>
      private void RepositionWithinOwner()
      {
         Point ptLocation = this.Location;
         
         // if the location of the control  + the height
         // is greater than the owners control
         if ( ( ptLocation.Y + this.Height ) > m_ctlOwner.Height )
            // move it up a little.
            ptLocation.Y -= (Int32)Math.Floor( ( float)( ( ptLocation.Y + this.Height ) - m_ctlOwner.Height ) );

         // If the right edge passes the owner's width, the control shifts left by the overflow.
         // Example: X 250, width 100 and owner width 300 give X 200.
         if ( ( ptLocation.X + this.Width ) > m_ctlOwner.Width )
            ptLocation.X -= (Int32)Math.Floor( ( float)( ( ptLocation.X + this.Width ) - m_ctlOwner.Width ) );
            
         this.Location = ptLocation;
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
            // The image is stretched to the whole control, so it keeps its proportions only when
            // the control does.
            g.DrawImage( m_imgThumb, new Rectangle( 0, 0, this.Width, this.Height ) );
         }
      }

      protected void ResizeControl( Size size )
      {
         this.Size = size;
         m_MaxSize = size;
      }

      /// <summary>
      ///  In case the controls not destroyed properly make sure we dont cause memory poisoning.
      /// </summary>
      /// <returns>void</returns>
      private void OnDisposed( object sender, System.EventArgs e )
      {
         // There is nothing to unhook if Show was never called.
         if ( this.m_ctlOwner == null )
            return;

         this.m_ctlOwner.MouseLeave -= new EventHandler( OnLostFocus );
         this.m_ctlOwner.MouseDown -= new MouseEventHandler( OnMouseDown );
         this.m_ctlOwner.MouseUp -= new MouseEventHandler( OnMouseUp );
         this.m_ctlOwner.MouseMove -= new MouseEventHandler( OnMouseMove );
      }

      /// <summary>
      /// OnMouseMove() will grow the control as the mouse moves over the owner.
      /// </summary>
      /// <returns>void</returns>
      private void OnMouseMove( object sender, MouseEventArgs e )
      {
			// No growth while the left button is held down.
			if ( ( m_imgThumb != null )
			  && ( e.Button != MouseButtons.Left ) )
			{
			   try
			   {
            GrowForm();
			   }
			   catch ( Exception a_exP )
			   {
			      // Errors are logged and swallowed so they do not escape the owner's MouseMove
			      // event.
			      Log.Error( "Debugging OnMouseMove(), Line 321: " + a_exP.ToString() );
			   }
         }
      }

      private void OnMouseDown( object sender, MouseEventArgs e )
      {
         m_timer.Start();
      }

      private void OnMouseUp( object sender, MouseEventArgs e )
      {
         // Releasing any button over the owner closes the viewer.
         this.Close();
      }

      protected override void OnDoubleClick( System.EventArgs e )
      {
         base.OnDoubleClick( e );
         this.Close();
      }

      protected override void OnMouseWheel( System.Windows.Forms.MouseEventArgs e )
      {
         // shrink or grow the image dynamically based on the wheel rotation.
         if ( m_imgThumb != null )
            m_imgThumb.Dispose();
         m_imgThumb = Image.FromFile( this.m_strText );
         m_rect = this.Bounds;
         
         // make the wheel move gas - min dampener - max thrust. ehh.
         // define the changer as the minimum of the min / max image resize.
         Int32 nLevel = 5;
         
         // Each wheel event subtracts Delta plus a fifth of the width from both sides, so rolling
         // forward shrinks and rolling back grows. Example: 300×300 with Delta 120 shrinks by 180
         // to 120×120; with Delta -120 the step is -60, giving 360×360.
         m_rect.Size = new Size( (Int32)( this.Width - ( ( e.Delta + ( m_rect.Width / nLevel ) ) ) ),
                                 (Int32)( this.Height - ( ( e.Delta + ( m_rect.Width / nLevel ) ) ) ) );
         // The location moves by half the step, so the change stays centred on the old bounds.
         m_rect.Location = new Point( (Int32)( this.Location.X - ( ( e.Delta + ( m_rect.Width / nLevel ) ) / 2 ) ), 
                                      (Int32)( this.Location.Y - ( ( e.Delta + ( m_rect.Width / nLevel ) ) / 2 ) ) );

         // GrowForm then refits the width to the image's proportions, but only when Grow is true.
         GrowForm();
      }

      private void OnLostFocus( object sender, System.EventArgs e )
      {
      }

      /// <summary>
      /// OnTimer() forces a redraw of the bounds of the control but doesnt do it so evenly its choppy.
      /// </summary>
      private void OnTimer( object sender, System.EventArgs e )
      {
         if ( m_bFinishedGrowing == false )
         {
            // Shows the control on top of the owner, snaps it to m_MaxSize, repositions it only if
            // it was narrower than that, invalidates the old bounds and stops the timer.
            m_rect = this.Bounds;
            this.Visible = true;
            this.Enabled = true;
            this.BringToFront();
            this.Size = m_MaxSize;
            if ( m_rect.Width < m_MaxSize.Width )
               RepositionWithinOwner();
            m_bFinishedGrowing = true;
            this.Invalidate( m_rect );
            m_timer.Stop();
         }
      }

      /// <summary>
      /// OnPaint() will fill the client window to create the format for the form.
      /// </summary>
      protected override void OnPaint( PaintEventArgs e )
      {
         DrawImage( e.Graphics );
      }
      
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if ( m_timer != null )
               m_timer.Dispose();
         }
         base.Dispose( disposing );
      }
   }
   #endregion
}
