using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using eldefen.Common.Library.Interop.Models;
using eldefen.Common.Library;
using eldefen.Common.Library.Interop.Dtos;

namespace eldefen.Common.Library.Interop.Controllers
{
    /// <summary>
    /// Provides API methods for retrieving user's license information from APS.
    /// </summary>
    public sealed class APSController
    {
        /// <summary>
        /// All of these fields are static, so they are shared by every caller in the process along
        /// with the single instance.
        /// </summary>
        private static Int32 _ContextCode;
        private static Logging.eLogProducts _ELogProduct;
        private static APSController _singleton;
        private static String _wellKnownFolderPath;
        private static String _wellKnownFilePath;
        /// <summary>
        /// This is readonly, so the builder reference is fixed once set; its contents can still be
        /// appended to.
        /// </summary>
        private readonly StringBuilder _apsProcessOutput;

        /// <summary>
        /// The constructor is private, so the only way to obtain an instance is through Get.
        /// </summary>
        private APSController()
        {
        }

        /// <summary>
        /// Converts a username and password into an encrypted string that can be used inside the other methods inside this class.
        /// </summary>
        /// <param name="userName">The APS username.</param>
        /// <param name="password">The APS password.</param>
        /// <returns>An encrypted string usable with the other methods of this class.</returns>
        public static String ConvertCredentialsToEncryptedString(String userName, String password)
        {
            // The output of this method is the only documented input to
            // ConvertEncryptedStringToCredentials. Both methods must use the same format.
            return null;
        }

        /// <summary>
        /// Converts an encrypted string into its original username and password.
        /// </summary>
        /// <param name="encryptedString">The encrypted string as created by ConvertCredentialsToEncryptedString.</param>
        /// <returns>A list containing an APS username at position 0 and an APS password at position 1.</returns>
        public static List<String> ConvertEncryptedStringToCredentials(String encryptedString)
        {
            // The returned list is positional: index 0 holds the user name and index 1 holds the
            // password.
            return null;
        }

        /// <summary>
        /// Gets the current APSController instance.
        /// </summary>
        /// <returns>The current APSController instance.</returns>
        public static APSController Get()
        {
            return null;
        }

        /// <summary>
        /// Gets APS link information using the specified customer number and user credentials.
        /// </summary>
        /// <param name="customerNumber">The APS customer number to use.</param>
        /// <param name="requestingUserName">The APS username of the user making the request.</param>
        /// <returns>A value describing the user's APS link status.</returns>
        public ApsAccountLink GetAccountLink(String customerNumber, String requestingUserName)
        {
            return null;
        }

        /// <summary>
        /// Gets whether APS is running and communication is possible.
        /// </summary>
        /// <returns>A value indicating whether or not APS is running.</returns>
        public Boolean GetIsActive()
        {
            return false;
        }

        /// <summary>
        /// Gets whether or not a user is licensed for a particular eldefen product using the specified license
        ///  using the License Manager setting group/setting, WinAppLicenses/LicenseManagerEnabled,
        ///  to determine whether or not to use the license check.
        ///  If LicenseManagerEnabled is 1, then use the license check and return that value.
        ///  If LicenseManagerEnabled is 0 (or not set), then just include this APS licensing check
        ///  in addition to the normal licensing checks.
        /// </summary>
        /// <param name="settingsManager">The current SettingsManager object.</param>
        /// <param name="requestingProduct">The product the user's current license will be checked against (e.g. AS2003 for AppraisalSetup 2003).</param>
        /// <param name="license">The specific product component to check for licensing (e.g. ReportWriter from AppraisalSetup 2003).</param>
        /// <param name="silent">Whether or not to automatically bypass prompting the user for APS authentication.</param>
        /// <returns>Whether or not the user has sufficient permissions to use the eldefen product.</returns>
        public Boolean GetIsLicensed(SettingsManager settingsManager, String requestingProduct, APSProductLicenses license, Boolean silent)
        {
            // This overload reads the WinAppLicenses/LicenseManagerEnabled setting. A value of 1
            // makes the APS result decisive. A value of 0, or no value, adds the APS check
            // alongside the normal license checks.
            return false;
        }
        /// <summary>
        /// Gets whether or not a user is licensed for a particular eldefen product using the specified license.
        /// </summary>
        /// <param name="customerNumber">The customer number of the user to check against.</param>
        /// <param name="requestingProduct">The product the user's current license will be checked against (e.g. AS2003 for AppraisalSetup 2003).</param>
        /// <param name="requestingUserName">The user identity to check against.</param>
        /// <param name="license">The specific product component to check for licensing (e.g. ReportWriter from AppraisalSetup 2003).</param>
        /// <param name="silent">Whether or not to automatically bypass prompting the user for APS authentication.</param>
        /// <returns>Whether or not the user has sufficient permissions to use the eldefen component to generate a report.</returns>
        public Boolean GetIsLicensed(String customerNumber, String requestingProduct, String requestingUserName, APSProductLicenses license, Boolean silent)
        {
            return false;
        }
        /// <summary>
        /// Links an LS/RE-1 account to APS by validating the user's credentials and storing them to the APS store. On success, the APS store is 
        /// the repository for user credentials for all eldefen apps. Only Main Menu should attempt to link accounts.
        /// An account cannot be linked if a previous account link is not removed. Before linking an account to the store,
        /// use <see cref="UnlinkAccount(string)"/>.
        /// </summary>
        /// <param name="customerNumber">The customer number of the customer to link.</param>
        /// <param name="requestingUserName">The user identity making the request.</param>
        /// <param name="userName">The full user name (not just a handle).</param>
        /// <param name="password">The password of the user - should be sent to the store for later retrieval.</param>
        /// <returns>A status code indicating the results of the attempt to link an account to the APS store.</returns>
        public ApsLinkAccountResponse LinkAccount(String customerNumber, String requestingUserName, String userName, String password)
        {
            // Per the summary, an existing link must be removed with UnlinkAccount before a new
            // link can be made.
            return null;
        }

        /// <summary>
        /// Removes an APS link from the APS store.
        /// </summary>
        /// <param name="requestingUserName">The user identity requesting the removal.</param>
        public void UnlinkAccount(String requestingUserName)
        {
        }
        /// <summary>
        /// Show the APS License Manager using the License Manager setting group/setting, WinAppLicenses/LicenseManagerEnabled,
        ///  to determine whether or not to show the license manager.
        ///  If LicenseManagerEnabled is 1, then show the license manager.
        ///  If LicenseManagerEnabled is 0 (or not set), then do not show the license manager.
        /// </summary>
        /// <param name="settingsManager">The current SettingsManager object.</param>
        /// <param name="requestingProduct">The product the user's current license will be checked against (e.g. AS2003 for AppraisalSetup 2003).</param>
        /// <param name="license">The specific product component to check for licensing (e.g. ReportWriter from AppraisalSetup 2003).</param>
        public void ShowLicenseManager(SettingsManager settingsManager, String requestingProduct, APSProductLicenses license)
        {
        }
        /// <summary>
        /// Shows the License Manager.
        /// </summary>
        /// <param name="customerNumber">The customer number of the user to display information for.</param>
        /// <param name="requestingProduct">The product to display license information for.</param>
        /// <param name="requestingUserName">The user identity to display information for.</param>
        /// <param name="license">The specific product component to display license information for.</param>
        public void ShowLicenseManager(String customerNumber, String requestingProduct, String requestingUserName, APSProductLicenses license)
        {
        }

        #region Private Methods Only
        /// <summary>
        /// This is the backing method for Get, and it works with the static _singleton field.
        /// </summary>
        private static APSController Instance_GetSingleton()
        {
            return null;
        }

        /// <summary>
        /// This is a static helper for GetIsActive, used to decide whether the APS process can be
        /// started.
        /// </summary>
        private static Boolean GetIsActive_ProcessWillStart()
        {
            return false;
        }
        #endregion
    }
}
