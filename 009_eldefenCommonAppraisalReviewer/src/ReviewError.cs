namespace eldefen.Common.Appraisal.Reviewer
{
  /// <summary>
  /// Represents a single review error in the Reviewer.  A Reviewer error can be exposed by a ReviewRule or a ReviewScript.
  /// </summary>
  public class ReviewError
  {
    private string m_strRuleID;                   // ruleset.xml Category element Value attribute. E.g. Rule0007
    private string m_strSection;                  // ruleset.xml Category element Name attribute.  E.g VSection2
    private string m_strText;                     // ruleset.xml Error element Text.
    private string m_strComment;                  // sets AppraisalComments.ReviewerComment.
    private int m_nJumpToFormNumber;              // ruleset.xml Error element Report attribute
    private string m_strJumpToFieldName;          // ruleset.xml Error element JumpTo attribute
    private ReviewErrorType m_eErrorType;         // ruleset.xml Error element Errortype attribute.  Can be Error, Warning or Information.
    private bool m_bExcludedError;
    private int m_nErrorCategory;                 // Not implemented

    /// <summary>
    /// The getter always returns 0 and the setter keeps nothing, so the category passed to any
    /// constructor is never readable afterwards; callers should not rely on it.
    /// </summary>
    public int ErrorCategory
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }
    

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection,
                                                        string a_strErrorText, string a_strJumpToField)
    {
      // Overloads without a category pass -1, overloads without a form number pass 0 so the jump
      // stays on the current form, and overloads without an excluded flag pass false.
      Construct(a_strRuleID, a_ErrorType, -1, a_strSection, a_strErrorText, null, a_strJumpToField, 0, false);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strComment">Comments to be sent to the Reviewer File.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection,
                                                        string a_strErrorText, string a_strComment, string a_strJumpToField)
    {
      // This overload and the one taking a category with a comment are the only ones that set
      // Comment; every other overload leaves it null.
      Construct(a_strRuleID, a_ErrorType, -1, a_strSection, a_strErrorText, a_strComment, a_strJumpToField, 0, false);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    /// <param name="a_bExcludedError">True if the error should be set as an excluded error.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection,
                                                        string a_strErrorText, string a_strJumpToField,
                                                        bool a_bExcludedError)
    {
      // An error built with the excluded flag set still carries its rule, section and text; the
      // flag only controls whether it appears in the Reviewer list.
      Construct(a_strRuleID, a_ErrorType, -1, a_strSection, a_strErrorText, null, a_strJumpToField, 0, a_bExcludedError);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    /// <param name="a_nJumpToFormNumber">The report file number to jump to.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection,
                                                        string a_strErrorText, string a_strJumpToField,
                                                        int a_nJumpToFormNumber)
    {
      // A form number of 0 means stay on the current form, so any nonzero number here moves the
      // jump to that report file before the field is found.
      Construct(a_strRuleID, a_ErrorType, -1, a_strSection, a_strErrorText, null, a_strJumpToField, a_nJumpToFormNumber, false);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    /// <param name="a_nJumpToFormNumber">The report file number to jump to.</param>
    /// <param name="a_bExcludedError">True if the error should be set as an excluded error.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, string a_strSection,
                                                        string a_strErrorText, string a_strJumpToField,
                                                        int a_nJumpToFormNumber, bool a_bExcludedError)
    {
      Construct(a_strRuleID, a_ErrorType, -1, a_strSection, a_strErrorText, null, a_strJumpToField, a_nJumpToFormNumber, a_bExcludedError);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_nErrorCategory">Not implemented.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, 
                                                string a_strSection, string a_strErrorText,
                                                            string a_strJumpToField)
    {
      // The category is accepted only to keep the signature; Construct hands it to a setter that
      // discards it.
      Construct(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection,
                                          a_strErrorText, null, a_strJumpToField, 0, false);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_nErrorCategory">Not implemented.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strComment">Comments to be sent to the Reviewer File.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory,
                        string a_strSection, string a_strErrorText,
                        string a_strComment, string a_strJumpToField)
    {
      Construct(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection,
                                          a_strErrorText, a_strComment, a_strJumpToField, 0, false);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_nErrorCategory">Not implemented.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    /// <param name="a_bExcludedError">True if the error should be set as an excluded error.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection,
                                                        string a_strErrorText, string a_strJumpToField,
                                                        bool a_bExcludedError)
    {
      Construct(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText, 
                                          null, a_strJumpToField, 0, a_bExcludedError);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_nErrorCategory">Not implemented.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    /// <param name="a_nJumpToFormNumber">The report file number to jump to.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection,
                                                        string a_strErrorText, string a_strJumpToField,
                                                        int a_nJumpToFormNumber)
    {
      Construct(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText,
                                          null, a_strJumpToField, a_nJumpToFormNumber, false);
    }

    /// <summary>
    /// Constructs a Reviewer Rule Error.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_nErrorCategory">Not implemented.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    /// <param name="a_nJumpToFormNumber">The report file number to jump to.</param>
    /// <param name="a_bExcludedError">True if the error should be set as an excluded error.</param>
    public ReviewError(string a_strRuleID, ReviewErrorType a_ErrorType, 
                          int a_nErrorCategory, string a_strSection, string a_strErrorText, 
                          string a_strJumpToField, int a_nJumpToFormNumber, bool a_bExcludedError)
    {
      Construct(a_strRuleID, a_ErrorType, a_nErrorCategory, a_strSection, a_strErrorText,
                                          null, a_strJumpToField, a_nJumpToFormNumber, a_bExcludedError);
    }

    /// <summary>
    /// Helper method that assists with constructing the object.
    /// </summary>
    /// <param name="a_strRuleID">The id of the rule or script that generated the error.</param>
    /// <param name="a_ErrorType">The type of error.  Can be Error, Warning or Information.</param>
    /// <param name="a_nErrorCategory">Not implemented.</param>
    /// <param name="a_strSection">The name of the ruleset.xml section where the error is defined.</param>
    /// <param name="a_strErrorText">The text of the ruleset.xml error.</param>
    /// <param name="a_strComment">The text that will be saved in the AppraisalComments.ReviewerComment field.</param>
    /// <param name="a_strJumpToField">The name of the field to jump to.</param>
    /// <param name="a_nJumpToFormNumber">The report file number to jump to.</param>
    /// <param name="a_bExcludedError">True if the error should be set as an excluded error.</param>
    private void Construct(string a_strRuleID, ReviewErrorType a_ErrorType, int a_nErrorCategory, string a_strSection,
                                                string a_strErrorText, string a_strComment,
                                                string a_strJumpToField, int a_nJumpToFormNumber, bool a_bExcludedError)
    {
      // All constructors funnel through here so that every field is assigned in one place,
      // including the defaults chosen by the shorter overloads.
      RuleID = a_strRuleID;
      ErrorType = a_ErrorType;
      // Assigning through the property rather than the field means the category value is dropped
      // here.
      ErrorCategory = a_nErrorCategory;
      Section = a_strSection;
      Text = a_strErrorText;
      // Null is allowed and is what most overloads pass when no reviewer comment is to be written.
      Comment = a_strComment;
      JumpToFieldName = a_strJumpToField;
      JumpToFormNumber = a_nJumpToFormNumber;
      // Set last, though the order of these assignments has no effect because the setters only
      // store values.
      ExcludedError = a_bExcludedError;
    }

    /// <summary>
    /// Gets or sets the ID of the rule.
    /// </summary>
    public string RuleID
    {
      get { return m_strRuleID; }
      // No validation is done, so null or an empty ID is stored as given; exclusion lookups use
      // this ID as a dictionary key, where null would throw.
      set { m_strRuleID = value;  }
    }
    /// <summary>
    /// Gets or sets the section name of the rule.
    /// </summary>
    public string Section
    {
      get { return m_strSection; }
      set { m_strSection = value; }
    }
    /// <summary>
    /// Gets or sets the description of the rule.
    /// </summary>
    public string Text
    {
      get { return m_strText; }
      set { m_strText = value; }
    }
    /// <summary>
    /// Gets or sets the comment of the rule.
    /// </summary>
    public string Comment
    {
      get { return m_strComment; }
      set { m_strComment = value; }
    }
    /// <summary>
    /// Gets or sets the jump to form number, or 0 to leave at current form.
    /// </summary>
    public int JumpToFormNumber
    {
      get { return m_nJumpToFormNumber; }
      // No range check is applied; negative numbers are stored as given.
      set { m_nJumpToFormNumber = value; }
    }
    /// <summary>
    /// Gets or sets the name of the field to jump to in the report form.
    /// </summary>
    public string JumpToFieldName
    {
      get { return m_strJumpToFieldName; }
      set { m_strJumpToFieldName = value; }
    }

    /// <summary>
    /// Gets or sets the type of error.
    /// </summary>
    public ReviewErrorType ErrorType
    {
      get { return m_eErrorType; }
      set { m_eErrorType = value; }
    }
    /// <summary>
    /// this value determines whether the error appears in the Reviewer list or not.
    /// </summary>
    public bool ExcludedError
    {
      get { return m_bExcludedError; }
      set { m_bExcludedError = value; }
    }
  }
}
