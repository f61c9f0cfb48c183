using System.Xml;

using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Class to process some commands prior to a Page command.
    /// </summary>
    public class PrePageCommand : BaseCommand
    {
        /// <summary>
        /// True once this instance has been encountered by the engine.
        /// </summary>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand.GetNextCommand"/>
        bool m_bExecuted = false;
        /// <summary>
        /// True once this instance has been encountered by the engine.
        /// </summary>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand.GetNextCommand"/>
        public bool Executed
        {
            get { return m_bExecuted; }
            set { m_bExecuted = value; }
        }

        /// <summary>
        /// A copy of the PageCommand we were activated for.
        /// </summary>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand.GetNextCommand"/>
        PageCommand m_PageCommandWeWereCalledFor = null;
        /// <summary>
        /// A copy of the PageCommand we were activated for.
        /// </summary>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand.GetNextCommand"/>
        public PageCommand PageCommandWeWereCalledFor
        {
            get
            {
                return (m_PageCommandWeWereCalledFor);
            }
            set
            {
                m_PageCommandWeWereCalledFor = value;
            }
        }

        /// <summary>
        /// Sets the execute state back to false in each of the PrePage commands.
        /// </summary>
        /// <remarks>
        /// This is normally only called from the ReportEngine class.
        /// </remarks>
        public void ResetPrePage()
        {
            // The engine keeps the PrePage commands of its forms keyed by form.
            foreach (PrePageCommand PrePageCommand in ParentReportEngine.PrePageCommands.Values)
            {
                // This resets every PrePage command the engine holds for all forms, not only this
                // one. Each of them takes its first-call branch again the next time GetNextCommand
                // reaches it.
                PrePageCommand.Executed = false;
            }
        }

        /// <summary>
        /// Returns the next available command of a subcommand or the next command of me.
        /// </summary>
        /// <param name="a_Navigation">Continue to, Continue through, Return to Parent.</param>
        /// <returns>The next command in the engine's normal flow or null to go back to my parent.</returns>
        /// <remarks>Only available in rendering commands.</remarks>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand.GetNextCommand"/>
        public override BaseCommand GetNextCommand(EngineNavigation a_Navigation)
        {
            BaseCommand Ret;

            // Do this once
            if (Executed == false)
            {
                Executed = true;
                // With subcommands, the first call returns the first one named "PageFooter", or
                // null to go back to the parent, and a_Navigation is not consulted. With no
                // subcommands, even the first call falls through to the base.
                if (SubCommands.Count != 0)
                {
                    // The sub command named PageFooter, or none (back to the parent).
                    foreach (BaseCommand sub in SubCommands)
                        if (sub.CommandName == "PageFooter")
                            return sub;
                    return null;
                }
            }

            Ret = base.GetNextCommand(a_Navigation);

            return Ret;
        }

        #region "Constructors"

        /// <summary>
        /// Default constructor
        /// </summary>
        public PrePageCommand()
        {
        }
        #endregion

        #region "Command Helpers"
        /// <summary>
        /// Called to see if this class has completed building all of it's subcommands.
        /// </summary>
        /// <param name="a_Node">This is the XML node rooted to this instance.</param>
        /// <returns>True if this class worked as expected, false otherwise.</returns>
        protected override bool PostValidateSubCommands(XmlNode a_Node)
        {
            // Add PrePageCommand to the engine's PrePage commands, keyed by its form
            if (ParentReportEngine != null && FormCommand != null)
            {
                // Entries are keyed by the form's CommandID, so a second PrePage in the same form
                // replaces the first. Nothing is registered without both an engine and a form.
                ParentReportEngine.PrePageCommands[FormCommand.CommandID] = this;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Implements the protected method of this name from the base class.
        /// </summary>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand"/>
        protected override void UnloadCommandHelper() 
        {
            // Remove PrePageCommand from the engine's PrePage commands if it has not already been removed.
            if (ParentReportEngine != null && FormCommand != null
                && ParentReportEngine.PrePageCommands.TryGetValue(FormCommand.CommandID, out PrePageCommand registered)
                && registered == this)
            {
                // The entry is removed only while it still points to this instance. Unloading a
                // PrePage that was replaced therefore leaves its replacement registered.
                ParentReportEngine.PrePageCommands.Remove(FormCommand.CommandID);
            }
        }
    }
}
