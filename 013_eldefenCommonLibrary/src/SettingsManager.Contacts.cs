using System;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Lookups of the child settings by type, as the contacts part asks for them.
    /// </summary>
    public partial class SettingsManager
    {
        /// <summary>The common settings, with the current user's settings attached as UserSetting.</summary>
        public CommonSettings Settings
        {
            get
            {
                if (m_commonSettings != null && m_commonSettings.UserSetting == null)
                    m_commonSettings.UserSetting = m_userSettings;
                return m_commonSettings;
            }
        }

        /// <summary>The child settings object whose type has the given full name (null when there is none).</summary>
        public object GetSettings(string strTypeFullName)
        {
            if (strTypeFullName == typeof(ApplicationSettings).FullName)
                return m_applicationSettings;
            if (strTypeFullName == typeof(CommonSettings).FullName)
                return Settings;
            if (strTypeFullName == typeof(UserSettings).FullName)
                return m_userSettings;
            if (strTypeFullName == typeof(Registration).FullName)
                return m_registration;
            return null;
        }

        public object GetManager(Type oType)
        {
            return GetSettings(oType.FullName);
        }
    }
}
