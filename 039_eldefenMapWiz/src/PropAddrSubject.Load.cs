using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace eldefen.MapWiz
{
	/// <summary>
	/// The half of PropAddrSubject that MapWizData calls and PropAddrSubject.cs lacks: construction from
	/// the MapInfo table or the wizard INI, the load with the comparable and rental counts, the numbering
	/// of the properties loaded against the subject, the flood values by name and the INI helpers.
	/// </summary>
	public partial class PropAddrSubject
	{
		private readonly List<PropAddrBase> mlstChildren = new List<PropAddrBase>();
		private Hashtable mhtMapInfo;

		protected bool bValid;
		protected string gcAddressUsed;
		protected int gnBlockRadius;
		protected double gdNeighborhoodSize;
		protected GeocodingConfidence gnConfidence;
		protected bool gbFHA_Data_Valid;
		protected int iBlockRadius;
		protected bool mbFloodDataUpdated;
		protected ArrayList PostalItemList = new ArrayList();

		/// <summary>The address entered for the subject.</summary>
		protected string gcAddressInput
		{
			get { return mszAddress; }
			set { mszAddress = value; }
		}

		protected double gdB64Latitude { get { return Latitude; } }
		protected double gdB64Longitude { get { return Longitude; } }
		protected string gcArmstrongIniPath { get { return WizardMain.s_strUserIni; } }
		protected string gcFemaRequestsPath
		{
			get { return Path.Combine(Path.GetTempPath(), "FemaRequests") + Path.DirectorySeparatorChar; }
		}

		/// <summary>The subject of the MapInfo table the report hands the wizard (SubjectAddress, SubjectCity, ...).</summary>
		public PropAddrSubject(Config oConfig, Hashtable htMapInfoX, PropDispOptions dispoptions)
			: base(oConfig, PropAddrType.Subject, dispoptions)
		{
			moFloodInfoItems = new List<FloodInfoItem>();
			mhtMapInfo = htMapInfoX;
			mszCaption = "Subject";
		}

		/// <summary>The subject of the wizard INI (fast path).</summary>
		public PropAddrSubject(Config oConfig, IniFile oIniFile, PropDispOptions dispoptions)
			: base(oConfig, PropAddrType.Subject, dispoptions)
		{
			moFloodInfoItems = new List<FloodInfoItem>();
			mszCaption = "Subject";
		}

		/// <summary>
		/// Loads the subject: from the MapInfo table when the wizard was started with one, else from
		/// the INI ([MapWiz] SubjectProp.AddressInput, .City, .State, .Zip, .Latitude, .Longitude, ...).
		/// </summary>
		public void Load(string strIniPath, int nCompTotal, int nRentalTotal)
		{
			if (mhtMapInfo != null)
			{
				Initialize();
				mszAddress = MapInfo("SubjectAddress");
				mszUnit = MapInfo("SubjectUnit");
				mszCity = MapInfo("SubjectCity");
				mszState = MapInfo("SubjectState");
				mszZip = MapInfo("SubjectZip");
				return;
			}
			Load(strIniPath);
			mszCity = JRO.ReadString(process.Name, "SubjectProp.City", "", strIniPath);
			mszState = JRO.ReadString(process.Name, "SubjectProp.State", "", strIniPath);
			mszZip = JRO.ReadString(process.Name, "SubjectProp.Zip", "", strIniPath);
			mszUnit = JRO.ReadString(process.Name, "SubjectProp.Unit", "", strIniPath);
		}

		private string MapInfo(string szKey)
		{
			object o = mhtMapInfo[szKey];
			return o == null ? "" : o.ToString();
		}

		/// <summary>A comparable or rental loaded against this subject.</summary>
		internal void AddChild(PropAddrBase oChild)
		{
			if (!mlstChildren.Contains(oChild))
				mlstChildren.Add(oChild);
		}

		/// <summary>Numbers the comparables and the rentals loaded against the subject, each kind from 1 in load order.</summary>
		public void UpdateNumbers()
		{
			int nComp = 0, nRent = 0;
			foreach (PropAddrBase oChild in mlstChildren)
			{
				PropAddrComp oComp = oChild as PropAddrComp;
				if (oComp == null)
					continue;
				oComp.PropertySheetPosition = oComp.AddrType == PropAddrType.Rental ? ++nRent : ++nComp;
			}
		}

		/// <summary>Gives each numbered comparable or rental without a caption its kind and number ("Comp 2").</summary>
		public void SetAdjustments()
		{
			foreach (PropAddrBase oChild in mlstChildren)
			{
				PropAddrComp oComp = oChild as PropAddrComp;
				if (oComp != null && string.IsNullOrEmpty(oComp.Caption))
					oComp.Caption = (oComp.AddrType == PropAddrType.Rental ? "Rental " : "Comp ") + oComp.PropertySheetPosition;
			}
		}

		/// <summary>Puts the subject on the wizard's map.</summary>
		public void PlaceOnMap()
		{
			DrawOnMap = true;
		}

		public static ObjectSequenceType GetObjectSequenceType(string szDescriptor)
		{
			switch ((szDescriptor ?? "").ToUpperInvariant())
			{
				case "SUBJECT": return ObjectSequenceType.ADPROP;
				case "COMP": return ObjectSequenceType.COMP;
				case "RENTAL": return ObjectSequenceType.RENT;
				default: return ObjectSequenceType.OTHER;
			}
		}

		public static string GetObjectSequenceTypeDescriptor(ObjectSequenceType nType)
		{
			switch (nType)
			{
				case ObjectSequenceType.ADPROP: return "Subject";
				case ObjectSequenceType.COMP: return "Comp";
				case ObjectSequenceType.RENT: return "Rental";
				default: return "Other";
			}
		}

		private string FloodValue(string szName)
		{
			foreach (FloodInfoItem oItem in moFloodInfoItems)
				if (oItem.Name == szName)
					return oItem.Data;
			return null;
		}

		public string FloodZone { get { return FloodValue("zone"); } }
		public string FloodPanelDate { get { return FloodValue("mapdate"); } }
		public string FloodPanel { get { return FloodValue("femamapno"); } }
		public string FEMA_SpecialFloodHazardArea { get { return FloodValue("FEMASpecialFloodHazardArea"); } }
		public string CensusTract { get { return FloodValue("CensusTract"); } }
		public string MsaNum { get { return FloodValue("msanumber"); } }

		/// <summary>A zone given as a bare number gets the FEMA letter prefix of numbered zones ("A").</summary>
		private static string AddFlood_AlphaCheck(string szZone)
		{
			if (!string.IsNullOrEmpty(szZone) && char.IsDigit(szZone[0]))
				return "A" + szZone;
			return szZone;
		}

		/// <summary>The subject's element of the saved map XML (WizardMain.s_strVEAnnotationsXmlPath), or an empty element.</summary>
		private XmlNode GetThumbnailXMLNode(string strIniPath)
		{
			XmlDocument oDoc = new XmlDocument();
			string szPath = WizardMain.s_strVEAnnotationsXmlPath;
			if (!string.IsNullOrEmpty(szPath) && File.Exists(szPath))
			{
				oDoc.Load(szPath);
				XmlNode oNode = oDoc.SelectSingleNode("//Subject");
				if (oNode != null)
					return oNode;
			}
			return oDoc.AppendChild(oDoc.CreateElement("Subject"));
		}

		private static int GetPrivateProfileString(string szSection, string szKey, string szDefault, StringBuilder sbReturned, uint nSize, string szPath)
		{
			string sz = IniFile.Read(szPath, szSection, szKey) ?? szDefault;
			if (sz.Length > nSize - 1)
				sz = sz.Substring(0, (int)nSize - 1);
			sbReturned.Length = 0;
			sbReturned.Append(sz);
			return sz.Length;
		}

		private static bool WritePrivateProfileString(string szSection, string szKey, string szValue, string szPath)
		{
			return !string.IsNullOrEmpty(szPath) && IniFile.Write(szPath, szSection, szKey, szValue);
		}
	}
}
