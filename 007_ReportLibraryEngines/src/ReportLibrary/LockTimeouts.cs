namespace ReportLibrary
{
    /// <summary>
    /// Lock wait limits of the thread safe collections (milliseconds).
    /// </summary>
    internal static class c
    {
        internal const int Timeout = 30000;
    }
}
