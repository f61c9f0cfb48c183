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
            base(null)
        {
        }

        /// <summary>
        /// Loads a comp/rental from an INI file
        /// </summary>
        /// <param name="oConfig">Config data</param>
        /// <param name="type"></param>
        public PropAddrComp(Config oConfig, PropAddrBase.PropAddrType type, PropDispOptions oDisplayOptions) :
            base(null)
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
        public void Load(string strIniPath, PropAddrBase subject, int nIndex)
        {
        }

  
        public override bool SaveIni(string strIniPath)
        {
            bool bReturnValue = true;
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
              return "";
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
