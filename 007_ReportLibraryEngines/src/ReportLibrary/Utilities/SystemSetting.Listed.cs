using System.Collections.Generic;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// The view of a setting the settings editor works with: its local key, the default user's
    /// value, and its children as a list.
    /// </summary>
    public partial class SystemSetting
    {
        /// <summary>
        /// The local key; setting it renames the setting (and the full keys below it).
        /// </summary>
        public string Key
        {
            get { return LocalKey; }
            set
            {
                SystemSetting parent = Parent;
                string strOldLocalKey = LocalKey;
                RenameTo((parent == null ? "" : parent.FullKey) + ReportLibrary.FULL_SYSTEM_SETTING_KEY_DELIMINATOR + value);
                if (parent != null)
                {
                    lock (parent.m_dcSubSystemSettingsByLocalKey)
                    {
                        parent.m_dcSubSystemSettingsByLocalKey.Remove(strOldLocalKey);
                        parent.m_dcSubSystemSettingsByLocalKey[LocalKey] = this;
                    }
                }
            }
        }

        private void RenameTo(string a_strFullKey)
        {
            lock (SystemSettingsByFullKey)
            {
                if (m_strFullKey != null && SystemSettingsByFullKey.TryGetValue(m_strFullKey, out SystemSetting cached) && cached == this)
                    SystemSettingsByFullKey.Remove(m_strFullKey);
                FullKey = a_strFullKey;
                SystemSettingsByFullKey[FullKey] = this;
            }
            foreach (SystemSetting child in new List<SystemSetting>(m_dcSubSystemSettingsByLocalKey.Values))
                child.RenameTo(FullKey + ReportLibrary.FULL_SYSTEM_SETTING_KEY_DELIMINATOR + child.LocalKey);
        }

        /// <summary>
        /// The default user's value.
        /// </summary>
        public string Value
        {
            get { return GetValue(ReportLibrary.DEFAULT_USER_KEY, true); }
            set { SetValue(ReportLibrary.DEFAULT_USER_KEY, value); }
        }

        public bool AccessibleToScripts
        {
            get { return AccessableToScripts; }
            set { AccessableToScripts = value; }
        }

        /// <summary>
        /// The parent; for a top-level setting the store's hidden root.
        /// </summary>
        public SystemSetting ParentSystemSetting
        {
            get { return Parent ?? SystemSettingStore.Instance.HiddenRoot; }
        }

        public ListedSettingCollection SubSystemSettings
        {
            get { return new ListedSettingCollection(this); }
        }
    }
}
