using eldefen.Mercury.DeliveryPlugin.Common;

using Microsoft.Win32;

using System.Security.Principal;
using System.Security.Cryptography;
using eldefen.Mercury.Review;
using eldefen.Mercury.Orders;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
    /// <summary>
    /// Static helpers that report whether the host is ready for AIReady delivery and re-register
    /// components; no state is kept between calls.
    /// </summary>
    public static class AIReadyCheck
    {
        /// <summary>
        /// Entry point.  Returns true if the host app is compliant to proceed with AIReady delivery.  False
        /// if it isn't.
        /// </summary>
        public static bool RunCheck(IDeliveryPluginHost Host)
        {
            // As written this returns false for every host, so callers treat the host as not
            // ready.
            return false;
        }

        /// <summary>
        /// Checks registry entries for any dangerous legacy CLSID implementations that have been left over 
        /// from before.
        /// </summary>
        public static bool CheckRegistration()
        {
            // A false result here means no leftover registration was found by this method.
            return false;
        }

        public static void CheckURLEntered(string path)
        {
        }

        /// <summary>
        /// Given a specific key, find its subkey that has the given display name.  Returns null
        /// if it doesn't exist.
        /// </summary>
        private static string FindByDisplayName(RegistryKey parentKey, string name)
        {
            // Null is the "not found" result, so callers must check for it before using the value.
            return null;
        }

        /// <summary>
        /// Indicates whether the UAC is enabled.
        /// </summary>
        public static bool IsUACEnabled()
        {
            // Returns false here, so callers see UAC as off.
            return false;
        }

        /// <summary>
        /// Indicates whether the user has administrative privellages.
        /// </summary>
        public static bool IsAdmin()
        {
            // Returns false here, so callers take the user as not an administrator.
            return false;
        }

        /// <summary>
        /// Re-register legit ActiveX components.
        /// </summary>
        public static void RegisterComponents()
        {
        }
    }
}
