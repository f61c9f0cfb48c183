/*
 * Keeps the subject property's address, geocode and FEMA flood details. It loads them from an INI
 * file and XML, and writes them back to INI and XML. Flood details are held as FloodInfoItem
 * entries in moFloodInfoItems, which are filled from cached INI values by FloodDataRetrieve or,
 * when those are not marked valid, from the geocoder by FloodDataBuild. The item names given on
 * load are the keys that the XML and INI save switches match on. Items are subscribed when added
 * and unsubscribed when cleared, so an edited item raises FloodInfoChanged. Any latitude/longitude
 * change drops the postal and flood items and the cached flood file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using eldefen.Common;
using eldefen.Common.Mapping;
using eldefen.MapWiz.Geocoding;

namespace eldefen.MapWiz
{
	public partial class PropAddrSubject : PropAddrBase
	{
		private const string kFloodItem_CensusTract = "SUBCENTRACT";
		private const string kFloodItem_CensusTractCaption = "Census Tract";
		private const string kFloodItem_FemaZone = "SITFEMAZONE";
		private const string kFloodItem_FemaZoneCaption = "FEMA Zone";
		private const string kFloodItem_MapDate = "SITFEMAMAPDATE";
		private const string kFloodItem_MapDateCaption = "Map Date";
		private const string kFloodItem_FemaMapNumber = "SITFEMAMAPNO";
		private const string kFloodItem_FemaMapNumberCaption = "FEMA Map No.";
		private const string kFloodItem_FemaSpecialFloodHazardArea = "SITFLDHAZ_YES";
		private const string kFloodItem_FemaSpecialFloodHazardAreaCaption = "FEMA Special Flood Hazard Area";
		private const string kFloodItem_MsaNumber = "SUBMAPREF";
		private const string kFloodItem_MsaNumberCaption = "MSA No.";

		/// <summary>
		/// Set from the INI in Load and FloodDataRetrieve, from the geocoded zone in
		/// FloodDataBuild, and from scrubbing in UpdateScrubbing; SaveIni writes it as "0" or "1".
		/// </summary>
		private bool mbInFloodZone;
		/// <summary>
		/// Shared by every flood load and save path; AddFloodInfoItem and ClearFloodItems keep each
		/// item's InsertValueChanged subscription paired with its membership here.
		/// </summary>
		private List<FloodInfoItem> moFloodInfoItems;

		/// <summary>
		/// Raised with the edited FloodInfoItem as sender whenever an item in moFloodInfoItems
		/// fires InsertValueChanged.
		/// </summary>
		public event System.EventHandler FloodInfoChanged;

		public PropAddrSubject(Config oConfig, PropDispOptions dispoptions)
			: base(oConfig, PropAddrType.Subject, dispoptions)
		{
			moFloodInfoItems = new List<FloodInfoItem>();
		}

		public PropAddrSubject(Config oConfig, XmlNode node, PropDispOptions dispoptions)
			: base(oConfig, PropAddrType.Subject, dispoptions)
		{
			moFloodInfoItems = new List<FloodInfoItem>();

			SetLatLong(
				Convert.ToDouble(node.Attributes.GetNamedItem("X").Value),
				Convert.ToDouble(node.Attributes.GetNamedItem("Y").Value));
		}

		/// <summary>
		/// Always reports Low, and the setter discards the assigned value, so the confidence cannot
		/// be changed through this property.
		/// </summary>
		public override GeocodingConfidence Confidence
		{
			get { return GeocodingConfidence.Low; }
			set { }
		}

		/// <summary>
		/// Returns the live list rather than a copy, so a caller's changes bypass the event
		/// subscription that AddFloodInfoItem sets up.
		/// </summary>
		public List<FloodInfoItem> FloodItems { get { return moFloodInfoItems; } }

		public void GetFloodInfo(Config oConfig)
		{
			FloodData foFloodData = new FloodData();
			// The cached INI values are tried first; the geocoder is queried only when retrieval
			// reports the flood data as not valid.
			if (FloodDataRetrieve(oConfig, ref foFloodData) == false)
				FloodDataBuild(oConfig, foFloodData);
		}

		public bool InFloodZone { get { return mbInFloodZone; } }

		/// <summary>
		/// True only when the list holds exactly 7 items and all six flood strings are non-empty; a
		/// missing item or an empty field makes it false.
		/// </summary>
		public bool IsFloodDataValid
		{
			get
			{
				return
					moFloodInfoItems.Count == 7 &&
						!string.IsNullOrEmpty(FloodZone) &&
						!string.IsNullOrEmpty(FloodPanelDate) &&
						!string.IsNullOrEmpty(FloodPanel) && 
						!string.IsNullOrEmpty(FEMA_SpecialFloodHazardArea) &&
						!string.IsNullOrEmpty(CensusTract) &&
						!string.IsNullOrEmpty(MsaNum);
			}
		}

		public void Load(string strIniPath)
		{
			Initialize();

			StringBuilder sb = new StringBuilder(64);

			//Status.
			bValid = JRO.ReadBool(process.Name, "SubjectProp.Valid", false, strIniPath) == 1;

			// Address fields
			gcAddressUsed = JRO.ReadString(process.Name, "SubjectProp.AddressUsed", "Not Found", strIniPath);

			// Read into a 64-character buffer, so the address input is cut to at most 63
			// characters by GetPrivateProfileString.
			GetPrivateProfileString(process.Name, "SubjectProp.AddressInput", string.Empty,
				sb, (uint)sb.Capacity, strIniPath);

			gcAddressInput = sb.ToString();
			double Lat = Convert.ToDouble(JRO.ReadString(process.Name, "SubjectProp.Latitude", "0.00", strIniPath));
			double Long = Convert.ToDouble(JRO.ReadString(process.Name, "SubjectProp.Longitude", "0.00", strIniPath));
			SetLatLong(Lat, Long);
			gnBlockRadius = Convert.ToInt32(JRO.ReadString(process.Name, "SubjectProp.BlockRadius", "500", strIniPath));
			gdNeighborhoodSize = Convert.ToDouble(JRO.ReadString(process.Name, "SubjectProp.NeighborhoodSize", "1.0", strIniPath));
			double dLatitude = Convert.ToDouble(JRO.ReadString(process.Name, "SubjectProp.Latitude", "0.00", strIniPath));
			double dLongitude = Convert.ToDouble(JRO.ReadString(process.Name, "SubjectProp.Longitude", "0.00", strIniPath));
			// The stored integer is cast straight to the enum; the default "3" is used when the
			// key is absent.
			gnConfidence = (GeocodingConfidence)Convert.ToInt32(JRO.ReadString(process.Name, "SubjectProp.Confidence", "3", strIniPath));

			this.SetLatLong(dLatitude, dLongitude);
			gbFHA_Data_Valid = ((JRO.ReadBool(process.Name, "SubjectProp.FEMA_DataValid", false, strIniPath) != 0));
			mbInFloodZone = ((JRO.ReadBool(process.Name, "SubjectProp.FEMA_InFloodZone", false, strIniPath) != 0));

			// Flood items come from the thumbnail XML after the flags above are set. They are
			// appended to the existing items, not substituted for them.
			LoadXML_FloodItems(GetThumbnailXMLNode(strIniPath));
		}

		/// <summary>
		/// Returns false without touching the list when nodeParent has no Flood child; otherwise it
		/// appends one item per path found and returns true, even when no path matched.
		/// </summary>
		public bool LoadXML_FloodItems(XmlNode nodeParent)
		{
			XmlNode oNodeFlood = nodeParent.SelectSingleNode("Flood");
			if (oNodeFlood == null)
				return false;

			string[] asNodes = new string[] { 
					"fema/census-tract/tract-number", // Census Tract #
					"fema/flood/zone", // FEMA Flood Zone
					"fema/flood/map/date", // Map Panel Date
					"fema/flood/map/panel-number", // Map Panel No.
					"fema/special-flood-hazard-area/participation-status", // Special Flood Hazard Area
					"fema/flood/msa-number" }; // MSA No.

			// Matched to asNodes by index, so both arrays must keep the same order and length.
			string[] asDescriptions = new string[] { "Census Tract", "FEMA Zone", "Map Date", "FEMA Map No.", "FEMA Special Flood Hazard Area", "MSA No." };
			string szData;

			for (int n = 0; n < asNodes.Length; n++)
			{
				XmlNode oNode = oNodeFlood.SelectSingleNode(asNodes[n]);
				if (oNode != null)
				{
					szData = oNode.InnerText;

					// Values longer than 20 characters are cut to their first 20 characters plus
					// "...", so a 25-character text becomes 23 characters.
					if (szData.Length > 20)
						szData = szData.Substring(0, 20) + "...";

					// The item name is the parent element name followed by the node name, so
					// "fema/flood/zone" gives "floodzone". The hazard-area path gives
					// "special-flood-hazard-areaparticipation-status" and is skipped by the
					// continue below.
					string szName = oNode.ParentNode.Name + oNode.Name;

					// Mapping the flood item names to something that will work in the flood info dialog
					if (szName == "floodmap")
						szName = "mapdate";
					else if (szName == "floodpanel-number")
						szName = "femamapno";
					else if (szName == "special-flood-hazard-areaparticipation-status")
						continue;
					// Every item added here is marked Verified; the insert flag is true only for
					// an empty name.
					AddFloodInfoItem(
						GeocodingConfidence.Verified,
						szName == null || szName.Length == 0,
						szName,						
						asDescriptions[n],
						szData);
				}
			}

			return true;
		}

		/// <summary>
		/// Appends one formatted line per USPS postal-item to PostalItemList without clearing it.
		/// Returns false when there is no USPS node or no postal-item under it.
		/// </summary>
		public bool LoadXml_PostalItems(XmlNode nodeParent)
		{
			XmlNode oNodeUsps = nodeParent.SelectSingleNode("USPS");
			if (oNodeUsps == null)
				return false;

			XmlNodeList oNodeList = oNodeUsps.SelectNodes("postal-items/postal-item");
			if (oNodeList.Count == 0)
				return false;

			XmlNode oNode;

			foreach( XmlNode oNodeItem in oNodeList)
			{
				string szAddress = string.Empty;
				string szCity = string.Empty;
				string szState = string.Empty;
				string szZip = string.Empty;

				oNode = oNodeItem.SelectSingleNode("address/primary-number");
				if( oNode != null)
					szAddress += oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/pre-direction");
				if (oNode != null)
					szAddress += szAddress.Length == 0 ? oNode.InnerText : " " + oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/street-name");
				if (oNode != null)
					szAddress += szAddress.Length == 0 ? oNode.InnerText : " " + oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/street-suffix");
				if (oNode != null)
					szAddress += szAddress.Length == 0 ? oNode.InnerText : " " + oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/post-direction");
				if (oNode != null)
					szAddress += szAddress.Length == 0 ? oNode.InnerText : " " + oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/unit-prefix");
				if (oNode != null)
					szAddress += szAddress.Length == 0 ? oNode.InnerText : " " + oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/unit-number");
				if (oNode != null)
					szAddress += szAddress.Length == 0 ? oNode.InnerText : " " + oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/city");
				if (oNode != null)
					szCity = oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/state");
				if (oNode != null)
					szState = oNode.InnerText;

				oNode = oNodeItem.SelectSingleNode("address/zip-code");
				if (oNode != null)
					szZip = oNode.InnerText;

				// For example, "12 N Main St", "Springfield", "IL" and "62701" give "12 N Main St
				// Springfield, IL 62701"; missing city, state or zip leave empty slots around the
				// comma.
				PostalItemList.Add(String.Format("{0} {1}, {2} {3}", szAddress, szCity, szState, szZip));
			}

			return true;
		}


		/// <summary>
		/// Writes the flags as "0"/"1" via Convert.ToInt32, together with the flood strings, under
		/// process.Name; always returns true.
		/// </summary>
		public override bool SaveIni(string strIniPath)
		{
			// FHA
			JRO.WriteString(process.Name, "SubjectProp.FEMA_DataValid", Convert.ToString(Convert.ToInt32(gbFHA_Data_Valid)), strIniPath);
			JRO.WriteString(process.Name, "SubjectProp.FEMA_FloodZone", FloodZone, strIniPath);
			JRO.WriteString(process.Name, "SubjectProp.FEMA_InFloodZone", Convert.ToString(Convert.ToInt32(mbInFloodZone)), strIniPath);
			JRO.WriteString(process.Name, "SubjectProp.FEMA_PanelDate", FloodPanelDate, strIniPath);
			JRO.WriteString(process.Name, "SubjectProp.FEMA_Panel", FloodPanel, strIniPath);
			JRO.WriteString(process.Name, "SubjectProp.FEMA_CensusTract", CensusTract, strIniPath);
			JRO.WriteString(process.Name, "SubjectProp.FEMA_SpecialFloodHazardArea", FEMA_SpecialFloodHazardArea, strIniPath);
			JRO.WriteString(process.Name, "SubjectProp.MSA_Number", MsaNum, strIniPath);

			return true;
		}

		/// <summary>
		/// Each item is written through SaveXml_FloodItem, which skips items without a value or
		/// with an unknown name.
		/// </summary>
		public void SaveXml_FloodItems(XmlNode nodeParent)
		{
			XmlNode oNode = null;
			foreach(FloodInfoItem oFloodItem in moFloodInfoItems)
				SaveXml_FloodItem(oFloodItem, nodeParent, oNode == null ? 0 : oNode.ChildNodes.Count);
		}

		/// <summary>
		/// Items are passed in list order, with their position as the index.
		/// </summary>
		public void Save_FloodItems_Armstrong()
		{
			for (int n = 0; n < moFloodInfoItems.Count; n++)
				Save_FloodItem_Armstrong(moFloodInfoItems[n], n);
		}

		public override void SaveXml_PostalItems(XmlNode nodeParent)
		{
			XmlNode oNodeUsps = nodeParent.SelectSingleNode("USPS");
			if (oNodeUsps == null)
				oNodeUsps = nodeParent.AppendChild(nodeParent.OwnerDocument.CreateNode(XmlNodeType.Element, "USPS", null));

			// Only primary postal items are written; the USPS node is created first if it is
			// absent, so it exists even when no item is primary.
			foreach (PostalInfoItem oPostalItem in PostalItems)
			{
				if (oPostalItem.m_Primary)
					SaveXml_PostalItem(oPostalItem, oNodeUsps);
			}
		}

		public override void Save_PostalItems_Armstrong(bool bMarkAsManuallyScrubbed)
		{
			foreach (PostalInfoItem oPostalItem in PostalItems)
			{
				if (oPostalItem.m_Primary)
					Save_PostalItem_Armstrong(oPostalItem);
			}
		}

		/// <summary>
		/// The base scrubbing runs first, then the flood-zone flag is taken from the scrubbed
		/// property info.
		/// </summary>
		public override void UpdateScrubbing(PropertyInfo oPropertyInfo)
		{
			base.UpdateScrubbing(oPropertyInfo);

			mbInFloodZone = oPropertyInfo.IsWithinFloodZone;
		}
		#region Overrides

		/// <summary>
		/// Called whenever the coordinates change. Postal and flood items are dropped because they
		/// describe the old location.
		/// </summary>
		protected override void LatLongUpdated()
		{
			// Clear out the post data whenever the Lat/Long is updated
			PostalItemList.Clear();
			ClearFloodItems();

			// Clear out the cached flood data as well (*** MUST BE CURRENT LAT/LONG ***)
			ArrayList oLines = new ArrayList();
			if (process.ClearValue(process.Name, "SubjectProp.FEMA_DataValid", oLines) == true)
			{
				string szCachePath = gcFemaRequestsPath;
				// The cache name is built from longitude then latitude, e.g. -87.5 and 41.8 give
				// "FindFlood_-87.5,41.8.xml"; it is appended with no separator, so
				// gcFemaRequestsPath must end with one.
				string szFileName = "FindFlood_" + this.Longitude.ToString() + "," + this.Latitude.ToString() + ".xml";
				szCachePath += szFileName;

				if (System.IO.File.Exists(szCachePath))
					System.IO.File.Delete(szCachePath);
			}
		}

		#region Events

		private void oFloodInfoItem_InsertValueChanged(object sender, EventArgs e)
		{
			// The handler is copied to a local before the null check, so an unsubscribe between
			// the check and the call cannot leave a null delegate to invoke.
			EventHandler oEventHandler = FloodInfoChanged;
			if (oEventHandler != null)
				oEventHandler(sender, e);
		}

		#endregion
		#endregion

		#region Private methods

		/// <summary>
		/// Adds to this object's own flood list; see the overload below.
		/// </summary>
		private void AddFloodInfoItem(
			GeocodingConfidence nConfidence,
			bool bInsert,
			string szName,
			string szDescription,
			string szData)
		{
			AddFloodInfoItem(moFloodInfoItems, nConfidence, bInsert, szName, szDescription, szData);
		}

		private void AddFloodInfoItem(
			List<FloodInfoItem> oFloodInfoItems,
			GeocodingConfidence nConfidence,
			bool bInsert,
			string szName,
			string szDescription,
			string szData)
		{
			FloodInfoItem oFloodInfoItem = new FloodInfoItem(szName, szDescription, szData, nConfidence, bInsert);
			// Subscribing here is what lets an edit to any item surface as FloodInfoChanged;
			// ClearFloodItems undoes it.
			oFloodInfoItem.InsertValueChanged += new EventHandler(oFloodInfoItem_InsertValueChanged);
			oFloodInfoItems.Add(oFloodInfoItem);
		}

		private void ClearFloodItems()
		{
			ClearFloodItems(moFloodInfoItems);
		}

		private void ClearFloodItems(List<FloodInfoItem> oFloodInfoItems)
		{
			// Handlers are detached before the list is cleared, so removed items stop raising
			// FloodInfoChanged and no longer reference this object.
			foreach (FloodInfoItem oItem in oFloodInfoItems)
				oItem.InsertValueChanged -= oFloodInfoItem_InsertValueChanged;

			oFloodInfoItems.Clear();
		}

		/// <summary>
		/// Fills only the fields of oFloodData that are still null, from the geocoder array: index
		/// 0 is zone, 1 panel date, 2 panel and 4 hazard area. Index 3 is not read here. The flood
		/// items got decide the in-flood-zone flag (A and V zones). Returns false and changes nothing
		/// when the geocoder returns null.
		/// </summary>
		private bool FloodDataBuild(Config oConfig, FloodData oFloodData)
		{
			float[] aflFloodInfo = Geocoder.GetFloodInfo(oConfig, gdB64Longitude, gdB64Latitude);
			if (aflFloodInfo == null)
				return false;

			// A zone that is already known is still passed through AddFlood_AlphaCheck; a geocoder
			// zone of 0 counts as absent and leaves the field null.
			if (oFloodData.FloodZone != null)
				oFloodData.FloodZone = AddFlood_AlphaCheck(oFloodData.FloodZone);
			else if( aflFloodInfo.Length > 0 && aflFloodInfo[0] != 0)
				oFloodData.FloodZone = AddFlood_AlphaCheck(aflFloodInfo[0].ToString());

			if (oFloodData.FloodPanelDate == null)
				oFloodData.FloodPanelDate = aflFloodInfo.Length > 1 ? aflFloodInfo[1].ToString() : null;

			if (oFloodData.FloodPanel == null)
				oFloodData.FloodPanel = aflFloodInfo.Length > 2 ? aflFloodInfo[2].ToString() : null;

			if (oFloodData.FEMASpecialFloodHazardArea == null)
				oFloodData.FEMASpecialFloodHazardArea = aflFloodInfo.Length > 4 ? aflFloodInfo[4].ToString() : null;

			Geocoder.GetFloodInfoItems(oConfig, moFloodInfoItems, gdB64Longitude, gdB64Latitude);
			// Marked valid as soon as the geocoder yields at least one item.
			gbFHA_Data_Valid = moFloodInfoItems.Count > 0;
			mbInFloodZone = new PropertyInfo { FloodZone = FloodZone }.IsWithinFloodZone;

			return true;
		}

		/// <summary>
		/// Reads the six cached flood values. When gbFHA_Data_Valid is set, it adds a Verified,
		/// non-insert item for each value present, truncated to 20 characters plus "...". Items are
		/// appended without clearing the list first. Item names must match the cases in
		/// SaveXml_FloodItem and Save_FloodItem_Armstrong.
		/// </summary>
		private bool FloodDataRetrieve(Config oConfig, ref FloodData oFloodData)
		{
			// These reads pass no file path, unlike Load, which reads from strIniPath.
			string szCensusTract = JRO.ReadString(process.Name, "SubjectProp.FEMA_CensusTract", null);

			oFloodData.FEMASpecialFloodHazardArea = JRO.ReadString(process.Name, "SubjectProp.FEMA_SpecialFloodHazardArea", null);

			oFloodData.FloodZone = JRO.ReadString(process.Name, "SubjectProp.FEMA_FloodZone", null);

			oFloodData.FloodPanelDate = JRO.ReadString(process.Name, "SubjectProp.FEMA_PanelDate", null);

			oFloodData.FloodPanel = JRO.ReadString(process.Name, "SubjectProp.FEMA_Panel", null);

			string szMsaNum = JRO.ReadString(process.Name, "SubjectProp.MSA_Number", null);

			// The flag is read from the INI whether or not the flood data is valid.
			mbInFloodZone = JRO.ReadBool(process.Name, "SubjectProp.FEMA_InFloodZone", false) == 1;

			string szData;

			// Every block is gated on gbFHA_Data_Valid, so with that flag false no items are added
			// and the method returns false.
			if (gbFHA_Data_Valid && oFloodData.FloodZone != null)
			{
				szData = oFloodData.FloodZone;

				if (szData.Length > 20)
					szData = szData.Substring(0, 20) + "...";

				AddFloodInfoItem(moFloodInfoItems,
					GeocodingConfidence.Verified,
					false,
					"zone",
					"FEMA Zone",
					szData);
			}

			if (gbFHA_Data_Valid && oFloodData.FloodPanelDate != null)
			{
				szData = oFloodData.FloodPanelDate;

				if (szData.Length > 20)
					szData = szData.Substring(0, 20) + "...";

				AddFloodInfoItem(moFloodInfoItems,
					GeocodingConfidence.Verified,
					false,
					"mapdate",
					"Map Date",
					szData);
			}

			if (gbFHA_Data_Valid && oFloodData.FloodPanel != null)
			{
				szData = oFloodData.FloodPanel;

				if (szData.Length > 20)
					szData = szData.Substring(0, 20) + "...";

				AddFloodInfoItem(moFloodInfoItems,
					GeocodingConfidence.Verified,
					false,
					"femamapno",
					"FEMA Map No.",
					szData);
			}

			if (gbFHA_Data_Valid && szCensusTract != null)
			{
				szData = szCensusTract;

				if (szData.Length > 20)
					szData = szData.Substring(0, 20) + "...";

				AddFloodInfoItem(moFloodInfoItems,
					GeocodingConfidence.Verified,
					false,
					"CensusTract",
					"Census Tract",
					szData);
			}

			if (gbFHA_Data_Valid && oFloodData.FEMASpecialFloodHazardArea != null)
			{
				szData = oFloodData.FEMASpecialFloodHazardArea;

				if (szData.Length > 20)
					szData = szData.Substring(0, 20) + "...";

				AddFloodInfoItem(moFloodInfoItems,
					GeocodingConfidence.Verified,
					false,
					"FEMASpecialFloodHazardArea",
					"FEMA Special Flood Hazard Area",
					szData);
			}

			if (gbFHA_Data_Valid && szMsaNum != null)
			{
				szData = szMsaNum;

				if (szData.Length > 20)
					szData = szData.Substring(0, 20) + "...";

				AddFloodInfoItem(moFloodInfoItems,
					GeocodingConfidence.Verified,
					false,
					"msanumber",
					"MSA No.",
					szData);
			}

			// Cleared so that freshly retrieved data is not treated as modified.
			mbFloodDataUpdated = false;

			// Retrieval fails when the INI holds no valid flood data, so the geocoder is asked.
			return gbFHA_Data_Valid;
		}

		/// <summary>
		/// Replaces PostalItemList with a new empty list and sets iBlockRadius to 1000 before Load
		/// reads its values.
		/// </summary>
		private void Initialize()
		{
			PostalItemList = new ArrayList();
			iBlockRadius = 1000;
		}

		/// <summary>
		/// Writes one item into the XML under nodeParent. Items whose IsValue is false are skipped.
		/// </summary>
		private void SaveXml_FloodItem(FloodInfoItem oFloodItem, XmlNode nodeParent, int nIndex)
		{
			if (oFloodItem.IsValue == false)
				return;

			string[] asData = new string[] { oFloodItem.Data };

			// The item name chooses the XML path; the names match those set in FloodDataRetrieve.
			switch( oFloodItem.Name)
			{
				case "CensusTract":
					nodeParent = Geocoder.GetXmlNode(
						nodeParent,
						"fema/census-tract/tract-number",
						XmlHelper.MergeStrategy.Overwrite,
						nIndex);
					break;
				case "FEMASpecialFloodHazardArea":
					nodeParent = Geocoder.GetXmlNode(nodeParent, "fema/special-flood-hazard-area");
					// The value is kept as the node's text; the second value, a Y/N flag taken from the
					// first letter ignoring case ("Yes" gives "Y", anything else, including an empty
					// string, "N"), goes in its participation-status child.
					asData = new string[] { oFloodItem.Data, oFloodItem.Data.StartsWith("Y", StringComparison.OrdinalIgnoreCase) == true ? "Y" : "N" };
					break;
				case "mapdate":
					nodeParent = Geocoder.GetXmlNode(
						nodeParent,
						"fema/flood/map/date",
						XmlHelper.MergeStrategy.Overwrite,
						nIndex);
					break;
				case "femamapno":
					nodeParent = Geocoder.GetXmlNode(
						nodeParent,
						"fema/flood/map/panel-number",
						XmlHelper.MergeStrategy.Overwrite,
						nIndex);
					break;
				case "msanumber":
					nodeParent = Geocoder.GetXmlNode(
						nodeParent,
						"fema/flood/msa-number",
						XmlHelper.MergeStrategy.Overwrite,
						nIndex);
					break;
				case "zone":
					nodeParent = Geocoder.GetXmlNode(
						nodeParent,
						"fema/flood/zone",
						XmlHelper.MergeStrategy.Overwrite,
						nIndex);
					break;
				// Unknown names write nothing.
				default:
					return;
			}

			// Entry 0 goes into the chosen node's text; a second entry, present only for the
			// hazard-area case, goes into its participation-status child.
			for (int n = 0; n < asData.Length; n++)
				(n == 0 ? nodeParent : Geocoder.GetXmlNode(nodeParent, "participation-status")).InnerText = asData[n];
		}

		/// <summary>
		/// Writes one item to the "subjectprop" section of gcArmstrongIniPath under a key chosen by
		/// the item name; unknown names and items without a value write nothing.
		/// </summary>
		private void Save_FloodItem_Armstrong(FloodInfoItem oFloodItem, int nIndex)
		{
			if (oFloodItem.IsValue == false)
				return;

			string szSection = "subjectprop";

			switch (oFloodItem.Name)
			{
				case "CensusTract":
					WritePrivateProfileString(szSection, "FEMA_CensusTract", oFloodItem.Data, gcArmstrongIniPath);
					break;
				case "FEMASpecialFloodHazardArea":
					WritePrivateProfileString(szSection, "FEMA_SpecialFloodHazardArea", oFloodItem.Data, gcArmstrongIniPath);
					break;
				case "mapdate":
					WritePrivateProfileString(szSection, "FEMA_PanelDate", oFloodItem.Data, gcArmstrongIniPath);
					break;
				case "femamapno":
					WritePrivateProfileString(szSection, "FEMA_Panel", oFloodItem.Data, gcArmstrongIniPath);
					break;
				case "msanumber":
					WritePrivateProfileString(szSection, "MSA_Number", oFloodItem.Data, gcArmstrongIniPath);
					break;
				case "zone":
					WritePrivateProfileString(szSection, "FEMA_FloodZone", oFloodItem.Data, gcArmstrongIniPath);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Reuses the first postal-item under USPS, creating one when none exists, and fills
		/// address nodes ("address", then "address1") from the item's address strings.
		/// </summary>
		private void SaveXml_PostalItem(PostalInfoItem oPostalItem, XmlNode nodeUsps)
		{
			XmlNode nodeItem = nodeUsps.SelectSingleNode("postal-item");
			if (nodeItem == null)
				nodeItem = nodeUsps.AppendChild(nodeUsps.OwnerDocument.CreateNode(XmlNodeType.Element, "postal-item", null));

			string[] arrAddress;

			// With no primary address only m_Addr is written; otherwise the primary and second
			// addresses become two entries.
			arrAddress = oPostalItem.m_PrimaryAddr == null ? new string[] { oPostalItem.m_Addr } : new string[] { oPostalItem.m_PrimaryAddr, oPostalItem.m_SecondAddr };

			for( int nAddr = 0; nAddr < arrAddress.Length; nAddr++)
			{
				XmlNode nodeAddress = nodeItem.SelectSingleNode("address" + (nAddr == 0 ? "" : nAddr.ToString()));
				if (nodeAddress == null)
					nodeAddress = nodeItem.AppendChild(nodeItem.OwnerDocument.CreateNode(XmlNodeType.Element, "address" + (nAddr == 0 ? "" : nAddr .ToString()), null));

				// The text is split at the last space: "12 Main St 62701" gives "12 Main St" and
				// "62701". With no space the split point is 0, so the address is empty and the
				// whole string becomes the zip.
				int nDelimiter = arrAddress[nAddr].LastIndexOf(' ');
				nDelimiter = nDelimiter == -1 ? 0 : nDelimiter;

				// Setting InnerText replaces all of the address node's children, so the zip-code
				// child is appended again just below.
				nodeAddress.InnerText = arrAddress[nAddr].Substring(0, nDelimiter).TrimEnd();

				XmlNode nodeAddrZip = nodeAddress.SelectSingleNode("zip-code");
				if (nodeAddrZip == null)
					nodeAddrZip = nodeAddress.AppendChild(nodeAddress.OwnerDocument.CreateNode(XmlNodeType.Element, "zip-code", null));

				nodeAddrZip.InnerText = arrAddress[nAddr].Substring(nDelimiter).TrimStart();

				// The last entry stops here, so zip-plus-four is written only on the first of two
				// entries.
				if (nAddr == arrAddress.Length - 1)
					break;

				XmlNode nodeAddrPlus4 = nodeAddress.SelectSingleNode("zip-plus-four");
				if (nodeAddrPlus4 == null)
					nodeAddrPlus4 = nodeAddress.AppendChild(nodeAddress.OwnerDocument.CreateNode(XmlNodeType.Element, "zip-plus-four", null));

				// The plus-four text is the part of m_SecondAddr before its first '-', e.g.
				// "62701-1234" gives "62701".
				string[] arrPlus4 = oPostalItem.m_SecondAddr.Split('-');
				for (int nPlus4 = 0; nPlus4 < arrPlus4.Length; nPlus4++)
					nodeAddrPlus4.InnerText = arrPlus4[0];
			}
		}

		/// <summary>
		/// Writes the same split as SaveXml_PostalItem into INI keys of the "subjectprop" section
		/// of gcArmstrongIniPath.
		/// </summary>
		private void Save_PostalItem_Armstrong(PostalInfoItem oPostalItem)
		{
			string szSection = "subjectprop";

			string[] arrAddress;

			arrAddress = oPostalItem.m_PrimaryAddr == null ? new string[] { oPostalItem.m_Addr } : new string[] { oPostalItem.m_PrimaryAddr, oPostalItem.m_SecondAddr };

			for (int nAddr = 0; nAddr < arrAddress.Length; nAddr++)
			{
				int nDelimiter = arrAddress[nAddr].LastIndexOf(' ');
				nDelimiter = nDelimiter == -1 ? 0 : nDelimiter;

				string szKey = string.Empty;

				// The first entry uses the bare key; the second gets "#1", e.g.
				// "_USPS_StandardizedAddress#1".
				szKey = "_USPS_StandardizedAddress" + (nAddr == 0 ? "" : "#" + nAddr.ToString());

				WritePrivateProfileString(			
				szSection,		// section
				szKey,		// key'
				arrAddress[nAddr].Substring(0, nDelimiter).TrimEnd(),
				gcArmstrongIniPath);

				szKey = "_USPS_ZipCode" + (nAddr == 0 ? "" : "#" + nAddr.ToString());

				WritePrivateProfileString(
				szSection,		// section
				szKey,		// key'
				arrAddress[nAddr].Substring(nDelimiter).TrimStart(),
				gcArmstrongIniPath);

				// As in the XML version, the plus-four key is written only for the first of two
				// entries.
				if (nAddr == arrAddress.Length - 1)
					break;

				szKey = "_USPS_ZipPlus4" + (nAddr == 0 ? "" : "#" + nAddr.ToString());

				string[] arrPlus4 = oPostalItem.m_SecondAddr.Split('-');
				for (int nPlus4 = 0; nPlus4 < arrPlus4.Length; nPlus4++)
				WritePrivateProfileString(
				szSection,		// section
				szKey,		// key'
				arrPlus4[0],
				gcArmstrongIniPath);
			}
		}

		/// <summary>
		/// A null field means the value is not yet known; FloodDataBuild fills only null fields,
		/// and FloodDataRetrieve sets all four from the INI.
		/// </summary>
		private struct FloodData
		{
			public string FloodZone;
			public string FloodPanelDate;
			public string FloodPanel;
			public string FEMASpecialFloodHazardArea;
		}

		#endregion
	}
}
