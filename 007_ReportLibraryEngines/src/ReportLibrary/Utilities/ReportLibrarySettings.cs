using System;
using System.Collections.Generic;
using System.Drawing;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// Library-wide names and services the system settings use: the XML names of a saved
    /// settings file, the key delimiter, the current user and the change notice sent to clients.
    /// (Named ReportLibrary as SystemSetting calls it; code in this namespace reaches the
    /// ReportLibrary namespace through global::.)
    /// </summary>
    public static class ReportLibrary
    {
        public const char FULL_SYSTEM_SETTING_KEY_DELIMINATOR = '/';
        public const string DEFAULT_USER_KEY = "Default";

        public const string ROOT_SYSTEM_SETTING_KEY = "SystemSettings";
        public const string SYSTEM_SETTING_NODE_NAME = "SystemSetting";
        public const string FULL_SYSTEM_SETTING_KEY_NODE_NAME = "FullKey";
        public const string ACCESSABLE_TO_SCRIPTS_NODE_NAME = "AccessableToScripts";
        public const string USER_OVERRIDABLE_NODE_NAME = "UserOverridable";
        public const string VALUES_NODE_NAME = "Value";
        public const string USER_ID_ATTRIBUTE_NAME = "UserID";
        public const string CHILD_NODES_NODE_NAME = "ChildNodes";

        public const string FONT_NAME_SYSTEM_SETTING_KEY = "FontName";
        public const string FONT_SIZE_SYSTEM_SETTING_KEY = "FontSize";
        public const string FONT_STYLE_SYSTEM_SETTING_KEY = "FontStyle";

        public static readonly Font DEFAULT_FONT = SystemFonts.DefaultFont;

        /// <summary>
        /// Handlers of the notices published to all clients (e.g. "SSchng": system settings changed).
        /// </summary>
        public static readonly List<Action<string>> m_allClients = new List<Action<string>>();

        public static void PublishMessage(List<Action<string>> a_Clients, string a_strMessage)
        {
            Action<string>[] clients;
            lock (a_Clients)
                clients = a_Clients.ToArray();
            foreach (Action<string> client in clients)
                client(a_strMessage);
        }

        /// <summary>
        /// The user whose setting values are read by default: the logged-on user.
        /// </summary>
        public static string GetUserID()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// The last part of a full key: "/A/B" gives "B".
        /// </summary>
        public static string GetLocalSystemSettingKey(string a_strFullKey)
        {
            if (a_strFullKey == null)
                return null;
            return a_strFullKey.Substring(a_strFullKey.LastIndexOf(FULL_SYSTEM_SETTING_KEY_DELIMINATOR) + 1);
        }
    }
}
