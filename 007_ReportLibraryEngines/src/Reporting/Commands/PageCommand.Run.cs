namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>A run through the page's commands, one at a time (PageRenderDevice.RenderPage).</summary>
    public partial class PageCommand
    {
        private int m_iRunIndex;

        /// <summary>Starts a run at the page's first command.</summary>
        public void Begin()
        {
            m_iRunIndex = 0;
        }

        /// <summary>
        /// Runs (executes) the page's next command and gives its result; ar_bComplete is cleared
        /// with the last command, or at once on a page without commands.
        /// </summary>
        public ReportEngine.ResultCodes RunCommand(ref bool ar_bComplete)
        {
            ReportEngine.ResultCodes result = ReportEngine.ResultCodes.Success;
            if (m_iRunIndex < SubCommands.Count)
            {
                BaseCommand command = SubCommands[m_iRunIndex++];
                if (!command.Execute(new EngineNavigation(command, true)))
                    result = ReportEngine.ResultCodes.Failed;
            }
            if (m_iRunIndex >= SubCommands.Count)
                ar_bComplete = false;
            return result;
        }
    }
}
