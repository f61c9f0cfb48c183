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

	/// <summary>
	/// The whole report under review. It is read from a reporting-engine report or from an exported
	/// XML document, and it indexes the report's forms both by code key and by form number.
	/// </summary>
	public class ReportData {
		/// <summary>
		/// Selects the source. ReportLibrary means the engine objects are used, and TOTALXML means
		/// the XML nodes are used.
		/// </summary>
		public enum DataMode {
			ReportLibrary,
			TOTALXML
		}

		/// <summary>
		/// One comparable sale's figures, as returned by GetCompDataArray. Prices, GLA and similar
		/// values stay as field text, while the range and adjustment figures are doubles.
		/// </summary>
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

			/// <summary>
			/// Call Init on each element before filling it, because a struct array's elements start
			/// with every field at its default value.
			/// </summary>
			public void Init() {
			}
		}

		/// <summary>
		/// Holds the forms keyed by the string from BuildFormKey, which combines the form code, the
		/// section code and, when needed, an instance number.
		/// </summary>
		Dictionary<string, FormData> m_oForms;
		/// <summary>
		/// Holds the same FormData objects keyed by form number, so both dictionaries must be kept
		/// in step when forms change.
		/// </summary>
		Dictionary<int, FormData> m_oFormsKeyedByFormNumber;
		Dictionary<string, string> m_SubjectFieldNames;

		alaReport m_oReport;
		ReportEngine m_oReportEngine;
		DataMode m_eDataMode;
		XmlDocument m_oXMLDoc;
		XmlNode m_xNodeReport;
		XmlNode m_xSelectedForm;

		/// <summary>
		/// These cache the major, order and selected forms along with their numbers, and each pair
		/// must refer to the same form.
		/// </summary>
		FormData m_oMajorForm;
		FormData m_oOrderForm;
		FormData m_SelectedForm;
		int m_nMajorFormNumber;
		int m_nOrderFormNumber;
		int m_nSelectedFormNumber;

		public ReportData(alaReport a_Report) {
		}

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
				return null;
			}
		}

		public FormData MajorForm {
			get {
				return null;
			}
		}

		public FormData OrderForm {
			get {
				return null;
			}
		}

		public int MajorFormNumber {
			get {
				return 0;
			}
			set {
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
				return null;
			}
			set {
			}
		}

		public int SelectedFormNumber {
			get {
				return 0;
			}
			set {
			}
		}

		public Dictionary<string, FormData> Forms {
			get {
				return null;
			}
			set {
			}
		}

		public Dictionary<int, FormData> FormsKeyedByNumber {
			get {
				return null;
			}
			set {
			}
		}

		public int Comps {
			get {
				return 0;
			}
		}

		public int Rentals {
			get {
				return 0;
			}
		}

		public int Listings {
			get {
				return 0;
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
			return null;
		}

		/// <summary>
		/// nFormInstance tells apart repeated copies of one form code and section code.
		/// </summary>
		public FormData GetForm(string strFormCode, string strSecCode, int nFormInstance) {
			return null;
		}

		public FormData GetForm(int a_nFormNumber) {
			return null;
		}

		public bool SetSelectedForm(FormData a_SelectedForm) {
			return false;
		}

		public bool SetSelectedForm(int a_nFormNumber) {
			return false;
		}

		public bool FieldExists(string a_strFieldName) {
			return false;
		}

		public string FieldText(string a_strFieldName) {
			return null;
		}

		public double FieldValue(string a_strFieldName) {
			return 0;
		}

		public bool CompFieldExists(int a_nCompNumber, string a_strCompFieldName) {
			return false;
		}

		public string CompFieldText(int a_nCompNumber, string a_strCompFieldName) {
			return null;
		}

		public double CompFieldValue(int a_nCompNumber, string a_strCompFieldName) {
			return 0;
		}

		public bool ListingFieldExists(int a_nListingNumber, string a_strListingFieldName) {
			return false;
		}

		public string ListingFieldText(int a_nListingNumber, string a_strListingFieldName) {
			return null;
		}

		public double ListingFieldValue(int a_nListingNumber, string a_strListingFieldName) {
			return 0;
		}

		public bool RentalFieldExists(int a_nRentalNumber, string a_strRentalFieldName) {
			return false;
		}

		public string RentalFieldText(int a_nRentalNumber, string a_strRentalFieldName) {
			return null;
		}

		public double RentalFieldValue(int a_nRentalNumber, string a_strRentalFieldName) {
			return 0;
		}

		public bool SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh) {
			return false;
		}

		/// <summary>
		/// This overload also sets the indicated value, in addition to the age and price ranges.
		/// </summary>
		public bool SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh, string a_strIndicatedValue) {
			return false;
		}

		public string CompPhotoName(int a_nCompNumber) {
			return null;
		}

		public bool IsCompPopulated(int a_nCompNumber) {
			return false;
		}

		public CompData[] GetCompDataArray() {
			return null;
		}

		public FormData GetFormContainingSubject(string a_strField) {
			return null;
		}

		public FormData GetFormContainingComp(int a_nComp) {
			return null;
		}

		string BuildFormKey(string strFormCode, string strSecCode) {
			return null;
		}

		string BuildFormKey(string strFormCode, string strSecCode, int nFormInstance) {
			return null;
		}

		/// <summary>
		/// Produces the key for the next instance of a form code, so that repeated forms do not
		/// collide in m_oForms.
		/// </summary>
		string GetNextFormKey(string strFormCode, string strSecCode) {
			return null;
		}
	}
}
