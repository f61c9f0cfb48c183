/*
 * Turns log calls into single tab-separated text lines and appends them to one shared file. Every
 * public entry point, eLog, LogException and the nested Logger methods, builds a level name and
 * message and passes them to Write. Write stamps each line with the local time and the product,
 * and uses eAppName when no application name is given. LogFilePath decides the target file on
 * every write, so setting it redirects later entries.
 */
using System;
using System.IO;
using System.Text;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Product event log: entries go to a text log file (one line per entry) under the common
    /// application data folder, or to the file named by LogFilePath.
    /// </summary>
    public partial class Logging
    {
        public enum eLogProducts
        {
            UNIDENTIFIED = 0, COMMON, APP_LOGGING, DAVINCI, SMARTPLOT, USERMANAGEMENT, MAPMARKER, DESKTOPX,
            /// <summary>
            /// WinTOTAL is an alias with the same value as WINTOTAL, so Mercury still numbers on
            /// from WINTOTAL.
            /// </summary>
            TANDEMX, TABASCO, PH, WINTOTAL, WinTOTAL = WINTOTAL, Mercury, TotalAphx, L3ViewerControls
        }

        public enum eLogPriority { LOW_PRIORITY, NORMAL_PRIORITY, HIGH_PRIORITY }

        public enum eLogOutputType { file, eventlog, service }

        public enum ExceptionHandlingAction { LogOnly, ThrowException }

        public static string eAppName = AppDomain.CurrentDomain.FriendlyName;

        static readonly object s_lock = new object();
        /// <summary>
        /// Null until LogFilePath is set; setting it back to null restores the default path.
        /// </summary>
        static string s_logFilePath;

        public static string LogFilePath
        {
            get
            {
                // Default is the common application data folder, then eldefen, then eldefen.log,
                // for example C:\ProgramData\eldefen\eldefen.log on a usual Windows install.
                return s_logFilePath ?? Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "eldefen"), "eldefen.log");
            }
            set { s_logFilePath = value; }
        }

        public static string GetLoggingProductName(eLogProducts product)
        {
            return product.ToString();
        }

        public static eLogProducts GetProductInfoType(ProductInfo.Applications application)
        {
            switch (application)
            {
                case ProductInfo.Applications.DaVinci: return eLogProducts.DAVINCI;
                case ProductInfo.Applications.SmartPlot: return eLogProducts.SMARTPLOT;
                case ProductInfo.Applications.UserManagement: return eLogProducts.USERMANAGEMENT;
                case ProductInfo.Applications.MapMarker: return eLogProducts.MAPMARKER;
                case ProductInfo.Applications.DesktopX: return eLogProducts.DESKTOPX;
                case ProductInfo.Applications.TandemX: return eLogProducts.TANDEMX;
                case ProductInfo.Applications.Reports: return eLogProducts.TABASCO;
                // Reports and the other listed applications have their own product, and any other
                // application logs as UNIDENTIFIED.
                default: return eLogProducts.UNIDENTIFIED;
            }
        }

        public static void eLog(eLogProducts product, Exception ex)
        {
            Write("ERROR", product, null, ex == null ? null : ex.ToString());
        }

        public static void LogException(Exception ex, eLogPriority priority, eLogProducts product, string appName, int contextCode)
        {
            // The exception is appended as text, so a null ex leaves just "context 7: " for
            // contextCode 7.
            Write(priority.ToString(), product, appName, "context " + contextCode + ": " + ex);
        }

        internal static void Write(string level, eLogProducts product, string appName, string message)
        {
            var line = new StringBuilder();
            // Fields are time, level, product, application and message. Replacing CR and LF with
            // spaces keeps one entry per line, so "a\r\nb" is written as "a  b".
            line.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append('\t').Append(level).Append('\t')
                .Append(product).Append('\t').Append(appName ?? eAppName).Append('\t')
                .Append((message ?? string.Empty).Replace("\r", " ").Replace("\n", " "));
            // The static lock keeps appends from threads in this process from interleaving.
            lock (s_lock)
            {
                string path = LogFilePath;
                // GetFullPath gives a bare file name such as "x.log" a real directory to create,
                // where GetDirectoryName alone would return an empty one.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.AppendAllText(path, line + Environment.NewLine);
            }
        }

        public static class Logger
        {
            public static void LogError(Exception ex)
            {
                Write("ERROR", eLogProducts.UNIDENTIFIED, null, ex == null ? null : ex.ToString());
            }

            public static void LogError(string message, Exception ex, eLogProducts product)
            {
                // With a null ex only the message is written, with no trailing colon.
                Write("ERROR", product, null, message + (ex == null ? "" : ": " + ex));
            }

            public static void LogWarning(string message, eLogProducts product)
            {
                Write("WARNING", product, null, message);
            }

            public static void LogIOEventToFile(string message, eLogProducts product, eLogOutputType outputType)
            {
                Write("IO", product, null, message);
            }
        }
    }
}
