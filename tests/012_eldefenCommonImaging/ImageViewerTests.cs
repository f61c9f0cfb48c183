/*
 * Drives ImageViewer and ImageViewerForm through real WinForms controls, using a small
 * two-coloured PNG made in the constructor and deleted in Dispose. Mouse input is simulated by
 * calling the protected On* handlers of Control through reflection. The first test checks that the
 * viewer attaches to its owner hidden, shows itself after a press inside its rectangle, and on
 * release detaches and forwards the event to a target control. The second test checks that the
 * form fits a requested size to the image's aspect ratio and disposes itself on click. Pixel
 * samples from both halves show that the image is actually drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using eldefen.Common.Imaging;
using Xunit;

namespace eldefen.Tests
{
	public class ImageViewerTests : IDisposable
	{
		private readonly string m_strImage = Path.Combine( Path.GetTempPath(), "t012v_" + Guid.NewGuid().ToString( "N" ) + ".png" );

		public ImageViewerTests()
		{
			// 120×80, red left half and blue right half.
			using ( Bitmap bmp = new Bitmap( 120, 80 ) )
			{
				using ( Graphics g = Graphics.FromImage( bmp ) )
				{
					g.Clear( Color.Blue );
					g.FillRectangle( Brushes.Red, 0, 0, 60, 80 );
				}
				bmp.Save( m_strImage, ImageFormat.Png );
			}
		}

		public void Dispose()
		{
			File.Delete( m_strImage );
		}

		private static void Raise( Control ctl, string strMethod, EventArgs e )
		{
			// Finds the non-public overload whose single parameter is the runtime type of e, so a
			// MouseEventArgs selects OnMouseDown(MouseEventArgs). If no overload matches,
			// GetMethod returns null and the Invoke call throws.
			typeof( Control ).GetMethod( strMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null )
			                 .Invoke( ctl, new object[] { e } );
		}

		/// <summary>
		/// Thresholds are used instead of exact colours, so pixels blended by scaling still count.
		/// </summary>
		private static bool IsReddish( Color c ) { return c.R > 200 && c.B < 60; }
		private static bool IsBluish( Color c ) { return c.B > 200 && c.R < 60; }

		[Fact]
		public void Viewer_ShowsImageOnPressAndClosesOnRelease()
		{
			using ( Form frm = new Form() )
			{
				frm.ClientSize = new Size( 400, 300 );
				Panel pnlOwner = new Panel { Bounds = new Rectangle( 0, 0, 300, 300 ) };
				Button btnTarget = new Button { Bounds = new Rectangle( 310, 10, 80, 30 ) };
				frm.Controls.Add( pnlOwner );
				frm.Controls.Add( btnTarget );
				frm.Show();

				ImageViewer viewer = new ImageViewer();
				viewer.Initialize( new Rectangle( 20, 30, 50, 50 ), m_strImage );
				viewer.Show( pnlOwner, btnTarget );
				Assert.Same( pnlOwner, viewer.Parent );
				Assert.False( viewer.Visible );

				// The point (25, 35) lies inside the viewer rectangle, which spans 20 to 70 across
				// and 30 to 80 down.
				Raise( pnlOwner, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, 25, 35, 0 ) );
				// Messages are pumped until the viewer shows. The five-second cap makes a viewer
				// that never appears fail the assert instead of hanging the test.
				DateTime dtEnd = DateTime.Now.AddSeconds( 5 );
				while ( !viewer.Visible && DateTime.Now < dtEnd )
					Application.DoEvents();

				Assert.True( viewer.Visible );
				// The location stays at the corner given to Initialize, but the size becomes the
				// image's 120×80 rather than the 50×50 passed in.
				Assert.Equal( new Rectangle( 20, 30, 120, 80 ), viewer.Bounds );
				using ( Bitmap bmp = new Bitmap( viewer.Width, viewer.Height ) )
				{
					viewer.DrawToBitmap( bmp, new Rectangle( 0, 0, viewer.Width, viewer.Height ) );
					// x = 20 falls in the red left half (0 to 59) and x = 100 in the blue right
					// half.
					Assert.True( IsReddish( bmp.GetPixel( 20, 40 ) ) );
					Assert.True( IsBluish( bmp.GetPixel( 100, 40 ) ) );
				}

				bool bTargetUp = false;
				btnTarget.MouseUp += ( s, e ) => bTargetUp = true;
				// The release is raised on the owner. The viewer is expected to remove itself from
				// the owner and pass MouseUp on to the target button.
				Raise( pnlOwner, "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, 25, 35, 0 ) );
				Assert.Null( viewer.Parent );
				Assert.True( bTargetUp );
				viewer.Dispose();
			}
		}

		[Fact]
		public void ViewerForm_FitsIdealSizeToImageAndClosesOnClick()
		{
			ImageViewerForm frm = new ImageViewerForm();
			frm.ImagePath = m_strImage;
			// 120×80 is 3:2, so the 300×100 asked for becomes 150×100.
			frm.IdealSize = new Size( 300, 100 );
			// The setter adjusts the value at once, before the form is shown.
			Assert.Equal( new Size( 150, 100 ), frm.IdealSize );
			frm.Show();
			Application.DoEvents();
			Assert.Equal( new Size( 150, 100 ), frm.ClientSize );

			using ( Bitmap bmp = new Bitmap( frm.Width, frm.Height ) )
			{
				frm.DrawToBitmap( bmp, new Rectangle( 0, 0, frm.Width, frm.Height ) );
				// Sampling at one quarter and three quarters of the width hits the red and blue
				// halves of the scaled image.
				Assert.True( IsReddish( bmp.GetPixel( frm.Width / 4, frm.Height / 2 ) ) );
				Assert.True( IsBluish( bmp.GetPixel( frm.Width * 3 / 4, frm.Height / 2 ) ) );
			}

			// A click is expected to dispose the form, so no explicit Dispose follows.
			Raise( frm, "OnMouseClick", new MouseEventArgs( MouseButtons.Left, 1, 10, 10, 0 ) );
			Assert.True( frm.IsDisposed );
		}
	}
}
