/*
 * Holds one customer account as a plain data object: every public property reads and writes its
 * own private field directly, with no validation, conversion or cross-property logic. Name,
 * contact, address, numeric identifier and compliance-flag values are all set and read
 * independently, so callers decide what to fill in and in what order. The class also nests other
 * accounts through a list of the same type. The file also defines the exception that signals an
 * unauthenticated current user.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mercury.Library
{
	/// <summary>
	/// Information about a specific customer account
	/// </summary>
	public partial class MercUser
	{
        /// <summary>
        /// Leaves every field at its language default: strings and the sub-account list are null,
        /// the numeric identifiers are 0 and all compliance flags are false.
        /// </summary>
        public MercUser() { }
        #region Pulic Properties
        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }
        /// <summary>
        /// Setters store the given string as is and getters return it unchanged; no trimming,
        /// checking or transformation happens anywhere in the class.
        /// </summary>
        public string Password
        {
            get { return sPassword; }
            set { sPassword = value; }
        }
        public string EntityPassword
        {
            get { return sEntityPassword; }
            set { sEntityPassword = value; }
        }
        public string FirstName
        {
            get { return sFirstName; }
            set { sFirstName = value; }
        }
        public string LastName
        {
            get { return sLastName; }
            set { sLastName = value; }
        }
        /// <summary>
        /// FullName has its own field and is not built from FirstName and LastName, so setting
        /// FirstName to "Ann" leaves FullName unchanged until it is set separately.
        /// </summary>
        public string FullName
        {
            get { return sFullName; }
            set { sFullName = value; }
        }
        public string EmailAddress
        {
            get { return sEmailAddress; }
            set { sEmailAddress = value;}
        }
        public string CompanyName
        {
            get { return sCompanyName; }
            set { sCompanyName = value;}
        }
        public string PhoneNumber
        {
            get { return sPhoneNumber; }
            set { sPhoneNumber = value; }
        }
        public string Address1
        {
            get { return sAddress1; }
            set { sAddress1 = value; }
        }
        public string Address2
        {
            get { return sAddress2; }
            set { sAddress2 = value; }
        }
        public string City
        {
            get { return sCity; }
            set { sCity = value; }
        }
        public string State
        {
            get { return sState; }
            set { sState = value; }
        }
        public string Zip
        {
            get { return sZip; }
            set { sZip = value; }
        }
        /// <summary>
        /// FullAddress is stored separately too; changing Address1, City, State or Zip never
        /// updates it.
        /// </summary>
        public string FullAddress
        {
            get { return sFullAddress; }
            set { sFullAddress = value; }
        }
        /// <summary>
        /// Held as a decimal rather than an int, so it reads as 0 until assigned.
        /// </summary>
        public decimal CustomerNumber
        {
            get { return dCustomerNumber; }
            set { dCustomerNumber = value; }
        }
        public int PassportFamilyID
        {
            get { return iPassportFamilyID; }
            set { iPassportFamilyID = value; }
        }
        public int PassportProductID
        {
            get { return iPassportProductID; }
            set { iPassportProductID = value; }
        }
        /// <summary>
        /// ParentPassportID and IsSubAccount are not tied together here; either can be set without
        /// the other changing.
        /// </summary>
        public int ParentPassportID
        {
            get { return iParentPassportID; }
            set { iParentPassportID = value; }
        }
        public int PassportID
        {
            get { return iPassportID; }
            set { iPassportID = value; }
        }
        public int EntityID
        {
            get { return iEntityID; }
            set { iEntityID = value; }
        }
        public int AdminEntityID
        {
            get { return iAdminEntityID; }
            set { iAdminEntityID = value; }
        }
        #region Compliance Checks
        /// <summary>
        /// All compliance flags start false and are plain switches: setting one never changes
        /// another.
        /// </summary>
        public bool Authenticated
        {
            get { return isAuthenticated; }
            set { isAuthenticated = value; }
        }
        public bool CreditVerified
        {
            get { return isCreditVerified; }
            set { isCreditVerified = value; }
        }
        public bool CircleOfTrust
        {
            get { return isCircleOfTrust; }
            set { isCircleOfTrust = value; }
        }
        public bool ComplianceRights
        {
            get { return isComplianceRights; }
            set { isComplianceRights = value; }
        }
        public bool UpdateRequired
        {
            get { return isUpdateRequired; }
            set { isUpdateRequired = value; }
        }
        public bool Offline
        {
            get { return isOffline; }
            set { isOffline = value; }
        }
        public bool IsSubAccount
        {
            get { return isSubAccount; }
            set { isSubAccount = value; }
        }
        /// <summary>
        /// Null until a list is assigned, so callers must create one before adding entries. The
        /// setter stores the caller's list reference, so later changes to that list are visible
        /// through this property. Each entry is itself a MercUser and can carry its own
        /// SubAccounts.
        /// </summary>
        public List<MercUser> SubAccounts
        {
            get { return lSubAccounts; }
            set { lSubAccounts = value; }
        }
        #endregion
        #endregion
        #region Private Vairables
        #region User info
        private string sUserName;
        private string sPassword;
        private string sEntityPassword;
        private string sFirstName;
        private string sLastName;
        private string sFullName;
        private string sEmailAddress;
        private string sCompanyName;
        private string sPhoneNumber;
        private string sAddress1;
        private string sAddress2;
        private string sCity;
        private string sState;
        private string sZip;
        private string sFullAddress;
        private decimal dCustomerNumber;
        private int iPassportFamilyID;
        private int iPassportProductID;
        private int iParentPassportID;
        private int iPassportID;
        private int iEntityID;
        private int iAdminEntityID;
        #endregion
        #region Compliance Checks
        private bool isAuthenticated;
        private bool isCreditVerified;
        private bool isCircleOfTrust;
        private bool isComplianceRights;
        private bool isUpdateRequired;
        private bool isOffline;
        private bool isSubAccount;
        /// <summary>
        /// Backing field for SubAccounts; never initialised in this class.
        /// </summary>
        private List<MercUser> lSubAccounts;
        #endregion
        #endregion
	}
    /// <summary>
    /// An Exception that is thrown because the current user is not authenticated
    /// </summary>
    public class UserNotAuthenticatedException : Exception
    {
        /// <summary>
        /// The parameterless form leaves the message to the base Exception default.
        /// </summary>
        public UserNotAuthenticatedException() { }
        public UserNotAuthenticatedException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying exception as InnerException so the original failure stays available
        /// to handlers.
        /// </summary>
        public UserNotAuthenticatedException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Follows the standard Exception pattern for rebuilding an instance from SerializationInfo
        /// during deserialization.
        /// </summary>
        public UserNotAuthenticatedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
