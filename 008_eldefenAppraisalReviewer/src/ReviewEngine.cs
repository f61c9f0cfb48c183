using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Security.Cryptography;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using ReportData = System.Collections.Generic.Dictionary<string, string>;
using ReportLibrary;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

using eldefen.Appraisal;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.Report.Utilities;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Script;
using eldefen.Common.Security;
// The report commands run on the report under review (not 007's form engine of the same name).
using ReportEngine = eldefen.Appraisal.Report.Utilities.ReportEngine;


namespace eldefen.Appraisal.Reviewer {
    /// <summary>
    /// Class for reviewing the report for errors, warnings, and information.
    /// </summary>
    public partial class ReviewEngine {
        #region Fields

        /// <summary>
        /// Set only by the constructor that takes an alaReport.
        /// </summary>
        private ReportData                      reportData;
        private string                          reviewDetailsRtf;
        private List <ReviewError>              m_ReviewErrors;
        private UserSettings                    userSettings;
        private CommonSettings                  commonSettings;
        private string                          referenceDir;
        private bool                            showExcludedErrors;
        private Hashtable                       reviewHash;
        private string                          reviewSourceCode;
        private string                          reviewSourceFilePath;
        /// <summary>
        /// Stays Undefined until RunReview parses UserSettings.ScriptLanguage.
        /// </summary>
        private Language                        scriptLanguage                  = Language.Undefined;
        /// <summary>
        /// RunReview recomputes this at the start of every run, so the value set here or in a
        /// constructor lasts only until then.
        /// </summary>
        private bool                            suppressGeneralExceptions       = true;
        /// <summary>
        /// Static: one collection is shared by every ReviewEngine in the process, not one per
        /// instance.
        /// </summary>
        private static ScriptorCollection       scriptors;
        private List <string>                   compileErrors;


        // Reporting Defaults
        private ReviewLibrary                   reviewLibrary;

        private RichTextBox                     richTextBox;
        private alaReport                       m_alaReport;
        #endregion
        

        #region Properties
        /// <summary>
        /// The report fields and their values.
        /// </summary>
        public ReportData ReportData {
            get {
                return reportData;
            }
            private set {
                reportData = value;
            }
        }


        /// <summary>
        /// The Rich Text Format of the review errors with hyperlinks.
        /// </summary>
        public string ReviewDetailsRtf {
            get {
                return reviewDetailsRtf;
            }
            private set {
                reviewDetailsRtf = value;
            }
        }


        /// <summary>
        /// The errors found during the review.
        /// </summary>
        public List<ReviewError> ReviewErrors {
            get {
                return m_ReviewErrors;
            }
            private set {
                m_ReviewErrors = value;
            }
        }


        /// <summary>
        /// Report User Settings
        /// </summary>
        public UserSettings UserSettings {
            get {
                return userSettings;
            }
            private set {
                userSettings = value;
            }
        }


        /// <summary>
        /// Report Common Settings
        /// </summary>
        public CommonSettings CommonSettings {
            get {
                return commonSettings;
            }
            private set {
                commonSettings = value;
            }
        }


        /// <summary>
        /// ReferenceData directory
        /// </summary>
        public string ReferenceDir {
            get {
                return referenceDir;
            }
            private set {
                referenceDir = value;
            }
        }


        /// <summary>
        /// Show the excluded errors
        /// </summary>
        public bool ShowExcludedErrors {
            get {
                return showExcludedErrors;
            }
            set {
                showExcludedErrors = value;
            }
        }

        /// <summary>
        /// Review Category information
        /// </summary>
        public Hashtable ReviewHash {
            get {
                return reviewHash;
            }
            private set {
                reviewHash = value;
            }
        }

        /// <summary>
        /// The html code to review
        /// </summary>
        public string ReviewSourceCode {
            get {
                return reviewSourceCode;
            }
            private set {
                reviewSourceCode = value;
            }
        }

        /// <summary>
        /// The full path to the _review.html file to review
        /// </summary>
        public string ReviewSourceFilePath {
            get {
                return reviewSourceFilePath;
            }
            private set {
                reviewSourceFilePath = value;
            }
        }

        /// <summary>
        /// Script language: VBScript or UcdScript
        /// </summary>
        public Language ScriptLanguage {
            get {
                return scriptLanguage;
            }
            private set {
                scriptLanguage = value;
            }
        }


        /// <summary>
        /// If true silences any exceptions aside form compile errors.  Typically
        /// used when reviews /rules are sent to 3rd party vendors.  This is mainly
        /// to aid in preventing embedded ovpl code from being exposed to additional
        /// parties.
        /// </summary>
        public bool SuppressGeneralExceptions {
            get {
                return suppressGeneralExceptions;
            }
            private set {
                suppressGeneralExceptions = value;
            }
        }

        internal alaReport alaReport {
            get {
                return m_alaReport;
            }
            private set {
                m_alaReport = value;
            }
        }

     
        //</summary>
        //Object storing exclusion rule things
        //</summary>
        public ReviewExclusions ReviewExclusions {
            // Replaced only when a run's script pass yields at least one error; otherwise the
            // instance from an earlier run, or null, stays.
            get;
            set;
        }
            
        /// <summary>
        /// All eight counters are zeroed at the start of each RunReview, so they describe the
        /// latest run only.
        /// </summary>
        public int             WarningCount { get; set;}
        public int             ReviewErrorCount { get; set;}
        public int             ReviewWarningCount { get; set;}
        public int             ReviewInformationCount { get; set;}
        public int              ReviewBlindCount { get; set;}
        public int              ReviewUnknownCount { get; set;}
        public int             ExcludedWarningCount { get; set; }
        public int             ExcludedErrorCount { get; set; }

        /// <summary>
        /// The errors found while compiling the review scripts.
        /// </summary>
        public List<string> CompileErrors {
            get {
                return compileErrors;
            }
            set {
                compileErrors = value;
            }
        }

        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the ReviewEngine class.
        /// </summary>
        /// <param name="report">The report to review.</param>
        /// <param name="reviewSourceFilePath">The file path of the review source file.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1"), 
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
        public ReviewEngine(alaReport report, string reviewSourceFilePath) {
            WarningCount = 0;

            m_alaReport              = report;
            // The settings of the editor the report is open in (WinTOTAL).
            SettingsManager settingsManager = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL);
            UserSettings             = settingsManager.UserSettings;
            CommonSettings           = settingsManager.CommonSettings;

            // report must be non-null; the attributes above suppress argument validation.
            ReportData               = new ReportData(report);
            this.reviewSourceFilePath= reviewSourceFilePath;    

            // RunReview recomputes this flag from ReviewHash before using it.
            suppressGeneralExceptions = false;
        }


        /// <summary>
        /// Method that suppresses ovpl code from being transmitted to 3rd party vendors.
        /// These parameters are no longer used, but remained to prevent refactoring.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
        public ReviewEngine(System.Xml.XmlDocument totalXmlDocument, string reviewSourceFilePath, SettingsManager settingsManager) {
            WarningCount      = 0;


            // settingsManager must be non-null; it is dereferenced without a check.
            UserSettings       = settingsManager.UserSettings;
            CommonSettings     = settingsManager.CommonSettings;

            this.reviewSourceFilePath = reviewSourceFilePath;    

            suppressGeneralExceptions = true;
        }


        /// <summary>
        /// Method that suppresses ovpl code from being transmitted to 3rd party vendors.
        /// These parameters are no longer used, but remained to prevent refactoring.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
        public ReviewEngine(System.Xml.XmlDocument totalXmlDocument, string reviewSourceFilePath, SettingsManager settingsManager, Hashtable reviewParams) {
            WarningCount      = 0;

            UserSettings       = settingsManager.UserSettings;
            CommonSettings     = settingsManager.CommonSettings;

            this.reviewSourceFilePath = reviewSourceFilePath;    

            suppressGeneralExceptions = true;
            // RunReview reads only whether this table is null or holds the key
            // SuppressGeneralExceptions; the value stored under that key is ignored.
            ReviewHash                = reviewParams;
        }



        /// <summary>
        /// Initializes a new instance of the ReviewEngine class with the given settings.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="3")]
        public ReviewEngine(System.Xml.XmlDocument totalXmlDocument, string reviewSourceFilePath, UserSettings userSettings, CommonSettings commonSettings) {
            WarningCount      = 0;

            UserSettings       = userSettings;
            CommonSettings     = commonSettings;

            this.reviewSourceFilePath = reviewSourceFilePath;    
        }


        /// <summary>
        /// Initializes a new instance of the ReviewEngine class with the given settings and review parameters.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="3")]
        public ReviewEngine(System.Xml.XmlDocument totalXmlDocument, string reviewSourceFilePath, UserSettings userSettings, CommonSettings commonSettings, Hashtable reviewParams) {
            WarningCount      = 0;

            UserSettings       = userSettings;
            CommonSettings     = commonSettings;

            this.reviewSourceFilePath = reviewSourceFilePath;
            // A null table here makes RunReview suppress general exceptions.
            this.ReviewHash           = reviewParams;
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Runs the reviewer and populates the ArrayList of ReviewError objects.
        /// </summary>
        public int RunReview() {
            return RunReview(false);
        }


        /// <summary>
        /// Runs the reviewer and populates the ArrayList of ReviewError objects.
        /// </summary>
        public int RunReview(bool ReviewingXML) {

            // True when no parameter table was given, or when the table has the key at all,
            // whatever its value. This replaces any value a constructor set.
            suppressGeneralExceptions = ReviewHash == null || ReviewHash.ContainsKey("SuppressGeneralExceptions");

            // Reset before any work, so an early exception still leaves zero counts rather than
            // the previous run's counts.
            WarningCount                    = 0;
            ReviewErrorCount                = 0;
            ReviewWarningCount              = 0;
            ReviewInformationCount          = 0;
            ReviewBlindCount                = 0;
            ReviewUnknownCount              = 0;
            ExcludedWarningCount            = 0;
            ExcludedErrorCount              = 0;

            string strErrorMessage          = String.Empty;
            // Fresh for each run, so a run that stops before the scripts (no rule file, a rule file
            // that cannot be read) leaves its findings and no compile errors rather than nulls.
            m_ReviewErrors                  = new List<ReviewError>();
            compileErrors                   = new List<string>();

            try {
                reviewLibrary               = new ReviewLibrary(this);
                // Enum.Parse is case-sensitive here and throws for a null or unknown name; that
                // lands in the general catch as a System Exception entry.
                ScriptLanguage              = (eldefen.Common.Script.Language)Enum.Parse(typeof(eldefen.Common.Script.Language), UserSettings.ScriptLanguage);

                if (reviewLibrary != null) {
                    if (File.Exists(UserSettings.ReviewRuleFile)) {
                        // Exact, case-sensitive match; any other name that parsed above takes the
                        // XML branch.
                        if (UserSettings.ScriptLanguage == "VBScript") {
                            SetScriptLanguage(reviewLibrary, UserSettings);
                            ReviewSourceCode = reviewLibrary.ReadReviewFile();
                        }
                        else {
                            XmlDocument reviewSource = new XmlDocument();
                            // Malformed XML makes Load throw XmlException, which is reported
                            // through the general catch.
                            reviewSource.Load(UserSettings.ReviewRuleFile);

                            if (reviewSource.InnerXml != "") {
                                // Fills ReviewSourceCode only while it is still null, so a source
                                // read by an earlier run on this instance is kept.
                                if (ReviewSourceCode == null)                           ReviewSourceCode = reviewSource.InnerXml;
                                // The path is absolute from the document root, and only the first
                                // matching node is checked.
                                XmlNode reviewerVersionNode = reviewSource.SelectSingleNode("/REVIEWS/REVIEW/GLOBAL/REVIEWER");

                                if (reviewerVersionNode != null) {
                                    string reviewerVersion = reviewerVersionNode.InnerXml;
                                    // Exact ordinal string comparison, so "5.1" and "5.1.0" count
                                    // as different versions. A mismatch only shows a message box;
                                    // the review goes on.
                                    if (!reviewerVersion.Equals(Common.Version.Value)) {
                                        MessageBoxEx.Show("The reviewer script was modified for use with\r\n" +
                                            "version " + reviewerVersion + " and may not work properly\r\nwith version " + Common.Version.Value + ".");
                                    }
                                }

                            }
                            else {
                                Trace.WriteLine("Unable to open the proper review file.  It might be corrupt or the wrong file");
                                // Thrown as SourceException so the catch below files it under
                                // "Review Error" rather than "System Exception".
                                throw new SourceException("InitializationException: Unable to open the review file.  It may be corrupt or the wrong file for the script language set");
                            }

                        }

                        //The scripts to use for the reader
                        List<string> lstReviewScripts = CleanUpScriptHolder(ReviewScriptLines());

                        // Load up all individual rule objects
                        //Make ReviewError
                        List<ReviewError> ReviewErrors = ReadFromScripts(lstReviewScripts);

                        //Append the error from compilation
                        foreach (string s in this.compileErrors)
                            m_ReviewErrors.Add(new ReviewError("COMP", ReviewErrorType.Warning, s, null, null));

                        // Setup the review exclusion engine
                        if (ReviewErrors.Count > 0) {
                            ReviewExclusions = new ReviewExclusions(alaReport);
                        }

                        SortBySeverity();
                        if (m_ReviewErrors != null && m_ReviewErrors.Count > 0) {
                            // ProcessMaxCharErrors runs first. A matching error on a field whose
                            // ShadeField output is "T" therefore ends as "..." then "-LOCKED",
                            // e.g. "Maximum Characters Error: Name...-LOCKED".
                            ProcessMaxCharErrors();
                            ProcessLockedUADFields();
                        }
                    }
                    else {

                        // Empty jump field. This entry is not sorted or post-processed, because
                        // that happens only in the branch above.
                        m_ReviewErrors.Add(new ReviewError("CONFIG", ReviewErrorType.Warning, "Review Configuration", "You do not have a rules file to run the review on, report or run the Extract utility.", ""));

                        reviewLibrary = null;
                    }
                }
                else {
                    strErrorMessage += "Unable to find one of the two xml setting files.";
                    m_ReviewErrors.Add(new ReviewError("EXCEPTION", ReviewErrorType.Error, "Review Error", strErrorMessage, null));
                }
            }
            catch (SourceException se) {
                // Exception.ToString gives the type, message and stack trace, so the entry text
                // spans several lines.
                m_ReviewErrors.Add(new ReviewError("EXCEPTION", ReviewErrorType.Error, "Review Error", se.ToString(), null));
            }
            catch (Exception ex) {
                m_ReviewErrors.Add(new ReviewError("EXCEPTION", ReviewErrorType.Error, "System Exception", ex.ToString(), null));
            }

            // This method only zeroes WarningCount; the value returned is whatever the calls above
            // added to it.
            return WarningCount;
        }


        /// <summary>
        /// Sort the ArrayList of ReviewError objects by ReviewErrorType.
        /// </summary>
        public void SortBySeverity() {
            // Sorts the live list in place, so callers holding ReviewErrors see the new order. The
            // list must be non-null.
            List<ReviewError> errors           = m_ReviewErrors;
            int i                           = 0; 

            // List.Sort is not stable, so errors with equal Section may change relative order.
            // string.Compare is culture-sensitive and puts null Sections first.
            errors.Sort(delegate(ReviewError e1, ReviewError e2) {
                            return string.Compare(e1.Section, e2.Section);
                        });

            // Each Error_ES entry found at i > 0 is moved to index 0. Insert shifts the entry to i
            // + 1, so RemoveAt(i + 1) drops the old copy and everything after i keeps its index;
            // no entry is skipped. Later Error_ES entries end up first: sections a (ES), b, c (ES)
            // come out as c, a, b.
            while (i < errors.Count)
            {
                if (errors[i].ErrorType == ReviewErrorType.Error_ES)
                {
                    if(i > 0) {
                        errors.Insert(0, errors[i]);
                        errors.RemoveAt(i + 1);
                    }
                }
                i++;
            }
        }
        #endregion


        #region Protected Methods
        /// <summary>
        /// Appends the given string to the review RTF.
        /// </summary>
        /// <param name="text">The message to append to the RTF document.</param>
        /// <param name="font">The font of the text to be appended.</param>
        /// <param name="foreColor">The foreground color of the text to be appended.</param>
        /// <param name="alignment">The paragraph alignment of the text to be appended.</param>
        internal void AppendToRtf(string text, Font font, Color foreColor, HorizontalAlignment alignment, double textIndent, bool appendNewLine = true) {
            // All of the rich text box editing is hidden from the user, so this section can
            // helped the developers get different errors instead of having the message replaced.

            if (text.Length > 21 && text.Substring(0, 21) == "Unable to access file") {
                // Only text longer than 21 characters that starts with this exact phrase is
                // dropped; the bare 21-character phrase is still appended.
                return;
            }
            else if (text == "") {
                // Empty text becomes a line break; with appendNewLine it adds two.
                text = "\r\n";
            }
            else if (text.Length > 14 && text.Substring(0, 14) == "Run-time error") {
                // Traced only; the text is still appended.
                Trace.WriteLine("Oh no run-time!");
            }

            Trace.WriteLine("Before:" + richTextBox.Text.Length.ToString());
            // Start and length are worked out against the plain text before appending. For "Abc"
            // with appendNewLine, length is 3 + 2 = 5, reduced to 4 on an empty box. On a
            // non-empty box of 10 characters, the selection starts at 11 and spans 5.
            int start                   = richTextBox.Text.Length;
            int length; 

            if (appendNewLine) {
                length                  = text.Length + 2;
                if (start == 0) { 
                    --length; 
                } else { 
                    ++start; 
                }

                text                    += "\r\n";
            } else
                length                  = text.Length;

            richTextBox.AppendText(text);

            richTextBox.SelectionStart  = start;
            richTextBox.SelectionLength = length;
            richTextBox.SelectionFont   = font;
            richTextBox.SelectionColor  = foreColor;

            // Only the sign of textIndent matters; any positive value gives the same indent.
            if (textIndent > 0) {

                // Read after the selection font and colour are applied, so that formatting
                // survives the reassignment below.
                text                    = richTextBox.Rtf;
                Trace.WriteLine("Before:" + text);

                // 0.25 * 20.0 = 5.0, so indent is always 5 and the controls read \li5, \fi-5,
                // \pndec5 and \pnindent5.
                int indent                  = (int)Math.Round(0.25 * 20.0);

                ReplaceRtfOperator(ref text, @"\pnindent" + indent);
                ReplaceRtfOperator(ref text, @"\li" + indent);
                ReplaceRtfOperator(ref text, @"\fi-" + indent);
                ReplaceRtfOperator(ref text, @"\pndec" + indent);
                ReplaceRtfOperator(ref text, @"\pntxta");
                ReplaceRtfOperator(ref text, @"\pntxtb");
                ReplaceRtfOperator(ref text, @"\pnf0");
                ReplaceRtfOperator(ref text, @"\'B7"); 

                // The bullet controls are appended at the very end of the RTF string, after the
                // existing content.
                text                        += @"\pnlvlblt" + @"\pndec" + indent + @"\pnstart1" + @"\pnf0{\pntxtb\'B7}" + @"\pnindent" + indent + @"\li" + indent + @"\fi-" + indent + " ";

                // Assigning Rtf reloads the whole document, so each indented append re-parses
                // everything written so far.
                richTextBox.Rtf             = text;
            }

            Trace.WriteLine("After[" + text + "]:" + richTextBox.Text.Length.ToString());
        }


        /// <summary>
        /// Clears the review RTF and sets its font.
        /// </summary>
        /// <param name="newFont">The font of the cleared text box.</param>
        internal void ClearRtf(Font newFont) {
            richTextBox.Font = newFont;
            richTextBox.Clear();
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Appends "..." to the text of ReviewErrors that exceed their max characters setting.
        /// </summary>
        private void ProcessMaxCharErrors() {
            // Retrieve locked field.
            if (m_ReviewErrors.Count > 0) {
                foreach (ReviewError e in m_ReviewErrors) {
                    // Case-sensitive substring test, and a null Text is skipped. The "..." depends
                    // on the field's ShadeField output, not on the length of any text.
                    if (e.Text != null && e.Text.Contains("Maximum Characters Error:")) {
                        ReportEngine reportEngine = new ReportEngine(alaReport);
                        ShadeField shadeField = new ShadeField(e.JumpToFieldName);
                        ICommand command = shadeField;
                        reportEngine.RunCommand(ref command);
                        // Any output other than "T", including null, leaves Text unchanged.
                        if (shadeField.Output == "T") {
                            e.Text = e.Text + "...";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Appends "-LOCKED" to the text of ReviewErrors that contain a failed UAD field.
        /// </summary>
        private void ProcessLockedUADFields() {
            // Retrieve locked field.
            if (m_ReviewErrors.Count > 0) {
                ReportEngine reportEngine   = new ReportEngine(alaReport);
                ShadeField shadeField       = null;
                ICommand command;

                foreach (ReviewError e in m_ReviewErrors) {
                    // Only the empty string is skipped. A null field name, as on COMP entries, is
                    // still passed to ShadeField.
                    if (e.JumpToFieldName != "") {
                        shadeField              = new ShadeField(e.JumpToFieldName);
                        command                 = shadeField;
                        reportEngine.RunCommand(ref command);

                        if (shadeField.Output == "T") {
                            // Appended after any "..." added by ProcessMaxCharErrors.
                            e.Text               = e.Text + "-LOCKED";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Retrieve the MD5 hash of the currently loaded review script.
        /// </summary>
        private string GetReviewSourceFileHash() {
            // Hashes the UTF-16 little-endian bytes of the source, so a hash of the same text in
            // another encoding will not match. A null ReviewSourceCode makes GetBytes throw
            // ArgumentNullException.
            return GetReviewSourceFileHash(Encoding.Unicode.GetBytes(this.ReviewSourceCode));
        }


        /// <summary>
        /// Retrieve the MD5 hash of the currently loaded review script.
        /// </summary>
        private string GetReviewSourceFileHash(byte[] data) {
            MD5 md5;
            return TapestryAesEncryptor.CreateMD5Hash(data, out md5);
        }
        #endregion
    }
}
