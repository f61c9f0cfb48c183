using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using eldefen.Common.Library;
using eldefen.Common.Scriptor.Library;
using eldefen.Appraisal.Report;
using eldefen.Common.Appraisal.Report;
using ReportLibrary.Scriptor;
using ReportLibrary.Scriptor.Commands;
using ReportLibrary.Scriptor.CommandOverrides;
using ReportLibrary.Engines.Reporting.Commands;
using Form = ReportLibrary.Engines.Reporting.Commands.FormCommand;
using BaseField = ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand;

// THIS "REVIEW LIBRARY" DLL & ALL ITS EXTERNAL DEPENDENCIES ARE EXPECTED TO BE DEPRECATED AS OF 01/31/2012
//
namespace eldefen.Common.Appraisal.Reviewer
{
    /// <summary>
    /// Rule scripts call this class for field checks, comp evaluation and report printing; every
    /// member shown returns a fixed value and keeps no state.
    /// </summary>
    public class ReviewLibrary
    {
        /// <summary>
        /// None of these fields is read or written by any shown member, so each keeps its
        /// initializer for the life of the object.
        /// </summary>
        private ReviewEngine m_ReviewEngine = null;
        private RichTextBox m_rtfDetails = null;                            // Our text box to stuff review output into
        private List<ReviewError> m_lstReviewErrors = null;					// List of ReviewErrors to be displayed

        private ReportData m_ReportData = null;								// ReportData for all forms

        private Font m_DefaultFont = null;                                  // Used for future font enhancements
        private Color m_DefaultForeColor = System.Drawing.Color.Black;		// Used for future font enhancements
        private HorizontalAlignment m_DefaultAlignment = 
            HorizontalAlignment.Left;                                       // Used for future font enhancements
        private Font m_SectionFont = null;

        private ReviewMark m_ReviewMark = null;                             // Object used to test for fatal errors

        private int m_nWarningCount = 0;
        private int m_nPrintCount = 0;

        private MaxAllowableData m_MaxAllow;
        private CommonSettings m_oCommonSettings = null;
        private UserSettings m_oUserSettings = null;

        /// <summary>
        /// Starts false and nothing shown sets it; SetSubjectDataFields returns false without
        /// storing the ranges.
        /// </summary>
        private bool m_bSubjectHasRanges = false;                           // Used to determine if two values are subject to reconciliation
        /// <summary>
        /// Prefix that BuildCompsRuleID and EvalComps can use for comp rule IDs; both currently
        /// return without reading it.
        /// </summary>
        private string m_strEvalCompsRuleBase = "Evl";						// For ReviewLibrary.EvalComps method
        private ReviewExclusions m_ReviewExclusions = null;	                // I hate exclusions
        private int m_nExcludedWarningCount = 0;							// I hate warnings
        private int m_nExcludedErrorCount = 0;								// I hate more warnings
        private bool m_bShowExcludedErrors = false;							// I hate anything that might show the faults of humankind
        private eldefen.Common.Appraisal.Report.alaReport m_oReport;

        private string m_strAppName = null;
        private string m_strFormalAppName = null;							// Same as above, just longer & wordier

        private ReportData m_oReportData;                                   // ReportData for this review report

        /// <summary>
        /// DefaultErrorType reads this field, and the setter discards its value, so the getter
        /// always yields Information.
        /// </summary>
        private ReviewErrorType m_eDefaultErrorType = ReviewErrorType.Information;	// For AddReviewError method that doesn't expect an error type.
        /// <summary>
        /// DefaultErrorCategory reads this field and its setter discards the value, so the category
        /// stays 0.
        /// </summary>
        private int m_nDefaultErrorCategory = 0;	// For AddReviewError method that doesn't expect a category.

        /// <summary>
        /// The engine argument is not stored, so passing null here has no effect on any member.
        /// </summary>
        public ReviewLibrary(ReviewEngine a_ReviewEngine)
        {
        }

        #region Attributes

        // This attribute can get/set the currently selected form
        public FormData SelectedForm
        {
            // Always null, so callers must not dereference SelectedForm without a null check.
            get { return null; }
            // The assigned value is discarded; a following get still returns null.
            set { }
        }

        // This attribute gets/sets the ReviewMark field
        public ReviewMark Mark
        {
            // Always null, so Mark.Reset() or Mark.ErrorCount from a caller would throw
            // NullReferenceException.
            get { return null; }
            set { }
        }

        // This attribute gets/sets the number of warnings issued.
        public int WarningCount
        {
            // Always 0 regardless of Warning calls or sets, so a script that gates on WarningCount
            // > 0 never fires.
            get { return 0; }
            set { }
        }

        // This attribute gets/sets the number of warnings issued.
        public int ExcludedWarningCount
        {
            // Always 0; the counter field is never updated by the shown warning methods.
            get { return 0; }
            set { }
        }

        // This attribute gets/sets the number of errors issued.
        public int ExcludedErrorCount
        {
            // Always 0, matching the unchanged excluded-error field.
            get { return 0; }
            set { }
        }

        // This attribute gets/sets the ReviewExclusions field
        public ReviewExclusions ReviewExclusions
        {
            // Always null, so callers cannot read back exclusions they assign.
            get { return null; }
            set { }
        }

        // This attribute gets/sets the DefaultErrorType field
        public ReviewErrorType DefaultErrorType
        {
            // Returns the field, which no shown code changes, so the result is
            // ReviewErrorType.Information.
            get { return m_eDefaultErrorType; }
            set { }
        }

        // This attribute gets/sets the DefaultErrorCategory field
        public int DefaultErrorCategory
        {
            // Returns the field, which no shown code changes, so the result is 0.
            get { return m_nDefaultErrorCategory; }
            set { }
        }

        // This attribute gets/sets the ShowExcludedErrors field
        public bool ShowExcludedErrors
        {
            // Returns the field, which no shown code changes, so the result is false.
            get { return m_bShowExcludedErrors; }
            set { }
        }

        #endregion

        #region Public Methods

        // This method sets the currently selected form
        public bool SetSelectedForm(FormData a_SelectedForm)
        {
            // Always false and the form is not stored; a script cannot tell a rejected form from a
            // valid one by this result.
            return false;
        }

        // This method sets the currently selected form based on form number
        public bool SetSelectedForm(int a_nFormNumber)
        {
            // Always false for any form number, including zero and negative numbers.
            return false;
        }

        #region String Methods

        // Returns true if a_strParam1 == a_strParam2!  This comparison ALWAYS IGNORES CASE!
        // This is wrapped because we need to account for comparing NULLS and it's a PITA!
        // A NULL string is valued as an empty string and will compare equal to an empty
        // string, so do not expect this type of comparison to return false!
        private bool StringCompare(string a_strParam1, string a_strParam2, bool bIgnoreCase)
        {
            // Always false whatever the case flag, including two nulls or two equal strings.
            return false;
        }

        #region Case-Insensitive String Methods

        // Returns true if first parameter is exactly the same as second parameter.
        // This comparison is NOT CASE-SENSITIVE!
        // Either comparison parameter can be a string literal or from some internal field
        // of the engine.
        public bool StrComp(string a_strParam1, string a_strParam2)
        {
            // Always false, so an if (StrComp(x, x)) branch in a rule script never runs.
            return false;
        }

        // Returns true if first parameter is exactly the same as second parameter.
        // This comparison is CASE-SENSITIVE!
        public bool StrCompU(string a_strParam1, string a_strParam2)
        {
            // Always false, even for identical references.
            return false;
        }

        #endregion
        #endregion
        #region Math Methods

        // Using the passed strings, set ages and prices for our SubjectData object
        public bool SetSubjectDataFields(string a_strAgeLow,
            string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh)
        {
            // Always false; the four strings are neither parsed nor kept, so malformed numbers
            // raise no error.
            return false;
        }

        // Using the passed strings, set ages and prices AND indicated value for our SubjectData object
        public bool SetSubjectDataFields(string a_strAgeLow,
            string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh,
            string a_strIndicatedValue)
        {
            // Always false; the indicated value is ignored along with the ranges.
            return false;
        }
        #endregion


        #region Custom Print methods

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            // Every AddReviewError overload below returns false and adds nothing to the report or
            // the error list, whatever the rule ID, category, jump field, form number, comp index
            // or warning flag.
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber,
            bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber,
            bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber,
            bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber,
            bool a_bAddWarning)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, int a_nComp)
        {
            // The comp index is not range-checked or used; zero or negative values return false
            // like any other.
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType,
            string a_strSection, string a_strErrorText, int a_nComp, string a_strBaseCompFieldName)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, int a_nComp, string a_strBaseCompFieldName)
        {
            return false;
        }

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // **THIS METHOD IS BEING DEPRECATED AS OF VERSION 1.0.8 FOR JUST A STANDARD "PRINT"**
        // Add an entry to the review report
        public bool AddReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory,
            string a_strSection, string a_strErrorText, int a_nComp, string a_strBaseCompFieldName,
            bool a_bAddWarning)
        {
            return false;
        }
        #endregion
        #region Print methods

        // Prints the date to the report in either Normal or Bold font.
        // The report is no longer using this method!
        public bool Date(string a_strText, FontStyle a_FontStyle,
            HorizontalAlignment a_HorzAlign, double a_dblTextIndent)
        {
            // Always false; nothing is written to the text box.
            return false;
        }

        // Same as first print below, just inferring the characteristics
        // Warning: Prints are automatically indented to columnize.  This can really get messed up
        // if you try to indent for some other reason!!!
        public bool Print(string a_strText)
        {
            // Every Print overload returns false and writes nothing, so callers cannot use the
            // result to detect a null or empty text.
            return false;
        }

        public bool Print(string a_strText, double a_dblTextIndent)
        {
            // The indent is not converted or applied, so any value, negative included, gives the
            // same result.
            return false;
        }

        /// <summary>
        /// Get the text of a field from the current form (or use Global.)
        /// </summary>
        public bool Print(string a_strText, string a_strFieldName)
        {
            // The field name is not looked up, so a name missing from the form returns false just
            // like one that exists.
            return false;
        }

        // a_eStringType lets us know if a_strText1 is a string or a form field name,
        // use this printing method for passing the Indian Method Parameters!
        public enum PrintParamType
        {
            /// <summary>
            /// Text1 is taken literally.
            /// </summary>
            StringParam,        // Compare against the string's value
            /// <summary>
            /// Text1 is a field name whose value is looked up.
            /// </summary>
            FieldNameParam      // Compare against the field's value
        }

        /// <summary>
        /// Always false for either enum value; neither string is read.
        /// </summary>
        public bool Print(string a_strText1, string a_strText2, PrintParamType eStringType)
        {
            return false;
        }

        /// <summary>
        /// Alignment is ignored; returns false.
        /// </summary>
        public bool Print(string a_strText, HorizontalAlignment a_HorzAlign) { return false; }

        // Same as above, just infers alignment
        public bool Print(string a_strText, FontStyle a_FontStyle) { return false; }

        // Same as above, just infers $value
        public bool Print(string a_strText, FontStyle a_FontStyle,
            HorizontalAlignment a_HorzAlign) { return false; }

        /// <summary>
        /// Style and indent are ignored; returns false.
        /// </summary>
        public bool Print(string a_strText, FontStyle a_FontStyle,
            double a_dblTextIndent) { return false; }

        // Prints a string to the results window with overloads for different font characteristics,
        // alignment, and color
        public bool Print(string a_strText, FontStyle a_FontStyle,
            HorizontalAlignment a_HorzAlign, double a_dblTextIndent) { return false; }

        /// <summary>
        /// A null Font is not checked because it is never used; the result is false either way.
        /// </summary>
        public bool Print(string a_strText, System.Drawing.Font a_Font) { return false; }
        public bool Print(string a_strText, System.Drawing.Font a_Font, System.Drawing.Color a_ForeColor) { return false; }
        public bool Print(string a_strText, System.Drawing.Font a_Font, HorizontalAlignment a_HorzAlign) { return false; }
        public bool Print(string a_strText, Font a_Font,
            Color a_ForeColor, HorizontalAlignment a_HorzAlign) { return false; }

        /// <summary>
        /// Font, color, alignment and indent are all ignored; returns false.
        /// </summary>
        public bool Print(string a_strText, Font a_Font,
            Color a_ForeColor, HorizontalAlignment a_HorzAlign,
            double a_dblTextIndent) { return false; }

        // Same as above, adds increment for print count
        public bool Print(string a_strText, Font a_Font,
            Color a_ForeColor, HorizontalAlignment a_HorzAlign,
            bool a_bIncrementMarkPrints) { return false; }

        /// <summary>
        /// The increment flag does not touch m_nPrintCount or any ReviewMark, so print counts stay
        /// 0.
        /// </summary>
        public bool Print(string a_strText, Font a_Font,
            Color a_ForeColor, HorizontalAlignment a_HorzAlign,
            double a_dblTextIndent, bool a_bIncrementMarkPrints) { return false; }

        // Same as above, changed from Print to Section!
        public bool Section(string a_strText) { return false; }
        #endregion

        #region Warning Methods

        // Added the initial release version of the FHA Mortgagee Review Rules MISMO SPEC
        // Prints a warning to the results window and increments warning count.
        // Use this method for subjective feedback regarding the review items which will
        // not cause a determination of failure.
        public bool Warning(string a_strText) { return false; }

        // Prints a message, also displays rule ID (SectionID)
        public bool Warning(string a_strRuleID, string a_strText) { return false; }

        // Prints a message, also displays rule ID (SectionID), also able to prevent incrementing warning count
        public bool Warning(string a_strRuleID, string a_strText, bool bIncrementCounts) { return false; }
        #endregion + warning methods



        #region Validation Methods

        // Prints the Review Report Header line.
        public bool Header() { return false; }

        // Cheks if form data field is equal to a blank string
        // Use this method to check validity of single fields and which can or can not be null
        public bool FieldIsBlank(string a_strFieldName) { return false; }

        // Used if the form is specified in the call
        public bool FieldIsBlank(FormData a_FormData, string a_strFieldName) { return false; }

        // Cheks if more than one form data field is null/empty, (blank)
        // Use this method to check validity of single fields and which can or can not be null
        public bool AnyFieldIsBlank(params string[] a_strFieldNames) { return false; }

        // Used if the form is specified in the call
        public bool AnyFieldIsBlank(FormData a_FormData, params string[] a_strFieldNames) { return false; }

        // Cheks if all more than one form data field is null/empty, (blank)
        // Use this method to check validity of single fields and which can or can not be null
        public bool AllFieldsAreBlank(params string[] a_strFieldNames) { return false; }

        // Used if the form is specified in the call
        public bool AllFieldsAreBlank(FormData a_FormData, params string[] a_strFieldNames) { return false; }

        // Cheks if form data field is not null/empty, (blank)
        // Use this method to check validity of single fields and which can or can not be null
        public bool FieldIsFull(string a_strFieldName) { return false; }

        // Used if the form is specified in the call
        public bool FieldIsFull(FormData a_FormData, string a_strFieldName) { return false; }

        // Cheks if any of more than one form data fields are not null/empty, (blank)
        // Use this method to check validity of single fields and which can or can not be null
        public bool AnyFieldIsFull(params string[] a_strFieldNames) { return false; }

        // Used if the form is specified in the call
        public bool AnyFieldIsFull(FormData a_FormData, params string[] a_strFieldNames) { return false; }

        // Cheks if all more than one form data field is not null/empty, (blank)
        // Use this method to check validity of single fields and which can or can not be null
        public bool AllFieldsAreFull(params string[] a_strFieldNames) { return false; }

        // Used if the form is specified in the call
        public bool AllFieldsAreFull(FormData a_FormData, params string[] a_strFieldNames) { return false; }

        // Method to return true if MOST of the fields all have wording/digits in it.
        // pass an argument like: 
        //				"a_strFieldName_1, a_strFieldName_2, a_strFieldName_3, a_strFieldName_4, a_strFieldName_5",
        //				make sure the fields are in order from darkest to lightest, being too lazy to code this any other way...
        // The method is intended to be dynamic in as much as if multiple forms have the same fieldnames, it will
        //	trigger for each form with passed field names that are more than 80% valid.
        // Return value allows you to know how many items where actually full/valid.
        // The first overload defaults to the selected form.
        public bool ManyFieldsAreFull(params string[] a_strFieldNames) { return false; }

        // This overload allows the number matching to be returned to the calling method
        public bool ManyFieldsAreFull(ref int a_nFullCount, params string[] a_strFieldNames) { return false; }

        // Use this one to look at the non selected form!
        public bool ManyFieldsAreFull(ref int a_nFullCount,
            FormData a_FormData, params string[] a_strFieldNames) { return false; }


        // No this is NOT some amalgamation of the FHAMort rules, it is a method to check
        //	for fields which all well not have words/digits in them!
        // Method to return true if MOST of the fields have no wording/digits in it
        // pass an argument like: a_strFieldName_1, a_strFieldName_2, a_strFieldName_3, a_strFieldName_4, a_strFieldName_5",
        // make sure the fields are in order from darkest to lightest, being too lazy to code this any other way...
        // The method is intended to be dynamic in as much as if multiple forms have the same fieldnames, it will
        //	trigger for each form with passed field names that are more than 80% valid.
        public bool ManyFieldsAreBlank(ref int a_nBlankCount, params string[] a_strFieldNames) { return false; }
        // Use this one to look at the non selected form!
        public bool ManyFieldsAreBlank(ref int a_nBlankCount, FormData a_FormData, params string[] a_strFieldNames) { return false; }


        // Return value allows you to know how many items where actually full/valid.
        // Used if the form is specified in the call
        public bool ManyFieldsAreFull(FormData a_FormData, params string[] a_strFieldNames) { return false; }

        // Method to return true if MOST of the fields have no wording/digits in it.
        // pass an argument like: a_strFieldName_1, a_strFieldName_2, a_strFieldName_3, a_strFieldName_4, a_strFieldName_5",
        // make sure the fields are in order from darkest to lightest, being too lazy to code this any other way...
        public bool ManyFieldsAreBlank(params string[] a_strFieldNames) { return false; }

        // Used if the form is specified in the call
        public bool ManyFieldsAreBlank(FormData a_FormData, params string[] a_strFieldNames) { return false; }

        // Cheks if form data field is zero
        // Use this method to check validity of single fields and which can or can not be null
        public bool FieldIsZero(string a_strFieldName) { return false; }

        // Used if the form is specified in the call
        public bool FieldIsZero(FormData a_FormData, string a_strFieldName) { return false; }

        // Cheks if any of more than one form data field is zero
        // Use this method to check validity of single fields and which can or can not be null
        public bool AnyFieldIsZero(params string[] a_strFieldNames) { return false; }

        // Used if the form is specified in the call
        public bool AnyFieldIsZero(FormData a_FormData, params string[] a_strFieldNames) { return false; }

        // Cheks if all more than one form data field is zero
        // Use this method to check validity of single fields and which can or can not be null
        public bool AllFieldsAreZero(params string[] a_strFieldNames) { return false; }

        // Used if the form is specified in the call
        public bool AllFieldsAreZero(FormData a_FormData, params string[] a_strFieldNames) { return false; }
        #endregion

        #region Simple Math Methods

        /// <summary>
        /// MaxText and MinText return null even with no field names, so callers must null-check
        /// before using the text.
        /// </summary>
        public string MaxText(params string[] a_strFieldNames) { return null; }
        /// <summary>
        /// Max and Min return 0 for any input, including an empty list, so 0 is not a sign that no
        /// field matched.
        /// </summary>
        public double Max(params string[] a_strFieldNames) { return 0; }
        public string MinText(params string[] a_strFieldNames) { return null; }
        public double Min(params string[] a_strFieldNames) { return 0; }
        #endregion Simple Math Methods

        #endregion
        #region Private Methods

        /// <summary>
        /// Always false; the indicated-value field is not read and no comp lines or warnings are
        /// printed.
        /// </summary>
        public bool EvalComps(string a_strIndicatedValueFieldName)
        {
            return false;
        }

        /// <summary>
        /// Every ValidateField overload returns false whatever blanks are allowed, so a valid field
        /// and an invalid one look alike to the caller.
        /// </summary>
        public bool ValidateField(string a_strFieldName)
        {
            return false;
        }
        public bool ValidateField(string a_strFieldName, bool a_bAllowBlanks)
        {
            return false;
        }

        // Performs rudimentary evaluation of a form's data
        public bool ValidateField(Form a_FormCommand, string a_strFieldName,
            bool a_bAllowBlanks)
        {
            // The form command is not dereferenced, so null does not throw here.
            return false;
        }

        // Evaluate a field - can be a derived instance of the BaseField class
        private bool ValidateBaseField(BaseField l_Field,
            bool a_bAllowBlanks)
        {
            // Always false; the field object is not inspected.
            return false;
        }


        #region EvalComps helpers

        // Helper for showing comp grid line info in EvalComps
        private void PrintCompGridLine(string strLabel, double dblSubject, double dblComp, ref double dblVarPct)
        {
        }

        // Converts doubles into currency format for EvalComps method!
        private string FormatNumber(double dblNumber)
        {
            // Returns null, not an empty string, so concatenation gives an empty part but calls on
            // the result throw.
            return null;
        }

        // Pads the number at the front of the string to the nearest 3 digit for decimal alignment purposes.
        private string PadTabs(string strText)
        {
            // Returns null for any input, so alignment callers get nothing to print.
            return null;
        }

        // Helper function to consolidate repetitive logic in EvalComps method
        private void WarnIfVarPctExceeds(string strRuleID, int nComp, string strTitle, double dblVar, int nMaxVar,
            string strFieldName)
        {
        }


        // Helper function to consolidate repetitive logic in EvalComps method
        private void WarnIfAdjExceeds(string strRuleID, int nComp, string strTitle, double dblAdj, int nMaxAdj,
            string strFieldName)
        {
        }

        // Builds a unique space specific comp field name!
        private string BuildCompFieldName(FormData oFrm, int nComp, string strFieldNameBase)
        {
            // Always null, so any jump-to or lookup that uses the name receives null.
            return null;
        }

        // Gets the correct form index and comp field name for jump-to value when set exist.
        private bool GetCompJumpInfo(int nComp, string strBaseFieldName, ref int nCompForm, ref string strCompFieldName)
        {
            // Always false, and both ref arguments keep the values the caller passed in.
            return false;
        }
        #endregion

        #region Helper methods

        // Helper method to convert from inches to pixels!
        private int InchToPixels(double a_dblInch)
        {
            // Always 0 for any inch value, so any indent computed from it is 0 pixels.
            return 0;
        }

        #endregion
        #region for Indian method!
        // This guy returns the Rule ID which the indian method actually performs its evaluation against.
        private string BuildCompsRuleID(int a_nRuleIDIndex)
        {
            // Always null for every index, including negative ones.
            return null;
        }
        #endregion
        #endregion
        #region Private Structs
        // Stores data as user settings for comparison in scripts
        private struct MaxAllowableData
        {
            /// <summary>
            /// Each variance and adjustment limit stays 0 because LoadSettings assigns nothing, so
            /// any comparison against these limits uses 0.
            /// </summary>
            public int SizeVar;
            public int AgeVar;
            public int PriceSFVar;
            public int ValueVar;
            public int SingleAdj;
            public int GrossAdj;
            public int NetAdj;

            // Loads data from settings file
            public void LoadSettings(UserSettings oUserSettings)
            {
            }
        }
        #endregion

    }

    // This object is intended to hold data that can be easily incremented for each page of the report
    public class ReviewMark
    {
        /// <summary>
        /// These counters are never changed by the shown members.
        /// </summary>
        private int m_nErrorCount = 0;						// Number of Errors
        private int m_nPrintCount = 0;						// Number of Print calls
        private int m_nWarningCount = 0;					// Number of Warnings issued

        /// <summary>
        /// All three properties read 0 and discard assignments, so a fresh mark and a used one read
        /// the same.
        /// </summary>
        public int ErrorCount { get { return 0; } set { } }
        public int PrintCount { get { return 0; } set { } }
        public int WarningCount { get { return 0; } set { } }

        /// <summary>
        /// Does nothing; the counts already read 0.
        /// </summary>
        public void Reset() { }
    }

}
