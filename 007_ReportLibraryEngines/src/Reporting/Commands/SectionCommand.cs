using System;
using System.Xml;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands {
	/// <summary>
	///    Section Command for a report.
	/// </summary>
	public class SectionCommand : BaseCommand {
		/// <summary>Default Constructor.</summary>
		public SectionCommand()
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
			// Names are matched after ToLower with the current culture, so "ID" and "Id" also
			// reach the id case.
			switch(a_XmlAttribute.Name.ToLower())
			{
				// An empty id is still written to SectionID before false is returned, so the
				// command keeps "" while reporting the attribute as unhandled.
				case "id":
					// Get the ID
					SectionID = a_XmlAttribute.Value;
					// Don't allow sectionID to be just a ""
					if(SectionID == "")
						return false;
					// return the fact that we handled it.
					return true;

				default:
					// Drop down to the base XmlAttribute handler
					return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
			}
		}

		private string sectionID;

		/// <summary>
		///    The id of this section.
		/// </summary>
		public string SectionID
		{
			get{ /* no asserts; no security-sensitive code */ return sectionID; }
			set{ /* no asserts; no security-sensitive code */ sectionID=value; }
		}
	}
}
