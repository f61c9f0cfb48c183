using System;
using System.Data;
using System.Globalization;
using System.Xml;

namespace eldefen.MapWiz
{
	/// <summary>
	/// The half of PropAddrBase that MapWizData and the subject/comparable classes call and
	/// PropAddrBase.cs does not hold: the construction from values, the slot and map flags,
	/// the property's values as a one-row table (what MapWizData saves) and their load back.
	/// </summary>
	public partial class PropAddrBase
	{
		/// <summary>Attribute that names a saved property's kind (Subject, Comp, Rental).</summary>
		public const string kObjectSequenceAttribute = "ObjectSequence";

		public enum ObjectSequenceType { OTHER, ADPROP, COMP, RENT }

		/// <summary>The kinds of address a MapInfo "Type" names; they combine.</summary>
		[Flags]
		public enum AddressType { None = 0, Sales = 1, Rental = 2, Listing = 4 }

		public const AddressType kAddressTypeRental = AddressType.Rental;

		protected bool m_bManualInit;
		protected string m_sz_Address_2;
		protected string m_sz_County;
		protected string m_sz_Non_City;
		protected string m_sz_Neighborhood;
		protected DataText moDataText = new DataText();

		private bool mbDrawOnMap = true;
		private double mdblDirectionToSubject;

		/// <summary>The text and colour a property's data label shows.</summary>
		protected class DataText
		{
			public System.Drawing.Color Color;
			public string Text;
		}

		protected PropAddrBase()
		{
			mnPropertyCounter++;
			mnPropertyIndex = mnPropertyCounter;
			mgcCoordinate = new eldefen.Common.Mapping.GeoCoordinate();
		}

		private void Construct(PropAddrType nType, PropDispOptions oDisplayOptions)
		{
			Construct(nType, oDisplayOptions, 0, null, null, null, "", "", "", "", "", 0, 0, null, null, false, "");
		}

		private void Construct(PropAddrType nType, PropDispOptions oDisplayOptions, double dblCustomer,
			string szLabel, string szCaption, string szEditedCaption,
			string szAddress, string szCity, string szState, string szZip, string szUnit,
			double dblLatitude, double dblLongitude, string[] astrImages, string[] astrThumbnails,
			bool bIconIsBlack, string szIconName)
		{
			m_bManualInit = true;
			mnPropertyType = nType;
			moDisplayOptions = oDisplayOptions;
			mdblCustomer = dblCustomer;
			mszCaption = szCaption ?? szLabel;
			mszEditedCaption = szEditedCaption;
			mszAddress = szAddress;
			mszCity = szCity;
			mszState = szState;
			mszZip = szZip;
			mszUnit = szUnit;
			mgcCoordinate = new eldefen.Common.Mapping.GeoCoordinate(dblLatitude, dblLongitude);
			mnConfidence = GeocodingConfidence.Unknown;
			moPostalInfoItems = new System.Collections.Generic.List<PostalInfoItem>();
			m_bManualInit = false;
		}

		public int HashCode { get { return GetHashCode(); } }

		/// <summary>The street address as the report holds it.</summary>
		public string Address1
		{
			get { return mszAddress ?? ""; }
			set { mszAddress = value; }
		}

		/// <summary>The whole address on one line ("1200 Maple Ave., Springfield IL 62704"), empty when no street is known.</summary>
		public string Adprop
		{
			get
			{
				if (string.IsNullOrEmpty(mszAddress))
					return "";
				return (mszAddress + ", " + mszCity + " " + mszState + " " + mszZip).Trim();
			}
		}

		public bool DrawOnMap
		{
			get { return mbDrawOnMap; }
			set { mbDrawOnMap = value; }
		}

		public double DirectionToSubject
		{
			get { return mdblDirectionToSubject; }
			set
			{
				mdblDirectionToSubject = value;
				DirectionFromSubject = HasValidGeoCodes ? CompassPoint(value) : "";
			}
		}

		/// <summary>The bearing in degrees as one of the 8 compass points ("N", "NE", ...).</summary>
		internal static string CompassPoint(double dblDegrees)
		{
			string[] asPoints = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };
			int n = (int)Math.Round(((dblDegrees % 360) + 360) % 360 / 45.0) % 8;
			return asPoints[n];
		}

		public bool HasValidGeoCodes
		{
			get { return mgcCoordinate != null && (mgcCoordinate.Latitude != 0 || mgcCoordinate.Longitude != 0); }
		}

		public void SetLatLong(double dblLatitude, double dblLongitude)
		{
			if (mgcCoordinate == null)
				mgcCoordinate = new eldefen.Common.Mapping.GeoCoordinate();
			mgcCoordinate.Latitude = dblLatitude;
			mgcCoordinate.Longitude = dblLongitude;
			LatLongUpdated();
		}

		public ObjectSequenceType ObjectType
		{
			get
			{
				switch (mnPropertyType)
				{
					case PropAddrType.Subject: return ObjectSequenceType.ADPROP;
					case PropAddrType.Comparable: return ObjectSequenceType.COMP;
					case PropAddrType.Rental: return ObjectSequenceType.RENT;
					default: return ObjectSequenceType.OTHER;
				}
			}
		}

		/// <summary>The element name a saved property is written under.</summary>
		public string DataSetName
		{
			get
			{
				switch (mnPropertyType)
				{
					case PropAddrType.Subject: return "Subject";
					case PropAddrType.Comparable: return "Comp";
					case PropAddrType.Rental: return "Rental";
					default: return "Property";
				}
			}
		}

		/// <summary>
		/// The property's values as a one-row table, one column a value (the column caption is the
		/// saved element's name); the coordinates are decimal columns.
		/// </summary>
		public DataTable Properties
		{
			get
			{
				DataTable oTable = new DataTable(DataSetName);
				object[] aoRow = {
					mszCaption ?? "", mszAddress ?? "", mszUnit ?? "", mszCity ?? "", mszState ?? "", mszZip ?? "",
					(decimal)mgcCoordinate.Latitude, (decimal)mgcCoordinate.Longitude,
					mnConfidence.ToString(), mdblDistanceToSubject.ToString("0.00", CultureInfo.InvariantCulture),
					DirectionFromSubject ?? "", mbDrawOnMap.ToString(),
					mszScrubbedAddress ?? "", mszScrubbedCity ?? "", mszScrubbedState ?? "", mszScrubbedZip ?? "" };
				string[] asNames = { "Caption", "Address", "Unit", "City", "State", "Zip", "Latitude", "Longitude",
					"Confidence", "Distance", "Direction", "DrawOnMap",
					"ScrubbedAddress", "ScrubbedCity", "ScrubbedState", "ScrubbedZip" };
				for (int n = 0; n < asNames.Length; n++)
					oTable.Columns.Add(new DataColumn(asNames[n], aoRow[n].GetType()) { Caption = asNames[n] });
				oTable.Rows.Add(aoRow);
				return oTable;
			}
		}

		/// <summary>
		/// Reads back what MapWizData.Save wrote for this property (its value elements); distance and
		/// direction are measured again by the caller.
		/// </summary>
		public void LoadPropertyFromSaveXml(PropAddrBase oSubject, XmlNode nodeProperty)
		{
			m_bManualInit = true;
			Func<string, string> Value = (szName) =>
			{
				XmlNode oNode = nodeProperty.SelectSingleNode(szName);
				return oNode == null ? "" : oNode.InnerText;
			};
			XmlAttribute oKind = nodeProperty.Attributes[kObjectSequenceAttribute];
			if (oKind != null)
			{
				switch (PropAddrSubject.GetObjectSequenceType(oKind.Value))
				{
					case ObjectSequenceType.ADPROP: mnPropertyType = PropAddrType.Subject; break;
					case ObjectSequenceType.COMP: mnPropertyType = PropAddrType.Comparable; break;
					case ObjectSequenceType.RENT: mnPropertyType = PropAddrType.Rental; break;
				}
			}
			mszCaption = Value("Caption");
			mszAddress = Value("Address");
			mszUnit = Value("Unit");
			mszCity = Value("City");
			mszState = Value("State");
			mszZip = Value("Zip");
			mszScrubbedAddress = Value("ScrubbedAddress");
			mszScrubbedCity = Value("ScrubbedCity");
			mszScrubbedState = Value("ScrubbedState");
			mszScrubbedZip = Value("ScrubbedZip");
			GeocodingConfidence nConfidence;
			if (Enum.TryParse(Value("Confidence"), out nConfidence))
				mnConfidence = nConfidence;
			bool bDraw;
			if (bool.TryParse(Value("DrawOnMap"), out bDraw))
				mbDrawOnMap = bDraw;
			double dblLat, dblLon;
			double.TryParse(Value("Latitude"), NumberStyles.Float, CultureInfo.CurrentCulture, out dblLat);
			double.TryParse(Value("Longitude"), NumberStyles.Float, CultureInfo.CurrentCulture, out dblLon);
			mgcCoordinate = new eldefen.Common.Mapping.GeoCoordinate(dblLat, dblLon);
			m_bManualInit = false;
		}

		/// <summary>Geocodes the address through the IDC service when it has no coordinates yet.</summary>
		public bool GeocodeIfNeeded()
		{
			if (HasValidGeoCodes || string.IsNullOrEmpty(mszAddress))
				return HasValidGeoCodes;
			bool bScrub = moConfig.UseScrubbing;
			moConfig.UseScrubbing = true;
			try
			{
				Geocode();
			}
			finally
			{
				moConfig.UseScrubbing = bScrub;
			}
			return HasValidGeoCodes;
		}

		protected void AssertValid()
		{
			System.Diagnostics.Debug.Assert(moPostalInfoItems != null, "postal items not built");
		}
	}
}
