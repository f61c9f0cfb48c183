using System.Xml;
using eldefen.Common;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    ///     This class represents a while command.
    /// </summary>
    public class WhileCommand : ProgrammingCommand
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public WhileCommand() { }

        /// <summary>
        ///     This method is used as a helper method in the creation of the node.  
        ///     It will process all of the xml attributes.
        /// </summary>
        /// <param name="a_ReportEngine"> 
        ///     the report engine that is needed to display processing and validation messages
        /// </param>
        /// <param name="a_FutureParentCommand"> 
        ///     the command that this command is going to be a child of. This is needed 
        ///     in order to set up the breadcrumb trail.
        /// </param>
        /// <param name="a_XmlAttribute"> 
        ///     the attribute from the xml to process
        /// </param>
        /// <returns>
        ///     True if the attribute was processed otherwise false.
        /// </returns>
        internal override bool ProcessXmlAttribute(
            ReportEngine a_ReportEngine,
            BaseCommand a_FutureParentCommand,
            XmlAttribute a_XmlAttribute) { return false; }

        /// <summary>
        ///     This gets the next from this command.
        /// </summary>
        /// <param name="a_Navigation"> 
        ///     the engine navigation object
        /// </param>
        /// <returns>
        ///     The next command to run
        /// </returns>
        public override BaseCommand GetNextCommand(EngineNavigation a_Navigation) { return null; }
    }
}
