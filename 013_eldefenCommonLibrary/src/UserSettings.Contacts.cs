namespace eldefen.Common.Library
{
    /// <summary>
    /// The user's login and customer values, and the application settings the user works with.
    /// </summary>
    public partial class UserSettings
    {
        public string UserName
        {
            get { return GetValue("USERNAME", ""); }
            set { SetValue("USERNAME", value ?? ""); }
        }

        public string Password
        {
            get { return GetValue("PASSWORD", ""); }
            set { SetValue("PASSWORD", value ?? ""); }
        }

        /// <summary>The customer number of the user's account.</summary>
        public string CustomerNbr
        {
            get { return GetValue("CUSTOMERNBR", ""); }
            set { SetValue("CUSTOMERNBR", value ?? ""); }
        }

        /// <summary>The application settings the user works with.</summary>
        public ApplicationSettings ApplicationSettings { get; set; }

        /// <summary>Reads the user's settings file again.</summary>
        public void Reload()
        {
            ReloadSettings(true);
        }
    }
}
