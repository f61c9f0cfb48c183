// ReportEngineState: what the engine is doing while it walks commands (EngineNavigation.State),
// and the per-engine state object the engine keeps (ReportEngine m_DefaultEngineState).
namespace ReportLibrary.Engines.Reporting
{
    public class ReportEngineState
    {
        public static readonly ReportEngineState None = new ReportEngineState("None");
        public static readonly ReportEngineState OnEvent = new ReportEngineState("OnEvent");
        public static readonly ReportEngineState OnCommand = new ReportEngineState("OnCommand");

        private readonly string m_strName;
        private readonly ReportEngine m_Engine;

        private ReportEngineState(string a_strName)
        {
            m_strName = a_strName;
        }

        public ReportEngineState(ReportEngine a_Engine)
        {
            m_strName = "Default";
            m_Engine = a_Engine;
        }

        public ReportEngine Engine
        {
            get { return m_Engine; }
        }

        public override string ToString()
        {
            return m_strName;
        }
    }
}
