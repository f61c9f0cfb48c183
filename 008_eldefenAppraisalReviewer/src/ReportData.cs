/*
 * Indexes the forms of an open report and answers field questions across all of them. The
 * constructor walks each FORM entry of the report data, pairs it with the form the engine loaded
 * for that code, and files it twice: under a code and section key, with an instance suffix for
 * repeats, and under its NUM. Lookups go through FormsInOrder, ascending by number, so a plain
 * field is read from the first form that has it, and a comp, rental or listing field from the
 * first form whose slot range covers its number. The report also keeps a major form and a selected
 * form, and parses subject ranges from text.
 */
namespace eldefen.Appraisal.Reviewer {
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Xml;

	using eldefen.Common;
	using eldefen.Core;
	using eldefen.Appraisal;
	using eldefen.Appraisal.Report;
	using ReportLibrary.Engines.Reporting;
	using ReportLibrary.Engines.Reporting.Commands;

	public class ReportData {
		public enum DataMode {
			ReportLibrary,
			TOTALXML
		}

		public struct CompData {
			public int Num;
			public bool IsUsed;
			public string SalePrice;
			public string GLA;
			public string PricePerSquareFoot;
			public string IndicatedValue;
			public string Age;
			public double AgeLow;
			public double AgeHigh;
			public double PriceLow;
			public double PriceHigh;
			public string Net;
			public double NetAdj;
			public double GrossAdj;
			public double MaxAdj;
			public double GrossAdjPercent;
			public double Weight;
			public string Description;
			public string PhotoName;
			public double SubjectSuggestedValue;
			public FieldData[] CompAdjs;

			public void Init() {
			}
		}

		/// <summary>
		/// Keyed by BuildFormKey, case ignored; repeats of a code and section get "|2", "|3" and so
		/// on.
		/// </summary>
		Dictionary<string, FormData> m_oForms;
		/// <summary>
		/// Keyed by the NUM attribute; FormsInOrder sorts these keys.
		/// </summary>
		Dictionary<int, FormData> m_oFormsKeyedByFormNumber;
		Dictionary<string, string> m_SubjectFieldNames;

		alaReport m_oReport;
		ReportEngine m_oReportEngine;
		DataMode m_eDataMode;
		XmlDocument m_oXMLDoc;
		XmlNode m_xNodeReport;
		XmlNode m_xSelectedForm;

		FormData m_oMajorForm;
		FormData m_oOrderForm;
		FormData m_SelectedForm;
		int m_nMajorFormNumber;
		int m_nOrderFormNumber;
		int m_nSelectedFormNumber;

		/// <summary>
		/// The forms of an open report: each FORM of its file (by its NUM) with the form the engine loaded for its code.
		/// A comp (rental, listing) is on the form whose slots hold it (FIRSTCOMP and COMPSLOTS, ...), as 038's TOTAL
		/// report keeps them; its field of base name B is named as 046's alaReport.CompFieldName names it, "Comp&lt;n&gt; B"
		/// ("Rental&lt;n&gt; B", "Listing&lt;n&gt; B"), n the comp's number in the report.
		/// </summary>
		public ReportData(alaReport a_Report) {
			m_oReport = a_Report;
			m_eDataMode = DataMode.ReportLibrary;
			m_oForms = new Dictionary<string, FormData>(System.StringComparer.OrdinalIgnoreCase);
			m_oFormsKeyedByFormNumber = new Dictionary<int, FormData>();
			// With no report or data both dictionaries stay empty and there is no major form, so
			// lookups return null and counts 0.
			if (a_Report == null || a_Report.Data == null)
				return;
			foreach (eldefen.Appraisal.XmlData.TOTAL.TotalXmlData.FormData formNode in a_Report.Data.Forms) {
				int nNumber;
				// A missing or non-numeric NUM takes the count so far plus one, e.g. 3 once two
				// forms are filed.
				if (!int.TryParse(formNode.GetAttributeValue("NUM"), out nNumber))
					nNumber = m_oFormsKeyedByFormNumber.Count + 1;
				// FormData's constructor calls FormNode back on this object with the number, so
				// m_oReport must already be set.
				FormData form = new FormData(a_Report.GetForm(formNode.FormCode), nNumber, this);
				// A second form whose code and section are already present gets key "code|sec|2".
				m_oForms[GetNextFormKey(form.FormCode, form.SecCode)] = form;
				// Assigning by indexer means a repeated number replaces the earlier form here,
				// though both stay in m_oForms.
				m_oFormsKeyedByFormNumber[nNumber] = form;
				// Only the first form whose MAJOR attribute is "true", case ignored, becomes
				// major.
				if (m_oMajorForm == null && string.Equals(formNode.GetAttributeValue("MAJOR"), "true", System.StringComparison.OrdinalIgnoreCase))
					m_oMajorForm = form;
			}
			// With no form flagged, take the first form the number dictionary enumerates.
			if (m_oMajorForm == null)
				foreach (FormData form in m_oFormsKeyedByFormNumber.Values) {
					m_oMajorForm = form;
					break;
				}
			m_nMajorFormNumber = m_oMajorForm == null ? 0 : m_oMajorForm.FormNumber;
		}

		/// <summary>The FORM element of the report file with the number given.</summary>
		internal XmlNode FormNode(int a_nFormNumber) {
			if (m_oReport == null || m_oReport.Data == null)
				return null;
			foreach (eldefen.Appraisal.XmlData.TOTAL.TotalXmlData.FormData formNode in m_oReport.Data.Forms)
				if (formNode.GetAttributeValue("NUM") == a_nFormNumber.ToString())
					return formNode.Node;
			return null;
		}

		/// <summary>The forms in the order of their numbers.</summary>
		IEnumerable<FormData> FormsInOrder {
			get {
				// Keys are copied and sorted on every enumeration, so order follows form number,
				// not insertion.
				List<int> numbers = new List<int>(m_oFormsKeyedByFormNumber.Keys);
				numbers.Sort();
				foreach (int nNumber in numbers)
					yield return m_oFormsKeyedByFormNumber[nNumber];
			}
		}

		/// <summary>The form whose slots of the kind ("Comp", "Rental", "Listing") hold the number given.</summary>
		internal FormData GetFormContaining(string a_strKind, int a_nNumber) {
			foreach (FormData form in FormsInOrder)
				if (form.Slots(a_strKind) > 0 && a_nNumber >= form.First(a_strKind) && a_nNumber < form.First(a_strKind) + form.Slots(a_strKind))
					return form;
			return null;
		}

		/// <summary>The name of the field of the base name given of a comp (rental, listing) on the form that holds it.</summary>
		internal static string SlotFieldName(string a_strKind, int a_nNumber, string a_strBaseFieldName) {
			// Rentals and listings join kind, number, a space and the base, so rental 2 with base
			// "Rent" gives "Rental2 Rent".
			return a_strKind == "Comp" ? alaReport.CompFieldName(a_nNumber, a_strBaseFieldName) : a_strKind + a_nNumber + " " + a_strBaseFieldName;
		}

		/// <summary>The text of a comp's (rental's, listing's) field; null when the report has no such field.</summary>
		string SlotFieldText(string a_strKind, int a_nNumber, string a_strBaseFieldName) {
			FormData form = GetFormContaining(a_strKind, a_nNumber);
			// Null both when no form's slots hold the number and when the holding form lacks the
			// field.
			return form == null ? null : form.FieldText(SlotFieldName(a_strKind, a_nNumber, a_strBaseFieldName));
		}

		/// <summary>The highest number of the kind that a form's slots hold.</summary>
		int SlotCount(string a_strKind) {
			int nCount = 0;
			foreach (FormData form in FormsInOrder)
				if (form.Slots(a_strKind) > 0)
					nCount = System.Math.Max(nCount, form.First(a_strKind) + form.Slots(a_strKind) - 1);
			return nCount;
		}

		/// <summary>The subject's age and price ranges and indicated value set by SetSubjectDataFields (null until set).</summary>
		internal double[] SubjectRanges { get; private set; }

		public ReportData(XmlDocument a_XMLDoc) {
		}

		public void Init() {
		}

		public string ReportDescription {
			get {
				return null;
			}
		}

		public string FileNumber {
			get {
				return null;
			}
		}

		public string MajorFormCode {
			get {
				return m_oMajorForm == null ? null : m_oMajorForm.FormCode;
			}
		}

		public FormData MajorForm {
			get {
				return m_oMajorForm;
			}
		}

		public FormData OrderForm {
			get {
				return null;
			}
		}

		public int MajorFormNumber {
			get {
				return m_nMajorFormNumber;
			}
			set {
				m_nMajorFormNumber = value;
				// An unknown number leaves no major form while the number is still stored.
				m_oMajorForm = GetForm(value);
			}
		}

		public int OrderFormNumber {
			get {
				return 0;
			}
			set {
			}
		}

		public FormData SelectedForm {
			get {
				return m_SelectedForm;
			}
			set {
				m_SelectedForm = value;
				// This setter accepts any form; SetSelectedForm below first checks that the form
				// belongs to the report.
				m_nSelectedFormNumber = value == null ? 0 : value.FormNumber;
			}
		}

		public int SelectedFormNumber {
			get {
				return m_nSelectedFormNumber;
			}
			set {
				// Goes through SetSelectedForm, so an unknown number clears the selection and the
				// number then reads 0.
				SetSelectedForm(value);
			}
		}

		public Dictionary<string, FormData> Forms {
			get {
				return m_oForms;
			}
			set {
				m_oForms = value;
			}
		}

		public Dictionary<int, FormData> FormsKeyedByNumber {
			get {
				return m_oFormsKeyedByFormNumber;
			}
			set {
				m_oFormsKeyedByFormNumber = value;
			}
		}

		public int Comps {
			get {
				return SlotCount("Comp");
			}
		}

		public int Rentals {
			get {
				return SlotCount("Rental");
			}
		}

		public int Listings {
			get {
				return SlotCount("Listing");
			}
		}

		public bool Commercial {
			get {
				return false;
			}
		}

		public string IndicatedValueFieldName {
			get {
				return null;
			}
			set {
			}
		}

		public XmlDocument XmlDoc {
			get {
				return null;
			}
		}

		public FormData GetForm(string strFormCode, string strSecCode) {
			FormData form;
			// Only the first instance of a repeated code and section is reachable here, since
			// later ones carry a "|n" suffix.
			return m_oForms.TryGetValue(BuildFormKey(strFormCode, strSecCode), out form) ? form : null;
		}

		public FormData GetForm(string strFormCode, string strSecCode, int nFormInstance) {
			return null;
		}

		public FormData GetForm(int a_nFormNumber) {
			FormData form;
			return m_oFormsKeyedByFormNumber.TryGetValue(a_nFormNumber, out form) ? form : null;
		}

		/// <summary>Selects a form of this report; false (and nothing selected) for a form not of it.</summary>
		public bool SetSelectedForm(FormData a_SelectedForm) {
			// The form must be the one this report holds under its number, compared by reference;
			// otherwise the selection is cleared.
			SelectedForm = a_SelectedForm != null && GetForm(a_SelectedForm.FormNumber) == a_SelectedForm ? a_SelectedForm : null;
			return SelectedForm != null;
		}

		public bool SetSelectedForm(int a_nFormNumber) {
			return SetSelectedForm(GetForm(a_nFormNumber));
		}

		public bool FieldExists(string a_strFieldName) {
			// A field with empty text still exists; only the absence of the field from every form
			// gives null.
			return FieldText(a_strFieldName) != null;
		}

		/// <summary>The text of the field in the first form (by number) holding it; null when none does.</summary>
		public string FieldText(string a_strFieldName) {
			FormData form = GetFormContainingField(a_strFieldName);
			return form == null ? null : form.FieldText(a_strFieldName);
		}

		public double FieldValue(string a_strFieldName) {
			return FieldData.FieldTextToDouble(FieldText(a_strFieldName));
		}

		public bool CompFieldExists(int a_nCompNumber, string a_strCompFieldName) {
			return CompFieldText(a_nCompNumber, a_strCompFieldName) != null;
		}

		public string CompFieldText(int a_nCompNumber, string a_strCompFieldName) {
			return SlotFieldText("Comp", a_nCompNumber, a_strCompFieldName);
		}

		public double CompFieldValue(int a_nCompNumber, string a_strCompFieldName) {
			return FieldData.FieldTextToDouble(CompFieldText(a_nCompNumber, a_strCompFieldName));
		}

		public bool ListingFieldExists(int a_nListingNumber, string a_strListingFieldName) {
			return ListingFieldText(a_nListingNumber, a_strListingFieldName) != null;
		}

		public string ListingFieldText(int a_nListingNumber, string a_strListingFieldName) {
			return SlotFieldText("Listing", a_nListingNumber, a_strListingFieldName);
		}

		public double ListingFieldValue(int a_nListingNumber, string a_strListingFieldName) {
			return FieldData.FieldTextToDouble(ListingFieldText(a_nListingNumber, a_strListingFieldName));
		}

		public bool RentalFieldExists(int a_nRentalNumber, string a_strRentalFieldName) {
			return RentalFieldText(a_nRentalNumber, a_strRentalFieldName) != null;
		}

		public string RentalFieldText(int a_nRentalNumber, string a_strRentalFieldName) {
			return SlotFieldText("Rental", a_nRentalNumber, a_strRentalFieldName);
		}

		public double RentalFieldValue(int a_nRentalNumber, string a_strRentalFieldName) {
			return FieldData.FieldTextToDouble(RentalFieldText(a_nRentalNumber, a_strRentalFieldName));
		}

		public bool SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh) {
			// The indicated value defaults to "0".
			return SetSubjectDataFields(a_strAgeLow, a_strAgeHigh, a_strPriceLow, a_strPriceHigh, "0");
		}

		public bool SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh, string a_strIndicatedValue) {
			double[] ranges = new double[5];
			string[] values = { a_strAgeLow, a_strAgeHigh, a_strPriceLow, a_strPriceHigh, a_strIndicatedValue };
			// Order is age low, age high, price low, price high, indicated value; commas and
			// dollar signs are stripped and the invariant culture used, so "$1,450" reads 1450.
			for (int i = 0; i < values.Length; i++)
				if (!double.TryParse((values[i] ?? "").Replace(",", "").Replace("$", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ranges[i]))
					return false;
			SubjectRanges = ranges;
			return true;
		}

		public string CompPhotoName(int a_nCompNumber) {
			return null;
		}

		public bool IsCompPopulated(int a_nCompNumber) {
			return IsSlotPopulated("Comp", a_nCompNumber);
		}

		/// <summary>Whether any field of the comp's (rental's, listing's) slot holds text.</summary>
		internal bool IsSlotPopulated(string a_strKind, int a_nNumber) {
			FormData form = GetFormContaining(a_strKind, a_nNumber);
			if (form == null)
				return false;
			// An empty base gives the prefix of every field of the slot, e.g. "Rental2 " with its
			// trailing space, which keeps Rental20's fields from matching.
			string strPrefix = SlotFieldName(a_strKind, a_nNumber, "");
			foreach (FieldData field in form.Fields.Values)
				if (field.FieldName.StartsWith(strPrefix, System.StringComparison.OrdinalIgnoreCase) && field.Text.Trim().Length > 0)
					return true;
			return false;
		}

		/// <summary>How many comps (rentals, listings) of the report's slots are in use.</summary>
		internal int PopulatedCount(string a_strKind) {
			int nCount = 0;
			// Numbers run from 1 to the highest slot held; numbers in gaps that no form holds
			// count as unpopulated.
			for (int nNumber = 1; nNumber <= SlotCount(a_strKind); nNumber++)
				if (IsSlotPopulated(a_strKind, nNumber))
					nCount++;
			return nCount;
		}

		/// <summary>The first form (by number) holding the field.</summary>
		internal FormData GetFormContainingField(string a_strFieldName) {
			foreach (FormData form in FormsInOrder)
				if (form.FieldExists(a_strFieldName))
					return form;
			return null;
		}

		public CompData[] GetCompDataArray() {
			return null;
		}

		public FormData GetFormContainingSubject(string a_strField) {
			return null;
		}

		public FormData GetFormContainingComp(int a_nComp) {
			return GetFormContaining("Comp", a_nComp);
		}

		string BuildFormKey(string strFormCode, string strSecCode) {
			// A null section concatenates as empty, giving "code|".
			return strFormCode + "|" + strSecCode;
		}

		string BuildFormKey(string strFormCode, string strSecCode, int nFormInstance) {
			// Instance 1 adds nothing, so the first form's key equals the two-part key GetForm
			// builds.
			return BuildFormKey(strFormCode, strSecCode) + (nFormInstance > 1 ? "|" + nFormInstance : "");
		}

		string GetNextFormKey(string strFormCode, string strSecCode) {
			int nInstance = 1;
			// Probes upward from 1; a third form of the same code and section gets "|3".
			while (m_oForms.ContainsKey(BuildFormKey(strFormCode, strSecCode, nInstance)))
				nInstance++;
			return BuildFormKey(strFormCode, strSecCode, nInstance);
		}
	}
}
