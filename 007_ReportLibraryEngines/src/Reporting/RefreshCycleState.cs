// RefreshCycleState: counts the nested Begin/EndRefreshCycle calls of one ReportEngine.
namespace ReportLibrary.Engines.Reporting
{
    internal class RefreshCycleState
    {
        private readonly ReportEngine m_Engine;
        private int m_nDepth;

        public RefreshCycleState(ReportEngine a_Engine)
        {
            m_Engine = a_Engine;
        }

        public bool InRefreshCycle
        {
            get { return m_nDepth > 0; }
        }

        public void Begin()
        {
            m_nDepth++;
        }

        /// <summary>
        /// Returns true when the outermost cycle ended.
        /// </summary>
        public bool End()
        {
            if (m_nDepth > 0)
                m_nDepth--;
            return m_nDepth == 0;
        }
    }
}
