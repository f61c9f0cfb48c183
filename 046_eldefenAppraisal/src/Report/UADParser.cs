/*
 * Checks the UAD text typed into an appraisal report's edit fields and, when it is valid, writes
 * it back in a standard spelling. ParseUADField strips the comparable prefix from the field name
 * and routes the field by whether the rest of the name holds 'Condition', 'View' or 'Location'.
 * Condition text goes to the condition parser; view and location text go to the shared
 * ParseRatedFactors, each with its own list of factors. Both paths turn line breaks into spaces
 * and split on ';'. A failed check goes through Reject, which raises OnUADParserMessage unless
 * SupressMessages is set, leaves the field as typed and returns -1; valid or empty text returns 0.
 */
using System;
using System.Windows.Forms;



//local references
using ReportLibrary;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Report
{
	public class UADParser
	{
		#region members
		public delegate void OnValidateUADPopupEventHandler(ReportLibrary.Engines.Reporting.Commands.FormCommand oFC, short nPopupID, string strPopupName, string strTriggerDestField);
		public event OnValidateUADPopupEventHandler OnValidateUADPopup;

		public delegate void OnValidateUADPopupExEventHandler(ReportLibrary.Engines.Reporting.Commands.PopupCommand oPopupCommand);
		public event OnValidateUADPopupExEventHandler OnValidateUADPopupEx;

		private const int FT_TYPE      = 15;
		private const int FT_STATIC    = 0;
		private const int FT_EDIT      = 1;
		private const int FT_CHECK     = 2;
		private const int FT_POPUP     = 4;
		private const int FT_DATUM     = 5;

		private const string SEMI = ";";
		private const string DollarSign = "$";
		private const string FinAssistUnk = "There is a financial assistance amount that is unknown.";
		private const string KitUpdated = "not updated";
		private const string BathUpdated = "not updated";
		/// <summary>
		/// Kitchen and Bathrooms are matched as case-insensitive prefixes of a condition update
		/// part, and such a part must then hold a '-'.
		/// </summary>
		private const string Kitchen = "Kitchen";
		private const string Bathrooms = "Bathrooms";
		/// <summary>
		/// An update part equal to this phrase, ignoring case, is written back with exactly this
		/// spelling.
		/// </summary>
		private const string NoUpdates = "No updates in the prior 15 years";

		private System.Guid m_guidProcessingID;

		private bool m_bSwappingMajorForm = false;
		private bool m_bMerging           = false;

		/// <summary>
		/// Used with StringSplitOptions.None, so empty parts between doubled ';' are kept; the
		/// parsers skip or drop them themselves.
		/// </summary>
		private string[] SEMI_DELIMITER = new string[]{SEMI};
		private string m_strDOM;
		private string m_strDollarSign;
		private string m_strFinAssistUnk;
		private string m_strKitUpdated;
		private string m_strBathUpdated;
		private string m_strKitchen;
		private string m_strBathrooms;
		private string m_strNoUpdates;
		private bool m_bParseConditionTypeResult = false;

		public event UADParserMessageEventHandler OnUADParserMessage;
		public delegate void UADParserMessageEventHandler(object Sender, ParserMessageEventArgs e);

		/// <summary>
		/// When true, messages are dropped, but Reject still returns -1, so parse results do not
		/// depend on this flag.
		/// </summary>
		private bool m_bSupressMessages = false;

		private string m_strPercent;
		private string m_strSrcDOM;
		private string m_strUnk;
		private string m_strc;
		private string m_strBasementSF;
		private string m_strBasementFinSF;
		private string m_strBSM_RR;
		private string m_strBSM_BR;
		private string m_strBSM_BA;
		private string m_strBSM_O;
		#endregion

		#region properties
		public bool SwappingMajorForm
		{
			set{m_bSwappingMajorForm = value;}
			get{return m_bSwappingMajorForm;}
		}

		public bool Merging
		{
			set	{m_bMerging = value;}
			get	{return m_bMerging;}
		}

		public bool SupressMessages
		{
			set{m_bSupressMessages = value;}
			get{return m_bSupressMessages;}
		}

		private string[] m_aszClearExceptions;

		public string[] ClearPopupExceptions
		{
			set{m_aszClearExceptions = value;}
			get{return m_aszClearExceptions;}
		}

		private bool m_bOnSbyS;
		private bool m_bIsActive;
		public bool OnSbyS
		{
		  get
		  {
				return m_bOnSbyS;
		  }

		  set
		  {
				m_bOnSbyS = value;
		  }
		}

		public bool IsActive
		{
		  get
		  {
				return m_bIsActive;
		  }

		  set
		  {
				m_bIsActive = value;
		  }
		}
		#endregion

		#region constructor
		public UADParser()
		{
		}
		#endregion

		#region messaging helpers
		internal void RaiseUADParserMessage(ParserMessageEventArgs e)
		{
			// The event is copied to a local before the null check, so a handler removed on
			// another thread between the check and the call cannot leave a null delegate to
			// invoke.
			UADParserMessageEventHandler handler = OnUADParserMessage;
			if (!m_bSupressMessages && handler != null)
				handler(this, e);
		}
		#endregion

		#region parser
		/// <summary>
		/// Parses the UAD text of an edit field, by the kind its name (after any comp prefix) tells: Condition
		/// (C1-C6 and the kitchen/bathroom updates), View (N/B/A and view factors) or Location (N/B/A and location
		/// factors). A valid text is written back in its standard form and 0 is returned; a text the UAD format
		/// rejects is left as typed, a parser message tells why and -1 is returned. Other fields give 0.
		/// </summary>
		public int ParseUADField(BaseFieldCommand a_Field)
		{
			// Only edit fields carry typed UAD text; any other field kind passes through with 0.
			EditCommand oEdit = a_Field as EditCommand;
			if (oEdit == null)
				return 0;
			// FieldName is preferred and CommandName is the fallback; the "" keeps the later
			// string calls from failing on null.
			string strName = a_Field.FieldName ?? a_Field.CommandName ?? "";
			// For example, 'COMP1_Condition' loses 'COMP1_' and is matched as 'Condition'; a name
			// with no '_' is matched whole.
			strName = strName.Substring(GetCompPrefix(strName).Length);
			// The order of these checks decides ties: a name holding both 'Condition' and 'View'
			// is parsed as a condition. The matches are substring matches that ignore case, so any
			// name containing 'view' anywhere, such as 'Overview', goes to the view parser.
			if (strName.IndexOf("Condition", StringComparison.OrdinalIgnoreCase) >= 0)
				return ParseConditionOfImprovements(oEdit);
			if (strName.IndexOf("View", StringComparison.OrdinalIgnoreCase) >= 0)
				return ParseSiteView(oEdit);
			if (strName.IndexOf("Location", StringComparison.OrdinalIgnoreCase) >= 0)
				return ParseLocation(oEdit);
			return 0;
		}
		public bool BuildTriggerFieldString(BaseFieldCommand a_Field){return false;}

		public bool PerformUADFormCalcs(BaseFieldCommand a_Field){return false;}

		private void GarageCalculationsPageOne(BaseFieldCommand a_Field){}

		private bool SplitFullHalfBaths(BaseFieldCommand a_Field){return false;}

		private bool BuildProjectCommercialSpace(BaseFieldCommand a_Field){return false;}
		private int ParseProjectCommercialSpace(EditCommand a_Field){return 0;}

		private bool BuildBasementRooms(BaseFieldCommand a_Field){return false;}
		private bool BuildBasementRooms(BaseFieldCommand a_Field, bool bZeroRooms){return false;}
		private int ParseBasementRooms(EditCommand a_Field){return 0;}

		private bool BuildBasement(BaseFieldCommand a_Field){return false;}
		private int ParseBasement(EditCommand a_Field){return 0;}

		private bool BuildLocation(BaseFieldCommand a_Field){return false;}
		private int ParseLocation(EditCommand a_Field)
		{
			// Location and view differ only in the kind word used in messages and in the factor
			// list the validator checks against.
			return ParseRatedFactors(a_Field, "location", ValidateLocationFactor);
		}

		/// <summary>
		/// Both arguments are passed by ref so the validator can respell the factor in place;
		/// ParseRatedFactors reads back only strFactor.
		/// </summary>
		private delegate bool FactorValidator(ref string strFactor, ref string strDesc);

		/// <summary>
		/// A view or location: "rating;factor;[factor];" with the rating N (neutral), B (beneficial) or A
		/// (adverse) and one or two factors. A factor that is not one of the standard abbreviations is kept as
		/// the free-text description of an "other" factor.
		/// </summary>
		private int ParseRatedFactors(EditCommand a_Field, string strKind, FactorValidator validate)
		{
			// Line breaks become spaces before trimming, so a factor typed across lines stays one
			// part. Empty text returns 0 without writing anything.
			string strText = RemoveCRLF(a_Field.GetFieldDataValueAsString(false) ?? "").Trim();
			if (strText.Length == 0)
				return 0;
			// Empty parts are kept here and skipped in the loop, so 'B;Wtr;;' yields the single
			// factor Wtr.
			string[] aszParts = strText.Split(SEMI_DELIMITER, StringSplitOptions.None);
			// The rating is compared in capitals, so 'b' is accepted and written back as 'B'. Text
			// after the last ';' also counts as a factor, so 'N;Res' is valid.
			string strRating = aszParts[0].Trim().ToUpperInvariant();
			if (strRating != "N" && strRating != "B" && strRating != "A")
				return Reject(a_Field, "The " + strKind + " rating must be N, B or A: " + aszParts[0].Trim());
			System.Collections.Generic.List<string> lstFactors = new System.Collections.Generic.List<string>();
			for (int i = 1; i < aszParts.Length; i++)
			{
				string strFactor = aszParts[i].Trim();
				if (strFactor.Length == 0)
					continue;
				string strDesc = null;
				// A known abbreviation is replaced by its list spelling, e.g. 'wtr' becomes 'Wtr';
				// any other text is kept as typed. Every non-empty part therefore counts as a
				// factor.
				validate(ref strFactor, ref strDesc);
				lstFactors.Add(strFactor);
			}
			// For example, 'A;Res;Ind;Comm' has three factors and is rejected with -1, and so is a
			// bare 'N'; the field keeps its text.
			if (lstFactors.Count == 0 || lstFactors.Count > 2)
				return Reject(a_Field, "The " + strKind + " needs one or two factors after its rating: " + strText);
			// Worked example: ' b ; wtr ; pstrl ' is written as 'B;Wtr;Pstrl', while 'n;res'
			// becomes 'N;Res;'. A single factor keeps a trailing ';' and two factors get none.
			a_Field.SetFieldDataValueFromString(null, strRating + SEMI + string.Join(SEMI, lstFactors.ToArray()) + (lstFactors.Count == 1 ? SEMI : ""));
			return 0;
		}

		private int Reject(EditCommand a_Field, string strMessage)
		{
			// The message is keyed by FieldName, or by CommandName when FieldName is null. The -1
			// is the failure code that ParseUADField hands back to its caller.
			RaiseUADParserMessage(new ParserMessageEventArgs(a_Field.FieldName ?? a_Field.CommandName, strMessage));
			return -1;
		}

		private bool BuildSaleDate(BaseFieldCommand a_Field){return false;}
		private bool TryParseDate(ref string strDate, string strFormat){return false;}

		private int ReplicateFields(EditCommand a_Field){return 0;}
		private int ParseSaleDate(EditCommand a_Field){return 0;}

		private bool BuildSalesConcessions(BaseFieldCommand a_Field){return false;}
		private int ParseSalesConcessions(EditCommand a_Field){return 0;}

		private bool BuildDataSources(BaseFieldCommand a_Field){return false;}
		private int ParseDataSources(EditCommand a_Field){return 0;}

		private bool BuildCompsAddressLine(BaseFieldCommand a_Field){return false;}
		private int ParseCompsAddressLine(EditCommand a_Field){return 0;}

		private bool BuildConditionOfImprovements(BaseFieldCommand a_Field){return false;}
		/// <summary>
		/// "C1".."C6", then the updates: "No updates in the prior 15 years" or "Kitchen-..." and "Bathrooms-...";
		/// the rating is written in capitals and the parts are trimmed.
		/// </summary>
		private int ParseConditionOfImprovements(EditCommand a_Field)
		{
			// The emptiness check trims the text, but the untrimmed text is what gets split;
			// ParseConditionType trims each part anyway.
			string strText = a_Field.GetFieldDataValueAsString(false) ?? "";
			if (strText.Trim().Length == 0)
				return 0;
			// Line breaks become spaces before splitting. ParseConditionType always returns at
			// least one element, so reading aszParts[0] cannot go out of range.
			string[] aszParts = ParseConditionType(RemoveCRLF(strText), strText, a_Field.ParentForm, false);
			string strRating = aszParts[0].ToUpperInvariant();
			// For example, 'c3' passes and becomes 'C3'; 'C7', 'C' and 'Average' are rejected,
			// leaving the field unchanged.
			if (strRating.Length != 2 || strRating[0] != 'C' || strRating[1] < '1' || strRating[1] > '6')
				return Reject(a_Field, "The condition rating must be C1 to C6: " + aszParts[0]);
			aszParts[0] = strRating;
			for (int i = 1; i < aszParts.Length; i++)
			{
				// Each later part is checked on its own: the no-updates phrase is respelled, a
				// part starting with Kitchen or Bathrooms without a '-' (such as 'kitchen
				// remodeled') rejects the whole text, and any other part passes unchanged.
				if (string.Equals(aszParts[i], NoUpdates, StringComparison.OrdinalIgnoreCase))
					aszParts[i] = NoUpdates;
				else if (aszParts[i].StartsWith(Kitchen, StringComparison.OrdinalIgnoreCase) || aszParts[i].StartsWith(Bathrooms, StringComparison.OrdinalIgnoreCase))
				{
					if (aszParts[i].IndexOf('-') < 0)
						return Reject(a_Field, "An update needs its time after a '-': " + aszParts[i]);
				}
			}
			// Empty parts are already gone, so 'c4;;No updates in the prior 15 years;' is written
			// as 'C4;No updates in the prior 15 years', with no trailing ';', unlike the
			// single-factor view form.
			a_Field.SetFieldDataValueFromString(null, string.Join(SEMI, aszParts));
			return 0;
		}

		private string RemoveCRLF(string strText)
		{
			// "\r\n" is replaced first so a Windows line break becomes one space rather than two;
			// a lone '\r' or '\n' then becomes one space each. Null stays null.
			return strText == null ? null : strText.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
		}

		/// <summary>The trimmed, non-empty parts of a condition text.</summary>
		private string[] ParseConditionType(string strText, string strFullText, FormCommand alaForm, bool bRichContent)
		{
			System.Collections.Generic.List<string> lstParts = new System.Collections.Generic.List<string>();
			foreach (string strPart in (strText ?? "").Split(SEMI_DELIMITER, StringSplitOptions.None))
			{
				if (strPart.Trim().Length > 0)
					lstParts.Add(strPart.Trim());
			}
			// If every part is blank, a single "" is returned so callers can read element 0
			// without a length check; the condition check then rejects it.
			if (lstParts.Count == 0)
				lstParts.Add("");
			return lstParts.ToArray();
		}

		private bool BuildSiteView(BaseFieldCommand a_Field){return false;}
		private int ParseSiteView(EditCommand a_Field)
		{
			// Same rules as location, but checked against the view factor list.
			return ParseRatedFactors(a_Field, "view", ValidateViewFactor);
		}

		private bool BuildFinancialAssistance(BaseFieldCommand a_Field){return false;}
		private int ParseFinancialAssistance(EditCommand a_Field){return 0;}
		private string GetTransactionType(EditCommand a_Field){return null;}

		private bool BuildSubjectContractAnalysis(BaseFieldCommand a_Field){return false;}
		private int ParseSubjectContractAnalysis(EditCommand a_Field){return 0;}

		private string GetMajorFormName(FormCommand alaForm){return null;}
		private FormCommand GetMajorForm(FormCommand alaForm){return null;}

		private bool ClearGarageSlotsPageOne(FormCommand oFC, bool bClearGarageCars = true){return false;}
		private void GaragesNone(FormCommand oFC, string strCompPrefix = "GSU_"){}
		private bool BuildGarageCarport(BaseFieldCommand a_Field, bool bForceAllowBlankResult = false){return false;}
		private bool BuildGaragePageOne(BaseFieldCommand a_Field){return false;}
		private int ParseGarageCarport(EditCommand a_Field){return 0;}
		private int ParseGaragePageOne(EditCommand a_Field){return 0;}
		private int ParseCondoParking(EditCommand a_Field){return 0;}

		private bool BuildDesignStyle(BaseFieldCommand a_Field){return false;}
		private int ParseDesignStyle(EditCommand a_Field){return 0;}

		private bool BuildSubjectSaleHistory(BaseFieldCommand a_Field){return false;}
		private int ParesSubjectSaleHistory(EditCommand a_Field){return 0;}

		private void SetFieldText(FormCommand oFC, string strFieldName, string strFieldText)
		{
		}

		private void SetFieldText(FormCommand oFC, string strFieldName, string strFieldText, bool bClearFirst)
		{
		}

		private void SetFieldText(FormCommand oFC, string strFieldName,  string strFieldText, bool bClearFirst, bool bHonorLocks)
		{
		}

		private void SetFieldText(FormCommand oFC, string strFieldName,  string strFieldText, bool bClearFirst, bool bHonorLocks, bool bClearAlert)
		{
		}

		private void SetFieldAlertState(BaseFieldCommand a_BaseField, bool a_bState){}
		private void SetFieldAlertState(BaseFieldCommand a_BaseField, bool a_bState, string strDescription){}
		private void SetFieldAlertState(FormCommand a_FormCommand, string a_strFieldName, bool a_bState){}
		private void SetFieldAlertState(FormCommand a_FormCommand, string a_strFieldName, bool a_bState, string a_strDescription){}

		private bool ClearPopup(FormCommand oFC, string strTriggerDestField, bool bClearAlerts){return false;}
		private bool ClearPopupAlerts(FormCommand oFC, string strTriggerDestField){return false;}

		public bool ValidateUADPopupEx(BaseFieldCommand a_Field){return false;}
		private bool ValidateUADPopup(FormCommand oFC, short nPopupID, string strPopupName, string strTriggerDestField){return false;}

		private string GetOverallCondition(BaseFieldCommand a_Field){return null;}
		private string GetOverallFactor(string strFactor){return null;}

		/// <summary>
		/// Each list gives the spelling written back on a case-insensitive match. 'Res' and 'Ind'
		/// appear in both lists, so they are accepted as view and as location factors.
		/// </summary>
		private static readonly string[] ViewFactors = { "Wtr", "Pstrl", "Woods", "Prk", "Glfvw", "CtySky", "Mtn", "Res", "CtyStr", "Ind", "PwrLn", "LtdSght" };
		private static readonly string[] LocationFactors = { "Res", "Ind", "Comm", "BsyRd", "WtrFr", "GlfCse", "AdjPrk", "AdjPwr", "Lndfl", "PubTrn" };

		/// <summary>
		/// True for a standard view factor (written as the standard spells it); any other text is an "other"
		/// factor and becomes its description.
		/// </summary>
		private bool ValidateViewFactor( ref string strFactor, ref string strDesc)
		{
			return MatchFactor(ViewFactors, ref strFactor, ref strDesc);
		}

		private static bool MatchFactor(string[] aszFactors, ref string strFactor, ref string strDesc)
		{
			// A linear scan where the first match wins; with no match, strFactor is left as typed,
			// copied into strDesc, and false is returned.
			foreach (string strKnown in aszFactors)
			{
				if (string.Equals(strKnown, strFactor, StringComparison.OrdinalIgnoreCase))
				{
					strFactor = strKnown;
					return true;
				}
			}
			strDesc = strFactor;
			return false;
		}

		// The VB-style helpers count from 1 and give 0 when the text is not found.
		private int InStrRev(string strSource, string strStringToFind){return (strSource ?? "").LastIndexOf(strStringToFind, StringComparison.Ordinal) + 1;}
		/// <summary>
		/// Starts the search at position 1, the first character.
		/// </summary>
		private int InStr(string strSource, string strStringToFind){return InStr(1, strSource, strStringToFind);}
		/// <summary>
		/// nStart is 1-based and becomes IndexOf's 0-based start, and a start past the end gives 0
		/// instead of an exception. For example, InStr(3, "a;b;c", ";") searches from index 2 and
		/// returns 4.
		/// </summary>
		private int InStr(int nStart, string strSource, string strStringToFind){return nStart > (strSource ?? "").Length ? 0 : (strSource ?? "").IndexOf(strStringToFind, nStart - 1, StringComparison.Ordinal) + 1;}
		/// <summary>
		/// Null counts as length 0, as in the other VB-style helpers.
		/// </summary>
		private int Len(string strSource){return (strSource ?? "").Length;}

		private bool IsEmpty(FormCommand oFC, string strFieldName){return false;}
		private string GetFieldText(FormCommand oFC, string strFieldName){return null;}

		private bool FieldTextEquals(FormCommand oFC, string strFieldName, string strValue, bool bIgnoreCase = false){return false;}

		private string GetCompPopupPrefix(string strFieldName){return null;}

		private bool ContainsPopup(FormCommand oFC, string strPopupName){return false;}

		private bool ValidateLocationFactor(ref string strFactor, ref string strDesc)
		{
			return MatchFactor(LocationFactors, ref strFactor, ref strDesc);
		}

		/// <summary>The prefix of a comparable's (or section's) field name: the text up to and with its first '_', or "".</summary>
		private string GetCompPrefix(string strFieldName)
		{
			// For null, the search runs on "" and finds nothing, so "" is returned without
			// touching the null. Only the first '_' counts: 'A_B_View' gives 'A_'.
			int nIndex = (strFieldName ?? "").IndexOf('_');
			return nIndex < 0 ? "" : strFieldName.Substring(0, nIndex + 1);
		}

		private string GetRooms(string strRoomList, string strDelim){return null;}

		public string GetTriggerFieldDescriptionText(EditCommand a_Field){return null;}

		public static bool AllFieldsAreEqualTo(FormCommand a_FormCommand, string strToValue, params string[] a_strFieldNames){return false;}
		#endregion
	}
}
