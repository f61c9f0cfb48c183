/*
 * Builds the folder and file paths the desktop uses, each class once from its static constructor.
 * User resolves per-user locations under roaming ApplicationData plus one shared file under
 * CommonApplicationData. Public pairs the shared eldefen folder with the per-user XSD folder, and
 * Application resolves folders beside the running executable. Most name segments come from
 * Constants, and every property returns a string fixed at type initialization, so the paths never
 * change for the life of the process.
 */
using System;
using eldefen.XSitesDesktop.Library;
using eldefen.Common.Library;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Library.Paths
{
    #region Constants
    /// <summary>
    /// Folder and file name segments shared by User, Public and Application; changing one moves
    /// every path built from it, since FOLDER_ELDEFEN for example is used by all three classes.
    /// </summary>
    class Constants
    {
        internal const string FILE_ELDEFEN_XML = "eldefen.xml";
        internal const string FILE_XSD_XML = "XSD.xml";
        internal const string FILE_SETTINGS_XML = "Settings.xml";

        internal const string FOLDER_ELDEFEN = "eldefen";
        internal const string FOLDER_XSD = "XSD";

        internal const string FOLDER_INSTALL = "install";
    }
    #endregion

    #region XSD File/Folder Structure
    /// <summary>
    /// Per-user paths under the roaming ApplicationData folder, computed once by the static
    /// constructor. Examples: eldefen_XML is &lt;AppData&gt;\eldefen\eldefen.xml and
    /// Settings_XML is &lt;AppData&gt;\eldefen\XSD\Settings.xml. Nothing here checks that the
    /// paths exist or creates them.
    /// </summary>
    class User
    {
        private static string m_strFolder_eldefen = null;
        private static string m_strFolder_XSD = null;
        private static string m_strFile_eldefen_xml = null;
        private static string m_strFile_XSD_xml = null;
        private static string m_strFile_Settings_xml = null;
        private static string m_strFile_AllUsers_eldefen_xml = null;

        /// <summary>
        /// Runs once, on the first access to any User member, before that access returns. If
        /// GetFolderPath or Path.Combine throws here, the runtime wraps it in a
        /// TypeInitializationException and every later use of User fails the same way.
        /// </summary>
        static User()
        {
            m_strFolder_eldefen = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            m_strFolder_eldefen = System.IO.Path.Combine(m_strFolder_eldefen, Constants.FOLDER_ELDEFEN);

            // The XSD folder is rebuilt from ApplicationData rather than from m_strFolder_eldefen,
            // so it nests under the eldefen folder only because both start from the same special
            // folder and the same segment.
            m_strFolder_XSD = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            m_strFolder_XSD = System.IO.Path.Combine(m_strFolder_XSD, Constants.FOLDER_ELDEFEN);
            m_strFolder_XSD = System.IO.Path.Combine(m_strFolder_XSD, Constants.FOLDER_XSD);

            // The three file paths combine the two folder fields, so they must come after those
            // are set; moved above, they would pass null to Path.Combine, which throws.
            m_strFile_eldefen_xml = System.IO.Path.Combine(m_strFolder_eldefen, Constants.FILE_ELDEFEN_XML);            
            m_strFile_XSD_xml = System.IO.Path.Combine(m_strFolder_XSD, Constants.FILE_XSD_XML);
            m_strFile_Settings_xml = System.IO.Path.Combine(m_strFolder_XSD, Constants.FILE_SETTINGS_XML);

            // All users (shared, not the current user's folder)
            string strFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            // Shared copy under CommonApplicationData, for example
            // <ProgramData>\eldefen\eldefen.xml.
            m_strFile_AllUsers_eldefen_xml = System.IO.Path.Combine(System.IO.Path.Combine(strFolder, Constants.FOLDER_ELDEFEN), Constants.FILE_ELDEFEN_XML);
        }

        /// <summary>
        /// Each getter returns the cached string and never recomputes it, so a change to the
        /// profile location during the run is not seen.
        /// </summary>
        public static string eldefen_XML
        {
            get { return (m_strFile_eldefen_xml); }
        }

        public static string eldefen
        {
            get { return (m_strFolder_eldefen); }
        }

        public static string Settings_XML
        {
            get { return (m_strFile_Settings_xml); }
        }

        public static string XSD
        {
            get { return (m_strFolder_XSD); }
        }

        public static string XSD_XML
        {
            get { return (m_strFile_XSD_xml); }
        }

        /// <summary>
        /// Machine-wide counterpart of eldefen_XML; unlike the other User paths it lies outside the
        /// current user's profile.
        /// </summary>
        public static string AllUsers_Eldefen_XML
        {
            get { return (m_strFile_AllUsers_eldefen_xml); }
        }
    }

    /// <summary>
    /// Folder_eldefen is the shared CommonApplicationData folder, but Folder_XSD is per user and
    /// equals User.XSD.
    /// </summary>
    class Public
    {
        private static string m_strFolder_eldefen = null;
        private static string m_strFolder_XSD = null;

        /// <summary>
        /// Like User, this runs once on first use; the per-user XSD folder is computed here
        /// independently with the same steps as in User, so both classes yield equal strings.
        /// </summary>
        static Public()
        {
            m_strFolder_eldefen = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            m_strFolder_eldefen = System.IO.Path.Combine(m_strFolder_eldefen, Constants.FOLDER_ELDEFEN);
            m_strFolder_XSD = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            m_strFolder_XSD = System.IO.Path.Combine(m_strFolder_XSD, Constants.FOLDER_ELDEFEN);
            m_strFolder_XSD = System.IO.Path.Combine(m_strFolder_XSD, Constants.FOLDER_XSD);
        }

        public static string Folder_eldefen
        {
            get { return (m_strFolder_eldefen); }
        }

        public static string Folder_XSD
        {
            get { return (m_strFolder_XSD); }
        }

    }
    #endregion

    #region Application File/Folder Structure
    /// <summary>
    /// Paths relative to the executable's folder: &lt;exe dir&gt;\plugins and &lt;exe
    /// dir&gt;\install\eldefen\XSD. They are computed once and never created here.
    /// </summary>
    class Application
    {
        private static string m_strFolder_Program = null;
        private static string m_strFolder_Program_Plugins = null;

        private static string m_strFolder_Program_Install = null;
        private static string m_strFolder_Program_Install_eldefen = null;
        private static string m_strFolder_Program_Install_eldefen_XSD = null;

        /// <summary>
        /// ExecutablePath is the full path of the running program, so GetDirectoryName yields its
        /// folder: C:\App\Prog.exe gives C:\App, and Plugins becomes C:\App\plugins.
        /// </summary>
        static Application()
        {
            m_strFolder_Program = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            m_strFolder_Program_Plugins = System.IO.Path.Combine(m_strFolder_Program, "plugins");

            // Install starts again from the executable folder, then each deeper level is combined
            // from the field before it, so the three Install paths must be built in this order.
            m_strFolder_Program_Install = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            m_strFolder_Program_Install = System.IO.Path.Combine(m_strFolder_Program_Install, Constants.FOLDER_INSTALL);
            m_strFolder_Program_Install_eldefen = System.IO.Path.Combine(m_strFolder_Program_Install, Constants.FOLDER_ELDEFEN);
            m_strFolder_Program_Install_eldefen_XSD = System.IO.Path.Combine(m_strFolder_Program_Install_eldefen, Constants.FOLDER_XSD);
        }

        /// <summary>
        /// All five properties return values fixed when the class was initialized.
        /// </summary>
        public static string Program
        {
            get { return (m_strFolder_Program); }
        }
        public static string Install
        {
            get { return (m_strFolder_Program_Install); }
        }
        public static string Install_eldefen
        {
            get { return (m_strFolder_Program_Install_eldefen); }
        }
        public static string Install_eldefen_XSD
        {
            get { return (m_strFolder_Program_Install_eldefen_XSD); }
        }
        public static string Plugins
        {
            get { return (m_strFolder_Program_Plugins); }
        }
    }
    #endregion
}
