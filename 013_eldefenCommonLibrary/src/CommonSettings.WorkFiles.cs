using System.IO;

namespace eldefen.Common.Library
{
    public partial class CommonSettings
    {
        /// <summary>The root of the private report folders (the save dialog's folder tree): set in the common
        /// settings, else WorkFiles in the settings folder.</summary>
        public string PrivateWorkFilesDir
        {
            get { return GetValue(COMMON_SETTINGS_NODE, "PRIVATEWORKFILESDIR", Path.Combine(SettingsRoot, "WorkFiles")); }
            set { SetValue(COMMON_SETTINGS_NODE, "PRIVATEWORKFILESDIR", value); }
        }
    }
}
