/*
 * Keeps settings that belong to the current user rather than the whole host, at
 * PluginSettingsLevel.User. The static Load and Save methods come in pairs, one pair for UARR
 * override request data and one for SMTP delivery data.
 */
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Model;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Model
{
    /// <summary>
    /// Because not all of the settings for this page need to be host-wide, we'll define a special mechanism.
    /// </summary>
    internal class StockPagesUserSettings : PluginSettings
    {
        public string UarrOverrideRequestName { get; set; }

        public string UarrOverrideRequestEmail { get; set; }
        
        public string UarrOverrideRequestPhoneNumber { get; set; }

        /// <summary>
        /// This is the only SMTP delivery value with a property here; SmtpDeliveryData's
        /// destination address, subject and body have no matching setting.
        /// </summary>
        public string SmtpDeliveryYourEmailAddress { get; set; }

        /// <summary>
        /// The cast makes null bind to the base constructor that takes a string name, with the
        /// level fixed at User.
        /// </summary>
        public StockPagesUserSettings() : base((string)null, PluginSettingsLevel.User)
        {
        }

        public static UarrOverrideRequestData LoadUarrOverrideRequestData()
        {
            return null;
        }

        public static void SaveUarrOverrideRequestData(UarrOverrideRequestData data)
        {
        }

        public static SmtpDeliveryData LoadSmtpDeliveryData()
        {
            return null;
        }

        public static void SaveSmtpDeliveryData(SmtpDeliveryData data)
        {
        }
    }
}
