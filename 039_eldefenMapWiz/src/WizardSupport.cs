using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using eldefen.MapWiz.Geocoding;

namespace eldefen.MapWiz
{
	/// <summary>One flood value of the subject (name, caption, value), and whether it goes into the report.</summary>
	public class FloodInfoItem
	{
		private bool mbInsert;

		public event EventHandler InsertValueChanged;

		public FloodInfoItem(string szName, string szDescription, string szData, PropAddrBase.GeocodingConfidence nConfidence, bool bInsert)
		{
			Name = szName;
			Description = szDescription;
			Data = szData;
			Confidence = nConfidence;
			mbInsert = bInsert;
		}

		public string Name { get; private set; }
		public string Description { get; private set; }
		public string Data { get; private set; }
		public PropAddrBase.GeocodingConfidence Confidence { get; private set; }

		/// <summary>True when the item holds a value.</summary>
		public bool IsValue { get { return !string.IsNullOrEmpty(Data); } }

		public bool Insert
		{
			get { return mbInsert; }
			set
			{
				if (mbInsert == value)
					return;
				mbInsert = value;
				if (InsertValueChanged != null)
					InsertValueChanged(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>What a wizard step is handed about the wizard's navigation (its step list).</summary>
	public class NavigationInfo
	{
		public NavigationInfo(WizardMain.WizardStep[] anSteps)
		{
			Steps = anSteps;
		}

		public WizardMain.WizardStep[] Steps { get; private set; }
	}

	/// <summary>
	/// Geocoding and flood data of the IDC service (Config.GetWebService_Idc, at the web locations URL): one
	/// address geocoded with its scrub, flood values by latitude and longitude.
	/// </summary>
	public class Geocoder
	{
		/// <summary>Match types up to this are a high-confidence match (street level).</summary>
		public const int kkszConfidenceHigh_Low = 3;
		/// <summary>Match types up to this are a medium-confidence match (ZIP or city).</summary>
		public const int kkszConfidenceMedium_Low = 9;
		private const int kSource = 510;

		private readonly Config moConfig;

		public Geocoder(Config oConfig)
		{
			moConfig = oConfig;
		}

		private static string Customer(Config oConfig)
		{
			return oConfig == null || oConfig.CustomerNumber == 0 ? "0" : oConfig.CustomerNumber.ToString();
		}

		/// <summary>The service's answer for the address; an unknown address comes back with match type 10 and no coordinates.</summary>
		public PropertyInfo Geocode(string szAddress, string szUnit, string szCity, string szState, string szZip)
		{
			using (IDCService oService = Config.GetWebService_Idc())
			{
				string szStreet = string.IsNullOrEmpty(szUnit) ? szAddress : szAddress + " " + szUnit;
				return oService.GeocodeFlood(Customer(moConfig), szStreet, szCity ?? "", szState ?? "", szZip ?? "", kSource);
			}
		}

		private static FloodInfoEx Flood(Config oConfig, double dblLongitude, double dblLatitude)
		{
			using (IDCService oService = Config.GetWebService_Idc())
			{
				try
				{
					return oService.GetFloodByLatLonEx(Customer(oConfig), dblLatitude, dblLongitude, kSource);
				}
				catch (System.Web.Services.Protocols.SoapException)
				{
					return null;   // no flood data for that place
				}
			}
		}

		/// <summary>
		/// The numeric flood values at the point (zone, panel date as yyyyMMdd, panel, census tract,
		/// special flood hazard area as 1 or 0; 0 where a value is not a number); null when the service
		/// has no flood data there.
		/// </summary>
		public static float[] GetFloodInfo(Config oConfig, double dblLongitude, double dblLatitude)
		{
			FloodInfoEx oFlood = Flood(oConfig, dblLongitude, dblLatitude);
			if (oFlood == null)
				return null;
			DateTime dt;
			string szDate = DateTime.TryParse(oFlood.FloodPanelDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt) ? dt.ToString("yyyyMMdd") : null;
			return new float[] { Number(oFlood.FloodZone), Number(szDate), Number(oFlood.FloodPanel), Number(oFlood.Census),
				(oFlood.FEMASpecialFloodHazardArea ?? "").StartsWith("Y", StringComparison.OrdinalIgnoreCase) ? 1 : 0 };
		}

		private static float Number(string sz)
		{
			float fl;
			return float.TryParse(sz, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fl) ? fl : 0;
		}

		/// <summary>Adds the flood values at the point to the items (zone, map date, panel, census tract, hazard area, MSA).</summary>
		public static void GetFloodInfoItems(Config oConfig, List<FloodInfoItem> oItems, double dblLongitude, double dblLatitude)
		{
			FloodInfoEx oFlood = Flood(oConfig, dblLongitude, dblLatitude);
			if (oFlood == null)
				return;
			string[,] asValues = {
				{ "zone", "FEMA Zone", oFlood.FloodZone }, { "mapdate", "Map Date", oFlood.FloodPanelDate },
				{ "femamapno", "FEMA Map No.", oFlood.FloodPanel }, { "CensusTract", "Census Tract", oFlood.Census },
				{ "FEMASpecialFloodHazardArea", "FEMA Special Flood Hazard Area", oFlood.FEMASpecialFloodHazardArea },
				{ "msanumber", "MSA No.", oFlood.MSA } };
			for (int n = 0; n < asValues.GetLength(0); n++)
				if (!string.IsNullOrEmpty(asValues[n, 2]))
					oItems.Add(new FloodInfoItem(asValues[n, 0], asValues[n, 1], asValues[n, 2], PropAddrBase.GeocodingConfidence.Verified, true));
		}

		/// <summary>The element at the slash path under the parent, made where missing.</summary>
		public static System.Xml.XmlNode GetXmlNode(System.Xml.XmlNode nodeParent, string szPath)
		{
			return GetXmlNode(nodeParent, szPath, XmlHelper.MergeStrategy.Overwrite, 0);
		}

		/// <summary>
		/// The element at the slash path under the parent. Overwrite takes the existing one (made where
		/// missing); Append adds a new last element.
		/// </summary>
		public static System.Xml.XmlNode GetXmlNode(System.Xml.XmlNode nodeParent, string szPath, XmlHelper.MergeStrategy nStrategy, int nIndex)
		{
			string[] asParts = szPath.Split('/');
			System.Xml.XmlNode oNode = nodeParent;
			for (int n = 0; n < asParts.Length; n++)
			{
				System.Xml.XmlNode oChild = oNode.SelectSingleNode(asParts[n]);
				if (oChild == null || (nStrategy == XmlHelper.MergeStrategy.Append && n == asParts.Length - 1))
					oChild = oNode.AppendChild(oNode.OwnerDocument.CreateElement(asParts[n]));
				oNode = oChild;
			}
			return oNode;
		}
	}

	public static class XmlHelper
	{
		public enum MergeStrategy { Overwrite, Append }
	}

	/// <summary>The wizard's messages to the user.</summary>
	public static class ErrorMessageManager
	{
		public enum ManagedErrorMessage { ClientFileSetupError }

		public static void Display(string szCaption, ManagedErrorMessage nMessage, string szDetail)
		{
			Show(szCaption, "The client files could not be set up." + Environment.NewLine + szDetail);
		}

		internal static void Show(string szCaption, string szText)
		{
			util.Log(szCaption + ": " + szText);
			MessageBox.Show(szText, szCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}

	/// <summary>The client data path of the MapInfo table and the one it must be checked against differ.</summary>
	public class MapWizClientDataPathException : Exception
	{
		public MapWizClientDataPathException(string szMessage) : base(szMessage)
		{
		}
	}

}

namespace eldefen.ExceptionHandling
{
	public static class ExceptionHandling
	{
		/// <summary>Whether a handled exception is shown to the user (MESSAGE) or only logged (NONE).</summary>
		public enum DisplayType { NONE, MESSAGE }

		/// <summary>Logs the exception with its extra information, and shows it when asked.</summary>
		public static void HandleExceptionStatic(Exception ex, DisplayType nDisplay, string szInfo)
		{
			string szText = string.IsNullOrEmpty(szInfo) ? "MapWiz" : "MapWiz (" + szInfo + ")";
			if (nDisplay == DisplayType.MESSAGE)
				eldefen.MapWiz.MAIN.ShowAndLogError(szText, ex);
			else
				eldefen.MapWiz.MAIN.Log(szText, ex);
		}
	}
}

namespace eldefen.Imaging.Legacy
{
	/// <summary>A point in degrees, as the distance and direction calculations take it.</summary>
	public struct TilePoint
	{
		public double Latitude;
		public double Longitude;

		public TilePoint(double dblLatitude, double dblLongitude)
		{
			Latitude = dblLatitude;
			Longitude = dblLongitude;
		}
	}

	public static class CalcFuncs
	{
		private const double kEarthRadiusMiles = 3958.8;

		/// <summary>Great-circle distance in miles.</summary>
		public static double CalcDistance(TilePoint tpFrom, TilePoint tpTo)
		{
			double dLat = Rad(tpTo.Latitude - tpFrom.Latitude), dLon = Rad(tpTo.Longitude - tpFrom.Longitude);
			double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
				Math.Cos(Rad(tpFrom.Latitude)) * Math.Cos(Rad(tpTo.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			return kEarthRadiusMiles * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
		}

		/// <summary>Initial bearing from the first point to the second, 0 to 360 degrees clockwise from north.</summary>
		public static double CalcDirection(TilePoint tpFrom, TilePoint tpTo)
		{
			double dLon = Rad(tpTo.Longitude - tpFrom.Longitude);
			double y = Math.Sin(dLon) * Math.Cos(Rad(tpTo.Latitude));
			double x = Math.Cos(Rad(tpFrom.Latitude)) * Math.Sin(Rad(tpTo.Latitude)) -
				Math.Sin(Rad(tpFrom.Latitude)) * Math.Cos(Rad(tpTo.Latitude)) * Math.Cos(dLon);
			return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
		}

		private static double Rad(double dbl) { return dbl * Math.PI / 180; }
	}
}

namespace eldefen.MapWiz
{
	public static class ExceptionHandling
	{
		/// <summary>Logs the exception and shows it to the user.</summary>
		public static void HandleException(Exception ex)
		{
			eldefen.ExceptionHandling.ExceptionHandling.HandleExceptionStatic(ex, eldefen.ExceptionHandling.ExceptionHandling.DisplayType.MESSAGE, null);
		}
	}

	/// <summary>
	/// The display settings document the property display options share (SettingsRoot/IQCommon.xml,
	/// made with the default values when missing).
	/// </summary>
	public static class IQServiceCommon
	{
		private static XmlDocument s_oDoc;

		private static string FilePath
		{
			get { return System.IO.Path.Combine(eldefen.Common.Library.CommonSettings.SettingsRoot, "IQCommon.xml"); }
		}

		public static XmlDocument GetXmlDocCommon()
		{
			if (s_oDoc == null)
			{
				s_oDoc = new XmlDocument();
				if (System.IO.File.Exists(FilePath))
					s_oDoc.Load(FilePath);
				else
					s_oDoc.LoadXml("<Config><BlocksPerMile><Value>0</Value></BlocksPerMile><MaxBlockMiles><Value>0</Value></MaxBlockMiles></Config>");
			}
			return s_oDoc;
		}

		public static void SaveXmlDocCommon()
		{
			GetXmlDocCommon().Save(FilePath);
		}
	}

	public static class ManageableAgentPublic
	{
		public static void LogError(Exception ex, string szWhere)
		{
			util.Log(szWhere + ": " + ex);
		}
	}
}

namespace eldefen.MapWiz.Geocoding
{
	/// <summary>The names PropAddrBase.cs reads the geocoding answer by.</summary>
	public partial class PropertyInfo
	{
		[XmlIgnore] public double Lat { get { return Latitude; } }
		[XmlIgnore] public double Long { get { return Longitude; } }
		/// <summary>The latitude of a manual (map) placement; the service gives none.</summary>
		[XmlIgnore] public double LatM { get { return 0; } }
		[XmlIgnore] public int Match { get { return MatchType; } }
		/// <summary>True when the answer's flood zone is a special flood hazard zone (A or V zones).</summary>
		[XmlIgnore] public bool IsWithinFloodZone
		{
			get { return !string.IsNullOrEmpty(FloodZone) && (FloodZone.StartsWith("A") || FloodZone.StartsWith("V")); }
		}
	}
}

namespace eldefen.MapWiz.Properties
{
	internal partial class Resources
	{
		/// <summary>The geocoding confidence marks: a red, amber or green disc.</summary>
		internal static Bitmap address_low { get { return Disc(Color.Firebrick); } }
		internal static Bitmap address_medium { get { return Disc(Color.Orange); } }
		internal static Bitmap address_high { get { return Disc(Color.ForestGreen); } }

		private static Bitmap Disc(Color clr)
		{
			Bitmap bmp = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bmp))
			using (Brush br = new SolidBrush(clr))
				g.FillEllipse(br, 1, 1, 14, 14);
			return bmp;
		}
	}
}

namespace eldefen.Mapping.Legacy
{
	/// <summary>Web Mercator: a point in degrees to world pixels at a zoom (256-pixel tiles).</summary>
	public static class MapProjection
	{
		public static System.Drawing.PointF ToPixel(double dblLat, double dblLon, int nZoom)
		{
			double dblScale = 256 * Math.Pow(2, nZoom);
			double dblSin = Math.Sin(dblLat * Math.PI / 180);
			return new System.Drawing.PointF((float)((dblLon + 180) / 360 * dblScale),
				(float)((0.5 - Math.Log((1 + dblSin) / (1 - dblSin)) / (4 * Math.PI)) * dblScale));
		}
	}
}

namespace eldefen.MapWiz.Controls
{
	/// <summary>The wizard's button (the message box's and splash screen's buttons).</summary>
	public class MapButton : Button
	{
	}
}

namespace eldefen.MapWiz.WinTotal
{
	/// <summary>The WinTOTAL web service proxy Config hands out; no operation of it is called.</summary>
	public class WinTOTALService : System.Web.Services.Protocols.SoapHttpClientProtocol
	{
	}
}

namespace eldefen.MapWiz.Floodmaps
{
	/// <summary>The flood maps web service proxy Config hands out; no operation of it is called.</summary>
	public class FloodMaps : System.Web.Services.Protocols.SoapHttpClientProtocol
	{
	}
}
