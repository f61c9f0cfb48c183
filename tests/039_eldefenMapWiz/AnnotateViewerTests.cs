/*
 * Checks the map wizard's annotate viewer on a plain 400 by 300 map of one colour. A callout
 * balloon is added to the balloons layer, moved by StraightenBalloons, hidden by add-move mode,
 * shown again with ShowAnnotationsWhenPanning, and deleted. Each check saves the image with its
 * annotations burned in, reloads it and samples pixels: yellow means the balloon was drawn there,
 * and the ground colour means it was not.
 */
using System;
using System.Drawing;
using System.IO;
using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;
using Atalasoft.Imaging;
using eldefen.Common.Mapping;
using eldefen.MapWiz;
using Xunit;

namespace eldefen.Tests
{
	/// <summary>
	/// The map wizard's annotate viewer: a balloon added to the map, moved by the viewer, and the map saved with it.
	/// </summary>
	public class MapWizAnnotateViewerTests : IDisposable
	{
		private static readonly Color s_clrGround = Color.FromArgb( 240, 238, 228 );
		/// <summary>
		/// Each test instance gets a unique file, which Dispose deletes.
		/// </summary>
		private readonly string m_strOut = Path.Combine( Path.GetTempPath(), "t039a_" + Guid.NewGuid().ToString( "N" ) + ".png" );
		private readonly Bitmap m_bmpMap = new Bitmap( 400, 300 );
		private readonly MapWizVEAnnotateViewer m_oViewer = new MapWizVEAnnotateViewer();

		public MapWizAnnotateViewerTests()
		{
			using ( Graphics g = Graphics.FromImage( m_bmpMap ) )
				g.Clear( s_clrGround );
			m_oViewer.Initialize( new MapBrowser( new GeoCoordinate( 39.78, -89.65 ), 14, m_bmpMap.Size ) );
			m_oViewer.Image = ( AtalaImage ) m_bmpMap;
		}

		public void Dispose()
		{
			m_oViewer.Dispose();
			m_bmpMap.Dispose();
			File.Delete( m_strOut );
		}

		private CalloutAnnotation AddBalloon()
		{
			CalloutAnnotation oCallout = new CalloutAnnotation( null ) { Caption = "Subject", BackColor = Color.Yellow };
			// The frame starts near the top-left and the tail points to the upper right, both far
			// from where the balloon is moved.
			oCallout.LocationF = new PointF( 20, 20 );
			oCallout.Target = new PointF( 350, 40 );
			m_oViewer.AddAnnotation( MapWizAnnotateViewer.LayerType.Balloons, oCallout );
			return oCallout;
		}

		private Bitmap SaveAndLoad()
		{
			// As the viewer's flat save does: the map with the viewer's annotations burned in.
			new AtalaImage( new Bitmap( m_oViewer.Image ), new AnnotationData( m_oViewer.Annotations ) ).Save( m_strOut );
			// Copying the image into a new Bitmap and disposing the loaded one releases the file
			// lock that Image.FromFile holds, so Dispose can delete the file.
			using ( Image img = Image.FromFile( m_strOut ) )
				return new Bitmap( img );
		}

		/// <summary>A point of the balloon's frame clear of its border and its text.</summary>
		private static PointF Inside( RectangleF rc )
		{
			// Three pixels right of and below the top-left of the bounds.
			return new PointF( rc.X + 3, rc.Y + 3 );
		}

		[Fact]
		public void BalloonAddedMovedAndSavedOntoTheMap()
		{
			CalloutAnnotation oCallout = AddBalloon();
			// Single also shows that the layer holds nothing else.
			Assert.Same( oCallout, Assert.Single( m_oViewer.LayerBalloons.Annotations ) );
			PointF ptStart = Inside( oCallout.Bounds );

			// The first balloon goes 150 pixels below the centre given.
			m_oViewer.StraightenBalloons( new PointF( 60, 80 ) );
			// X keeps the centre's 60, and Y is 80 + 150 = 230.
			Assert.Equal( new PointF( 60, 230 ), oCallout.LocationF );
			PointF ptEnd = Inside( oCallout.Bounds );

			using ( Bitmap bmp = SaveAndLoad() )
			{
				Assert.Equal( m_bmpMap.Size, bmp.Size );
				Assert.Equal( Color.Yellow.ToArgb(), bmp.GetPixel( ( int ) ptEnd.X, ( int ) ptEnd.Y ).ToArgb() );
				// The old spot and a point between the old frame and the old target must show
				// ground, so nothing is left behind.
				Assert.Equal( s_clrGround.ToArgb(), bmp.GetPixel( ( int ) ptStart.X, ( int ) ptStart.Y ).ToArgb() );
				Assert.Equal( s_clrGround.ToArgb(), bmp.GetPixel( 200, 20 ).ToArgb() );
			}
		}

		[Fact]
		public void AddMoveModeHidesTheBalloonsAndDeleteRemovesOne()
		{
			CalloutAnnotation oCallout = AddBalloon();
			PointF pt = Inside( oCallout.Bounds );

			m_oViewer.AddMoveMode = true;
			using ( Bitmap bmp = SaveAndLoad() )
				Assert.Equal( s_clrGround.ToArgb(), bmp.GetPixel( ( int ) pt.X, ( int ) pt.Y ).ToArgb() );

			// Add-move mode stays on here; the test expects this setting alone to bring the
			// balloon back.
			m_oViewer.ShowAnnotationsWhenPanning = true;
			using ( Bitmap bmp = SaveAndLoad() )
				Assert.Equal( Color.Yellow.ToArgb(), bmp.GetPixel( ( int ) pt.X, ( int ) pt.Y ).ToArgb() );

			m_oViewer.DeleteAnnotation( oCallout );
			Assert.Empty( m_oViewer.LayerBalloons.Annotations );
			using ( Bitmap bmp = SaveAndLoad() )
				Assert.Equal( s_clrGround.ToArgb(), bmp.GetPixel( ( int ) pt.X, ( int ) pt.Y ).ToArgb() );
		}
	}
}
