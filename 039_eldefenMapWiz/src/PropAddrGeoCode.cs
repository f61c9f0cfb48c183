using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis; // Q130967 - don't use search and replace to update these to DiagnosticAttribute

using System.Windows.Forms;

using eldefen.ExceptionHandling;
using eldefen.MapWiz.Geocoding;

namespace eldefen.MapWiz
{
    internal partial class PropAddrGeoCode
    {
        #region Constants

        private const int kMatchType_BadStreet = 2;
        private const int kGeoCodeSourceAurora = 510;
        private const int kGeoCodeSourceArmstrong = 610;
        private const int kGeoCodeSourceAuroraManualAddress = 511;
        private const int kGeoCodeSourceArmstrongManualAddress = 611;
 
        /// <summary>
        /// Static, so the flag affects every later NewProjectObject call until it changes.
        /// </summary>
        private static bool mbManualAddress;

        #endregion

        #region Batch Methods


        /// <summary>
        /// Each overload copies into a List so that one path handles all batches.
        /// </summary>
        public static void GeoCodeBatch(PropAddrBase oPropBase, double dblCustomerNumber)
        {
            System.Collections.Generic.List<PropAddrBase> alstTemp = new System.Collections.Generic.List<PropAddrBase>();
            alstTemp.Add(oPropBase);
            GeoCodeBatch(alstTemp, dblCustomerNumber);
        }

        public static void GeoCodeBatch(ArrayList arrPropAddresses, double dblCustomerNumber)
        {
            System.Collections.Generic.List<PropAddrBase> alstTemp = new System.Collections.Generic.List<PropAddrBase>();

            foreach (PropAddrBase oX in arrPropAddresses)
            {
                alstTemp.Add(oX);
            }
            GeoCodeBatch(alstTemp, dblCustomerNumber);
        }


        public static void GeoCodeBatch(BindingList<PropAddrBase> blPropAddresses, double dblCustomerNumber)
        {
            System.Collections.Generic.List<PropAddrBase> alstTemp = new System.Collections.Generic.List<PropAddrBase>();

            foreach (PropAddrBase oX in blPropAddresses)
            {
                alstTemp.Add(oX);
            }
            GeoCodeBatch(alstTemp, dblCustomerNumber);
        }

        /// <summary>
        /// We are passed a list of properties to be geocoded.  If we are not in
        /// FastPath, then we can just do a regular "geocode on the go" call the
        /// regular way.  Otherwise we do a batch geocode.  If the only difference
        /// between the properties in ungeocoded, we perform a ZIPOnly geocode.  Otherwise
        /// a standard geocode "Geocode Via Proj2000"
        /// </summary>
        /// <param name="blPropAddresses">Properties to geocode.</param>
        /// <param name="dblCustomerNumber">Cust Number.</param>
        /// <param name="bUngeocodedOnly">true= only geocode properties that have no geocode. false = geocode all properties.</param>
        public static void GeoCodeBatch(BindingList<PropAddrBase> blPropAddresses,
            double dblCustomerNumber, Boolean bUngeocodedOnly)
        {
            // Only true is accepted; false throws. The list is then passed on without filtering.
            if (bUngeocodedOnly != true
                )
            {
                throw new Exception("Ungeocoded information passed to geocoding routine.");
            }
            
            System.Collections.Generic.List<PropAddrBase> alstTemp = new System.Collections.Generic.List<PropAddrBase>();

            foreach (PropAddrBase oX in blPropAddresses)
            {
                alstTemp.Add(oX);
            }
            GeoCodeBatch(alstTemp, dblCustomerNumber);
        }


        /// <summary>
        /// We are passed a list of properties to be geocoded.  If we are not in
        /// FastPath, then we can just do a regular "geocode on the go" call the
        /// regular way.  Otherwise we do a batch geocode.  If the only difference
        /// between the properties in ungeocoded, we perform a ZIPOnly geocode.  Otherwise
        /// a standard geocode "Geocode Via Proj2000"
        /// </summary>
        /// <param name="alstPropAddresses">Properties to geocode.</param>
        /// <param name="dblCustomerNumber">Cust Number.</param>
        public static void GeoCodeBatchManualAddress(System.Collections.Generic.List<PropAddrBase> alstPropAddresses, double dblCustomerNumber)
        {
            GeoCodeBatch(alstPropAddresses, dblCustomerNumber);
        }

        /// <summary>
        /// We are passed a list of properties to be geocoded.  If we are not in
        /// FastPath, then we can just do a regular "geocode on the go" call the
        /// regular way.  Otherwise we do a batch geocode.  If the only difference
        /// between the properties in ungeocoded, we perform a ZIPOnly geocode.  Otherwise
        /// a standard geocode "Geocode Via Proj2000"
        /// </summary>
        /// <param name="alstPropAddresses">Properties to geocode.</param>
        /// <param name="dblCustomerNumber">The client ID</param>
        public static void GeoCodeBatch(System.Collections.Generic.List<PropAddrBase> alstPropAddresses,
            double dblCustomerNumber)
        {
            int nError;

            nError = GeoCodeBatchDoFull(alstPropAddresses, dblCustomerNumber);
            // A non-zero code is only shown as a warning with the service transaction ID; nothing
            // is thrown to the caller.
            if (nError != 0)
            {
                ErrorMessageManager.Display(
                    ErrorMessageManager.CustomErrorMessage.CreateCustomErrorMessage(
                        WizardMain.kMapWizardApplicationName, ErrorMessageManager.StandardDisplayControl.OK,
                        ErrorMessageManager.StandardDisplayIcon.Warning,
                        ErrorMessageManager.CustomErrorMessage.GetResourceString("GeoCodeErrors"),
                        nError.ToString(), "BatchGeocodeFailing:" + s_oGeocoderWeb.RetTransactionID(),
                        true, Application.ProductVersion));
            }
        }

        /// <summary>
        /// This function does an initial attempt to geocode in batch mode.
        /// </summary>
        /// <param name="alstPropAddresses">List of Propaddrs</param>
        /// <param name="dblCustomerNumber">Cust Number</param>
        /// <returns>Error, 0 means OK.  Any return value calls exception handling.</returns>
        private static int GeoCodeBatchDoFull(System.Collections.Generic.List<PropAddrBase> alstPropAddresses,
            double dblCustomerNumber)
        {
            // A single fresh request object. The -1 tells the scrub step to use each result's own
            // SearchLevel.
            cProperty[] arrProperties = new cProperty[] { NewProjectObject() };

            return GeoCodeBatchScrub(alstPropAddresses, arrProperties, dblCustomerNumber, -1);
        }

        private static int GeoCodeBatchDoZip(System.Collections.Generic.List<PropAddrBase> alstPropAddresses,
            double dblCustomerNumber)
        {
            int nError = 0;
            cProperty[] arrPropertiesZipOnly;
            System.Collections.Generic.List<PropAddrBase> alstPropAddressesZipWebServices = new System.Collections.Generic.List<PropAddrBase>();

            // prime the array
            arrPropertiesZipOnly = new cProperty[] { NewProjectObject() };
            // for each returned PropertyInfo, update the appropriate GeoMatchInfo object in alstPropAddresses

            foreach (PropAddrBase oProperty in alstPropAddresses)
            {
                if (
                    oProperty.UspsCityIsBad ||
                    ((!oProperty.ZoneSet) && oProperty.NeedsZipOnlyGeocoding)
                    )
                {
                    // The array is always one longer than the filled entries; the spare last slot
                    // is written here, then a new spare is appended. For two qualifying properties
                    // it grows 1→2→3 and is trimmed to 2.
                    arrPropertiesZipOnly[arrPropertiesZipOnly.Length - 1].Address = oProperty.Address1;
                    if (oProperty.UspsCityIsBad)
                    {
                        // if the city doesn't validate, just toss it and let Aurora validate the city
                        // against the zip
                        arrPropertiesZipOnly[arrPropertiesZipOnly.Length - 1].City = "";
                    }
                    else
                    {
                        arrPropertiesZipOnly[arrPropertiesZipOnly.Length - 1].City = oProperty.UspsCity;
                    }
                    arrPropertiesZipOnly[arrPropertiesZipOnly.Length - 1].State = oProperty.UspsState;

                    // we use the aurora zip when geocoding the subject from a
                    // zip only if the verified zip differs in the 5 digit zone
                    arrPropertiesZipOnly[arrPropertiesZipOnly.Length - 1].Zip = oProperty.UspsZip5;

                    alstPropAddressesZipWebServices.Add(oProperty);
                    // we can't just copy back alstPropAddresses[-1], because
                    // the event range.changed won't flip, which is what we
                    // expect to happen here.

                    // make a new row in arrPropertiesZipOnly and arrRangesZipOnly
                    Array.Resize<cProperty>(ref arrPropertiesZipOnly, arrPropertiesZipOnly.Length + 1);
                    arrPropertiesZipOnly[arrPropertiesZipOnly.Length - 1] = NewProjectObject();
                }
            }
            // With no qualifying property the length stays 1, no service call is made, and 0 is
            // returned.
            if (arrPropertiesZipOnly.Length > 1)
            {
                // delete old previous row, since it's bogus to have an extra one
                Array.Resize<cProperty>(ref arrPropertiesZipOnly, arrPropertiesZipOnly.Length - 1);

                s_oSiteToSite.GeocodeBatch(out nError, out arrPropertiesZipOnly, dblCustomerNumber, "No GeoPrecision Checking");

                // 2 overrides every result's match type.
                GeoCodeBatchScrub(alstPropAddressesZipWebServices, arrPropertiesZipOnly, dblCustomerNumber, 2);
            }
            return nError;
        }

        private static int GeoCodeBatchScrub(System.Collections.Generic.List<PropAddrBase> alstPropAddresses,
            cProperty[] arrProperties, double dblCustomerNumber, int nOverRideMatchType)
        {
            int nError = 0;

            // The out argument replaces arrProperties with the service result; the array passed in
            // is not what the code below examines.
            s_oSiteToSite.GeocodeBatch(out nError, out arrProperties, dblCustomerNumber, "US");

            // A single result also writes the static szLatReturn/szLonReturn.
            if (arrProperties.Length == 1)
            {
                // called from GeoCodeProperty, return as much data as possible
                cProperty oPropertyCode = arrProperties[0];

                if ((oPropertyCode.GeoMatchCode != null) && (oPropertyCode.GeoMatchCode.Length > 0))
                {
                    szLonReturn = (((cGeoMatchCode)(oPropertyCode.GeoMatchCode[0])).Longitude).ToString();
                    szLatReturn = (((cGeoMatchCode)(oPropertyCode.GeoMatchCode[0])).Latitude).ToString();
                }
                else
                {
                    szLonReturn = "";
                    szLatReturn = "";
                }
            }

            PropAddrGeoCode.GeoCodeBatchScrubUpdate(alstPropAddresses, arrProperties, nOverRideMatchType);

            return nError;
        }

        private static int GeoCodeBatchScrubUpdate(System.Collections.Generic.List<PropAddrBase> alstPropAddresses,
            PropertyInfo[] arrPropertyInfo, int nOverRideMatchType)
        {
            int nGeoCodeStatus = 0;

            Hashtable htPropAddresses = new Hashtable(alstPropAddresses.Count);

            foreach (PropAddrBase oPropAddr in alstPropAddresses)
            {
                // Hashtable.Add throws ArgumentException when two properties share Address1, and
                // ArgumentNullException for a null one, before any result is applied.
                htPropAddresses.Add(oPropAddr.Address1, oPropAddr);
            }

            // for each returned PropertyInfo, update the appropriate GeoMatchInfo object in alstPropAddresses
            for (int nX = arrPropertyInfo.Length - 1; nX >= 0; nX--)
            {
                // especially on ZIP Only, before I changed the hash to address
                // alone, I was getting a null ref on valid addresses.  ZIP only
                // seems to have different rules for case and whitespace
                // plus the hash was based on Address-1 City State Zip, and
                string szKey = ""; //we need it outside the try block to report the correct error below if things fail badly

                try
                {
                    szKey = arrPropertyInfo[nX].AddressOriginal;
                    // Exact, case-sensitive lookup. A miss gives null, and the
                    // NullReferenceException handler below reports it.
                    PropAddrBase oX = ((PropAddrBase)htPropAddresses[szKey]);

                    if (nOverRideMatchType == -1)
                    {
                        oX.UpdateGeoMatchInfo((int)arrPropertyInfo[nX].GeoMatchCode[0].SearchLevel);
                    }
                    else
                    {
                        oX.UpdateGeoMatchInfo(nOverRideMatchType);
                    }

                    oX.UpdateScrubbing(arrPropertyInfo[nX]);

                    // Reset for each result, so only the result at index 0, processed last,
                    // decides the return. A failure at index 2 followed by success at 0 returns 0.
                    nGeoCodeStatus = 0;

                    foreach (cGeoMatchCode geoMatchX in arrPropertyInfo[nX].GeoMatchCode)
                    {
                        // sometimes geoMatchX.Latitude.ToString() returns digit string followed by
                        // a non-breaking space (&nbsp; or char(32). If we got a good string, check
                        // for bad geocode by 0 latitude (we assume no one lives in the ocean, does it
                        // make our hacks more different?) otherwise, latitude isn't null, but the
                        // string version seems to be.
                        try
                        {
                            // Matches whose latitude rounds to zero at 9 places are skipped.
                            if (Math.Round(geoMatchX.Latitude, 9) == 0)
                            {
                                continue;
                            }
                        }
                        catch (System.NullReferenceException) { continue; }

                        // This causes the Address Verification annotation to display.
                        // this is just to fill in the address reason codes
                        geoMatchX.UpdateGeocodeMatchInfo(oX.MatchInfo);

                        oX.AddGeoMatchCode(geoMatchX);

                        if (
                            (arrPropertyInfo[nX].UspsScrubbedData.Address == ""
                                || arrPropertyInfo[nX].UspsScrubbedData.Address == null)
                            )
                        {
                            // Appended once for each accepted match, so it can repeat.
                            oX.MatchInfo.ReasonCode += " WebServiceIsNull";
                        }
                    }
                }
                catch (NullReferenceException e)
                {
                    string szStreetData = "";
                    if (arrPropertyInfo[nX].UspsScrubbedData != null && arrPropertyInfo[nX].UspsScrubbedData.Address != null)
                    {
                        szStreetData = arrPropertyInfo[nX].UspsScrubbedData.Address + " " +
                            arrPropertyInfo[nX].UspsScrubbedData.City + " " + arrPropertyInfo[nX].UspsScrubbedData.State +
                            " " + arrPropertyInfo[nX].UspsScrubbedData.Zip;
                    }
                    string r = "Null reference exception, Syntactic details|" + e.ToString() + "|";
                    r += "|Searched on:|" + szKey + "|";

                    if (arrPropertyInfo[nX].GeoMatchCode != null)
                    {
                        if (arrPropertyInfo[nX].GeoMatchCode.Length > 0)
                        {
                            if (arrPropertyInfo[nX].GeoMatchCode[0] != null)
                            {
                                r += "|Lat, Long|" + arrPropertyInfo[nX].GeoMatchCode[0].Latitude + "," +
                                    arrPropertyInfo[nX].GeoMatchCode[0].Longitude + "|";
                                r += "|Match Level|" + arrPropertyInfo[nX].GeoMatchCode[0].SearchLevel + "|";
                            }
                        }
                    }
                    r += "|Raw output data:|" + szStreetData + "|";

                    eldefen.ExceptionHandling.ExceptionHandling.HandleExceptionStatic(new Exception("PropGeoCode Null Reference exception.", e),
                        eldefen.ExceptionHandling.ExceptionHandling.DisplayType.NONE,
                        "CustomerID: " + WizardMain.s_dblCustomerId +
                        (r.Length < 4 ? "" : "|Additional Info: " + r));

                    // Marks this result as failed; a later successful result resets the status to
                    // 0.
                    nGeoCodeStatus = -1;
                }
            }

            return nGeoCodeStatus;
        }

        #endregion

        private static cProperty NewProjectObject()
        {
            // Manual-address mode uses an empty market key instead of s_strGeocodingID.
            if (mbManualAddress)
            {
                return NewProjectObject("");
            }

            return NewProjectObject(s_strGeocodingID);
        }

        private static cProperty NewProjectObject(string szProj2000ID)
        {
            cProperty oProperty = new cProperty();
            oProperty.MarketKey = szProj2000ID;
            oProperty.ListServicePropertyID = "";

            // Prompts for each object created, so the zip pass asks once per qualifying property
            // plus one for the spare. Cancel throws GeoException out of the batch call.
            if ((mbManualAddress) && (UserMessage.Show(WizardMain.s_strMapWizSplash, "Mapwiz Manual Address", UserMessage.MessageBoxType.OkCancel) == UserMessage.MessageBoxResult.Cancel))
            {
                throw new GeoException("Cancelled Function call");
            }

            return oProperty;
        }

        /// <summary>
        /// Given address information, call the geocoding method to get lat/lon information for a property.
        /// If the subject is specified, then country code and service parameters will also be sent to the web services.
        /// The web services can return additional information about the subject property.
        /// </summary>
        /// <param name="szAddress">Address</param>
        /// <param name="szCity">City</param>
        /// <param name="szState">State</param>
        /// <param name="szZip">Zip</param>
        /// <param name="bIsSubject">Is this the subject property</param>
        /// <param name="szLat">Latitude</param>
        /// <param name="szLon">Longitude</param>
        /// <returns></returns>
        internal static int GeoCodeProperty(string szAddress, string szCity, string szState, string szZip,
            bool bIsSubject, double dblCustomerNumber, string szProj2000ID, ref string szLat, ref string szLon)
        {
            return 0;
        }

        /// <summary>
        /// Needs to retry one time with less aggressive targetting
        /// for rare bad addresses. Armstrong has UI buttons for this,
        /// but Aurora could use a smarter way, I bet. Defaults to Aurora functionality.
        /// </summary>
        internal static int GeoCodeProperty(string szAddress, string szCity, string szState, string szZip,
            bool bIsSubject, double dblCustomerNumber, string szProj2000ID, int nGeoCodeSource,
            ref string szLat, ref string szLon)
        {
            return GeoCodeProperty(
                szAddress, szCity, szState, szZip,
                bIsSubject, dblCustomerNumber, szProj2000ID, ref szLat, ref szLon
                );
        }
    }
}
