using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
	/// <summary>
	/// The sign dialog's signature and seal images: read from the appraiser citation of the user settings and
	/// coloured with the ink chosen.
	/// </summary>
	public partial class frmSign
	{
		/// <summary>The settings the dialog's messages and licence options are read from.</summary>
		private UserSettings Settings
		{
			get { return m_oUserSettings; }
		}

		/// <summary>
		/// Reads a signature (or, when the names are the citation's seal, the seal) from its file — else from its
		/// bytes (Base64) — draws its overlay image over it, colours its ink clr and shows it in its viewer: the
		/// signature in the combined view, the seal in the original view. bLive tells whether an image was found.
		/// </summary>
		private void GetSignImages( string strFilename, string strOverlay, string strBinary, out bool bLive, Color clr )
		{
			AppraiserCitation oCitation = m_oUserSettings.AppraiserCitation;
			bool bSeal = strFilename == oCitation.AppraiserSealFilename && strOverlay == oCitation.AppraiserSealOverlay
				&& strBinary == oCitation.AppraiserSealBinary && oCitation.AppraiserSealStatus == SignStatus.Live;

			Bitmap bmp = null;
			if ( !String.IsNullOrEmpty( strFilename ) && File.Exists( strFilename ) )
				using ( Image img = Image.FromFile( strFilename ) )
					bmp = new Bitmap( img );
			else if ( !String.IsNullOrEmpty( strBinary ) )
				using ( MemoryStream ms = new MemoryStream( Convert.FromBase64String( strBinary ) ) )
				using ( Image img = Image.FromStream( ms ) )
					bmp = new Bitmap( img );

			bLive = bmp != null;
			if ( !bLive )
				return;

			if ( !String.IsNullOrEmpty( strOverlay ) && File.Exists( strOverlay ) )
				using ( Image oOverlay = Image.FromFile( strOverlay ) )
				using ( Graphics g = Graphics.FromImage( bmp ) )
					g.DrawImage( oOverlay, 0, 0, bmp.Width, bmp.Height );

			// The ink (every pixel darker than paper) takes the colour; the paper becomes transparent.
			Bitmap oColored = new Bitmap( bmp.Width, bmp.Height, PixelFormat.Format32bppArgb );
			for ( int y = 0; y < bmp.Height; y++ )
				for ( int x = 0; x < bmp.Width; x++ )
				{
					Color px = bmp.GetPixel( x, y );
					oColored.SetPixel( x, y, px.A > 0 && px.GetBrightness() < 0.75f ? Color.FromArgb( px.A, clr ) : Color.Transparent );
				}
			bmp.Dispose();

			string strShown = Path.Combine( Path.GetTempPath(), "frmSign_" + ( bSeal ? "seal" : "signature" ) + "_" + Guid.NewGuid().ToString( "N" ) + ".png" );
			oColored.Save( strShown, ImageFormat.Png );
			if ( bSeal )
			{
				m_oSealImage = oColored;
				viewerOriginal.Open( strShown );
			}
			else
			{
				m_oSignatureImage = oColored;
				viewerCombined.Open( strShown );
			}
			File.Delete( strShown );
		}
	}

	/// <summary>Display helpers of the editor's forms.</summary>
	public static class Eldefen
	{
		/// <summary>
		/// On a display of 32 bits a pixel, the form's pictures are given as 32-bit (alpha) bitmaps, so their
		/// transparent parts show the form behind them.
		/// </summary>
		public static void SetImageFor32BitDisplay( Form oForm )
		{
			if ( Screen.PrimaryScreen == null || Screen.PrimaryScreen.BitsPerPixel < 32 )
				return;
			SetImageFor32BitDisplay( oForm.Controls );
		}

		private static void SetImageFor32BitDisplay( Control.ControlCollection oControls )
		{
			foreach ( Control c in oControls )
			{
				PictureBox pic = c as PictureBox;
				if ( pic != null && pic.Image != null && pic.Image.PixelFormat != PixelFormat.Format32bppArgb )
				{
					Bitmap bmp = new Bitmap( pic.Image.Width, pic.Image.Height, PixelFormat.Format32bppArgb );
					using ( Graphics g = Graphics.FromImage( bmp ) )
						g.DrawImage( pic.Image, 0, 0, bmp.Width, bmp.Height );
					pic.Image = bmp;
				}
				SetImageFor32BitDisplay( c.Controls );
			}
		}
	}
}
