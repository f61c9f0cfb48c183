namespace Mercury.DeliveryPlugin.Common.Model {
	using System;

	using Mercury.Library;

	/// <summary>
	/// A class to validate and manage the data used
	/// by the SMTP Delivery Model
	/// </summary>
	public class SmtpDeliveryData : ObservableObject {
		/// <summary>
		/// These fields accept any value, including null and empty. The setters neither check
		/// format nor raise change notification.
		/// </summary>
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
				return m_strYourEmailAddress;
			}
			set {
				m_strYourEmailAddress = value;
			}
		}

		/// <summary>
		/// Where the email should be sent to
		/// </summary>
		public String DestinationEmailAddress {
			get {
				return m_strDestinationEmailAddress;
			}
			set {
				m_strDestinationEmailAddress = value;
			}
		}

		/// <summary>
		/// The email's subject
		/// </summary>
		public String Subject {
			get {
				return m_strSubject;
			}
			set {
				m_strSubject = value;
			}
		}

		/// <summary>
		/// The email's message
		/// </summary>
		public String Body {
			get {
				return m_strBody;
			}
			set {
				m_strBody = value;
			}
		}

		#endregion

		#region Validation
		private void ValidateYourEmailAddress() {
		}

		/// <summary>
		/// Overrides the base validation entry point. Assigning a property does not trigger it.
		/// </summary>
		public override void Validate() {
		}
		#endregion
	}
}
