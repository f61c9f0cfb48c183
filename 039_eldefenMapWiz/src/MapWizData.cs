using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis; // Q130967 - don't use search and replace to update these to DiagnosticAttribute
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

using eldefen.Imaging.Legacy;

namespace eldefen.MapWiz
{
    #region MapWizData

    /// <summary>
    /// Holds the data used throughout MapWiz
    /// </summary>
    public partial class MapWizData
    {
        #region EventArgs definitions

        /// <summary>
        /// Carries the property whose state changed. The same argument type serves the
        /// lat/long-changed, added and deleted events.
        /// </summary>
        public class MapWizardDataEventArgs : System.EventArgs
        {
            private PropAddrBase moProperty;

            public MapWizardDataEventArgs(PropAddrBase Property)
            {
                moProperty = Property;
            }

            public PropAddrBase Property
            {
                get { return moProperty; }
            }
        }

        public delegate void MapWizardDataEventHandler(Object sender, MapWizardDataEventArgs e);

        /// <summary>
        /// Raised only after ChildProperty_LatLongChanged has recalculated distance and direction,
        /// so handlers read the updated values.
        /// </summary>
        public event MapWizardDataEventHandler PropertyLatLongChanged;

        /// <summary>
        /// Raised by PropertyAddedToMap on every call, including a call for a property that is
        /// already in the map list.
        /// </summary>
        public event MapWizardDataEventHandler PropertyAdded;

        /// <summary>
        /// Raised by PropertyRemovedFromMap even when the property was not in the map list.
        /// </summary>
        public event MapWizardDataEventHandler PropertyDeleted;

        #endregion

        // Working Properties
        private System.ComponentModel.BindingList<PropAddrBase> mlstProperties;
        /// <summary>
        /// Properties currently placed on the map. This is separate from mlstProperties, which
        /// holds every loaded comp and rental.
        /// </summary>
        private System.ComponentModel.BindingList<PropAddrBase> mlstMapProperties;

        private List<PropAddrBase> mlstCustom;
        private PropAddrSubject moSubject;
        private Config moConfig;

        private PropDispOptions moDisplayOptions;

        private bool mbForceAddBalloon;

        private WizardMain.WizardStep mnCurrentFormsStep;

        /// <summary>
        /// Initializes the data
        /// </summary>
        /// <param name="htMapInfoX">Map Info from aurora, this defines the mode we are in</param>
        public MapWizData(Hashtable htMapInfoX)
        {
            // Must run first, because moConfig is created there and read on the next lines.
            CommonConstructor();

            string strError;
            string strMinCompVersion = moConfig.GetValue("DataDirectories", "MinimumAvailCompListingVersion", "");
            string strMinAdjustmentsVersion = moConfig.GetValue("DataDirectories", "MinimumAvailAdjustmentsVersion", "");

            // Q140464 {HACK}
            // Under Vista, we get garbage trash after the multiquote.
            // The simple fix is to just copy the string after the multiquote to a new string
            // and use the new string from then on.

            ResetUserBalloonFontsArmstrong();

            // ClientFileFolder must be present. A null value makes the Split below throw
            // NullReferenceException.
            string strClientPathX = (string)htMapInfoX["ClientFileFolder"];

            // Only the text before the first 'Â' is kept. With no such character, the whole path
            // is used.
            string[] astrClientPathSplitted = strClientPathX.Split('Â');
            string strClientPath = astrClientPathSplitted[0];

            s_strJobNumber = (string)htMapInfoX["JobNumber"];
            // Unboxing needs the stored value to be exactly a double. A boxed int here throws
            // InvalidCastException.
            WizardMain.s_dblOrderID = (double)htMapInfoX["OrderId"];

            moConfig.InJobNumber = s_strJobNumber;

            // A setup failure is shown to the user, but construction carries on with whatever
            // directories were set.
            if (false == moConfig.SetClientDataDirectories(strClientPath, out strError, strMinAdjustmentsVersion, strMinCompVersion, false))
            {
                ErrorMessageManager.Display(WizardMain.kMapWizardApplicationName, ErrorMessageManager.ManagedErrorMessage.ClientFileSetupError, strError);
            }

            // SD061714 - get ClientPath settings from Arcade, verify they are the same
            // We send a bogus APN to indicate we don't want the order saved
            string strClientValidationPath = (string)htMapInfoX["ClientValidationFolder"];
            string strClientValidationAPN = (string)htMapInfoX["ClientValidationAPN"];

            // Ordinal comparison, so paths that differ only in letter case also count as a
            // mismatch.
            if (strClientPath != strClientValidationPath)
            {
                // The path from the Client File and the Client Hashtable do not match.   This is bad and leads to
                // very bad things so exception it out.
                string strException = string.Empty;
                strException += "ClientFileFolder|" + strClientPath + "\n";
                strException += "ClientValidationFolder|" + strClientValidationPath + "\n";

                ExceptionHandling.HandleException(new MapWizClientDataPathException(strException));
            }

            string strXmlPath = null;

            // FloodMode must be a boxed bool. A missing key throws NullReferenceException when it
            // is unboxed.
            if ((bool)htMapInfoX["FloodMode"])
            {
                // For example, folder C:\Client with APN 123 gives C:\Client\Aurora\FM\123, and
                // the lines below add .xml, .ini and .user.
                strXmlPath = strClientValidationPath + @"\Aurora\FM\" + strClientValidationAPN;
            }
            else
            {
                strXmlPath = strClientValidationPath + @"\Aurora\RTP\" + strClientValidationAPN;
            }

            WizardMain.s_strVEAnnotationsXmlPath = strXmlPath + @".xml";
            WizardMain.s_strIniFile = strXmlPath + @".ini";
            WizardMain.s_strUserIni = strXmlPath + @".user";

            // Both lists must exist before the comp loop, because AddProperty appends to
            // mlstProperties.
            mlstProperties = new System.ComponentModel.BindingList<PropAddrBase>();
            mlstMapProperties = new System.ComponentModel.BindingList<PropAddrBase>();
            mlstMapProperties.RaiseListChangedEvents = true;

            // Load the SubjectInfo
            moSubject = new PropAddrSubject(moConfig, htMapInfoX, moDisplayOptions);
            // The subject is loaded before any comp, because each comp's Load receives moSubject
            // and CalcDistanceAndDirection measures from its coordinates.
            moSubject.Load(moConfig.SearchAndMapPath, moConfig.GetInt("AdditionalProperty", "CompTotal"), moConfig.GetInt("AdditionalProperty", "RentalTotal"));
            
            // Load the comp properties
            PropAddrComp oPropertyComp;
            int nAdditionalCompTotal = moConfig.GetInt("AdditionalProperty", "CompTotal");
            // Slots are 1-based. A CompTotal of zero or less loads no comps.
            for (int nIndex = 1; nIndex <= nAdditionalCompTotal; nIndex++)
            {
                oPropertyComp = new PropAddrComp(moConfig, PropAddrBase.PropAddrType.COMP, moDisplayOptions);

                oPropertyComp.Load(moConfig.SearchAndMapPath, moSubject, nIndex);

                // Empty slots are skipped. In debug builds, AddProperty asserts that each comp's
                // PropertySheetPosition equals its 1-based place in the list, so comps must arrive
                // in order.
                if (oPropertyComp.Address1 != "" || oPropertyComp.Adprop != "")
                {
                    CalcDistanceAndDirection(oPropertyComp);
                    AddProperty(oPropertyComp);
                }
            } //end for..next loop

            // Load the Rental properties
            int nAdditionalRentalTotal = moConfig.GetInt("AdditionalProperty", "RentalTotal");
            for (int nIndex = 1; nIndex <= nAdditionalRentalTotal; nIndex++)
            {
                PropAddrComp oPropertyRent;
                oPropertyRent = new PropAddrComp(moConfig, PropAddrBase.PropAddrType.RENT, moDisplayOptions);

                oPropertyRent.Load(moConfig.SearchAndMapPath, moSubject, nIndex);

                if (oPropertyRent.Address1 != "" || oPropertyRent.Adprop != "")
                {
                    PropAddrBase.AddressType nAddressType;
                    // Parsed again for each rental. Enum.TryParse accepts enum names or numeric
                    // text; anything else fails.
                    bool bAddressTypeOK = Enum.TryParse<PropAddrBase.AddressType>(htMapInfoX["Type"].ToString(), out nAddressType);

                    // UA21 LKS VE-51 don't draw Rentals except in Adjustment mode
                    if (false == bAddressTypeOK)
                    {
                        // An unparsable Type hides the rental. A parsed Type without the rental
                        // bit leaves DrawOnMap as the constructor set it.
                        oPropertyRent.DrawOnMap = false;
                    }
                    else if ((PropAddrBase.kAddressTypeRental & nAddressType) > 0)
                    {
                        oPropertyRent.DrawOnMap = true;
                    }

                    CalcDistanceAndDirection(oPropertyRent);
                    AddProperty(oPropertyRent);
                }
            } //end for..next loop

            // Runs after every comp and rental has been added, so the numbering covers the full
            // list.
            moSubject.UpdateNumbers(); // Update the adjustment numbers of all the properties
            moSubject.SetAdjustments(); // Check the adjustments
        }

        /// <summary>
        /// a goofy reset function to make sure we init to something in Armstrong, up to 1.5.2, it was
        /// the same as Aurora's colors, but now we need to set to something else.
        /// </summary>
        private void ResetUserBalloonFontsArmstrong()
        {
                // If we on Armstrong set the Balloons and Fonts
                String szProductName =
                    Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product;

                // Case-insensitive ordinal match on the entry assembly's product name. This needs
                // a managed entry assembly that carries an AssemblyProduct attribute; otherwise
                // the chain above throws NullReferenceException.
                if (0 == (String.Compare(szProductName, "Armstrong", StringComparison.OrdinalIgnoreCase)))
                {
                    PropTemplateBalloon oDefaultPropTemplateBalloon =
                        (PropTemplateBalloon)PropTemplate.GetDefaultPropTemplate
                        (PropTemplateBalloon.PropTemplateType.ARMSTRONG_BALLOON);

                    eldefen.Imaging.Legacy.AnnotationFontStyle oDefaultAnnotationBalloonFont =
                        eldefen.Imaging.Legacy.AnnotationFontStyle.GetAnnotationFontStyle
                        (eldefen.Imaging.Legacy.AnnotationFontStyleType.ARMSTRONG_BLACK);

                    AnnotationBalloon[] aoDefaultAnnotationBalloons = new AnnotationBalloon[1];

                    // A single default balloon at index 0 replaces the global set.
                    aoDefaultAnnotationBalloons[0] =
                        new AnnotationBalloon(0, oDefaultPropTemplateBalloon, oDefaultAnnotationBalloonFont, "");

                    WizardMain.UpdateGlobalBalloons(aoDefaultAnnotationBalloons);
                }
            
        }

        /// <summary>
        /// Initializes the data from user ini file (fastpath).  We need to load up
        /// some standard sent values so we can have something to do a save with.
        /// </summary>
        /// <param name="strUserIniPath">User Ini Path</param>
        public MapWizData(string strUserIniPath)
        {
            CommonConstructor();

            ResetUserBalloonFontsArmstrong();

            mlstProperties = new System.ComponentModel.BindingList<PropAddrBase>();
            mlstMapProperties = new System.ComponentModel.BindingList<PropAddrBase>();
            mlstMapProperties.RaiseListChangedEvents = true;

            // Set automagically by IniFile, but we need it.
            WizardMain.s_strIniFile = strUserIniPath.Replace(".user", ".ini");

            // We need to load the data directories from the INI File we use later in this function
            // in a little while, because otherwise we don't know what FastPath is going to want
            IniFile oIniFile = new IniFile(WizardMain.s_strIniFile);

            // False only for NoFP; every other fast-path mode counts as fast path.
            moConfig.InFastPath = (moConfig.ClientDataFastPathMode != Config.FastPathMode.NoFP);


            //UA21 - LN2 - Fast Path DataDirectory shenanigans

            DialogResult dialogresult;
            string szErrors;

            // Only AuroraFP reloads the client files. A failed reload throws, with the error text
            // appended to the message.
            if (moConfig.InFastPath && (moConfig.ClientDataFastPathMode == Config.FastPathMode.AuroraFP))
            {
                //on aurora, ExitMapWiz == 2.

                if (false == moConfig.TryReLoadClientFilesAtSaveAndExit(2, out dialogresult, out szErrors))
                {
                        throw new Exception("Unable to reload client settings" + szErrors);
                } 
            }


            // Only the interim getmore save carries these three settings in the user ini. Other
            // fast-path files leave moConfig as loaded.
            if (strUserIniPath.Contains(".getmore.user"))
            {
                // If we are in FastPath and we have gotten to the interim save, then we need to read the remaining 
                // config information from the user ini file. Because we don't save our configuration information 
                // like we do on a Save or Exit. 
                moConfig.ClientDataCompFolder = oIniFile.GetValue("ReportSettings", "ClientDataCompFolder", "");
                moConfig.ClientDataMapExportFolder = oIniFile.GetValue("ReportSettings", "ClientDataMapExportFolder", "");
                moConfig.ForceAddBalloon = oIniFile.GetBool("ReportSettings", "ForceAddBalloon", false);
            }

            moSubject = new PropAddrSubject(moConfig, oIniFile, moDisplayOptions);
            // Zero comp and rental totals, because the counts here come from the fixed 15-slot
            // loops below.
            moSubject.Load(moConfig.SearchAndMapPath, 0, 0); 

            LogWriter.TraceWriteLine("Loading Comps");

            // Load the comp properties
            PropAddrComp oPropertyComp;
            PropAddrBase oCopyBaseProperty;

            Boolean bForceFlag = false;
            Boolean bProceed = false;

            // Runs once, or twice when RentalMode is set. Only the second pass copies geo scrub
            // values into each comp before it is added.
            do
            {
                oIniFile.SetSection("Comp 1");

                for (int x = 1; x <= 15; x++)
                {
                    oPropertyComp = new PropAddrComp(moConfig, PropAddrBase.PropAddrType.COMP, moDisplayOptions);

                    oPropertyComp.Load(moConfig.SearchAndMapPath, moSubject, x);

                    // Draw the comp on the map at this point
                    bool bCompExists = WizardMain.DoesComparableExistInClientDir(
                        moConfig.SearchAndMapPath,
                        PropAddrBase.ObjectSequenceType.COMP,
                        false,
                        oPropertyComp.HashCode,
                        x);

                    // Written for every slot, empty or not, as for example "Comp3Flags" = "1" when
                    // a file exists in the client directory.
                    moConfig.SetValue("Draw", "Comp" + x + "Flags", "" + (bCompExists ? 1 : 0));

                    if (oPropertyComp.Address1 != "" || oPropertyComp.Adprop != "")
                    {
                        if (true == bProceed)
                        {
                            // A ref argument must be a variable of type PropAddrBase, hence the
                            // upcast here. The downcast after the call throws if a non-comp comes
                            // back.
                            oCopyBaseProperty = (PropAddrBase)oPropertyComp;
                            bForceFlag = CopyGeoScrubValues(ref oCopyBaseProperty);
                            oPropertyComp = (PropAddrComp)oCopyBaseProperty;
                        }

                        CalcDistanceAndDirection(oPropertyComp);
                        AddProperty(oPropertyComp);
                    }
                } //end for..next loop

                if (!oIniFile.GetBool("RentalTotals", "RentalMode", false)
                    )
                {
                    // we want the carry-over for everything but Rental mode.
                    break;
                }

                if (false == bProceed)
                {
                    //once is not enough. Fill out the overall numbers by repeating the comp loop once.
                    bProceed = true;
                    // The repeated pass adds each comp again, so drop the ones from the first pass.
                    mlstProperties.Clear();
                }
                else
                {
                    break;
                }
            } while (true);

            LogWriter.TraceWriteLine("Comps loaded");
 
            // Load the Rental properties
            if (moConfig.InFastPath && moConfig.ClientDataFastPathMode == Config.FastPathMode.AuroraFP)
            {
                // Outside AuroraFP, the section left current by the comp loop stays in effect for
                // the rentals.
                oIniFile.SetSection("RecentSaleQ Rental");
            }

            for (int x = 1; x <= 15; x++)
            {
                PropAddrComp oPropertyRent;
                oPropertyRent = new PropAddrComp(moConfig, PropAddrBase.PropAddrType.RENT, moDisplayOptions);

                oPropertyRent.Load(moConfig.SearchAndMapPath, moSubject, x);

                // Draw the comp on the map at this point
                bool bRentalExists = WizardMain.DoesComparableExistInClientDir(
                    moConfig.SearchAndMapPath,
                    PropAddrBase.ObjectSequenceType.RENT,
                    false,
                    oPropertyRent.HashCode,
                    x);

                moConfig.SetValue("Draw", "Rent" + x + "Flags", "" + (bRentalExists ? 1 : 0));

                if (oPropertyRent.Address1 != "" || oPropertyRent.Adprop != "")
                {
                    // For Armstrong, add all rentals; they are only drawn in rental mode.
                    bool bAddRental;
                    // Armstrong adds every rental that has an address; RentalMode only decides
                    // whether it is drawn.
                    if (0 == string.Compare(moConfig.ProductName, "Armstrong", StringComparison.OrdinalIgnoreCase))
                    {
                        // UA21 LKS VE-51 don't draw Rentals except in Adjustment mode
                        if (false == oIniFile.GetBool("RentalTotals", "RentalMode", false))
                        {
                            oPropertyRent.DrawOnMap = false;
                        }
                        else
                        {
                            oPropertyRent.DrawOnMap = true;
                        }

                        CalcDistanceAndDirection(oPropertyRent);
                        AddProperty(oPropertyRent);

                    }
                    else
                    {
                        // The break ends the whole rental loop at the first slot with no
                        // client-directory file, so later slots are never read, unless advanced
                        // mode is on.
                        if (!bRentalExists && !AlwaysInAdvancedMode)
                        {
                            break;
                        }

                        bAddRental = true;
                        // In advanced mode with no file, DrawOnMap is left untouched and the
                        // rental is still added.
                        if (bRentalExists || !AlwaysInAdvancedMode)
                        {
                            if (oIniFile.GetBool("RentalTotals", "RentalMode", false))
                            {
                                oPropertyRent.DrawOnMap = true;
                            }
                            else
                            {
                                oPropertyRent.DrawOnMap = false;
                                bAddRental = false;
                            }
                        }

                        if (true == bAddRental)
                        {
                            CalcDistanceAndDirection(oPropertyRent);
                            AddProperty(oPropertyRent);
                        }
                    }
                }
            } //end for..next loop

            moSubject.UpdateNumbers(); // Update the adjustment numbers of all the properties
            moSubject.SetAdjustments(); // Check the adjustments

        }

        private void CommonConstructor()
        {
            moConfig = new Config();

            moDisplayOptions = new PropDispOptions();

            mlstCustom = new List<PropAddrBase>();
            // Static table, so each new MapWizData clears the omitted comps for the whole
            // application.
            WizardMain.s_htOmittedComps = new Hashtable();

            plStreetFound = null;
        }

        public void AddCustom(PropAddrBase Custom)
        {
            mlstCustom.Add(Custom);
        }

        /// <summary>
        /// Calculate distance from property to subject and set it to that property
        /// </summary>
        /// <param name="Property"></param>
        public void CalcDistanceAndDirectionToSubject(PropAddrBase Property)
        {
            CalcDistanceAndDirection(Property);
        }

        /// <summary>
        /// Adds a property and hooks our event to it
        /// </summary>
        /// <param name="Property">Property to add</param>
        public void AddProperty(PropAddrBase Property)
        {
            // A handler is attached on every call, so adding the same property twice makes it
            // recalculate and raise the event twice per change.
            Property.LatLongChanged += new EventHandler(ChildProperty_LatLongChanged);
            if (Property.AddrType == PropAddrBase.PropAddrType.COMP)
            {
                PropAddrComp pComp = (PropAddrComp)Property;
                // Debug-only check that comps are appended in PropertySheetPosition order,
                // starting at 1.
                System.Diagnostics.Debug.Assert(pComp.PropertySheetPosition == mlstProperties.Count + 1);
            }

            mlstProperties.Add(Property);
        }

        public BindingList<PropAddrBase> AllProperties
        {
            get
            {
                return mlstProperties;
            }
        }

        internal Config Config
        {
            get
            {
                return moConfig;
            }
        }

        public List<PropAddrBase> CustomItems
        {
            get
            {
                return mlstCustom;
            }
        }

        public WizardMain.WizardStep CurrentStep
        {
            get
            {
                return mnCurrentFormsStep;
            }
            set
            {
                mnCurrentFormsStep = value;
            }
        }

        public PropDispOptions DisplayOptions
        {
            get
            {
                return moDisplayOptions;
            }
        }

        public bool DisplayThumbnails
        {
            get
            {
                return moDisplayOptions.DisplayThumbnails;
            }

            set
            {
                moDisplayOptions.DisplayThumbnails = value;
            }
        }

        public bool EditMode
        {
            get
            {
                return MapWizData.AlwaysInAdvancedMode;
            }
        }

        /// <summary>
        /// Linear search over comps and rentals only; the subject is never in this list. Returns
        /// the first match, or null.
        /// </summary>
        public PropAddrBase FindProperty(int nHashCode)
        {
            foreach (PropAddrBase oProperty in mlstProperties)
            {
                if (nHashCode == oProperty.HashCode)
                {
                    return oProperty;
                }
            }

            return null;
        }

        public void LoadPropertiesFromXml(XmlNode nodeParent)
        {
            // Returns before AlwaysInAdvancedMode is set, so fast path keeps its current mode.
            if (nodeParent == null)
            {
                // nodeParent is null if this IsFastPath... so don't reset the boolean AlwaysInAdvancedMode
                return;
            }

            // Turned back on at the end. An exception during the load leaves list-change events
            // off.
            mlstMapProperties.RaiseListChangedEvents = false;

            PropAddrBase.ObjectSequenceType nObjectSequenceType = PropAddrBase.ObjectSequenceType.OTHER;

            XmlNodeList oObjectNode = nodeParent.SelectNodes("*");

            foreach (XmlNode nodeObject in oObjectNode)
            {
                // Reset for each node, so a node without the sequence attribute falls to default
                // and is skipped.
                nObjectSequenceType = PropAddrBase.ObjectSequenceType.OTHER;

                // If the attribute appears more than once, the last occurrence wins.
                foreach (XmlAttribute nodeAttribute in nodeObject.Attributes)
                {
                    if (
                        0 ==
                        String.Compare(
                            nodeAttribute.Name,
                            PropAddrSubject.kObjectSequenceAttribute,
                            StringComparison.OrdinalIgnoreCase)
                        )
                    {
                        nObjectSequenceType = PropAddrSubject.GetObjectSequenceType(nodeAttribute.Value);
                    }
                }

                switch (nObjectSequenceType)
                {
                    case PropAddrBase.ObjectSequenceType.ADPROP:
                        WizardMain.s_oSubjectProperty.LoadPropertyFromSaveXml(moSubject, nodeObject);
                        // An ungeocoded subject is loaded but not placed on the map.
                        if (moSubject.HasValidGeoCodes)
                        {
                            moSubject.PlaceOnMap();
                        }
                        break;

                    case PropAddrBase.ObjectSequenceType.COMP:
                    case PropAddrBase.ObjectSequenceType.RENT:
                        PropAddrComp oPropertyChild = new PropAddrComp(moConfig, nodeObject, moDisplayOptions);
                        oPropertyChild.LoadPropertyFromSaveXml(moSubject, nodeObject);
                        // Distance is measured against moSubject as it stands. A child read before
                        // the ADPROP node gets distances from the subject's earlier coordinates;
                        // Save writes the subject first.
                        CalcDistanceAndDirection(oPropertyChild);
                        AddProperty(oPropertyChild);
                        break;

                    default:
                        break;
                }
            }

            // Static and never reset here, so once any saved XML has loaded, advanced mode stays
            // on for the rest of the run.
            MapWizData.AlwaysInAdvancedMode = true;
            mlstMapProperties.RaiseListChangedEvents = true;
         }

        public BindingList<PropAddrBase> MapProperties
        {
            get
            {
                return mlstMapProperties;
            }
            set
            {
                mlstMapProperties = value;
            }
        }

        public bool PropertyAddedToMap(PropAddrBase oProperty)
        {
            bool bReturnValue = false;

            // True when the property was not already listed. It is added either way, so duplicates
            // are possible.
            bReturnValue = mlstMapProperties.IndexOf(oProperty) == -1;
            mlstMapProperties.Add(oProperty);

            if (PropertyAdded != null)
            {
                PropertyAdded(this, new MapWizardDataEventArgs(oProperty));
            }

            return bReturnValue;
        }

        public bool PropertyRemovedFromMap(PropAddrBase oProperty)
        {
            bool bReturnValue = false;

            bReturnValue = mlstMapProperties.Remove(oProperty);

            if (PropertyDeleted != null)
            {
                PropertyDeleted(this, new MapWizardDataEventArgs(oProperty));
            }

            return bReturnValue;
        }

        public bool Save(XmlNode nodeParent)
        {
            bool bSaveSuccessful = true;

            bSaveSuccessful = SavePropertiesToXml(nodeParent);

            return bSaveSuccessful;
        }

        public PropAddrSubject Subject
        {
            get
            {
                return moSubject;
            }
        }

        #region local functions

        /// <summary>
        /// Fires when a child property's LatLong changes, this will fire a MapWiz event so
        /// anyone else who cares can find out that it has actually changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildProperty_LatLongChanged(object sender, EventArgs e)
        {
            // Recalculated before the event is raised, so listeners see the new distance.
            CalcDistanceAndDirection((PropAddrBase)sender);

            if (PropertyLatLongChanged != null)
            {
                PropertyLatLongChanged(sender, new MapWizardDataEventArgs((PropAddrBase)sender));
            }
        }

        /// <summary>
        /// Calcs distance and direction for subject to property and subject to map
        /// </summary>
        /// <param name="oProperty">Property</param>
        protected void CalcDistanceAndDirection(PropAddrBase oProperty)
        {
            // A property counts as geocoded only when both coordinates are non-zero; the subject
            // counts when either one is. A property at latitude 0 gets distance 0.
            if ((oProperty.Latitude != 0 && oProperty.Longitude != 0)    // If the property and the subject are geocoded
                && (moSubject.Latitude != 0 || moSubject.Longitude != 0))
            {
                TilePoint tpSubject = new TilePoint(moSubject.Latitude, moSubject.Longitude);
                TilePoint tpProperty = new TilePoint(oProperty.Latitude, oProperty.Longitude);

                // Scaled and rounded to 2 places. For example, 0.5 × the default 2.8 gives 1.40.
                oProperty.DistanceToSubject = Math.Round(
                    CalcFuncs.CalcDistance(tpSubject, tpProperty) * moConfig.GetFloat("Subject Info", "DistanceConstant1", 2.8),
                    2);
                oProperty.DirectionToSubject = Math.Round(CalcFuncs.CalcDirection(tpSubject, tpProperty), 0);
            }
            else // Not geocoded
            {
                oProperty.DistanceToSubject = 0;
                oProperty.DirectionToSubject = 0;
            }
        }

        private bool SavePropAddrsIni()
        {
            bool bReturnValue = true;

            return bReturnValue;
        }

        private bool SavePropertiesToXml(XmlNode nodeParent)
        {
            bool bReturnValue = true;
            int nChildIndex;

            LogWriter.TraceWriteLine("Calling child loops to save");

            XmlNode nodeProperty;
            XmlNode nodeUsps;
            XmlAttribute nodeAttribute;
            XmlElement nodeSetElement;

            // Subject
            nodeProperty = nodeParent.AppendChild(nodeParent.OwnerDocument.CreateElement(moSubject.DataSetName));
            // The subject is always written first, ahead of every comp and rental.
            nodeAttribute = (XmlAttribute)nodeProperty.Attributes.Append(
                nodeProperty.OwnerDocument.CreateAttribute(PropAddrBase.kObjectSequenceAttribute));
            nodeAttribute.Value = PropAddrSubject.GetObjectSequenceTypeDescriptor(moSubject.ObjectType);
            foreach (DataColumn colX in moSubject.Properties.Columns)
            {
                nodeSetElement = (XmlElement)nodeProperty.AppendChild(nodeProperty.OwnerDocument.CreateElement(colX.Caption));

                // Decimal columns use six places in the current culture, so 37.1234567 is written
                // as "37.123457".
                if (colX.DataType == System.Type.GetType("System.Decimal"))
                {
                    nodeSetElement.InnerText =
                        ((decimal)(moSubject.Properties.Rows[0][colX.Caption])).ToString("F6");
                }
                else
                {
                    nodeSetElement.InnerText = StringFunctor.ToUTF8(moSubject.Properties.Rows[0][colX.Caption].ToString());
                }
            }

            nodeUsps = nodeProperty.AppendChild(nodeProperty.OwnerDocument.CreateElement(kUspsNode));

            moSubject.SaveXml_PostalItems(nodeUsps);

            // Children are written in list order, which is the order LoadPropertiesFromXml adds
            // them back.
            for (nChildIndex = 0; nChildIndex < mlstProperties.Count; nChildIndex++)
            {
                nodeProperty = nodeParent.AppendChild(nodeParent.OwnerDocument.CreateElement(
                    mlstProperties[nChildIndex].DataSetName));
                nodeAttribute = (XmlAttribute)nodeProperty.Attributes.Append(
                    nodeProperty.OwnerDocument.CreateAttribute(PropAddrBase.kObjectSequenceAttribute));
                nodeAttribute.Value = PropAddrSubject.GetObjectSequenceTypeDescriptor(mlstProperties[nChildIndex].ObjectType);
                foreach (DataColumn colX in mlstProperties[nChildIndex].Properties.Columns)
                {
                    nodeSetElement = (XmlElement)nodeProperty.AppendChild(nodeProperty.OwnerDocument.CreateElement(colX.Caption));

                    // The transfer latitude and longitude fields keep their full precision,
                    // so every value of a child property is written as plain text.
                        nodeSetElement.InnerText =
                                StringFunctor.ToUTF8(mlstProperties[nChildIndex].Properties.Rows[0][colX.Caption].ToString());
                }
                nodeUsps = nodeProperty.AppendChild(nodeProperty.OwnerDocument.CreateElement(kUspsNode));

                mlstProperties[nChildIndex].SaveXml_PostalItems(nodeUsps);
            }

            // Any save switches advanced mode on for the rest of the run.
            if (!AlwaysInAdvancedMode)
            {
                AlwaysInAdvancedMode = true;
            }

            return bReturnValue;
        }

        #endregion

        public void ReleaseImages()
        {
            moDisplayOptions.ReleaseImages();

            // release loaded XML annotation data
            WizardMain.s_htLockedAnnotationView.Clear();

            foreach (PropAddrBase oProperty in mlstProperties)
            {
                oProperty.DisplayOptions.ReleaseImages();
            }
        }
    }
    #endregion
}
