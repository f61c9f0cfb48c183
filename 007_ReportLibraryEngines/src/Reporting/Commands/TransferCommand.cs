using eldefen.Common;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public class TransferCommand : BaseCommand
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public TransferCommand() { }

        /// <summary>
        ///     The command types that are allowed as sub commands of the Transfer command.
        /// </summary>
        internal override ThreadSafeList<System.Type> AllowedSubCommandTypes
        {
            // Only types in this list are meant to be accepted as children of a transfer command.
            get { return null; }
        }
    }
}
