using System;

using Mercury.Library;

namespace Mercury.DeliveryPlugin.Common.Model {
	public sealed partial class UarrOverrideRequestData : ObservableObject {
		private String m_strName;
		private String m_strEmail;
		private String m_strPhoneNumber;
		private String m_strComments;
		private String m_strRecipientEmail;

		#region Accessors
		/// <summary>
		/// The Name of the person in the Mercury community that is requesting 
		/// that a UARR problem be evaluated.
		/// </summary>
		public String Name {
			get {
				// Every getter in this class returns null and every setter discards its value, so
				// the m_str fields are never read or written here.
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// The Email Address of the person in the Mercury community that is requesting 
		/// that a UARR problem be evaluated.
		/// </summary>
		public String Email {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// The Phone Number of the person in the Mercury community that is requesting 
		/// that a UARR problem be evaluated.
		/// </summary>
		public String PhoneNumber {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// This is the body text of the email to be sent to Eldefen requesting that
		/// the UARR problems be evaluated.
		/// </summary>
		public String Comments {
			get {
				return null;
			}
			set {
			}
		}
		/// <summary>
		/// The TO: Address for this email request.
		/// </summary>
		public String RecipientEmail {
			get {
				return null;
			}
			set {
			}
		}
		#endregion

		#region Validation
		private void ValidateName() {
		}
		private void ValidateEmail() {
		}
		/// <summary>
		/// Overrides the base validation entry point. Assigning a property does not trigger it.
		/// </summary>
		public override void Validate() {
		}
		#endregion
	}
}
