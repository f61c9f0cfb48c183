using System;
using System.Threading;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Report
{
    /// <summary>What the report timeline logs of a report: its id and number in this process, and a log context.</summary>
    public partial class alaReport
    {
        private static int s_nReports;
        private readonly Guid m_gId = Guid.NewGuid();
        private readonly int m_nNumber = Interlocked.Increment(ref s_nReports);

        /// <summary>The open report's id (an alaReport's own).</summary>
        public Guid Id { get { return m_gId; } }

        /// <summary>The report's number among the reports made in this process (1 for the first).</summary>
        public int Number { get { return m_nNumber; } }

        /// <summary>Event log entries saved on this thread until the result is disposed name this report.</summary>
        public IDisposable CreateEventLogContext()
        {
            return Logging.PushContext("report " + Number + " " + FilePath);
        }
    }
}
