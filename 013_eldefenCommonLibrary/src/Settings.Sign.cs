using System;
using System.IO;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Settings the sign dialog (030's frmSign) reads and writes.
    /// </summary>
    public partial class ApplicationSettings
    {
        /// <summary>The common settings folder, ending with a separator.</summary>
        public static string CommonDir
        {
            get { return CommonSettings.SettingsRoot + Path.DirectorySeparatorChar; }
        }

        public bool ShowSureDocsInfo
        {
            get { return GetBooleanValue("SHOWSUREDOCSINFO", false); }
            set { SetValue("SHOWSUREDOCSINFO", value); }
        }

        public bool ShowReportOptions
        {
            get { return GetBooleanValue("SHOWREPORTOPTIONS", false); }
            set { SetValue("SHOWREPORTOPTIONS", value); }
        }

        public bool ExportPropertiesToDatabase
        {
            get { return GetBooleanValue("ExportPropertiesToDatabase", false); }
            set { SetValue("ExportPropertiesToDatabase", value); }
        }

        /// <summary>The screen's resolution in dots per inch.</summary>
        public int ScreenDPI
        {
            get { using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero)) return (int)g.DpiX; }
        }
    }

    public partial class CommonSettings
    {
        public bool GetBoolValue(string strSubNode)
        {
            return GetBooleanValue(strSubNode, false);
        }

        /// <summary>The report open in the editor (its file).</summary>
        public ReportFileName ReportFilename
        {
            get { return new ReportFileName(this); }
        }

        public bool ShowTotalPages
        {
            get { return GetBooleanValue("SHOWTOTALPAGES", false); }
            set { SetValue("SHOWTOTALPAGES", value); }
        }

        /// <summary>Whether the editor signs the live report (true) or a copy of it.</summary>
        public bool LiveReport
        {
            get { return GetBooleanValue("LIVEREPORT", false); }
            set { SetValue("LIVEREPORT", value); }
        }

        public MonitorColors BackColor
        {
            get { return new MonitorColors(this); }
        }

        /// <summary>The colour profile of the editor's screens (3 blue/gray, 4 blue/medium gray).</summary>
        public class MonitorColors
        {
            private readonly CommonSettings m_oSettings;
            internal MonitorColors(CommonSettings oSettings) { m_oSettings = oSettings; }

            public int MonitorColor
            {
                get { int n; return int.TryParse(m_oSettings.GetValue("MONITORCOLOR", "0"), out n) ? n : 0; }
                set { m_oSettings.SetValue("MONITORCOLOR", value); }
            }
        }
    }

    /// <summary>The file of the report open in the editor, kept in the common settings.</summary>
    public class ReportFileName
    {
        private readonly CommonSettings m_oSettings;
        internal ReportFileName(CommonSettings oSettings) { m_oSettings = oSettings; }

        public string File
        {
            get { return m_oSettings.GetValue("REPORTFILENAME", ""); }
            set { m_oSettings.SetValue("REPORTFILENAME", value ?? ""); }
        }
    }

    public enum SignStatus { None, Live }

    public partial class UserSettings
    {
        public string GetStringValue(string strSubNode, string strDefault)
        {
            return GetValue(strSubNode, strDefault);
        }

        /// <summary>
        /// The T3 licence level. No licence can be had here, so it is never held (licence checks stay refused).
        /// </summary>
        public bool IsT3License
        {
            get { return false; }
        }

        public bool T3License
        {
            get { return IsT3License; }
        }

        public bool LabelsShowAscMarkup
        {
            get { return GetBooleanValue("LABELSSHOWASCMARKUP", false); }
            set { SetValue("LABELSSHOWASCMARKUP", value); }
        }

        public AppraiserCitation AppraiserCitation
        {
            get { return new AppraiserCitation(this); }
        }
    }

    /// <summary>
    /// The signing appraiser's name, signature and seal, kept under APPRAISERCITATION in the user settings: each
    /// image is a file (with an optional overlay image drawn over it) or, where the file is gone, its bytes
    /// (Base64); its status is Live once it may sign, and its ink colour an ARGB value.
    /// </summary>
    public class AppraiserCitation
    {
        private const string Node = "APPRAISERCITATION";
        private readonly UserSettings m_oSettings;

        internal AppraiserCitation(UserSettings oSettings) { m_oSettings = oSettings; }

        private string Get(string strName, string strDefault) { return m_oSettings.GetValue(Node, strName, strDefault); }
        private void Set(string strName, string strValue) { m_oSettings.SetValue(Node, strName, strValue ?? ""); }
        private SignStatus GetStatus(string strName)
        {
            SignStatus e;
            return Enum.TryParse(Get(strName, "None"), out e) ? e : SignStatus.None;
        }
        private int GetInt(string strName, int nDefault) { int n; return int.TryParse(Get(strName, ""), out n) ? n : nDefault; }

        public string AppraiserName { get { return Get("NAME", ""); } set { Set("NAME", value); } }

        public SignStatus AppraiserSignatureStatus { get { return GetStatus("SIGNATURESTATUS"); } set { Set("SIGNATURESTATUS", value.ToString()); } }
        public string AppraiserSignatureFilename { get { return Get("SIGNATUREFILE", ""); } set { Set("SIGNATUREFILE", value); } }
        public string AppraiserSignatureOverlay { get { return Get("SIGNATUREOVERLAY", ""); } set { Set("SIGNATUREOVERLAY", value); } }
        public string AppraiserSignatureBinary { get { return Get("SIGNATUREBINARY", ""); } set { Set("SIGNATUREBINARY", value); } }
        public int AppraiserSignatureColor { get { return GetInt("SIGNATURECOLOR", System.Drawing.Color.Black.ToArgb()); } set { Set("SIGNATURECOLOR", value.ToString()); } }

        public SignStatus AppraiserSealStatus { get { return GetStatus("SEALSTATUS"); } set { Set("SEALSTATUS", value.ToString()); } }
        public string AppraiserSealFilename { get { return Get("SEALFILE", ""); } set { Set("SEALFILE", value); } }
        public string AppraiserSealOverlay { get { return Get("SEALOVERLAY", ""); } set { Set("SEALOVERLAY", value); } }
        public string AppraiserSealBinary { get { return Get("SEALBINARY", ""); } set { Set("SEALBINARY", value); } }
        public int AppraiserSealColor { get { return GetInt("SEALCOLOR", System.Drawing.Color.Red.ToArgb()); } set { Set("SEALCOLOR", value.ToString()); } }
    }

    /// <summary>Message boxes that are also written to the log, and debug lines for the log.</summary>
    public static class LogMessage
    {
        public static DialogResult MessageBox(UserSettings oSettings, string strText, string strCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon)
        {
            Logging.Logger.LogWarning(strCaption + ": " + strText, Logging.eLogProducts.WINTOTAL);
            return AlaMessageBox.Show(null, strText, strCaption, eButtons, eIcon);
        }

        public static void LogDebug(string strText)
        {
            Logging.Logger.LogIOEventToFile(strText, Logging.eLogProducts.WINTOTAL, Logging.eLogOutputType.file);
        }
    }
}

namespace eldefen.Common.Library
{
    /// <summary>A corporation (the appraisal office) as the contacts name it: its contact's GUID and name.</summary>
    public class CorpData
    {
        public CorpData(string strID, string strName)
        {
            ID = strID;
            Name = strName;
        }

        public string ID { get; private set; }
        public string Name { get; private set; }
    }
}
