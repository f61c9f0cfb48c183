namespace ReportLibrary
{
    /// <summary>
    /// Lock wait limits of the thread safe collections (milliseconds), and the application log.
    /// </summary>
    internal static class c
    {
        internal const int Timeout = 30000;

        /// <summary>Writes a line to the application's trace log.</summary>
        internal static void LogApp(string a_strMessage)
        {
            System.Diagnostics.Trace.WriteLine(a_strMessage);
        }
    }
}
