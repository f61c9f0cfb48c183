using System;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// This class defines suspending calc in calc.
    /// </summary>
    public class SuspendCalcInCalcCommand : BaseCommand
    {
        #region Constructors...

        /// <summary>
        /// Constructor method for the SuspendCalcInCalcCommand.
        /// </summary>
        public SuspendCalcInCalcCommand()
        {
        }

        #endregion // Constructors...

        #region Member Functions...

        /// <summary>
        /// Use this Processes the command.
        /// </summary>
        /// <param name="a_Navigation">Defines the naigation behavior for Execute.</param>
        /// <returns>true to stop the whole Report rendering.</returns>
        internal override bool Execute(EngineNavigation a_Navigation)
        {
            // Nothing runs here, so the command never asks for the report rendering to stop.
            return (false);
        }
        #endregion // Member Functions...

        #region Properties
        /// <summary>
        /// Gets a thread-safe list of the types 
        /// of commands that are allowed as sub-commands.
        /// </summary>
        internal override ThreadSafeList<System.Type> AllowedSubCommandTypes
        {
            get
            {
                // Null means no sub-commands are accepted.
                return (null);
            }
        }
        #endregion // Properties
    }
}
