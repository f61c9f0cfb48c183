using System;
using System.IO;

namespace Mercury.Library
{
    public enum LogLevel
    {
        Debug,
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// The logging settings of a Mercury program: the lowest level it writes.
    /// </summary>
    public class UserSettings
    {
        public LogLevel Level { get; set; } = LogLevel.Information;
    }

    /// <summary>
    /// The log of a Mercury program (Program.SetupLogging: Init with its log file): one line a
    /// message with its time and level; nothing is written before Init or after ShutDown, and
    /// messages under the settings' level are left out.
    /// </summary>
    public static class Logger
    {
        static readonly object s_lock = new object();
        static string s_strPath;
        static UserSettings s_settings;

        public static void Init(string strPath, UserSettings settings)
        {
            strPath = strPath.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strPath)));
            lock (s_lock)
            {
                s_strPath = strPath;
                s_settings = settings ?? new UserSettings();
            }
        }

        public static void LogAction(string strMessage, LogLevel level)
        {
            Write(level, strMessage);
        }

        public static void LogError(string strMessage, string strWhere)
        {
            Write(LogLevel.Error, strWhere + ": " + strMessage);
        }

        public static string CreateExceptionString(Exception ex, string strMessage)
        {
            return strMessage + ": " + ex;
        }

        public static void ShutDown()
        {
            lock (s_lock)
                s_strPath = null;
        }

        public static void WaitForShutDown()
        {
            ShutDown();
        }

        static void Write(LogLevel level, string strMessage)
        {
            lock (s_lock)
            {
                if (s_strPath == null || level < s_settings.Level)
                    return;
                File.AppendAllText(s_strPath, String.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}", DateTime.Now, level, strMessage, Environment.NewLine));
            }
        }
    }
}
