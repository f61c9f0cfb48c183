using System.Collections.Generic;
using System.Collections; // needed for the broadly typed stack class
using System.Xml;

using eldefen.Common.Library;


namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// The code performed within <calc></calc> tags needs to be executable at runtime.
	/// However we want to perform certain actions immediate to load time (which is more
	/// immediate to when the syntax is reviewed in the tool ...we also don't want to
	/// cause unnecessary signals to execution logic upon load.  We'll capture the code
	/// as a string and parse/execute it from memory at what would normally be the
	/// execution time.
	/// </summary>
	public class CalcCommand : BaseCommand
	{
		#region Static members
		/// <summary>
		/// Shared by every CalcCommand instance, so a change here affects all calc commands.
		/// </summary>
		private static System.Collections.ArrayList sm_alCalcAllowedSubCommands;
		#endregion

		#region Private members
		/// <summary>
		/// The command that owns this calc. It may differ from the XML parent when the calc is
		/// auto-added elsewhere.
		/// </summary>
		private BaseCommand m_CallingCommand;  // the command to which this <calc> is subordinate
		/// <summary>
		/// Keeps each label exactly as typed, with any tagged prefix, so the Content round-trip
		/// keeps the original text.
		/// </summary>
		private List<string> m_lsLabelsAsTyped; // list of labels as typed with tagged prefix (if any) intact (same as original eldeFen) (2011/09/01)
		/// <summary>
		/// Maps each label name to its data. It holds parsed names, while m_lsLabelsAsTyped holds
		/// the raw forms.
		/// </summary>
		private Dictionary<string, object> m_dcLabels; // list of label names and their data
		/// <summary>
		/// NotYetDetermined is 0, so a new instance starts undetermined until parsing sets Field or
		/// Label.
		/// </summary>
		public enum CalcCommandTypes
		{
			NotYetDetermined = 0,
			Field = 1,
			Label = 2
		}
		private CalcCommandTypes m_CalcCommandType;
		/// <summary>
		/// Cache for GetLabelsAsSingleString, so UI handlers do not rebuild the joined string on
		/// every navigation step.
		/// </summary>
		private string m_strLabelsAsSingleStringBuffer;

		/// <summary>
		/// task 4616: counter will grow whenever an engine variable changes while
		/// the calcCommand is executing. 
		/// </summary>
		private long m_lBeforeCalcExecuteEngineVariableChangedCounter = 0;
		#endregion

		#region Public calls/properties
		public static System.Collections.ArrayList CalcAllowedSubCommands
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public BaseCommand CallingCommand
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns the label names of the calc command concatenated together in a single string with a single space between each label.
		/// Buffered for excess re-computation for sake of GUI handlers (such as dramatically slowing down navigation to read and update UI elements)
		/// </summary>
		public string GetLabelsAsSingleString()
		{
			return null;
		}

		/// <summary>
		/// Generally any "recent" labels should be at the top.
		/// </summary>
		public string[] GetLabels()
		{
			return null;
		}

		public bool HasLabel(string a_strLabel)
		{
			return false;
		}

		/// <summary>
		/// Returns true if the label data was valid and added/returns
		/// </summary>
		/// <param name="a_strLabelData"></param>
		/// <returns></returns>
		public bool AddLabelData(string a_strLabelData)
		{
			return false;
		}

		/// <summary>
		/// Returns true if the label data was valid and removed/NOT returns
		/// </summary>
		/// <param name="a_strLabelData"></param>
		/// <returns></returns>
		public bool RemoveLabelData(string a_strLabelData)
		{
			return false;
		}

		/// <summary>
		/// Use this property instead of ParsedLabels or value of label indexer values so the indexer stays protected.
		/// Also used to maintain the same attribute from the old eldefen.
		/// Value is retrieved and set from/to the "Content" free-form string property (will cause re-parse).
		/// </summary>
		protected List<string> LabelsAsTyped
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		protected Dictionary<string, object> Labels
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		private string LabelsAsSingleStringBuffer
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// task 4616: counter will grow whenever an engine variable changes while
		/// the calcCommand is executing. 
		/// </summary>
		public long BeforeCalcExecuteEngineVariableChangedCounter
		{
			get
			{
				return 0L;
			}
			set
			{
			}
		}

		/// <summary>
		/// Free-form source of the calc. Setting it causes the labels to be parsed again.
		/// </summary>
		public string Content
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public CalcCommandTypes CalcCommandType
		{
			get
			{
				return CalcCommandTypes.NotYetDetermined;
			}
			set
			{
			}
		}
		#endregion

		#region CalcCommand member methods

		public CalcCommand()
			: base()
		{
		}

		/// <summary>
		/// The n0 format prints the line number with digit grouping, for example "1,234".
		/// </summary>
		public override string ToString()
		{
			return string.Format("CalcCommand - LabelsAsSingleStringBuffer:'{0}' - ln#:{1:n0}",
				this.LabelsAsSingleStringBuffer.CnUnknownIfBlank(false), this.LineNumber);
		}

		public void ResetCalc()
		{
		}

		/// <summary>
		/// Intercepts a child command's ability to add itself as a sub command.
		/// 
		/// This is yet another rule that will apply to calc commands, a virtual function within BaseCommand
		/// was added for this purpose.
		/// 
		/// If the Calculation command is actually being added to a child command, just return true
		/// An exception to the child rule will be to allow calc to be added to cleanAndSecure.
		/// 
		/// When set to true here, the "a_FutureParentCommand" would have the calc command added as a subcommand by the caller so there's no
		/// reason to try to add it further.
		/// </summary>
		/// <param name="a_ReportEngine"></param>
		/// <param name="a_FutureParentCommand"></param>
		/// <returns></returns>
		protected override bool PerformAlternateAutoAddToParent(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
		{
			return false;
		}

		protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
		{
			return false;
		}

		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			return false;
		}

		/// <summary>
		/// Navigation entry point that decides which command runs after this calc.
		/// </summary>
		public override BaseCommand GetNextCommand(EngineNavigation a_Navigation)
		{
			return null;
		}

		#endregion

		protected override bool AutoAddToParentCommand
		{
			get
			{
				return false;
			}
		}
	}
}
