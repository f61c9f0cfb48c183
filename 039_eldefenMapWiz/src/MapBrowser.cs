using System;
using System.Drawing;
using eldefen.Common.Mapping;

namespace eldefen.MapWiz
{
	/// <summary>
	/// The map the wizard shows under its annotate viewer: a map of a given centre, zoom level and size in
	/// pixels. Here only what the annotate viewers ask of it: its style and bird's-eye orientation, its
	/// zoom scale, and the coordinate under a pixel.
	/// </summary>
	public class MapBrowser
	{
		public enum MapStyles
		{
			Road,
			Aerial,
			BirdsEye
		}

		private const string kOrientationNorth = "North";

		private readonly GeoCoordinate mgcCenter;
		private readonly int mnZoomLevel;
		private readonly Size mszMap;

		public MapBrowser(GeoCoordinate gcCenter, int nZoomLevel, Size szMap)
		{
			mgcCenter = gcCenter;
			mnZoomLevel = nZoomLevel;
			mszMap = szMap;
		}

		public GeoCoordinate GetCenter()
		{
			return mgcCenter;
		}

		public int GetZoomLevel()
		{
			return mnZoomLevel;
		}

		/// <summary>The road and aerial maps are drawn north up.</summary>
		public string GetBirdsEyeOrientation()
		{
			return kOrientationNorth;
		}

		/// <summary>Pixels per degree at the zoom level: the world (360 degrees) is 256 pixels wide at zoom 0
		/// and doubles with each level.</summary>
		public double GetZoomLevelScalar()
		{
			return 256D * Math.Pow(2D, mnZoomLevel) / 360D;
		}

		/// <summary>The coordinate under a pixel of the map, the centre being the map's middle pixel (Web
		/// Mercator at the zoom level, as the wizard's map places its properties).</summary>
		public GeoCoordinate PixelXYToLatLong(int x, int y)
		{
			double dblScale = 256D * Math.Pow(2D, mnZoomLevel);
			PointF ptCentre = eldefen.Mapping.Legacy.MapProjection.ToPixel(mgcCenter.Latitude, mgcCenter.Longitude, mnZoomLevel);
			double dblX = ptCentre.X + x - mszMap.Width / 2D;
			double dblY = ptCentre.Y + y - mszMap.Height / 2D;
			double dblLatitude = Math.Atan(Math.Sinh(Math.PI * (1D - 2D * dblY / dblScale))) * 180D / Math.PI;
			return new GeoCoordinate(dblLatitude, dblX / dblScale * 360D - 180D);
		}
	}
}
