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
				return m_CallingCommand;
			}
			set
			{
				m_CallingCommand = value;
			}
		}

		/// <summary>
		/// Returns the label names of the calc command concatenated together in a single string with a single space between each label.
		/// Buffered for excess re-computation for sake of GUI handlers (such as dramatically slowing down navigation to read and update UI elements)
		/// </summary>
		public string GetLabelsAsSingleString()
		{
			return string.Join(" ", GetLabels());
		}

		/// <summary>
		/// Generally any "recent" labels should be at the top.
		/// </summary>
		public string[] GetLabels()
		{
			return LabelsAsTyped.ToArray();
		}

		public bool HasLabel(string a_strLabel)
		{
			return a_strLabel != null && Labels.ContainsKey(a_strLabel.Trim().ToUpperInvariant());
		}

		/// <summary>
		/// Returns true if the label data was valid and added/returns
		/// </summary>
		/// <param name="a_strLabelData"></param>
		/// <returns></returns>
		public bool AddLabelData(string a_strLabelData)
		{
			string strLabel = (a_strLabelData ?? "").Trim();
			if (strLabel.Length == 0 || HasLabel(strLabel))
				return false;
			LabelsAsTyped.Insert(0, strLabel);
			Labels[strLabel.ToUpperInvariant()] = strLabel;
			return true;
		}

		/// <summary>
		/// Returns true if the label data was valid and removed/NOT returns
		/// </summary>
		/// <param name="a_strLabelData"></param>
		/// <returns></returns>
		public bool RemoveLabelData(string a_strLabelData)
		{
			string strLabel = (a_strLabelData ?? "").Trim();
			if (!HasLabel(strLabel))
				return false;
			Labels.Remove(strLabel.ToUpperInvariant());
			LabelsAsTyped.RemoveAll(l => string.Equals(l, strLabel, System.StringComparison.OrdinalIgnoreCase));
			return true;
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
				return m_lsLabelsAsTyped ?? (m_lsLabelsAsTyped = new List<string>());
			}
			set
			{
				m_lsLabelsAsTyped = value;
			}
		}

		protected Dictionary<string, object> Labels
		{
			get
			{
				return m_dcLabels ?? (m_dcLabels = new Dictionary<string, object>());
			}
			set
			{
				m_dcLabels = value;
			}
		}

		private string LabelsAsSingleStringBuffer
		{
			get
			{
				return GetLabelsAsSingleString();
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

		private string m_strContent;

		/// <summary>
		/// Free-form source of the calc: one assignment per line ("Total = Price + Tax").
		/// Setting it causes the labels to be parsed again: the names the right-hand sides read
		/// (function names excepted), so the calc runs when one of those fields changes.
		/// </summary>
		public string Content
		{
			get
			{
				return m_strContent;
			}
			set
			{
				m_strContent = value;
				Labels.Clear();
				LabelsAsTyped.Clear();
				foreach (string[] astrAssignment in GetAssignments())
				{
					System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(
						astrAssignment[1], @"(?<![\w.""])([A-Za-z_][A-Za-z0-9_]*)(?![\w""]*\s*\()");
					foreach (System.Text.RegularExpressions.Match m in mc)
						AddLabelData(m.Groups[1].Value);
				}
			}
		}

		/// <summary>The calc's assignments as (target field, expression) pairs.</summary>
		private List<string[]> GetAssignments()
		{
			List<string[]> lsAssignments = new List<string[]>();
			foreach (string strLine in (m_strContent ?? "").Split(new[] { '\n', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				int iEquals = strLine.IndexOf('=');
				if (iEquals > 0 && strLine.Substring(0, iEquals).Trim().Length > 0)
					lsAssignments.Add(new[] { strLine.Substring(0, iEquals).Trim(), strLine.Substring(iEquals + 1).Trim() });
			}
			return lsAssignments;
		}

		/// <summary>
		/// Works out each assignment with the navigation's engine and sets the target field with
		/// change notices (so shares follow). An assignment that cannot be worked out (text where
		/// a number is needed, a division by zero) leaves its target as it is. False when the calc
		/// has no engine to work in.
		/// </summary>
		internal override bool Execute(EngineNavigation a_Navigation)
		{
			ReportEngine engine = ParentReportEngine ?? ((a_Navigation != null) ? a_Navigation.Engine : null);
			if (engine == null)
				return false;
			EngineNavigation nav = (a_Navigation != null && a_Navigation.Engine != null) ? a_Navigation : new EngineNavigation(engine);
			bool bChanged = false;
			foreach (string[] astrAssignment in GetAssignments())
			{
				BaseFieldCommand field = FindField(engine, astrAssignment[0]);
				if (field == null)
					continue;
				object value;
				try
				{
					ScriptParts.ScriptPart sp = ScriptParts.ScriptPart.Parse(astrAssignment[1], null);
					if (sp == null)
						continue;
					value = sp.CalculateValue(nav);
				}
				catch (System.Exception ex) when (ex is FunctionInvalidException || ex is System.ArithmeticException
					|| ex is System.FormatException || ex is System.InvalidCastException)
				{
					continue;
				}
				bChanged |= field.SetFieldDataValueFromString(nav, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), true);
			}
			nav.LastCalcCausedRecalculation = bChanged;
			return true;
		}

		/// <summary>The field of that name: on the calc's own form first, else anywhere in the report.</summary>
		private BaseFieldCommand FindField(ReportEngine a_Engine, string a_strName)
		{
			BaseCommand bc;
			if (FormCommand != null && FormCommand.FieldRelaxedNameList.TryGetValue(a_strName, out bc) && bc is BaseFieldCommand)
				return (BaseFieldCommand)bc;
			List<BaseFieldCommand> lsFields = a_Engine.GetFields(new string[] { a_strName }, true);
			return (lsFields.Count > 0) ? lsFields[0] : null;
		}

		/// <summary>A calc written as element text takes that text as its content.</summary>
		protected override bool PostTrackCommand(XmlNode a_Node)
		{
			if (string.IsNullOrEmpty(m_strContent) && a_Node != null)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (XmlNode xn in a_Node.ChildNodes)
					if (xn.NodeType == XmlNodeType.Text || xn.NodeType == XmlNodeType.CDATA)
						sb.Append(xn.Value).Append('\n');
				if (sb.Length > 0)
					Content = sb.ToString();
			}
			return base.PostTrackCommand(a_Node);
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
			// The calc belongs to the command it is written in, as a hidden sub command (it is
			// neither drawn nor navigated to).
			if (a_FutureParentCommand == null)
				return false;
			CallingCommand = a_FutureParentCommand;
			return a_FutureParentCommand.AddHiddenSubCommand(this);
		}

		protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
		{
			return false;
		}

		/// <summary>The calc's source may also be given as its "content" attribute.</summary>
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			if (a_XmlAttribute.Name.ToLowerInvariant() != "content")
				return false;
			Content = a_XmlAttribute.Value;
			return true;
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
