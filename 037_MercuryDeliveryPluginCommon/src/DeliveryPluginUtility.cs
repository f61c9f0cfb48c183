using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.AccessControl;
using System.Text;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using static eldefen.Common.Library.Utility;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Library;
using Mercury.Orders;
using Oracle.ManagedDataAccess.Client;
using CommandType = System.Data.CommandType;
using Convert = System.Convert;
using ProductInfo = eldefen.Common.Library.ProductInfo;

namespace Mercury.DeliveryPlugin.Common
{
#if DELIVERY_PLUGIN_UTILITY // not built yet: written on a layer no part holds (UpdatePluginManager,
    // FileOpsService/IFileOps, SaveTrackingData, GetActiveReportPath, the other half of this partial class, ...)
    public static partial class DeliveryPluginUtility
    {
        /// <summary>
        /// Works recursively on the directory, its files and all sub-directories. When inherit is
        /// false, the inherited rules are copied in as explicit ones before protection is turned
        /// on. Any failure is only written to debug output, so a partial change can remain.
        /// </summary>
        internal static void InheritPermissionsFromParent(string strDirectoryPath, bool bInherit)
        {
            try
            {
                // Turn inheritance of the parent's permissions on or off, keeping the existing rules
                DirectorySecurity directorySecurity = Directory.GetAccessControl(strDirectoryPath);
                directorySecurity.SetAccessRuleProtection(!bInherit, true);
                Directory.SetAccessControl(strDirectoryPath, directorySecurity);

                // Apply to the files in this directory
                foreach (string strFile in Directory.GetFiles(strDirectoryPath))
                {
                    FileSecurity fileSecurity = File.GetAccessControl(strFile);
                    fileSecurity.SetAccessRuleProtection(!bInherit, true);
                    File.SetAccessControl(strFile, fileSecurity);
                }

                // Recurse through sub-directories and apply
                foreach (string strDirectory in Directory.GetDirectories(strDirectoryPath))
                {
                    InheritPermissionsFromParent(strDirectory, bInherit);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("Failed to modify access control on " + strDirectoryPath + ": " + e.Message);
            }
        }

        public static bool AutomaticPluginUpdatesEnabled
        {
            get { return SettingsManager.Instance.EnableAutomaticPluginUpdates; }
        }

        private static bool IsXsomEnabled()
        {
            return eldefen.Common.Library.Extensions.WorkspaceEntityExtensions.IsCurrentFileEnvelopeType2();
        }

        private static string GetXsomPrintOptions(AvailablePlugin plugin)
        {
            string strForm = "";

            // XSOM form XML is only produced for the FDELIVERY plugin when the current file uses
            // the type 2 envelope.
            if (IsXsomEnabled() && string.Equals(plugin.PluginCode, "FDELIVERY", StringComparison.OrdinalIgnoreCase))
            {
                // create XSOM FNM XML
                string strXsomFnmXml = GenerateXsomFnmXml();

                AppPrintOptions appPrintOptions = AppPrintOptions.GetAppPrintOptions(LoanData);

                eldefen.Common.Library.Extensions.WorkspaceEntityExtensions.GetOrderReportsAndAddendaList(new WorkspaceEntity(), appPrintOptions);
                // The generated XML is added once for each selected report that has a Fannie Mae
                // path, so two such reports add it twice.
                foreach (AppPrintOptions.ReportItem ri in appPrintOptions.Reports)
                {
                    // the FannieMaePath property tells us that the report contains XSOM content
                    if (ri.IsSelected && !String.IsNullOrEmpty( ri.FannieMaePath ) )
                        strForm += strXsomFnmXml;
                }
            }
            return strForm;
        }

        private static string GetRelativeDownloadPath(string strDownloadDir)
        {
            string strRelativeDownloadPath;
            MercOrders oOrders;
            MercOrder oOrder;

            strRelativeDownloadPath = strDownloadDir.Replace ( ProductInfo.DataWorkspacePath, "" );
            // Strips the workspace root and replaces the form numbers 1004, 1073 and 1025 with
            // "FormType". The path is then cut after its first backslash.
            strRelativeDownloadPath = strRelativeDownloadPath.Replace ( "file", "" ).Replace ( "1004", "FormType" ).Replace ( "1073", "FormType" ).Replace ( "1025", "FormType" );
            strRelativeDownloadPath = strRelativeDownloadPath.Substring ( 0, strRelativeDownloadPath.IndexOf ( @"\" ) + 1 );
            strRelativeDownloadPath = strRelativeDownloadPath + GetLoanOrderIDAndX ();

            int nSuffix = 0;
            string strNewPath = strRelativeDownloadPath;
            oOrders = Orders;
            oOrder = oOrders.GetOrderById ( OrderId );
            // Adds _v1, _v2 and so on while the directory exists, but reuses an existing directory
            // that already holds the received XML for this order.
            while ( Directory.Exists ( strNewPath ) )
            {
                if ( File.Exists ( Path.Combine ( strNewPath, oOrder.AdditionalProperties ["RECEIVED_XML"] ) ) )
                    break;

                nSuffix++;
                strNewPath = strRelativeDownloadPath + "_v" + nSuffix.ToString ();
            }

            return strNewPath;
        }

        public static void RemoveTemporaryDirectory(string strTempPath)
        {
            string [] strDataIDs = GetDataIds();

            string tempPath = Path.Combine(Path.GetTempPath(), FileIOUtilities.GetTempFolderName(strTempPath)); 

            if ( Directory.Exists(tempPath) )
            {
                bool bWorksheetInUse = false;
                string [] strDirectories = Directory.GetDirectories(tempPath);             // Get sub-folders within this directory
                int nDirectoryIndex = 0;

                // The temp directory is kept whenever any sub-folder name contains one of the
                // current data ids, so another open worksheet may still be using it.
                while ( !bWorksheetInUse && nDirectoryIndex < strDirectories.Length )     // Check whether any worksheets are using these files
                {
                    int nDataIdIndex = 0;
                    while ( !bWorksheetInUse && nDataIdIndex < strDataIDs.Length )
                    {
                        bWorksheetInUse |= strDirectories [nDirectoryIndex].Contains ( strDataIDs [nDataIdIndex++] );
                    }

                    nDirectoryIndex++;
                }

                if ( !bWorksheetInUse )
                {
                    // OK, these temp files are no longer being referenced by any other worksheets, remove this directory

                    InheritPermissionsFromParent ( tempPath, true );

                    try
                    {
                        Directory.Delete ( tempPath, true );
                    }
                    catch
                    {
                    }
                }
            }
        }

        public static bool RefreshAvailablePlugins(bool bForce = false)
        {
            return RefreshAvailablePlugins(bForce, false);
        }

        /// <summary>
        /// A call with only bForce is ambiguous between the two overloads, so callers pass both
        /// arguments or neither.
        /// </summary>
        public static bool RefreshAvailablePlugins(bool bForce = false, bool bServiceUser = false)         // Default value for bServiceUser is false, just called by UI
        {
            bool bPluginStateChanged;
            eldefen.Common.Library.SettingsManager oSettingsManager = eldefen.Common.Library.SettingsManager.Instance;
            string strLastUpdate;
            DateTime dtLastUpdate;
            TimeSpan tsExpiration;

            bPluginStateChanged = UpdatePluginManager.CreateOrUpdateManagerLocalXml();  // Update available plugin XML
            UpdatePluginManager.CreateLastUpdateCheckFileIfNotExists();                 // Create empty date file if needed

            strLastUpdate = oSettingsManager.GetSettingsXmlValue            // Check time threshold for refreshing XML data
                                (
                            DeliveryPluginSettings.DeliveryPluginsXPath + "/PluginManagerLastUpdate",
                            DateTime.FromBinary(0).Ticks.ToString()     // Default to 1/1/0001 12:00:00 AM
                                );

            // The stored value is ticks. The default of 0 ticks is the year 1, which always counts
            // as expired and forces a server refresh.
            dtLastUpdate = new DateTime(Convert.ToInt64(strLastUpdate));
            tsExpiration = DeliveryPluginSettings.GetAvailablePluginsExpiration();

            // Service callers always refresh, whatever the time since the last update.
            if (bForce || (DateTime.Now - dtLastUpdate) >= tsExpiration || bServiceUser)      // Was the last refresh outside our threshold or being called by the service?
            {
                UpdatePluginManager.RefreshPluginXmlDataFromServer();

                oSettingsManager.SetSettingsXmlValue
                    (
                    DeliveryPluginSettings.DeliveryPluginsXPath + "/PluginManagerLastUpdate",
                    DateTime.Now.Ticks.ToString()
                    );
            }

            // Reports only whether the local plugin XML changed, not whether the server refresh
            // ran.
            return bPluginStateChanged;
        }

        public static bool DoesReportHaveAssociatedPlugin(string strReportPath, bool bOpenReport)
        {
            bool bAssociatedPlugin = false;

            if (string.IsNullOrEmpty(strReportPath))
                strReportPath = GetActiveReportPath();

            if (!string.IsNullOrEmpty(strReportPath) && FileOpsService.IsParsableStatusFile(strReportPath))
            {
                IFileOps cache = FileOpsService.GetFileOps(FileOpsService.ActiveLoanCache);

                try
                {
                    cache.ImportStatusReportXmlFile(strReportPath);

                    TotalXmlData oXmlData = new TotalXmlData(cache.GetDataByLoanFile());

                    string strClientId = oXmlData.GetValue(AppraisalInformation.ClientIDElementPath);
                    string strClientName = oXmlData.GetValue(AppraisalInformation.ClientNameElementPath);

                    // An empty plugin code means the order has no associated plugin.
                    string strPluginCode = Orders.GetPluginCodeForOrderIdByClient(OrderId, strClientId, strClientName);

                    if (!string.IsNullOrEmpty(strPluginCode))
                    {
                        bAssociatedPlugin = true;
                    }

                    // Set these values in case we're about to deliver

                    string strRefFileNumber = oXmlData.GetValue(DataPath.ReferenceFileNumber);
                    if ( strRefFileNumber.Length > 0 )
                    {
                        int nSequenceNumber = 1;

                        if (!string.IsNullOrEmpty(strPluginCode))
                        {
                            // Example: reference file number "ABC" with plugin code "XP" becomes
                            // "ABC_XP".
                            strRefFileNumber = strRefFileNumber + "_" + strPluginCode;              // Suffix plugin code
                        }

                        // Tracking data is only written when the report is being opened; the
                        // sequence number is always 1 here.
                        if ( bOpenReport )      // Assume we will only open the report if we're ready to deliver
                        {
                            SaveTrackingData("ReferenceFileNumber", strRefFileNumber);
                            SaveTrackingData("ReportSequenceNumber", nSequenceNumber.ToString(), bOpenReport);
                        }
                    }
                }
                catch
                {
                }
            }

            return bAssociatedPlugin;
        }

        public static bool ValidateSelectedPluginByOrder(MercOrder order, AvailablePlugin destinationPlugin)
        {
            // validate the selected plugin against the plugin associated with the order

            bool bRetVal = false;
            // Returns true only when the order's plugin is present in the available list and
            // matches the selected destination, compared without case.
            AvailablePluginCollection col;

            // get the active report path

            string strReportPath = GetActiveReportPath();

            if (!string.IsNullOrEmpty(strReportPath) && IsStatusReportReady(strReportPath))
            {
                // read the XML from the report and get data

                IFileOps cache = FileOpsService.GetFileOps(FileOpsService.ActiveLoanCache);

                cache.ImportStatusReportXmlFile(strReportPath);

                TotalXmlData oXmlData = new TotalXmlData(cache.GetDataByLoanFile());

                // get the values from the xml

                string strClientId = oXmlData.GetValue(AppraisalInformation.ClientIDElementPath);
                string strClientName = oXmlData.GetValue(AppraisalInformation.ClientNameElementPath);

                // get the plugin code from the order given the order ID and client id/name

                string strPluginCode = Orders.GetPluginCodeForOrderIdByClient(order.OrderID, strClientId, strClientName);

                // if we found a plugin code then continue

                if (strPluginCode.Length > 0)
                {
                    // get the plugin from available plus list

                    col = UpdatePluginManager.LoadAvailablePlugins();

                    // go through the available plugins in the list

                    foreach (AvailablePlugin plugin in col.Plugins)
                    {
                        // check for matching plugin code

                        if (string.Compare(plugin.PluginCode, strPluginCode, true) == 0)
                        {
                            // check to see if the found plugin code is the one selected

                            if ( destinationPlugin != null && string.Compare(plugin.PluginCode, destinationPlugin.PluginCode, true) == 0)
                            {
                                // enable the button and bypss the warning

                                bRetVal = true;
                            }
                            else
                            {
                                // just copmare the boolean returned or not does not matter.  Move on to the next plugin

                                // that is in the list if you get here

                                continue;
                            }
                        }
                        else
                        {
                            // plugin code did not match get the next plugin or fall out if you get here

                            continue;
                        }

                        // The loop is only left here after a match; every other path continues to
                        // the next plugin.
                        break;      // just break the foreach loop
                    }
                }
            }

            return bRetVal;
        }

        public static void PopulateTrackingData(TotalXmlData xmlData, DeliveryTrackingData trackingData, MercOrder order = null)
        {
            if (xmlData != null)
            {
                trackingData.Data.ClientCode = xmlData.GetValue(DataPath.ClientID);
                trackingData.Data.ClientName = xmlData.GetValue(DataPath.ClientName);

                if ( order == null )
                {
                    MercOrders orders = new MercOrders();

                    // Without an order, the one-based ReportSequenceNumber picks an entry from the
                    // reference-number search, and the bounds check skips a missing one.
                    orders.SearchByReferenceFileNumber(trackingData.ReferenceFileNumber, Settings.Instance.DownloadHours, false);

                    // A sequence number of 0 or less passes this check and would index at -1 or
                    // below.
                    if (orders.Count >= trackingData.ReportSequenceNumber)
                        order = orders[trackingData.ReportSequenceNumber - 1];
                }

                if (order != null)
                {
                    IFileOps cache = FileOpsService.GetFileOps(FileOpsService.ActiveLoanCache);

                    trackingData.Data.CustomerKey = StringHelper.ConvertNull(order.OrderNumber);
                    trackingData.Data.VendorOrderIdentifier = StringHelper.ConvertNull(order.AdditionalProperties [OrderStatus.ShortenedVendorOrderIdentifierKey ] );
                    trackingData.Data.MCFOrderID = StringHelper.ConvertNull(order.OrderID);
                    // When the loan cache is unavailable, an empty doc identifier is used.
                    trackingData.Data.DocIdentifier = cache != null ? StringHelper.ConvertNull ( cache.GetData ( ReportPage.UCDDocIDElementPath ) ) : "";
                }
            }
        }

        //
        // Public methods
        //

        public static DeliveryInitiateReturn DeliveryInitiate(IDeliveryPluginHost host)
        {
            DeliveryInitiateReturn deliveryInitiateReturn = new DeliveryInitiateReturn();
            deliveryInitiateReturn.Success = false;

            // get the tracking data xml

            string strFile = GetTrackingData("OriginalXML");

            // check if it is blank
            if (strFile == "")
            {
                // An empty path means the original XML was never recorded. A null path still
                // succeeds, using empty XML data.
                deliveryInitiateReturn.Response = DeliveryInitiateReturn.CannotFindOriginalXMLEnum;
                return deliveryInitiateReturn;
            }

            // check if file exists

            if (strFile == null || File.Exists(strFile) == true)
            {
                deliveryInitiateReturn.Success = true;

                // get the XML 
                TotalXmlData xmlData = new TotalXmlData();

                if (strFile != null)
                {
                    // Reads the copy in the temporary folder, not the original path that was
                    // checked for existence.
                    xmlData = new TotalXmlData ( Path.Combine ( TemporaryPath, FileIOUtilities.GetFileName ( strFile ) ) );      // Use the temporary copy of the original XML
                }

                // populate the tracking data from the xml and set it to the plugin page
                PopulateTrackingData(xmlData, host.Page.TrackingData);
            }
            else
            {
                deliveryInitiateReturn.Response = DeliveryInitiateReturn.CannotFindOriginalXMLEnum;
            }

            return deliveryInitiateReturn;
        }

        public static List<AvailablePlugin> GetAvailablePlugins()
        {
            bool bConvertXmlToXap;

            List<AvailablePlugin> oAvailablePlugins;
            AvailablePluginCollection col;

            // call this to refresh available plugins before we call GetAvailablePlugins

            bConvertXmlToXap = RefreshAvailablePlugins(false);
            // The refresh result is overwritten. Each of these methods calls the refresh,
            // conversion, load and addenda steps in this order.
            bConvertXmlToXap = UpdatePluginManager.ConvertXmlToXap();
            
            // completely refresh availablePlugins XML in the event that we just installed a new plugin

            col = UpdatePluginManager.LoadAvailablePlugins(null);

            oAvailablePlugins = col.Plugins;

            // now ensure destination addenda exist for each plugin type

            foreach (AvailablePlugin plugin in oAvailablePlugins)
            {
                UpdatePluginManager.EnsureDestinationAddendaForPlugin(plugin);
            }

            // now return the available plugins

            col = UpdatePluginManager.LoadAvailablePlugins(null);

            oAvailablePlugins = col.Plugins;

            return oAvailablePlugins;
        }

        public static IntegrationResult GetAvailablePlugins(eldefen.Common.Library.ProductInfo.Applications callingProduct)
        {
            bool bConvertXmlToXap;

            AvailablePluginCollection col, oAvailablePlugins;

            IntegrationResult oResult;

            // call this to refresh available plugins before we call GetAvailablePlugins

            bConvertXmlToXap = RefreshAvailablePlugins(false);
            bConvertXmlToXap = UpdatePluginManager.ConvertXmlToXap();
            
            // completely refresh availablePlugins XML in the event that we just installed a new plugin

            col = UpdatePluginManager.LoadAvailablePlugins(null);

            oAvailablePlugins = col;

            // now ensure destination addenda exist for each plugin type

            // This process writes files to the disk, and it is not recommended to call UAD functions from external apps
            // Only do this for the desktop products
            int nProduct = (int)callingProduct;
            // Only the desktop products with values 0 and 1 write addenda files to disk.
            if ( nProduct == 0 || nProduct == 1 )
            {
                foreach (AvailablePlugin plugin in oAvailablePlugins.Plugins)
                {
                    UpdatePluginManager.EnsureDestinationAddendaForPlugin(plugin);
                }
            }

            // now get new copy of the plugins
            // don't call LoadAvailablePlugins where we refresh the xml again

            col = OEF.Instance.Data;
            oAvailablePlugins = col;

            // set up the result that will determine if the plugin ran
            oResult = new IntegrationResult();

            oResult.Success = true;

            // return the Available Plugins List
            oResult.Result = oAvailablePlugins;

            return oResult;
        }

        public static List<object> GetAllAvailablePlugins(eldefen.Common.Library.ProductInfo.Applications callingProduct)
        {
            // call this to refresh available plugins before we call GetAvailablePlugins

            bool bConvertXmlToXap = RefreshAvailablePlugins(false);
            bConvertXmlToXap = UpdatePluginManager.ConvertXmlToXap();

            // completely refresh availablePlugins XML in the event that we just installed a new plugin;
            AvailablePluginCollection oAvailablePlugins = UpdatePluginManager.LoadAvailablePlugins(null);

            // now ensure destination addenda exist for each plugin type

            // This process writes files to the disk, and it is not recommended to call UAD functions from external apps
            // Only do this for the desktop products
            int nProduct = (int)callingProduct;
            if (nProduct == 0 || nProduct == 1)
            {
                foreach (AvailablePlugin plugin in oAvailablePlugins.Plugins)
                {
                    // Only plugins with a plugin code that are installed locally
                    if (!string.IsNullOrEmpty(plugin.PluginCode) && plugin.Url.StartsWith("file://"))
                        UpdatePluginManager.EnsureDestinationAddendaForPlugin(plugin);
                }
            }

            // now get new copy of the plugins
            // don't call LoadAvailablePlugins where we refresh the xml again

            AvailablePluginCollection oColl = OEF.Instance.Data;

            //we need to pass the list to another method which returns the list as object
            //so the list can be casted on the called side.
            List<AvailablePlugin> lst = oColl.Plugins;

            List<object> list = new List<object>();

            foreach (var o in lst)
            {
                // Items are boxed as objects so the receiving side can cast them. The last element
                // is the collection timestamp, not a plugin.
                list.Add(o);
            }

            //add some additional information to return.
            list.Add(oAvailablePlugins.TimeStamp);

            // return the Available Plugins List
            return list;
        }

    }
#endif

    // Built: the report's completion recorded in the database (the rest of the class needs the layer named above).
    public static partial class DeliveryPluginUtility
    {
        public static MercOrders GetMercOrders()
        {
            return Orders;
        }

        public static void RecordUploadSuccess(IDeliveryPluginHost host)
        {
            if ( !string.IsNullOrEmpty ( host.View.TrackingData.DeliveryReportInfo_Trimmed.OrderIdentifier ) )
            {
                MercOrders oOrders = DeliveryPluginUtility.GetMercOrders ();

                oOrders.SearchByReferenceFileNumber ( host.View.TrackingData.ReferenceFileNumber, Settings.Instance.DownloadHours, false );       // Big query - loads select, basic and export values

                MercOrder oCompletedOrder = null;

                // The sequence number is one-based, so a value of 0 or less would index before the
                // list.
                if ( host.View.TrackingData.ReportSequenceNumber <= oOrders.Count )      // Make sure we actually have an order
                    oCompletedOrder = oOrders [host.View.TrackingData.ReportSequenceNumber - 1];

                if ( oCompletedOrder != null )
                {
                    // get the value for the kind of report should be logged from settings table

                    string strReportTrackingType = DBInterface.Instance.GetSetting ( "Report_Tracking_Type" ) ?? DefaultValues.ReportTrackingType;

                    // An empty reports_performed value is treated as "S". A value of "P" is never
                    // overwritten here.
                    string strReportsPerformed = string.IsNullOrEmpty ( oCompletedOrder.ReportsPerformed ) ? "S" : oCompletedOrder.ReportsPerformed;
                    strReportsPerformed = strReportsPerformed.ToUpper ();

                    // check to see if we need to update the reports performed for the order
                    if ( string.Compare ( strReportTrackingType, DefaultValues.ReportTrackingType, true ) != 0 && strReportsPerformed != "P" )
                        if ( string.IsNullOrEmpty ( strReportsPerformed ) || strReportsPerformed != strReportTrackingType.ToUpper ( ) )
                        {
                            // we have to update the order report time and the reporttype based on the setting

                            string strSql;  // for the upate query
                            OracleCommand cmd;

                            strSql = @"update orders set reports_performed = :1, report_time = systimestamp where order_id = :2";

                            cmd = new OracleCommand ( strSql );
                            cmd.CommandType = CommandType.Text;
                            cmd.BindByName = true;

                            // report type parameter

                            cmd.Parameters.Add ( "1", OracleDbType.Varchar2, 1 ).Value = strReportTrackingType.ToUpper ();

                            // order id parameter

                            cmd.Parameters.Add ( "2", OracleDbType.Varchar2, 8 ).Value = oCompletedOrder.OrderID;

                            var dbi = Library.DBInterface.Instance;
                            // updaate query

                            dbi.ExecuteNonQuery ( cmd );
                        }
                }
            }
        }

    }

    // Built: the pre-check recorded on its order, and the HTTP posts.
    public static partial class DeliveryPluginUtility
    {
        public static void RecordPreCheckComplete(IDeliveryPluginHost host)
        {
            try
            {
                if ( !string.IsNullOrEmpty ( host.View.TrackingData.DeliveryReportInfo_Trimmed.OrderIdentifier ) )
                {
                    MercOrders oOrders = DeliveryPluginUtility.GetMercOrders ();

                    oOrders.SearchByReferenceFileNumber ( host.View.TrackingData.ReferenceFileNumber, Settings.Instance.DownloadHours, false );       // Big query - loads select, basic and export values

                    MercOrder oPreCheckedOrder = null;

                    if ( host.View.TrackingData.ReportSequenceNumber <= oOrders.Count )      // Make sure we actually have an order
                        oPreCheckedOrder = oOrders [host.View.TrackingData.ReportSequenceNumber - 1];

                    if ( oPreCheckedOrder != null )
                    {
                        string strReportsPerformed = string.IsNullOrEmpty ( oPreCheckedOrder.ReportsPerformed ) ? "S" : oPreCheckedOrder.ReportsPerformed;
                        strReportsPerformed = strReportsPerformed.ToUpper ();

                        // look for precheck order exchange files - if we have one of these exchange file types, set the 
                        // Order.Reports_Performed field to "P" w/ report date and user
                        if ( oPreCheckedOrder.OrderType == OrderType.PreCheckDueDiligence
                              || oPreCheckedOrder.OrderType == OrderType.PreCheckDueDiligenceCTA 
                              || oPreCheckedOrder.OrderType == OrderType.PreCheckDueDiligenceFHA 
                              || oPreCheckedOrder.OrderType == OrderType.PreCheckFastTrackPreEndorsement 
                              || oPreCheckedOrder.OrderType == OrderType.PreCheckFastTrackPostEndorsement
                              || oPreCheckedOrder.OrderType == OrderType.XapPreCheckFastTrackCompanion )
                            if ( strReportsPerformed != "P" )
                            {
                                // we have to update the order report time and the reporttype based on the setting

                                string strSql;  // for the upate query
                                OracleCommand cmd;

                                strSql = @"update orders set reports_performed = 'P', report_time = systimestamp where order_id = :1";

                                cmd = new OracleCommand ( strSql );
                                cmd.CommandType = CommandType.Text;
                                cmd.BindByName = true;

                                // order id parameter

                                cmd.Parameters.Add ( "1", OracleDbType.Varchar2, 8 ).Value = oPreCheckedOrder.OrderID;

                                var dbi = Library.DBInterface.Instance;

                                // updaate query

                                dbi.ExecuteNonQuery ( cmd );
                            }
                    }
                }
            }
            catch ( Exception e )
            {
                // Failures are only logged, so the caller never learns that the precheck was not
                // recorded.
                EventViewerLogger.LogData.Log_EventProgress ( e.StackTrace );
            }
        }

        public static string HttpPostXml(string strUrl, string strXml, params KeyValuePair<string, string> [] extraHeaders)
        {
            using (var client = new WebClient())
            {
                // Extra headers are added after the content type; Add throws on restricted header
                // names.
                client.Headers[HttpRequestHeader.ContentType] = "text/xml";

                foreach (var pair in extraHeaders)
                {
                    client.Headers.Add(pair.Key, pair.Value);
                }

                return client.UploadString(strUrl, strXml);
            }
        }

        public static string HttpPostUrlEncodedForm(string strUrl, Dictionary<string, string> postData)
        {
            // convert nameValue Collection to a string
            var postBuilder = new StringBuilder();
            // Keys and values are URL-encoded, and the body starts with "&".
            // Example: {a:1,b:2} becomes "&a=1&b=2".
            foreach (var pair in postData)
            {
                postBuilder.AppendFormat("&{0}={1}", System.Net.WebUtility.UrlEncode(pair.Key), System.Net.WebUtility.UrlEncode(pair.Value));
            }

            // create webclient
            using (var client = new WebClient())
            {
                // set content type
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                // upload post string
                return client.UploadString(strUrl, postBuilder.ToString());
            }
        }

    }

#if DELIVERY_PLUGIN_UTILITY // not built yet: SettingsManager's UAD script paths are held by no part
    public static partial class DeliveryPluginUtility
    {
        public static string GetUADScriptPath(eldefen.Common.Library.SettingsManager oSettingsManager)
        {
        	var strUadScriptPath = oSettingsManager.UadScriptPath;
            // The MISMO 3.4 path is only used when its file exists; otherwise the standard UAD
            // script path is returned.
            if (null != oSettingsManager.UadMismo34Path && File.Exists(oSettingsManager.UadMismo34Path))      
                // Prefer the MISMO 3.4 script when it is installed
                strUadScriptPath = oSettingsManager.UadMismo34Path;

            return strUadScriptPath;
        }
    }
#endif

    public class AddendaFile
    {
        public string FilePath { get; private set; }
        public string Name { get; private set; }
        public string Type { get; private set; }
        public string Version { get; private set; }
        public bool CopyFile { get; private set; }

        public AddendaFile(string strFilePath, string strName, string strType, string strVersion, bool bCopyFile)
        {
            FilePath = strFilePath;
            Name = strName;
            Type = strType;
            Version = strVersion;
            CopyFile = bCopyFile;
        }
    }


    public partial class DeliveryReturnFlags
    {
        [ Flags ]
        public enum SelectDestinationReturns
        {
            /// <summary>
            /// Each value is a separate bit, so several results can be combined.
            /// </summary>
            Success = 1 << 0,
            FailedToUpdatePlugin = 1 << 1,
            FailedToLoadDestination = 1 << 2,
            FailedToValidatePluginByOrder = 1 << 3,
            LegacyDestinationPluginSelected = 1 << 4,
            XmlOnlyDeliveryNotSupportedByPlugin = 1 << 5,
            OrderAssociationMismatch = 1 << 6,
            DesktopUpdateRequired = 1 << 7,
        }

        [ Flags ]
        public enum XapBuilderReturns
        {
            Success = 1 << 0x00,
            FailedToAddAdditionalQuestions = 1 << 0x01,
            FailedToExportTrackingData = 1 << 0x02,
            FailedToGenerateAIReadyData = 1 << 0x03,
            FailedToGenerateMismoXml = 1 << 0x04,
            FailedToGenerateRec387Xml = 1 << 0x05,
            FailedToAddReviewResults = 1 << 0x06,
        }

        [ Flags ]
        public enum UpdatePluginReturns
        {
            None = 0,
            Success = 1 << 0x00,
            /// <summary>
            /// NoUpdatesAvailable and UpdatesDisabled include the Success bit, so a check for the
            /// Success flag also matches them.
            /// </summary>
            NoUpdatesAvailable = 1 << 0x00 | 1 << 0x01,
            UpdatesDisabled = 1 << 0x00 | 1 << 0x02,
            UpdateFailed = 1 << 0x03,
            DesktopUpdateRequired = 1 << 0x04,
        }
    }
}
