using System;

using ReportLibrary.Engines.Reporting;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// The event data used to notify about a changed report engine
    /// </summary>
    public class ReportEngineChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Provides a container for the previous and the new report engine
        /// </summary>
        /// <param name="previousReportEngine">the previous report engine</param>
        /// <param name="reportEngine">the new report engine</param>
        public ReportEngineChangedEventArgs(ReportEngine previousReportEngine, ReportEngine reportEngine)
            : base()
        {
            // Either engine may be whatever the caller passes; nothing here checks for null.
            PreviousReportEngine = previousReportEngine;
            ReportEngine = reportEngine;
        }

        /// <summary>
        /// The previous report engine
        /// </summary>
        public ReportEngine PreviousReportEngine { get; private set; }

        /// <summary>
        /// The new report engine
        /// </summary>
        public ReportEngine ReportEngine { get; private set; }
    }
}
