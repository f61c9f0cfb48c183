/*
 * Stores remembered VSS credentials as common-level plug-in settings. Each property reads and
 * writes a sub-node named after itself under the plug-in's settings node, through the base class's
 * GetValue and SetValue.
 */
namespace Mercury.DeliveryPlugin.Common.Model
{
    /// <summary>
    ///  Plugin user settings for VSS_AMP.
    /// </summary>
	public class VSSPluginUserSettings : PluginSettings
	{
		#region Constructors

		/// <summary>
		/// The plug-in code comes from the host, so the settings path matches the running plug-in.
		/// </summary>
		public VSSPluginUserSettings(IDeliveryPluginHost host)
			: base(host.PluginCode, PluginSettingsLevel.Common)
		{
		}

		public VSSPluginUserSettings(string strPluginCode)
			: base(strPluginCode, PluginSettingsLevel.Common)
		{
		}

		#endregion Constructors

		#region Properties

		public bool CredentialsRemembered
		{
			// When the node is absent, default(bool), which is false, is passed as the fallback.
			get { return GetValue<bool>("CredentialsRemembered"); }
			set { SetValue<bool>("CredentialsRemembered", value); }
		}

		public string CredentialsVendorID
		{
			get { return GetValue("CredentialsVendorID"); }
			set { SetValue("CredentialsVendorID", value); }
		}

		public string CredentialsUserName
		{
			get { return GetValue("CredentialsUserName"); }
			set { SetValue("CredentialsUserName", value); }
		}

		public string CredentialsPassword
		{
			get { return GetValue("CredentialsPassword"); }
			set { SetValue("CredentialsPassword", value); }
		}

		#endregion Properties
	}
}
