using System;
using System.Xml;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.ScriptParts;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands {
	/// <summary>
	///    AreaCalcCommand for a report.
	/// </summary>
	public class AreaCalcCommand : BaseCommand {
		/// <summary>Share name that holds this AreaCalc command.</summary>
		private string m_strShareName;
		/// <summary>Name of field in the AreaCalc command.</summary>
		private string m_strFieldName;

		/// <summary>Share name that holds this AreaCalc command.</summary>
		public string ShareName {
			// No check is made; a null or empty value is stored as given.
			get {
				// No Assert needed; contains no security-sensitive code
				return m_strShareName;
			}
			// Only this setter fills ShareName, because ProcessXmlAttribute takes no attributes
			// and a script cannot set it.
			set {
				// No Assert needed; contains no security-sensitive code.
				m_strShareName = value;
			}
		}

		/// <summary>Name of field in the AreaCalc command.</summary>
		public string FieldName {
			get {
				// No Assert needed; contains no security-sensitive code
				return m_strFieldName;
			}
			// Only this setter fills FieldName, for the same reason as ShareName, and a null value
			// is also stored as given.
			set {
				// No Assert needed; contains no security-sensitive code.
				m_strFieldName = value;
			}
		}

		/// <summary>Default Constructor.</summary>
		public AreaCalcCommand()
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
			// This command handles no attributes
			return false;
		}
		/// <summary>
		///   Create XML output for this command.
		/// </summary>
		/// <param name="a_ParentDocument">Parent Document to grab the helper methods from.</param>
		/// <param name="a_FutureParentXmlNode">This is the node that is going to hold this XmlNode's output</param>
		/// <returns>An XmlNode representing this Command.</returns>
		internal override XmlNode CommandToXmlNode(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode)
		{
			// Nothing to do.
			return null;
		}

		/// <summary>Convert this Command to a string (meant only for debugging).</summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return null;
		}
	}
}
