using System.Collections.Generic;

namespace eldefen.MapWiz
{
	/// <summary>The members of MapWizData that MapWizData.cs uses and does not hold.</summary>
	public partial class MapWizData
	{
		private const string kUspsNode = "USPS";

		/// <summary>The job (order) number of the MapInfo the wizard was started with.</summary>
		public static string s_strJobNumber;

		/// <summary>Set once saved properties have been loaded or saved: every slot is then shown, also empty ones.</summary>
		public static bool AlwaysInAdvancedMode;

		/// <summary>The properties already geocoded to a street in this load (the second rental-mode pass copies from them).</summary>
		private List<PropAddrBase> plStreetFound;

		/// <summary>
		/// Gives a property of the second rental-mode pass the coordinates and confidence of the
		/// property of the same address already loaded; true when they were copied.
		/// </summary>
		private bool CopyGeoScrubValues(ref PropAddrBase oProperty)
		{
			foreach (PropAddrBase oLoaded in mlstProperties)
			{
				if (oLoaded != oProperty && oLoaded.HasValidGeoCodes &&
					string.Equals(oLoaded.Adprop, oProperty.Adprop, System.StringComparison.OrdinalIgnoreCase))
				{
					oProperty.SetLatLong(oLoaded.Latitude, oLoaded.Longitude);
					oProperty.Confidence = oLoaded.Confidence;
					if (plStreetFound == null)
						plStreetFound = new List<PropAddrBase>();
					plStreetFound.Add(oProperty);
					return true;
				}
			}
			return false;
		}
	}
}
