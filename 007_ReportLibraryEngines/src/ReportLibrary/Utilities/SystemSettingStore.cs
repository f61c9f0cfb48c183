using System.Collections.Generic;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// The system settings as the settings editor sees them: the top-level settings under a
    /// hidden root, and values read through tag qualifiers.
    /// </summary>
    public class SystemSettingStore
    {
        public static readonly SystemSettingStore Instance = new SystemSettingStore();

        private SystemSettingStore()
        {
            HiddenRoot = new SystemSetting();
            HiddenRoot.FullKey = "";
        }

        /// <summary>
        /// Stands above the top-level settings; it is not one of the saved settings.
        /// </summary>
        public SystemSetting HiddenRoot { get; private set; }

        public ListedSettingCollection ListedSettings
        {
            get { return HiddenRoot.SubSystemSettings; }
        }

        /// <summary>
        /// Qualifiers tried in order before the plain key: "/qualifier/key", then "/key".
        /// </summary>
        public List<string> TagsQualifiers { get; } = new List<string>();

        public string this[string a_strKey]
        {
            get
            {
                foreach (string strQualifier in TagsQualifiers)
                {
                    string strValue = SystemSetting.GetSystemSettingValue("/" + strQualifier + "/" + a_strKey, ReportLibrary.DEFAULT_USER_KEY, true, null);
                    if (strValue != null)
                        return strValue;
                }
                return SystemSetting.GetSystemSettingValue("/" + a_strKey, ReportLibrary.DEFAULT_USER_KEY, true, null);
            }
        }
    }
}
