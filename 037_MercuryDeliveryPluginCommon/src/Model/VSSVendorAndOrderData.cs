namespace Mercury.DeliveryPlugin.Common.Model {
	using System;
	using System.Collections.Generic;

	using Mercury.Library;

	/// <summary>
	/// Used in the VSSDelivery Plugin for persisting settings between order runs.
	/// </summary>
	public class VSSVendorAndOrderData : ObservableObject {
		private IDeliveryPluginHost m_host;

		private String m_strPluginCode;

		/// <summary>
		/// The vendor ID and order number are each kept as an int? beside a string. A null int?
		/// means no numeric value is held.
		/// </summary>
		private int? m_nVendorId;
		private String m_strVendorID;
		private String m_strUserName;
		private String m_strPassword;
		/// <summary>
		/// Defaults to false, so a new instance does not ask for the login to be saved.
		/// </summary>
		private Boolean m_bRememberLogin = false;

		private int? m_nOrderNumber;
		private String m_strOrderNumber;

		/// <summary>
		/// Yes and No are separate flags rather than one bool. That makes "neither chosen" a
		/// distinct state, and both flags being set is also representable.
		/// </summary>
		private Boolean m_bUndueInfluenceNoIndicated;
		private Boolean m_bUndueInfluenceYesIndicated;
		/// <summary>
		/// The justification expected when the Yes flag is set.
		/// </summary>
		private String m_strUndueInfluenceDescription;

		#region Accessors
		/// <summary>
		/// The Vendor ID for VSS this is also the Mercury User Name
		/// </summary>
		public String VendorID {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// The Entry of the VSS Mercury User Name
		/// </summary>
		public String UserName {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// The VSS password for the Mercury VSS User Name.
		/// </summary>
		public String Password {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// Setting of whether the user wants this information saved.
		/// </summary>
		public Boolean RememberLogin {
			get {
				return false;
			}
			set {
			}
		}
		/// <summary>
		/// The Entry of our VSS Order Number for this order, this comes from
		/// the appraisal order itself.
		/// </summary>
		public String OrderNumber {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// No Indication of Undue Influence by the Client and their conveyed
		/// Actions during this Assignment.
		/// </summary>
		public Boolean UndueInfluenceNoIndicated {
			get {
				return false;
			}
			set {
			}
		}
		/// <summary>
		/// Yes Indication of Undue Influence by the Client and their conveyed
		/// Actions during this Assignment.
		/// </summary>
		public Boolean UndueInfluenceYesIndicated {
			get {
				return false;
			}
			set {
			}
		}
		/// <summary>
		/// When we indicate Yes to Undue Pressure, this is the justification field.
		/// </summary>
		public String UndueInfluenceDescription {
			get {
				return null;
			}
			set {
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Main Constructor
		/// </summary>
		/// <param name="host"></param>
		public VSSVendorAndOrderData(IDeliveryPluginHost host) {
		}

		/// <param name="strPluginCode"></param>
		public VSSVendorAndOrderData(String strPluginCode) {
		}
		#endregion

		#region Validation

		private void ValidateVendorID() {
		}
		private void ValidateUserName() {
		}
		private void ValidatePassword() {
		}
		private void ValidateOrderNumber() {
		}
		private void ValidateUndueInfluence() {
		}

		/// <summary>
		/// Overrides the base validation entry point. Setting a property does not run it.
		/// </summary>
		public override void Validate() {
		}
		#endregion

		#region Load/Save
		/// <param name="host"></param>
		/// <returns></returns>
		public static VSSVendorAndOrderData LoadCredentials(IDeliveryPluginHost host) {
			// Returns null, so callers must handle a null result before reading credentials.
			return null;
		}

		/// <param name="strPluginCode"></param>
		/// <returns></returns>
		public static VSSVendorAndOrderData LoadCredentials(String strPluginCode) {
			// Returns null, so callers must handle a null result before reading credentials.
			return null;
		}

		public void SaveCredentials() {
		}
		#endregion
	}

	/// <summary>
	/// A class to store Vendor and Software Login Information used
	/// for VSSDelivery for now.
	/// </summary>
	public class VSSAuthenticationInfo {
		/// <summary>
		/// Three credential pairs: vendor, software and user, each with its own password.
		/// </summary>
		private String m_strVendor; private String m_strVendorPassword;
		private String m_strSoftware; private String m_strSoftwarePassword;
		private String m_strUser; private String m_strUserPassword;

		#region Accessors
		/// <summary>
		/// The Username of the vendor.
		/// </summary>
		public String Vendor {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// the password of the vendor.
		/// </summary>
		public String VendorPassword {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// the user of the software
		/// </summary>
		public String Software {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// the password of the user of the software.
		/// </summary>
		public String SoftwarePassword {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// the user being logged in/acted upon
		/// </summary>
		public String User {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// the password of the user being logged in/acted upon.
		/// </summary>
		public String UserPassword {
			get {
				return null;
			}
			set {
			}
		}
		#endregion

		#region Methods

		public List<WsseAuthenticationToken> ToTokens() {
			// Returns null, not an empty list, so callers must check before adding the tokens to a
			// message.
			return null;
		}

		#endregion
	}
}
