namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Kinds of page a side-by-side comparables form is built from.
    /// </summary>
    public enum CmdId
    {
        None = 0,
        Include,
        Detail,
        Detail2Price,
        CompSelist,
        Appraisal,
        Adjust
    }
}
