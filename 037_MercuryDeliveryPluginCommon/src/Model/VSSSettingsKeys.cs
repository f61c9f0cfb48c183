/*
 * Constant key names for settings: a node path, two flag names, and an absolute credentials XPath
 * with its child names.
 */
namespace Mercury.DeliveryPlugin.Common.Model
{
    public static class VSSSettingsKeys
    {
        public const string ParentNodeName = "MERCURY/VSS";

        public const string Beta = "BETA";

        public const string Debug = "DEBUG";

        // CredentialsXPath
        public const string CredentialsXPath = "/SETTINGS/MERCURY/DELIVERYPLUGINS/VSS/CREDENTIALS";

        /// <summary>
        /// Names for the credential fields, grouped under CredentialsXPath.
        /// </summary>
        public const string CredentialsVendorID = "VENDORID";
        public const string CredentialsUserName = "USERNAME";
        public const string CredentialsPassword = "PASSWORD";
    }

}
