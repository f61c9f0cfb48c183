namespace Mercury.DeliveryPlugin.Common.Model {
	using System;

	using Mercury.Library;

	/// <summary>
	/// A class to validate and manage the data used
	/// by the SMTP Delivery Model
	/// </summary>
	public class SmtpDeliveryData : ObservableObject {
		private String m_strYourEmailAddress;
		private String m_strDestinationEmailAddress;
		private String m_strSubject;
		private String m_strBody;

		#region Accessors

		/// <summary>
		/// User's email, also appears in "Reply To" section
		/// </summary>
		public String YourEmailAddress {
			get {
				return null;
			}
			set {
			}
		}

		/// <summary>
		/// Where the email should be sent to
		/// </summary>
		public String DestinationEmailAddress {
			get {
				return null;
			}
			set {
			}
		}

		/// <summary>
		/// The email's subject
		/// </summary>
		public String Subject {
			get {
				return null;
			}
			set {
			}
		}

		/// <summary>
		/// The email's message
		/// </summary>
		public String Body {
			get {
				return null;
			}
			set {
			}
		}

		#endregion

		#region Validation
		private void ValidateYourEmailAddress() {
		}

		public override void Validate() {
		}
		#endregion
	}
}
