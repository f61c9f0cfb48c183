/*
 * Holds everything known about one property: entered and scrubbed address parts, geocoded
 * coordinates with a confidence rating, caption and display settings, a photo, and a list of
 * postal detail items. Geocoder results come in through UpdateGeoding or UpdateScrubbing, which
 * copy the scrubbed parts and, for the Subject, overwrite its entered city, state and zip. Setting
 * a coordinate through a property raises LatLongChanged and drops the cached geocoder result.
 * GetPostalInfo rebuilds the postal item list, whose changes bubble out through PostalInfoChanged.
 * SaveXml and the XML constructor write and read the same attribute names, and PropAddrCustom adds
 * a caption-based FormattedText.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Atalasoft.Annotate.UI;
using Microsoft.Win32;

namespace eldefen.MapWiz
{
    /// <summary>
    /// This contains all information about a specific property, due to 
    /// historical reasons the name is misleading, as the object knows a lot 
    /// more about properties other than just addresses
    /// </summary>
    public partial class PropAddrBase
    {
        /// <summary>
        /// Attribute names shared by SaveXml and the XML constructor; renaming one breaks reading
        /// files that were already saved. Icon is written by SaveXml (it holds the scrubbed
        /// address) but is not read back by the constructor.
        /// </summary>
        private const string kXmlAttributeAddress = "Address";
        private const string kXmlAttributeCity = "City";
        private const string kXmlAttributeState = "State";
        private const string kXmlAttributeZip = "Zip";
        private const string kXmlAttributeUnit = "Unit";

        private const string kXmlAttributeLat = "Lat";
        private const string kXmlAttributeLon = "Lon";
        private const string kXmlAttributeIcon = "Icon";
        private const string kXmlAttributeIconIsBlack = "IconIsBlack";
        private const string kXmlAttributeIconName = "IconName";

        /// <summary>
        /// If a balloon is going to contain thumbnail photos, the balloon
        /// must always be at least this tall
        /// </summary>
        private const float kMinBalloonHeightWithThumbnails = 99.0f;

        /// <summary>
        /// Key is written by SaveXml from the caller's number and is not read by the XML
        /// constructor shown here.
        /// </summary>
        public const string kXmlAttributeLabel = "Label";
        public const string kXmlAttributeKey = "Key";

        protected const string kIdcInsertState = "IDCInsertState";
        protected const string kIdcInsertState1 = "IDCInsertState1";
        protected const string kIdcInsertState2 = "IDCInsertState2";
        protected const string kIdcInsertState3 = "IDCInsertState3";
        protected const string kIdcInsertState4 = "IDCInsertState4";
        protected const string kIdcInsertState5 = "IDCInsertState5";
        protected const string kIdcInsertState6 = "IDCInsertState6";
        protected const string kIdcInsertState7 = "IDCInsertState7";
        protected const string kIdcInsertState8 = "IDCInsertState8";

        /// <summary>
        /// Source of the image folder and the scrubbing switch; it is set only by the Config
        /// constructor, so instances made by the address-and-coordinate constructor leave it null.
        /// </summary>
        protected Config moConfig;

        #region Member vars

        protected PropAddrType mnPropertyType;

        protected PropDispOptions moDisplayOptions;
        protected string mszCaption;
        protected string mszEditedCaption;

        protected GeocodingConfidence mnConfidence;

        protected eldefen.Common.Mapping.GeoCoordinate mgcCoordinate;

        protected string mszAddress;
        protected string mszCity;
        protected string mszState;
        protected string mszZip;
        protected string mszUnit;

        protected System.Drawing.Image moImage;
        protected string mszImageName; // retain just filename so that we can save it off

        /// <summary>
        /// Geocoder-cleaned versions of the address parts, kept apart from what the user entered;
        /// GetPostalInfo shows both side by side.
        /// </summary>
        protected string mszScrubbedAddress;
        protected string mszScrubbedCity;
        protected string mszScrubbedState;
        protected string mszScrubbedZip;

        protected double mdblCustomer;
        protected bool mbManualAddress;

        protected Geocoding.PropertyInfo m_propinfo;

        protected List<PostalInfoItem> moPostalInfoItems;

        private string mszDirectionFromSubject;
        private string mszFormattedText;

        /// <summary>
        /// Shared by all instances and bumped once by each Config-based constructor, so the first
        /// such object gets index 1, the next 2, and so on.
        /// </summary>
        private static int mnPropertyCounter;
        private int mnPropertyIndex;
        #endregion

        #region delegates
        public event EventHandler LatLongChanged;
        public event EventHandler PostalInfoChanged;

        #endregion

        #region constructors

        /// <summary>
        /// Every other Config-taking constructor chains here first, so the index is assigned before
        /// Construct runs.
        /// </summary>
        protected PropAddrBase(Config Config)
        {
            moConfig = Config;
            mbMapPointMode = Config.MapPointMode;
            mnPropertyCounter++;
            mnPropertyIndex = mnPropertyCounter;
        }

        /// <summary>
        /// Each attribute is read with GetNamedItem(...).Value, so a node missing any one of them
        /// throws a NullReferenceException. Lat and Lon are parsed with the current culture,
        /// matching SaveXml's culture-dependent "F10" output. The type is always Unknown and the
        /// customer number 0, whatever the saved node held.
        /// </summary>
        protected PropAddrBase(Config Config, System.Xml.XmlNode Node, PropDispOptions DisplayOptions)
            : this(Config)
        {
            PropAddrType nType = PropAddrType.Unknown;
            double dblCustomer = 0;
            string szEditedCaption = null;
            string[] dontcare = null;
            Construct(nType, DisplayOptions, dblCustomer,
                  Node.Attributes.GetNamedItem(kXmlAttributeLabel).Value,
                  Node.Attributes.GetNamedItem("Caption").Value,
                  szEditedCaption,
                  Node.Attributes.GetNamedItem(kXmlAttributeAddress).Value,
                  Node.Attributes.GetNamedItem(kXmlAttributeCity).Value,
                  Node.Attributes.GetNamedItem(kXmlAttributeState).Value,
                  Node.Attributes.GetNamedItem(kXmlAttributeZip).Value,
                  Node.Attributes.GetNamedItem(kXmlAttributeUnit).Value,
                  Double.Parse(Node.Attributes.GetNamedItem(kXmlAttributeLat).Value),
                  Double.Parse(Node.Attributes.GetNamedItem(kXmlAttributeLon).Value),
                  dontcare, dontcare,
                  Node.Attributes.GetNamedItem(kXmlAttributeIconIsBlack).Value == "true",
                  Node.Attributes.GetNamedItem(kXmlAttributeIconName).Value.ToString());
        }

        public PropAddrBase(Config Config, PropAddrType PropertyType, PropDispOptions DisplayOptions)
            : this(Config)
        {
            Construct(PropertyType, DisplayOptions);
        }

        /// <summary>
        /// This is used by encasulated Condo address
        /// </summary>
        public PropAddrBase(string Address, eldefen.Common.Mapping.GeoCoordinate LatLong)
        {
            PropAddrType nType = PropAddrType.Unknown;
            PropDispOptions DisplayOptions = new PropDispOptions();
            double dblCustomer = 0;
            string szEditedCaption = null;
            string szCaption = null;
            // A null or empty address becomes a single space before reaching Construct.
            string szAddress = (string.IsNullOrEmpty(Address)) ? " " : Address;
            string[] dontcare = null;
            Construct(nType, DisplayOptions, dblCustomer,
                szCaption,
                szCaption,
                szEditedCaption,
                szAddress,
                "",
                "",
                "",
                "",
                LatLong.Latitude,
                LatLong.Longitude,
                dontcare, dontcare, false, "");
        }
        #endregion

        #region Properties

        public string Address
        {
            get { return mszAddress; }
            set { mszAddress = value; }
        }

        public PropAddrType AddrType
        {
            get { return mnPropertyType; }
            set { mnPropertyType = value; }
        }

        CalloutAnnotation m_annotation = null;

        public CalloutAnnotation Annotation
        {
            get { return m_annotation; }
            set { m_annotation = value; }
        }

        public string Caption
        {
            get { return mszCaption; }
            set { mszCaption = value; }
        }

        public string City
        {
            get { return mszCity; }
            set { mszCity = value; }
        }

        private bool mbAddressChanged = false;

        public bool AddressChanged
        {
            get { return mbAddressChanged; }
            set { mbAddressChanged = value; }
        }

        public virtual GeocodingConfidence Confidence
        {
            get { return mnConfidence; }
            set { mnConfidence = value; }
        }

        public System.Drawing.Image ConfidenceImage
        {
            get { return GetConfidenceImage(mnConfidence); }
        }

        public double CustomerNumber
        {
            get { return mdblCustomer; }
            set { mdblCustomer = value; }
        }

        public string DirectionFromSubject
        {
            get { return mszDirectionFromSubject; }
            set { mszDirectionFromSubject = value; }
        }

        public PropDispOptions DisplayOptions
        {
            get { return moDisplayOptions; }
        }

        /// <summary>
        /// With distance 1.234 and direction "NE" this yields "1.23 mi. NE"; with no direction the
        /// result is "n/a" even when a distance is set.
        /// </summary>
        public string DistanceString
        {
            get
            {
                string szText = String.Format("{0:0.00} mi.", mdblDistanceToSubject);
                if (String.IsNullOrEmpty(mszDirectionFromSubject) == false)
                    szText += " " + mszDirectionFromSubject;
                else
                    szText = "n/a";
                return szText;
            }
        }

        private double mdblDistanceToSubject;

        public double DistanceToSubject
        {
            get { return mdblDistanceToSubject; }
            set { mdblDistanceToSubject = value; }
        }

        /// <summary>
        /// True for Comparable, Rental, Listing and Custom; false only for Unknown and Subject.
        /// </summary>
        public bool DoCalcDistance
        {
            get
            {
                return (mnPropertyType != PropAddrType.Unknown
                      && mnPropertyType != PropAddrType.Subject);
            }
        }

        public float MinBalloonHeightWithThumbnails
        {
            get { return kMinBalloonHeightWithThumbnails; }
        }

        public virtual string EditedCaption
        {
            get { return mszEditedCaption; }
            set { mszEditedCaption = value; }
        }

        private bool m_bEnableGeocoding = false;
        public bool EnableGeocoding
        {
            get { return m_bEnableGeocoding; }
            set { m_bEnableGeocoding = value; }
        }

        public virtual String FormattedText
        {
            get { return mszFormattedText; }
            set { mszFormattedText = value; }
        }

        private String mszFormattedAddress;

        public virtual String FormattedAddress
        {
            get
            {
                return mszFormattedAddress;
            }
            set
            {
                mszFormattedAddress = value;
            }
        }

        /// <summary>
        /// Hashes by the per-instance index, so two objects holding identical data hash
        /// differently, and all objects from the address-and-coordinate constructor hash to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return mnPropertyIndex;
        }

        public double Latitude
        {
            get { return mgcCoordinate.Latitude; }
            // Changing a single component still counts as a move, so listeners are told and the
            // cached geocoder result is dropped.
            set { mgcCoordinate.Latitude = value; LatLongUpdated(); }
        }

        public eldefen.Common.Mapping.GeoCoordinate LatLong
        {
            get
            {
                return mgcCoordinate;
            }

            set
            {
                mgcCoordinate = value;
                LatLongUpdated();
            }
        }

        private bool mbMapPointMode = false;

        private int mnLegacyKey = 0;

        public int LegacyKey
        {
            get { return mnLegacyKey; }
        }

        public double Longitude
        {
            get { return mgcCoordinate.Longitude; }
            set { mgcCoordinate.Longitude = value; LatLongUpdated(); }
        }

        /// <summary>
        /// The base has no INI output and reports false; subclasses may override it.
        /// </summary>
        public virtual bool SaveIni(string szIniPath)
        {
            return false;
        }

        /// <summary>
        /// Label gets the composite Text rather than the bare caption, and Lat and Lon keep ten
        /// decimals. IconIsBlack is "true" only when the default fill for the type is black, which
        /// DefaultFillColor gives only for Subject, and IconName is always written empty.
        /// </summary>
        public virtual void SaveXml(System.Xml.XmlNode nodeProperty, int nKey)
        {
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeLabel)).Value = Text;
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeKey)).Value = nKey.ToString();
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute("Caption")).Value = mszCaption;
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeAddress)).Value = mszAddress;
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeCity)).Value = mszCity;
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeState)).Value = mszState;
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeZip)).Value = mszZip;
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeUnit)).Value = mszUnit;

            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeLat)).Value = mgcCoordinate.Latitude.ToString("F10");
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeLon)).Value = mgcCoordinate.Longitude.ToString("F10");
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeIcon)).Value = mszScrubbedAddress;
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeIconIsBlack)).Value = (PropAddrBase.DefaultFillColor(AddrType).ToArgb() == System.Drawing.Color.Black.ToArgb()) ? "true" : "false";
            nodeProperty.Attributes.Append(nodeProperty.OwnerDocument.CreateAttribute(kXmlAttributeIconName)).Value = "";
        }

        public string State
        {
            get { return mszState; }
            set { mszState = value; }
        }

        /// <summary>
        /// Example: caption "C1", address "12 Main St", unit "Apt 2", city "Springfield", state
        /// "IL", zip "62701" give "C1 - 12 Main St Apt 2, Springfield IL 62701". When city, state
        /// and zip are all empty the text stops after the unit.
        /// </summary>
        public string Text
        {
            get
            {
                string s = mszCaption + " - " + mszAddress;

                if (String.IsNullOrEmpty(mszUnit) == false)
                    s = s + " " + mszUnit;

                if (String.IsNullOrEmpty(mszCity) == true && String.IsNullOrEmpty(mszState) == true && String.IsNullOrEmpty(mszZip) == true)
                    return s;
                s = s + ", " + mszCity;
                if (String.IsNullOrEmpty(mszState) == false) s = s + " " + mszState;
                if (String.IsNullOrEmpty(mszZip) == false) s = s + " " + mszZip;
                return s;
            }
        }

        /// <summary>
        /// Ignores the result when either coordinate is exactly 0.0. The coordinate is written
        /// straight into the field rather than through LatLong, so LatLongChanged is not raised and
        /// m_propinfo, which Geocode sets just before calling this, is kept.
        /// </summary>
        public void UpdateGeoding(eldefen.MapWiz.Geocoding.PropertyInfo oPropertyInfo)
        {
            if (oPropertyInfo.Lat != 0.0 && oPropertyInfo.Long != 0.0)
            {
                mgcCoordinate.Latitude = oPropertyInfo.Lat;
                mgcCoordinate.Longitude = oPropertyInfo.Long;
                mszScrubbedAddress = oPropertyInfo.Address;
                mszScrubbedCity = oPropertyInfo.City;
                mszScrubbedState = oPropertyInfo.State;
                mszScrubbedZip = oPropertyInfo.Zip;
                UpdateConfidence(oPropertyInfo);

                // Only for the Subject do the scrubbed city, state and zip replace the entered
                // ones; the entered street address is never replaced here.
                if (mnPropertyType == PropAddrType.Subject)
                {
                    mszCity = mszScrubbedCity;
                    mszState = mszScrubbedState;
                    mszZip = mszScrubbedZip;
                }
            }
        }

        /// <summary>
        /// Same copy as UpdateGeoding but without the zero-coordinate check, the coordinates or the
        /// confidence update.
        /// </summary>
        public virtual void UpdateScrubbing(eldefen.MapWiz.Geocoding.PropertyInfo oPropertyInfo)
        {
            mszScrubbedAddress = oPropertyInfo.Address;
            mszScrubbedCity = oPropertyInfo.City;
            mszScrubbedState = oPropertyInfo.State;
            mszScrubbedZip = oPropertyInfo.Zip;

            if (mnPropertyType == PropAddrType.Subject)
            {
                mszCity = mszScrubbedCity;
                mszState = mszScrubbedState;
                mszZip = mszScrubbedZip;
            }
        }

        public string Zip
        {
            get { return mszZip; }
            set { mszZip = value; }
        }

        public string Unit
        {
            get { return mszUnit; }
            set { mszUnit = value; }
        }

        /// <summary>
        /// Loads lazily on first read from the file named by mszImageName in the configured image
        /// folder; with no name it returns null. Image.FromFile throws if that file is missing or
        /// unreadable.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                if (moImage == null) // If already loaded a picture nothing to do
                {
                    if (String.IsNullOrEmpty(mszImageName) == false)
                    {
                        moImage = System.Drawing.Image.FromFile(moConfig.GetImagePath(mszImageName));
                    }
                }
                return moImage;
            }
            set
            {
                moImage = value;
            }
        }

        public string ImageName
        {
            get
            {
                return mszImageName;
            }
        }

        /// <summary>
        /// Disposes whatever image is held, including one assigned through the setter; the next
        /// read of Image loads it from file again if a name is set.
        /// </summary>
        public void ReleaseImage()
        {
            if (moImage != null)
            {
                moImage.Dispose();
                moImage = null;
            }
        }

        public bool ManualAddress
        {
            get
            {
                return mbManualAddress;
            }
            set
            {
                mbManualAddress = value;
            }
        }

        /// <summary>
        /// Static, so one setting applies to every property object at once.
        /// </summary>
        static bool mbSolidBalloonColors = false;

        public static bool SolidBalloonColors
        {
            get { return mbSolidBalloonColors; }
            set { mbSolidBalloonColors = value; }
        }

        #endregion Properties

        #region public methods

        /// <summary>
        /// Subject, Comparable and Rental take the first letter of the name ToString returns for
        /// the value. Comparable and Rental share their values with the alias names in
        /// PropAddrType, and .NET does not specify which of several names ToString picks. Custom
        /// and Unknown give an empty prefix.
        /// </summary>
        public static string CaptionPrefix(PropAddrType nPropertyType)
        {
            switch (nPropertyType)
            {
                case PropAddrType.Subject:
                case PropAddrType.Comparable:
                case PropAddrType.Rental:
                    return nPropertyType.ToString().Substring(0, 1);
                case PropAddrType.Listing:
                    return "L";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Lower match numbers are better: a value at or below the first Geocoder threshold is
        /// High, at or below the second is Medium, anything else Low.
        /// </summary>
        public static PropAddrBase.GeocodingConfidence ConvertGeoMatch(int nMatchType)
        {
            if (nMatchType <= Geocoder.kkszConfidenceHigh_Low)
                return GeocodingConfidence.High;
            if (nMatchType <= Geocoder.kkszConfidenceMedium_Low)
                return GeocodingConfidence.Medium;
            return GeocodingConfidence.Low;
        }

        /// <summary>
        /// SaveXml compares against this colour to set IconIsBlack, so changing the Subject colour
        /// changes what it writes. Comparable, Custom and Unknown all fall to OrangeRed.
        /// </summary>
        public static System.Drawing.Color DefaultFillColor(PropAddrType proptype)
        {
            switch (proptype)
            {
                case PropAddrType.Subject: return System.Drawing.Color.Black;
                case PropAddrType.Rental: return System.Drawing.Color.Firebrick;
                case PropAddrType.Listing: return System.Drawing.Color.MediumBlue;
                default: return System.Drawing.Color.OrangeRed;
            }
        }

        /// <summary>
        /// Every case, the default included, returns White.
        /// </summary>
        public static System.Drawing.Color DefaultFontColor(PropAddrType proptype)
        {
            switch (proptype)
            {
                case PropAddrType.Subject: return System.Drawing.Color.White;
                case PropAddrType.Listing: return System.Drawing.Color.White;
                default: return System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Builds a new Font on each call; Font is IDisposable, so the caller owns the returned
        /// object.
        /// </summary>
        public static System.Drawing.Font DefaultFont()
        {
            return new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Only Low and Medium have their own icons; High, Verified and Unknown all show the high
        /// icon.
        /// </summary>
        protected System.Drawing.Image GetConfidenceImage(GeocodingConfidence nConfidence)
        {
            switch (nConfidence)
            {
                case PropAddrBase.GeocodingConfidence.Low:
                    return eldefen.MapWiz.Properties.Resources.address_low;
                case PropAddrBase.GeocodingConfidence.Medium:
                    return eldefen.MapWiz.Properties.Resources.address_medium;
                default:
                    return eldefen.MapWiz.Properties.Resources.address_high;
            }
        }

        /// <summary>
        /// The event fires before m_propinfo is cleared, so handlers still see the old geocoder
        /// result during the callback.
        /// </summary>
        protected virtual void LatLongUpdated()
        {
            if (LatLongChanged != null)
                LatLongChanged(this, System.EventArgs.Empty);

            m_propinfo = null; // We are invalid now
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Does nothing when scrubbing is off or m_bManualInit is set. A null result from the
        /// Geocoder leaves coordinates and scrubbed parts unchanged, while a non-null one is kept
        /// in m_propinfo.
        /// </summary>
        private void Geocode()
        {
            if (moConfig.UseScrubbing == false || m_bManualInit == true)
                return;
            Geocoder oGeocoder = new Geocoder(moConfig);
            m_propinfo = oGeocoder.Geocode(mszAddress, mszUnit, mszCity, mszState, mszZip);

            if (m_propinfo != null)
                UpdateGeoding(m_propinfo);
        }

        /// <summary>
        /// Example: Lat 41.5 with Match 4 gives High, and Lat 41.5 with Match 10 gives Medium. Lat
        /// 0 with LatM 0 gives Low. The test is "&gt; 0.0", so a negative latitude alone counts as
        /// Low unless LatM is positive.
        /// </summary>
        private void UpdateConfidence(eldefen.MapWiz.Geocoding.PropertyInfo oPropertyInfo)
        {
            //Confidence not match type
            mnConfidence = GeocodingConfidence.High;
            if (oPropertyInfo.Lat > 0.0 || oPropertyInfo.LatM > 0.0)
            {
                mnConfidence = GeocodingConfidence.Medium;
                if (oPropertyInfo.Match < 10)
                    mnConfidence = GeocodingConfidence.High;
            }
            else
            {
                mnConfidence = GeocodingConfidence.Low;
            }

            // Match 0 keeps whatever text was there before, codes 10 to 14 describe no-match
            // cases, and any code above 14 clears the text.
            switch (oPropertyInfo.Match)
            {
                case 0:
                    break;
                case 1: mszFormattedText = "Address Matched Successfully"; break;
                case 2: mszFormattedText = "Address Matched With Some Corrections Made"; break;
                case 3: mszFormattedText = "Address Matched with Corrections Made on Some Fields"; break;
                case 4: mszFormattedText = "Address Matched to 5 Digit ZIP code."; break;
                case 5: mszFormattedText = "Address Matched to 5 Digit ZIP code with Corrections."; break;
                case 6: mszFormattedText = "Address Matched to 3 Digit ZIP code."; break;
                case 7: mszFormattedText = "Address Matched to 3 Digit ZIP code with Corrections."; break;
                case 8: mszFormattedText = "Address Matched to City and State."; break;
                case 9: mszFormattedText = "Address Matched to City and State with Corrections."; break;
                case 10: mszFormattedText = "No Match Found."; break;
                case 11: mszFormattedText = "No Match Found.  Address Contains PO Box"; break;
                case 12: mszFormattedText = "No Match Found.  Address is in DPV Matchlist"; break;
                case 13: mszFormattedText = "No Match Found.  User Has No License"; break;
                case 14: mszFormattedText = "No Match Found.  Data error.  Unable to determine city state."; break;
                default: mszFormattedText = ""; break;
            }
            // Goes through the virtual property so that an overriding setter sees the value.
            FormattedText = mszFormattedText;
        }

        /// <summary>
        /// Only Subject gets its own label; every other type shows "?? Unknown ??", both in black.
        /// </summary>
        private void UpdateDataText()
        {
            switch (mnPropertyType)
            {
                case PropAddrBase.PropAddrType.Subject:
                    moDataText.Color = System.Drawing.Color.Black;
                    moDataText.Text = "Subject";
                    break;
                default:
                    moDataText.Color = System.Drawing.Color.Black;
                    moDataText.Text = "?? Unknown ??";
                    break;
            }
        }
        #endregion
        #region Postal Item Methods

        /// <summary>
        /// The item's InsertValueChanged is hooked before it is stored, so later changes reach
        /// PostalInfoChanged. The list must exist first, which ClearPostalItems ensures.
        /// </summary>
        public void AddPostalInfoItem(bool bInsert, string szName, string szEntered, string szScrubbed, string szPropertyCaption)
        {
            PostalInfoItem oPostalItem = new PostalInfoItem(bInsert, szName, szEntered, szScrubbed, szPropertyCaption);
            oPostalItem.InsertValueChanged += oPostalItem_InsertValueChanged;
            moPostalInfoItems.Add(oPostalItem);
        }

        /// <summary>
        /// Replaces the list rather than emptying it, so earlier items keep their handler
        /// subscription to this object.
        /// </summary>
        protected void ClearPostalItems()
        {
            moPostalInfoItems = new List<PostalInfoItem>();
        }

        /// <summary>
        /// Forwards the item itself as sender, not this property, so listeners can tell which
        /// postal row changed.
        /// </summary>
        public void oPostalItem_InsertValueChanged(object sender, EventArgs e)
        {
            if (PostalInfoChanged != null)
                PostalInfoChanged(sender, e);
        }

        internal List<PostalInfoItem> PostalItems
        {
            get
            {
                return moPostalInfoItems;
            }
        }

        public int PropertyIndex
        {
            get
            {
                return mnPropertyIndex;
            }
        }

        private struct PostalData
        {
            public string Address;
            public string Zip;
        }

        /// <summary>
        /// Null or empty values become string.Empty. With scrubbing on, the four known types use
        /// the scrubbed address and zip and return true, while Custom and Unknown keep the entered
        /// values and return false. With scrubbing off, the entered values are used and only
        /// Subject returns true.
        /// </summary>
        private bool PostalDataRetrieve(Config oConfig, ref PostalData oPostalData)
        {
            bool bReturn = false;
            oPostalData.Address = string.IsNullOrEmpty(mszAddress) ? string.Empty : mszAddress;
            oPostalData.Zip = string.IsNullOrEmpty(mszZip) ? string.Empty : mszZip;

            if (oConfig.UseScrubbing)
            {
                switch (mnPropertyType)
                {
                    case PropAddrType.Subject:
                    case PropAddrType.Listing:
                    case PropAddrType.Rental:
                    case PropAddrType.Comparable:
                        bReturn = true;
                        oPostalData.Address = string.IsNullOrEmpty(mszScrubbedAddress) ? string.Empty : mszScrubbedAddress;
                        oPostalData.Zip = string.IsNullOrEmpty(mszScrubbedZip) ? string.Empty : mszScrubbedZip;
                        break;
                }
            }
            else
            {
                switch (mnPropertyType)
                {
                    case PropAddrType.Subject:
                        bReturn = true;
                        break;
                    default:
                        break;
                }
                oPostalData.Address = string.IsNullOrEmpty(mszAddress) ? string.Empty : mszAddress;
                oPostalData.Zip = string.IsNullOrEmpty(mszZip) ? string.Empty : mszZip;
            }
            return bReturn;
        }
        /// <summary>
        /// Rebuilds eight items in a fixed order: Address 1, Address 2, City, County, Non-City,
        /// Neighborhood, State, Zip. The insert flag is true only for City, County, Non-City and
        /// Neighborhood. Each item pairs an entered value with a scrubbed one.
        /// </summary>
        public void GetPostalInfo(Config oConfig)
        {
            ClearPostalItems();

            PostalData oPostalData = new PostalData();

            #region Address Info

            // The scrubbed side of Address 1 gets the unit appended: scrubbed "12 Main St" with
            // unit "5" gives "12 Main St, 5", and with no scrubbed address it gives ", 5".
            string szAddInfo = mszScrubbedAddress;
            if (!string.IsNullOrEmpty(mszUnit))
                szAddInfo += ", " + mszUnit;
            AddPostalInfoItem(false, "Address 1", string.IsNullOrEmpty(mszAddress) ? String.Empty : mszAddress, szAddInfo, mszCaption);

            // Address 2, County, Non-City and Neighborhood have no separate scrubbed copy, so the
            // same field fills both columns.
            AddPostalInfoItem(false, "Address 2", string.IsNullOrEmpty(m_sz_Address_2) ? String.Empty : m_sz_Address_2,
                                                string.IsNullOrEmpty(m_sz_Address_2) ? string.Empty : m_sz_Address_2,
                                                 mszCaption);

            #endregion Address Info

            #region City Info

            AddPostalInfoItem(true, "City", string.IsNullOrEmpty(mszCity) ? String.Empty : mszCity,
                                string.IsNullOrEmpty(mszScrubbedCity) ? string.Empty : mszScrubbedCity,
                                 mszCaption);

            #endregion City Info

            #region County Info

            AddPostalInfoItem(true, "County", string.IsNullOrEmpty(m_sz_County) ? String.Empty : m_sz_County,
                                string.IsNullOrEmpty(m_sz_County) ? string.Empty : m_sz_County,
                                 mszCaption);

            #endregion County Info

            #region Non-City Info

            AddPostalInfoItem(true, "Non-City", string.IsNullOrEmpty(m_sz_Non_City) ? String.Empty : m_sz_Non_City,
                                                 string.IsNullOrEmpty(m_sz_Non_City) ? string.Empty : m_sz_Non_City,
                                                 mszCaption);

            #endregion Non-City Info

            #region Neighborhood Info

            AddPostalInfoItem(true, "Neighborhood", string.IsNullOrEmpty(m_sz_Neighborhood) ? String.Empty : m_sz_Neighborhood,
                                                     string.IsNullOrEmpty(m_sz_Neighborhood) ? string.Empty : m_sz_Neighborhood,
                                                     mszCaption);

            #endregion Neighborhood Info

            #region State Info

            AddPostalInfoItem(false, "State", string.IsNullOrEmpty(mszState) ? String.Empty : mszState,
                                string.IsNullOrEmpty(mszScrubbedState) ? string.Empty : mszScrubbedState,
                                 mszCaption);

            #endregion State Info

            #region Zip Info

            // The return value is ignored here; only the chosen zip is used, and it goes into both
            // the entered and the scrubbed columns.
            PostalDataRetrieve(oConfig, ref oPostalData);
            AddPostalInfoItem(false, "Zip", oPostalData.Zip, oPostalData.Zip, mszCaption);

            #endregion Zip Info
        }

        /// <summary>
        /// The base version only runs AssertValid; subclasses may override it to do the saving.
        /// </summary>
        public virtual void Save_PostalItems_Armstrong(bool bMarkAsManuallyScrubbed)
        {
            AssertValid();
        }

        /// <summary>
        /// Each postal item writes itself under nodeParent in list order; the list comes from
        /// GetPostalInfo, which must have run first.
        /// </summary>
        public virtual void SaveXml_PostalItems(System.Xml.XmlNode nodeParent)
        {
            AssertValid();

            for (int x = 0; x < moPostalInfoItems.Count; x++)
            {
                moPostalInfoItems[x].SaveXml(nodeParent);
            }
        }

        #endregion

        /// <summary>
        /// The numeric values do not follow rank (High is 1, Medium is 2), so compare by name, not
        /// by number.
        /// </summary>
        public enum GeocodingConfidence
        {
            Unknown = -1,
            Low = 0,
            High = 1,
            Medium = 2,
            Verified = 3,
        }

        /// <summary>
        /// Values also feed the per-type switches above (caption prefix, colours, distance rule);
        /// aliases share values and fall into the same cases.
        /// </summary>
        public enum PropAddrType
        {
            Unknown = 0,
            Subject = 1,
            Comparable = 2,
            Rental = 3,
            Listing = 4,
            Custom = 5,
            // The names MapWizData and PropDispOptions use for the same kinds.
            COMP = Comparable,
            RENT = Rental,
            Comparable_Sales = Comparable,
            Comparable_Rentals = Rental,
            Listings = Listing,
        }
    }

    /// <summary>
    /// Encapsulates a custom address
    /// </summary>
    public class PropAddrCustom : PropAddrBase
    {
        /// <summary>
        /// Sets the type to Custom and then overwrites whatever caption Construct left with the one
        /// passed in.
        /// </summary>
        public PropAddrCustom(Config Config, String Caption, PropAddrBase Subject, PropDispOptions DisplayOptions)
            : base(Config, PropAddrType.Custom, DisplayOptions)
        {
            mszCaption = Caption;
        }

        public override String EditedCaption
        {
            get { return mszEditedCaption; }
            set { mszEditedCaption = value; }
        }

        /// <summary>
        /// Example: caption "Office" and edited "Main office" give "Office: Main office". An edited
        /// caption that is empty or equal to the caption gives just "Office", and an empty caption
        /// gives null. Setting the value goes to the base setter, whose stored text this getter
        /// never reads.
        /// </summary>
        public override String FormattedText
        {
            get
            {
                string s = null;
                if (String.IsNullOrEmpty(mszCaption) == false)
                {
                    s = mszCaption;
                    if (String.IsNullOrEmpty(mszEditedCaption) == false && s != mszEditedCaption)
                        s = s + ": " + mszEditedCaption;
                }
                return s;
            }
        }
    }
}
