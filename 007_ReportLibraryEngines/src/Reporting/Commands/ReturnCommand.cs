using System.Xml;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public class ReturnCommand : ProgrammingCommand
    {
        #region Member Variables
        
        private FunctionCommand m_ParentFunction;

        #endregion
        #region Properties
       
        public FunctionCommand ParentFunction
        {
            get { return m_ParentFunction; }
            set { m_ParentFunction = value; }
        }
       
        #endregion

        #region Constructors/Destructor

        public ReturnCommand() 
        {
        }

        #endregion

        #region Xml Load/Save
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute) 
        {
            return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }
        #endregion

        /// <summary>
        /// Copies the function's return values into SetValues, one per child command. Missing
        /// returns are filled with null, so SetValues grows by exactly ChildCommands.Count each
        /// run. Nothing is copied in test mode.
        /// </summary>
        internal override bool Execute(EngineNavigation a_Navigation)
        {
            if (!ParentFunction.TestMode)
            {
                FunctionCommand command = ParentFunction;

                for (int i = 0; i < command.ChildCommands.Count; i++)
                {
                    // Created on demand; existing entries are kept, so repeated runs append after
                    // them.
                    if (command.SetValues == null) command.SetValues = new List<object>();

                    // If we don't have enough arguments then add null which is what a user would expect.
                    if (command.ReturnList.Count > i)
                        if (command.ReturnList[i] is IValueable)
                        {
                            // We do have an argument.  If we do have one then we should call GetValue on it
                            // because if we don't convert it then you can end up with errors like memory ref
                            // to a local loop variable which can crash pcai.
                            command.SetValues.Add(((IValueable)command.ReturnList[i]).ObjectValue);
                        }
                        else
                        {
                            command.SetValues.Add(command.ReturnList[i]);
                        }
                    else // If we don't have enough arguments then add null which is what a user would expect.
                        command.SetValues.Add(null);
                }
            }
            return true;
        }
    }
}
