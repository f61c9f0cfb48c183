using System;
using System.Linq;
using System.Runtime.CompilerServices;

using ReportLibrary.Engines.Reporting;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// class to handle the messages that are shown in this project.
    /// separt frame from message type helps to ensure the that 
    /// messages are formated exactly of the for we want
    /// </summary>
    static partial class Messages
    {
        #region Methods

        const string DefaultTitle = "Reporting";
        const string GenericErrorMessage = "The application has encountered an unknown error.\r\n\r\nIf the issue persists, please contact technical support.";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowGenericError()
        {
            Common.Library.Utility.ShowMessage(GenericErrorMessage, null, ErrorLogging.ClientMessageIcon.Critical);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogAndShowGenericError(Exception ex, int? contextCode = null, string message = null)
        {
            Common.Library.Utility.ShowMessage(GenericErrorMessage, null, ErrorLogging.ClientMessageIcon.Critical);
            LogException(ex, contextCode, message);
        }

        /// <summary>
        /// An error is shown at most once in this many seconds, so an error inside a repaint or
        /// loop does not flood the user with dialogs.
        /// </summary>
        const int DefaultWaitForRapidLogInSeconds = 120;
        static DateTime lastRapidLogTime = DateTime.MinValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogAndShowGenericRapidError(Exception ex, int? contextCode = null, string message = null)
        {
            //avoid showing an unknown exception to user every time it happens to avoid looping problems with this function
            DateTime nowTime = DateTime.Now.ToUniversalTime();
            // DateTime is a value type, so this test is always true. Only the time check inside it
            // decides whether to show the error.
            if (lastRapidLogTime != null)
            {
                bool writeToPage = false;
                DateTime entryTime = DateTime.Now.ToUniversalTime();
                // Has it been at least X seconds since last user log?
                if ((DefaultWaitForRapidLogInSeconds > 0) && (lastRapidLogTime < entryTime))
                {
                    if ((lastRapidLogTime == null) ||
                        (entryTime.Subtract(lastRapidLogTime).TotalSeconds > DefaultWaitForRapidLogInSeconds))
                    {
                        writeToPage = true;
                    }
                }
                else
                {
                    writeToPage = true;
                }

                // While throttled, the exception is not logged either, not just the dialog
                // suppressed.
                if (writeToPage == false)
                    return;
            }

            // The time is recorded before showing the message, so a re-entrant call made while the
            // dialog is open is throttled.
            lastRapidLogTime = nowTime;
            Common.Library.Utility.ShowMessage(GenericErrorMessage, null, ErrorLogging.ClientMessageIcon.Critical);
            LogException(ex, contextCode, message);
        }

        #endregion
    }

}
