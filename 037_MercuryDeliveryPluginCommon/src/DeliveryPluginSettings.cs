/*
 * Reads and writes delivery plugin settings in the settings XML through the SettingsManager
 * singleton, always under the MERCURY/DELIVERYPLUGINS path. Fixed settings (delivery timeout,
 * available-plugins expiration, favorite destinations) sit at named child nodes. Per-plugin
 * settings sit at a path built from the plugin code and a key. Each method fetches
 * SettingsManager.Instance itself, so the class keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using eldefen.Common.Library;

namespace Mercury.DeliveryPlugin.Common
{
    public class DeliveryPluginSettings
    {
        public const string DeliveryPluginsXPath = "MERCURY/DELIVERYPLUGINS";

        private const string FavoriteDestinationsNode = "FAVORITEDESTINATIONS";
        private const string FavoriteDestinationNode = "FAVORITEDESTINATION";
        private const string FavoriteDestinationPluginCode = "PLUGINCODE";
        private const string FavoriteDestinationConfigCode = "CONFIGCODE";

        private const string DeliveryTimeoutNode = "DELIVERYTIMEOUT";
        /// <summary>
        /// Used twice: as the default passed when reading the node, and as the fallback when the
        /// stored text is not an integer.
        /// </summary>
        private const int DefaultDeliveryTimeoutInSeconds = 500;

        private const string AvailablePluginsExpirationNode = "AVAILABLEPLUGINSEXPIRATION";
        /// <summary>
        /// Read by TimeSpan.Parse as hours:minutes:seconds.
        /// </summary>
        private const string DefaultAvailablePluginsExpiration = "02:00:00";     // 2 hours


        //
        // Methods
        //

        public static TimeSpan GetAvailablePluginsExpiration()
        {
            SettingsManager oSettingsManager = SettingsManager.Instance;
            string strExpiration;

            strExpiration = oSettingsManager.GetSettingsXmlValue
                                (
                            DeliveryPluginsXPath + "/" + AvailablePluginsExpirationNode,
                            DefaultAvailablePluginsExpiration
                                );

            // Unlike GetDeliveryTimeout, there is no fallback here, so stored text such as "2
            // hours" makes TimeSpan.Parse throw FormatException; "00:30:00" gives 30 minutes.
            return TimeSpan.Parse(strExpiration);       // Convert to a TimeSpan object
        }

        public static void UpdateFavoriteDestinationPlugins(List<FavoritePlugin> favoriteDestinationPlugins)
        {
            SettingsManager oSettingsManager = SettingsManager.Instance;

            // Must serialize this setting as an XML string.

            string strFavoriteDestinationsNode = "<" + FavoriteDestinationsNode + ">";      // Open FavoriteDestinations node

            // A null list throws here. An empty list still writes an empty FAVORITEDESTINATIONS
            // element. One plugin with codes A and B gives
            // <FAVORITEDESTINATIONS><FAVORITEDESTINATION><PLUGINCODE>A</PLUGINCODE><CONFIGCODE>B</CONFIGCODE></FAVORITEDESTINATION></FAVORITEDESTINATIONS>.
            foreach ( FavoritePlugin favoriteDestinationPlugin in favoriteDestinationPlugins )
            {
                strFavoriteDestinationsNode += "<" + FavoriteDestinationNode + ">";         // Open Favorite Destination node
                strFavoriteDestinationsNode += "<" + FavoriteDestinationPluginCode + ">" +
                                               favoriteDestinationPlugin.PluginCode + "</" + FavoriteDestinationPluginCode + ">";
                strFavoriteDestinationsNode += "<" + FavoriteDestinationConfigCode + ">" +
                                               favoriteDestinationPlugin.ConfigCode + "</" + FavoriteDestinationConfigCode + ">";
                strFavoriteDestinationsNode += "</" + FavoriteDestinationNode + ">";        // Close Favorite Destination node
            }

            strFavoriteDestinationsNode += "</" + FavoriteDestinationsNode + ">";           // Close FavoriteDestinations node

            // Now we have an XML string. We can save it as a node in the Mercury config section.

            oSettingsManager.SetSettingsXmlValue ( DeliveryPluginsXPath + "/" + FavoriteDestinationsNode,
                                                     strFavoriteDestinationsNode );
        }

        public static List<FavoritePlugin> GetFavoriteDestinationPlugins()
        {
            SettingsManager oSettingsManager = SettingsManager.Instance;
            // The typed overload is given an empty list as its default, and its items are copied
            // into a new list that is returned to the caller.
            List<FavoritePlugin> lstFavoriteDestinations = new List<FavoritePlugin>
                ( oSettingsManager.GetSettingsXmlValue ( DeliveryPluginsXPath + "/" + FavoriteDestinationsNode,
                                                           new List<FavoritePlugin>() ) );

            return lstFavoriteDestinations;
        }

        public static int GetDeliveryTimeout()
        {
            SettingsManager oSettingsManager = SettingsManager.Instance;
            string strDeliveryTimeout;
            int nTimeout;

            // Get plugin delivery timeout (seconds) from config file, set default if not

            strDeliveryTimeout = oSettingsManager.GetSettingsXmlValue ( DeliveryPluginsXPath + "/" + DeliveryTimeoutNode,
                                                                          DefaultDeliveryTimeoutInSeconds.ToString() );

            // Stored text "abc" fails TryParse and yields 500, while "-5" parses and is returned
            // unchanged.
            if ( int.TryParse(strDeliveryTimeout, out nTimeout) )
            {
                return nTimeout;
            }
            else
            {
                return DefaultDeliveryTimeoutInSeconds;
            }
        }


        public static string GetPluginSetting(string strPluginCode, string strKey, string strDefaultValue)
        {
            // Plugin code "XP" and key "URL" give "MERCURY/DELIVERYPLUGINS/XP/URL". Set and Remove
            // build the same path, so all three methods address one node for the same pair.
            string strPath = DeliveryPluginsXPath + "/" + strPluginCode + "/" + strKey;

            SettingsManager oSettingsManager = SettingsManager.Instance;

            return oSettingsManager.GetSettingsXmlValue ( strPath, strDefaultValue );
        }

        public static void SetPluginSetting(string strPluginCode, string strKey, string strValue)
        {
            string strPath = DeliveryPluginsXPath + "/" + strPluginCode + "/" + strKey;

            SettingsManager oSettingsManager = SettingsManager.Instance;

            oSettingsManager.SetSettingsXmlValue ( strPath, strValue );
        }

        public static void RemovePluginSetting(string strPluginCode, string strKey)
        {
            string strPath = DeliveryPluginsXPath + "/" + strPluginCode + "/" + strKey;

            SettingsManager oSettingsManager = SettingsManager.Instance;

            // Removes the element at the path built from the plugin code and key; no default value
            // is involved.
            oSettingsManager.RemoveSettingsXmlElement ( strPath );
        }
    }
}
