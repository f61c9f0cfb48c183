using System;
using System.Xml;





namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// This class allows us to set a variable value in the calling command -
    /// without having a script command in the middle.
    /// 
    /// We can not create this command according to a xml node (must instance it
    /// from code) - so this class is an utility class only for hackers - use 
    /// it only if you know what you are doing.
    /// </summary>
    public class SetVariableCommand : BaseCommand
    {
        #region member variables

        /// <summary>
        /// name of the variable to set - the property in which the original
        /// string is saved.
        /// </summary>
        string m_strVariableName;
        EngineNavigation m_Navigation;

        /// <summary>
        /// the string value (the string before converstion) -
        /// </summary>
        string m_strOriginalValueAsString = null;
        #endregion member variables

        #region constructors

        /// <summary>
        /// default ctor 
        /// </summary>
        public SetVariableCommand()
            : base()
        {
        }//end ctor

        /// <summary>
        /// This is the only way to give the command a name and a value, since nothing is read from
        /// XML attributes. The value is kept as the unconverted string.
        /// </summary>
        public SetVariableCommand(EngineNavigation a_Navigation, string a_strVariableName, string a_strOriginalStringValue)
            : base()
        {
            m_Navigation = a_Navigation;
            m_strVariableName = a_strVariableName;
            m_strOriginalValueAsString = a_strOriginalStringValue;
        }
        #endregion constructors

        public override string ToString()
        {
            return "SetVariable";
        }

        #region external methods

        /// <summary>
        /// do not use - not for the eyes of simple mortals.
        /// </summary>
        /// <param name="a_ReportEngine"></param>
        /// <param name="a_FutureParentCommand"></param>
        /// <returns></returns>
        internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
        {
            // Always accepts, because this command has no XML attributes to check.
            return true;
        } //end ValidateAttributes

        #endregion external methods

        #region internal methods


        /// <summary>
        /// do not use - not for the eyes of simple mortals.
        /// </summary>
        /// <param name="a_ParentDocument"></param>
        /// <param name="a_FutureParentXmlNode"></param>
        /// <param name="a_NewXmlNode"></param>
        /// <returns></returns>
        protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
        {
            //No need to implement (and nobody should be calling it for that matter)
            return false;
        } //end CommandToXmlNodeSaveParametersHelper

        /// <summary>
        /// do not use - not for the eyes of simple mortals.
        /// </summary>
        /// <param name="a_ReportEngine"></param>
        /// <param name="a_FutureParentCommand"></param>
        /// <param name="a_XmlAttribute"></param>
        /// <returns></returns>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
            // Every attribute is reported as handled without being read.
            return true;
        }//end ProcessXmlAttribute
            
        #endregion internal methods

        #region properties

        /// <summary>
        /// Returns a new empty list on each read. No sub-commands are allowed, and callers cannot
        /// alter a shared instance.
        /// </summary>
        internal override ThreadSafeList<Type> AllowedSubCommandTypes
        {
            get
            {
                return new ThreadSafeList<Type>();
            }
        }

        /// <summary>
        /// Renaming after construction sends later Value reads and writes to the other variable.
        /// </summary>
        public string VariableName
        {
            get
            {
                return m_strVariableName;
            }
            set
            {
                m_strVariableName = value;
            }
        }

        public string OriginalValueAsString
        {
            get
            {
                return m_strOriginalValueAsString;
            }
            set
            {
                m_strOriginalValueAsString = value;
            }
        }
        /// <summary>
        /// convenient way to access the property we are talking about.
        /// </summary>
        public object Value
        {
            // Both accessors go to the navigation on every call. Nothing is cached here, and
            // OriginalValueAsString is neither read nor updated by them.
            get
            {
                return m_Navigation.ResolveVariable(m_strVariableName);
            }
            set
            {
                m_Navigation.SetVariable(m_strVariableName, value);
            }
        }

        #endregion properties



    }//end SetVariableCommand class
}//end namespace ReportLibrary.Engines.Reporting.Commands
