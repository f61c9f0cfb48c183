/*
 * ProgrammingCommand is a bare subclass of BaseCommand. IfCommand keeps the latest condition
 * status as an untyped object that subclasses or callers may replace. In this class it accepts no
 * XML attributes and gives no next command.
 */
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
	//====================================================================================================
	public class ProgrammingCommand : BaseCommand
	{
		//----------------------------------------------------------------------------------------------------
		public ProgrammingCommand()
			: base()
		{}
	}

	//====================================================================================================
	public class IfCommand : ProgrammingCommand
	{
		/// <summary>
		/// Null until something assigns a status through the virtual LatestConditionStatus
		/// property.
		/// </summary>
		protected object m_LatestConditionStatus = null;
		//----------------------------------------------------------------------------------------------------
		public IfCommand() : base()
		{}
		//----------------------------------------------------------------------------------------------------
		public virtual object LatestConditionStatus
		{
			get { return m_LatestConditionStatus; }
			set { m_LatestConditionStatus = value; }
		}
		//----------------------------------------------------------------------------------------------------
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			// Every attribute is refused here without calling the base class, so an if element's
			// attributes are all reported as unprocessed.
			return false;
		}
		//----------------------------------------------------------------------------------------------------
		public BaseCommand IfNodeBaseGetNextNode(EngineNavigation a_Navigation)
		{
			return null;
		}
		//----------------------------------------------------------------------------------------------------
		public override BaseCommand GetNextCommand(EngineNavigation a_Navigation)
		{
			// Always returns null, so navigation finds no next command after an IfCommand unless a
			// subclass overrides this.
			return null;
		}
	}
}
