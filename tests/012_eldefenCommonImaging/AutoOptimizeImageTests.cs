/*
 * Exercises AutoOptimizeImage end to end on generated pictures written into a temporary folder
 * owned by this class instance. Each test builds a source image with MakeImage, calls AutoOptimize
 * with a destination path, and then reopens the result to check the JPEG signature, the pixel size
 * and that the file got smaller. The constructor creates the folder and Dispose deletes it
 * recursively. xUnit builds a new instance for every test, so outputs never collide between tests.
 * GetImageResolution is also checked on its own, as a pure calculation from a size to a
 * resolution.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using eldefen.Common.Imaging;
using Xunit;

namespace eldefen.Tests
{
	public class AutoOptimizeImageTests : IDisposable
	{
		private readonly string m_strDir = Path.Combine( Path.GetTempPath(), "t012_" + Guid.NewGuid().ToString( "N" ) );

		public AutoOptimizeImageTests()
		{
			Directory.CreateDirectory( m_strDir );
		}

		public void Dispose()
		{
			Directory.Delete( m_strDir, true );
		}

		// A photo-like picture: gradients and circles, so JPEG has something to compress.
		private string MakeImage( string strName, int nWidth, int nHeight, float fDpi, ImageFormat fmt )
		{
			string strPath = Path.Combine( m_strDir, strName );
			using ( Bitmap bmp = new Bitmap( nWidth, nHeight ) )
			{
				// The resolution stored in the file is what turns pixels into inches, so the
				// expected output sizes in the tests depend on this value.
				bmp.SetResolution( fDpi, fDpi );
				using ( Graphics g = Graphics.FromImage( bmp ) )
				using ( LinearGradientBrush br = new LinearGradientBrush( new Rectangle( 0, 0, nWidth, nHeight ), Color.SteelBlue, Color.Orange, 30f ) )
				{
					g.FillRectangle( br, 0, 0, nWidth, nHeight );
					// Forty ellipses step across the picture. Each step shifts the pen colour by
					// 6, so red runs from 0 to 234 and green from 255 down to 21, which gives the
					// encoder edges as well as gradients.
					for ( int i = 0; i < 40; i++ )
						g.DrawEllipse( new Pen( Color.FromArgb( i * 6, 255 - i * 6, 100 ), 3 ), i * nWidth / 50, i * nHeight / 60, nWidth / 4, nHeight / 4 );
				}
				if ( fmt == ImageFormat.Jpeg )
				{
					// First throws if no JPEG encoder is installed. Quality 100 keeps the source
					// at maximum quality, so a re-encoded output has room to come out smaller.
					ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First( c => c.FormatID == ImageFormat.Jpeg.Guid );
					EncoderParameters parms = new EncoderParameters( 1 );
					parms.Param[0] = new EncoderParameter( Encoder.Quality, 100L );
					bmp.Save( strPath, codec, parms );
				}
				else
					bmp.Save( strPath, fmt );
			}
			return strPath;
		}

		private static void AssertJpeg( string strPath )
		{
			// Only the first three bytes are compared: the start-of-image marker and the prefix of
			// the next marker. A file shorter than three bytes fails the comparison.
			byte[] abHead = File.ReadAllBytes( strPath ).Take( 3 ).ToArray();
			Assert.Equal( new byte[] { 0xFF, 0xD8, 0xFF }, abHead );
		}

		[Fact]
		public void LargePng_IsScaledToSmallPresetAndSavedAsSmallerJpeg()
		{
			// 13824 px at 96 dpi is 144 in, against the Small preset's 72 in that is a scale of 0.5.
			string strSrc = MakeImage( "large.png", 13824, 216, 96f, ImageFormat.Png );
			string strDst = Path.Combine( m_strDir, "large_opt.jpg" );

			// This overload takes no preset, so the default applies. The height is halved by the
			// same factor, 216 × 0.5 = 108, which keeps the aspect ratio.
			Assert.True( new AutoOptimizeImage().AutoOptimize( strSrc, strDst ) );

			AssertJpeg( strDst );
			// A successful run must leave no destination-plus-.tmp file behind.
			Assert.False( File.Exists( strDst + ".tmp" ) );
			Assert.True( new FileInfo( strDst ).Length < new FileInfo( strSrc ).Length );
			using ( Image img = Image.FromFile( strDst ) )
				Assert.Equal( new Size( 6912, 108 ), img.Size );
		}

		[Fact]
		public void Jpeg_WithinPreset_IsOnlyRecompressed()
		{
			// 800 px at 96 dpi is 8.3 in, well inside the Large preset, so only the quality drops.
			string strSrc = MakeImage( "photo.jpg", 800, 600, 96f, ImageFormat.Jpeg );
			string strDst = Path.Combine( m_strDir, "photo_opt.jpg" );
			AutoOptimizeImage opt = new AutoOptimizeImage();
			opt.AutoOptimizeImageSize = AutoOptimizeImage.AutoOptimizeSize.Large;
			opt.AutoOptimizeImageDetail = AutoOptimizeImage.AutoOptimizeDetail.Medium;

			Assert.True( opt.AutoOptimize( strSrc, strDst ) );

			AssertJpeg( strDst );
			// The quality property is read after the call, so Medium detail is expected to leave
			// it at 50.
			Assert.Equal( 50, opt.AutoOptimizeJpegQuality );
			Assert.True( new FileInfo( strDst ).Length < new FileInfo( strSrc ).Length );
			using ( Image img = Image.FromFile( strDst ) )
				Assert.Equal( new Size( 800, 600 ), img.Size );
		}

		[Fact]
		public void TallImage_IsMeasuredByHeightAndKeepsAspect()
		{
			// 300×600 px at 96 dpi is 6.25 in high; against 3.125 in high the render scale is 0.5.
			string strSrc = MakeImage( "tall.png", 300, 600, 96f, ImageFormat.Png );
			string strDst = Path.Combine( m_strDir, "tall_opt.jpg" );

			// Width is not the limit here: 300 px at 96 dpi is exactly 3.125 in, yet the result is
			// still halved, so the taller side decides the scale for both sides.
			Assert.True( new AutoOptimizeImage().AutoOptimize( strSrc, strDst, 5, 3.125, true ) );

			using ( Image img = Image.FromFile( strDst ) )
				Assert.Equal( new Size( 150, 300 ), img.Size );
		}

		[Fact]
		public void MissingSource_Throws()
		{
			string strDst = Path.Combine( m_strDir, "none.jpg" );
			// Any exception type is accepted. The next check requires that a failed run creates no
			// destination file.
			Assert.ThrowsAny<Exception>( () => new AutoOptimizeImage().AutoOptimize( Path.Combine( m_strDir, "missing.png" ), strDst ) );
			Assert.False( File.Exists( strDst ) );
		}

		[Fact]
		public void GetImageResolution_FitsBothSidesOrGivesZero()
		{
			// 1000 px across 4 in needs 250 dpi and 600 px across 3 in needs 200 dpi, so 250 is
			// the resolution at which both sides fit.
			Assert.Equal( 250, AutoOptimizeImage.GetImageResolution( new Size( 1000, 600 ), new SizeF( 4, 3 ) ) );
			// A zero target dimension yields 0 instead of a division result.
			Assert.Equal( 0, AutoOptimizeImage.GetImageResolution( new Size( 1000, 600 ), new SizeF( 0, 3 ) ) );
		}
	}
}
