using System;
using System.IO;
using System.Drawing;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.ImageProcessing;
using eldefen.Common.Library;

namespace eldefen.Common.Imaging
{
	/// <summary>
	/// A small class written to suggest optimized image properties for display on the web. This class
   /// will suggest the ideal size and resolution for presentation in printed and web formats.
	/// </summary>
	public class AutoOptimizeImage
	{
		#region Members

		// size classifications. Presets based on approximation of the maximum image displayed in the browser or in print.
		// small is the size of an image that can be displayed along side a checkbox on a form - very small.
		// medium is used when an image needs to be displayed on a form with a bit more detail - not very big.
		// large is used for larger images, though its not that big...
		// letter is the size of a standard letter sized page printed on letter paper.
		// legal is the size of a standard legal sized page printed on legal paper.
		public enum AutoOptimizeSize
		{
			Small,
			Medium,
			Large,
			Letter,
			Legal
		}

		// descriptions - low is the ideal for displaying images, they can be dropped down a bit
		// and still look like the original image. Medium means that some detail should be preserved
		// and if the image is to big to display memory wont be an issue because we are going to resize 
		// the image, the high setting is when you need to preserve some level of detail.
		public enum AutoOptimizeDetail
		{
			Low,
			Medium,
			High
		}

		/// <summary>
		/// Defaults are Small size and Low detail. The quality stays 0 until AutoOptimize picks it
		/// from the detail level.
		/// </summary>
		AutoOptimizeSize m_AutoOptimizeImageSize = AutoOptimizeSize.Small;
		AutoOptimizeDetail m_AutoOptimizeImageDetail = AutoOptimizeDetail.Low;
      Int32 m_nJpegQuality = 0;
      Int32 m_nImageResolution = 0;

		public AutoOptimizeSize AutoOptimizeImageSize
		{
		   get
		   {
		      return m_AutoOptimizeImageSize;
		   }
		   set
		   {
		      m_AutoOptimizeImageSize = value;
		   }
		}

		public AutoOptimizeDetail AutoOptimizeImageDetail
		{
		   get
		   {
		      return m_AutoOptimizeImageDetail;
		   }
		   set
		   {
		      m_AutoOptimizeImageDetail = value;
		   }
		}

      // if you wanted you could set the resolution explicitly.
		public Int32 AutoOptimizeImageResolution
		{
		   get
		   {
		      return m_nImageResolution;
		   }
		   set
		   {
		      m_nImageResolution = value;
		   }
		}

      // if you wanted you could set the image quality explicitly.
		public Int32 AutoOptimizeJpegQuality
		{
		   get
		   {
		      return m_nJpegQuality;
		   }
		   set
		   {
		      m_nJpegQuality = value;
		   }
		}
		#endregion Members

		public AutoOptimizeImage()
		{
		}

		/// <summary>
		///  AutoOptimize() will open an image and set it up for display on the web, modifying the 
		/// resolution, size, and quality, saving the file to disk.
		/// </summary>
      /// <returns></returns>
		public bool AutoOptimize( string strSourceFile, string strTargetFile )
		{
         try
         {
            Double dHeight = 0;
            Double dWidth = 0;

            // This always overwrites any quality set through AutoOptimizeJpegQuality: Low gives
            // 30, Medium 50 and High 80 on the JPEG encoder's quality scale.
            switch ( this.m_AutoOptimizeImageDetail )
            {
               case AutoOptimizeDetail.Low:
                  m_nJpegQuality = 30;
                  break;

               case AutoOptimizeImage.AutoOptimizeDetail.Medium:
                  m_nJpegQuality = 50;
                  break;

               case AutoOptimizeImage.AutoOptimizeDetail.High:
                  m_nJpegQuality = 80;
                  break;

            }

            // Letter and Legal have no preset here, so the width stays 0; with the height also 0
            // the other overload skips resampling and only recompresses the image.
            switch ( this.m_AutoOptimizeImageSize )
            {
               case AutoOptimizeSize.Small:
                  dWidth = 72;
                  break;

               case AutoOptimizeSize.Medium:
                  dWidth = 300;
                  break;

               case AutoOptimizeSize.Large:
                  dWidth = 600;
                  break;
            }

            // The height is passed as 0, so the width alone decides the scale.
            return this.AutoOptimize( strSourceFile, strTargetFile, dWidth, dHeight, false );
         }
         catch( Exception ex )
         {
            throw ex;
         }
         finally
         {
            GC.Collect();
         }
		}

		/// <summary>
		/// Open an image and create a reasonable size/resolution based images suitable for web delivery. 
		/// </summary>
      /// <returns></returns>
		public bool AutoOptimize( string a_strSourceFile,
                                string a_strTargetFile,
                                Double a_dWidth,
                                Double a_dHeight,
                                Boolean a_bDontUpscale )
		{
			// dPageScale is the image's size in inches divided by the requested size. dRenderScale
			// stays 0 unless the image must shrink, and 0 means save without resampling.
			double dPageScale = 1;
			Double dRenderScale = 0;

			// The target is written in two passes: first it is encoded to the target path plus
			// ".tmp", then redrawn into a new bitmap saved under the target path, after which the
			// temporary file is deleted.
			try
			{
				// get the image itself.
				using ( AtalaImage AtalasoftImage = new AtalaImage( a_strSourceFile ) )
				{
				   // the resolution of this image.
				   Double dDpiX = AtalasoftImage.Resolution.X;
				   Double dDpiY = AtalasoftImage.Resolution.Y;

				   // set the scale (in inches) for the desired presentation. In this
				   // case if its larger than our requested scale calculate the scale.
               if ( a_dHeight == 0 && a_dWidth == 0 )
               {
                  // With no target size at all, a scale of 0 keeps dRenderScale at 0, so the image
                  // is only re-encoded.
                  dPageScale = 0;
               }
               else
               {
                  // Wide images, or calls with no height, are measured by width, otherwise by
                  // height. Example: 7200 px wide at 72 dpi is 100 in; against a width of 72 that
                  // gives 100 / 72 ≈ 1.39, so the render scale becomes 1 / 1.39 = 0.72.
                  if (AtalasoftImage.Width > AtalasoftImage.Height || a_dHeight == 0)
                     dPageScale = (AtalasoftImage.Width / dDpiX) / a_dWidth;
                  else
                     dPageScale = (AtalasoftImage.Height / dDpiY) / a_dHeight;
               }

				   // only downsampling is done, so the image is never upscaled.
				   if ( dPageScale > 1 )
					   dRenderScale = 1 / dPageScale;

				   // resample the image if we need to downsample it - we are resizing it - or just leave it be if its normal.
				   if ( dRenderScale == 0 )
                  AtalasoftImage.Save( a_strTargetFile + ".tmp", new JpegEncoder( m_nJpegQuality ), null );
				   else
				   {
                  // Both sides use the same render scale, so the aspect ratio is kept. Continuing
                  // the example, 100 in × 72 dpi × 0.72 gives 5184 px.
                  Size szScaled = new Size( InchToPixel( AtalasoftImage.Width / dDpiX, dDpiX, dRenderScale ),
                                            InchToPixel( AtalasoftImage.Height / dDpiY, dDpiY, dRenderScale ) );
                  ResampleCommand cmdResample = new ResampleCommand( szScaled );
					   using ( AtalaImage ScaledImage = cmdResample.Apply( AtalasoftImage ).Image )
						   ScaledImage.Save( a_strTargetFile + ".tmp", new JpegEncoder( m_nJpegQuality ), null );
				   }
				}

            // Whenever you are using an Image, which inherits from IDisposable you will want
            // to surround your calls to it's API in a using block.

            try
            {
               // and open the file for overlaying. Cant overlay to itself.
               using ( Image BackgroundImage = Image.FromFile( a_strTargetFile + ".tmp" ) )
                  // create a bitmap at that location for drawing on.
                  using ( Bitmap bmp = new Bitmap( BackgroundImage.Size.Width,
                                                   BackgroundImage.Size.Height ) )
                  {
                     // load that bitmap (actually created from the existing image) for drawing.
                     using ( Graphics q = Graphics.FromImage( bmp ) )
                     {
                        // draw the background image on it.
                        q.DrawImage( BackgroundImage, new RectangleF( -0.25F, 
                                                                      -0.25F, 
                                                                      BackgroundImage.Width, 
                                                                      BackgroundImage.Height ) );

                        // save the new resized image over the old one, in the JPEG format of the
                        // temporary file (a new bitmap's own RawFormat has no encoder).
                        bmp.Save( a_strTargetFile, BackgroundImage.RawFormat );
                     }
                  }

               // the temporary file is released once the background image is disposed.
               File.Delete( a_strTargetFile + ".tmp" );
            }
            catch ( Exception a_exP )
            {
               throw a_exP;
            }
			}
         catch ( Exception a_exP )
         {
            throw a_exP;
         }
			
			// Every failure is rethrown, so this only ever returns true.
			return true;
		}

      //	InchToPixel() will convert a value in inches to its equivalent pixel
      // representation based on the dpi of the source image and the desired render scale.
      private Int32 InchToPixel( Double a_dValue, Double a_dDPI, Double a_dRenderScale )
      {
         // Inches times dpi recovers the pixel count, which is then scaled. Example: 4.5 in at 300
         // dpi with a scale of 0.5 gives 675; a result like 674.2 is rounded up to 675, so a
         // positive product never becomes 0.
         Double dLocalVal = ( a_dValue * a_dDPI ) * a_dRenderScale;
			return Convert.ToInt32( Math.Ceiling( dLocalVal ) );
      }

      //	GetImageResolution() will return the resolution (dpi) an image of the given pixel size
      // needs to fit within the destination size given in inches.
      public static Int32 GetImageResolution( Size ImageSize, SizeF DestinationSize )
      {
         // A zero or negative destination returns 0 instead of dividing by it.
         if ( DestinationSize.Width <= 0 || DestinationSize.Height <= 0 )
            return 0;

         // Pixels per inch needed on each axis; the larger one wins so that both sides fit.
         // Example: 1000×600 px into 4×3 in gives 250 and 200, so 250 dpi.
         Double dResolutionX = ImageSize.Width / DestinationSize.Width;
         Double dResolutionY = ImageSize.Height / DestinationSize.Height;
         return Convert.ToInt32( Math.Ceiling( Math.Max( dResolutionX, dResolutionY ) ) );
      }

   }
}
