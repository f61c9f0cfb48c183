using System;

namespace eldefen.Common.Mapping
{
	/// <summary>
	/// A point on the map as latitude and longitude in degrees: a property's place, the map's
	/// centre and the points the annotate viewers turn into map pixels and back.
	/// </summary>
	public class GeoCoordinate
	{
		public GeoCoordinate()
		{
		}

		public GeoCoordinate(double dblLatitude, double dblLongitude)
		{
			Latitude = dblLatitude;
			Longitude = dblLongitude;
		}

		public double Latitude { get; set; }

		public double Longitude { get; set; }
	}
}
