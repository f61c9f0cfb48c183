/*
 * Reads ReviewViewer.ini into a ViewerSettings, writes it back and pushes the forms folder onto
 * the report controls registered with the manager; around it sit the startup loaders, the
 * data-folder and settings helpers, and the list of field enhancer files. The SettingsManager
 * constructor walks the file line by line, tracking the current section and handing each key=value
 * pair to ViewerSettings.Set. Register and Save share the list of controls: Save rewrites the file
 * first, then applies the settings to each registered control. GetDataFilePath gives the data
 * folder that the legacy ConfigLoader creates and that LogError writes into.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Mercury.ReviewViewer
{
    /// <summary>
    /// The review viewer's settings, kept in ReviewViewer.ini (INI sections [Dir] and [Behavior]).
    /// </summary>
    class SettingsManager
    {
        private readonly string m_strPath;
        /// <summary>
        /// Nothing removes a control from this list, so Save keeps applying settings to every
        /// control ever registered.
        /// </summary>
        private readonly List<Control> m_registered = new List<Control>();

        public ViewerSettings Settings { get; private set; }

        public SettingsManager(string strIniPath)
        {
            m_strPath = strIniPath;
            Settings = new ViewerSettings();
            // A missing file leaves every default in place; Save creates the file later.
            if (!File.Exists(strIniPath))
                return;
            // Keys before any section header get the section "", which Set ignores.
            string strSection = "";
            foreach (string strRaw in File.ReadAllLines(strIniPath))
            {
                string strLine = strRaw.Trim();
                // "[Dir]" gives the section "Dir"; Set compares it case-sensitively, so "[dir]"
                // matches nothing.
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    strSection = strLine.Substring(1, strLine.Length - 2);
                    continue;
                }
                // Only the first '=' splits, so "FormFiles = C:\A=B" gives the key "FormFiles" and
                // the value "C:\A=B"; nEquals > 0 skips lines with no '=' and lines with an empty
                // key.
                int nEquals = strLine.IndexOf('=');
                if (nEquals > 0)
                    Settings.Set(strSection, strLine.Substring(0, nEquals).Trim(), strLine.Substring(nEquals + 1).Trim());
            }
        }

        /// <summary>A control whose look follows the settings; with bApply the settings are applied to it now.</summary>
        public void Register(Control control, bool bApply)
        {
            m_registered.Add(control);
            if (bApply)
                Apply(control);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_strPath));
            // Only the three known keys are written, so any other line the file held is dropped;
            // bools come out as "True" or "False", which bool.TryParse reads back.
            File.WriteAllLines(m_strPath, new[]
            {
                "[Dir]", "FormFiles=" + Settings.Dir.FormFiles,
                "[Behavior]", "UseFieldEnhancers=" + Settings.Behavior.UseFieldEnhancers, "EnableFormDetails=" + Settings.Behavior.EnableFormDetails,
            });
            // Applying after the write lets the registered controls pick up a changed forms
            // folder.
            m_registered.ForEach(Apply);
        }

        private void Apply(Control control)
        {
            // Only report engine controls take a setting; other registered controls are left as
            // they are.
            ReportLibrary.Engines.Rendering.ReportEngineControl report = control as ReportLibrary.Engines.Rendering.ReportEngineControl;
            if (report != null)
                report.FormPath = Settings.Dir.FormFiles;
        }
    }

    class ViewerSettings
    {
        public DirSettings Dir { get; } = new DirSettings();
        public BehaviorSettings Behavior { get; } = new BehaviorSettings();

        internal void Set(string strSection, string strKey, string strValue)
        {
            bool bValue;
            // An unknown key, a section or key in the wrong case, or a bool TryParse rejects
            // leaves the current value.
            if (strSection == "Dir" && strKey == "FormFiles")
                Dir.FormFiles = strValue;
            else if (strSection == "Behavior" && strKey == "UseFieldEnhancers" && bool.TryParse(strValue, out bValue))
                Behavior.UseFieldEnhancers = bValue;
            else if (strSection == "Behavior" && strKey == "EnableFormDetails" && bool.TryParse(strValue, out bValue))
                Behavior.EnableFormDetails = bValue;
        }

        public class DirSettings
        {
            /// <summary>The folder of the form files; by default Forms beside the program.</summary>
            public string FormFiles { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Forms");
        }

        public class BehaviorSettings
        {
            public bool UseFieldEnhancers { get; set; }
            public bool EnableFormDetails { get; set; }
        }
    }

    /// <summary>Loads the viewer's configuration: tracing, and the settings the forms folder comes from.</summary>
    static class ConfigLoader
    {
        public static void Load(bool bTrace)
        {
            // The listener's name keeps repeated calls from adding a second one.
            if (bTrace && Trace.Listeners["ReviewViewer"] == null)
                Trace.Listeners.Add(new TextWriterTraceListener(Console.Error) { Name = "ReviewViewer" });
        }

        public static void Load(ViewerSettings settings)
        {
            // A missing forms folder is only traced; nothing creates it.
            if (!Directory.Exists(settings.Dir.FormFiles))
                Trace.WriteLine("ReviewViewer: forms folder " + settings.Dir.FormFiles + " not found");
        }
    }
}

namespace eldefen.Configuration.Legacy
{
    /// <summary>The legacy (INI) configuration: the settings folder of the suite exists.</summary>
    static class ConfigLoader
    {
        public static void Load()
        {
            Directory.CreateDirectory(eldefen.Common.Library.ApplicationUtilities.GetDataFilePath(""));
        }
    }
}

namespace eldefen.Common.Library
{
    static class ApplicationUtilities
    {
        /// <summary>A file of the review viewer's data folder (&lt;ApplicationData&gt;/eldefen/ReviewViewer).</summary>
        public static string GetDataFilePath(string strFileName)
        {
            // With "" this gives the data folder itself, which the legacy Load creates.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "eldefen", "ReviewViewer", strFileName);
        }

        /// <summary>The field enhancers' folder (Enhancers in the forms folder beside the program).</summary>
        public static string GetFormFilesEnhancerPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Forms", "Enhancers");
        }

        public static void ShowErrorMessage(string strMessage)
        {
            MessageBox.Show(strMessage, "Review Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Appends the error to ReviewViewer.log in the data folder.</summary>
        public static void LogError(Exception ex)
        {
            Trace.WriteLine(ex);
            // Only an IOException while writing is swallowed; the error has already been traced by
            // then.
            try
            {
                string strLog = GetDataFilePath("ReviewViewer.log");
                Directory.CreateDirectory(Path.GetDirectoryName(strLog));
                File.AppendAllText(strLog, DateTime.Now.ToString("s") + " " + ex + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>An appSettings value of the program's .config ("App/Trace"), or T's default.</summary>
        public static T GetSetting<T>(string strKey)
        {
            string strValue = System.Configuration.ConfigurationManager.AppSettings[strKey];
            // A missing key gives default(T), for example false for bool; Convert.ChangeType
            // throws when the text doesn't convert, such as "yes" for bool.
            return strValue == null ? default(T) : (T)Convert.ChangeType(strValue, typeof(T));
        }
    }

    static class AssemblyUtilities
    {
        public static string GetAssemblyVersion(System.Reflection.Assembly assembly)
        {
            return assembly.GetName().Version.ToString();
        }
    }
}

namespace eldefen.Mercury.FieldEnhancers
{
    /// <summary>The field enhancers (one file each in the enhancers folder) the report engine draws fields with.</summary>
    class EnhancerManager
    {
        private readonly string m_strPath;

        public List<string> Values { get; } = new List<string>();

        public EnhancerManager(string strPath)
        {
            m_strPath = strPath;
        }

        public void Setup()
        {
            // Clearing first keeps repeated Setup calls from listing files twice; a missing folder
            // leaves Values empty, and each entry is a file path from Directory.GetFiles.
            Values.Clear();
            if (Directory.Exists(m_strPath))
                Values.AddRange(Directory.GetFiles(m_strPath));
        }
    }
}
