#region

using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using eldefen.Common.Appraisal.Report;
using Diagnostics;
using Helper;
using ReportHelper;

#endregion

namespace eldefen.Common.Appraisal.XSOM
{
    /// <summary>
    /// This class wraps Mercury Desktop's xml/xap integration, and aids
    /// in the communication between Greenwave and Mercury Desktop
    /// </summary>
    public partial class MercuryDesktopInterface
    {
        #region Member Variables

        private string m_strProgramDirectory;
        private string m_strIntegrationExePath;

        #endregion

        #region Properties

        public bool IsMercuryDesktopInstalled { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Installation is judged only by whether IntegrationTool.exe exists under a fixed path.
        /// Major version 5 selects Program Files and every later version Program Files (x86). An
        /// install anywhere else is reported as not installed.
        /// </summary>
        public MercuryDesktopInterface()
        {
            IsMercuryDesktopInstalled = false;

            switch( Environment.OSVersion.Version.Major )
            {
                // Windows XP / Server 2003
                case 5:
                    m_strProgramDirectory = @"C:\Program Files\Mercury Network\Mercury Desktop 3.10\";
                    break;
                default:
                    m_strProgramDirectory = @"C:\Program Files (x86)\Mercury Network\Mercury Desktop 3.10\";
                    break;
            }

            // The directory literals end in a backslash, which this concatenation and the avplug
            // paths below depend on.
            m_strIntegrationExePath = m_strProgramDirectory + "IntegrationTool.exe";

            if( m_strProgramDirectory.Length > 0 && File.Exists( m_strIntegrationExePath ) )
            {
                IsMercuryDesktopInstalled = true;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns an empty list when not installed. A subfolder of avplug counts only if it holds
        /// properties.mpi and its manifest yields a non-null plugin. Directory.GetDirectories
        /// throws if the avplug folder itself is missing.
        /// </summary>
        public List<XSOMPluginInfo> GetAvailablePlugins()
        {
            var retVal = new List<XSOMPluginInfo>();

            if( IsMercuryDesktopInstalled )
            {
                var availablePluginsPath = m_strProgramDirectory + "avplug";
                var subdirs = Directory.GetDirectories( availablePluginsPath );

                // The list is re-sorted after every folder, so the result ends up ordered by
                // Description through XSOMPluginInfo.CompareTo.
                foreach( var subdir in subdirs )
                {
                    var mpiFilePath = subdir + "\\properties.mpi";
                    if( File.Exists( mpiFilePath ) )
                    {
                        var pluginInfo = GetPluginInfoFromManifestFile( mpiFilePath );

                        if( pluginInfo != null )
                        {
                            retVal.Add( pluginInfo );
                        }
                    }

                    // Sort Plugins
                    retVal.Sort();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Get the plugin for UAD inside of mercury desktop
        /// </summary>
        /// <returns>Instance of XSOMPluginInfo</returns>
        public XSOMPluginInfo GetUADPlugin()
        {
            XSOMPluginInfo retVal = null;

            if( IsMercuryDesktopInstalled )
            {
                var availablePluginsPath = m_strProgramDirectory + "avplug";
                var subdirs = Directory.GetDirectories( availablePluginsPath );

                foreach( var subdir in subdirs )
                {
                    var mpiFilePath = subdir + "\\properties.mpi";
                    if( File.Exists( mpiFilePath ) )
                    {
                        var pluginInfo = GetPluginInfoFromManifestFile( mpiFilePath );

                        // There is no break, so if several manifests have Code "UAD" the last
                        // folder enumerated wins. The result is null when not installed or when
                        // nothing matches.
                        if( pluginInfo != null && pluginInfo.Code == "UAD" )
                        {
                            retVal = pluginInfo;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Accepts a report and attempts to find the
        /// associated MercuryDesktop plugin informaiton
        /// </summary>
        /// <param name="oReport">The Eldefen Report</param>
        /// <returns> Description </returns>
        public XSOMPluginInfo GetPluginFromReport( alaReport oReport )
        {
            XSOMPluginInfo retVal = null;

            if( IsMercuryDesktopInstalled )
            {
                // Get the Plugin ID (MPI) from the global forms path using oReport,
                //  or from the branch/order/publisher
                var strPluginMPI = GetAssociatedPluginMPI( oReport );

                // An empty MPI gives null. This includes the empty string returned after any
                // lookup failure.
                if( !String.IsNullOrEmpty( strPluginMPI ) )
                {
                    // Lookup the plugin information (xsom code would make this faster)
                    var strConfigCode = FindPlugInFromCode( strPluginMPI );
                    // The MPI is matched against plugin Code to find a ConfigCode, then the plugin
                    // with that ConfigCode is returned. A null ConfigCode makes the predicate
                    // false, so the result is null. The plugin folders are scanned twice on this
                    // path.
                    retVal = GetAvailablePlugins().Find( oPlugin => strConfigCode != null && oPlugin.ConfigCode == strConfigCode );
                }
                else
                {
                    retVal = null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Delivers a xap file using Mercury Desktop's integration
        /// </summary>
        /// <param name="xsomPluginInfo">Plugin information retreived from the report</param>
        /// <param name="strXapPath">Path to the XAP to launch</param>
        /// <param name="nProductItemId">Item id of the product category</param>
        /// <param name="bUseAssociatedPlugin">Use the associated conversion plugin or try to find UAD</param>
        /// <returns>Successful</returns>
        public bool LaunchDelivery( XSOMPluginInfo xsomPluginInfo, string strXapPath, int nProductItemId, bool bUseAssociatedPlugin )
        {
            bool retVal = false;

            // xsomPluginInfo must be non-null, because its Code is read before any substitution.
            var strCommand = String.Format( "\"{0}\" /plugin \"{1}\" /convertlocal true /launchplugin \"{2}\" /viewafter true",
                m_strIntegrationExePath, strXapPath, xsomPluginInfo.Code );

            // The UAD plugin replaces the associated one when asked to, or when the product item
            // is outside 10-13. Example: item 11 with bUseAssociatedPlugin true keeps the
            // associated plugin; item 5 switches to UAD. If no UAD plugin is found, the associated
            // code is kept.
            if( bUseAssociatedPlugin == false ||
                ( nProductItemId != 10 && nProductItemId != 11 && nProductItemId != 12 && nProductItemId != 13 ) ) // This is a temporary method to support deliveries of UAD and non UAD forms
            {
                var uadPlugin = GetUADPlugin();
                if( uadPlugin != null )
                {
                    strCommand = String.Format( "\"{0}\" /plugin \"{1}\" /convertlocal true /launchplugin \"{2}\" /viewafter true",
                        m_strIntegrationExePath, strXapPath, uadPlugin.Code );
                }
            }

            try
            {
                // The tool runs with the install directory as its working folder, and only exit
                // code 0 counts as success. A non-zero code or any exception is logged and gives
                // false; nothing is thrown to the caller.
                var integrationResult = new ProcessHelper( m_strProgramDirectory ).StartWait( strCommand );

                if( integrationResult.ExitCode == 0 )
                {
                    retVal = true;
                }
                else
                {
                    Logger.LogRetail( "Local Delivery failed with error #: " + integrationResult.ExitCode, LogType.ERROR );
                }
            }
            catch( Exception ex )
            {
                Logger.LogRetail( "Local Delivery failed", LogType.ERROR, ex );
            }

            return retVal;
        }

        /// <summary>
        /// Returns the plugin MPI or code from three sources tried in order: the global-form
        /// overrides file, delivery_overrides.dat, then the order form's publisher. Any exception,
        /// such as a null report section or a missing XML element, is logged and gives an empty
        /// string.
        /// </summary>
        private String GetAssociatedPluginMPI( alaReport oReport )
        {
            String retVal = "";

            try
            {
                // Missing IDs become "-1", the same text the override file uses as a wildcard. A
                // report with no branch therefore matches only wildcard rows on that field.
                string branchId = ( oReport.BranchInfo.BranchID.HasValue ? oReport.BranchInfo.BranchID.Value : -1 ).ToStringSafe( "-1" );
                string orderId = ( oReport.OrderInfo.OrderID.HasValue ? oReport.OrderInfo.OrderID.Value : -1 ).ToStringSafe( "-1" );
                string productItemId = ( oReport.OrderInfo.ProductItemID.HasValue ? oReport.OrderInfo.ProductItemID.Value : -1 ).ToStringSafe( "-1" );
                string itemId = ( oReport.ItemID.HasValue ? oReport.ItemID.Value : -1 ).ToStringSafe();

                String strGlobalFormPath = oReport.GlobalForm.Path.Trim();

                // First look if the Global Form is registered to a Mercury Desktop Plugin Code
                var dictOverrides = FileSystem.ReadPropertiesFile( GlobalForms.getOverridesFile );

                foreach( String masterFile in dictOverrides.Keys )
                {
                    var strOverridePath = dictOverrides[ masterFile ];

                    // The first override whose path matches the global form wins, but only if its
                    // key ends with ".xml" (case-sensitive). Other matching keys are skipped.
                    if( PathHelper.ComparePath( strGlobalFormPath, strOverridePath ) )
                    {
                        if( !String.IsNullOrEmpty( masterFile ) && masterFile.EndsWith( ".xml" ) )
                        {
                            retVal = masterFile;
                            break;
                        }
                    }
                }

                // Second look at the delivery overrides to see the plugin this global form is tied to
                if( String.IsNullOrEmpty( retVal ) )
                {
                    String strConfigPath = PathHelper.WindowsPathToUnix( BranchSettings.getLocalConfigLocation );

                    if( File.Exists( strConfigPath + "delivery_overrides.dat" ) )
                    {
                        var document = new XmlDocument();
                        // With no resolver, DTDs and external entities referenced by the file are
                        // not fetched.
                        document.XmlResolver = null;
                        document.LoadXml( File.ReadAllText( strConfigPath + "delivery_overrides.dat" ) );

                        XmlNodeList list = document.SelectNodes( "/Plugins/Plugin" );

                        foreach( XmlNode node in list )
                        {
                            // Every Plugin node must contain all of these elements. A missing one
                            // throws a NullReferenceException, which ends the whole lookup with an
                            // empty result.
                            var strBranch = node[ "Location" ].InnerText;
                            var strOrder = node[ "Orders" ].InnerText;
                            var strProductItem = node[ "ProductItemID" ].InnerText;
                            var strForm = node[ "Form" ].InnerText;
                            var strAers = node[ "AERS" ].InnerText;
                            var strPublisherCode = node[ "PublisherCode" ].InnerText;

                            // Since there are no existing overrides, we need to select a default when nothing else matches
                            String strBranchDefault = "-1";
                            String strOrderDefault = "-1";
                            String strProductItemDefault = "-1";

                            // Branch
                            if( ( strBranch == branchId || strBranch == strBranchDefault )
                                // Order
                                && ( strOrder == orderId || strOrder == strOrderDefault )
                                // Product Item
                                && ( strProductItem == productItemId || strProductItem == strProductItemDefault )
                                // Form
                                && String.Compare( strForm, itemId, true ) == 0
                                // Publisher
                                && String.Compare( strAers, strPublisherCode.Trim(), true ) == 0 )
                            {
                                // Tier 1 requires all of the following. Branch, order and product
                                // item each match exactly or by the "-1" wildcard. The form equals
                                // the report ItemID, ignoring case. The node's AERS equals its own
                                // PublisherCode, ignoring case.
                                retVal = node[ "Code" ].InnerText;
                                break;
                            }

                            // Tiers 2 and 3 run only when the report has at least one real branch,
                            // order or product item ID. All tiers are tried on each node before
                            // moving to the next, so document order takes precedence over match
                            // strength.
                            if( branchId != strBranchDefault ||
                                orderId != strOrderDefault ||
                                productItemId != strProductItemDefault )
                            {

                                // When there are a set of unique criteria, we need to select the default additionally
                                if( String.IsNullOrEmpty( retVal ) )
                                {
                                    //   taking into account defaults

                                    // Branch
                                    if( ( strBranch == branchId || strBranch == strBranchDefault )
                                        // Order
                                        && ( strOrder == orderId || strOrder == strOrderDefault )
                                        // Product Item
                                        && ( strProductItem == productItemId || strProductItem == strProductItemDefault )
                                        // Form
                                        && String.Compare( strForm, itemId, true ) == 0 )
                                    {
                                        // Tier 2 is tier 1 without the AERS/PublisherCode test.
                                        retVal = node[ "Code" ].InnerText;
                                        break;
                                    }
                                }

                                // When there are a set of unique criteria, we need to select the default additionally
                                if( String.IsNullOrEmpty( retVal ) )
                                {
                                    // Just the Default

                                    // Branch
                                    if( strBranch == strBranchDefault
                                        // Order
                                        && strOrder == strOrderDefault
                                        // Product Item
                                        && strProductItem == strProductItemDefault
                                        // Form
                                        && String.Compare( strForm, itemId, true ) == 0 )
                                    {
                                        // Tier 3 accepts only a node that is a wildcard on branch,
                                        // order and product item and has the matching form.
                                        retVal = node[ "Code" ].InnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }


                    // Finally, if the Mercury Plugin to deliver was not found, then find the Ordering forms
                    if( String.IsNullOrEmpty( retVal ) )
                    {
                        // Last resort: orders.dat must map the report's OrderFormID to the
                        // report's own global form. The plugin then comes from the publisher tied
                        // to the product item.
                        String strOrdersPath = PathHelper.WindowsPathToUnix( BranchSettings.getLocalOrdersLocation );
                        if( !String.IsNullOrEmpty( strOrdersPath ) )
                        {
                            var dctOrders = FileSystem.ReadPropertiesFile( strOrdersPath + "orders.dat" );

                            String strOrderFormPath;
                            // A missing key leaves strOrderFormPath null.
                            dctOrders.TryGetValue( oReport.OrderInfo.OrderFormID.ToStringSafe(), out strOrderFormPath );

                            // Check if they match
                            if( PathHelper.ComparePath( strOrderFormPath, oReport.GlobalForm.Path ) )
                            {
                                // Get the ProductPublisher for this product
                                var oProductPublisher = new ar_ProductPublishers( oReport.BranchInfo.ConfigLocation, 0, productItemId.ToInt() );
                                var oPublisher = new ar_Publishers( oReport.BranchInfo.ConfigLocation, 0, oProductPublisher.PublisherID );

                                retVal = oPublisher.PluginID;
                            }
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                Logger.LogRetail( "Unable to find XSOM Plugin information from a report", LogType.ERROR, ex );
                retVal = "";
            }

            return retVal;
        }

        /// <summary>
        /// Get the associated plugin using the org listed order inside of mercury file
        /// </summary>
        /// <param name="strCode">xsom org listed order</param>
        /// <returns></returns>
        private string FindPlugInFromCode( string strCode )
        {
            // The first plugin whose Code equals strCode exactly decides. The result is null when
            // none matches or when nothing is installed.
            var oPlugins = GetAvailablePlugins();

            foreach( var oPlugin in oPlugins )
            {
                if( oPlugin.Code == strCode )
                {
                    return oPlugin.ConfigCode;
                }
            }

            return null;
        }
        #endregion
    }
}
