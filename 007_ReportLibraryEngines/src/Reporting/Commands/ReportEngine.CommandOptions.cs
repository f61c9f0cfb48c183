using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        private CommandOptions m_CommandOptions;
        private DataValues.EngineInterfaceHandler m_ReportInterface = new DataValues.EngineInterfaceHandler();

        /// <summary>How the host runs the engine (data entry by default).</summary>
        public DataValues.EngineInterfaceHandler ReportInterface
        {
            get { return m_ReportInterface; }
        }

        private RootCommand m_ParentReport;

        /// <summary>The root of the report's command tree (holds its Calculations node).</summary>
        public RootCommand ParentReport
        {
            get { return m_ParentReport ?? (m_ParentReport = new RootCommand(this)); }
        }

        /// <summary>The font text is drawn with unless it names its own: the default data font.</summary>
        public Rendering.FontCacheKey CurrentPrimaryFont
        {
            get { return GetDefaultDataFontKey(); }
        }

        /// <summary>
        /// Reports an error met while reading or running a form (to the trace log, with the class
        /// and method it came from). Always false, for callers to return.
        /// </summary>
        public bool Error(bool a_bShowMessage, bool a_bFatal, EngineNavigation a_Navigation, string a_strMessage,
            string a_strClassName, string a_strMethodName, object a_Data)
        {
            System.Diagnostics.Trace.TraceError("{0}.{1}: {2}{3}", a_strClassName, a_strMethodName, a_strMessage, a_bFatal ? " (fatal)" : "");
            return false;
        }

        public void LogException(System.Exception a_Exception, string a_strMessage)
        {
            System.Diagnostics.Trace.TraceError("{0}: {1}", a_strMessage, a_Exception);
        }

        /// <summary>How this engine builds commands from form XML (made on first use).</summary>
        public CommandOptions CommandOptions
        {
            get
            {
                if (m_CommandOptions == null)
                    m_CommandOptions = new CommandOptions();
                return m_CommandOptions;
            }
        }
    }
}
