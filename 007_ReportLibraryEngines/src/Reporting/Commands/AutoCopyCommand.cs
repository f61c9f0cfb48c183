using System.Collections.Generic;
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
	//*********************************************************************************
	/// <summary>
	/// This command is used to more easily mimic the modification to one field to
	/// modify another field in the same form
	/// 
	/// The AutoCopyCommand works by taking all Fields and setting up monitoring to
	/// check for when its value is changed.  Once changed, the field command runs the OnChanged
	/// event to copy its own data to all other fields on its form.
	/// 
	/// OnlyCopyFromFields will SPECIFY to ONLY take changes from these specfied fields,
	/// and copy to ALL remaining fields in the form.
	/// 
	/// OnlyCopyToFields will SPECIFY to ONLY copy changes to these specified fields, and
	/// take changes from ALL remaining fields in the form
	/// 
	/// If both OnlyCopyFromFields and OnlyCopyToFields are used, just the copy from fields
	/// will be used and the copy to fields will be ignored.
	/// 
	/// In any case it is ALWAYS required to specify where to put this command to avoid conflicts
	/// between the report design and the Command, for example placement ot near the end is 
	/// suggested.
	/// </summary>
	//*********************************************************************************
	public class AutoCopyCommand
		:
		BaseCommand
	{
		/// <summary>
		/// Fields holds every field on the form, keyed by name; the two Only lists narrow it, and
		/// the Final lists are the resolved copy sources and targets.
		/// </summary>
		private Dictionary<string, BaseFieldCommand> m_dcFields = null;
		private Dictionary<string, BaseFieldCommand> m_dcOnlyCopyFromFields = null;
		private Dictionary<string, BaseFieldCommand> m_dcOnlyCopyToFields = null;
		/// <summary>
		/// When both Only lists are given, the final source list comes from OnlyCopyFromFields and
		/// OnlyCopyToFields is ignored.
		/// </summary>
		private Dictionary<string, BaseFieldCommand> m_dcFinalCopyFromList = null;
		private Dictionary<string, BaseFieldCommand> m_dcFinalCopyToList = null;

		/// <summary>
		/// Set while a copy is running so that values written into target fields do not start
		/// another copy and recurse.
		/// </summary>
		private bool m_bInAutoCopy = false;

		private Dictionary<string, BaseFieldCommand> Fields
		{
			get { return m_dcFields; }
			set { m_dcFields = value; }
		}

		private Dictionary<string, BaseFieldCommand> OnlyCopyFromFields
		{
			get { return m_dcOnlyCopyFromFields; }
			set { m_dcOnlyCopyFromFields = value; }
		}

		private Dictionary<string, BaseFieldCommand> OnlyCopyToFields
		{
			get { return m_dcOnlyCopyToFields; }
			set { m_dcOnlyCopyToFields = value; }
		}

		private Dictionary<string, BaseFieldCommand> FinalCopyFromList
		{
			get { return m_dcFinalCopyFromList; }
			set { m_dcFinalCopyFromList = value; }
		}

		private Dictionary<string, BaseFieldCommand> FinalCopyToList
		{
			get { return m_dcFinalCopyToList; }
			set { m_dcFinalCopyToList = value; }
		}

		public bool InAutoCopy
		{
			get { return m_bInAutoCopy; }
			private set { m_bInAutoCopy = value; }
		}

		/// <summary>
		/// Returns null as shown rather than an empty string, so callers must allow for a missing
		/// key list.
		/// </summary>
		public string GetKeyListAsString(Dictionary<string, BaseFieldCommand> a_List)
		{
			return null;
		}

		/// <summary>
		/// Returns null as shown, so a caller cannot rely on getting an empty dictionary for an
		/// empty field string.
		/// </summary>
		public Dictionary<string, BaseFieldCommand> CreateList(string a_strFields)
		{
			return null;
		}

		public AutoCopyCommand()
		{
		}

		public override string ToString()
		{
			return null;
		}

		protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
		{
			return false;
		}

		//*********************************************************************************
		/// <summary>
		/// Gets called after reading is complete of the xml file, it allows the command to do
		/// final validation and preprocessing before being allowed to run.  It also lets this
		/// command make any extra modifications it needs to 
		/// </summary>
		//*********************************************************************************
		internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
		{
			// False is returned, so validation as shown never reports this command as ready to
			// run.
			return false;
		}

		public void SetupAutoCopy()
		{
		}
		
		/// <summary>
		/// Setup is tied to a single form, since copying only happens between fields on the same
		/// form.
		/// </summary>
		public void SetupAutoCopy(FormCommand a_FormCommand)
		{
		}

		/// <summary>
		/// Runs after a form loads; ar_bRanOk is passed by reference so this handler can report
		/// failure back to the engine.
		/// </summary>
		public void ReportEngine_OnPostFormLoad(ref bool ar_bRanOk, FormCommand a_FormCommand)
		{
		}

		public void PerformCopy(BaseFieldCommand a_FromField)
		{
		}

		/// <summary>
		/// Called when a source field is left after being changed, and the change tracker list lets
		/// the copied writes be recorded.
		/// </summary>
		public void CopyFromField_OnLeaveAndChanged(BaseFieldCommand a_FieldNode, List<BaseCommand> a_ChangeTrackerCommandList)
		{
		}

		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
            return false;
		}

		protected override void UnloadCommandHelper()
		{
		}
	}
}
