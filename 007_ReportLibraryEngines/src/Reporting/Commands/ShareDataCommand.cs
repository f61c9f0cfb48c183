using System;
using System.Xml;
using System.Security;
using System.Security.Cryptography;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// This command defines an encrypted string that other reports can retrieve from our report via a script.
    /// This command was designed to pass client and other data to other reports with scripting.
    /// </summary>
    public class ShareDataCommand : BaseCommand
    {
        /// <summary>
        /// Creates the <see cref="ShareDataCommand"/> class.
        /// </summary>
        public ShareDataCommand()
        {
        }

        #region BaseCommand Member Functions

        /// <summary>
        /// Gets a thread-safe list of the types 
        /// of commands that are allowed as sub-commands.
        /// </summary>
        internal override ThreadSafeList<Type> AllowedSubCommandTypes
        {
            // A null list means no command type is accepted as a sub-command of this one.
            get { return (null); }
        }

        #endregion BaseCommand Member Functions

        #region Properties

        /// <summary>
        /// Gets or sets the optional form field
        /// where we're to get our shared string data.
        /// </summary>
        /// <value>The name of the form field or
        /// a null reference (<c>Nothing</c> in
        /// Visual Basic).</value>
        public string FormFieldName
        {
            // Left null unless set; a null value means no form field is named as the source of the
            // shared string.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the optional name of the
        /// shared data string being defined by
        /// the current report (i.e. "ClientData").
        /// </summary>
        /// <value>The name of the shared data.</value>
        public string SharedDataName
        {
            // Left null unless set, so callers must handle a missing shared data name.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether shared data is here as an input value.
        /// </summary>
        public bool SharedDataIn
        {
            // SharedDataIn and SharedDataOut are independent flags, so a report may mark its data
            // as both input and output, or as neither.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether shared data is defined by this report as an output value.
        /// </summary>
        public bool SharedDataOut
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets auto lock for this report.
        /// </summary>
        public bool SharedDataAutoLock
        {
            // Defaults to false, and nothing in this class reads it.
            get;
            set;
        }

        #endregion Properties

        #region Command Implementation Details

        /// <summary>
        /// Processes the command.
        /// </summary>
        /// <param name="a_Navigation">An <see cref="EngineNavigation"/>
        /// object defining how the engine is to traverse the commands.</param>
        /// <returns>true to stop the whole Report rendering.</returns>
        internal override bool Execute(EngineNavigation a_Navigation)
        {
            // Nothing is done at render time, so this command never stops the report rendering.
            return (false);
        }

        #endregion Command Implementation Details
        #region Command Translation Details

        /// <summary>
        /// Process the commands <see cref="XmlAttribute"/>.
        /// </summary>
        /// <param name="a_ReportEngine">The <see cref="ReportEngine"/> for this command.</param>
        /// <param name="a_FutureParentCommand">The <see cref="BaseCommand"/> that we're
        /// planning to make the il_FutureParentCommand of the Command With tag <see cref="TagName"/>.</param>
        /// <param name="a_XmlAttribute">The <see cref="XmlAttribute"/> to process for this command.</param>
        /// <returns>true if it was processed.  false if it wasn't.</returns>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine,
            BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
            // No attribute is claimed here, so every XML attribute on this tag is reported back as
            // unprocessed.
            return (false);
        }
        #endregion Command Translation Details
    }
}
