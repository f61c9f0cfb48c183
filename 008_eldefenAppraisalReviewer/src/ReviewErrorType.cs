namespace eldefen.Appraisal.Reviewer
{
  using eldefen.Appraisal.Business;
  using eldefen.Appraisal.Report;

  /// <summary>
  /// The error type generated.
  /// </summary>
  public enum ReviewErrorType
  {
    /// <summary>
    /// Not actually used, these just give notification.
    /// </summary>
    Information = 0,

    /// <summary>
    /// Not used, and is depricated.
    /// </summary>
    Warning = 1,

    /// <summary>
    /// An error was generated and the code can not continue.
    /// </summary>
    Error = 2,

    /// <summary>
    /// Not used.
    /// </summary>
    Unknown = 3,

    /// <summary>
    /// Not used.
    /// </summary>
    Blind = 4,

    /// <summary>
    /// A fatal report parsing error has occured.
    /// </summary>
    Fatal = 5,

    /// <summary>
    /// An error listed ahead of all others (SortBySeverity puts it first).
    /// </summary>
    Error_ES = 6,

    // The types of a review result (047 reads them from the RESULT elements of review results XML, type attribute,
    // and writes them back by name).
    INFORMATION = 10,
    WARNING = 11,
    ERROR = 12,
    FATAL = 13,
    BLIND_ERROR = 14,
    DOCUMENT = 15,
  }
}
