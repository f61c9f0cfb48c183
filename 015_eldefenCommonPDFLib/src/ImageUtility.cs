/*
 * Bitmap helpers for byte serialization, conversion to 1-bit black and white, and colour-keyed
 * transparency. The black-and-white conversion has two paths: the threshold modes read each source
 * pixel once and set one bit, while the error-diffusion modes draw a grayscale copy, spread a
 * weighted error onto neighbouring pixels of that copy in place, and then map the copy to bits.
 * Both paths write through SetIndexedPixel into locked 1bpp data, and the palette set at the end
 * makes bit 0 show white and bit 1 black.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace eldefen.Common.PDFLib
{
    #region ImageUtility Class

    public static class ImageUtility
    {
        #region SetIndexedPixel function

        /// <summary>
        /// Packs eight pixels per byte, leftmost pixel in the high bit: x = 10 lands in byte 10
        /// &gt;&gt; 3 = 1 of row y with mask 0x80 &gt;&gt; 2 = 0x20. True sets the bit (palette
        /// index 1), false clears it (index 0). bmd must be locked 1bpp data and x, y inside it, as
        /// the pointer write has no bounds check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static unsafe void SetIndexedPixel( int x, int y, BitmapData bmd, bool pixel )
        {
            byte*   p = (byte*)bmd.Scan0;
            int     index = y * bmd.Stride + ( x >> 3 );
            byte    mask = (byte)( 0x80 >> ( x & 0x7 ) );
    
            if ( pixel )
            {
                p[index] |= mask;
            }
            else
            {
                // XOR with 0xff inverts the mask, so only the target bit is cleared: mask 0x20
                // becomes 0xDF.
                p[index] &= (byte)( mask ^ 0xff );
            }
        }
        #endregion
        #region ConvertImageToByteArray function

        /// <summary>
        /// Encodes the image in formatOfImage and returns the bytes; the catch rethrows unchanged,
        /// so Save's exceptions reach the caller as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] ConvertImageToByteArray( Image imageToConvert, System.Drawing.Imaging.ImageFormat formatOfImage )
        {
            byte[] Ret;
            try
            {
                using ( MemoryStream ms = new MemoryStream() )
                {
                    imageToConvert.Save( ms, formatOfImage );
                    Ret = ms.ToArray();
                }
            }
            catch ( Exception ) { throw; }
            return Ret;
        }
        #endregion
        #region ConvertImageToBlackAndWhite function

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Bitmap ConvertImageToBlackAndWhite( Bitmap image )
        {
            // Defaults to FixedThreshold, which ignores the tolerance.
            return ConvertImageToBlackAndWhite( image, BWMode.FixedThreshold );
        }
        #endregion
        #region ConvertImageToBlackAndWhite with BW Mode function

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Bitmap ConvertImageToBlackAndWhite( Bitmap image, BWMode Mode )
        {
            // Defaults to a tolerance of 50 with no inversion.
            return ConvertImageToBlackAndWhite( image, Mode, 50, false );
        }
        #endregion
        #region ConvertImageToBlackAndWhite with Tolerance and Invert function

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Bitmap ConvertImageToBlackAndWhite( Bitmap a_Image, BWMode Mode, float tolerance, bool bInvert )
        {
            int[,]      matrix;
            float       fGrayScale;

            // The result has the source's size in 1bpp indexed format and belongs to the caller.
            Bitmap      bmp = new Bitmap(
                                        a_Image.Width,
                                        a_Image.Height,
                                        PixelFormat.Format1bppIndexed);

            // Locked write-only for the whole conversion and unlocked only after every bit is
            // written.
            BitmapData  bmd = bmp.LockBits(
                            new Rectangle(
                                                0,
                                                0,
                                                bmp.Width,
                                                bmp.Height ),
                            System.Drawing.Imaging.ImageLockMode.WriteOnly,
                            PixelFormat.Format1bppIndexed );

            // tolerance is a percentage of 255, scaled by 3 to the 0..765 channel sum; 50 gives
            // 382.5.
            float       fThreshold = tolerance / 100 * 255 * 3;

            int         x;
            int         y;
            // Working copy read and written by the diffusion modes; it is created and disposed on
            // every path.
            Bitmap      pTempImage = new Bitmap( a_Image.Width, a_Image.Height );
            Color       pixel;

            if ( Mode == BWMode.Atkinson || Mode == BWMode.Burkes ||
                Mode == BWMode.FloydSteinberg || Mode == BWMode.JarvisJudiceNinke
                || Mode == BWMode.Sierra || Mode == BWMode.StevensonArce || Mode == BWMode.Stucki )
            {
                // image is converted to gray scale
                // and then to B&W
                using ( Graphics g = Graphics.FromImage( pTempImage ) )
                {
                    // Each output channel gets 0.299 R + 0.587 G + 0.114 B, alpha passes through
                    // and the last row adds no offset: (200, 100, 50) becomes about 124 in all
                    // three channels.
                    ColorMatrix cm = new ColorMatrix( new float[][]{
                                    new float[] {0.299f, 0.299f, 0.299f, 0f, 0f},
                                    new float[] {0.587f, 0.587f, 0.587f, 0f, 0f},
                                    new float[] {0.114f, 0.114f, 0.114f, 0f, 0f},
                                    new float[] {     0f,      0f,      0f, 1f, 0f},
                                    new float[] {     0f,      0f,      0f, 0f, 0f} } );
                    ImageAttributes   ia = new System.Drawing.Imaging.ImageAttributes();
                    ia.SetColorMatrix( cm );
                    g.DrawImage( a_Image, new Rectangle( 0, 0, a_Image.Width, a_Image.Height ),
                        0, 0, a_Image.Width, a_Image.Height, GraphicsUnit.Pixel, ia );
                }

                switch ( Mode )
                {
                    case BWMode.Atkinson:
                        matrix = Error_Diffusion_Matrices.Atkinson;
                        break;
                    case BWMode.Burkes:
                        matrix = Error_Diffusion_Matrices.Burkes;
                        break;
                    case BWMode.FloydSteinberg:
                        matrix = Error_Diffusion_Matrices.FloydSteinberg;
                        break;
                    case BWMode.JarvisJudiceNinke:
                        matrix = Error_Diffusion_Matrices.JarvisJudiceNinke;
                        break;
                    case BWMode.Sierra:
                        matrix = Error_Diffusion_Matrices.Sierra;
                        break;
                    case BWMode.StevensonArce:
                        matrix = Error_Diffusion_Matrices.StevensonArce;
                        break;
                    case BWMode.Stucki:
                    default:
                        matrix = Error_Diffusion_Matrices.Stucki;
                        break;
                }

                // Same shape as the matrix; only error[0, 0] is read later, holding 0 or 255 for
                // the current pixel.
                Single[,]   error = new Single[matrix.GetLength( 0 ), matrix.GetLength( 1 )];

                // Starts at 1 and adds every positive weight, so a matrix whose weights sum to 16
                // divides by 17.
                float           divscale = 1.0f;

                for ( int i = 0; i < matrix.GetLength( 0 ); i++ )
                    for ( int j = 0; j < matrix.GetLength( 1 ); j++ )
                        if ( matrix[i, j] > 0 )
                        {
                            // all elements of matrix are added and
                            // and divscale is calculated (just like
                            // in screen mode but in image colors: white
                            // and black
                            divscale += (float)matrix[i, j];
                            error[i, j] = 0.0f;
                        }
                        else
                            error[i, j] = -1.0f;

                // Rows go top to bottom and pixels left to right; each pixel is read from
                // pTempImage, which earlier pixels may already have overwritten.
                for ( y = 0; y < pTempImage.Height; y++ )
                {
                    // For every positive weight at [i, j] the pixel at (x + i − 2, y + j) is
                    // replaced by the current pixel's channels plus error[0, 0] × weight /
                    // divscale, clamped to 0..255; x + i > 1 keeps that column at 0 or more.
                    // Example: weight 7, divscale 17 and a current R of 100 that reached the
                    // threshold gives 100 + 255 × 7 / 17 ≈ 205.
                    for ( x = 0; x < pTempImage.Width; x++ )
                    {
                        // extract the pixel value
                        // at the current position
                        pixel = pTempImage.GetPixel( x, y );
                        // convert the pixel
                        // to one bit (black or
                        // white)
                        fGrayScale = pixel.R + pixel.B + pixel.G;

                        // store the state of the pixel
                        if ( fGrayScale < fThreshold )
                            error[0, 0] = 0.0f;
                        else
                            error[0, 0] = 255.0f;
                        // spread the error
                        // to other pixels
                        for ( int i = 0; i < matrix.GetLength( 0 ); i++ )
                            for ( int j = 0; j < matrix.GetLength( 1 ); j++ )
                                if ( matrix[i, j] > (Single)0.0 &&
                                    x + i - 2 < pTempImage.Width && y + j < pTempImage.Height
                                    && x + i > 1 )
                                    pTempImage.SetPixel( x + i - 2, y + j,
                                        Color.FromArgb( (int)Math.Min( 255, Math.Max( 0,
                                            pixel.R + error[0, 0] * ( matrix[i, j] / divscale ) ) ),
                                            (int)Math.Min( 255, Math.Max( 0,
                                            pixel.G + error[0, 0] * ( matrix[i, j] / divscale ) ) ),
                                            (int)Math.Min( 255, Math.Max( 0,
                                            pixel.B + error[0, 0] * ( matrix[i, j] / divscale ) ) ) ) );
                    }
                }

                // Write the image into 1 bpp data
                for ( y = 0; y < pTempImage.Height; y++ )
                {
                    // Only a red value of exactly 255 counts as white; every other value is
                    // treated as black before bInvert flips the bit.
                    for ( x = 0; x < pTempImage.Width; x++ )
                    {
                        pixel = pTempImage.GetPixel( x, y );
                        if ( pixel.R == 255 )
                            SetIndexedPixel( x, y, bmd, bInvert );
                        else
                            SetIndexedPixel( x, y, bmd, !bInvert );
                    }
                }
            }
            else
            {
                for ( y = 0; y < bmd.Height; y++ )
                {
                    for ( x = 0; x < bmd.Width; x++ )
                    {
                        //
                        // extract the pixel value
                        // at the current position
                        //
                        pixel = a_Image.GetPixel( x, y );
                        //
                        // convert the pixel
                        // to one bit (black or
                        // white)
                        //
                        fGrayScale = pixel.R + pixel.B + pixel.G;

                        switch ( Mode )
                        {
                            case BWMode.Simplistic:
                                // Compares the channel sum with the tolerance threshold: at 50 the
                                // limit is 382.5, so (128, 127, 127) sums to 382 and turns black
                                // while (128, 128, 127) sums to 383 and turns white.
                                if ( fGrayScale >= fThreshold )
                                {
                                    SetIndexedPixel( x, y, bmd, bInvert );
                                }
                                else
                                {
                                    SetIndexedPixel( x, y, bmd, !bInvert );
                                }
                                break;
                            case BWMode.FixedThreshold:
                            default:
                                // FixedThreshold and any mode not listed use a fixed limit: (128,
                                // 128, 127) sums to 383 and is black, (128, 128, 128) sums to 384
                                // and is white.
                                if ( fGrayScale < 384 ) // 128 * 3 = 384
                                {
                                    SetIndexedPixel( x, y, bmd, !bInvert );
                                }
                                else
                                {
                                    SetIndexedPixel( x, y, bmd, bInvert );
                                }
                                break;
                        }
                    }
                }

            }

            pTempImage.Dispose();

            // All bits are written before unlocking; the palette is then set on the unlocked
            // bitmap.
            bmp.UnlockBits( bmd );

            //
            // since the image is an index 1 bpp image its
            // palette is also one bit so we must set it up
            //

            ColorPalette    imagePalette = bmp.Palette;
            // Palette hands back a copy, so the edited copy is assigned back below for the change
            // to take effect.
            Color[]         entries = imagePalette.Entries;
            int             imagePaletteSize = imagePalette.Entries.Length;
            for ( int i = 0; i < imagePaletteSize; i++ )
            {
                entries[i] = Color.Black;
            }
            // Entry 0 white and every other entry black, so with bInvert false a cleared bit shows
            // white and a set bit black.
            entries[0] = Color.White;
            bmp.Palette = imagePalette;

            return bmp;
        }
        #endregion

        #region MakeTransparentBitmap by specifying two colors for the range function
        #region MakeTransparentBitmap with Low and High Colors only
        /// <summary>
        /// Passes Color.White as BackColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Bitmap MakeTransparentBitmap
            ( Bitmap oBmp, Color TransparentLowColor, Color TransparentHighColor )
        {
            return MakeTransparentBitmap( oBmp, TransparentLowColor, TransparentHighColor, Color.White );
        }
        #endregion
        #region Variant that allows for back color function
        /// <summary>
        /// Returns a new 32bpp premultiplied-ARGB copy in which every pixel whose red, green and
        /// blue each lie between the low and high colours becomes fully transparent; the caller
        /// owns the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Bitmap MakeTransparentBitmap( Bitmap oBmp,
            Color TransparentLowColor, Color TransparentHighColor, Color BackColor )
        {
            //
            // note:  if converting from 32bpp images to 24bpp for ColorMatrix pass,
            // drawimage will fail with only pixel type error.
            //

            PixelFormat         iPixelFormat = PixelFormat.Format32bppPArgb;
            ImageAttributes     ia = new ImageAttributes();
            Rectangle           rSrc = new Rectangle( 0, 0, oBmp.Width, oBmp.Height );
            Bitmap              oTmpBmp = new Bitmap( rSrc.Width, rSrc.Height, iPixelFormat );

            using ( Graphics g = Graphics.FromImage( oTmpBmp ) )
            {
                //
                // create the new matrix and set the new alpha values
                //
                ColorMatrix m = new ColorMatrix();
                // Identity matrix, so colours pass through unchanged and only the colour key
                // alters pixels.
                m.Matrix00 = m.Matrix11 = m.Matrix22 = m.Matrix33 = m.Matrix44 = 1;
                m.Matrix33 = 1.0F;

                //
                // create the new image attributes to store the
                // 'transparent' color ranges.
                //
                ia.SetColorMatrix( m );

                //
                // set the color range, anything inside it in the
                // original file will be given a new alpha of 0.0 or transparent.
                // in this case its Color.White, which should be the background.
                //
                ia.SetColorKey( TransparentLowColor, TransparentHighColor );

                g.DrawImage( oBmp, new Rectangle( 0, 0, oTmpBmp.Width, oTmpBmp.Height ),
                    0, 0, oTmpBmp.Width, oTmpBmp.Height, GraphicsUnit.Pixel, ia );
            }

            return oTmpBmp;
        }
        #endregion
        #endregion
    }

    #endregion


}
