using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

using ReportLibrary.Utilities;
using ReportLibrary.Engines.Reporting.DataValues;
using eldefen.Common.Library;

using QuickNote = ReportLibrary.Engines.Reporting.DataValues.QuickNoteData;
using Utility = ReportLibrary.Utilities.Utility;

using ReportLibrary.Engines.LegacyTools.DataConversion;

namespace ReportLibrary.Engines.Reporting.Commands
{
	public partial class FormCommand : BaseCommand
	{
		// Data File Constants
		private const short		DTF_BIG_ITEM_SIZE	= 250;
		/// <summary>
		/// The flag bytes 252 to 255 are each different and all sit above DTF_BIG_ITEM_SIZE. Keep
		/// them that way if any of these values changes.
		/// </summary>
		private const byte		DTF_END_FLAG 		= 255;
		private const byte		DTF_BIG_ITEM_FLAG	= 254;
		private const byte		DTF_X_FLAG			= 253;
		private const byte		DTF_HUGE_ITEM_FLAG	= 252;

		/// <summary>
		/// These version numbers are not consecutive: 515 is skipped between version 3 and version
		/// 4. Keep each value as written instead of working one out from another.
		/// </summary>
		private const int LEGACY_VERSION			= 256;
		private const int AURORA_VERSION_1			= 512;
		private const int AURORA_VERSION_2			= 513;
		private const int AURORA_VERSION_3			= 514;
		private const int AURORA_VERSION_4			= 516;

		private const int OLD_AURORA_DATA			= 1;
		private const int NEW_AURORA_DATA			= 2;

		/// <summary>
		/// The two header lengths differ by 6 bytes (103 - 97). Change them only together with the
		/// header layout they describe.
		/// </summary>
		private const int LEGACY_HEADER_LENGTH		= 97;
		private const int AURORA_HEADER_LENGTH		= 103;

		/// <summary>
		/// The two tags differ only in the digit above the low 24 bits (0x1... vs 0x2...), so one
		/// tag can't match the other.
		/// </summary>
		private const int TAG_BINARYDATA			= 0x1DAA1A0;
		private const int TAG_ENCRYPTEDDATA			= 0x2DAA1A0;

		/// <summary>
		/// This is declared as uint because 0xf1f2f3f4 is larger than int.MaxValue and would not
		/// fit in an int constant.
		/// </summary>
		private const uint QUICK_NOTE_SECTION		= 0xf1f2f3f4;

		private AlaformSecretPacketState m_AlaformSecretPacketState;

		private string m_strFormName;
		private string m_strFormNameScript;
		private string m_strFormTitleScript;
		private Utility.MeasurementUnits m_DefaultMeasurementUnits;
		private FieldCollection m_Fields;
		private Dictionary<string, BaseFieldCommand> m_dcLegacyFields;
		/// <summary>
		/// SortedList is not thread-safe when several threads write to it, and
		/// m_LegacySupportCommandsSyncRoot sits next to it for that reason.
		/// </summary>
		private SortedList m_slLegacySupportCommandsByLegacyCommandNumber;
		/// <summary>
		/// This is readonly so the object used for locking can never be replaced while another
		/// thread holds it.
		/// </summary>
		private readonly object m_LegacySupportCommandsSyncRoot;
		private PageCollection m_Pages;
		private bool m_bReadOnly;
		private ThreadSafeDictionary<string, CalcCommand> m_dcCalcCommandsByLabel;
		private ThreadSafeDictionary<Guid, PopupCommand> m_dcPopupsByID;
		private ThreadSafeDictionary<string, PopupCommand> m_dcPopupsByName;
		private Dictionary<string, SectionCommand> m_Sections;
		private bool m_bSharedDataIn;
		private bool m_bSharedDataOut;
		private bool m_bCalcInCalc;
		private bool m_bCalcsEnabled;
		private FormInformation m_FormInfo;
		private FormDefCommand m_FormDef;
		private string m_strBuildNumber;
		private List<QuickNote> _QuickNotes;
		private Dictionary<string, FieldGroup> m_dcFieldGroupsByName;
		private Dictionary<string, GroupCommand> m_Groups;
		/// <summary>
		/// This is static, so a single lazily built list is shared by every FormCommand instance
		/// and is not rebuilt for each form.
		/// </summary>
		private static eldefen.Common.Library.Lazy<ThreadSafeList<Type>> allowedSubCommandTypes;

		public FormCommand()
			: base()
		{
		}

		/// <summary>
		/// Once data are loaded into a report in auto data-download mode, using the
		/// LoadLegacyDataFile function, normally existing data are overwritten by data
		/// loading into any fields.   However, the SharedDataInIfEmpty flag can be set
		/// to prevent overwriting a field on the current form if existing data exist
		/// for that field.   However, if the STD_SHRDIN flag with data already exists
		/// on this new report but none exists for a specific field then that field will
		/// load its internal shared data.   Therefore, for field values on this current
		/// form to be loaded from this current form, this new current form type field 
		/// must have no data in its STD_SHRDIN field.
		/// </summary>
		public bool SharedDataInIfEmpty { get; set; }
        		
		/// <summary>
		/// Gets the collection of groups found on this form.
		/// </summary>
		public Dictionary<string, GroupCommand> Groups { get { return m_Groups ?? (m_Groups = new Dictionary<string, GroupCommand>()); } set { m_Groups = value; } }
		
		#region Public Properties

		public bool Serialize { get; set; }

		public string BuildNumber { get { return m_strBuildNumber; } private set { m_strBuildNumber = value; } }

		internal int InCalcCount { get; set; }

		internal bool HasTrackSumCommands { get; set; }

		public BaseFieldCommand FocusField { get; set; }
		
		public bool ShowInTOC { get; set; }

		public override bool ReadOnly { get { return base.ReadOnly; } set { base.ReadOnly = value; } }

		internal override ThreadSafeList<Type> AllowedSubCommandTypes { get { return default(ThreadSafeList<Type>); } }
		
		public Utility.MeasurementUnits DefaultMeasurementUnits { get { return m_DefaultMeasurementUnits; } set { m_DefaultMeasurementUnits = value; } }

		public string Title  { get; set; }
		
		public string FormName { get { return m_strFormName; } set { m_strFormName = value; } }

		public string Version { get; set; }

		public string FormVersion { get; set; }

		public string Filename { get; set; }
		
		public bool ColorPrintable { get; set; }

		public bool SharedDataIn { get; set; }
		
		private ThreadSafeDictionary<string, CalcCommand> CalcCommandsByLabel { get { return m_dcCalcCommandsByLabel ?? (m_dcCalcCommandsByLabel = new ThreadSafeDictionary<string, CalcCommand>()); } set { m_dcCalcCommandsByLabel = value; } }
		
		public bool CalcInCalc { get; set; }
		
		public bool LegacyForm { get; set; }
		
		public bool SuspendCalcInCalc { get; set; }
		
		public bool CalcsEnabled { get; set; }
		
		public bool RenderAsListed { get; set; }
		
		public bool SharedDataOut { get; set; }
		
		public ThreadSafeDictionary<Guid, PopupCommand> PopupsByID { get { return m_dcPopupsByID ?? (m_dcPopupsByID = new ThreadSafeDictionary<Guid, PopupCommand>()); } set { m_dcPopupsByID = value; } }
		
		public ThreadSafeDictionary<string, PopupCommand> PopupsByName { get { return m_dcPopupsByName ?? (m_dcPopupsByName = new ThreadSafeDictionary<string, PopupCommand>()); } set { m_dcPopupsByName = value; } }
		
		private static PageCollection CreatePageCollection()
		{
			return default(PageCollection);
		}

		/// <summary>
		///	Gets the pages on this form.
		/// </summary>
		public PageCollection Pages { get { return m_Pages ?? (m_Pages = new PageCollection()); } private set { m_Pages = value; } }

		public int PageCount { get { return Pages.Count; } }

		public SortedList LegacySupportCommandsByLegacyCommandNumber { get; set; }
		
		public List<QuickNote> QuickNotes { get { return _QuickNotes ?? (_QuickNotes = new List<QuickNote>()); } set { _QuickNotes = value; } }

		public int QuickNoteCount { get { return QuickNotes.Count; } }
		
		public FormInformation FormInfo { get; set; }

		public FormDefCommand FormDef { get { return m_FormDef ?? (m_FormDef = FindCommands<FormDefCommand>().Find(fd => true)); } }

		public int HighestLegacyFieldNumber { get; set; }

		/// <summary>
		/// Gets the count of fields on this form.
		/// </summary>
		public int FieldCount { get { return Fields.Count; } }
		
		private static FieldCollection CreateFieldCollection()
		{
			return default(FieldCollection);
		}

		/// <summary>
		/// Gets the collection of fields on this form.
		/// </summary>
		public FieldCollection Fields { get { return m_Fields ?? (m_Fields = new FieldCollection()); } private set { m_Fields = value; } }

		/// <summary>
		/// Gets the collection of field groups found on this form.
		/// </summary>
		public Dictionary<string, FieldGroup> FieldGroupsByName { get { return m_dcFieldGroupsByName ?? (m_dcFieldGroupsByName = new Dictionary<string, FieldGroup>()); } set { m_dcFieldGroupsByName = value; } }

		internal Dictionary<string, BaseFieldCommand> LegacyFields { get { return m_dcLegacyFields ?? (m_dcLegacyFields = new Dictionary<string, BaseFieldCommand>()); } private set { m_dcLegacyFields = value; } }

		protected Dictionary<string, SectionCommand> Sections { get { return m_Sections ?? (m_Sections = new Dictionary<string, SectionCommand>()); } set { m_Sections = value; } }
        
		public PrePageCommand PrePageNodeInstance { get; set; }
		
		public int FormIndex { get; internal set; }

		#endregion

		#region Public Methods
        
		
		/// <summary>
		/// Sets the group associate with the requested group name to display first 
		/// during field traversal.   Any fields not in the group will then be 
		/// traversed normally.
		/// </summary>
		/// <param name="a_strGroupName">Group name to be displayed. Case-sensitive.</param>
		public bool SetGroup(string a_strGroupName)
		{
			return default(bool);
		}
        
		
		/// <summary>
		/// Sets the group which can be seen first in XF mode based on the group name 
		/// and the name of a field in the group.
		/// </summary>
		/// <param name="a_strGroupName">Group name to be displayed. Case-sensitive.</param>
		/// <param name="a_strFieldName">Field within the group to display first.</param>
		public bool SetGroup(string a_strGroupName, string a_strFieldName)
		{
			return default(bool);
		}
        
		/// <summary>
		/// (Re)Creates a new group from the requested fields which will later be the 
		/// first group displayed. Group size minimum = 2.
		/// </summary>
		/// <param name="a_strFieldNames">Group fields</param>
		/// <param name="a_strGroupName">Group name</param>
		/// <param name="a_bClearAnyExistingGroup">
		/// Clear any previous group defs and be sure it exists
		/// </param>
		/// <returns>True if the group is set</returns>
		public bool SetGroupFields(string[] a_strFieldNames, string a_strGroupName, bool a_bClearAnyExistingGroup)
		{
			return default(bool);
		}

		/// <summary>
		/// (Re)Creates a new group from the requested fields which will later be 
		/// the first group displayed. Group size minimum = 2.
		/// </summary>
		/// <param name="a_strFieldNames">Group fields</param>
		/// <param name="a_strGroupName">Group name</param>
		/// <param name="a_bClearAnyExistingGroup">
		/// Clear any previous group defs and be sure it exists
		/// </param>
		/// <returns>True if the group is set</returns>
		public bool GroupFields(string[] a_strFieldNames, string a_strGroupName, bool a_bClearAnyExistingGroup)
		{
			return default(bool);
		}

		/// <summary>
		/// Gets the group with the given name.
		/// </summary>
		/// <param name="a_strGroupName">Group name</param>
		/// <returns>The FieldGroup or null if the group was not found.</returns>
		public FieldGroup GetFieldGroup(string a_strGroupName)
		{
			return default(FieldGroup);
		}

		/// <summary>
		/// Adds the requested group to this form.
		/// </summary>
		/// <param name="a_Group">Group to be added.</param>
		/// <returns>True if the group is added</returns>
		public bool AddFieldGroup(FieldGroup a_Group)
		{
			return default(bool);
		}
		
		/// <summary>
		/// Removes/Deletes the requested group from this form.
		/// </summary>
		/// <returns>
		/// True if the group is removed
		/// </returns>
		public bool RemoveFieldGroup(string a_strGroupName)
		{
			return default(bool);
		}
        
		/// <summary>
		/// Recalculates all calc commands on this form.
		/// </summary>
		public void Recalc()
		{
		}

		public void Recalc(
			FieldCollection l_Fields)
		{
		}

		public void Recalc(
			FieldCollection l_Fields,
			bool bIncludeDetailViewChildFields)
		{
		}

		public int GetDisplayFormNumber()
		{
			return default(int);
		}
		
		public override string ToString()
		{
			return string.Format("FormCommand {0} ({1} pages)", FormName, Pages.Count);
		}
		
		public SectionCommand[] GetSections()
		{
			return default(SectionCommand[]);
		}

		public SectionCommand GetSection(string a_strSectionName)
		{
			return default(SectionCommand);
		}

		public bool AddSection(SectionCommand a_Section)
		{
			return default(bool);
		}

		public bool RemoveSection(SectionCommand a_Section)
		{
			return default(bool);
		}

		public void ClearVersionHistory()
		{
		}

		public void SetLocked(bool a_bLocked)
		{
		}

		public void ClearSharedData()
		{
		}

		public void SetEditTypes()
		{
		}

		public PopupCommand GetPopup(Guid a_gPopupID)
		{
			return default(PopupCommand);
		}

		public PopupCommand GetPopup(string a_strName)
		{
			return default(PopupCommand);
		}

		public bool AddPopup(PopupCommand a_Popup)
		{
			return default(bool);
		}

		public void RemovePopup(PopupCommand a_Popup)
		{
		}

		public void DisposePopups()
		{
		}

		public BaseFieldCommand GetFirstField()
		{
			return default(BaseFieldCommand);
		}

		public BaseFieldCommand GetLastField()
		{
			return default(BaseFieldCommand);
		}

		public BaseCommand GetLegacySupportCommandBaseCommandByLegacyCommandNumber(int a_iLegacyCommandNumber)
		{
			return default(BaseCommand);
		}

		public ILegacySupportCommand GetLegacySupportCommandByLegacyCommandNumber(int a_iLegacyCommandNumber)
		{
			return default(ILegacySupportCommand);
		}



		public bool AddLegacySupportCommandForTracking(ILegacySupportCommand a_LegacySupportCommand)
		{
			return default(bool);
		}

		public bool AddCommandForTracking(BaseCommand a_Command)
		{
			if (a_Command is BaseFieldCommand)
				return AddFieldCommandForTracking((BaseFieldCommand)a_Command);
			return TrackCommand(a_Command);
		}

		/// <summary>Registers a field of the form by its name (a field without a name is only tracked).</summary>
		private bool AddFieldCommandForTracking(BaseFieldCommand a_FieldNode)
		{
			bool bTracked = TrackCommand(a_FieldNode);
			if (a_FieldNode.FieldName != null && !Fields.Contains(a_FieldNode.FieldName))
				Fields.Add(a_FieldNode);
			return bTracked;
		}

		/// <summary>A page joins the form's pages (numbered in order unless its form gives the number).</summary>
		internal override bool AddSubCommandPreHelper(BaseCommand a_SubNode)
		{
			PageCommand page = a_SubNode as PageCommand;
			if (page != null && !Pages.Contains(page))
			{
				if (!page.HasNumber)
					page.Number = Pages.Count + 1;
				Pages.Add(page);
			}
			return true;
		}

		public bool TouchAllFields(bool a_bTouched)
		{
			return default(bool);
		}
		
		public List<BaseFieldCommand> GetFieldsByLegacyNumberRange(int a_iBeginLegacyFieldNumber, int a_iEndLegacyFieldNumber)
		{
			return default(List<BaseFieldCommand>);
		}
		
		public double GetFieldValue(string a_strFieldName)
		{
			BaseCommand bc;
			return FieldRelaxedNameList.TryGetValue(a_strFieldName, out bc) && bc is BaseFieldCommand ? ((BaseFieldCommand)bc).GetFieldValue() : 0.0;
		}

		public BaseFieldCommand GetFieldByLegacyCommandNumberWithOffset(
			string a_strFieldName,
			int a_iOffset,
			bool a_bSkipCommandMode)
		{
			return default(BaseFieldCommand);
		}

		public BaseFieldCommand GetFieldByLegacyName(string a_strFieldName)
		{
			return default(BaseFieldCommand);
		}
		
		public BaseFieldCommand GetField(string a_strFieldName)
		{
			return default(BaseFieldCommand);
		}

		public ArrayList GetFields()
		{
			return default(ArrayList);
		}

		public List<BaseFieldCommand> GetFields(string a_strCommaSeparatedFieldNames)
		{
			return default(List<BaseFieldCommand>);
		}

		public List<BaseFieldCommand> GetFields(string a_strCommaSeparatedFieldNames, bool a_bIgnoreDuplicates)
		{
			return default(List<BaseFieldCommand>);
		}
		
		public List<BaseFieldCommand> GetFields(string[] a_strFieldNames)
		{
			return default(List<BaseFieldCommand>);
		}

		public PageCommand GetPage(int pageNumber)
		{
			return Pages.Contains(pageNumber) ? Pages[pageNumber] : null;
		}

		private PageFlowControl m_RenderControl;

		/// <summary>The form's pages as shown (with the lookup of its fields' controls).</summary>
		public PageFlowControl RenderControl
		{
			get { return m_RenderControl ?? (m_RenderControl = new PageFlowControl(this)); }
		}

		/// <summary>The form's place in the report's page order.</summary>
		public int PageOrderNumber { get; set; }

		/// <summary>False for a form kept hidden in the report (not listed or printed).</summary>
		public bool Visability { get; set; } = true;

		public List<PageCommand> GetPages()
		{
			return new List<PageCommand>(Pages);
		}

		private Dictionary<BaseCommand, int> m_dcFieldNameList = new Dictionary<BaseCommand, int>();
		private Dictionary<string, BaseCommand> m_dcFieldRelaxedNameList = new Dictionary<string, BaseCommand>(StringComparer.OrdinalIgnoreCase);
		private Dictionary<string, BaseCommand> m_dcFieldListByTag = new Dictionary<string, BaseCommand>();
		private Dictionary<Guid, BaseCommand> m_dcTrackedCommands = new Dictionary<Guid, BaseCommand>();

		/// <summary>The form's fields, as read from the form file.</summary>
		internal Dictionary<BaseCommand, int> FieldNameList { get { return m_dcFieldNameList; } }

		/// <summary>The form's fields by name, case ignored; the first field read keeps a name.</summary>
		internal Dictionary<string, BaseCommand> FieldRelaxedNameList { get { return m_dcFieldRelaxedNameList; } }

		/// <summary>The form's fields by tag; a later field with the same tag replaces an earlier one.</summary>
		internal Dictionary<string, BaseCommand> FieldListByTag { get { return m_dcFieldListByTag; } }

		/// <summary>
		/// Registers a command added to the form outside of loading it from its file: a field
		/// joins the name lists, and every command can be found by its ID. False when the command
		/// was registered already.
		/// </summary>
		internal bool TrackCommand(BaseCommand a_Command)
		{
			if (a_Command == null || m_dcTrackedCommands.ContainsKey(a_Command.CommandID))
				return false;
			m_dcTrackedCommands.Add(a_Command.CommandID, a_Command);
			if (a_Command is BaseFieldCommand)
			{
				FieldNameList[a_Command] = 0;
				string strName = ((BaseFieldCommand)a_Command).FieldName ?? a_Command.CommandName;
				if (strName != null && !FieldRelaxedNameList.ContainsKey(strName))
					FieldRelaxedNameList.Add(strName, a_Command);
				if (a_Command.CommandTag != null)
					FieldListByTag[a_Command.CommandTag] = a_Command;
			}
			return true;
		}

		public List<PageCommand> GetPages(string commadSeparatedPageNumbers)
		{
			return default(List<PageCommand>);
		}

		public List<PageCommand> GetPages(string commaSeparatedPageNumbers, bool ignoreDuplicates)
		{
			return default(List<PageCommand>);
		}

		public List<PageCommand> GetPages(int[] pageNumbers)
		{
			return default(List<PageCommand>);
		}
		
		public bool RemoveSharedDataLinks()
		{
			return default(bool);
		}

		#region File IO
		/// <summary>
		/// Write the Quick Notes
		/// </summary>
		private bool WriteLegacyQuickNotes(ref BinaryWriter bw)
		{
			return default(bool);
		}

		/// <summary>
		/// The writer and the header are passed by ref. Because BinaryDataHeaderExCS is a struct,
		/// any change the method makes to the header goes back to the caller's copy. Without ref,
		/// those changes would be lost.
		/// </summary>
		private bool WriteLegacyDataFileHeader(
			ref BinaryWriter bw, 
			ref BinaryDataHeaderExCS a_Header, 
			LegacySaveOptions a_SaveOptions,
			bool a_bInitialize)
		{
			return default(bool);
		}

		public bool WriteLegacyDataFile(string a_strFile, LegacySaveOptions  a_SaveOptions)
		{
			return default(bool);
		}

		public bool WriteLegacyDataFile(string a_strFile, LegacySaveOptions a_SaveOptions, bool bFormatsOnly)
		{
			return default(bool);
		}
		
		private char GetAlaformTextColor(System.Drawing.Color a_Color, bool a_bIsForegroundColor)
		{
			return default(char);
		}

		private string GetAlaformSecretPacket(EditContent a_EditContent)
		{
			return default(string);
		}
		
		private void ResetAlaformSecretPacketState()
		{
		}
 		
		private byte[] GetAlaformFormattedText(EditCommand a_Field)
		{
			return default(byte[]);
		}

		private bool WriteBinaryString(ref BinaryWriter bw, byte[] a_bData)
		{
			return default(bool);
		}

		private bool WriteBinaryString(ref BinaryWriter bw, BaseFieldCommand a_Field)
		{
			return default(bool);
		}
		
		public string GetFieldText(string a_strFieldName)
		{
			return default(string);
		}
		
		internal void ApplyLegagyFieldFormats(BaseFieldCommand a_Field, LegacyDataField a_LegacyField)
		{
		}
        
		private int GetFieldIdByFieldName(List<LegacyDataField> l_lstFields, string strFieldName)
		{
			return default(int);
		}
        
		private int GetFieldIdByCommandID(List<LegacyDataField> l_lstFields, Guid l_commandID)
		{
			return default(int);
		}
		        
		public int LoadLegacyDataFile(string strDataFile)
		{
			return default(int);
		}

		public int LoadLegacyDataFile(string strDataFile, bool bFormatsOnly)
		{
			return default(int);
		}

		internal bool IsORD10DataShifted(BinaryReader br, List<LegacyDataField> fields)
		{
			return default(bool);
		}
		
		public int LoadLegacyDataFile(string strDataFile, bool bFormatsOnly, bool bBlanksOverwriteExistingValues)
		{
			return default(int);
		}

		private XmlNode CreateFieldNode(XmlDocument a_XmlDoc, string a_strFieldName)
		{
			return default(XmlNode);
		}

		internal void RemoveOverridesNode(ref XmlNode l_Node)
		{
		}
		        
		public int WriteDefaultDataFile(string a_strDataFile, DefaultDataOptions a_Options)
		{
			return default(int);
		}

		public int LoadDefaultDataFile(string strFile, DefaultDataOptions a_Options)
		{
			return default(int);
		}
		
		private void ValidateNumericPeriodFormat(ref LegacyDataField oFld)
		{
		}
		
		/// <summary>
		/// The buffer and the string are passed by ref, so the method can replace the caller's
		/// variables, not just fill them.
		/// </summary>
		private bool ReadBinaryData(ref BinaryReader br, ref byte[] bytData, ref string strData)
		{
			return default(bool);
		}
		#endregion
        
		public void TransferOutOfForm()
		{
		}
        
		public void ResetCalcs()
		{
		}

		public void TieCommandsToFields()
		{
		}
        
		/// <summary>The calc of the form with this label (set through SetCalcCommand), or null.</summary>
		public CalcCommand GetCalc(string a_strCalcLabel)
		{
			CalcCommand calc;
			return (a_strCalcLabel != null && CalcCommandsByLabel.TryGetValue(a_strCalcLabel.ToUpperInvariant(), out calc)) ? calc : null;
		}

		/// <summary>Registers a calc under each of its labels; false when it has none.</summary>
		public bool SetCalcCommand(CalcCommand a_CalcCommand)
		{
			string[] astrLabels = a_CalcCommand.GetLabels();
			foreach (string strLabel in astrLabels)
				CalcCommandsByLabel[strLabel.ToUpperInvariant()] = a_CalcCommand;
			return astrLabels.Length > 0;
		}

		public bool RemoveCalcCommand(CalcCommand a_CalcCommand)
		{
			bool bRemoved = false;
			foreach (string strLabel in a_CalcCommand.GetLabels())
			{
				CalcCommand calc;
				if (CalcCommandsByLabel.TryGetValue(strLabel.ToUpperInvariant(), out calc) && calc == a_CalcCommand)
					bRemoved |= CalcCommandsByLabel.Remove(strLabel.ToUpperInvariant());
			}
			return bRemoved;
		}

		/// <summary>The calcs of the form, in form order (found anywhere below it).</summary>
		public List<CalcCommand> GetAllCalcCommands()
		{
			List<CalcCommand> lsCalcs = new List<CalcCommand>();
			Stack<BaseCommand> stack = new Stack<BaseCommand>();
			stack.Push(this);
			while (stack.Count > 0)
			{
				BaseCommand bc = stack.Pop();
				if (bc is CalcCommand)
					lsCalcs.Add((CalcCommand)bc);
				for (int i = bc.SubCommands.Count - 1; i >= 0; i--)
					stack.Push(bc.SubCommands[i]);
				for (int i = bc.HiddenSubCommands.Count - 1; i >= 0; i--)
					stack.Push(bc.HiddenSubCommands[i]);
			}
			return lsCalcs;
		}

		private bool m_bInCalculations;

		/// <summary>
		/// Runs the form's calcs that follow the changed field (those with its name among their
		/// labels, and those without labels), in form order. A change made by a calc does not run
		/// the calcs again.
		/// </summary>
		public void RunCalculations(EngineNavigation a_Navigation, string a_strChangedFieldName)
		{
			if (m_bInCalculations)
				return;
			m_bInCalculations = true;
			try
			{
				foreach (CalcCommand calc in GetAllCalcCommands())
					if (calc.GetLabels().Length == 0 || calc.HasLabel(a_strChangedFieldName))
						calc.Execute(a_Navigation);
			}
			finally
			{
				m_bInCalculations = false;
			}
		}
		#endregion

		#region Non-Public Methods
        
		protected override bool PreAddSubCommands(XmlNode a_Node)
		{
			return true;
		}

		protected override void UnloadCommandHelper()
		{
		}

		protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
		{
			return default(bool);
		}

		/// <summary>A form's name, title and version (the name given when it is loaded wins).</summary>
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			switch (a_XmlAttribute.Name.ToLowerInvariant())
			{
				case "name":
					if (FormName == null)
						FormName = a_XmlAttribute.Value;
					return true;
				case "title":
					Title = a_XmlAttribute.Value;
					return true;
				case "version":
					Version = a_XmlAttribute.Value;
					return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// This is a struct, so assigning it copies every flag and the font face. A change made to
		/// a copy does not reach m_AlaformSecretPacketState.
		/// </summary>
		private struct AlaformSecretPacketState
		{
			public bool BoldOn;
			public bool ItalicOn;
			public bool UnderlineOn;
			public bool StrikoutOn;
			public string FontFace;
		}

		/// <summary>
		/// This is a value type that is passed by ref to the header writer, so only the caller's
		/// instance is updated.
		/// </summary>
		private struct BinaryDataHeaderExCS
		{
			public uint Tag;
			public ushort HeaderSize;
			public ushort FileVer;
			public string FormName;
			public string FormVer;
			public string FormTitle;
			public ushort nNewFields;
			public ushort nOverrides;
			public int StartOfData;
			public int StartOfAttach;
			public ushort nExtendeds;
			public ushort nUnused1;
			public ushort nUnused2;
			public uint dwStartOfFieldInfo;
		}

		/// <summary>
		/// These members take the implicit values 0 to 4 in the order they are declared. Inserting
		/// or reordering members changes the number of every member that follows.
		/// </summary>
		public enum DefaultDataOptions
		{
			DataOnly,
			FieldFormatsOnly,
			DataAndFieldFormats,
			LegacyFieldFormats,
			LegacyDataAndFieldFormats
		}

		/// <summary>
		/// This is a struct, so when it is stored in a collection and read back you get a copy.
		/// Setting HasData on that copy leaves the stored entry unchanged.
		/// </summary>
		private struct LegacyFieldInfoMap
		{
			public int FieldId;
			public string FieldName;
			public bool HasData;
		}

		private struct LegacyFieldInfoMapHeader
		{
			public ushort HeaderSize;
			public ushort FileVer;
			public ushort FieldCount;
			public string Reserved;
		}

		/// <summary>
		/// These members take the implicit values 0, 1 and 2 in the order they are declared. Add
		/// new members at the end so the existing numbers stay the same.
		/// </summary>
		public enum LegacySaveOptions
		{
			Olympus,
			Athena,
			Aurora
		}
    }
}
