namespace eldefen.Common.Library
{
    /// <summary>
    /// Diagnostic trace of the service/redundancy code; written to the product log at or above
    /// the level in LogLevel.
    /// </summary>
    public static class LogEntry
    {
        public const int LOGLEVELDEBUG = 0;
        public const int LOGLEVELERROR = 2;

        public static int LogLevel = LOGLEVELDEBUG;

        public static void WriteEntry(string strEntry, int nLevel)
        {
            if (nLevel >= LogLevel)
                Logging.Write(nLevel >= LOGLEVELERROR ? "ERROR" : "DEBUG", Logging.eLogProducts.COMMON, null, strEntry);
        }

        public static void WriteEntryLine(string strEntry, int nLevel)
        {
            WriteEntry(strEntry.Trim(), nLevel);
        }
    }
}
