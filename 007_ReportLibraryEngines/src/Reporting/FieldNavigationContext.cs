// FieldNavigationContext: the forms of a report, in report order, that field navigation walks.
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    public class FieldNavigationContext
    {
        private readonly ReportInformation m_ReportInfo;
        private readonly List<FormCommand> m_Forms;

        public FieldNavigationContext(ReportInformation a_ReportInfo, object a_Reserved1, object a_Reserved2, IEnumerable<FormCommand> a_Forms)
        {
            m_ReportInfo = a_ReportInfo;
            // The forms are copied into a new list here, so the sequence passed in is read once
            // and later changes to it do not reach this context.
            m_Forms = new List<FormCommand>(a_Forms);
        }

        public ReportInformation ReportInfo
        {
            get { return m_ReportInfo; }
        }

        /// <summary>
        /// Hands out that same list, not a copy, so any change made through it is seen by every
        /// holder of this context.
        /// </summary>
        public IList<FormCommand> Forms
        {
            get { return m_Forms; }
        }
    }
}
