using System;

namespace Mercury.Library.Classes
{
    public enum MercuryErrorType
    {
        Normal,
        Critical
    }

    /// <summary>
    /// Where the Mercury programs hand the errors they catch: each is written to the program's log
    /// (Logger) and to the standard error stream; a system exception is one the program ends on.
    /// </summary>
    public static class ErrorHandler
    {
        public static void HandleSystemException(Exception ex)
        {
            Report(ex, "System exception");
        }

        public static void HandleException(Exception ex)
        {
            HandleException(ex, MercuryErrorType.Normal);
        }

        public static void HandleException(Exception ex, MercuryErrorType errorType)
        {
            Report(ex, errorType == MercuryErrorType.Critical ? "Critical error" : "Error");
        }

        static void Report(Exception ex, string strKind)
        {
            Logger.LogError(Logger.CreateExceptionString(ex, strKind), "ErrorHandler");
            Console.Error.WriteLine(strKind + ": " + ex);
        }
    }
}
