using System.Xml;
using eldefen.MapWiz.Geocoding;
 
using System.Diagnostics.CodeAnalysis; // Q130967 - don't use search and replace to update these to DiagnosticAttribute

using eldefen.Mapping.Legacy;
using eldefen.Imaging.Legacy;


namespace eldefen.MapWiz
{
    /// <summary>
    /// Used for both comps and rentals. MapWizData passes COMP or RENT and adds an instance only
    /// when Address1 or Adprop is non-empty.
    /// </summary>
    public class PropAddrComp : PropAddrBase
    {
        private string kXmlIniIndex;
 
        private int mnIniIndex;
        private string mszTransfer;

        private int m_nINISlot; // Stored index of comp on INIFile

        #region Constructors

        /// <summary>
        /// Loads a comp/rental from an xml node, probably only used by Armstrong in revision mode
        /// </summary>
        /// <param name="oConfig">Config data</param>
        /// <param name="node">Node to load</param>
        public PropAddrComp(Config oConfig, XmlNode node, PropDispOptions oDisplayOptions) :
            base(oConfig, PropAddrType.Comparable, oDisplayOptions)
        {
            // The kind comes from the saved element's sequence attribute; LoadPropertyFromSaveXml reads the rest.
            XmlAttribute oKind = node.Attributes[kObjectSequenceAttribute];
            if (oKind != null && PropAddrSubject.GetObjectSequenceType(oKind.Value) == ObjectSequenceType.RENT)
                mnPropertyType = PropAddrType.Rental;
        }

        /// <summary>
        /// Loads a comp/rental from an INI file
        /// </summary>
        /// <param name="oConfig">Config data</param>
        /// <param name="type"></param>
        public PropAddrComp(Config oConfig, PropAddrBase.PropAddrType type, PropDispOptions oDisplayOptions) :
            base(oConfig, type, oDisplayOptions)
        {
        }

        #endregion

        #region Properties

        public int IniIndex
        {
            get { return mnIniIndex; }
            set { mnIniIndex = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// nIndex is a 1-based slot: 1..CompTotal or RentalTotal from the host order, or 1..15 on
        /// fast path.
        /// </summary>
        /// <summary>
        /// Reads slot nIndex ("Comp 2" or "Rental 2" section: Address, Unit, City, State, Zip,
        /// Latitude, Longitude, Caption) of the INI; an empty slot leaves the address empty.
        /// </summary>
        public void Load(string strIniPath, PropAddrBase subject, int nIndex)
        {
            mnIniIndex = nIndex;
            m_nINISlot = nIndex;
            PropertySheetPosition = nIndex;
            string szSection = IniSection;
            mszAddress = JRO.ReadString(szSection, "Address", "", strIniPath);
            mszUnit = JRO.ReadString(szSection, "Unit", "", strIniPath);
            mszCity = JRO.ReadString(szSection, "City", "", strIniPath);
            mszState = JRO.ReadString(szSection, "State", "", strIniPath);
            mszZip = JRO.ReadString(szSection, "Zip", "", strIniPath);
            mszCaption = JRO.ReadString(szSection, "Caption", "", strIniPath);
            double dblLat, dblLon;
            double.TryParse(JRO.ReadString(szSection, "Latitude", "0", strIniPath), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dblLat);
            double.TryParse(JRO.ReadString(szSection, "Longitude", "0", strIniPath), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dblLon);
            mgcCoordinate = new eldefen.Common.Mapping.GeoCoordinate(dblLat, dblLon);
            if (subject is PropAddrSubject && mszAddress != "")
                ((PropAddrSubject)subject).AddChild(this);
        }

        /// <summary>The comparable's or rental's number on the property sheet (1 for the first).</summary>
        public int PropertySheetPosition { get; set; }

  
        /// <summary>Writes the slot back: the address, the coordinates found and the distance to the subject.</summary>
        public override bool SaveIni(string strIniPath)
        {
            bool bReturnValue = true;
            string szSection = IniSection;
            JRO.WriteString(szSection, "Address", mszAddress, strIniPath);
            JRO.WriteString(szSection, "City", mszCity, strIniPath);
            JRO.WriteString(szSection, "State", mszState, strIniPath);
            JRO.WriteString(szSection, "Zip", mszZip, strIniPath);
            JRO.WriteString(szSection, "Latitude", Latitude.ToString("F6", System.Globalization.CultureInfo.InvariantCulture), strIniPath);
            JRO.WriteString(szSection, "Longitude", Longitude.ToString("F6", System.Globalization.CultureInfo.InvariantCulture), strIniPath);
            JRO.WriteString(szSection, "Proximity", DistanceString, strIniPath);
            return bReturnValue;
        }

        public override void SaveXml(XmlNode nodeProperty, int nKey)
        {
        }
  
        public override void UpdateScrubbing(PropertyInfo oPropertyInfo)
        {
            base.UpdateScrubbing(oPropertyInfo);
        }

        /// <summary>
        /// MapWizData calls this with the property's USPS node after writing every data column.
        /// </summary>
        public override void SaveXml_PostalItems(XmlNode nodeParent)
        {
            base.SaveXml_PostalItems(nodeParent);
        }

        public override void Save_PostalItems_Armstrong(bool bMarkAsManuallyScrubbed)
        {
            base.Save_PostalItems_Armstrong(bMarkAsManuallyScrubbed);
        }


       #endregion

        #region Local functions

        private string IniSection
        {
            get
            {
              return (mnPropertyType == PropAddrType.Rental ? "Rental " : "Comp ") + mnIniIndex;
            }
        }

        private string IniPrefix
        {
            get
            {
                return "";
            }
        }

        private void SaveXml_PostalItem(PostalInfoItem oPostalItem, XmlNode nodeUsps)
        {
        }

        private void Save_PostalItem_Armstrong(PostalInfoItem oPostalItem)
        {
       }

        #endregion
    }
}
