using System.Collections;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// A named function of the form script: its parameters, its sub commands (run when it is
    /// called) and the values its return command hands back.
    /// </summary>
    public class FunctionCommand : ProgrammingCommand
    {
        private ArrayList m_ParameterList = new ArrayList();
        private List<BaseCommand> m_ChildCommands = new List<BaseCommand>();
        private List<object> m_ReturnList = new List<object>();

        public ArrayList ParameterList { get { return m_ParameterList; } }
        public List<BaseCommand> ChildCommands { get { return m_ChildCommands; } }
        public List<object> ReturnList { get { return m_ReturnList; } }
        public List<object> SetValues { get; set; }
        public bool TestMode { get; set; }
    }
}
