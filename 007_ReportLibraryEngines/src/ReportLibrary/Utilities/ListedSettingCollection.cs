/*
 * Presents a setting's children as an indexed list, with the store's hidden root standing for the
 * top-level settings. Every read of Items builds a fresh list: for the root it comes from
 * SystemSetting.GetRootSystemSettings, otherwise it copies the owner's SubSystemSettingsByLocalKey
 * values. Count, the indexer, Find, Remove and the recursive key search each take their own copy,
 * so an index read after a change may point at a different setting. Adding builds the child's full
 * key from the owner's, registers it under the owner unless it is the root, and then registers it
 * with SystemSetting.
 */
using System.Collections.Generic;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// The children of a setting as a list (for the hidden root: the top-level settings).
    /// </summary>
    public class ListedSettingCollection
    {
        private readonly SystemSetting m_Owner;

        public ListedSettingCollection(SystemSetting a_Owner)
        {
            m_Owner = a_Owner;
        }

        private bool IsRoot
        {
            // Compares by reference with the store's single hidden root, so another setting with
            // an empty full key is not treated as the root.
            get { return m_Owner == SystemSettingStore.Instance.HiddenRoot; }
        }

        private List<SystemSetting> Items
        {
            get
            {
                if (IsRoot)
                {
                    List<SystemSetting> roots = new List<SystemSetting>();
                    foreach (SystemSetting s in SystemSetting.GetRootSystemSettings())
                        roots.Add(s);
                    return roots;
                }
                // The values are copied under the dictionary's lock, so callers can iterate
                // without holding it.
                lock (m_Owner.SubSystemSettingsByLocalKey)
                    return new List<SystemSetting>(m_Owner.SubSystemSettingsByLocalKey.Values);
            }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public SystemSetting this[int a_iIndex]
        {
            get { return Items[a_iIndex]; }
        }

        public bool KeyExists(string a_strKey)
        {
            return Find(a_strKey) != null;
        }

        private SystemSetting Find(string a_strKey)
        {
            // A linear, case-sensitive search; when keys repeat, the first one in the copy wins.
            foreach (SystemSetting s in Items)
                if (s.Key == a_strKey)
                    return s;
            return null;
        }

        /// <summary>
        /// A new child setting of that key.
        /// </summary>
        public SystemSetting AddNewSetting(string a_strKey)
        {
            SystemSetting setting = new SystemSetting();
            // Owner "/A" and key "B" give "/A/B"; under the root the same key gives "/B".
            setting.FullKey = (IsRoot ? "" : m_Owner.FullKey) + ReportLibrary.FULL_SYSTEM_SETTING_KEY_DELIMINATOR + a_strKey;
            if (!IsRoot)
                m_Owner.AddSubSystemSetting(setting);
            SystemSetting.AddSystemSetting(setting);
            return setting;
        }

        public bool Remove(string a_strKey)
        {
            SystemSetting setting = Find(a_strKey);
            // When no child has that key, RemoveSystemSetting is not called and the result is
            // false.
            return setting != null && SystemSetting.RemoveSystemSetting(setting);
        }

        /// <summary>
        /// True when another setting in the collection, or below it, has the setting's key; the
        /// parent of the one found comes back in ar_Parent.
        /// </summary>
        public static bool KeyExistsAnywhereInCollection(SystemSetting a_Setting, ListedSettingCollection a_Collection, out SystemSetting ar_Parent)
        {
            ar_Parent = null;
            // Depth-first search. The setting itself is skipped by reference. A top-level match
            // returns the hidden root as the parent, and each recursive call first clears
            // ar_Parent.
            foreach (SystemSetting s in a_Collection.Items)
            {
                if (s != a_Setting && s.Key == a_Setting.Key)
                {
                    ar_Parent = a_Collection.m_Owner;
                    return true;
                }
                if (KeyExistsAnywhereInCollection(a_Setting, s.SubSystemSettings, out ar_Parent))
                    return true;
            }
            return false;
        }
    }
}
