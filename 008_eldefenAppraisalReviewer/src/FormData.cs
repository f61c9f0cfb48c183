namespace eldefen.Appraisal.Reviewer {
	using System.Collections.Generic;
	using System.Xml;

	using eldefen.Core;
	using eldefen.Appraisal.Report;
	using ReportLibrary.Engines.Reporting.Commands;
	using TXTextControl;

	/// <summary>
	/// One form of a report, built from an engine form command or an XML form node. It keeps a back
	/// reference to the ReportData that owns it.
	/// </summary>
	public class FormData {
		ReportLibrary.Engines.Reporting.Commands.FormCommand m_oFormCmd;
		/// <summary>
		/// Holds the fields of this form, keyed by field name, for GetField, FieldExists, FieldText
		/// and FieldValue.
		/// </summary>
		Dictionary<string, FieldData> m_oFields;
		ReportData.DataMode m_eDataMode;
		/// <summary>
		/// Holds the form's number, which is also its key in the parent's FormsKeyedByNumber.
		/// </summary>
		int m_nFormNumber;
		XmlNode m_xNodeForm;
		ReportData m_oParentReportData;

		public FormData(ReportLibrary.Engines.Reporting.Commands.FormCommand a_FormCommand, int a_nFormNumber, ReportData a_ParentReportData) {
		}

		public FormData(XmlNode a_xNodeForm, ReportData a_ParentReportData) {
		}

		public string FormCode {
			get {
				return null;
			}
		}

		public string SecCode {
			get {
				return null;
			}
		}

		public int FormNumber {
			get {
				return 0;
			}
			set {
			}
		}

		/// <summary>
		/// These counts pair with FirstComp, FirstRental and FirstListing to give the range of
		/// comparables, rentals and listings that this form holds.
		/// </summary>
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

		public int FirstComp {
			get {
				return 0;
			}
		}

		public int FirstRental {
			get {
				return 0;
			}
		}

		public int FirstListing {
			get {
				return 0;
			}
		}

		public bool IsMajorForm {
			get {
				return false;
			}
		}

		public bool IsOrderForm {
			get {
				return false;
			}
		}

		public bool IsTextPage {
			get {
				return false;
			}
		}

		public bool IsTextAddendum {
			get {
				return false;
			}
		}

		public string TextAddendaFile {
			get {
				return null;
			}
		}

		public string TextAddendaText {
			get {
				return null;
			}
		}

		public Dictionary<string, FieldData> Fields {
			get {
				return null;
			}
			set {
			}
		}

		public ReportLibrary.Engines.Reporting.Commands.FormCommand FormCmd {
			get {
				return null;
			}
			set {
			}
		}

		public FieldData GetField(string strFieldName) {
			return null;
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

		/// <summary>
		/// Private helper that classifies a form code as an order form, for use by IsOrderForm.
		/// </summary>
		bool IsThisAnOrderForm(string strFormCode) {
			return false;
		}
	}
}
