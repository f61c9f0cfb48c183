using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>
        /// The PrePage command of each loaded form, keyed by the form's CommandID.
        /// </summary>
        internal Dictionary<Guid, PrePageCommand> PrePageCommands
        {
            get { return m_dcPrePageCommandsKeyedByFormCommandID; }
        }
    }
}
