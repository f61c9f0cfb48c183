/*
 * Runs a calc chosen by label on the owning form command and passes that calc's result back as its
 * own. Setting CalcLabel marks the command dirty. The command takes no sub commands, its XML save
 * helper adds no parameters, and its attribute handling only rejects a null attribute.
 */
using System;
using System.Diagnostics;
using System.Xml;


namespace ReportLibrary.Engines.Reporting.Commands
{
    public class CallCalcCommand : BaseCommand
    {
        /// <summary>
        /// Starts empty, so a command whose label was never set asks GetCalc for String.Empty.
        /// </summary>
        private string m_strCalcLabel = String.Empty;
        /// <summary>
        /// One static list is shared by every instance and returned as AllowedSubCommandTypes;
        /// nothing here fills it, so no sub command type is allowed, and any change to it would
        /// affect all CallCalc commands at once.
        /// </summary>
        private static ThreadSafeList<Type> m_EmptyTypeArray = new ThreadSafeList<Type>();

        public CallCalcCommand()
        {
            Trace.WriteLine("CallCalcCommand", this.ClassName);

            // Zero sub objects allowed
        }

        /// <summary>
        /// Runs the calc of the form whose label is CalcLabel; false when the form has none.
        /// </summary>
        internal override Boolean Execute(EngineNavigation a_Navigation)
        {
            Trace.WriteLine(String.Format("Execute: {0}", this.ToString()), this.ClassName);

            Boolean bReturnCode = false;
            // When FormCommand is null or no calc has this label, calc stays null and Execute
            // returns false without running anything; otherwise the calc's own return value is
            // passed through unchanged.
            CalcCommand calc = (FormCommand != null) ? FormCommand.GetCalc(m_strCalcLabel) : null;
            if (calc != null)
                bReturnCode = calc.Execute(a_Navigation);

            return bReturnCode;
        }

        public String CalcLabel
        {
        	get { return m_strCalcLabel; }
        	set
        	{
        		m_strCalcLabel = value;
            	SetDirty(m_strCalcLabel);
        	}
        }

        public override String ToString()
        {
            Trace.WriteLine("ToString", this.ClassName);

            return String.Format("CallCalc CalcLabel:{0}", m_strCalcLabel);
        }

        protected override Boolean CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument,
        XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
        {
            Trace.WriteLine(String.Format("CommandToXmlNodeSaveParametersHelper:{0}", this.ToString()), this.ClassName);

            // Returns false without touching a_NewXmlNode, so CalcLabel is not written by this
            // helper.
            return false;
        }
        
        internal override Boolean ProcessXmlAttribute(ReportEngine a_ReportEngine,
                                                      BaseCommand  a_FutureParentCommand,
                                                      XmlAttribute a_XmlAttribute)
        {
            Trace.WriteLine(String.Format("ProcessXmlAttribute:{0} {1}", ReferenceEquals(a_XmlAttribute, null) ? String.Empty : a_XmlAttribute.Name, this.ToString()), this.ClassName);

            // Any non-null attribute returns true whatever its name or value; CalcLabel is not set
            // from it here.
            if(ReferenceEquals(a_XmlAttribute, null) == true)
            {
                throw new ArgumentException(this.GetType().ToString() 
                                            + " parameter can't be null");
            }

            return true;
        }

        internal override ThreadSafeList<System.Type> AllowedSubCommandTypes
        {
            get
            {
                Trace.WriteLine(this.ToString(), this.ClassName);

                return m_EmptyTypeArray;
            }
        }
    }
}
