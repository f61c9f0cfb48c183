namespace eldefen.Appraisal.Reviewer
{
  using eldefen.Appraisal.Business;
  using eldefen.Appraisal.Report;

  /// <summary>
  /// Information about the number of errors, warnings, and prints.
  /// </summary>
  public class ReviewMark
  {
    /// <summary>
    /// Counts start at zero and the setters accept any value, including negative ones. Callers own
    /// the counting, and this class never checks or limits it.
    /// </summary>
    private int m_nErrorCount;
    private int m_nPrintCount;
    private int m_nWarningCount;

    /// <summary>
    /// The number of errors that have been detected.
    /// </summary>
    public int ErrorCount
    {
      get
      {
        return this.m_nErrorCount;
      }

      set
      {
        this.m_nErrorCount = value;
      }
    }

    /// <summary>
    /// The number of prints.
    /// </summary>
    public int PrintCount
    {
      get
      {
        return this.m_nPrintCount;
      }

      set
      {
        this.m_nPrintCount = value;
      }
    }

    /// <summary>
    /// The number of warnings that have been detected.
    /// </summary>
    public int WarningCount
    {
      get
      {
        return this.m_nWarningCount;
      }

      set
      {
        this.m_nWarningCount = value;
      }
    }

    /// <summary>
    /// Resets the mark information.
    /// </summary>
    public void Reset()
    {
      // All three counts go back to zero so one instance can be reused for a new review.
      this.m_nErrorCount = 0;
      this.m_nWarningCount = 0;
      this.m_nPrintCount = 0;
    }
  }
}
