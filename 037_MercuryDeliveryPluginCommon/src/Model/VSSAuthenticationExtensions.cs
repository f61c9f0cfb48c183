namespace Mercury.DeliveryPlugin.Common.Model {
	using System;
	using System.IO;
	using System.Web.Services.Protocols;

	/// <summary>
	/// AuthenticationInfo is static, so one value is shared by every instance and thread. Setting
	/// it affects all later calls made through methods marked with the attribute.
	/// </summary>
	public class VSSAuthenticationSoapExtension : SoapExtension {

		Stream m_newStream;
		Stream m_oldStream;	

		private static VSSAuthenticationInfo s_authenticationInfo;

		#region Accessors
		/// <summary>
		/// The SOAP Authentication Information that should be added to the to-be-sent
		/// SOAP envelope for authentication with the VSS services.
		/// </summary>
		public static VSSAuthenticationInfo AuthenticationInfo {
			get { return null; }
			set { }
		}
		#endregion

		#region Methods
		/// <param name="input"></param>
		/// <param name="output"></param>
		static void CopyStream(Stream input, Stream output) {
		}

		/// <param name="stream"></param>
		static void ResetStream(Stream stream) {
		}

		void ProcessOutputMessage() {
		}

		/// <param name="stream"></param>
		public override Stream ChainStream(Stream stream) {
			// The stream returned here is the one the framework writes the message into. This
			// override returns null.
			return null;
		}
		
		/// <summary>
		/// The framework calls this once per message stage, so any work must be keyed to the stage.
		/// </summary>
		public override void ProcessMessage(SoapMessage message) {
		}

		/// <summary>
		/// SoapExtension Abstract method overridden to return null.
		/// </summary>
		/// <param name="serviceType"></param>
		/// <returns></returns>
		public override object GetInitializer(Type serviceType) {
			// Whatever object GetInitializer returns is what the framework later passes to
			// Initialize. Here that is null.
			return null;
		}

		/// <summary>
		/// SoapExtension Abstract method overridden to return null.
		/// </summary>
		/// <param name="methodInfo"></param>
		/// <param name="attribute"></param>
		/// <returns></returns>
		public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute) {
			return null;
		}

		/// <param name="initializer"></param>
		public override void Initialize(Object initializer) {
		}
		#endregion
	}

	/// <summary>
	/// Allowed only on methods, so each proxy method opts in separately.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class VSSAuthenticationSoapExtensionAttribute : SoapExtensionAttribute {
		Int32 m_nPriority;

		/// <summary>
		/// Override.  The required extension type for Soap Extensions
		/// </summary>
		public override Type ExtensionType {
			get {
				return null;
			}
		}

		/// <summary>
		/// Override.  This Priority of our extensions in the stack.
		/// </summary>
		public override Int32 Priority {
			get {
				return 0;
			}
			set {
			}
		}
	}
}
