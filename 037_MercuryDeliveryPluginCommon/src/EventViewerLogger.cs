using Mercury.Library;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// The delivery plug-ins' event log: an entry of the running Mercury program's log
    /// (Mercury.Library.Logger, set up by the program with its log file).
    /// </summary>
    public class EventViewerLogger
    {
        private static readonly EventViewerLogger s_logData = new EventViewerLogger();

        public static EventViewerLogger LogData
        {
            get { return s_logData; }
        }

        /// <summary>Writes a progress entry (an information line) to the program's log.</summary>
        public void Log_EventProgress(string strMessage)
        {
            Logger.LogAction(strMessage, LogLevel.Information);
        }
    }
}
