using System;
using System.Xml;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Reporting.Commands {
	/// <summary>
	///    RefreshTrackSumCommand for a report.
	/// </summary>
	public class RefreshTrackSumCommand : BaseCommand {
		/// <summary>Default Constructor.</summary>
		public RefreshTrackSumCommand()
		{
		}

		/// <summary>
		///    Give this command a chance to process the XmlAttribute specified.
		/// </summary>
		/// <param name="a_ReportEngine">ReportEngine parsing the script passed in.</param>
		/// <param name="a_FutureParentCommand">The Command this is going to go into</param>
		/// <param name="a_XmlAttribute">XmlAttribute to process</param>
		/// <returns>true if this XmlAttribute was processed; false if not.</returns>
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			// Drop down to the base XmlAttribute handler
			return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
		}

		private string trackSumID;
		private ThreadSafeList<Type> m_AllowedSubCommandTypes;

		/// <summary>
		///    The tracksum id for this RefreshTrackSumCommand.
		/// </summary>
		public string TrackSumID
		{
			// This command reads no attribute of its own, because ProcessXmlAttribute passes every
			// attribute to the base handler.
			get{ /* no asserts; no security-sensitive code */ return trackSumID; }
			set{ /* no asserts; no security-sensitive code */ trackSumID=value; }
		}

		/// <summary>Get back whether we can have a specific command added as a subcommand.</summary>
		/// <value>Null for any command, otherwise a Type for the specific command that we allow/require.</value>
		internal override ThreadSafeList<Type> AllowedSubCommandTypes {
			get {
				// The list is built on first read and cached. Only SectionCommand is allowed as a
				// subcommand.
				if(m_AllowedSubCommandTypes == null)
					m_AllowedSubCommandTypes = new ThreadSafeList<Type>(new Type[1]{typeof(SectionCommand)});

				// The cached list itself is returned, not a copy, so any change to it is seen by
				// every later read on this command.
				return m_AllowedSubCommandTypes;
			}
		}

		/// <summary>Perform whatever operation this ReportCommand needs to do and return a bool</summary>
		/// <param name="a_Navigation">EngineNavigation class to use for expansion of fields, if necessary..</param>
		/// <returns>bool of whether we should go to the next command or not.</returns>
		/// <exception cref="ShareNotFoundException">If a share could not be found.</exception>
		internal override bool Execute(EngineNavigation a_Navigation)
		{
			// Do pretty much nothing...
			return true;
		}
	}
}
