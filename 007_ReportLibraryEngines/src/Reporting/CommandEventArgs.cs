using System;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// The event data used to notify about a subcommand
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// Provides a container for a BaseCommand to preovide subcommand event data
        /// </summary>
        /// <param name="command">the command</param>
        public CommandEventArgs(BaseCommand command)
            : base()
        {
            // Set once in the constructor; the private setter keeps handlers from swapping the
            // command.
            Command = command;
        }

        /// <summary>
        /// The command data
        /// </summary>
        public BaseCommand Command { get; private set; }
    }

    /// <summary>
    /// The event data used to notify about a subcommand
    /// </summary>
    public class CommandEventArgs<TCommand> : EventArgs where TCommand : BaseCommand
    {
        /// <summary>
        /// Provides a container for a BaseCommand to preovide subcommand event data
        /// </summary>
        /// <param name="command">the command</param>
        public CommandEventArgs(TCommand command)
            : base()
        {
            // The typed form spares handlers a cast from BaseCommand.
            Command = command;
        }

        /// <summary>
        /// The command data
        /// </summary>
        public TCommand Command { get; private set; }
    }
}
