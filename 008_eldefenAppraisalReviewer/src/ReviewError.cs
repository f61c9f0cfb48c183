/*
 * Holds one finding of a review: the rule that produced it, its severity type, an optional numeric
 * category, the report section, message text and comment, and where in the report it points (field
 * name, form number, form code), plus whether it is excluded. Every constructor overload forwards
 * to Construct and fills any argument it does not take with a fixed default, so each instance has
 * all ten properties set once. The properties stay writable because ReviewEngine changes them
 * after a run, adding suffixes to Text and sorting the list by Section and ErrorType.
 */
using System.Windows.Forms;

namespace eldefen.Appraisal.Reviewer {
    public partial class ReviewError
    {
        #region Constructors
        /// <summary>
        /// The shortest form uses category 0, no comment, form number 0, not excluded and no form
        /// code. ReviewEngine builds its compile, configuration and exception findings with it. For
        /// example, ("COMP", Warning, s, null, null) puts the compile message in Section and leaves
        /// Text and JumpToFieldName null.
        /// </summary>
        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            Construct( a_strRuleID, a_ErrorType, 0, a_strSection, a_strErrorText, null, a_strJumpToField, 0, false, null );
        }


        /// <summary>
        /// When the last two arguments are both strings, the first is the comment and the second is
        /// the jump-to field. The five-argument form has no comment, so its last string is the
        /// field.
        /// </summary>
        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strComment, string a_strJumpToField)
        {
            Construct( a_strRuleID, a_ErrorType, 0, a_strSection, a_strErrorText, a_strComment, a_strJumpToField, 0, false, null );
        }


        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bExcludedError)
        {
            Construct( a_strRuleID, a_ErrorType, 0, a_strSection, a_strErrorText, null, a_strJumpToField, 0, a_bExcludedError, null );
        }


        /// <summary>
        /// Here the int after the jump-to field is the form number. In overloads where an int
        /// follows the error type, it is the category instead, and the two sets are told apart only
        /// by that position.
        /// </summary>
        public ReviewError( string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber )
        {
            Construct( a_strRuleID, a_ErrorType, 0, a_strSection, a_strErrorText, null, a_strJumpToField, a_nJumpToFormNumber, false, null );
        }


        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bExcludedError)
        {
            Construct( a_strRuleID, a_ErrorType, 0, a_strSection, a_strErrorText, null, a_strJumpToField, a_nJumpToFormNumber, a_bExcludedError, null );
        }


        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField)
        {
            Construct( a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, null, a_strJumpToField, 0, false, null );
        }


        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strComment, string a_strJumpToField)
        {
            Construct( a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, a_strComment, a_strJumpToField, 0, false, null );
        }


        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, bool a_bExcludedError)
        {
            Construct( a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, null, a_strJumpToField, 0, a_bExcludedError, null );
        }


        public ReviewError( string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber )
        {
            Construct( a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, null, a_strJumpToField, a_nJumpToFormNumber, false, null );
        }


        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bExcludedError)
        {
            Construct( a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, null, a_strJumpToField, a_nJumpToFormNumber, a_bExcludedError, null );
        }


        /// <summary>
        /// One of the two overloads that set FormCode. It also takes the category, form number and
        /// exclusion flag.
        /// </summary>
        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bExcludedError, string a_strFormCode)
        {
            Construct( a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, null, a_strJumpToField, a_nJumpToFormNumber, a_bExcludedError, a_strFormCode );
        }


        /// <summary>
        /// Sets the comment, exclusion flag and form code together, with category 0 and form number
        /// 0.
        /// </summary>
        public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection, string a_strErrorText, string a_strComment, string a_strJumpToField, bool a_bExcludedError, string a_strFormCode)
        {
            Construct( a_strRuleID, a_ErrorType, 0, a_strSection, a_strErrorText, a_strComment, a_strJumpToField, 0, a_bExcludedError, a_strFormCode );
        }


        /// <summary>
        /// Every overload assigns the properties only here. A new property must be added here and
        /// given a default in each overload, or it keeps its type's default.
        /// </summary>
        private void Construct(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection, string a_strErrorText, string a_strComment, string a_strJumpToField, int a_nJumpToFormNumber, bool a_bExcludedError, string a_strFormCode)
        {
            RuleID                  = a_strRuleID;
            Section                 = a_strSection;
            Text                    = a_strErrorText;
            ErrorCategory           = a_nErrorCategory;
            Comment                 = a_strComment;
            JumpToFormNumber        = a_nJumpToFormNumber;
            JumpToFieldName         = a_strJumpToField;
            ErrorType               = a_ErrorType;
            ExcludedError           = a_bExcludedError;
            FormCode                = a_strFormCode;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Stays 0 when the overload used takes no category.
        /// </summary>
        public int ErrorCategory
        {
            set;
            get;
        }
        /// <summary>
        /// The rule ID of the review error.
        /// </summary>
        public string RuleID
        {
            set;
            get;
        }


        /// <summary>
        /// The section of the review error.
        /// </summary>
        public string Section
        {
            set;
            get;
        }


        /// <summary>
        /// The text of the review error.
        /// </summary>
        public string Text 
        {
            // After a run, ReviewEngine may add "..." or "-LOCKED" to this when the referenced
            // field tests as shaded, so the stored text can differ from what the rule produced.
            set;
            get;
        }

        
        /// <summary>
        /// The comment of the review error.
        /// </summary>
        public string Comment
        {
            set;
            get;
        }


        /// <summary>
        /// The id of the report form on which the field referenced in the review error is located.
        /// </summary>
        public int JumpToFormNumber
        {
            set;
            get;
        }


        /// <summary>
        /// The name of the report field referenced in the review error.
        /// </summary>
        public string JumpToFieldName
        {
            // Null or empty when the finding points at no field. ReviewEngine runs its shade check
            // on each entry whose value differs from the empty string.
            set;
            get;
        }


        /// <summary>
        /// SortBySeverity orders entries by Section, then moves each Error_ES entry to the front of
        /// the list.
        /// </summary>
        public ReviewErrorType ErrorType
        {
            set;
            get;
        }


        /// <summary>
        /// False unless the caller passes the flag to one of the overloads that take it.
        /// </summary>
        public bool ExcludedError
        {
            set;
            get;
        }

        /// <summary>
        /// The code of the report form on which the field referenced in the review error is located.
        /// </summary>
        public string FormCode
        {
            set;
            get;
        }
        #endregion
    }
}
