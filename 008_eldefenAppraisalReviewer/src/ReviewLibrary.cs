using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Versions;
using Miscellaneous;
using eldefen.Common.Library;
using eldefen.Common.Debugging;
using eldefen.Common.Interface;

using eldefen.Appraisal.Report.Data;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common.Script;

namespace eldefen.Appraisal.Reviewer
{
    /// <summary>
    /// ReviewLibrary class containing the functions that are called from within review
    /// rules in both rules.txt and rules2.xml.
    /// </summary>
    public class ReviewLibrary
    {   
        #region FIELDS

        //==========================================
        // Handle to the ReviewEngine that created us.  We'll need to call
        // some of its functions.
        //==========================================
        private ReviewEngine m_ReviewEngine;

        //==========================================
        // See property below.
        //==========================================
        private List<ReviewError> m_lstReviewErrors;

        //==========================================
        // See property below.
        //==========================================
        private ReportData m_ReportData;

        //==========================================
        // Contains the maximum allowable tolerance 
        // variances as specified by the review user
        // in either the rules.txt or user.exe.config file.
        //==========================================
        private struct MaxAllowableData
        {
            /// <summary>
            /// Size, age and price-per-square-foot variance limits, compared against a
            /// subject-to-comp variance percentage; they are whole numbers, so a fractional limit
            /// cannot be expressed.
            /// </summary>
            public int SizeVar, AgeVar, PriceSFVar, ValueVar;
            /// <summary>
            /// Single, gross and net adjustment limits for a comp, kept alongside the variance
            /// limits so that all tolerances load together.
            /// </summary>
            public int SingleAdj, GrossAdj, NetAdj;
            /// <summary>
            /// Takes the user settings object so the limits can come from per-user configuration
            /// rather than only from the rules file.
            /// </summary>
            public void LoadSettings(eldefen.Common.Library.UserSettings oUserSettings)
            {
                // Each limit (percent) is the user setting of its own name; a limit not set is 0, which checks nothing.
                if (oUserSettings == null)
                    return;
                SizeVar = oUserSettings.GetInt32Value("SizeVar", 0);
                AgeVar = oUserSettings.GetInt32Value("AgeVar", 0);
                PriceSFVar = oUserSettings.GetInt32Value("PriceSFVar", 0);
                ValueVar = oUserSettings.GetInt32Value("ValueVar", 0);
                SingleAdj = oUserSettings.GetInt32Value("SingleAdj", 0);
                GrossAdj = oUserSettings.GetInt32Value("GrossAdj", 0);
                NetAdj = oUserSettings.GetInt32Value("NetAdj", 0);
            }
        }
        /// <summary>
        /// A struct, so this field always holds a value and is copied on assignment; a changed copy
        /// does not update this field.
        /// </summary>
        private MaxAllowableData m_MaxAllow;

        //==========================================
        // Default font used when printing to the review document.
        //==========================================
        private Font m_DefaultFont;
        /// <summary>
        /// Used together with the default font and the default alignment when a Print overload is
        /// not given its own colour or alignment.
        /// </summary>
        private Color m_DefaultForeColor;
        /// <summary>
        /// HorizontalAlignment is the Windows Forms enum, the same type the Print overloads take.
        /// </summary>
        private HorizontalAlignment m_DefaultAlignment;
        /// <summary>
        /// Kept apart from the default font so that section headings can look different from body
        /// text.
        /// </summary>
        private Font m_SectionFont;

        //==========================================
        //  Reference to ReviewMark object.
        //==========================================
        private ReviewMark m_ReviewMark;

        //==========================================
        // Keep a running total of the number of warnings.
        //==========================================
        private int m_nWarningCount;

        //==========================================
        // Keep track of the number of calls to the Print() method.
        // It's exposed to the review rules scripts as a custom, undocumented field.
        // We use it for some selective marking of certain errors within
        // the scope of some error checking instead of marking all errors.
        //==========================================
        private int m_nPrintCount;

        //==========================================
        // Common.Library objects that are instantiated once and used in
        // multiple scenarios.
        //==========================================
        eldefen.Common.Library.CommonSettings m_oCommonSettings = null;
        eldefen.Common.Library.UserSettings m_oUserSettings = null;

        //==========================================
        // Indicates whether or not the supplied subject data
        // appears to contain any value ranges.
        //
        // The determination as to whether or not there appear to be value 
        // ranges is as follows.
        //
        // If there are fewer than four (4) comps we don't attempt to
        // determine whether or not there are value ranges, assuming that the
        // subject doesn't have value ranges.  One exception to this rule
        // is the High/Low indicated value check which compares the subject
        // indicated value range with the comp values.  This is an independent
        // check.
        //
        // If there are four (4) or more comps we'll check the age and price
        // values of the subject.  If the average age is greater than or equal to the 
        // average of the average comp ages and less than the largest comp
        // age, we'll assume that the subject has an age range.  Likewise
        // with the price values.  This means that we can insure that 
        // the range only contains comp ages and prices. 
        //==========================================
        private bool m_bSubjectHasRanges;

        //==========================================
        // Location in rules.txt of the Evaluate Comparables rules base rule scripts.
        //==========================================
        private string m_strEvalCompsRuleBase = "Evl";

        //==========================================
        // Tracks those rules which are excluded via the special rule parameter of an error message.
        //==========================================
        private ReviewExclusions m_ReviewExclusions;

        /// <summary>
        /// Warnings and errors suppressed by an exclusion are counted here, apart from the counts
        /// of those actually reported.
        /// </summary>
        private int m_nExcludedWarningCount;
        /// <summary>
        /// Counterpart of the excluded warning count, for errors.
        /// </summary>
        private int m_nExcludedErrorCount;

        /// <summary>
        /// Decides whether excluded errors still appear in the review document; the excluded counts
        /// are tracked either way.
        /// </summary>
        private bool m_bShowExcludedErrors;

        /// <summary>
        /// The report object being reviewed, held next to the ReportData so checks can reach either
        /// one.
        /// </summary>
        private eldefen.Appraisal.Report.alaReport m_oReport;

        //==========================================
        // The application name that we're currently processing rules for.
        // This is used when logging errors to elog an 
        //==========================================
        private string m_strAppName;

        // 11/08/2007 -- Short name for application.
        private string m_strFormalAppName;

        //==========================================
        // Default Error Type.
        //==========================================
        private ReviewErrorType m_eDefaultErrorType;

        //==========================================
        // Default Error Category.
        //==========================================
        private int m_nDefaultErrorCategory;

        //==========================================
        // 03/07/2007 -- Gets a reference to the one and only validation scriptor collection.
        //==========================================
        private ScriptorCollection m_ValidationScriptorCollection;
        /// <summary>
        /// A single scriptor for UAD scripts, apart from the validation scriptor collection.
        /// </summary>
        private Scriptor m_UADScriptor;

        /// <summary>
        /// One counter per ReviewErrorType severity, so totals can be shown per severity.
        /// </summary>
        private int m_nReviewErrorCount;
        private int m_nReviewWarningCount;
        private int m_nReviewInformationCount;
        /// <summary>
        /// Counts entries of the blind severity, kept apart so they do not add to the error or
        /// warning totals.
        /// </summary>
        private int m_nReviewBlindCount;
        /// <summary>
        /// Catches entries whose severity matches none of the other counters.
        /// </summary>
        private int m_nReviewUnknownCount;

        /// <summary>
        /// Location of the UAD script, shared so that separate scriptors point at the same script.
        /// </summary>
        private string m_strUADScriptPath;

        #region AppraiserType Enumeration
        /// <summary>
        ///  Appraiser type of additional comps.
        /// </summary>
        public enum AppraiserType
        {
            /// <summary>
            /// First member, so it is also default(AppraiserType) for an unset value.
            /// </summary>
            Appraiser,
            Supervisor
        }
        #endregion
        #region isValueInRange
        //enum to hold string value to send to isValueInRange ( must be public and must not break button click function
        public enum ValueInRange
        {
            /// <summary>
            /// Set explicitly to -1 so that "not set" differs from Auto; note default(ValueInRange)
            /// is Auto (0), not None.
            /// </summary>
            None=-1,  //Value not set
            /// <summary>
            /// The zero value, so any uninitialised ValueInRange field or array entry reads as
            /// Auto.
            /// </summary>
            Auto = 0, // Default Value
            /// <summary>
            /// Values are explicit because scripts and button handlers may pass them as integers;
            /// renumbering would change what those callers mean.
            /// </summary>
            High = 1, // Value Must Be High
            Low = 2, // Value Must Be Low
            /// <summary>
            /// Mid is 3, so High, Low and Mid can be told apart from Auto by a nonzero value.
            /// </summary>
            Mid = 3, // Check to make sure Value is Mid
        }
        public enum ValueInRange_Check
        {
            /// <summary>
            /// Explicit values starting at 0 so the check kind can be passed or stored as an
            /// integer; Price is also the default.
            /// </summary>
            Price = 0,
            Age = 1,
            Area = 2,
            /// <summary>
            /// Date sits beside the numeric kinds, so a check on this enum must handle a date
            /// value, not only a number.
            /// </summary>
            Date = 3,
        }
        #endregion
        #endregion

        #region .NET CONSTRUCTOR

        //==========================================
        // Called only by the ReviewLibrary that is part
        // of the ReviewEngine.
        //
        // All methods and properties should be public
        // so that the review data scripts can call them.
        // That being said, we only want one instance of
        // the ReviewMethods created and that instance is
        // created and maintained by ReviewEngine.  This
        // constructor ensures that only ReviewEngine can 
        // create an instance of ReviewLibrary.
        //==========================================
        internal ReviewLibrary(ReviewEngine a_ReviewEngine)
        {
            m_ReviewEngine = a_ReviewEngine;
            m_lstReviewErrors = new List<ReviewError>();
            m_oReport = a_ReviewEngine.alaReport;
            m_oUserSettings = a_ReviewEngine.UserSettings;
            m_oCommonSettings = a_ReviewEngine.CommonSettings;
            m_bShowExcludedErrors = a_ReviewEngine.ShowExcludedErrors;
            m_eDefaultErrorType = ReviewErrorType.Information;
            // The report model of the report under review (an empty one for an engine made without a report).
            m_ReportData = a_ReviewEngine.ReportData ?? new ReportData((eldefen.Appraisal.Report.alaReport)null);
            m_MaxAllow.LoadSettings(m_oUserSettings);
        }

        /// <summary>The errors the review rules have added so far.</summary>
        internal List<ReviewError> ReviewErrors
        {
            get { return m_lstReviewErrors; }
        }

        /// <summary>The text of the review rule file (UserSettings.ReviewRuleFile).</summary>
        internal string ReadReviewFile()
        {
            return File.ReadAllText(m_oUserSettings.ReviewRuleFile);
        }

        #endregion

        #region PUBLIC PROPERTIES

        //==========================================
        // The selected form being processed by the reviewer.
        //==========================================
        public FormData SelectedForm
        {
            get
            {
                return m_ReportData.SelectedForm;
            }
            set
            {
                m_ReportData.SetSelectedForm(value);
            }
        }

        public ReviewMark Mark
        {
            get
            {
                return m_ReviewMark;
            }
            set
            {
                m_ReviewMark = value;
            }
        }

        //==========================================
        // Keeps track of the total number of warnings thus far.
        //==========================================
        public int WarningCount
        {
            get
            {
                return m_nWarningCount;
            }
            set
            {
                m_nWarningCount = value;
            }
        }

        public int ReviewErrorCount
        {
            get
            {
                return m_nReviewErrorCount;
            }
            set
            {
                m_nReviewErrorCount = value;
            }
        }
        public int ReviewWarningCount
        {
            get
            {
                return m_nReviewWarningCount;
            }
            set
            {
                m_nReviewWarningCount = value;
            }
        }
        public int ReviewInformationCount
        {
            get
            {
                return m_nReviewInformationCount;
            }
            set
            {
                m_nReviewInformationCount = value;
            }
        }
        public int ReviewBlindCount
        {
            get
            {
                return m_nReviewBlindCount;
            }
            set
            {
                m_nReviewBlindCount = value;
            }
        }
        public int ReviewUnknownCount
        {
            get
            {
                return m_nReviewUnknownCount;
            }
            set
            {
                m_nReviewUnknownCount = value;
            }
        }


        public int ExcludedWarningCount
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public int ExcludedErrorCount
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public ReviewExclusions ReviewExclusions
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public ReviewErrorType DefaultErrorType
        {
            get
            {
                return m_eDefaultErrorType;
            }
            set
            {
                m_eDefaultErrorType = value;
            }
        }

        public int DefaultErrorCategory
        {
            get
            {
                return m_nDefaultErrorCategory;
            }
            set
            {
                m_nDefaultErrorCategory = value;
            }
        }

        public bool ShowExcludedErrors
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        // 03/06/2007 -- Path used to sync up differnt Scriptor tracking.
        public string UADScriptPath
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        #endregion
        #region PUBLIC METHODS

        //==========================================
        // Sets the selected form that we'll be using.  Because the code scripts are relative to
        // a form (i.e. they call 1004.Date, etc, we need the reviewer to be able to pass the
        // form this library.
        //==========================================
        public bool SetSelectedForm(FormData a_SelectedForm)
        {
            return m_ReportData.SetSelectedForm(a_SelectedForm);
        }

        //==========================================
        // Form number is the number that the ReviewInterface would pass to ReviewEngine if
        // the reviewer were called from the Appraiser.
        //==========================================
        public bool SetSelectedForm(int a_nFormNumber)
        {
            return m_ReportData.SetSelectedForm(a_nFormNumber);
        }

        //==========================================
        // We have to use String.Compare because the review code .dll
        // doesn't ever reference the Microsoft.VisualBasic dll, thus we end up
        // with an empty string problem with the String Comparison == operator.
        // this is somewhat of a hack, but seems to work fine.  Use whenever
        // comparing a form field to a literal.
        //==========================================
        private bool StringCompare(string a_strParam1, string a_strParam2, bool bIgnoreCase)
        {
            return string.Compare(a_strParam1 ?? "", a_strParam2 ?? "", bIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0;
        }

        //==========================================
        // String compare that ignores case.
        //==========================================
        public bool StrComp(string a_strParam1, string a_strParam2)
        {
            return StringCompare(a_strParam1, a_strParam2, true);
        }

        //==========================================
        // String compare that is case sensitive
        //==========================================
        public bool StrCompU(string a_strParam1, string a_strParam2)
        {
            return StringCompare(a_strParam1, a_strParam2, false);
        }

        //==========================================
        // This method sets certain fields so that the review can
        // do certain checks on them.  It will set these fields
        // on the 1004, 1025, 2055, 216, and 2075 forms.  These should
        // be the supply fields that can be set by the review user/data
        // provider based upon the report being made available via the review data provider.
        //
        // 07/10/2006 -- If the value specified is 0.0, subject has no value ranges.
        // Otherwise, we overwrite the subject's indicated value ranges with this one.
        // This is useful when the subject data does not seem to contain value ranges
        // based on our comp magic, yet we desire the ages and prices to be the same --
        // the special indicated value indicates to us that the ages and prices are the same.
        //==========================================
        public bool SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh)
        {
            return m_bSubjectHasRanges = m_ReportData.SetSubjectDataFields(a_strAgeLow, a_strAgeHigh, a_strPriceLow, a_strPriceHigh);
        }

        public bool SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh, string a_strIndicatedValue)
        {
            bool bSet = m_ReportData.SetSubjectDataFields(a_strAgeLow, a_strAgeHigh, a_strPriceLow, a_strPriceHigh, a_strIndicatedValue);
            m_bSubjectHasRanges = bSet && m_ReportData.SubjectRanges[4] != 0.0;
            return bSet;
        }

        //==========================================
        // This method append the passed in error text to the list of
        // reviewer errors.
        //==========================================
        public bool AddReviewError(ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            return AddError("", a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, true, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return AddError("", a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, a_bAddWarning, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return AddError("", a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, true, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning)
        {
            return AddError("", a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning, string a_strFormCode)
        {
            return AddError("", a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, a_strFormCode);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            return AddError("", a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, true, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return AddError("", a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, a_bAddWarning, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return AddError("", a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, true, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning)
        {
            return AddError("", a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, null);
        }
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning, string a_strFormCode)
        {
            return AddError("", a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, a_strFormCode);
        }

        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            return AddError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, true, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return AddError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, a_bAddWarning, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return AddError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, true, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, string a_strFormCode)
        {
            return AddError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, true, a_strFormCode);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning)
        {
            return AddError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning, string a_strFormCode)
        {
            return AddError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, a_strFormCode);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            return AddError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, true, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return AddError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, 0, a_bAddWarning, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return AddError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, true, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, string a_strFormCode)
        {
            return AddError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, true, a_strFormCode);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning)
        {
            return AddError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, null);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning, string a_strFormCode)
        {
            return AddError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField, a_nJumpToFormNumber, a_bAddWarning, a_strFormCode);
        }

        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, int a_nComp)
        {
            return AddReviewError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_nComp, null, true);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, int a_nComp, string a_strBaseCompFieldName)
        {
            return AddReviewError(a_strRuleID, a_ErrorType, m_nDefaultErrorCategory, a_strSection, a_strErrorText, a_nComp, a_strBaseCompFieldName, true);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, int a_nComp, string a_strBaseCompFieldName)
        {
            return AddReviewError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_nComp, a_strBaseCompFieldName, true);
        }
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, int a_nComp, string a_strBaseCompFieldName, bool a_bAddWarning)
        {
            // The finding jumps to the form that holds the comp, to the comp's field of the base name when one is given.
            int nCompForm = 0;
            string strCompFieldName = null;
            GetCompJumpInfo(a_nComp, a_strBaseCompFieldName, ref nCompForm, ref strCompFieldName);
            return AddError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, strCompFieldName, nCompForm, a_bAddWarning, null);
        }

        //==========================================
        // Records a finding and counts it by its type; a_bAddWarning adds it to WarningCount. A finding
        // with a form number (not 0) and no form code takes the code of that form.
        //==========================================
        private bool AddError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bAddWarning, string a_strFormCode)
        {
            FormData jumpForm = a_strFormCode == null && a_nJumpToFormNumber != 0 ? m_ReportData.GetForm(a_nJumpToFormNumber) : null;
            m_lstReviewErrors.Add(new ReviewError(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strJumpToField,
                a_nJumpToFormNumber, false, jumpForm == null ? a_strFormCode : jumpForm.FormCode));
            switch (a_ErrorType)
            {
                case ReviewErrorType.Error:
                case ReviewErrorType.Error_ES:
                case ReviewErrorType.Fatal:     m_nReviewErrorCount++; break;
                case ReviewErrorType.Warning:   m_nReviewWarningCount++; break;
                case ReviewErrorType.Information: m_nReviewInformationCount++; break;
                case ReviewErrorType.Blind:     m_nReviewBlindCount++; break;
                default:                        m_nReviewUnknownCount++; break;
            }
            if (a_bAddWarning)
                m_nWarningCount++;
            return true;
        }

        //==========================================
        // Wrapper to the FormData.Date() method.
        //==========================================
        public bool Date(string a_strText, FontStyle a_FontStyle, HorizontalAlignment a_HorzAlign, double a_dblTextIndent)
        {
            return false;
        }

        //==========================================
        // Wrapper to the Form.Print() methods.  Always
        // applies these calls to the currently selected form.
        //==========================================
        public bool Print(string a_strText)
        {
            return false;
        }
        public bool Print(string a_strText, double a_dblTextIndent)
        {
            return false;
        }

        //==========================================
        // 04/24/2007 -- Added to support the design of the validation rules revamp.
        // This signature allows us to pass data to the print method as a printme event.
        // It also allows us to specify the indent amount.
        //==========================================
        public bool Print(string a_strText, string a_strFieldName)
        {
            return false;
        }

        // 04/23/2007 -- Kinda trick.  Used to let us know whether the parameter is a string or a fieldname..
        public enum PrintParamType
        {
            /// <summary>
            /// The zero value and therefore the default; a caller who leaves the type unset gets
            /// plain-string handling.
            /// </summary>
            StringParam,
            /// <summary>
            /// Treats the parameter as a field name to look up rather than as literal text.
            /// </summary>
            FieldNameParam
        }

        /// <summary>
        /// The enum parameter is what separates this overload from Print(string, string), whose
        /// second string is always a field name.
        /// </summary>
        public bool Print(string a_strText1 , string a_strText2, PrintParamType eStringType)
        {
            return false;
        }

        /// <summary>
        /// 06/26/2007 -- Override because we want default font settings to be used by FormData.Print which
        /// is ultimately called from ReviewLibrary.Print here.
        /// </summary>
        public bool Print(string a_strText, HorizontalAlignment a_HorzAlign)
        {
            return false;
        }

        public bool Print(string a_strText, FontStyle a_FontStyle)
        {
            return false;
        }
        public bool Print(string a_strText, FontStyle a_FontStyle, HorizontalAlignment a_HorzAlign)
        {
            return false;
        }
        public bool Print(string a_strText, FontStyle a_FontStyle, double a_dblTextIndent)
        {
            return false;
        }
        public bool Print(string a_strText, FontStyle a_FontStyle, HorizontalAlignment a_HorzAlign, double a_dblTextIndent)
        {
            return false;
        }
        public bool Print(string a_strText, Font a_Font)
        {
            return false;
        }
        public bool Print(string a_strText, Font a_Font, Color a_ForeColor)
        {
            return false;
        }
        public bool Print(string a_strText, Font a_Font, HorizontalAlignment a_HorzAlign)
        {
            return false;
        }
        public bool Print(string a_strText, Font a_Font, Color a_ForeColor, HorizontalAlignment a_HorzAlign)
        {
            return false;
        }
        public bool Print(string a_strText, Font a_Font, Color a_ForeColor, HorizontalAlignment a_HorzAlign, double a_dblTextIndent)
        {
            return false;
        }
        public bool Print(string a_strText, Font a_Font, Color a_ForeColor, HorizontalAlignment a_HorzAlign, bool a_bIncrementMarkPrints)
        {
            return false;
        }
        public bool Print(string a_strText, Font a_Font, Color a_ForeColor, HorizontalAlignment a_HorzAlign, double a_dblTextIndent,
            bool a_bIncrementMarkPrints)
        {
            return false;
        }

        public bool Section(string a_strText)
        {
            return false;
        }

        //==========================================
        // Outputs the actual text and then places a warning in
        // the review document.
        //==========================================
        public bool Warning(string a_strText)
        {
            return Warning(null, a_strText, true);
        }

        // 07/02/2007
        public bool Warning(string a_strRuleID, string a_strText)
        {
            return Warning(a_strRuleID, a_strText, true);
        }
        public bool Warning(string a_strRuleID, string a_strText, bool bIncrementCounts)
        {
            // The text belongs to the RTF review document, which nothing reads; the counts reach ReviewEngine.
            if (bIncrementCounts)
            {
                m_nWarningCount++;
                m_nReviewWarningCount++;
            }
            return true;
        }

        //==========================================
        // Inserts a horizontal line as appropriate for the start of a
        // new report.
        //==========================================
        public bool Header()
        {
            return false;
        }


        //==========================================
        // Wrapper to the Form.FieldIsBlank() method.
        // Applies this call to the currently selected form; with none selected (or a null form
        // given), the field is looked up in the whole report. A field the report lacks is blank.
        //==========================================
        public bool FieldIsBlank(string a_strFieldName)
        {
            return FieldIsBlank(SelectedForm, a_strFieldName);
        }
        public bool FieldIsBlank(FormData a_FormData, string a_strFieldName)
        {
            return string.IsNullOrWhiteSpace(FieldText(a_FormData, a_strFieldName));
        }

        /// <summary>The text of a field of the form given, or of the whole report when no form is given.</summary>
        private string FieldText(FormData a_FormData, string a_strFieldName)
        {
            return a_FormData != null ? a_FormData.FieldText(a_strFieldName) : m_ReportData.FieldText(a_strFieldName);
        }

        /// <summary>How many of the fields pass the test.</summary>
        private int CountFields(FormData a_FormData, string[] a_strFieldNames, Func<FormData, string, bool> test)
        {
            int nCount = 0;
            foreach (string strFieldName in a_strFieldNames)
                if (test(a_FormData, strFieldName))
                    nCount++;
            return nCount;
        }

        public bool AnyFieldIsBlank(params string[] a_strFieldNames)
        {
            return AnyFieldIsBlank(SelectedForm, a_strFieldNames);
        }
        public bool AnyFieldIsBlank(FormData a_FormData, params string[] a_strFieldNames)
        {
            return CountFields(a_FormData, a_strFieldNames, FieldIsBlank) > 0;
        }

        public bool AllFieldsAreBlank(params string[] a_strFieldNames)
        {
            return AllFieldsAreBlank(SelectedForm, a_strFieldNames);
        }
        public bool AllFieldsAreBlank(FormData a_FormData, params string[] a_strFieldNames)
        {
            return CountFields(a_FormData, a_strFieldNames, FieldIsBlank) == a_strFieldNames.Length;
        }

        //==========================================
        // Wrapper to the Form.FieldIsFull() method
        // that applies this call to the currently selected form.
        //==========================================
        public bool FieldIsFull(string a_strFieldName)
        {
            return !FieldIsBlank(a_strFieldName);
        }
        public bool FieldIsFull(FormData a_FormData, string a_strFieldName)
        {
            return !FieldIsBlank(a_FormData, a_strFieldName);
        }

        public bool CompFieldIsFull(int a_nCompNumber, string a_strCompFieldName)
        {
            return !string.IsNullOrWhiteSpace(m_ReportData.CompFieldText(a_nCompNumber, a_strCompFieldName));
        }
        public bool RentalFieldIsFull(int a_nRentalNumber, string a_strRentalFieldName)
        {
            return !string.IsNullOrWhiteSpace(m_ReportData.RentalFieldText(a_nRentalNumber, a_strRentalFieldName));
        }
        public bool ListingFieldIsFull(int a_nListingNumber, string a_strListingFieldName)
        {
            return !string.IsNullOrWhiteSpace(m_ReportData.ListingFieldText(a_nListingNumber, a_strListingFieldName));
        }

        public bool AnyFieldIsFull(params string[] a_strFieldNames)
        {
            return AnyFieldIsFull(SelectedForm, a_strFieldNames);
        }
        public bool AnyFieldIsFull(FormData a_FormData, params string[] a_strFieldNames)
        {
            return CountFields(a_FormData, a_strFieldNames, FieldIsFull) > 0;
        }

        public bool AllFieldsAreFull(params string[] a_strFieldNames)
        {
            return AllFieldsAreFull(SelectedForm, a_strFieldNames);
        }
        public bool AllFieldsAreFull(FormData a_FormData, params string[] a_strFieldNames)
        {
            return CountFields(a_FormData, a_strFieldNames, FieldIsFull) == a_strFieldNames.Length;
        }

        public bool AllCompFieldsAreFull(int a_nCompNumber, params string[] a_strCompFieldNames)
        {
            return Array.TrueForAll(a_strCompFieldNames, f => CompFieldIsFull(a_nCompNumber, f));
        }

        public bool ManyFieldsAreFull(params string[] a_strFieldNames)
        {
            int nCount = 0;
            return ManyFieldsAreFull(ref nCount, SelectedForm, a_strFieldNames);
        }
        public bool ManyFieldsAreFull(ref int a_nFullCount, params string[] a_strFieldNames)
        {
            return ManyFieldsAreFull(ref a_nFullCount, SelectedForm, a_strFieldNames);
        }
        public bool ManyFieldsAreFull(ref int a_nFullCount, FormData a_FormData, params string[] a_strFieldNames)
        {
            // Many: at least two but not every field; the count adds to the one passed in.
            a_nFullCount += CountFields(a_FormData, a_strFieldNames, FieldIsFull);
            return a_nFullCount > 1 && a_nFullCount != a_strFieldNames.Length;
        }
        public bool ManyFieldsAreFull(FormData a_FormData, params string[] a_strFieldNames)
        {
            int nCount = 0;
            return ManyFieldsAreFull(ref nCount, a_FormData, a_strFieldNames);
        }

        public bool ManyFieldsAreBlank(params string[] a_strFieldNames)
        {
            int nCount = 0;
            return ManyFieldsAreBlank(ref nCount, SelectedForm, a_strFieldNames);
        }
        public bool ManyFieldsAreBlank(ref int a_nBlankCount, params string[] a_strFieldNames)
        {
            return ManyFieldsAreBlank(ref a_nBlankCount, SelectedForm, a_strFieldNames);
        }
        public bool ManyFieldsAreBlank(FormData a_FormData, params string[] a_strFieldNames)
        {
            int nCount = 0;
            return ManyFieldsAreBlank(ref nCount, a_FormData, a_strFieldNames);
        }
        public bool ManyFieldsAreBlank(ref int a_nBlankCount, FormData a_FormData, params string[] a_strFieldNames)
        {
            // Many: at least two but not every field; the count adds to the one passed in.
            a_nBlankCount += CountFields(a_FormData, a_strFieldNames, FieldIsBlank);
            return a_nBlankCount > 1 && a_nBlankCount != a_strFieldNames.Length;
        }

        //==========================================
        // Wrapper to the Form.FieldIsZero() method
        // that applies this call to the currently selected form. Only the text "0" (trimmed) is zero.
        //==========================================
        public bool FieldIsZero(string a_strFieldName)
        {
            return FieldIsZero(SelectedForm, a_strFieldName);
        }
        public bool FieldIsZero(FormData a_FormData, string a_strFieldName)
        {
            return (FieldText(a_FormData, a_strFieldName) ?? "").Trim() == "0";
        }

        public bool AnyFieldIsZero(params string[] a_strFieldNames)
        {
            return AnyFieldIsZero(SelectedForm, a_strFieldNames);
        }
        public bool AnyFieldIsZero(FormData a_FormData, params string[] a_strFieldNames)
        {
            return CountFields(a_FormData, a_strFieldNames, FieldIsZero) > 0;
        }

        public bool AllFieldsAreZero(params string[] a_strFieldNames)
        {
            return AllFieldsAreZero(SelectedForm, a_strFieldNames);
        }
        public bool AllFieldsAreZero(FormData a_FormData, params string[] a_strFieldNames)
        {
            return CountFields(a_FormData, a_strFieldNames, FieldIsZero) == a_strFieldNames.Length;
        }

        #region POST-CUTOFF RULES

        //==========================================
        // Formats comp error text when the caller includes a field name
        // as the first parameter.
        //==========================================
        private void FormatCompErrorText(ref string a_strErrorText)
        {
        }

        //==========================================
        // Computes the maximum string or number value
        // based upon the string[] passed in.
        //==========================================
        public string MaxText(params string[] a_strFieldNames)
        {
            return Max(a_strFieldNames).ToString();
        }

        public double Max(ReviewVariant dMax1, ReviewVariant dMax2)
        {
            return Math.Max((double)dMax1, (double)dMax2);
        }
        public double Min(ReviewVariant dMin1, ReviewVariant dMin2)
        {
            return Math.Min((double)dMin1, (double)dMin2);
        }    

        //==========================================
        // Computes the maximum numeric value found in
        // any of the fields specified. Blank or non-numeric text compares as 0; as the greatest,
        // blank gives 0 and other text throws FormatException; no fields give double.MinValue.
        //==========================================
        public double Max(params string[] a_strFieldNames)
        {
            ReviewVariant rvMax = new ReviewVariant(double.MinValue);
            foreach (string strFieldName in a_strFieldNames)
            {
                ReviewVariant rvTest = new ReviewVariant((FieldText(SelectedForm, strFieldName.Trim()) ?? "").Trim());
                if (rvTest > rvMax)
                    rvMax = rvTest;
            }
            string strMax = rvMax.ToString();
            return strMax == "" ? 0 : double.Parse(strMax);
        }

        //==========================================
        // Computes the minimum string or number value
        // based upon the string[] passed in.
        //
        // Since this is dealing with either doubles or ints, determines which
        // is the case and calls the corresponding function.
        //==========================================
        public string MinText(params string[] a_strFieldNames)
        {
            return Min(a_strFieldNames).ToString();
        }

        //==========================================
        // Computes the minimum numeric value found in
        // any of the fields specified. A blank field counts as 0, any other text must parse
        // (FormatException); no fields give double.MaxValue.
        //==========================================
        public double Min(params string[] a_strFieldNames)
        {
            double dblMin = double.MaxValue;
            foreach (string strFieldName in a_strFieldNames)
            {
                string strValue = (FieldText(SelectedForm, strFieldName.Trim()) ?? "").Trim();
                dblMin = Math.Min(dblMin, strValue == "" ? 0 : double.Parse(strValue));
            }
            return dblMin;
        }

        /// <summary>The greatest (nSign 1) or least (-1) of the values; 0 when there are none.</summary>
        private static double Pick(List<double> values, int nSign)
        {
            if (values.Count == 0)
                return 0.0;
            values.Sort();
            return nSign > 0 ? values[values.Count - 1] : values[0];
        }

        #endregion

        /// <summary>
        /// Validates several supply fields and salesPrice.  Code as implemented
        /// here accompishes the same thing.  This is a a baseline testing
        /// for comp rules.
        /// </summary>
        /// <returns>true if we even perfom any evals</returns>
        public bool EvalComps(string a_strIndicatedValueFieldName)
        {
            // Each comp in use (comp fields SalePrice, Age, GLA, NetAdj, GrossAdj) against the subject (GLA), the
            // subject's ranges (SetSubjectDataFields) and the limits (LoadSettings); then the indicated value against
            // the comps' adjusted prices (sale price plus net adjustment).
            bool bEvaluated = false;
            double dSubjectGLA = FieldData.FieldTextToDouble(FieldText(null, "GLA"));
            double dLow = double.MaxValue, dHigh = double.MinValue;
            double[] ranges = m_ReportData.SubjectRanges;
            for (int nComp = 1; nComp <= m_ReportData.Comps; nComp++)
            {
                if (!m_ReportData.IsCompPopulated(nComp))
                    continue;
                bEvaluated = true;
                double dPrice = m_ReportData.CompFieldValue(nComp, "SalePrice");
                if (dPrice <= 0)
                {
                    AddReviewError(BuildCompsRuleID(1), ReviewErrorType.Error, "Comparables", "Comp " + nComp + ": the sale price is missing.", nComp, "SalePrice");
                    continue;
                }
                if (m_bSubjectHasRanges && (dPrice < ranges[2] || dPrice > ranges[3]))
                    AddReviewError(BuildCompsRuleID(2), ReviewErrorType.Warning, "Comparables", "Comp " + nComp + ": the sale price is outside the subject's price range.", nComp, "SalePrice");
                double dAge = m_ReportData.CompFieldValue(nComp, "Age");
                if (m_bSubjectHasRanges && CompFieldIsFull(nComp, "Age") && (dAge < ranges[0] || dAge > ranges[1]))
                    AddReviewError(BuildCompsRuleID(3), ReviewErrorType.Warning, "Comparables", "Comp " + nComp + ": the age is outside the subject's age range.", nComp, "Age");
                if (dSubjectGLA > 0 && CompFieldIsFull(nComp, "GLA"))
                    WarnIfVarPctExceeds(BuildCompsRuleID(4), nComp, "GLA", Math.Abs(m_ReportData.CompFieldValue(nComp, "GLA") - dSubjectGLA) * 100 / dSubjectGLA, m_MaxAllow.SizeVar, "GLA");
                double dNet = m_ReportData.CompFieldValue(nComp, "NetAdj");
                WarnIfAdjExceeds(BuildCompsRuleID(5), nComp, "net adjustment", Math.Abs(dNet) * 100 / dPrice, m_MaxAllow.NetAdj, "NetAdj");
                WarnIfAdjExceeds(BuildCompsRuleID(6), nComp, "gross adjustment", Math.Abs(m_ReportData.CompFieldValue(nComp, "GrossAdj")) * 100 / dPrice, m_MaxAllow.GrossAdj, "GrossAdj");
                dLow = Math.Min(dLow, dPrice + dNet);
                dHigh = Math.Max(dHigh, dPrice + dNet);
            }
            double dIndicated = ranges != null && ranges[4] != 0.0 ? ranges[4] : FieldData.FieldTextToDouble(FieldText(null, a_strIndicatedValueFieldName));
            if (dLow <= dHigh && dIndicated > 0 && (dIndicated < dLow || dIndicated > dHigh))
                AddReviewError(BuildCompsRuleID(7), ReviewErrorType.Warning, "Comparables", "The indicated value is outside the range of the comps' adjusted sale prices.", a_strIndicatedValueFieldName);
            return bEvaluated;
        }

        #region FUNCTIONS USED TO DETERMINE IF A DATE IS RELATIVE TO ANOTHER DATE
        //*********************************************
        //
        //
        //	IsDateGreaterThanEffective()
        //
        //
        //*********************************************
        public bool IsDateGreaterThanEffective(string a_strfieldName)
        {
            // The report's effective date is its EstTotalValue field, as 038's TOTALXmlDocument reads it.
            return IsDateGreaterThan(a_strfieldName, GetValidDate(FieldText(null, "EstTotalValue")));
        }


        //*********************************************
        //
        //
        //	IsDateGreaterThanInspection()
        //
        //
        //*********************************************
        public bool IsDateGreaterThanInspection(string a_strfieldName)
        {
            // The report's inspection date is its InspectionDate field.
            return IsDateGreaterThan(a_strfieldName, GetValidDate(FieldText(null, "InspectionDate")));
        }


        //*********************************************
        //
        //
        //	IsDateGreaterThanSystem()
        //
        //
        //*********************************************
        public bool IsDateGreaterThanSystem(string a_strfieldName)
        {
            return IsDateGreaterThan(a_strfieldName, DateTime.Today);
            }

            /// <summary>Whether the field holds a date later than the date given (which must be one).</summary>
            private bool IsDateGreaterThan(string a_strFieldName, DateTime other)
            {
                DateTime date = GetValidDate(FieldText(SelectedForm, a_strFieldName));
                return date != default(DateTime) && other != default(DateTime) && date > other;
        }
        #endregion


        public bool ValidateField(string a_strFieldName)
        {
            return ValidateField(a_strFieldName, false);
        }
        public bool ValidateField(string a_strFieldName, bool a_bAllowBlanks)
        {
            FormData form = SelectedForm ?? m_ReportData.GetFormContainingField(a_strFieldName);
            FieldData field = form == null ? null : form.GetField(a_strFieldName);
            return ValidateBaseField(field == null ? null : field.BaseFieldCmd, a_bAllowBlanks);
        }
        public bool ValidateField(FormCommand a_FormCommand, string a_strFieldName, bool a_bAllowBlanks)
        {
            foreach (PageCommand page in a_FormCommand.GetPages())
                foreach (object field in page.GetFields())
                    if (field is BaseFieldCommand && string.Equals(((BaseFieldCommand)field).FieldName ?? ((BaseFieldCommand)field).CommandName, a_strFieldName, StringComparison.OrdinalIgnoreCase))
                        return ValidateBaseField((BaseFieldCommand)field, a_bAllowBlanks);
            return false;
        }

        public ReviewErrorType GetSeverityFromString(string strSeverity)
        {
            // A name of ReviewErrorType (case ignored); anything else gives the default error type.
            ReviewErrorType eType;
            if (strSeverity != null && Enum.TryParse(strSeverity.Trim(), true, out eType) && Enum.IsDefined(typeof(ReviewErrorType), eType))
                return eType;
            return m_eDefaultErrorType;
        }

        public double CompMax(string strField)
        {
            return Pick(CompValues(strField), 1);
        }
        public double CompMin(string strField)
        {
            return Pick(CompValues(strField), -1);
            }

            /// <summary>The values of the field of each comp in which it is full.</summary>
            private List<double> CompValues(string strField)
            {
                List<double> values = new List<double>();
                for (int nComp = 1; nComp <= m_ReportData.Comps; nComp++)
                    if (CompFieldIsFull(nComp, strField))
                        values.Add(m_ReportData.CompFieldValue(nComp, strField));
                return values;
        }

        /// <summary>
        /// given a form code return true if it matches the code of at least one form
        /// </summary>
        /// <param name="a_strFormCode">string to check against code of all the forms</param>
        public bool FormCodeExists(string a_strFormCode)
        {
            return FormCodeExists(a_strFormCode, null, null);
        }

        /// <summary>
        /// given a form code return true if it matches the code of at least one form
        /// </summary>
        /// <param name="a_strFormCode">string to check against code of all the forms</param>
        public bool FormCodeExists(string a_strFormCode, string a_strSecCode)
        {
            return FormCodeExists(a_strFormCode, a_strSecCode, null);
        }

        public bool FormExists(string a_strDescription)
        {
            return FormCodeExists(null, null, a_strDescription);
        }

        private bool FormCodeExists(string a_strFormCode, string a_strSecCode, string a_strDescription)
        {
            // A form matches on each of code, section code and description given (case ignored).
            foreach (FormData form in m_ReportData.FormsKeyedByNumber.Values)
                if ((a_strFormCode == null || StrComp(form.FormCode, a_strFormCode)) && (a_strSecCode == null || StrComp(form.SecCode, a_strSecCode))
                    && (a_strDescription == null || StrComp(form.Description, a_strDescription)))
                    return true;
            return false;
        }

        public int GetPhotoCount(string a_strPhotoType)
        {
            // The report's photos with a file whose description is the type given.
            int nCount = 0;
            foreach (FormData form in m_ReportData.FormsKeyedByNumber.Values)
                nCount += form.PhotoCount(a_strPhotoType);
            return nCount;
        }

        public bool PhotoCountExists(string a_strPhotoType, int a_nCount)
        {
            return GetPhotoCount(a_strPhotoType) >= a_nCount;
        }

        public bool CompCountExists(int a_nCount)
        {
            return m_ReportData.PopulatedCount("Comp") >= a_nCount;
        }
        public bool ListingCountExists(int a_nCount)
        {
            return m_ReportData.PopulatedCount("Listing") >= a_nCount;
        }
        public bool RentalCountExists(int a_nCount)
        {
            return m_ReportData.PopulatedCount("Rental") >= a_nCount;
        }

        public bool ValidatePositiveNumeric(string a_strFieldName, int a_nCompNum)
        {
            // The comp's field (the subject's, with comp number 0) holds a number (IsNumericFormat) above 0.
            string strText = ((a_nCompNum > 0 ? m_ReportData.CompFieldText(a_nCompNum, a_strFieldName) : FieldText(SelectedForm, a_strFieldName)) ?? "").Trim();
            return IsNumericFormat(strText) && new ReviewVariant(strText) > 0.0;
        }

        /// <summary>
        /// given a comp number return if it appears to have an address
        /// </summary>
        public bool CompHasAddress(int a_nCompNumber)
        {
            return HasAddress(f => CompFieldIsFull(a_nCompNumber, f));
        }

        /// <summary>
        /// true if a string looks like a date and can be converted to such
        /// </summary>
        /// <param name="a_strDateValue">string to check for dateness</param>
        public bool IsDate(string a_strDateValue)
        {
            return GetValidDate(a_strDateValue) != default(DateTime);
        }

        // 04/02/2007
        public bool VerifyStateExists(string a_strFieldText)
        {
            // A US state, district or territory postal code.
            const string strStates = " AL AK AZ AR CA CO CT DE DC FL GA HI ID IL IN IA KS KY LA ME MD MA MI MN MS MO MT NE NV NH NJ NM NY NC ND OH OK OR PA RI SC SD TN TX UT VT VA WA WV WI WY AS GU MP PR VI ";
            string strState = (a_strFieldText ?? "").Trim().ToUpperInvariant();
            return strState.Length == 2 && strStates.Contains(" " + strState + " ");
        }


        //==========================================
        // Private helper method to log a grid line in the comp analysis section.
        //==========================================
        private void PrintCompGridLine(string strLabel, double dblSubject, double dblComp, ref double dblVarPct)
        {
        }

        //==========================================
        // Private helper method to format a numeric value (currency) according
        // to culture info.
        //==========================================
        private string FormatNumber(double dblNumber)
        {
            return null;
        }

        //==========================================
        // Private helper method to pad with tabs.
        //==========================================
        private string PadTabs(string strText)
        {
            return null;
        }

        //==========================================
        // Private helper method to warn if the variance % between the subject and comp 
        // exceeds a specified config or default value.
        //==========================================
        private void WarnIfVarPctExceeds(string strRuleID, int nComp, string strTitle, double dblVar, int nMaxVar, string strFieldName)
        {
            if (nMaxVar > 0 && dblVar > nMaxVar)
                AddReviewError(strRuleID, ReviewErrorType.Warning, "Comparables", "Comp " + nComp + ": the " + strTitle + " differs from the subject's by " + Math.Round(dblVar) + "% (more than " + nMaxVar + "%).", nComp, strFieldName);
        }

        //==========================================
        // Private helper method to warn if an adjustment exceeds the specified number.
        //==========================================
        private void WarnIfAdjExceeds(string strRuleID, int nComp, string strTitle, double dblAdj, int nMaxAdj, string strFieldName)
        {
            if (nMaxAdj > 0 && dblAdj > nMaxAdj)
                AddReviewError(strRuleID, ReviewErrorType.Warning, "Comparables", "Comp " + nComp + ": the " + strTitle + " is " + Math.Round(dblAdj) + "% of the sale price (more than " + nMaxAdj + "%).", nComp, strFieldName);
        }

        /// <summary>
        /// Given a form, comp number, and base field name return the adjusted field name.
        /// For UAAR it will return the form field name for GSF and salesPrice the condo version of those form labels.
        /// </summary>
        /// <param name="oFrm">This is supposed to be a DATA form.</param>
        /// <param name="nComp">Number of the comp based comparables array.</param>
        /// <param name="strFieldNameBase">Standard supply field label for GSF or Sales Price.</param>
        private string BuildCompFieldName(FormData oFrm, int nComp, string strFieldNameBase)
        {
            return ReportData.SlotFieldName("Comp", nComp, strFieldNameBase);
        }

        private bool GetCompJumpInfo(int nComp, string strBaseFieldName, ref int nCompForm, ref string strCompFieldName)
        {
            FormData form = m_ReportData.GetFormContainingComp(nComp);
            if (form == null)
                return false;
            nCompForm = form.FormNumber;
            strCompFieldName = string.IsNullOrEmpty(strBaseFieldName) ? null : BuildCompFieldName(form, nComp, strBaseFieldName);
            return true;
        }


        //==========================================
        // Private helper method to build up the Comp's Rule ID for the head entry of
        // each group of comp rules.
        //==========================================
        private string BuildCompsRuleID(int a_nRuleIDIndex)
        {
            return m_strEvalCompsRuleBase + a_nRuleIDIndex;
        }

        /// <summary>
        /// Validate a field via business rules. A field may have 
        /// formatting, type, inclusion, exclusion and other properties
        /// defined for it via Xml.
        /// </summary>
        private bool ValidateBaseField(BaseFieldCommand l_Field, bool a_bAllowBlanks)
        {
            return l_Field != null && ValidateText(l_Field, l_Field.GetFieldDataValueAsString(false), a_bAllowBlanks);
        }

        /// <summary>A field's text is valid when blank if blanks are allowed, else in a number field a number as 009's ValidationLib.ValidateNumericFormat takes it.</summary>
        private static bool ValidateText(BaseFieldCommand l_Field, string strText, bool a_bAllowBlanks)
        {
            strText = (strText ?? "").Trim();
            return strText.Length == 0 ? a_bAllowBlanks : !l_Field.Number || IsNumericFormat(strText);
        }

        /// <summary>
        /// 009's ValidationLib.ValidateNumericFormat with its defaults (2 decimals, 13 digits, currency sign and parentheses
        /// allowed): "$1250.50", "(5)", "0", ".5" and "$0.50" pass; a sign, a thousands separator, a third decimal or a 12th whole digit fail.
        /// </summary>
        private static bool IsNumericFormat(string strText)
        {
            if ((strText.IndexOf('(') >= 0) != (strText.IndexOf(')') >= 0))
                return false;
            return System.Text.RegularExpressions.Regex.IsMatch(strText.Replace("(", "").Replace(")", ""), @"^(?:\$?[1-9]\d{0,10}(?:\.\d{0,2})?|\d{0,11}|\.\d*|\$[^$.]+\.\d*)$");
        }


        /// <summary>
        /// takes a comp number, field id, and substring which is checked to see if field includes substring
        /// return true if the field value for the comp includes the value </summary>
        /// <param name="a_nCompNumber">1 based comp number.</param>
        /// <param name="a_strFieldName">standard uniform appraisal dataset field id</param>
        /// <param name="a_strValue">value to check the comparable contains</param>
        public bool CompFieldIncludesValue(int a_nCompNumber, string a_strFieldName, string a_strValue)
        {
            string strText = m_ReportData.CompFieldText(a_nCompNumber, a_strFieldName);
            return strText != null && strText.IndexOf(a_strValue ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        ///  Checks that all rental fields are full.
        /// </summary>
        public bool AllRentalFieldsAreFull(int a_nRentalNumber, string[] a_strRentalFieldNames)
        {
            return Array.TrueForAll(a_strRentalFieldNames, f => RentalFieldIsFull(a_nRentalNumber, f));
        }

        /// <summary>
        /// Checks that all Rental fields are empty.
        /// </summary>
        public bool RentalFieldsAreEmpty(int a_nRentalNumber, string[] a_strRentalFieldNames)
        {
            return Array.TrueForAll(a_strRentalFieldNames, f => !RentalFieldIsFull(a_nRentalNumber, f));
        }



        /// <summary>
        /// Method to determine whether a comp has an address as part of its data.
        /// Address is defined as street1, street2 or city and zip.
        /// </summary>
        /// <param name="a_CompData">Comp to determine whether or not it has an address.</param>
        public bool CompHasAddress(ReportData.CompData a_CompData)
        {
            return CompHasAddress(a_CompData.Num);
        }

        /// <summary>
        /// given a rental number return if it appears to have an address
        /// </summary>
        public bool RentalHasAddress(int a_nRentalNumber)
        {
            return HasAddress(f => RentalFieldIsFull(a_nRentalNumber, f));
        }

        /// <summary>
        /// given a listing number return if it appears to have an address
        /// </summary>
        public bool ListingHasAddress(int a_nListingNumber)
        {
            return HasAddress(f => ListingFieldIsFull(a_nListingNumber, f));
            }

            /// <summary>An address: street (Address or Address2), or City and Zip.</summary>
            private static bool HasAddress(Func<string, bool> isFull)
            {
                return isFull("Address") || isFull("Address2") || (isFull("City") && isFull("Zip"));
        }

        public bool ValidateField(string a_strFieldName, string a_strValue)
        {
            // The value given is checked as the field's own text is by ValidateField(a_strFieldName).
            FormData form = SelectedForm ?? m_ReportData.GetFormContainingField(a_strFieldName);
            FieldData field = form == null ? null : form.GetField(a_strFieldName);
            return field != null && ValidateText(field.BaseFieldCmd, a_strValue, false);
        }

        public DateTime GetValidDate(string a_strValue)
        {
            // A date as 009's ValidationLib.ValidateDateFormat takes MMDDYYYY with slashes (m/d/yy or m/d/yyyy); else default(DateTime).
            DateTime date;
            return System.Text.RegularExpressions.Regex.IsMatch((a_strValue ?? "").Trim(), @"^(0?[1-9]|1[012])/(0?[1-9]|[12][0-9]|3[01])/(\d{2}|0\d{0,2}|19\d{0,2}|20\d{0,2})$") &&
                DateTime.TryParse((a_strValue ?? "").Trim(), System.Globalization.CultureInfo.GetCultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out date) ? date : default(DateTime);
        }

        private XmlNode GetValidationElement(string a_strFieldName)
        {
            return null;
        }

        /// <summary>
        /// 03/06/2007 -- Initializes to the one and only Scriptor used by the appraisal report for UAD scripts.
        /// </summary>
        private bool InitUADScriptor()
        {
            return false;
        }

        /// <summary>
        /// Obtains a new Scriptor object for calling an external script.
        /// </summary>
        public Scriptor InitScriptor(string a_strScriptPath)
        {
            // The script is compiled in the review's language with the reviewer's references; null when there is no such file.
            if (!File.Exists(a_strScriptPath))
                return null;
            Scriptor scriptor = new Scriptor { Language = m_ReviewEngine.ScriptLanguage, SourceFiles = new[] { a_strScriptPath },
                References = new[] { "System.dll", "System.Xml.dll", typeof(ReviewLibrary).Assembly.Location } };
            scriptor.LoadAndCompile();
            return scriptor;
        }

        /// <summary>
        /// Add an error object (a record) to the error log.
        /// </summary>
        public void AddReviewElog(Exception ex, string strMessage)
        {
            Logging.Logger.LogError(strMessage, ex, Logging.eLogProducts.WINTOTAL);
        }

        #region static constructors that use DPI setting of OS to return appropriate Font

        private static Font CreateFont(string familyName, float emSize)
        {
            return null;
        }

        private static Font CreateFont(string familyName, float emSize, FontStyle style)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// 02/28/2007 -- Auquires a reference to the validation scriptor collection.  This is ultimately
        /// defined in %ELDEFENHOME%\UADValidation.Scripts
        /// </summary>
        /// <returns>New Scriptor Collection upon success, otherwise null.</returns>
        private static ScriptorCollection CreateScriptorCollection()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Serializable marks the type for binary or remoting serialization; the XML mapping below
        /// comes from the Xml attributes, which XmlSerializer reads.
        /// </summary>
        [Serializable]
        public class UARR
        {
            /// <summary>
            /// A public field with no XmlElement attribute, so XmlSerializer reads and writes it as
            /// a child element named FORMS; the XmlRoot on FormCollection is not used here.
            /// </summary>
            public FormCollection FORMS;

            /// <summary>
            /// Takes a Hashtable of rule options, so keys and values are untyped objects and
            /// lookups must cast.
            /// </summary>
            /// <summary>The rules of each form code of FORMS that is a key of the options (all form codes when none are given).</summary>
            public RuleCollection GetReviewRules(Hashtable htRuleOptions)
            {
                RuleCollection rules = new RuleCollection { Items = new List<Rule>() };
                List<string> codes = new List<string>();
                if (FORMS != null && FORMS.Items != null)
                    foreach (Form form in FORMS.Items)
                        if (form.CODE != null && !codes.Contains(form.CODE) && (htRuleOptions == null || htRuleOptions.ContainsKey(form.CODE)))
                            codes.Add(form.CODE);
                foreach (string strFormCode in codes)
                    rules.Items.AddRange(FormRules(strFormCode).Items);
                return rules;
            }

            private RuleCollection FormRules(string strFormCode)
            {
                RuleCollection rules = new RuleCollection { Items = new List<Rule>() };
                foreach (Form form in FORMS.Items)
                    if (form.CODE == strFormCode && form.RULES != null && form.RULES.Items != null)
                        rules.Items.AddRange(form.RULES.Items);
                return rules;
            }

            /// <summary>
            /// Read from an attribute named exactly ENTITYID on the root element; XML names are
            /// case-sensitive, and a missing attribute leaves 0.
            /// </summary>
            [XmlAttribute]
            public int ENTITYID { get; set; }

            /// <summary>
            /// XmlRoot only applies when FormCollection itself is the root being serialized; as a
            /// member, its element name comes from the field that holds it.
            /// </summary>
            [XmlRoot("FORMS")]
            public class FormCollection
            {
                /// <summary>
                /// XmlElement on a list makes each FORM element a direct child of FORMS, with no
                /// extra wrapper element around the items.
                /// </summary>
                [XmlElement("FORM")]
                public List<Form> Items { get; set; }
            }

            /// <summary>
            /// As with the other nested types, this XmlRoot name matters only if Form is serialized
            /// on its own.
            /// </summary>
            [XmlRoot("FORM")]
            public class Form
            {
                /// <summary>
                /// The form code is an attribute; when it is absent the property stays null, not
                /// empty, so comparisons must allow for null.
                /// </summary>
                [XmlAttribute]
                public string CODE { get; set; }

                /// <summary>
                /// A public field serialized as a child element named RULES, taken from the field
                /// name.
                /// </summary>
                public RuleCollection RULES;
            }

            [XmlRoot("RULES")]
            public class RuleCollection
            {
                /// <summary>
                /// Each RULE element sits directly under RULES; renaming the element here breaks
                /// reading existing rule files.
                /// </summary>
                [XmlElement("RULE")]
                public List<Rule> Items { get; set; }
            }

            /// <summary>
            /// Every rule property below is an XML attribute, so one rule is a single RULE element
            /// with no child content.
            /// </summary>
            [XmlRoot("RULE")]
            public class Rule
            {
                /// <summary>
                /// Attribute names are matched case-sensitively against these property names; a
                /// lower-case "id" in the XML would be ignored.
                /// </summary>
                [XmlAttribute]
                public string ID { get; set; }

                [XmlAttribute]
                public string FUNCTIONNAME { get; set; }

                /// <summary>
                /// Held as text; GetSeverityFromString takes a string, which matches this form, for
                /// turning it into a ReviewErrorType.
                /// </summary>
                [XmlAttribute]
                public string SEVERITY { get; set; }

                [XmlAttribute]
                public string MESSAGE { get; set; }

                [XmlAttribute]
                public string SECTION { get; set; }

                /// <summary>
                /// A single attribute string, so several field names have to be packed into one
                /// value and split by the reader.
                /// </summary>
                [XmlAttribute]
                public string FIELDNAMES { get; set; }

                [XmlAttribute]
                public string JUMPTOFIELD { get; set; }

                [XmlAttribute]
                public string CONDITIONFIELD { get; set; }

                [XmlAttribute]
                public string FORM { get; set; }

                /// <summary>
                /// PARAM1 to PARAM3 are untyped strings; their meaning depends on the FUNCTIONNAME
                /// of the same rule.
                /// </summary>
                [XmlAttribute]
                public string PARAM1 { get; set; }

                [XmlAttribute]
                public string PARAM2 { get; set; }

                [XmlAttribute]
                public string PARAM3 { get; set; }
            }
        }
    }
}
